#!/usr/bin/env python3
"""Stand-in for the lab meter on its serial line (a device: not rebuilt, only answered for).

It makes a pseudo-terminal, links its slave end at a known path (the program's COM port) and
answers the commands the program sends from its own state: the active mode, readings computed
from the clock, a log and calibration records. Replies end with the '>' prompt.

    meter.py [--link /tmp/telvenix-meter] [--mode PH] [--control /tmp/telvenix-meter.ctl]

While it runs, write one command to the control file: "mode COND" (any mode in MODES),
"silent" (stop answering) or "answer" (answer again).
"""
import argparse
import math
import os
import select
import signal
import sys
import time
import tty

MODEL = "AB100 Stand-in Meter"
SERIAL = "SN10001"
REVISION = "1.00"

# GETMODE code of each mode the meter can be in (MeasType values; the meter reports CH1 only).
MODES = {"PH": 1, "MV": 2, "RMV": 2, "ISE": 3, "RDO_MGL": 4, "RDO_PERC": 4, "RDO_PPM": 4,
         "BOD": 5, "OUR": 6, "SOUR": 7, "COND": 8, "RES": 9, "TDS": 10, "SALT": 11}
DO_UNITS = {"RDO_MGL": "mg/L", "RDO_PERC": "%", "RDO_PPM": "ppm"}
# GETCAL argument -> mode text of the calibration report; BOD, OUR and SOUR have none.
CAL_MODES = {"pH": "PH", "RMV": "RMV", "ISE": "ISE", "RDO": "RDO", "COND": "COND",
             "RES": "Resistivity", "SALT": "SALT", "TDS": "TDS"}


def stamp(t):
    """Date as dd-M-yy and time as h:mm:ss, the meter's own formats."""
    lt = time.localtime(t)
    return ("%02d-%d-%02d" % (lt.tm_mday, lt.tm_mon, lt.tm_year % 100),
            "%d:%02d:%02d" % (lt.tm_hour, lt.tm_min, lt.tm_sec))


def reading(mode, t):
    """One GETMEAS record: model, serial, revision, user, date, time, sample, channel, mode,
    then the mode's values, which drift with the clock."""
    w = math.sin(t / 20.0)
    temp = "%.1f" % (25.0 + w)
    date, clock = stamp(t)
    head = [MODEL.split()[0], SERIAL, REVISION, "0", date, clock, "S%d" % (int(t) % 1000), "1", mode]
    if mode == "PH":
        values = ["%.2f" % (7.0 + 0.5 * w), "pH", "%.1f" % (-29.0 * w), "mV", temp, "C", "ATC",
                  "98.5", "%", "0.0", "mV"]
    elif mode == "MV":
        values = ["%.1f" % (120.0 + 10 * w), "mV", temp, "C", "ATC", "-", "-"]
    elif mode == "RMV":
        values = ["%.1f" % (220.0 + 10 * w), "mV", "0.0", "mV", temp, "C", "ATC", "-", "-"]
    elif mode == "ISE":
        values = ["%.3f" % (1.0 + 0.1 * w), "ppm", "%.1f" % (60.0 * w), "mV", temp, "C", "ATC",
                  "-57.9", "mV/dec", "1", "-"]
    elif mode in ("COND", "TDS", "SALT", "RES"):
        value = {"COND": ("%.1f" % (1413 + 20 * w), "uS/cm"), "TDS": ("%.1f" % (706 + 10 * w), "ppm"),
                 "SALT": ("%.2f" % (35 + w), "ppt"), "RES": ("%.3f" % (0.708 + 0.01 * w), "kOhm-cm")}[mode]
        coefficient = ["2.10"] if mode == "SALT" else ["2.10", "%/C"]
        values = [value[0], value[1], "%.1f" % (1413 + 20 * w), "uS", temp, "C", "ATC"] + coefficient + \
                 ["25.0", "C", "1.000", "/cm", "1.00", "-", "-"]
    else:  # RDO_MGL, RDO_PERC, RDO_PPM and the BOD, OUR and SOUR readings taken with the DO probe
        saturation = "%.1f" % (100 + 2 * w)
        concentration = saturation if mode == "RDO_PERC" else "%.2f" % (8.26 + 0.2 * w)
        values = [concentration, DO_UNITS.get(mode, "mg/L"), saturation, "%",
                  "159.2", "mmHg", temp, "C", "ATC", "760.0", "mmHg", "0.0", "ppt", "99.0", "%", "1", "2"]
    return head + values


def log_line(record, number):
    """A logged record: its own header, the reading from its date on, and the standardization
    number. DO records carry the long header (company, model, serial, revision, user, date, time),
    the others model, serial, date and time."""
    if record[8].startswith("RDO"):
        header = ["LAB", record[0], SERIAL, REVISION, "0", record[4], record[5]]
    else:
        header = [record[0], SERIAL, record[4], record[5]]
    return ",".join(header + record[4:] + [str(number)])


def calibration(argument, t):
    """The GETCAL report of one mode, or an error reply when the meter holds none."""
    mode = CAL_MODES.get(argument)
    if mode is None:
        return "ERROR,No calibration data"
    date, clock = stamp(t - 86400)
    head = [MODEL.split()[0], SERIAL, REVISION, "0", mode, date, clock]
    if mode == "PH":
        points = ["4.01", "4.02", "pH", "171.3", "mV", "25.0", "C", "ATC",
                  "7.00", "7.01", "pH", "-0.4", "mV", "25.0", "C", "ATC",
                  "10.01", "10.00", "pH", "-173.0", "mV", "25.1", "C", "ATC"]
        return ",".join(head + ["3"] + points + ["98.9", "%", "98.1", "%", "0.4", "mV", "98.5", "%", "12"])
    if mode == "RMV":
        return ",".join(head + ["220.0", "mV", "5.0", "mV", "225.0", "mV"])
    if mode == "ISE":
        points = ["1", "1.000", "ppm", "60.1", "mV", "25.0", "C", "ATC",
                  "2", "10.00", "ppm", "2.3", "mV", "25.0", "C", "ATC"]
        return ",".join(head + ["2"] + points + ["-57.8", "mV/dec", "0.0", "mV", "-57.8", "mV/dec", "7"])
    if mode == "RDO":
        return ",".join(head + ["RDO-4411", "1", "AIR", "100.0", "%", "0.0", "mmHg", "159.2", "mmHg",
                                "25.0", "C", "ATC", "760.0", "mmHg", "0.0", "ppt", "99.0", "%", "1", "3"])
    points = ["1", "1413", "uS/cm", "0.0", "mV", "25.0", "C", "ATC", "AUTO", "1.000",
              "2", "12880", "uS/cm", "0.0", "mV", "25.0", "C", "ATC", "AUTO", "0.998"]
    return ",".join(head + ["2"] + points)


class Meter:
    def __init__(self, mode):
        self.mode = mode
        self.silent = False
        self.started = time.time()
        logged = ["PH", "PH", "PH", "MV", "ISE", "COND", "COND", "TDS", "SALT", "RDO_MGL"]
        self.log = [log_line(reading(m, self.started - 60 * (len(logged) - i)), i + 1)
                    for i, m in enumerate(logged)]

    def control(self, line):
        words = line.split()
        if words[:1] == ["mode"] and len(words) == 2 and words[1] in MODES:
            self.mode = words[1]
        elif words == ["silent"]:
            self.silent = True
        elif words == ["answer"]:
            self.silent = False

    def answer(self, command):
        """The reply chunks to write for one command, the last ending with the prompt."""
        words = command.split()
        now = time.time()
        if command == "SYSTEM":
            date, clock = stamp(now)
            reply = ",".join([MODEL, SERIAL, REVISION, date, clock])
        elif command == "GETMODE":
            reply = "%d,0,0,0" % MODES[self.mode]
        elif command == "GETMEAS":
            reply = ",".join(reading(self.mode, now))
        elif command == "SETFORMAT CSV":
            reply = "CSV"
        elif command == "GETLOG":
            lines = [line + "\r\n" for line in self.log]
            lines[-1] += ">"
            return lines
        elif words[:1] == ["GETCAL"] and len(words) == 2:
            reply = calibration(words[1], now)
        else:
            reply = "Invalid command"
        return [reply + "\r\n>"]


def main():
    parser = argparse.ArgumentParser(description="Lab meter stand-in on a pseudo-terminal")
    parser.add_argument("--link", default="/tmp/telvenix-meter")
    parser.add_argument("--mode", default="PH", choices=sorted(MODES))
    parser.add_argument("--control", default="/tmp/telvenix-meter.ctl")
    args = parser.parse_args()

    master, slave = os.openpty()
    tty.setraw(slave)  # kept open, so the pty stays up while the program closes and reopens it
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    print("meter stand-in on %s (%s), mode %s" % (args.link, os.ttyname(slave), args.mode), flush=True)

    signal.signal(signal.SIGTERM, lambda signum, frame: sys.exit(0))
    meter = Meter(args.mode)
    pending = b""
    try:
        while True:
            if os.path.exists(args.control):
                with open(args.control) as f:
                    text = f.read()
                os.remove(args.control)
                for line in text.splitlines():
                    meter.control(line)
            ready, _, _ = select.select([master], [], [], 0.1)
            if not ready:
                continue
            pending += os.read(master, 1024)
            while b"\r" in pending:
                command, pending = pending.split(b"\r", 1)
                command = command.decode("ascii", "replace").strip()
                if meter.silent or not command:
                    continue
                for chunk in meter.answer(command):
                    os.write(master, chunk.encode("ascii"))
                    time.sleep(0.05)
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(args.link):
            os.remove(args.link)


if __name__ == "__main__":
    main()
