using System.Collections.Generic;
using NetworkDesignAutomation;

namespace CommonClass
{
    /// <summary>
    /// IPv4セグメント(アドレス/プレフィックス長)
    /// Any address of the segment may be given: "192.168.1.5"/24 gives Addr "192.168.1.0",
    /// BroadCast "192.168.1.255", Min 3232235776 and Max 3232236031.
    /// </summary>
    public class CSSeg
    {
        private readonly int prefix;

        /// <summary>
        /// ネットワークアドレスの10進数
        /// </summary>
        public uint Min { get; }

        /// <summary>
        /// ブロードキャストアドレスの10進数
        /// </summary>
        public uint Max { get; }

        public uint Net10 => Min;

        /// <summary>
        /// ネットワークアドレス
        /// </summary>
        public string Addr => GetAddrFromUint(Min);

        public string BroadCast => GetAddrFromUint(Max);

        /// <summary>
        /// プレフィックス長
        /// </summary>
        public string Len => prefix.ToString();

        /// <summary>
        /// Number of addresses in the segment, the distance to the next network of the same
        /// length (256 for /24).
        /// </summary>
        public uint StepForNextNet => (uint)(1UL << (32 - prefix));

        /// <summary>
        /// Every address from the network address to the broadcast address, in order.
        /// </summary>
        public IEnumerable<string> IPlist => GetIPs(Min, Max);

        /// <summary>
        /// The host addresses: IPlist without the network and broadcast addresses.
        /// </summary>
        public IEnumerable<string> IPsWithoutNB => GetIPs((long)Min + 1, (long)Max - 1);

        public CSSeg(string address, string len) : this(COM.GetIP10(address), len.ParseEx(0)) { }

        public CSSeg(string address, int len) : this(COM.GetIP10(address), len) { }

        public CSSeg(uint address, string len) : this(address, len.ParseEx(0)) { }

        public CSSeg(uint address, int len)
        {
            prefix = len;
            uint mask = len == 0 ? 0 : uint.MaxValue << (32 - len);
            Min = address & mask;
            Max = Min | ~mask;
        }

        /// <summary>
        /// IPv4アドレスとプレフィックス長(0～32)がセグメントになるか
        /// </summary>
        public static bool CheckIP(string address, string len)
        {
            if (!int.TryParse(len, out int n)) return false;
            return CheckIP(address, n);
        }

        public static bool CheckIP(string address, int len)
        {
            return CCF.CheckIsValidIPaddr(address) && 0 <= len && len <= 32;
        }

        /// <summary>
        /// addressがこのセグメントに含まれるか
        /// </summary>
        public bool CheckIPrange(string address)
        {
            if (!CCF.CheckIsValidIPaddr(address)) return false;
            uint ip = COM.GetIP10(address);
            return Min <= ip && ip <= Max;
        }

        /// <summary>
        /// 10進数をIPアドレスの文字列にする
        /// </summary>
        public string GetAddrFromUint(uint address)
        {
            return (address >> 24) + "." + ((address >> 16) & 255) + "." + ((address >> 8) & 255) + "." + (address & 255);
        }

        /// <summary>
        /// 同じ長さの次のセグメント。The last network wraps round to 0.0.0.0.
        /// </summary>
        public CSSeg GetNextNetwork()
        {
            return new CSSeg(Min + StepForNextNet, prefix);
        }

        private IEnumerable<string> GetIPs(long first, long last)
        {
            for (long i = first; i <= last; i++)
            {
                yield return GetAddrFromUint((uint)i);
            }
        }
    }
}
