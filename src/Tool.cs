using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace D225
{
    /// <summary>
    /// Conversions that Form_Main uses between the controls, hex text and the marshalled
    /// Form_Data.SysInfo block.
    /// </summary>
    internal static class Tool
    {
        /// <summary>
        /// Spaced hex such as "41 42 00" back to text, one character per byte, NULs kept.
        /// </summary>
        public static string HexStringToASCII(string hex)
        {
            return HexstrToAscii(hex, Encoding.Default);
        }

        /// <summary>
        /// Bytes as spaced upper-case hex, for example "31 32".
        /// </summary>
        public static string ToHexString(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", " ");
        }

        public static object ByteToStruct(byte[] bytes, Type type)
        {
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// The struct's marshalled bytes, placed from offset on (callers pass 0).
        /// </summary>
        public static byte[] StructToBytes(object structure, int offset)
        {
            int size = Marshal.SizeOf(structure);
            byte[] bytes = new byte[offset + size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // Zeroed first, so the struct's padding bytes go out as 0.
                Marshal.Copy(new byte[size], 0, buffer, size);
                Marshal.StructureToPtr(structure, buffer, false);
                Marshal.Copy(buffer, bytes, offset, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return bytes;
        }

        /// <summary>
        /// The device keeps an address little-endian, first octet in the lowest byte, which is
        /// the order new IPAddress(long) reads.
        /// </summary>
        public static string Int32ToIP(uint ip)
        {
            return new IPAddress(ip).ToString();
        }

        public static uint IPToUInt32(string ip)
        {
            return BitConverter.ToUInt32(IPAddress.Parse(ip).GetAddressBytes(), 0);
        }

        /// <summary>
        /// Cuts the text or pads it with '\0' to exactly length characters.
        /// </summary>
        public static char[] GetFixLengthChar(string text, int length)
        {
            return text.PadRight(length, '\0').Substring(0, length).ToCharArray();
        }

        /// <summary>
        /// Hex without spaces made an even number of digits: a lone last digit becomes a byte of
        /// its own, so "313" gives "3103".
        /// </summary>
        public static string GetFixLengStringForByte(string hex)
        {
            if (hex.Length % 2 == 1)
            {
                hex = hex.Insert(hex.Length - 1, "0");
            }
            return hex;
        }

        /// <summary>
        /// Hex digits parsed into a zero-padded byte[] of the given length.
        /// </summary>
        public static byte[] GetFixLengthByte16(string hex, int length)
        {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length && i * 2 + 1 < hex.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// The text's bytes in Encoding.Default, which GetCommand decodes with, zero-padded to the
        /// given length.
        /// </summary>
        public static byte[] GetFixLengthByte(string text, int length)
        {
            byte[] bytes = new byte[length];
            byte[] textBytes = Encoding.Default.GetBytes(text);
            Array.Copy(textBytes, bytes, Math.Min(length, textBytes.Length));
            return bytes;
        }

        /// <summary>
        /// Text as spaced hex of its UTF-8 bytes, the inverse of HexstrToAscii with Encoding.UTF8.
        /// </summary>
        public static string AsciiToHexstr(string text)
        {
            return ToHexString(Encoding.UTF8.GetBytes(text));
        }

        public static string HexstrToAscii(string hex, Encoding encoding)
        {
            hex = GetFixLengStringForByte(hex.Replace(" ", ""));
            return encoding.GetString(GetFixLengthByte16(hex, hex.Length / 2));
        }
    }
}
