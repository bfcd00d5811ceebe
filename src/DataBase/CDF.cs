/*
 * Hands out new integer IDs, host names, VLAN numbers, IP addresses, segments and VRF names that
 * do not collide with what is already stored in UI.MDB.DB or AutoDeploy.ADB.DB. Each ID generator
 * keeps a static counter per table: it raises the counter to the table's current maximum, then
 * increments it and returns it. Because of this, repeated calls keep rising even when the caller
 * has not yet stored the returned ID. When a counter reaches int.MaxValue, its generator instead
 * searches upward from 1 for the first free ID. The string and segment helpers step through
 * candidate values in order and return the first one no stored record uses, or null or a fallback
 * value when the search runs out.
 */
using CommonClass;
using NetworkDesignAutomation.Extensions;
using System;
using System.Linq;
using NetworkDesignAutomation.Common;

namespace NetworkDesignAutomation.DataBase
{
    public static class CDF
    {
        /// <summary>
        /// Each counter below holds the last ID its generator returned. After a call it is at least
        /// the table's maximum, and it can run ahead of that maximum while returned IDs are still
        /// unsaved.
        /// </summary>
        static int IPID;

        static int PortDLID;

        static int DeviceID;

        static int SiID;

        static int LiID;

        static int HostID;

        static int VlanID;

        static int SegID;

        static int VrfID;

        static int PortID;

        static int OutlineID;

        static int ManualID;

        static int RackID;

        static int RoutingID;

        /// <summary>
        /// Counter for LiRelateDL IDs, used only by GetUniqueLiRelateID.
        /// </summary>
        static int LiRelateID;

        /// <summary>
        /// Zeroes the counters listed in the body. The next generator call then takes its start
        /// from the table maximum alone, so IDs restart just above what the current database holds
        /// rather than above values issued earlier.
        /// </summary>
        public static void Clear()
        {
            IPID = 0;
            PortDLID = 0;
            DeviceID = 0;
            SiID = 0;
            LiID = 0;
            HostID = 0;
            VlanID = 0;
            SegID = 0;
            VrfID = 0;
            PortID = 0;
            OutlineID = 0;
            ManualID = 0;
            RackID = 0;
            RoutingID = 0;
        }

        /// <summary>新規IPDLのIDを返却する</summary>
        /// <returns>新規IPDLのID(DB.IPDL.ID+1を返却)</returns>
        public static int GetUniqueIPID()
        {
            // DBが空ならID=1とする
            if(UI.MDB.DB.IPDL.Null()) { IPID++; return IPID; }
            // 現在の最大値を取得
            int current_max = UI.MDB.DB.IPDL.Max(c => c.ID);
            // 取得済みの最大値が更新されたとき対応
            if(IPID < current_max) { IPID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if(IPID != int.MaxValue) { IPID++; return IPID; }
            // overflowした場合、1未使用のIDを検索して返却
            for(var ID = 1; ID < int.MaxValue; ID++)
            {
                // Reached only when the counter equals int.MaxValue. It returns the first ID from
                // 1 upward that no IPDL row uses. Normal path example: stored IDs {1,4,7} with
                // IPID=3 raises IPID to 7 and returns 8; a second call before saving returns 9.
                // When Null() holds, no maximum is read and the counter simply increments, so
                // after Clear the result is 1.
                if(UI.MDB.DB.IPDL.All(c => c.ID != ID)) { return IPID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規RouteDLのIDを返却する</summary>
        /// <returns>新規RouteDLのID(DB.RoutingDL.ID+1を返却)</returns>
        public static int GetUniqueRoutingID()
        {
            // DBが空ならID=1とする
            if(UI.MDB.DB.RoutingDL.Null()) { RoutingID++; return RoutingID; }
            // 現在の最大値を取得
            int current_max = UI.MDB.DB.RoutingDL.Max(c => c.ID);
            // 取得済みの最大値が更新されたとき対応
            if(RoutingID < current_max) { RoutingID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if(RoutingID != int.MaxValue) { RoutingID++; return RoutingID; }
            // overflowした場合、1未使用のIDを検索して返却
            for(var ID = 1; ID < int.MaxValue; ID++)
            {
                // Same scheme for RoutingDL. While the stored maximum stays at int.MaxValue, each
                // later call resets the counter to it and repeats this scan from 1.
                if(UI.MDB.DB.RoutingDL.All(c => c.ID != ID)) { return RoutingID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規OutlineDLのIDを返却する</summary>
        /// <returns>新規OutlineDLのID(DB.OutlineDL.iID+1を返却)</returns>
        public static int GetUniqueOperationID()
        {
            // DBが空ならID=1とする
            if (AutoDeploy.ADB.DB.OutlineDL.Null()) { OutlineID++; return OutlineID; }
            // 現在の最大値を取得
            int current_max = AutoDeploy.ADB.DB.OutlineDL.Max(c => c.iID);
            // 取得済みの最大値が更新されたとき対応
            if (OutlineID < current_max) { OutlineID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if (OutlineID != int.MaxValue) { OutlineID++; return OutlineID; }
            // overflowした場合、1未使用のIDを検索して返却
            for (var ID = 1; ID < int.MaxValue; ID++)
            {
                // OutlineDL rows are keyed by iID rather than ID, both for the maximum and for
                // this free-ID scan.
                if (AutoDeploy.ADB.DB.OutlineDL.All(c => c.iID != ID)) { return OutlineID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規PortDLのIDを返却する</summary>
        /// <returns>新規PortDLのID(DB.PortDL.ID+1を返却)</returns>
        public static int GetUniquePortDLID()
        {
            // DBが空ならID=1とする
            if (UI.MDB.DB.PortDL.Null()) { PortDLID++; return PortDLID; }
            // 現在の最大値を取得
            int current_max = UI.MDB.DB.PortDL.Max(c => c.ID);
            // 取得済みの最大値が更新されたとき対応
            if (PortDLID < current_max) { PortDLID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if (PortDLID != int.MaxValue) { PortDLID++; return PortDLID; }
            // overflowした場合、1未使用のIDを検索して返却
            for (var ID = 1; ID < int.MaxValue; ID++)
            {
                // Same scheme for PortDL. The scan compares every row for each candidate, so its
                // cost grows with both the table size and the candidate value.
                if (UI.MDB.DB.PortDL.All(c => c.ID != ID)) { return PortDLID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規LiRelateDLのIDを返却する</summary>
        /// <returns>新規LiRelateDLのID(DB.LiRelateDL.ID+1を返却)</returns>
        public static int GetUniqueLiRelateID()
        {
            // DBが空ならID=1とする
            if(UI.MDB.DB.LiRelateDL.Null()) { LiRelateID++; return LiRelateID; }
            // 現在の最大値を取得
            int current_max = UI.MDB.DB.LiRelateDL.Max(c => c.ID);
            // 取得済みの最大値が更新されたとき対応
            if(LiRelateID < current_max) { LiRelateID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if(LiRelateID != int.MaxValue) { LiRelateID++; return LiRelateID; }
            // overflowした場合、1未使用のIDを検索して返却
            for(var ID = 1; ID < int.MaxValue; ID++)
            {
                // Same scheme for LiRelateDL.
                if(UI.MDB.DB.LiRelateDL.All(c => c.ID != ID)) { return LiRelateID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規ManualDLのIDを返却する</summary>
        /// <returns>新規ManualDLのID(DB.ManualDL.iID+1を返却)</returns>
        public static int GetUniqueManualID()
        {
            // 現在の最大値を取得
            foreach (var DL in AutoDeploy.ADB.DB.ManualDLs.Values.Where(c => c.NotNull()))
            {
                // The maximum is taken across every non-null list in ManualDLs, so a ManualDL ID
                // is unique across all keys, not per key. If no list is present, the counter just
                // increments from its own value.
                int current_max = DL.Max(c => c.iID);
                // 取得済みの最大値が更新されたとき対応
                if (ManualID < current_max) { ManualID = current_max; }
            }
            // 最大値が0以上でoverflowしなかったとき対応
            if (ManualID != int.MaxValue) { ManualID++; return ManualID; }


            // overflowした場合、1未使用のIDを検索して返却
            for (var ID = 1; ID < int.MaxValue; ID++)
            {
                // A candidate counts as used if any list holds a row with that iID. Checking stops
                // at the first list that has it.
                bool isIDUsed = false;
                foreach (var DL in AutoDeploy.ADB.DB.ManualDLs.Values.Where(c => c.NotNull()))
                {
                    if (DL.Any(c => c.iID == ID)) { isIDUsed = true; }
                    if (isIDUsed) { break; }
                }

                // Returns the first candidate absent from every list. If the whole range is used,
                // the method returns 0, not 1 like the single-table generators.
                if (!isIDUsed)
                    return ManualID = ID;
            }
            // 未使用ID不足のトラブル
            return 0;
        }

        /// <summary>新規DeviceDLのIDを返却する</summary>
        /// <returns>新規DeviceDLのID(DB.DeviceDL.ID+1を返却)</returns>
        public static int GetUniqueDeviceID()
        {
            // DBが空ならID=1とする
            if(UI.MDB.DB.DeviceDL.Null()) { DeviceID++; return DeviceID; }
            // 現在の最大値を取得
            int current_max = UI.MDB.DB.DeviceDL.Max(c => c.ID);
            // 取得済みの最大値が更新されたとき対応
            if(DeviceID < current_max) { DeviceID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if(DeviceID != int.MaxValue) { DeviceID++; return DeviceID; }
            // overflowした場合、1未使用のIDを検索して返却
            for(var ID = 1; ID < int.MaxValue; ID++)
            {
                // Same scheme for DeviceDL.
                if(UI.MDB.DB.DeviceDL.All(c => c.ID != ID)) { return DeviceID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規RackDLのIDを返却する</summary>
        /// <returns>新規RackDLのID(DB.RackDL.ID+1を返却)</returns>
        public static int GetUniqueRackID()
        {
            // DBが空ならID=1とする
            if(UI.MDB.DB.RackDL.Null()) { RackID++; return RackID; }
            // 現在の最大値を取得
            int current_max = UI.MDB.DB.RackDL.Max(c => c.ID);
            // 取得済みの最大値が更新されたとき対応
            if(RackID < current_max) { RackID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if(RackID != int.MaxValue) { RackID++; return RackID; }
            // overflowした場合、1未使用のIDを検索して返却
            for(var ID = 1; ID < int.MaxValue; ID++)
            {
                // Same scheme for RackDL.
                if(UI.MDB.DB.RackDL.All(c => c.ID != ID)) { return RackID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規SIのIDを返却する</summary>
        /// <returns>新規SIのID(DB.SI.ID+1を返却)</returns>
        public static int GetUniqueSIID()
        {
            // 現在の最大値を取得
            foreach (var DL in UI.MDB.DB.SiDic.Values.Where(c => c.NotNull() ))
            {
                // The maximum is gathered across every non-null list in SiDic, so SI IDs are
                // unique across all keys.
                int current_max = DL.Max(c => c.ID);
                // 取得済みの最大値が更新されたとき対応
                if (SiID < current_max) { SiID = current_max; }
            }
            // 最大値が0以上でoverflowしなかったとき対応
            if (SiID != int.MaxValue) { SiID++; return SiID; }


            // overflowした場合、1未使用のIDを検索して返却
            for (var ID = 1; ID < int.MaxValue; ID++)
            {
                // Per-candidate flag. It is reset for each ID so that one list's hit does not
                // carry over to the next candidate.
                bool isIDUsed = false;
                foreach (var DL in UI.MDB.DB.SiDic.Values.Where(c => c.NotNull()))
                {
                    if (DL.Any(c => c.ID == ID)) { isIDUsed = true; }
                    if (isIDUsed) { break; }
                }

                // The first ID found in no SiDic list is stored and returned. If none is found,
                // the method returns 3.
                if (!isIDUsed)
                    return SiID = ID;
            }
            // 未使用ID不足のトラブル
            return 3;
        }

        /// <summary>新規LIのIDを返却する</summary>
        /// <returns>新規LIのID(DB.LI.ID+1を返却)</returns>
        public static int GetUniqueLIID()
        {
            // DBが空ならID=1とする
            if(UI.MDB.DB.LIDL.Null()) { LiID++; return LiID; }
            // 現在の最大値を取得
            int current_max = UI.MDB.DB.LIDL.Max(c => c.ID);
            // 取得済みの最大値が更新されたとき対応
            if(LiID < current_max) { LiID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if(LiID != int.MaxValue) { LiID++; return LiID; }
            // overflowした場合、1未使用のIDを検索して返却
            for(var ID = 1; ID < int.MaxValue; ID++)
            {
                // Same scheme for LIDL.
                if(UI.MDB.DB.LIDL.All(c => c.ID != ID)) { return LiID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規HostDLのIDを返却する</summary>
        /// <returns>新規HostDLのID(DB.HostDL.ID+1を返却)</returns>
        public static int GetUniqueHostID()
        {
            // DBが空ならID=1とする
            if(UI.MDB.DB.HostDL.Null()) { HostID++; return HostID; }
            // 現在の最大値を取得
            int current_max = UI.MDB.DB.HostDL.Max(c => c.ID);
            // 取得済みの最大値が更新されたとき対応
            if(HostID < current_max) { HostID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if(HostID != int.MaxValue) { HostID++; return HostID; }
            // overflowした場合、1未使用のIDを検索して返却
            for(var ID = 1; ID < int.MaxValue; ID++)
            {
                // Same scheme for HostDL.
                if(UI.MDB.DB.HostDL.All(c => c.ID != ID)) { return HostID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規VlanDLのIDを返却する</summary>
        /// <returns>新規VlanDLのID(DB.VlanDL.ID+1を返却)</returns>
        public static int GetUniqueVlanID()
        {
            // DBが空ならID=1とする
            if(UI.MDB.DB.VlanDL.Null()) { VlanID++; return VlanID; }
            // 現在の最大値を取得
            int current_max = UI.MDB.DB.VlanDL.Max(c => c.ID);
            // 取得済みの最大値が更新されたとき対応
            if(VlanID < current_max) { VlanID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if(VlanID != int.MaxValue) { VlanID++; return VlanID; }
            // overflowした場合、1未使用のIDを検索して返却
            for(var ID = 1; ID < int.MaxValue; ID++)
            {
                // Same scheme for VlanDL.
                if(UI.MDB.DB.VlanDL.All(c => c.ID != ID)) { return VlanID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規SegDLのIDを返却する</summary>
        /// <returns>新規SegDLのID(DB.SegDL.ID+1を返却)</returns>
        public static int GetUniqueSegID()
        {
            // DBが空ならID=1とする
            if(UI.MDB.DB.SegDL.Null()) { SegID++; return SegID; }
            // 現在の最大値を取得
            int current_max = UI.MDB.DB.SegDL.Max(c => c.ID);
            // 取得済みの最大値が更新されたとき対応
            if(SegID < current_max) { SegID = current_max; }
            // 最大値が0以上でoverflowしなかったとき対応
            if(SegID != int.MaxValue) { SegID++; return SegID; }
            // overflowした場合、1未使用のIDを検索して返却
            for(var ID = 1; ID < int.MaxValue; ID++)
            {
                // Same scheme for SegDL.
                if(UI.MDB.DB.SegDL.All(c => c.ID != ID)) { return SegID = ID; }
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>新規VrfDLのIDを返却する</summary>
        /// <returns>新規VrfDLのID(DB.VrfDL.ID+1を返却)</returns>
        public static int GetUniqueVRFID()
        {
            // 現在の最大値を取得
            foreach (var DL in UI.MDB.DB.HostVRFDic.Values.Where(c => c.NotNull()))
            {
                // The maximum spans the VRF lists of all hosts in HostVRFDic, so a VRF ID is
                // unique across hosts, not only within one.
                int current_max = DL.Max(c => c.ID);
                // 取得済みの最大値が更新されたとき対応
                if (VrfID < current_max) { VrfID = current_max; }
            }
            // 最大値が0以上でoverflowしなかったとき対応
            if (VrfID != int.MaxValue) { VrfID++; return VrfID; }


            // overflowした場合、1未使用のIDを検索して返却
            for (var ID = 1; ID < int.MaxValue; ID++)
            {
                // A candidate is free only if no host's VRF list contains it.
                bool isIDUsed = false;
                foreach (var DL in UI.MDB.DB.HostVRFDic.Values.Where(c => c.NotNull()))
                {
                    if (DL.Any(c => c.ID == ID)) { isIDUsed = true; }
                    if (isIDUsed) { break; }
                }

                // Returns 0 when every ID in range is taken.
                if (!isIDUsed)
                    return VrfID = ID;
            }
            // 未使用ID不足のトラブル
            return 0;
        }

        /// <summary>新規PortのIDを返却する</summary>
        /// <returns>新規PortのID(DB.HostPort.ID+1を返却)</returns>
        public static int GetUniquePortID()
        {
            // 現在の最大値を取得
            foreach (var DL in UI.MDB.DB.HostPortDic.Values.Where(c => c.NotNull()))
            {
                // The maximum spans the port lists of all hosts in HostPortDic, so port IDs are
                // unique across hosts.
                int current_max = DL.Max(c => c.ID);
                // 取得済みの最大値が更新されたとき対応
                if (PortID < current_max) { PortID = current_max; }
            }
            // 最大値が0以上でoverflowしなかったとき対応
            if (PortID != int.MaxValue) { PortID++; return PortID; }


            // overflowした場合、1未使用のIDを検索して返却
            for (var ID = 1; ID < int.MaxValue; ID++)
            {
                // The scan marks a candidate used as soon as one host's port list contains it.
                bool isIDUsed = false;
                foreach (var DL in UI.MDB.DB.HostPortDic.Values.Where(c => c.NotNull()))
                {
                    if (DL.Any(c => c.ID == ID)) { isIDUsed = true; }
                    if (isIDUsed) { break; }
                }

                // Returns 1 when no free ID exists, like the single-table generators.
                if (!isIDUsed)
                    return PortID = ID;
            }
            // 未使用ID不足のトラブル
            return 1;
        }

        /// <summary>ホスト名を返却する</summary>
        /// <param name="text">ホスト名のベース</param>
        public static string GetUniqueName(string text)
        {
            // Tries suffixes 001 to 999 in order. Example: base "SW" with "SW001" stored yields
            // "SW002".
            for (int i = 1; i < 1000; i++)
            {
                // The "000" format pads to three digits, so i=12 gives "012". Past 999 the loop
                // ends.
                var testStr = text + i.ToString("000");
                if (UI.MDB.DB.HostDL.All(c => c.HostName != testStr)) { return testStr; }
            }
            // Returned when all 999 suffixed names are already used as HostName.
            return text;
        }

        /// <summary>VLANIDを返却する</summary>
        /// <param name="vlan">探索起点</param>
        public static string GetUniqueVlan(string vlan)
        {
            // IDを数値化
            if (vlan.Null()) { return null; }
            else
            {
                // A value that does not parse as an int yields null rather than an exception.
                if (int.TryParse(vlan, out int num))
                {
                    // The number is incremented before testing, so the start value itself is never
                    // returned. Example: start "10" with "11" used in SegDL returns "12".
                    // Candidates go up to max.VlanNum inclusive.
                    while (num < max.VlanNum)
                    {
                        num++;
                        // Matches against the stored Vlan strings, using num's plain decimal text.
                        if (UI.MDB.DB.SegDL.All(c => c.Vlan != num.ToString())) { return num.ToString(); }
                    }
                    // Every number above the start, up to max.VlanNum, is already used.
                    return null;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>VLANIDを返却する</summary>
        public static string GetUniqueVlan()
        {
            // If no segment has VlanCS, "1" is returned without checking SegDL. Otherwise the
            // search starts from the Vlan of the last such segment, so the result is above that
            // value and not necessarily the lowest free one.
            if (!UI.MDB.DB.SegDL.Any(c => c.VlanCS != null)) { return "1"; }
            else { return GetUniqueVlan(UI.MDB.DB.SegDL.Last(c => c.VlanCS != null).Vlan); }
        }

        /// <summary>
        /// Returns the first address from the segment's IPsWithoutNB that no IPDL row holds as
        /// IPAddress, in the order that sequence yields them.
        /// </summary>
        public static string GetUniqueIP(ItemsSegDL segObj)
        {
            // A null segment throws; a segment without SegCS returns null instead.
            if (segObj == null) throw new ArgumentNullException();
            if (segObj.SegCS is null) return null;
            foreach (var ip in segObj.SegCS.IPsWithoutNB)
                if (UI.MDB.DB.IPDL.All(c => c.IPAddress != ip)) return ip;
            return null;
        }

        /// <summary>
        /// IPv6 counterpart of GetUniqueIP, drawing candidates from v6IPsWithoutNB.
        /// </summary>
        public static string GetUniquev6IP(ItemsSegDL seg)
        {
            if (seg == null) throw new ArgumentNullException();
            if (seg.v6SegCS is null) return null;
            foreach (var ip in seg.v6SegCS.v6IPsWithoutNB)
            {
                // Stored addresses are converted with GetBinAddr before comparison, and rows
                // without a v6 address are skipped. The free candidate is returned in shortened
                // text form.
                if (!UI.MDB.DB.IPDL.Any(c => c.v6IPAddress.NotNull() && ip == CsIPv6seg.GetBinAddr(c.v6IPAddress))) 
                    return CommonClass.CsIPv6seg.GetBinToShortenv6Address(ip);
            }
            return null;
        }

        public static CSSeg GetUniqueSegment()
        {
            // DB内にSegがなければデフォルト値を返却して終了
            if (UI.MDB.DB.SegDL.Null()) return new CSSeg("192.168.1.0", "24");
            // 最終Segから次のネットワークへ進めつつ、重ならない値を探して終了
            var seg = UI.MDB.DB.SegDL.Last().SegCS;
            // If the last segment has no SegCS, the method returns null without searching.
            if (seg is null) return null;
            // At most 65536 successive networks are tried.
            for (int i = 0; i < 65536; i++)
            {
                // seg is replaced each pass, so candidates advance from the previous candidate,
                // not from the original last segment. Under the overlap test, ranges 10..20 and
                // 20..30 collide because 10<=30 and 20<=20.
                seg = seg.GetNextNetwork();
                // A candidate is rejected when any part of its Min..Max range overlaps an
                // existing segment.
                if (!UI.MDB.DB.SegDL.Any(c => c.Min <= seg.Max && seg.Min <= c.Max))
                   return seg;
            }
            // No free network was found within the step limit.
            return null;
        }

        /// <summary>
        /// Unlike the IPv4 version, an empty SegDL gives null rather than a default.
        /// </summary>
        public static CsIPv6seg GetUniquev6Segment()
        {
            if (UI.MDB.DB.SegDL.Null()) return null;
            // The search starts from the last row's IPv6 segment; a row without one ends it with
            // null.
            var seg = UI.MDB.DB.SegDL.Last().v6SegCS;
            if (seg is null) return null;

            // Same 65536-step limit as the IPv4 search.
            for (int i = 0; i < 65536; i++)
            {
                seg = seg.GetNextNetwork();
                // A candidate collides if either segment lies within the other according to
                // IsInRange. Rows without v6SegCS are ignored.
                if (!UI.MDB.DB.SegDL.Any(c => !(c.v6SegCS is null) && (c.v6SegCS.IsInRange(seg) || seg.IsInRange(c.v6SegCS))))
                    return seg;
            }
            return null;
        }

        /// <summary>VRF名を返却する</summary>
        /// <param name="host">探索起点</param>
        public static string GetUniqueVRFName(ItemsHostDL host)
        {
            // A null host throws ArgumentNullException.
            if (host == null) throw new ArgumentNullException();
            // A host with no entry in HostVRFDic, or whose entry Null() reports, gets
            // GLN.DEFAULT_VRF.
            if (!UI.MDB.DB.HostVRFDic.ContainsKey(host.ID) || UI.MDB.DB.HostVRFDic[host.ID].Null())
                return GLN.DEFAULT_VRF;
            // Tries VR001 through VR099 against the host's own VRFs list, so the same name can
            // exist on other hosts.
            for (int i = 1; i < 100; i++)
            {
                // PadLeft to three places gives i=7 as "VR007".
                string vrName = "VR" + i.ToString().PadLeft(3, '0');
                if (host.VRFs.All(c => c.VrfName != vrName)) return vrName;
            }
            // Falls back to GLN.DEFAULT_VRF when all 99 names are taken.
            return GLN.DEFAULT_VRF;
        }
    }
}
