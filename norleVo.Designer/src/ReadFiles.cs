using System;
using System.IO;
using System.Text;

namespace norleVo.Common
{
    /// <summary>
    /// Reads the values of fields written by WriteFiles. The caller has already read the tag byte,
    /// so each method reads the 4-byte length and then the value.
    /// </summary>
    public static class ReadFiles
    {
        /// <summary>
        /// True when read is endByte, or when the stream has run out (ReadByte's -1 cast to a byte
        /// is 255), so a truncated file still ends the read loop.
        /// </summary>
        public static bool ReachedEndByte(Stream fs, byte read, byte endByte)
        {
            return read == endByte || (read == 255 && fs.Position >= fs.Length);
        }

        /// <summary>
        /// Steps over the value of a field the caller does not know. Bytes from 128 up are bare
        /// record markers with no value, so nothing is read for them.
        /// </summary>
        public static void SkipField(Stream fs, byte tag)
        {
            if (tag < 128)
                ReadField(fs);
        }

        public static bool ReadBool(Stream fs)
        {
            return BitConverter.ToBoolean(ReadField(fs), 0);
        }

        public static int ReadInt(Stream fs)
        {
            return BitConverter.ToInt32(ReadField(fs), 0);
        }

        public static long ReadLong(Stream fs)
        {
            return BitConverter.ToInt64(ReadField(fs), 0);
        }

        public static string ReadString(Stream fs)
        {
            return Encoding.UTF8.GetString(ReadField(fs));
        }

        public static DateTime ReadDateTime(Stream fs)
        {
            return DateTime.FromBinary(BitConverter.ToInt64(ReadField(fs), 0));
        }

        public static byte[] ReadByteArray(Stream fs)
        {
            return ReadField(fs);
        }

        static byte[] ReadField(Stream fs)
        {
            byte[] val = new byte[4];
            fs.Read(val, 0, 4);

            val = new byte[BitConverter.ToInt32(val, 0)];
            fs.Read(val, 0, val.Length);
            return val;
        }
    }
}
