using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NetworkDesignAutomation;

namespace CommonClass
{
    /// <summary>
    /// IPアドレス、回線種別、保存先選択の共通関数
    /// </summary>
    public static class CCF
    {
        /// <summary>
        /// Dotted IPv4 text with four decimal octets 0 to 255 and no leading zeros, the same
        /// pattern as COM.CheckSubnet.
        /// </summary>
        public static bool CheckIsValidIPaddr(string str)
        {
            if (str.Null()) return false;
            return Regex.IsMatch(str, @"^(([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");
        }

        /// <summary>
        /// IPv6 address text in any notation ("2001:db8::1", "::ffff:192.168.1.1"). A prefix,
        /// zone index or brackets are not part of an address.
        /// </summary>
        public static bool CheckIsValidIPv6(string str)
        {
            if (str.Null() || str.IndexOfAny(new[] { '/', '%', '[' }) >= 0) return false;
            return IPAddress.TryParse(str, out IPAddress ip) && ip.AddressFamily == AddressFamily.InterNetworkV6;
        }

        /// <summary>
        /// "address/prefix" text as a segment, or null when it is not one.
        /// </summary>
        public static CSSeg GetCSSeg(string text)
        {
            if (text.Null()) return null;
            var arr = text.Split('/');
            if (arr.Length != 2) return null;
            return GetCSSeg(arr[0], arr[1]);
        }

        public static CSSeg GetCSSeg(string address, string len)
        {
            if (!CSSeg.CheckIP(address, len)) return null;
            return new CSSeg(address, len);
        }

        public static CsIPv6seg GetCSIPv6Seg(string text)
        {
            if (text.Null()) return null;
            var arr = text.Split('/');
            if (arr.Length != 2) return null;
            return GetCSIPv6Seg(arr[0], arr[1]);
        }

        public static CsIPv6seg GetCSIPv6Seg(string address, string prefix)
        {
            if (!CsIPv6seg.CheckIP(address, prefix)) return null;
            return new CsIPv6seg(address, prefix);
        }

        /// <summary>
        /// Prefix length of a subnet mask, "255.255.255.0" gives "24". Empty when the text is no
        /// mask.
        /// </summary>
        public static string GetPrefix(string subnet)
        {
            if (subnet.Null() || COM.CheckSubnet(subnet) != 0) return "";
            return Convert.ToString((long)COM.GetIP10(subnet), 2).Count(c => c == '1').ToString();
        }

        /// <summary>
        /// Subnet mask of a prefix length, 24 gives "255.255.255.0". Empty outside 0 to 32.
        /// </summary>
        public static string GetSubnetFromPrefix(int len)
        {
            if (len < 0 || 32 < len) return "";
            return new CSSeg(uint.MaxValue, len).Addr;
        }

        /// <summary>
        /// 回線種別の表示名。Category1 + "+" + Category2 + "_" + 速度、空の部分は区切りごと省く。
        /// 例 ETH+1GBASE-SFP_1G, UTP_1G, UTP
        /// </summary>
        public static string GetLineType(this string lineType1, string lineType2, string speed = "")
        {
            string text = lineType1 ?? "";
            if (lineType2.NotNull()) text += "+" + lineType2;
            if (speed.NotNull()) text += "_" + speed;
            return text;
        }

        /// <summary>
        /// Splits a line type at the first "+" into Category1 and Category2, the reverse of
        /// GetLineType without speed. Text without "+" is Category1 alone.
        /// </summary>
        public static (string category, string pinNumber) GetDividedLineType(string lineType)
        {
            if (lineType.Null()) return ("", "");
            int i = lineType.IndexOf('+');
            if (i < 0) return (lineType, "");
            return (lineType.Substring(0, i), lineType.Substring(i + 1));
        }

        /// <summary>
        /// 保存するファイルを選択する。キャンセルは空文字
        /// </summary>
        public static string GetSaveFile(string FileName, string InitialDirectory, string Filter)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = FileName;
                dialog.InitialDirectory = InitialDirectory;
                dialog.Filter = Filter;
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.FileName;
                }
                return "";
            }
        }

        /// <summary>
        /// 保存先フォルダを選択する。キャンセルは空文字。owner is the window handle the dialog
        /// belongs to; without one the active window is used.
        /// </summary>
        public static string GetSaveFolder(string Description, IntPtr owner = default(IntPtr))
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = Description;

                if (dialog.ShowDialog(Control.FromHandle(owner)) == DialogResult.OK)
                {
                    return dialog.SelectedPath;
                }
                return "";
            }
        }
    }
}
