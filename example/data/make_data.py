#!/usr/bin/env python3
"""Writes the example's placeholder data files into this folder: blank art in the layouts the
game reads (see README). Run: python3 example/data/make_data.py"""
import os
import struct

HERE = os.path.dirname(os.path.abspath(__file__))


def write(name, data):
    with open(os.path.join(HERE, name), "wb") as f:
        f.write(data)


def icn(name, frames):
    """frames: (width, height, offsetX, offsetY); each frame is blank (its data stops at once)."""
    heads, body = b"", b""
    for (w, h, ox, oy) in frames:
        heads += struct.pack("<hhHHBI", ox, oy, w, h, 0, 13 * len(frames) + len(body))
        body += b"\x80"
    write(name + ".ICN", struct.pack("<HI", len(frames), len(heads) + len(body)) + heads + body)


def til(name, count, w, h, index=0):
    """count tiles of w x h pixels, each of one palette index."""
    data = struct.pack("<HIHHH", count, 6 + count * w * h, count, h, w) + bytes([index]) * (count * w * h)
    write(name + ".TIL", data)


# A grey ramp: entry i is (i / 4) in each 6-bit channel.
write("KB.PAL", bytes(i // 4 for i in range(256) for _ in range(3)))
# Main menu: the background, and the play button as frame 2 of its file.
icn("HEROES", [(640, 480, 0, 0)])
icn("BTNSHNGL", [(138, 32, 400, 80), (138, 32, 400, 120), (138, 32, 400, 160)])
