#!/usr/bin/env python3
"""Stand-in for the serial weighing scale (通讯秤) that Calmebex.Peripheral.ElecScaleHelper reads.

There is no scale here. This makes a pseudo-terminal, links it under the name of the till's port
(the port chosen in 通讯秤配置, e.g. COM1, which Mono opens as a file of that name in the till's
folder) and sends the weight ten times a second, as a scale in continuous mode does, one frame a
line:  ST,GS,+0001.234kg<CR><LF>  (stable, gross, signed weight in kg).

    python3 stubs/scale/scale.py build/COM1 1.234

The weight can be changed while it runs: write a new one into the file LINK.weight (build/COM1.weight).
Stop it with Ctrl+C or kill; the link is removed.
"""
import os, pty, signal, sys, time, tty

link = sys.argv[1]
weight_file = link + ".weight"
with open(weight_file, "w") as f:
    f.write(sys.argv[2] if len(sys.argv) > 2 else "1.000")

master, slave = pty.openpty()
tty.setraw(slave)
os.set_blocking(master, False)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)


def stop(*_):
    for p in (link, weight_file):
        if os.path.lexists(p):
            os.remove(p)
    sys.exit(0)


signal.signal(signal.SIGTERM, stop)
signal.signal(signal.SIGINT, stop)
print("scale on", link, "->", os.ttyname(slave), flush=True)
while True:
    try:
        with open(weight_file) as f:
            kg = float(f.read().strip() or 0)
    except (OSError, ValueError):
        kg = 0.0
    try:
        os.write(master, ("ST,GS,%+09.3fkg\r\n" % kg).encode("ascii"))
    except BlockingIOError:
        pass  # nobody reads: the frames are dropped, as on a wire
    try:
        while os.read(master, 1024):  # what the till sends is not used
            pass
    except (BlockingIOError, OSError):
        pass
    time.sleep(0.1)
