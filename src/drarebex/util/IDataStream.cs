/*
 * Declares a random-access binary stream contract that pairs a settable position and a length with
 * typed read and write operations. Single values, counted arrays and slices of caller-owned arrays
 * can each be read or written, so a caller can seek with SetPosition and then move structured data
 * either way through one object.
 */
using System;

namespace drarebex.util
{
    public interface IDataStream
    {
        // POSITION METHODS
        long GetPosition();
        void SetPosition(long pos);
        long GetLength();

        // READING METHODS
        int Read();
        bool ReadBoolean();
        char ReadChar();
        string ReadString();
        string ReadStringNullAnsi();
        byte[] ReadBytes(int count);
        int ReadInt();
        int[] ReadInts(int count);
        /// <summary>
        /// Unlike the counted overload above, this fills a caller-supplied array from offset for
        /// count elements rather than returning a new array.
        /// </summary>
        void ReadInts(int[] array, int offset, int count);
        short ReadShort();
        long ReadLong();
        ulong ReadULong();
        ulong[] ReadULongs(int count);
        double ReadDouble();
        double[] ReadDoubles(int qtty);
        void ReadDoubles(double[] array, int offset, int count);

        // WRITE METHODS
        void Write(byte val);
        void Write(int val);
        void WriteBoolean(bool val);
        void WriteByte(byte val);
        void WriteChar(char val);
        void WriteString(string str);
        void writeStringCharsAnsi(string str);
        void WriteInt(int val);
        void WriteInts(int[] array);
        void WriteInts(int[] array, int offset, int count);
        void WriteShort(short val);
        void WriteBytes(byte[] array);
        void WriteLong(long val);
        void WriteLongs(long[] array);
        void WriteULong(ulong val);
        void WriteGuid(System.Guid guid);
        void WriteULongs(ulong[] array);
        void WriteDouble(double val);
        void WriteDoubles(double[] array);
        void WriteDoubles(double[] array, int offset, int count);
    }
}
