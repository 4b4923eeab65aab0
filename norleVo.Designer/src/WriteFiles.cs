using System;
using System.IO;
using System.Text;

namespace norleVo.Common
{
    /// <summary>
    /// Writes one tagged field: the tag byte, the value's length as a 4-byte int, then the value.
    /// The length lets ReadFiles.SkipField step over a tag a reader does not know. Tags below 128
    /// carry a value; bytes from 128 up are written bare by the callers as record markers.
    /// </summary>
    public static class WriteFiles
    {
        public static void WriteBool(Stream fs, byte tag, bool val)
        {
            WriteField(fs, tag, BitConverter.GetBytes(val));
        }

        public static void WriteInt(Stream fs, byte tag, int val)
        {
            WriteField(fs, tag, BitConverter.GetBytes(val));
        }

        public static void WriteLong(Stream fs, byte tag, long val)
        {
            WriteField(fs, tag, BitConverter.GetBytes(val));
        }

        /// <summary>
        /// UTF-8 text. A null string is written as an empty one.
        /// </summary>
        public static void WriteString(Stream fs, byte tag, string val)
        {
            WriteField(fs, tag, Encoding.UTF8.GetBytes(val ?? ""));
        }

        public static void WriteDateTime(Stream fs, byte tag, DateTime val)
        {
            WriteField(fs, tag, BitConverter.GetBytes(val.ToBinary()));
        }

        public static void WriteByteArray(Stream fs, byte tag, byte[] val)
        {
            WriteField(fs, tag, val);
        }

        static void WriteField(Stream fs, byte tag, byte[] val)
        {
            fs.WriteByte(tag);
            fs.Write(BitConverter.GetBytes(val.Length), 0, 4);
            fs.Write(val, 0, val.Length);
        }
    }
}
