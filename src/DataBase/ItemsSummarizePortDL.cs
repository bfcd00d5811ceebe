/*
 * Presents a group of port rows from DB.PortDL as one summarized row. Membership is stored only as
 * the SrcHostPort keys in LineIDs, and the matching ItemsPortDL objects are looked up lazily into
 * _Lines the first time Lines is read. Reads of VLAN, channel, speed and line type come from the
 * first row of the group. Writes are pushed to every row, so editing the summary edits each member
 * port. Lines and all overridden properties are XmlIgnore, so only LineIDs is serialized and the
 * rows are found again by key afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CommonClass;

using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using static NetworkDesignAutomation.UI.MDB;

namespace NetworkDesignAutomation.DataBase
{
    [Serializable]
    public class ItemsSummarizePortDL : ItemsPortDL
    {
        /// <summary>
        /// サマリ元になっている<see cref="ItemsPortDL.SrcHostPort"/>
        /// </summary>
        [IgnoreDiff]
        public List<string> LineIDs { get; set; } = new List<string>();

        /// <summary>
        /// Cache of the resolved member rows. GetLines fills it from LineIDs when it fails the
        /// Null() check, and SetLines replaces it.
        /// </summary>
        private List<ItemsPortDL> _Lines;

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public List<ItemsPortDL> Lines
        {
            // Reading this can trigger a lookup in DB.PortDL, so the shared database must be
            // loaded before any summary value is read.
            get { return GetLines(); }
            set { SetLines(value); }
        }

        #region "VlanTextBoxにセットする値"

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string AVlan
        {
            get
            {
                // Only the first row is consulted, so differing access VLANs in the other rows are
                // not visible through this property.
                return GetAVlan();
            }
            set
            {
                SetAVlan(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string TVlan
        {
            get
            {
                return GetTVlan();
            }

            set
            {
                // The same tag VLAN text is copied onto every row of the group.
                SetTVlans(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override int ContainsVlan
        {
            get { return GetContainsVlan(); }
        }
        #endregion

        #region "Channelテキストボックスにセットする値"

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string Channel
        {
            get { return GetChannel(); }
            set { SetChannel(value); }
        }

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override int ChannelNumber => GetChannelNumber();
        #endregion

        #region "リストのフレームワークから使用される"

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override bool IsSiEnabled => false;
        #endregion

        #region "リストの中で色を変えるのに使う"

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string LineType
        {
            get
            {
                // The getter always returns an empty string while the setter splits the value into
                // both parts on each row, so the combined type is read through LineType1 and
                // LineType2 instead, as GetHintText does.
                return "";
            }

            set
            {
                SetLineType(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string LineType1
        {
            get
            {
                return GetLineType1();
            }
            set
            {
                SetLineType1(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string LineType2
        {
            get
            {
                return GetLineType2();
            }
            set
            {
                SetLineType2(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string Speed
        {
            get
            {
                return GetSpeed();
            }
            set
            {
                SetSpeed(value);
            }
        }
        #endregion

        /// <summary>
        /// Srcの<see cref="HostName"/>で抽出を可能にする
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override int Filter => 2;

        /// <summary>
        /// すべての<see cref="ItemsPortDL"/>より、<paramref name="vlan"/>を除去する
        /// </summary>
        public override void RemoveVlan(int vlan)
        {
            // When the group does not pass the check nothing happens; otherwise each member row
            // removes the VLAN itself.
            if (Lines.Null())
            {
                return;
            }

            Lines.ForEach(c =>
            {
                c.RemoveVlan(vlan);
            });
        }

        /// <summary>
        /// すべての<see cref="ItemsPortDL"/>に、<paramref name="vlan"/>を追加する
        /// </summary>
        public override void AddTagVlan(int vlan)
        {
            // Each member row adds the VLAN itself, so any rule about duplicates is the one
            // ItemsPortDL applies.
            if (Lines.Null())
            {
                return;
            }

            Lines.ForEach(c =>
            {
                c.AddTagVlan(vlan);
            });
        }

        #region "VlanTextBoxにセットする値"

        /// <summary>
        /// TagVlanを設定する
        /// </summary>
        private void SetTVlans(string value)
        {
            if (Lines.Null())
            {
                return;
            }

            // A value failing the Null() check is ignored, so the member rows keep their current
            // tag VLANs.
            if (value.Null())
            {
                return;
            }

            Lines.ForEach(c =>
            {
                c.TVlan = value;
            });
        }

        /// <summary>
        /// 1つ目のTagVlanを使う
        /// </summary>
        private string GetTVlan()
        {
            if (Lines.Null())
            {
                return "";
            }
            else
            {
                // Takes the first row's tag VLAN without comparing it to the other rows.
                return Lines.First().TVlan;
            }
        }

        /// <summary>
        /// <see cref="AVlan"/>を設定する
        /// </summary>
        private void SetAVlan(string value)
        {
            if (value.Null())
            {
                return;
            }

            if (Lines.Null())
            {
                return;
            }

            Lines.ForEach(c =>
            {
                c.AVlan = value;
            });
        }

        /// <summary>
        /// 1つ目のAccessVlanを使う
        /// </summary>
        private string GetAVlan()
        {
            if (Lines.Null())
            {
                // Falls back to the string "0" here, while GetTVlan falls back to an empty string
                // in the same case.
                return "0";
            }
            else
            {
                return Lines.First().AVlan;
            }
        }
        #endregion

        #region "行の色・Line1・Line2をチェックするためのもの"

        /// <summary>
        /// <see cref="Lines"/>を取得する
        /// </summary>
        private List<ItemsPortDL> GetLines()
        {
            if (_Lines.Null())
            {
                // Rows are matched by whether their SrcHostPort is in LineIDs, so the list follows
                // DB.PortDL order rather than LineIDs order, and a key with no matching row drops
                // out: two keys with only one matching row yield a one-element list. Once cached,
                // later assignments to LineIDs alone do not refresh this list.
                _Lines = DB.PortDL.Where(c => LineIDs.Contains(c.SrcHostPort)).ToList();
            }

            return _Lines;
        }

        /// <summary>
        /// <see cref="Lines"/>を設定する
        /// </summary>
        private void SetLines(List<ItemsPortDL> value)
        {
            if (value.Null())
            {
                return;
            }

            // The cache and the key list are replaced together so the serialized LineIDs stay in
            // step with the rows held in memory.
            _Lines = value;
            LineIDs = value.Select(c => c.SrcHostPort).ToList();
        }

        /// <summary>
        /// 1つ目のContainsVlanを返す
        /// </summary>
        private int GetContainsVlan()
        {
            if (Lines.Null())
            {
                return 0;
            }
            else
            {
                // Returns 0 when there is no row to read from.
                return Lines.First().ContainsVlan;
            }
        }

        /// <summary>
        /// ヒントに表示される文字列を取得する
        /// </summary>
        protected override string GetHintText()
        {
            //文字列を作る
            var lines = new List<string>();
            // Each line is a label padded by PadRightB to width 10, then " : ", then the value.
            // The lines are joined with CRLF, and the VLAN, speed and channel values come from the
            // overridden getters, so they show the first member row.
            lines.Add(NetworkDesignAutomation.Properties.Resources.Label_SrcHost2.PadRightB(10, ' ') + " : " + SrcHostName);
            lines.Add(NetworkDesignAutomation.Properties.Resources.Label_SrcFree2.PadRightB(10, ' ') + " : " + SrcFreeName);
            lines.Add(NetworkDesignAutomation.Properties.Resources.Label_DstHost2.PadRightB(10, ' ') + " : " + DstHostName);
            lines.Add(NetworkDesignAutomation.Properties.Resources.Label_DstFree2.PadRightB(10, ' ') + " : " + DstFreeName);
            // Rebuilds the combined line type from the first row's two parts through
            // CCF.GetLineType, because the LineType getter returns an empty string.
            lines.Add(NetworkDesignAutomation.Properties.Resources.Label_LineType.PadRightB(10, ' ') + " : " + CCF.GetLineType(LineType1, LineType2));
            lines.Add(NetworkDesignAutomation.Properties.Resources.Label_Speed.PadRightB(10, ' ') + " : " + Speed);
            lines.Add(NetworkDesignAutomation.Properties.Resources.Label_PortVlan.PadRightB(10, ' ') + " : " + AVlan);
            lines.Add(NetworkDesignAutomation.Properties.Resources.Label_TagVlan.PadRightB(10, ' ') + " : " + TVlan);
            lines.Add(NetworkDesignAutomation.Properties.Resources.Label_Channel.PadRightB(10, ' ') + " : " + Channel);

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// <see cref="LineType"/>をセットする
        /// </summary>
        private void SetLineType(string value)
        {
            if (value.Null())
            {
                return;
            }

            // Each row receives the two parts that CCF.GetDividedLineType splits from the combined
            // value.
            Lines.ForEach(c =>
            {
                (c.LineType1, c.LineType2) = CCF.GetDividedLineType(value);
            });
        }

        /// <summary>
        /// <see cref="LineType1"/>をセットする
        /// </summary>
        private void SetLineType1(string value)
        {
            // The value is written to every member row as given.
            Lines.ForEach(c =>
            {
                c.LineType1 = value;
            });
        }

        /// <summary>
        /// <see cref="LineType2"/>をセットする
        /// </summary>
        private void SetLineType2(string value)
        {
            Lines.ForEach(c =>
            {
                c.LineType2 = value;
            });
        }

        /// <summary>
        /// <see cref="LineType1"/>を返す
        /// </summary>
        private string GetLineType1()
        {
            // The null-conditional chain gives an empty string both for an empty group and for a
            // first row whose LineType1 is null.
            return Lines.FirstOrDefault()?.LineType1 ?? "";
        }

        /// <summary>
        /// <see cref="LineType2"/>を返す
        /// </summary>
        private string GetLineType2()
        {
            return Lines.FirstOrDefault()?.LineType2 ?? "";
        }

        /// <summary>
        /// Speedをセットする
        /// </summary>
        private void SetSpeed(string value)
        {
            Lines.ForEach(c =>
            {
                c.Speed = value;
            });
        }

        /// <summary>
        /// 1つ目のSpeedを使う
        /// </summary>
        private string GetSpeed()
        {
            // FirstOrDefault lets an empty group return an empty string instead of throwing.
            var c = Lines.FirstOrDefault();
            if (c == null)
            {
                return "";
            }

            return c.Speed;
        }

        /// <summary>
        /// 1つ目の<see cref="Channel"/>を使う
        /// </summary>
        private string GetChannel()
        {
            var c = Lines.FirstOrDefault();
            if (c == null)
            {
                return "";
            }

            return c.Channel;
        }

        /// <summary>
        /// 1つ目の<see cref="ChannelNumber"/>を使う
        /// </summary>
        private int GetChannelNumber()
        {
            var c = Lines.FirstOrDefault();
            if (c == null)
            {
                // Returns -1 when there is no row to take a channel number from.
                return -1;
            }

            return c.ChannelNumber;
        }

        /// <summary>
        /// すべての<see cref="Lines"/>の<see cref="Channel"/>をセットする
        /// </summary>
        private void SetChannel(string value)
        {
            // Writes the same channel text to every member row.
            Lines.ForEach(c =>
            {
                c.Channel = value;
            });
        }
        #endregion
    }
}
