/*
 * Converts between hex text and byte arrays, formats numbers as zero-padded decimal or spaced hex
 * strings, trims typed digits so their value stays within a maximum, and steps numbers or
 * multi-byte counters up or down with wraparound. All methods are static and share no state.
 * hexStringtoBytes filters its input through isHexDigit and parses each digit pair with hexToByte.
 * The three-argument matchMax pads its result through StringFormat. The byte-array counters change
 * the caller's array in place.
 */
using System;
using System.Text;

namespace UHFDemo
{
    class Util
    {
        /// <summary>
        /// byte.Parse with HexNumber accepts one or two hex digits and throws on any other
        /// character or on a value above 0xFF.
        /// </summary>
        public static byte hexToByte(string hex)
        {
            return byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
        }

        private static bool isHexDigit(char c)
        {
            if (((c >= '0') && (c <= '9')) || ((c >= 'a') && (c <= 'f')) || ((c >= 'A') && (c <= 'F')))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static byte[] hexStringtoBytes(string hexString)
        {
            string hexChars = "";

            // Separators and any non-hex characters are dropped, so "A1-B2" and "a1 b2" give the
            // same bytes.
            foreach (char c in hexString)
            {
                if (isHexDigit(c))
                    hexChars += c;
            }

            // An odd digit count drops the last lone digit. For example, "A1 B" becomes "A1" and
            // yields {0xA1}.
            if (hexChars.Length % 2 != 0)
            {
                hexChars = hexChars.Substring(0, hexChars.Length - 1);
            }

            byte[] bytes = new byte[hexChars.Length / 2];
            // j moves two digits per byte, and the first digit of each pair is the high nibble.
            for (int i = 0, j = 0; i < bytes.Length; i++, j += 2)
            {
                char[] data = new char[2];
                data[0] = hexChars[j];
                data[1] = hexChars[j + 1];
                string hex = new string(data);
                bytes[i] = hexToByte(hex);
            }

            return bytes;
        }

        /// <summary>
        /// Reads the first len bytes as two uppercase digits each, with no separator. A null array
        /// gives an empty string, and a len past the array's end throws.
        /// </summary>
        public static string bytesToHexString(byte[] bytes, int len)
        {
            String buff = string.Empty;
            if (bytes != null)
            {
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < len; i++)
                {
                    stringBuilder.Append(bytes[i].ToString("X2"));
                }
                buff = stringBuilder.ToString();
            }
            return buff;
        }

        public static string longToHexString(long numerial, int hexCount)
        {
            string sHexString = "";
            byte[] buffer = new byte[hexCount];

            for (int i = 1; i <= hexCount; i++)
            {
                // Writes the low hexCount bytes of the value, most significant first, and drops
                // any higher bytes. For example, 0x1234 with hexCount 3 gives "00 12 34 " with a
                // trailing space.
                buffer[i - 1] = (byte)((numerial >> (8 * (hexCount - i))) & 0xFF);
                sHexString += String.Format("{0:X2} ", buffer[i - 1]);
            }

            return sHexString;
        }

        /// <summary>
        /// Keeps only hex digits in their original case and puts a space before each digit at an
        /// even index, so digits come out in pairs. For example, "a1b2c" gives "a1 b2 c".
        /// </summary>
        public static string formatToHexString(string text)
        {
            string digits = "";
            string hex = "";

            int length = text.Length;
            for (int i = 0; i < length; i++)
            {
                if ((text[i] >= '0' && text[i] <= '9') || (text[i] >= 'A' && text[i] <= 'F') || (text[i] >= 'a' && text[i] <= 'f'))
                {
                    digits += text[i];
                }
            }

            length = digits.Length;
            if (length != 0)
            {
                hex += digits[0];
                for (int i = 1; i < length; i++)
                {
                    if (i % 2 == 0)
                    {
                        hex += " ";
                    }
                    hex += digits[i];
                }
            }

            return hex;
        }

        /// <summary>
        /// Zero-pads the number to width digits. Any width outside 1 to 12 matches no case and
        /// returns an empty string.
        /// </summary>
        private static string StringFormat(long numerial, int width)
        {
            string format = "";

            switch (width)
            {
                case 1:
                    format = string.Format("{0:D1}", numerial);
                    break;
                case 2:
                    format = string.Format("{0:D2}", numerial);
                    break;
                case 3:
                    format = string.Format("{0:D3}", numerial);
                    break;
                case 4:
                    format = string.Format("{0:D4}", numerial);
                    break;
                case 5:
                    format = string.Format("{0:D5}", numerial);
                    break;
                case 6:
                    format = string.Format("{0:D6}", numerial);
                    break;
                case 7:
                    format = string.Format("{0:D7}", numerial);
                    break;
                case 8:
                    format = string.Format("{0:D8}", numerial);
                    break;
                case 9:
                    format = string.Format("{0:D9}", numerial);
                    break;
                case 10:
                    format = string.Format("{0:D10}", numerial);
                    break;
                case 11:
                    format = string.Format("{0:D11}", numerial);
                    break;
                case 12:
                    format = string.Format("{0:D12}", numerial);
                    break;
            }

            return format;
        }
        /// <summary>
        /// Keeps only the decimal digits, then cuts the last digit until the value is at most max.
        /// For example, "7,5,3" with max 100 gives "753", then "75". The result is empty if every
        /// digit must go. A digit string too large for a long makes long.Parse throw.
        /// </summary>
        public static string matchMax(string text, long max)
        {
            string match = "";

            int length = text.Length;
            for (int i = 0; i < length; i++)
            {
                if (text[i] >= '0' && text[i] <= '9')
                {
                    match += text[i];
                }
            }

            length = match.Length;
            if (length != 0)
            {
                while (match.Length > 0)
                {
                    long numerial = long.Parse(match);
                    if (numerial > max)
                    {
                        match = match.Substring(0, match.Length - 1);
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return match;
        }

        /// <summary>
        /// Unlike the two-argument overload, this one divides the parsed value by ten until it fits
        /// and then zero-pads it, so leading zeros typed by the user do not count toward the limit.
        /// For example, "0753" with max 100 and width 3 gives 753, then 75, then "075".
        /// </summary>
        public static string matchMax(string text, long max, int width)
        {
            string match = "";

            int length = text.Length;
            for (int i = 0; i < length; i++)
            {
                if (text[i] >= '0' && text[i] <= '9')
                {
                    match += text[i];
                }
            }

            length = match.Length;
            if (length != 0)
            {
                long numerial = long.Parse(match);
                while (true)
                {
                    if (numerial > max)
                    {
                        numerial /= 10;
                    }
                    else
                    {
                        match = StringFormat(numerial, width);
                        break;
                    }
                }
            }

            return match;
        }

        /// <summary>
        /// Past max the value wraps to 0. For example, with max 255, the value 255 becomes 0.
        /// </summary>
        public static long AutoIncrease(long data, long max)
        {
            data++;
            if (data > max)
            {
                data = 0;
            }

            return data;
        }

        /// <summary>
        /// Below 0 the value wraps to max. For example, with max 255, the value 0 becomes 255.
        /// </summary>
        public static long AutoDecrease(long data, long max)
        {
            data--;
            if (data < 0)
            {
                data = max;
            }

            return data;
        }

        /// <summary>
        /// Treats the array as one unsigned number with the most significant byte first and adds
        /// one. For example, {0x01, 0xFF} becomes {0x02, 0x00}, and an all-0xFF array becomes all
        /// zeros. An empty array throws.
        /// </summary>
        public static void AutoIncrease(byte[] data)
        {
            data[data.Length - 1]++;

            // A byte that wrapped to 0x00 carries into the byte before it. The loop stops at the
            // first byte that did not wrap.
            for (int i = data.Length - 1; i > 0; i--)
            {
                if (data[i] == 0x00)
                {
                    data[i - 1]++;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Subtracts one with borrow, the mirror of the increment. For example, {0x02, 0x00}
        /// becomes {0x01, 0xFF}, and all zeros becomes all 0xFF.
        /// </summary>
        public static void AutoDecrease(byte[] data)
        {
            data[data.Length - 1]--;

            for (int i = data.Length - 1; i > 0; i--)
            {
                // A byte that wrapped to 0xFF borrows from the byte before it. The index 0 byte is
                // never checked, so a borrow out of it is lost.
                if (data[i] == 0xFF)
                {
                    data[i - 1]--;
                }
                else
                {
                    break;
                }
            }
        }

    }
}
