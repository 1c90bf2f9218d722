#!/usr/bin/env python3
"""Stand-in for the customer display (客显, a pole display on a serial port) that
Calmebex.Peripheral.PerInterface writes to.

There is no display here. This makes a pseudo-terminal, links it under the name of the port set in
print/posini.ini ([POS_SCREEN] Port, e.g. COM2, which Mono opens as a file of that name in the
till's folder) and records what the till shows on it, one line each time an amount is shown:
the lit label (单价/总计/收款/找零) and the amount, appended to LOG.

    python3 stubs/display/display.py build/COM2 build/customer-display.log

It understands the two commands of such displays: ESC s n (light label n: 0 none, 1 单价, 2 总计,
3 收款, 4 找零) and ESC Q A digits CR (show the digits). Stop it with Ctrl+C or kill.
"""
import os, pty, re, select, signal, sys, tty

link, log = sys.argv[1], sys.argv[2]
LABELS = {b"0": "", b"1": "单价", b"2": "总计", b"3": "收款", b"4": "找零"}
COMMAND = re.compile(rb"\x1bs([0-4])|\x1bQA([^\r]*)\r")

master, slave = pty.openpty()
tty.setraw(slave)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)


def stop(*_):
    if os.path.lexists(link):
        os.remove(link)
    sys.exit(0)


signal.signal(signal.SIGTERM, stop)
signal.signal(signal.SIGINT, stop)
print("customer display on", link, "->", os.ttyname(slave), "recording to", log, flush=True)
label, pending = "", b""
while True:
    select.select([master], [], [])
    pending += os.read(master, 1024)
    end = 0
    for m in COMMAND.finditer(pending):
        end = m.end()
        if m.group(1) is not None:
            label = LABELS[m.group(1)]
        else:
            with open(log, "a", encoding="utf-8") as f:
                f.write("%s %s\n" % (label, m.group(2).decode("ascii", "replace")))
    pending = pending[end:]
    pending = pending[pending.rfind(b"\x1b"):] if b"\x1b" in pending else b""
