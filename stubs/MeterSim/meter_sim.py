#!/usr/bin/env python3
"""Simulated meter: a stand-in for a real blood glucose / blood pressure meter, which can't be attached here.

It answers the meters' 0x51 frame protocol (PC -> meter `51 CMD D0 D1 D2 D3 A3 CS`, meter -> PC
`51 CMD D0 D1 D2 D3 A5 CS`, CS = low byte of the sum of bytes 0..6; also the 7-byte form without CS) as a
meter does, from the model and the records in a JSON file given to it:

  {"project": "4279", "submodel": 1, "users": 1, "serial": "0011223344556677", "capacity": 500,
                                            # users: 24 D3, the meter's user count; a multi-user meter's
                                            # records carry "user": 1-4 (2B/25/26 ask for one, 0 for all)
   "flags": {"0": 4},                       # 2F A3 p: D2 (bit0 unit; p=0: bit2 DD/MM, bit3 12 h); 0 reads as an echo
   "measure_range": {"0": [2, 60], "1": [0, 0]},  # 2F A2 p: D2 low, D3 high (x10 for glucose, CHOL, TG); a glucose
                                            # record reads p 0 and 1 (1 = ketone, 0/0 off), both must answer
   "targets": {"0": [70, 180]},             # 2F t / 3F t: t 0 general, 1 before meal, 2 after meal
   "memory": {"194": [0, 0]},               # 22 addr: EEPROM words
   "records": [{"time": "2024-05-17 08:30", "value": 120, "type": 0, "tag": 1, "ambient": 25},
               {"time": "2024-05-18 07:00", "sys": 120, "dia": 80, "map": 93, "pulse": 72}]}

Record 0 is the newest. Commands it does not know, and fields absent from the file, are answered with an echo
(the meters' "not supported"). State (clock, targets, cleared memory, power) lives in the process.
Transports: --pty LINK serves a pseudo-terminal and links LINK to it (a serial port); --socket PATH serves a
Unix socket (for the HID cable and Bluetooth stand-ins). --log FILE writes every frame received and sent.
--pnp FILE (with --pty) adds the port, as Windows lists the serial adapter ("<caption> (COM7)", caption from the
spec's "caption", else "Silicon Labs CP210x USB to UART Bridge"), to FILE: the device list stubs/Management reads.
--hid PATH serves the HID-to-UART cable of stubs/HidUart ($PCLINK_HID_METER=PATH), a Unix socket whose connections
first get the line "HID <vid>:<pid> <baud>": the cable the meter is on (--usb, default 10C4:EA80; 255A:4FFF for the
ST cable) and the meter's baud rate (--baud, default 19200).
--ble HOST:PORT serves the paired Bluetooth LE meter of stubs/WinRT ($PCLINK_BLE_METER=HOST:PORT, line protocol in
WinRT.cs) named --name, at --address (12 hex digits), with the meter's 00001523 service and --service (1808 glucose,
1810 blood pressure; FFE0 alone, the TD3400's, whose frames go to FFE2 and come back on FFE1: Meter.td3400). An oximeter's records are {"time": ..., "spo2": 97, "pulse": 72}; its "live":
{"spo2": 97, "pulse": 72, "seconds": 5} is sent over --ble while the PC has it on (47 D0: bit1 the values as
51 61 frames once a second, bit5 the pleth wave as 51 60 frames 50 a second), for that many seconds; a list of
such values is sent one after another.
"""
import argparse, datetime, json, math, os, select, socket, sys, threading, time, tty


def checksum(frame):
    return sum(frame[:7]) & 0xFF


class Meter:
    def __init__(self, spec, log):
        self.spec, self.log = spec, log
        self.records = sorted(spec.get("records", []), key=lambda r: r["time"], reverse=True)
        self.targets = {int(k): list(v) for k, v in spec.get("targets", {}).items()}
        self.clock_offset = datetime.timedelta(0)
        self.powered = True
        self.live = 0
        self.td_next = []

    def note(self, text):
        if self.log:
            with open(self.log, "a") as f:
                f.write(text + "\n")

    @staticmethod
    def encode_time(t):
        return [t.day | (t.month & 7) << 5, (t.year - 2000) << 1 | t.month >> 3, t.minute, t.hour]

    def record_bytes(self, rec):
        t = datetime.datetime.strptime(rec["time"], "%Y-%m-%d %H:%M")
        r = self.encode_time(t)
        if "sys" in rec:
            r[2] |= rec.get("arrhythmia", 0) << 6
            r[3] |= rec.get("ihb", 0) << 5 | rec.get("avg", 0) << 7
            return r + [rec["sys"], rec["map"], rec["dia"], rec["pulse"]]
        if "spo2" in rec:
            return r + [rec["spo2"] & 0xFF, rec["spo2"] >> 8, 0, rec["pulse"]]
        r[3] |= rec.get("extra", 0) << 5
        v = rec["value"]
        return r + [v & 0xFF, v >> 8, rec.get("ambient", 0), rec.get("code", 0) | rec.get("type", 0) << 2 | rec.get("tag", 0) << 6]

    def user_records(self, user):
        return [r for r in self.records if user == 0 or r.get("user", user) == user]

    def answer(self, tx):
        """Data bytes D0..D3 of the reply, or None for an echo."""
        cmd, d = tx[1], list(tx[2:6])
        s = self.spec
        if cmd == 0x24:
            p = s["project"]
            return [int(p[2:], 16), int(p[:2], 16), s.get("submodel", 1), s.get("users", 1)]
        if cmd == 0x22:
            word = s.get("memory", {}).get(str(d[0] | d[1] << 8), [0, 0])
            return d[:2] + word
        if cmd == 0x23:
            return self.encode_time(datetime.datetime.now() + self.clock_offset)
        if cmd == 0x33:
            t = datetime.datetime((d[1] >> 1) + 2000, (d[0] >> 5) | (d[1] & 1) << 3, d[0] & 0x1F, d[3], d[2])
            self.clock_offset = t - datetime.datetime.now()
            self.note("clock set %s" % t.strftime("%Y-%m-%d %H:%M"))
            return d
        if cmd in (0x27, 0x28) and "serial" in s:
            sn = bytes.fromhex(s["serial"])          # shown as 28.D3..D0 then 27.D3..D0
            part = sn[4:] if cmd == 0x27 else sn[:4]
            return list(reversed(part))
        if cmd == 0x2B:
            n = len(self.user_records(d[0]))
            return [n & 0xFF, n >> 8, 0, 0]
        if cmd in (0x25, 0x26):
            recs = self.user_records(d[3])
            i = d[0] | d[1] << 8
            if i >= len(recs):
                return None
            r = self.record_bytes(recs[i])
            return r[:4] if cmd == 0x25 else r[4:]
        if cmd == 0x2F and d[0] == 0xA2:
            if d[1] == 0xFF and "capacity" in s:
                return d[:2] + [s["capacity"] & 0xFF, s["capacity"] >> 8]
            rng = s.get("measure_range", {}).get(str(d[1]))
            return d[:2] + list(rng) if rng else None
        if cmd == 0x2F and d[0] == 0xA3:
            flag = s.get("flags", {}).get(str(d[1]))
            return None if flag is None else d[:2] + [flag, 0]
        if cmd == 0x2F and d[0] in self.targets:
            return [d[0], 0] + self.targets[d[0]]
        if cmd == 0x3F and d[0] in self.targets:
            self.targets[d[0]] = d[2:4]
            self.note("target %d set %d-%d" % (d[0], d[2], d[3]))
            return d
        if cmd == 0x52:
            for r in self.user_records(d[0]):
                self.records.remove(r)
            self.note("memory cleared")
            return d
        if cmd == 0x50:
            self.powered = False
            self.note("power off")
            return d
        if cmd in (0x47, 0x3A) and "live" in s:     # oximeter: 47 live mode (bit1 values, bit5 wave), 3A wave kind
            if cmd == 0x47:
                self.live = d[0]
            return d
        return None

    def td3400(self, tx):
        """The TD3400's own frames: BE B0 len cmd data CRC8 in, D0 C2 len data CRC8 out (00 00 done, 00 FF not known).
        Its records are blood pressure records with "user" 1 or 2 (D8 counts them); D7 user 01 reads a user's newest,
        00 00 the next one."""
        self.note("rx " + tx.hex())
        cmd, s = tx[3], self.spec
        users = [[r for r in self.records if r.get("user", 1) == u] for u in (1, 2)]
        if cmd == 0xD6:                                  # serial number, 16 ASCII characters, project first
            body = [cmd, 0] + list(s["serial"].encode())
        elif cmd == 0xD8:                                # unit, user 2's and user 1's record counts, versions, user 1
            body = [cmd, 0, 0, 0, s.get("unit", 0), len(users[1]), len(users[0]), 1, 0, 1, 0, 1]
        elif cmd == 0xD7 and tx[5] == 1 or cmd == 0x00:
            if cmd == 0xD7:
                self.td_next = list(users[max(tx[4], 1) - 1])
            if not self.td_next:
                body = [0xD7, tx[4], 1]                  # no more records
            else:
                r = self.td_next.pop(0)
                t = datetime.datetime.strptime(r["time"], "%Y-%m-%d %H:%M")
                body = [0xD7, r["sys"], r["dia"], r["pulse"], r.get("ihb", 0), t.year >> 8, t.year & 0xFF, t.month, t.day, t.hour, t.minute, 0]
        elif cmd == 0xB1:
            t = datetime.datetime(tx[4] << 8 | tx[5], tx[6], tx[7], tx[8], tx[9])
            self.clock_offset = t - datetime.datetime.now()
            self.note("clock set %s" % t.strftime("%Y-%m-%d %H:%M"))
            body = [0, 0]
        elif cmd == 0xD7 and tx[5] == 0:
            for r in users[max(tx[4], 1) - 1]:
                self.records.remove(r)
            self.note("memory cleared")
            body = [0, 0]
        elif cmd == 0xD0:
            self.powered = False
            self.note("power off")
            body = [0, 0]
        else:
            body = [0, 0xFF]
        rx = [0xD0, 0xC2, len(body)] + body
        rx = bytes(rx + [crc8(rx)])
        self.note("tx " + rx.hex())
        return rx

    def reply(self, tx):
        self.note("rx " + tx.hex())
        data = self.answer(tx)
        rx = list(tx[:2]) + (list(tx[2:6]) if data is None else data) + [0xA5 if data is not None else tx[6]]
        if len(tx) == 8:
            rx.append(checksum(rx))
        rx = bytes(rx)
        self.note("tx " + rx.hex())
        return rx


def frames(read, write, meter):
    """Reads the byte stream (bytes may come one at a time), answers each whole frame."""
    buf = b""
    while True:
        wait = 0.2 if len(buf) == 7 else None       # a 7-byte frame has no checksum byte after it
        chunk = read(wait)
        if chunk is None:                            # timed out on 7 bytes: the form without checksum
            write(meter.reply(buf))
            buf = b""
            continue
        if chunk == b"":
            return
        buf += chunk
        while buf and buf[0] != 0x51:
            buf = buf[1:]
        if len(buf) >= 8:
            frame, buf = buf[:8], buf[8:]
            if frame[7] == checksum(frame):
                write(meter.reply(frame))
            elif frame[6] == 0xA3:                   # 7-byte frame followed by the next one
                write(meter.reply(frame[:7]))
                buf = frame[7:] + buf


def reader(fd):
    def read(timeout):
        r, _, _ = select.select([fd], [], [], timeout)
        if not r:
            return None
        try:
            return os.read(fd, 256)
        except OSError:
            return b""
    return read


def crc8(data):
    """The TD3400's CRC-8 (polynomial 0x8C, reflected, from 0)."""
    c = 0
    for b in data:
        c ^= b
        for _ in range(8):
            c = c >> 1 ^ 0x8C if c & 1 else c >> 1
    return c


def frame(cmd, data):
    f = [0x51, cmd] + data + [0xA5]
    return bytes(f + [checksum(f)])


def serve_hid(meter, path, usb, baud):
    """The HID-to-UART cable: each connection gets the line "HID <vid>:<pid> <baud>", then the meter's bytes."""
    if os.path.exists(path):
        os.remove(path)
    srv = socket.socket(socket.AF_UNIX, socket.SOCK_STREAM)
    srv.bind(path)
    srv.listen(8)
    print("ready", flush=True)
    while True:
        conn, _ = srv.accept()
        conn.sendall(("HID %s %d\n" % (usb, baud)).encode())
        threading.Thread(target=frames, args=(reader(conn.fileno()), conn.sendall, meter), daemon=True).start()


def serve_ble(meter, address, device):
    """The paired Bluetooth LE meter: each connection gets the DEVICE line, then WRITE lines are answered by NOTIFY."""
    host, port = address.rsplit(":", 1)
    srv = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    srv.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    srv.bind((host, int(port)))
    srv.listen(8)
    print("ready", flush=True)
    while True:
        conn, _ = srv.accept()
        conn.sendall(device.encode())
        threading.Thread(target=ble_link, args=(conn, meter), daemon=True).start()


def ble_link(conn, meter):
    lock, pending, uuid, streaming = threading.Lock(), [b""], ["00001524-1212-efde-1523-785feabcd123"], []

    def notify(data):
        with lock:
            conn.sendall(("NOTIFY %s %s\n" % (uuid[0], data.hex())).encode())

    def write(data):
        notify(data)
        if data[1] == 0x47 and meter.live and not streaming:
            streaming.append(threading.Thread(target=stream_live, args=(meter, notify), daemon=True))
            streaming[0].start()

    def read(timeout):
        while b"\n" not in pending[0]:
            if not select.select([conn], [], [], timeout)[0]:
                return None
            chunk = conn.recv(4096)
            if not chunk:
                return b""
            pending[0] += chunk
        line, pending[0] = pending[0].split(b"\n", 1)
        f = line.decode().split()
        if len(f) == 3 and f[0] == "WRITE" and f[1].startswith("0000ffe2"):   # the TD3400's: answered on FFE1
            uuid[0] = "0000ffe1-0000-1000-8000-00805f9b34fb"
            notify(meter.td3400(bytes.fromhex(f[2])))
        elif len(f) == 3 and f[0] == "WRITE":
            uuid[0] = f[1]
            return bytes.fromhex(f[2])
        return read(timeout)

    with conn:
        frames(read, write, meter)
    if streaming:                                    # the link that turned the live values on is gone
        meter.live = 0


def stream_live(meter, notify):
    """The oximeter's live SpO2 and pulse (51 61) and pleth wave (51 60) while the PC has them on."""
    live = meter.spec["live"]
    for live in live if isinstance(live, list) else [live]:   # a list: one after another
        start, n, beat = time.time(), 0, 60.0 / live["pulse"]
        while meter.live and time.time() - start < live["seconds"]:
            p = (n / 50.0 % beat) / beat             # a fast rise and a slow fall each beat
            w = int(500 + 3000 * (p / 0.15 if p < 0.15 else math.exp(-(p - 0.15) * 4)))
            try:
                if meter.live & 0x20:
                    notify(frame(0x60, [w & 0xFF, w >> 8, w & 0xFF, w >> 8]))
                if meter.live & 0x02 and n % 50 == 0:
                    notify(frame(0x61, [live["spo2"], 0x30, live["pulse"], 0]))
            except OSError:
                return
            n += 1
            time.sleep(0.02)


def main():
    ap = argparse.ArgumentParser(description="Simulated meter (0x51 frame protocol)")
    ap.add_argument("spec", help="JSON file: the meter's model and records")
    ap.add_argument("--pty", help="serve a pseudo-terminal, linked from this path")
    ap.add_argument("--socket", help="serve a Unix socket at this path")
    ap.add_argument("--log", help="append received and sent frames to this file")
    ap.add_argument("--hid", help="serve the HID-to-UART cable at this Unix socket")
    ap.add_argument("--usb", default="10C4:EA80", help="with --hid: the cable's vendor:product id")
    ap.add_argument("--baud", type=int, default=19200, help="with --hid: the meter's baud rate")
    ap.add_argument("--ble", help="serve the paired Bluetooth LE meter at this host:port")
    ap.add_argument("--name", default="Meter", help="with --ble: the device name")
    ap.add_argument("--address", default="001122aabbcc", help="with --ble: the device address, 12 hex digits")
    ap.add_argument("--service", default="1808", help="with --ble: the GATT service that tells the meter kind")
    ap.add_argument("--pnp", help="with --pty: add the port's device caption to this file")
    a = ap.parse_args()
    with open(a.spec) as f:
        meter = Meter(json.load(f), a.log)
    if a.hid:
        return serve_hid(meter, a.hid, a.usb, a.baud)
    if a.ble:
        own = "" if a.service.lower() == "ffe0" else "00001523-1212-efde-1523-785feabcd123,"   # a TD3400 has only FFE0
        return serve_ble(meter, a.ble, "DEVICE %s -60 %s%s %s\n" % (a.address.lower(), own, a.service, a.name))
    if a.pty:
        master, slave = os.openpty()
        tty.setraw(slave)
        if os.path.lexists(a.pty):
            os.remove(a.pty)
        os.symlink(os.ttyname(slave), a.pty)
        if a.pnp:
            with open(a.pnp, "a") as f:
                f.write("%s (%s)\n" % (meter.spec.get("caption", "Silicon Labs CP210x USB to UART Bridge"),
                                        os.path.basename(a.pty).upper()))
        print("ready", flush=True)
        frames(reader(master), lambda b: os.write(master, b), meter)
    else:
        if os.path.exists(a.socket):
            os.remove(a.socket)
        srv = socket.socket(socket.AF_UNIX, socket.SOCK_STREAM)
        srv.bind(a.socket)
        srv.listen(4)
        print("ready", flush=True)
        while True:
            conn, _ = srv.accept()
            frames(reader(conn.fileno()), conn.sendall, meter)
            conn.close()


if __name__ == "__main__":
    main()
