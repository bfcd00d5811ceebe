using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CommonClass
{
    /// <summary>
    /// IPv6セグメント(アドレス/プレフィックス長)
    /// Addresses are handled as 128-character binary strings ("Bin"), so equal addresses give
    /// equal strings and ordinal order is address order. Text output is the compressed form
    /// ("2001:db8::1").
    /// </summary>
    public class CsIPv6seg
    {
        private readonly string binAddr;
        private readonly int prefix;

        /// <summary>
        /// ネットワークアドレス(2進数)
        /// </summary>
        public string MinBinAddr { get; }

        /// <summary>
        /// セグメント最後のアドレス(2進数)
        /// </summary>
        public string MaxBinAddr { get; }

        /// <summary>
        /// 省略形のネットワークアドレス
        /// </summary>
        public string ShortAddr => GetBinToShortenv6Address(MinBinAddr);

        public string ShortNetwork => ShortAddr;

        public string PrefixStr => prefix.ToString();

        /// <summary>
        /// Host part of the given address in compressed form without the leading "::", so
        /// "2001:db8::5"/64 gives "5".
        /// </summary>
        public string InterfaceIP
        {
            get
            {
                string host = GetBinToShortenv6Address(new string('0', prefix) + binAddr.Substring(prefix));
                return host.StartsWith("::") ? host.Substring(2) : host;
            }
        }

        /// <summary>
        /// The addresses between the first and the last address of the segment, as binary
        /// strings, produced one by one.
        /// </summary>
        public IEnumerable<string> v6IPsWithoutNB
        {
            get
            {
                if (prefix >= 127) yield break;
                for (string bin = AddBit(MinBinAddr, 127); bin != MaxBinAddr; bin = AddBit(bin, 127))
                {
                    yield return bin;
                }
            }
        }

        public CsIPv6seg(string address, string prefix)
        {
            this.prefix = prefix.ParseEx(0);
            binAddr = GetBinAddr(address);
            MinBinAddr = binAddr.Substring(0, this.prefix).PadRight(128, '0');
            MaxBinAddr = binAddr.Substring(0, this.prefix).PadRight(128, '1');
        }

        /// <summary>
        /// IPv6アドレスとプレフィックス長(0～128)がセグメントになるか
        /// </summary>
        public static bool CheckIP(string address, string prefix)
        {
            if (!int.TryParse(prefix, out int n)) return false;
            return CCF.CheckIsValidIPv6(address) && 0 <= n && n <= 128;
        }

        /// <summary>
        /// IPv6アドレスを128桁の2進数文字列にする。アドレスでなければnull
        /// </summary>
        public static string GetBinAddr(string address)
        {
            if (!CCF.CheckIsValidIPv6(address)) return null;
            return string.Concat(IPAddress.Parse(address).GetAddressBytes().Select(b => Convert.ToString(b, 2).PadLeft(8, '0')));
        }

        /// <summary>
        /// 2進数文字列を省略形のIPv6アドレスにする(RFC 5952: lower case, no leading zeros, the
        /// longest run of two or more zero groups as "::").
        /// </summary>
        public static string GetBinToShortenv6Address(string bin)
        {
            int[] groups = Enumerable.Range(0, 8).Select(i => Convert.ToInt32(bin.Substring(i * 16, 16), 2)).ToArray();

            int start = -1, length = 1;
            for (int i = 0; i < 8; i++)
            {
                int j = i;
                while (j < 8 && groups[j] == 0) j++;
                if (j - i > length)
                {
                    start = i;
                    length = j - i;
                }
                if (j > i) i = j;
            }

            Func<int, int, string> hex = (from, to) => string.Join(":", groups.Skip(from).Take(to - from).Select(g => g.ToString("x")));
            if (start < 0) return hex(0, 8);
            return hex(0, start) + "::" + hex(start + length, 8);
        }

        /// <summary>
        /// 同じ長さの次のセグメント
        /// </summary>
        public CsIPv6seg GetNextNetwork()
        {
            string next = prefix == 0 ? MinBinAddr : AddBit(MinBinAddr, prefix - 1);
            return new CsIPv6seg(GetBinToShortenv6Address(next), PrefixStr);
        }

        /// <summary>
        /// segがこのセグメントに含まれるか(同じ範囲も含む)
        /// </summary>
        public bool IsInRange(CsIPv6seg seg)
        {
            return string.CompareOrdinal(MinBinAddr, seg.MinBinAddr) <= 0 && string.CompareOrdinal(seg.MaxBinAddr, MaxBinAddr) <= 0;
        }

        /// <summary>
        /// Orders by the given address, then by prefix length, so a segment comes before the
        /// longer segments it contains.
        /// </summary>
        public bool IsLower(CsIPv6seg seg)
        {
            return CompareTo(seg) < 0;
        }

        public bool IsUper(CsIPv6seg seg)
        {
            return CompareTo(seg) > 0;
        }

        private int CompareTo(CsIPv6seg seg)
        {
            int comp = string.CompareOrdinal(binAddr, seg.binAddr);
            return comp != 0 ? comp : prefix.CompareTo(seg.prefix);
        }

        /// <summary>
        /// Adds one at bit position pos (0 is the highest bit); a carry out of the top wraps to
        /// zero.
        /// </summary>
        private static string AddBit(string bin, int pos)
        {
            char[] bits = bin.ToCharArray();
            for (int i = pos; i >= 0; i--)
            {
                if (bits[i] == '0')
                {
                    bits[i] = '1';
                    break;
                }
                bits[i] = '0';
            }
            return new string(bits);
        }
    }
}
