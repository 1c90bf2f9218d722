#!/usr/bin/env python3
"""Stand-in for the receipt printer (小票打印机, an ESC/POS printer on a serial port) that
Calmebex.Printer.BillPrint prints to.

There is no printer here. This makes a pseudo-terminal, links it under the name of the port set in
print/posini.ini ([POS_PRINT] Port, e.g. COM3, which Mono opens as a file of that name in the till's
folder) and appends the text of every receipt it receives to LOG (UTF-8), each receipt followed by a
line "=== 切纸 ===" where the printer cuts the paper.

    python3 stubs/printer/printer.py build/COM3 build/receipts.txt

It understands ESC @ (initialise), LF (new line), GS V n / GS V m n (cut); the text is GBK as the till
sends it. Other ESC/GS commands are skipped. Stop it with Ctrl+C or kill.
"""
import os, pty, select, signal, sys, tty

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


def command_length(data, i):
    """Length of the ESC/GS command at data[i], or 0 when it is not complete yet."""
    if i + 1 >= len(data):
        return 0
    if data[i] == 0x1B:
        size = {0x40: 2, 0x70: 5}.get(data[i + 1], 3)  # ESC @, ESC p m t1 t2, ESC x n
    elif data[i + 1] == 0x56:
        if i + 2 >= len(data):
            return 0
        size = 4 if data[i + 2] in (0x41, 0x42) else 3  # GS V m n, GS V m
    else:
        size = 3  # GS x n
    return size if i + size <= len(data) else 0


signal.signal(signal.SIGTERM, stop)
signal.signal(signal.SIGINT, stop)
print("receipt printer on", link, "->", os.ttyname(slave), "printing to", log, flush=True)
pending, line = b"", b""
while True:
    select.select([master], [], [])
    pending += os.read(master, 4096)
    out, i = [], 0
    while i < len(pending):
        byte = pending[i]
        if byte in (0x1B, 0x1D):
            size = command_length(pending, i)
            if size == 0:
                break
            if byte == 0x1D and pending[i + 1] == 0x56:
                out.append("=== 切纸 ===\n")
            i += size
        elif byte == 0x0A:
            out.append(line.decode("gbk", "replace") + "\n")
            line = b""
            i += 1
        else:
            line += bytes([byte])
            i += 1
    pending = pending[i:]
    if out:
        with open(log, "a", encoding="utf-8") as f:
            f.write("".join(out))
