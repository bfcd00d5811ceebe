using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NetworkDesignAutomation;
using NetworkDesignAutomation.Extensions;

namespace CommonClass
{
    public static class ExtensionsString
    {
        /// <summary>
        /// Nullあるいは空文字はTrue
        /// </summary>
        public static bool Null(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// Nullあるいは空文字はFalse
        /// </summary>
        public static bool NotNull(this string str)
        {
            return !str.Null();
        }

        /// <summary>
        /// 数値に変換する。変換できなければdefaultVal
        /// </summary>
        public static int ParseEx(this string str, int defaultVal)
        {
            return ObjectExtentions.ParseEx(str, defaultVal);
        }

        /// <summary>
        /// 文字列から日付を取得する
        /// </summary>
        public static DateTime GetDate(this string str)
        {
            return COM.GetDate(str);
        }

        /// <summary>
        /// Adds num to the number at the end of the text, keeping its width: "host09" with 1
        /// gives "host10", "sw1" with -1 gives "sw0". Text that does not end in a digit is
        /// returned as it is.
        /// </summary>
        public static string Increment(this string str, int num)
        {
            var match = Regex.Match(str ?? "", @"^(.*?)(\d+)$");
            if (!match.Success) return str;
            string digits = match.Groups[2].Value;
            return match.Groups[1].Value + (long.Parse(digits) + num).ToString().PadLeft(digits.Length, '0');
        }

        /// <summary>
        /// Pads on the right to totalWidth counted in bytes, where a full-width character counts
        /// 2 and an ASCII or half-width kana character 1, so columns line up in a fixed-width font.
        /// </summary>
        public static string PadRightB(this string str, int totalWidth, char paddingChar = ' ')
        {
            int width = str.Sum(c => c <= '\u00ff' || ('\uff61' <= c && c <= '\uff9f') ? 1 : 2);
            if (width >= totalWidth) return str;
            return str + new string(paddingChar, totalWidth - width);
        }

        /// <summary>
        /// num文字ずつに分割する。最後は残りの文字数
        /// </summary>
        public static List<string> SplitWithNum(this string str, int num)
        {
            var list = new List<string>();
            for (int i = 0; i < str.Length; i += num)
            {
                list.Add(str.Substring(i, Math.Min(num, str.Length - i)));
            }
            return list;
        }

        /// <summary>
        /// Removes carriage returns that are not part of a CR LF pair, as terminals send them
        /// ("a\r\r\nb\r" gives "a\r\nb").
        /// </summary>
        public static string TrimCR(this string str)
        {
            if (str == null) return "";
            return Regex.Replace(str, "\r(?!\n)", "");
        }
    }
}
