/*
 * Checks user-edited cell values for the network design lists and returns 0 (the Allow value) when
 * a value is acceptable, otherwise a CEM result code; a few methods return bool instead. Many
 * checks first compare the new text with the original cell value, so an unchanged cell passes
 * before any format or duplicate search. Duplicate and existence searches read the shared lists
 * under cfg.data.DB and MDB.DB (cables, segments, hosts, IPs, devices, racks), so results depend
 * on the current contents of those lists. CheckIsValidSVIForIP is the one check that may ask the
 * user a question and write to the segment it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetworkDesignAutomation.Common;
using CommonClass;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.CustomControl;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace NetworkDesignAutomation.Common
{
    public static class CFV
    {
        // チェックOK
        public static readonly int Allow = 0;

        /// <summary>
        /// An empty text passes, and any other text fails when a cable entry already carries
        /// exactly that text.
        /// </summary>
        public static int CheckIsValidText(String lineText)
        {
            if (lineText.Null()) return 0;
            if (cfg.data.DB.CableDL.Any(c => (c.Text == lineText))) return CEM.Duplicate;
            return 0;
        }

        public static int CheckSummarizeID(string value)
        {
            // ParseEx is given -1 as its fallback, so only results below zero fail and 0 is
            // accepted as an ID.
            if (value.ParseEx(-1) < 0) return CEM.ErrorSummarizeIDFormat;
            return 0;
        }


        /// <summary>
        /// Cable texts are either the bare category or category + "_" + speed. Changing the speed
        /// therefore checks whether the resulting name is already taken. For example, category
        /// "LAN" with speed "1G" looks for "LAN_1G", and clearing the speed looks for "LAN".
        /// </summary>
        public static int CheckIsValidSpeed(string value, string orgSpeed, string category)
        {
            if (value == orgSpeed)
                return 0;
            if (value.Null())
            {
                if (cfg.data.DB.CableDL.Any(c => !c.Text.Null() && (c.Text == category)))
                    return CEM.Duplicate;
            }
            else
            {
                if (cfg.data.DB.CableDL.Any(c => !c.Text.Null() && (c.Text == category + "_" + value)))
                    return CEM.Duplicate;
            }
            return 0;
        }

        public static int CheckIsValidOutline(string value)
        {
            if (COM.CheckBanChar(value)) return 0;
            return CEM.ErrFormat;
        }

        /// <summary>
        /// This mirrors the speed check from the line-type side, and an empty line type passes.
        /// With speed "10G", the line type "UTP" is checked as "UTP_10G"; without a speed, only
        /// "UTP" is compared.
        /// </summary>
        public static int CheckIsValidLineType(string value, string orgLineType, string speed)
        {
            if (value == orgLineType)
                return 0;
            if (value.Null()) return 0;
            if (speed.NotNull())
            {
                if (cfg.data.DB.CableDL.Any(c => !c.Text.Null() && (c.Text == value + "_" + speed)))
                    return CEM.Duplicate;
            }
            else if(speed.Null())
            {
                if (cfg.data.DB.CableDL.Any(c => !c.Text.Null() && (c.Text == value)))
                    return CEM.Duplicate;
            }
            return 0;
        }

        public static int CheckIsValidTime(string value)
        {
            // An empty string returned by COM.CheckDateTime is treated as a format failure.
            if (COM.CheckDateTime(value) == "") return CEM.ErrFormat;
            return 0;
        }

        public static int CheckIsValidIP(string value, string oldIP, CSSeg seg)
        {
            // An IPv4 cell may not be cleared, so an empty value is rejected before the
            // unchanged-value shortcut.
            if (value.Null()) return CEM.CAnnotDeleteThisCell;
            if (oldIP == value) return 0;
            if (!CCF.CheckIsValidIPaddr(value)) return CEM.ErrFormatIP;
            if (seg != null)
            {
                // The bounds are strict, so the numeric form from GetNet10 must lie strictly
                // between seg.Min and seg.Max. An address equal to either end of the segment is
                // reported as out of range.
                if (COM.GetNet10(value) <= seg.Min || seg.Max <= COM.GetNet10(value))
                    return CEM.ExceedIPrange;
            }
            return 0;
        }

        public static int CheckIsValidv6IP(string value, string oldIP, CsIPv6seg seg)
        {
            if (value.Null()) return CEM.CAnnotDeleteThisCell;
            if (oldIP == value) return 0;
            if (!CCF.CheckIsValidIPv6(value)) return CEM.ErrFormatIP;
            if (seg != null)
            {
                // The address is wrapped as a /128 segment so that IsInRange can test it. As in
                // the IPv4 check, it must not coincide with the first or last address of the
                // segment.
                var ip_seg = CCF.GetCSIPv6Seg(value, "128");
                if (!seg.IsInRange(ip_seg) || seg.MinBinAddr == ip_seg.MinBinAddr || seg.MaxBinAddr == ip_seg.MaxBinAddr)
                    return CEM.ExceedIPrange;
            }
            return 0;
        }

        public static int CheckIsValidVlan(string value, string orgVlan)
        {

            // Unlike the bool overload further down, this check rejects an empty VLAN.
            if (value.Null()) return CEM.NotNull;
            if (value == orgVlan)
                return 0;
            if (value == null) throw new ArgumentNullException();
            if (value.Length > max.AVlan) return CEM.ErrFormatVlan;
            // Accepted numbers run from 1 up to max.VlanNum - 1, and the text length is limited to
            // max.AVlan.
            if (value.ParseEx(-1) <= 0 || max.VlanNum <= value.ParseEx(-1)) return CEM.ErrFormatVlan;
            return 0;
        }

        public static int CheckIsValidPrefix(string value, string netAddr, string oldLen, string v6net, int id)
        {
            if (value.Null() && v6net.Null()) return CEM.NotNull;
            if (value.Null() && v6net.NotNull()) return 0;
            if (value == oldLen) return 0;
            int tmp = value.ParseEx(-1);
            if (tmp < 0 || 32 < tmp) return CEM.ErrFormatPrefix;
            var seg = new CSSeg(netAddr, value);
            if (MDB.DB.SegDL.Any(c => c.ID != id && (
            (c.Min <= seg.Min && seg.Max <= c.Max)
            || (seg.Min <= c.Min && c.Max <= seg.Max))))
            {
                return CEM.Duplicate;
            }
            return 0;
        }

        public static int CheckIsValidv6Prefix(string value, string netAddr, string oldLen, string v4net, int id)
        {
            if (value.Null() && v4net.Null()) return CEM.NotNull;
            if (value.Null() && v4net.NotNull()) return 0;
            if (value == oldLen) return 0;
            int tmp = value.ParseEx(-1);
            if (tmp < 0 || 64 < tmp) return CEM.ErrFormatv6Prefix;
            var seg = new CsIPv6seg(netAddr, value);
            // Rows with the same id are skipped, so a row is never compared with itself.
            // Containment is tested in both directions.
            if (MDB.DB.SegDL.Any(c => c.ID != id && (c.v6SegCS.IsInRange(seg) || seg.IsInRange(c.v6SegCS))))
            {
                return CEM.Duplicate;
            }
            return 0;
        }

        /// <summary>
        /// The meaning is inverted relative to the int checks: true means the large item already
        /// exists in LIDL.
        /// </summary>
        public static bool CheckIsValidLargeItem(string value)
        {
            if (value.Null()) return false;
            if (MDB.DB.LIDL.Any(c => c.LargeItem == value))
                return true;
            return false;
        }
        public static int CheckIsValidSVI(string value, string oldSVI, string hostVR)
        {
            if (value.Null()) return 0;
            // A purely numeric SVI gets a "v" prefix, so "10" and "v10" are treated as the same
            // interface.
            string newSVI = Regex.IsMatch(value, "^\\d+$") ? ("v" + value) : value;
            if (newSVI == oldSVI) return 0;
            if (newSVI.Length > max.Port) return CEM.MaxCharPort;
            // Uniqueness is keyed on hostVR + "_" + SVI. For example, hostVR "R1" with input "10"
            // looks for "R1_v10".
            if (MDB.DB.IPDL.Any(c => c.HostSVI == hostVR + "_" + newSVI))
                return CEM.Duplicate;
            return 0;
        }

        public static int CheckIsValidCorner(string value, string objType)
        {
            if (GLN.CornArrayAll.Contains(value)) return 0;
            return CEM.ErrFormat;
        }

        public static int CheckIsValidObjTypeInObjDL(string value, string objType)
        {
            if (value == null) throw new ArgumentNullException();
            if (value == objType) return 0;
            if (value.Length > max.ObjType) return CEM.ErrFormatObjTypeInObjDL;
            if (cfg.data.DB.ObjDL.Any(c => c.ObjType == value)) return CEM.Duplicate;
            return 0;
        }

        /// <summary>
        /// This uses the same "v" normalisation and length limit as CheckIsValidSVI but never
        /// reports a duplicate.
        /// </summary>
        public static int CheckIsValidSVIForIP(string value, string oldSVI, string vlan, ItemsSegDL seg = null)
        {
            if (value.Null()) return 0;
            string newSVI = Regex.IsMatch(value, "^\\d+$") ? ("v" + value) : value;
            if (newSVI == oldSVI) return 0;
            if (newSVI.Length > max.Port) return CEM.MaxCharPort;
            if (seg == null) return 0;
            // When a v<digits> SVI differs from the segment's VLAN, the user is asked whether to
            // change it. Answering Yes writes the digits into seg.Vlan. For example, with vlan
            // "20", typing "30" becomes "v30", the user is asked, and Yes sets seg.Vlan to "30".
            // The method returns 0 whatever the answer.
            if(Regex.IsMatch(newSVI, "^v\\d+$") && newSVI != "v" + vlan && CEM.Q(CEM.AskChangeVlan, newSVI.Replace("v", "")) == DialogResult.Yes)
                seg.Vlan = newSVI.Replace("v", "");
            return 0;
        }

        public static int CheckIsValidVrfInIP(string value, string hostName)
        {
            if (value.Null()) return 0;
            if (hostName.Null()) return CEM.SetHostFirst;
            if (hostName == null) throw new ArgumentNullException();
            // hostName may list several hosts separated by '/'. Every listed host must exist and
            // have a VRF with this name; for "R1/R2", both R1 and R2 need it.
            foreach (string host in hostName.Split('/'))
            {
                var d = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == host);
                if (d == null)
                    return CEM.NotInVRFDL;
                if (d.VRFs.All(c => c.VrfName != value))
                    return CEM.NotInVRFDL;
            }
            return 0;
        }
        public static int CheckIsValidHostInIP(string value)
        {
            if (value == null) throw new ArgumentNullException();
            // A '/'-separated value passes only if every part names an existing host.
            if(value.Contains("/")) {
                if (!value.Split('/').All(c => MDB.DB.HostDL.Any(d => d.HostName == c))) return CEM.NotInHostDL;
            }
            else
            {
                if (!MDB.DB.HostDL.Any(c => c.HostName == value)) return CEM.NotInHostDL;
            }
            return 0;
        }

        public static int CheckIsValidSubnet(string value)
        {
            if (value.Null()) return CEM.NotNull;
            if (value == null) throw new ArgumentNullException();
            // The pattern requires four decimal octets from 0 to 255 without leading zeros.
            if (Regex.IsMatch(value, "^(([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\\.){3}([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$"))
            {
                var tmp = value.Split('.');
                for (int i = 0; i < tmp.Length; i++)
                {
                    int t;
                    if (int.TryParse(tmp[i], out t))
                    {
                        // Each octet becomes 8 binary digits, so joining them yields a
                        // 32-character bit string.
                        tmp[i] = Convert.ToString(t, 2).PadLeft(8, '0');
                    }
                }
                if (Regex.IsMatch(string.Join("", tmp), "^1*0*$")) return 0;
            }
            return CEM.ErrFormatSubnet;
        }

        public static int CheckIsValidVrfName(string value, string oldvrf, string hostName)
        {
            // An empty VRF is treated as GLN.DEFAULT_VRF before any comparison, so clearing a cell
            // that held the default counts as unchanged.
            string newVRF = value.Null() ? GLN.DEFAULT_VRF : value;
            if (newVRF == null) throw new ArgumentNullException();
            if (oldvrf == newVRF) return 0;
            if (newVRF.Length > max.VR) return CEM.MaxCharVRF;
            if (hostName == null) return 0;
            // Uniqueness is keyed on hostName + "_" + VRF in the IP list. Without a host name,
            // only the length limit applies.
            if (MDB.DB.IPDL.Any(c => c.HostVR == hostName + "_" + newVRF))
                return CEM.Duplicate;
            return 0;
        }

        public static int CheckIsValidNetAddress(string value, string oldNetAddr, string v6NetAddr, string oldLen, int id)
        {
            // An empty IPv4 network address is allowed only when the row has an IPv6 network.
            if (value.Null() && v6NetAddr.Null()) return CEM.NotNull;
            if (value.Null() && v6NetAddr.NotNull()) return 0;
            if (value == oldNetAddr) return 0;
            if (!CCF.CheckIsValidIPaddr(value)) return CEM.ErrFormatIP;
            // When CSSeg.CheckIP rejects this address with the current prefix length, the method
            // returns 0 without any overlap search.
            if (!CSSeg.CheckIP(value, oldLen)) return 0;
            var seg = new CSSeg(value, oldLen);
            // A clash is when the new segment overlaps an existing one, other than this row.
            if (MDB.DB.SegDL.Any(c => c.ID != id && (c.Min <= seg.Max && seg.Min <= c.Max)))
            {
                return CEM.Duplicate;
            }
            return 0;
        }

        public static int CheckIsValidv6NetAddress(string value, string oldNetAddr, string v4NetAddr, string oldLen, int id)
        {
            if (value.Null() && v4NetAddr.Null()) return CEM.NotNull;
            if (value.Null() && v4NetAddr.NotNull()) return 0;
            if (value == oldNetAddr) return 0;
            if (!CCF.CheckIsValidIPv6(value)) return CEM.ErrFormatv6IP;
            if (!CsIPv6seg.CheckIP(value, oldLen)) return 0;
            var seg1 = new CsIPv6seg(value, oldLen);
            // Only one direction is tested here: the check fails when an existing segment of
            // another row contains the new one.
            if (MDB.DB.SegDL.Any(c => c.ID != id &&
            (c.v6SegCS.IsInRange(seg1))))
            {
                return CEM.Duplicate;
            }
            return 0;
        }

        public static int CheckIsValidChannel(string value)
        {
            // The value must parse to 1 or more.
            if (value.ParseEx(-1) < 1)
                return CEM.ErrFormatChannel;
            return 0;
        }

        /// <summary>
        /// Only emptiness and IPv4 format are checked, after the unchanged-value shortcut. No
        /// overlap search is run.
        /// </summary>
        public static int CheckIsValidNetAddressWithoutDuplicate(string value, string oldNetAddr, string oldLen, int id)
        {
            if (value.Null()) return CEM.NotNull;
            if (value == oldNetAddr) return 0;
            if (!CCF.CheckIsValidIPaddr(value)) return CEM.ErrFormatIP;
            return 0;
        }


        public static int CheckIsValidSegText(string value)
        {
            // GetCSSeg returning null marks text that cannot be read as a segment.
            if (CCF.GetCSSeg(value) == null) return CEM.ErrFormatIP;
            return 0;
        }

        public static int CheckIsValidLineType1(string value)
        {
            // Empty passes; otherwise the value must already appear as some cable's Category1.
            if (value.Null()) return 0;
            if (!cfg.data.DB.CableDL.Any(c => c.Category1 == value))
                return CEM.ErrFormatLine;
            return 0;
        }



        public static int CheckIsValidLineType2(string value)
        {
            // Empty passes; otherwise the value must already appear as some cable's Category2.
            if (value.Null()) return 0;
            if (!cfg.data.DB.CableDL.Any(c => c.Category2 == value))
                return CEM.ErrFormatLine;
            return 0;
        }

        public static int CheckIsValidTVlan(string value, int avlan)
        {
            var tvlans = COM.GetVlans(value);
            // Non-empty text that COM.GetVlans cannot turn into a VLAN list is a format error. The
            // access VLAN may not also appear among the trunk VLANs.
            if (!value.Null() && tvlans.Null()) return CEM.ErrFormatTvlan;
            if (tvlans.Contains(avlan)) return CEM.DuplicateAvlan;
            return 0;
        }


        public static int CheckIsValidAVlan(string value, List<int> tvlans)
        {
            if (tvlans == null) throw new ArgumentNullException();
            // The bool VLAN check is used here, so an empty access VLAN passes the format step.
            // The value then must not be among the trunk VLANs.
            if (!CheckIsValidVlan(value)) return CEM.ErrFormatVlan;
            if (tvlans.Contains(value.ParseEx(0))) return CEM.DuplicateTvlan;
            return 0;
        }

        /// <summary>
        /// Unlike the three-argument overload, this one only requires the speed to exist on some
        /// cable entry.
        /// </summary>
        public static int CheckIsValidSpeed(string value)
        {
            if (value.Null()) return 0;
            if (!cfg.data.DB.CableDL.Any(c => c.Speed == value))
                return CEM.ErrFormatLine;
            return 0;
        }

        public static int CheckIsValidObjType(string value)
        {
            // The object type must already exist in ObjDL; no empty shortcut is applied.
            if (!cfg.data.DB.ObjDL.Any(c => c.ObjType == value))
                return CEM.ErrFormatObjType;
            return 0;
        }

        public static int CheckIsValidShortName(string value, string org, SortableBindingList<ItemsPortDic> list)
        {
            if (value == org) return 0;
            // Uniqueness applies only within the list passed in.
            if (list.Any(c => c.ShortName == value)) return CEM.Duplicate;
            return 0;

        }

        #region LoginType

        public static int CheckIsValidLoginType(string value)
        {
            if (value == null) return 0;
            if (value.Null()) return 0;
            // Text containing a banned character, or longer than max.loginType, is rejected.
            if (COM.CheckIsUsedBanChar(value)) return CEM.ErrFormatLoginType;
            if (value.Length > max.loginType) return CEM.ErrFormatLoginType;
            return 0;
        }
        #endregion

        public static int CheckIsValidMountPosition(string value, string rackName)
        {
            // The rack must be set and exist in RackDL first, since the allowed range comes from
            // it.
            if (rackName.Null()) return CEM.RackNameFirst;
            var rack = MDB.DB.RackDL.FirstOrDefault(c => c.RackName == rackName);
            if (rack == null) return CEM.ErrFormatRackName;
            // The position must lie between 1 and rack.UnitCnt inclusive. With 42 units, 1 and 42
            // pass, while 0 and 43 fail.
            if (0 < value.ParseEx(-1) && value.ParseEx(-1) <= rack.UnitCnt) return 0;
            return CEM.ErrformatMountPosition;
        }

        public static int CheckIsValidPortName(string value, string host, string oldValue)
        {
            // Only emptiness and the max.Port length are checked; no duplicate search is run.
            if (value == null) throw new ArgumentNullException();
            if (value.Null()) return CEM.NotNull;
            if (value.Length > max.Port) return CEM.MaxCharPort;
            return 0;
        }

        public static int CheckIsValidPortName(string value, string oldValue, int index)
        {
            if (value == null) throw new ArgumentNullException();
            // The length check comes before the unchanged shortcut, so an unchanged but over-long
            // name still fails.
            if (value.Length > max.Port) return CEM.MaxCharPort;
            if (value == oldValue) return 0;
            var dev = MDB.DB.DeviceDL.FirstOrDefault(c => c.ID == index);
            // An unknown device ID skips the duplicate search and passes.
            if (dev == null) return 0;
            if (dev.Ports.Any(c => c.PortName == value))
                return CEM.Duplicate;
            return 0;
        }

        /// <summary>
        /// This works like CheckIsValidIP, but an empty VIP is allowed and there is no
        /// unchanged-value shortcut.
        /// </summary>
        public static int CheckIsValidVIP(string value, CSSeg seg)
        {
            if (value.Null()) return 0;
            if (!CCF.CheckIsValidIPaddr(value)) return CEM.ErrFormatIP;
            if (seg != null)
            {
                if (COM.GetNet10(value) <= seg.Min || seg.Max <= COM.GetNet10(value))
                    return CEM.ExceedIPrange;
            }
            return 0;
        }

        public static int CheckIsValidv6VIP(string value, CsIPv6seg seg)
        {
            // An empty IPv6 VIP is allowed; the range rule matches CheckIsValidv6IP.
            if (value.Null()) return 0;
            if (!CCF.CheckIsValidIPv6(value)) return CEM.ErrFormatIP;
            if (seg != null)
            {
                var ip_seg = CCF.GetCSIPv6Seg(value, "128");
                if (!seg.IsInRange(ip_seg) || seg.MinBinAddr == ip_seg.MinBinAddr || seg.MaxBinAddr == ip_seg.MaxBinAddr)
                    return CEM.ExceedIPrange;
            }
            return 0;
        }

        public static int CheckIsValidMgmtIP(string value)
        {
            if (value.Null()) return 0;
            if (!CCF.CheckIsValidIPaddr(value)) return CEM.ErrFormatIP;
            return 0;
        }

        /// <summary>
        /// Empty passes; otherwise the length is limited to max.FreeName.
        /// </summary>
        public static int CheckIsValidFreeName(string str)
        {
            if (str == null || str.Null()) return 0;
            if (str.Length > max.FreeName) return CEM.ErrFormatFree;
            return 0;
        }

        public static int CheckIsValidHost(string value, string orgHost)
        {
            if (value.Null()) return CEM.NotNull;
            if (orgHost == value) return 0;
            // A positive result from CheckBanCharForHost means the name contains a banned
            // character.
            if (COM.CheckBanCharForHost(value) > 0) return CEM.ErrFormatHost;
            // Summarized hosts are excluded from the search, so a real host may share a name with
            // a summarized entry.
            if (MDB.DB.HostDL.Where(c => !(c is ItemsSummarizedHost)).Any(c => c.HostName == value))
                return CEM.Duplicate;
            return 0;
        }


        public static int CheckIsValidHostForPorts(string value, string orgHost)
        {

            if (orgHost == value) return 0;
            if (COM.CheckBanCharForHost(value) > 0) return CEM.ErrFormatHost;
            // If the row had no host before, the new name must be a visible, non-summarized
            // existing host. If it already had a host, any name without banned characters passes.
            if (orgHost.Null())
            {
                if (MDB.DB.HostDL.Any(c => c.IsVisible && !(c is ItemsSummarizedHost) && c.HostName == value))
                {
                    return 0;
                }
                else
                {
                    return CEM.NotInHostDL;
                }
            }
            return 0;
        }

        /// <summary>
        /// The host must be non-empty and already present in HostDL.
        /// </summary>
        public static int CheckIsValidHostInVrf(string value)
        {
            if (value.Null()) return CEM.NotNull;

            if (!MDB.DB.HostDL.Any(c => c.HostName == value))
            {
                return CEM.NotInHostDL;
            }
            return 0;
        }

        /// <summary>
        /// This behaves the same as CheckIsValidHost.
        /// </summary>
        public static int CheckIsValidHostForSum(string value, string orgHost, ItemsHostDL host)
        {
            if (value.Null()) return CEM.NotNull;
            if (orgHost == value) return 0;
            if (COM.CheckBanCharForHost(value) > 0) return CEM.ErrFormatHost;
            if (MDB.DB.HostDL.Where(c => !(c is ItemsSummarizedHost)).Any(c => c.HostName == value))
                return CEM.Duplicate;
            return 0;
        }
        public static int CheckIsValidHostForSum(string value, string orgHost, ItemsVRF host)
        {
            if (value.Null()) return CEM.NotNull;
            if (orgHost == value) return 0;
            if (COM.CheckBanCharForHost(value) > 0) return CEM.ErrFormatHost;
            if (MDB.DB.HostDL.Where(c => !(c is ItemsSummarizedHost)).Any(c => c.HostName == value))
                return CEM.Duplicate;
            if (host == null)
                return 0;
            // Beyond the CheckIsValidHost rules, the name's crown part from COM.GetCrownName must
            // match the VRF's CrownName.
            if (COM.GetCrownName(value) != host.CrownName)
                return CEM.ErrorFormatForSummaryHost;
            return 0;
        }


        /// <summary>
        /// Null fails but empty passes, unlike the int overload. Numbers must be 1 to max.VlanNum -
        /// 1 and fit in max.AVlan characters.
        /// </summary>
        public static bool CheckIsValidVlan(string vlan)
        {
            if (vlan == null) return false;
            if (vlan.Null()) return true;
            if (vlan.Length > max.AVlan) return false;
            int tmp;
            if (int.TryParse(vlan, out tmp) && 0 < tmp && tmp < max.VlanNum)
                return true;
            return false;
        }

        public static bool CheckIsValidSmallItem(string value)
        {
            if (value == null || value.Null()) return false;
            if (value.Length > max.SI) return false;
            // Any character from GLN.InvalidChars makes the item invalid.
            if (value.IndexOfAny(GLN.InvalidChars.ToArray()) > -1) return false;
            return true;
        }

        public static int CheckIsValidConnectPosition(String value)
        {
            if (value.Null()) return 0;
            // Only the positions 1 and 2 are accepted, apart from empty.
            if (value.ParseEx(-1) == 1 || value.ParseEx(-1) == 2) return 0;
            return CEM.ErrNoValidConnectPosition;
        }

        /// <summary>
        /// The L1portID must be a positive number, and keeping the old ID skips the sharing check.
        /// </summary>
        public static int CheckIsValidL1portID(String value, ItemsHostDL myHost, int oldID)
        {
            if (value.Null()) return 0;
            int i = value.ParseEx(-1);
            if (i < 1) return CEM.InvalidL1portID;
            if (myHost == null || i == oldID) return 0;
            // The comparison is on text, so "03" and "3" count as different IDs. The check fails
            // when two or more ports already carry this ID. If one port has "3", a second is
            // allowed and forms a pair; a third is refused.
            if (myHost.Ports.Count(c => c.L1portID == value) >= 2) return CEM.CannotAssignThisL1portID;
            return 0;
        }

        /// <summary>
        /// This does the same check for a device looked up by ID. An unknown device passes.
        /// </summary>
        public static int CheckIsValidL1portID(String value, int deviceID, int oldID)
        {
            if (value.Null()) return 0;
            int i = value.ParseEx(-1);
            if (i < 1) return CEM.InvalidL1portID;
            var dev = MDB.DB.DeviceDL.FirstOrDefault(c => c.ID == deviceID);
            if (dev == null || i == oldID) return 0;
            if (dev.Ports.Count(c => c.L1portID == value) >= 2) return CEM.CannotAssignThisL1portID;
            return 0;
        }
    }
}
