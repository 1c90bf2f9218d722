#!/usr/bin/env python3
"""Stand-in for the cash drawer (钱箱, opened by a pulse command on a serial port) that
Calmebex.Printer.BillPrint.OpenCashBox drives.

There is no drawer here. This makes a pseudo-terminal, links it under the name of the port set in
print/posini.ini ([POS_DRAWER] Port, e.g. COM4, which Mono opens as a file of that name in the till's
folder) and appends one line to LOG each time the drawer is told to open (ESC p m t1 t2):
"钱箱打开 2024-05-01 12:00:00".

    python3 stubs/drawer/drawer.py build/COM4 build/cash-drawer.log

Stop it with Ctrl+C or kill.
"""
import os, pty, select, signal, sys, time, tty

link, log = sys.argv[1], sys.argv[2]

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
print("cash drawer on", link, "->", os.ttyname(slave), "recording to", log, flush=True)
pending = b""
while True:
    select.select([master], [], [])
    pending += os.read(master, 1024)
    while True:
        at = pending.find(b"\x1bp")
        if at < 0 or len(pending) < at + 5:
            pending = pending[at:] if at >= 0 else b""
            break
        with open(log, "a", encoding="utf-8") as f:
            f.write("钱箱打开 %s\n" % time.strftime("%Y-%m-%d %H:%M:%S"))
        pending = pending[at + 5:]
