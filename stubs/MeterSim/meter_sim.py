#!/usr/bin/env python3
"""Simulated meter: a stand-in for a real blood glucose / blood pressure meter, which can't be attached here.

It answers the meters' 0x51 frame protocol (PC -> meter `51 CMD D0 D1 D2 D3 A3 CS`, meter -> PC
`51 CMD D0 D1 D2 D3 A5 CS`, CS = low byte of the sum of bytes 0..6; also the 7-byte form without CS) as a
meter does, from the model and the records in a JSON file given to it:

  {"project": "4279", "submodel": 1, "version": 1, "serial": "0011223344556677", "capacity": 500,
   "flags": {"0": 0},                       # 2F A3 p: D2 (bit0 unit; p=0: bit2 DD/MM, bit3 12 h)
   "measure_range": {"0": [2, 60]},         # 2F A2 p: D2 low, D3 high (x10 for glucose, CHOL, TG)
   "targets": {"0": [70, 180]},             # 2F t / 3F t: t 0 general, 1 before meal, 2 after meal
   "memory": {"194": [0, 0]},               # 22 addr: EEPROM words
   "records": [{"time": "2024-05-17 08:30", "value": 120, "type": 0, "tag": 1, "ambient": 25},
               {"time": "2024-05-18 07:00", "sys": 120, "dia": 80, "map": 93, "pulse": 72}]}

Record 0 is the newest. Commands it does not know, and fields absent from the file, are answered with an echo
(the meters' "not supported"). State (clock, targets, cleared memory, power) lives in the process.
Transports: --pty LINK serves a pseudo-terminal and links LINK to it (a serial port); --socket PATH serves a
Unix socket (for the HID cable and Bluetooth stand-ins). --log FILE writes every frame received and sent.
"""
import argparse, datetime, json, os, select, socket, sys, tty


def checksum(frame):
    return sum(frame[:7]) & 0xFF


class Meter:
    def __init__(self, spec, log):
        self.spec, self.log = spec, log
        self.records = sorted(spec.get("records", []), key=lambda r: r["time"], reverse=True)
        self.targets = {int(k): list(v) for k, v in spec.get("targets", {}).items()}
        self.clock_offset = datetime.timedelta(0)
        self.powered = True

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
            return [int(p[2:], 16), int(p[:2], 16), s.get("submodel", 1), s.get("version", 1)]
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
        return None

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


def main():
    ap = argparse.ArgumentParser(description="Simulated meter (0x51 frame protocol)")
    ap.add_argument("spec", help="JSON file: the meter's model and records")
    ap.add_argument("--pty", help="serve a pseudo-terminal, linked from this path")
    ap.add_argument("--socket", help="serve a Unix socket at this path")
    ap.add_argument("--log", help="append received and sent frames to this file")
    a = ap.parse_args()
    with open(a.spec) as f:
        meter = Meter(json.load(f), a.log)
    if a.pty:
        master, slave = os.openpty()
        tty.setraw(slave)
        if os.path.lexists(a.pty):
            os.remove(a.pty)
        os.symlink(os.ttyname(slave), a.pty)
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
