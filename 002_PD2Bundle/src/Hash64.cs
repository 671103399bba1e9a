/*
 * Hashes a string to a 64-bit value by passing its UTF-8 bytes, their count and a level to a
 * native function.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace PD2Bundle
{
    class Hash64
    {
        [DllImport("hash64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Hash(Byte[] k, ulong length, ulong level);

        public static ulong HashString(string input, ulong level = 0)
        {
            var data = Encoding.UTF8.GetBytes(input);
            // Byte count, not character count: non-ASCII characters take several UTF-8 bytes.
            var length = (ulong)Encoding.UTF8.GetByteCount(input);
            return Hash(data, length, level);
        }
    }
}
