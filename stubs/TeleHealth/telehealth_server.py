#!/usr/bin/env python3
"""Tele-health server stand-in: the gateway the Setting tele-health tab uploads readings to (the CloudURL table;
the 'Demo Site' row names http://203.0.113.23/demo/DeliverData/GetGatewayData.aspx), which can't be had here.

  telehealth_server.py OUTDIR [--port N] [--path /DeliverData/GetGatewayData.aspx]

Listens on 127.0.0.1:N (0, the default, takes a free port) and prints the port as its first line; the tab's 'Other'
URL is then http://127.0.0.1:N/DeliverData/GetGatewayData.aspx. Each POST to PATH is one reading as the program
sends it: text/plain key=value lines joined by CR LF. A body with FunctionName=AddNewData and a DeviceID is kept as
OUTDIR/NNNN.txt (NNNN counts up from 0001) and answered "200"; any other body is answered 400, any other path 404.
"""
import argparse, http.server, os

ap = argparse.ArgumentParser()
ap.add_argument("outdir")
ap.add_argument("--port", type=int, default=0)
ap.add_argument("--path", default="/DeliverData/GetGatewayData.aspx")
a = ap.parse_args()
os.makedirs(a.outdir, exist_ok=True)


class Gateway(http.server.BaseHTTPRequestHandler):
    def answer(self, code, text):
        body = text.encode("ascii")
        self.send_response(code)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path != a.path:
            return self.answer(404, "not found")
        fields = dict(line.split("=", 1) for line in data.decode("ascii", "replace").split("\r\n") if "=" in line)
        if fields.get("FunctionName") != "AddNewData" or not fields.get("DeviceID"):
            return self.answer(400, "bad request")
        name = os.path.join(a.outdir, "%04d.txt" % (len(os.listdir(a.outdir)) + 1))
        with open(name, "wb") as f:
            f.write(data)
        self.answer(200, "200")


server = http.server.ThreadingHTTPServer(("127.0.0.1", a.port), Gateway)
print(server.server_address[1], flush=True)
server.serve_forever()
