#!/usr/bin/env python3
"""Update site stand-in: the site the program downloads its updates from (UpdateBaseUrl in NewPCLink.exe.config,
http://updates.example/download/pclink/MyLink/ by default), which can't be had here.

  update_server.py ROOT --company NAME --version V [--updater-version U] [--port N]

makes ROOT/NAME/ as the site holds it for that company (the program asks for <UpdateBaseUrl><CompanyName>/<file>):
  update.xml          MyLink/Update/LatestVersion = V, MyLink/MyLinkUpdate/LatestVersion = U and /CRC32 = the zip's CRC32
  MyLink_Update.zip   MyLink_Update.exe, built from MyLink_Update.cs next to this file by mcs with file version U
then serves ROOT with Python's http.server on 127.0.0.1:N (0, the default, takes a free port) and prints the port as
its first line. Point the program at it with UpdateBaseUrl = http://127.0.0.1:N/. Files are read at each request.
"""
import argparse, functools, http.server, os, subprocess, sys, tempfile, zipfile, zlib

here = os.path.dirname(os.path.abspath(__file__))
ap = argparse.ArgumentParser()
ap.add_argument("root")
ap.add_argument("--company", required=True)
ap.add_argument("--version", required=True)
ap.add_argument("--updater-version", default="1.0.0.0")
ap.add_argument("--port", type=int, default=0)
a = ap.parse_args()

site = os.path.join(a.root, a.company)
os.makedirs(site, exist_ok=True)
with tempfile.TemporaryDirectory() as tmp:
    info = os.path.join(tmp, "version.cs")
    with open(info, "w") as f:
        f.write('[assembly: System.Reflection.AssemblyFileVersion("%s")]\n' % a.updater_version)
    exe = os.path.join(tmp, "MyLink_Update.exe")
    subprocess.run(["mcs", "-nologo", "-out:" + exe, os.path.join(here, "MyLink_Update.cs"), info], check=True, stdout=sys.stderr)
    zip_path = os.path.join(site, "MyLink_Update.zip")
    with zipfile.ZipFile(zip_path, "w", zipfile.ZIP_DEFLATED) as z:
        z.write(exe, "MyLink_Update.exe")
with open(zip_path, "rb") as f:
    crc = zlib.crc32(f.read())
with open(os.path.join(site, "update.xml"), "w") as f:
    f.write('<?xml version="1.0" encoding="utf-8"?>\n<MyLink>\n'
            '  <Update><LatestVersion>%s</LatestVersion></Update>\n'
            '  <MyLinkUpdate><LatestVersion>%s</LatestVersion><CRC32>%08X</CRC32></MyLinkUpdate>\n'
            '</MyLink>\n' % (a.version, a.updater_version, crc))

server = http.server.ThreadingHTTPServer(("127.0.0.1", a.port),
                                         functools.partial(http.server.SimpleHTTPRequestHandler, directory=a.root))
print(server.server_address[1], flush=True)
server.serve_forever()
