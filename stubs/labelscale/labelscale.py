#!/usr/bin/env python3
"""Stand-in for the networked label (barcode) scales that 电子秤传输 (006 ElectronicScaleSendForm) sends
the goods list to.

There is no scale here. This listens on 127.0.0.1 at the scales' port (4001, ElectronicScaleSendForm.
ScalePort) and takes each transfer as a real scale takes its PLU list: the till connects, sends one goods
line per PLU in UTF-8 and closes its sending side,

    PLU,goods code,goods name,unit price,weighing type<CR><LF>

and the scale answers "OK <number of lines>" and closes. Each transfer is appended to LOG (a line
"# <time> <n> PLU" and then the lines as received). In 电子秤传输 enter the scale's IP address 127.0.0.1.

    python3 stubs/labelscale/labelscale.py build/labelscale.log [port] &

Stop it with Ctrl+C or kill.
"""
import socket, sys, time

log = sys.argv[1]
port = int(sys.argv[2]) if len(sys.argv) > 2 else 4001

server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
server.bind(("127.0.0.1", port))
server.listen(5)
while True:
    conn, _ = server.accept()
    with conn:
        conn.settimeout(10)
        data = b""
        try:
            while True:
                chunk = conn.recv(65536)
                if not chunk:
                    break
                data += chunk
        except socket.timeout:
            continue
        lines = [l for l in data.decode("utf-8").splitlines() if l.strip()]
        with open(log, "a", encoding="utf-8") as f:
            f.write("# %s %d PLU\n" % (time.strftime("%Y-%m-%d %H:%M:%S"), len(lines)))
            for l in lines:
                f.write(l + "\n")
        conn.sendall(("OK %d\r\n" % len(lines)).encode("ascii"))
