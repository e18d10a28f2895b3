#!/usr/bin/env python3
"""Stand-in for a serial GPS receiver.

Creates a pseudo-terminal, links it under a serial port name that Mono's
SerialPort.GetPortNames lists (default /dev/ttyUSB9), and writes the lines of an
NMEA file to it over and over, one line every 0.2 s (or every INTERVAL seconds),
until it is stopped.
The program must run with LD_PRELOAD naming libserialpty.so (built beside it) so
that Mono's SerialPort opens the pseudo-terminal.

    python3 stubs/gps/gps_standin.py stubs/gps/sample.nmea [/dev/ttyUSB9 [INTERVAL]]
"""
import os
import sys
import time
import tty


def main():
    nmea_file = sys.argv[1]
    link = sys.argv[2] if len(sys.argv) > 2 else "/dev/ttyUSB9"
    interval = float(sys.argv[3]) if len(sys.argv) > 3 else 0.2
    with open(nmea_file) as f:
        lines = [line.strip() for line in f if line.strip()]
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    os.set_blocking(master, False)
    print("GPS stand-in on %s (%s)" % (link, os.ttyname(slave)), flush=True)
    try:
        while True:
            for line in lines:
                # When nobody reads the port, its buffer fills and the line is dropped.
                try:
                    os.write(master, (line + "\r\n").encode("ascii"))
                except BlockingIOError:
                    pass
                time.sleep(interval)
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
