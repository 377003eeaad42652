/*
 * Binary reader for game data files, with big-endian reads, relative and absolute seeks, and the
 * current position. The LE readers read through BinaryReader and then pass the value through
 * ConvertToLE, which splits an int into bytes, lowest first; BitConverter reassembles them in the
 * machine's byte order, so on a little-endian host the value comes back unchanged.
 */
using System;
using System.IO;

namespace Heroes2.Engine
{
    public class StreamFile : BinaryReader
    {
        public StreamFile(Stream input) : base(input)
        { }

        public int getBE32()
        {
            // Bytes are consumed left to right, most significant first: 12 34 56 78 yields
            // 0x12345678.
            return this.ReadByte() << 24 | this.ReadByte() << 16 | this.ReadByte() << 8 | this.ReadByte();
        }

        public short getBE16()
        {
            // The cast keeps the low 16 bits, so the bytes FF FE give -2.
            return (short)(this.ReadByte() << 8 | this.ReadByte());
        }

        public void skip(int pos)
        {
            this.BaseStream.Seek(pos, SeekOrigin.Current);
        }

        public void seek(long pos)
        {
            this.BaseStream.Seek(pos, SeekOrigin.Begin);
        }

        public int getLE32()
        {
            return BitConverter.ToInt32(ConvertToLE(ReadInt32()), 0);
        }

        public short getLE16()
        {
            return BitConverter.ToInt16(ConvertToLE(ReadInt16()), 0);
        }

        public int get()
        {
            return this.ReadByte();
        }

        public int getLE()
        {
            // Reads a single byte and, on a little-endian host, returns it as 0 to 255.
            return BitConverter.ToInt32(ConvertToLE(ReadByte()), 0);
       }

        public long tell()
        {
            return base.BaseStream.Position;
        }

        public static int ConvertToLE32(int data)
        {
            return BitConverter.ToInt32(ConvertToLE(data), 0);
        }

        public static short ConvertToLE16(int data) 
        {
            return BitConverter.ToInt16(ConvertToLE(data), 0);
        }

        public static byte[] ConvertToLE(int data)
        {
            byte[] result = new byte[4];
            result[0] = (byte)data;
            result[1] = (byte)(((uint)data >> 8) & 0xff);
            result[2] = (byte)(((uint)data >> 16) & 0xff);
            result[3] = (byte)(((uint)data >> 24) & 0xff);
            return result;
        }
    }
}
