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

# Adventure map: blank ground (water is sprite 0, grass 30) and fog tiles, and the object sprites
# the sample map draws, with as many frames as it uses.
til("GROUND32", 31, 32, 32)
til("CLOF32", 34, 32, 32)
for name, count in [("ROAD", 16), ("TREDECI", 1), ("OBJNTOWN", 85), ("OBJNRSRC", 11), ("OBJNARTI", 6),
                    ("OBJNMINE", 5), ("FLAG32", 7), ("MINIHERO", 42), ("HSBTNS", 129), ("ADVBWIN", 129)]:
    icn(name, [(32, 32, 0, 0)] * count)

# Sprite file codes of MP2.GetICNObject.
CODE = {"ROAD": 1, "TREDECI": 7, "OBJNTOWN": 4, "OBJNRSRC": 8, "OBJNARTI": 9, "OBJNMINE": 10, "MINIHERO": 14}
# Object types (Objects) the sample uses.
OBJ_ARTIFACT, OBJ_CASTLE, OBJ_HEROES, OBJ_MINES, OBJ_RESOURCE, OBJ_TREES, OBJN_CASTLE = 9, 16, 40, 52, 61, 97, 110
W, H = 18, 12
# Tile: [ground, code1, frame1, quantity1, quantity2, code2, frame2, shape, object, uniq1, uniq2]
tiles = [[30, 0, 255, 0, 0, 0, 255, 0, 0, 0, 0] for _ in range(W * H)]
castles = b""


def put(x, y, name, frame, obj=None, uniq=0):
    t = tiles[y * W + x]
    t[1], t[2], t[9] = CODE[name], frame, uniq
    if obj is not None:
        t[8] = obj


def castle(x, y, color, race, is_castle):
    """A castle's record and its sprites, frame (race - 1) * 32 + 5 * (dy + 3) + dx + 2."""
    global castles
    castles += bytes([x, y, color, race, 1 if is_castle else 0])
    for dy in range(-3 if is_castle else -2, 1):
        for dx in range(-2, 3):
            if dy == -3 and dx != 0:
                continue
            footprint = dy == 0 or (dy == -1 and abs(dx) < 2)
            put(x + dx, y + dy, "OBJNTOWN", (race - 1) * 32 + 5 * (dy + 3) + dx + 2,
                OBJN_CASTLE if footprint else None, 100 + x)
    tiles[y * W + x][8] = OBJ_CASTLE


# Blue knights and red barbarians (colours 1 and 4, races 1 and 2), a neutral sorceress town.
castle(4, 4, 1, 1, True)
castle(13, 4, 4, 2, True)
castle(8, 9, 0, 3, False)
for x in range(4, 14):
    put(x, 5, "ROAD", 1 | 2 if x == 4 else 1 | 8 if x == 13 else 2 | 8)
for y in range(8, 12):
    for x in range(15, 18):
        tiles[y * W + x][0] = 0
for i, (x, y) in enumerate([(1, 10), (2, 10), (1, 11)]):
    put(x, y, "TREDECI", 0, OBJ_TREES, 200 + i)
put(6, 7, "MINIHERO", 0, OBJ_HEROES)
put(10, 7, "OBJNRSRC", 6, OBJ_RESOURCE, 300)
tiles[7 * W + 10][3:5] = [64, 5]
put(11, 8, "OBJNARTI", 5, OBJ_ARTIFACT, 301)
tiles[8 * W + 11][3] = 5
put(6, 10, "OBJNMINE", 0, OBJ_MINES, 302)

# Header (see README, "Map files"): blue and red present and open to humans and computers.
head = bytearray(261)
head[6:8] = bytes([W, H])
for block in (8, 14, 20):
    head[block] = head[block + 2] = 1
head[37:43] = bytes([0, 0, 1, 0, 0, 0])
head[58:74] = b"Sample map".ljust(16)
head[118:261] = b"Two kingdoms and a town.".ljust(143)
body = b"".join(struct.pack("<H8BII", *t) for t in tiles)
write("sample.mp2", bytes(head) + body + struct.pack("<I", 0) + struct.pack("<H", 3) + castles)

# Adventure screen interface: dialog buttons, the dialog frame (top 6 and 2, middle rows 5 and 1,
# bottom 4 and 0), castle and town locators for the castle slots, AI crests, resources, the
# experience icon, and the heroes' small portraits.
icn("SYSTEM", [(96, 25, 0, 0)] * 8)
icn("BUYBUILD", [(153, 81, 0, 0), (153, 10, 0, 0), (153, 99, 0, 0), (1, 1, 0, 0),
                 (153, 81, 0, 0), (153, 10, 0, 0), (153, 99, 0, 0)])
icn("LOCATORS", [(46, 22, 0, 0)] * 21)
icn("BRCREST", [(50, 48, 0, 0)] * 6)
icn("RESOURCE", [(32, 32, 0, 0)] * 7)
icn("EXPMRL", [(32, 32, 0, 0)] * 5)
for i in range(71):
    icn("PORT%04d" % i, [(30, 22, 0, 0)])

# Sounds: silence for a walk on grass and the seven pickup sounds.
for name in ["WSND01"] + ["PICKUP%02d" % i for i in range(1, 8)]:
    write(name + ".82M", bytes([128]) * 64)
