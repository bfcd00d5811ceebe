/*
 * Shows and edits the port list of one device in a grid bound to that device's Ports collection.
 * Initialize(ItemsDevice) must run first, because the other members read deviceDL. Cell checks go
 * to CFV and return its result for each column. Blank rows, marked by IsVacant, are topped up or
 * trimmed to a fixed count and are kept at the bottom by every sort comparer here. Line type and
 * speed cells suggest values from the cable table, each list narrowed by the other column in the
 * same row.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.Device
{
    public class SpDevicePortDGV : CcDataGridView<ItemsPortInfo>
    {
        /// <summary>
        /// Device whose Ports list is bound to the grid. It is set only by Initialize(ItemsDevice)
        /// and is also the source of the DeviceID given to new blank rows.
        /// </summary>
        private ItemsDevice deviceDL;

        // 配列番号
        private int ILportname;
        /// <summary>
        /// Column indexes filled by SetIL from GetIndex. Every column test and cell lookup below
        /// compares against these values.
        /// </summary>
        private int ILdeviceID;
        private int ILlineType1;
        private int ILl1portID;
        private int ILspeed;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpDevicePortDGV() : base(false)
        {
            // Target number of blank rows that SetVacantItem keeps in the list.
            MAX_VACANT_CNT = 20;    //空きnull行の数

            // The handlers and delegates are attached here, so every instance gets them before any
            // data is bound.
            CellDoubleClick += DGV_CellDoubleClick;
            EditingControlShowing += DGV_EditingControlShowing;

            // These delegates hand the base grid this class's per-cell validation and its
            // per-check blank-row upkeep.
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
        }

        public override void Initialize()
        {
            // Ports are sorted by port name before binding, so the first display uses the same
            // order as an ascending PortName sort with blank rows last.
            CustomSortWithPortName(this.deviceDL.Ports);

            // DataGridView初期化処理
            Initialize(this.deviceDL.Ports, true, false, true);

            // L1デバイスのときはL1ポートID列を表示する。
            if (deviceDL.IsL1device)
            {
                // The L1portID column is shown only for L1 devices. Because both branches set
                // Visible, a grid reused for another device does not keep the old setting.
                this.Columns[ILl1portID].Visible = true;
            }
            else
            {
                this.Columns[ILl1portID].Visible = false;
            }
        }

        public void Initialize(ItemsDevice deviceDL)
        {
            // deviceDL must be assigned before Initialize() runs, because that method reads
            // deviceDL.Ports and deviceDL.IsL1device.
            this.deviceDL = deviceDL;
            Initialize();
        }
        /// <summary>
        /// 空白行以外の行を列Indexの昇順に返す処理
        /// </summary>
        public override void ActionTrim()
        {
            ActionTrim(false);
        }

        /// <summary>
        /// Boxコントロールにイベントを設定する
        /// </summary>
        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // テキストボックスのときのみ入力オートコンプリート設定
            if (e.Control is TextBox)
            {
                // The grid reuses its editing TextBox across cells, so each branch sets
                // AutoCompleteMode explicitly. The final branch turns it off so other columns do
                // not inherit suggestions.
                TextBox tb = (TextBox)e.Control;
                if (CurrentCell.ColumnIndex == ILlineType1)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    // The suggestions depend on the row's Speed cell. If it is blank, every
                    // Category1 in CableDL is offered. If it holds a value, only the Category1
                    // values of cables with that exact Speed are offered.
                    var speed = this[ILspeed, CurrentCell.RowIndex].ValStr();
                    if (ExtensionsString.Null(speed))
                        tb.AutoCompleteCustomSource =
                            cfg.data.DB.CableDL.Select(c => c.Category1).ToAutoCompleteSource();
                    else
                        tb.AutoCompleteCustomSource = cfg.data.DB.CableDL
                                                         .Where(c => c.Speed == speed)
                                                         .Select(c => c.Category1).ToAutoCompleteSource();
                }
                else if (CurrentCell.ColumnIndex == ILspeed)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    // This mirrors the line-type branch the other way round. A filled LineType1
                    // limits the speed suggestions to cables whose Category1 equals it.
                    var lineType1 = this[ILlineType1, CurrentCell.RowIndex].ValStr();
                    if (ExtensionsString.Null(lineType1))
                        tb.AutoCompleteCustomSource =
                            cfg.data.DB.CableDL.Select(c => c.Speed).ToAutoCompleteSource();
                    else
                        tb.AutoCompleteCustomSource = cfg.data.DB.CableDL
                                                         .Where(c => c.Category1 == lineType1)
                                                         .Select(c => c.Speed).ToAutoCompleteSource();
                }
                else
                {
                    tb.AutoCompleteMode = AutoCompleteMode.None;
                }
            }
        }

        /// <summary>
        /// ダブルクリックによるセル記入がまだコミットされていないので、コミットされれる前に表示することが
        /// できない。
        /// </summary>
        private void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        protected override void SetIL()
        {
            this.ILportname = this.GetIndex("PortName");
            this.ILdeviceID = this.GetIndex("DeviceID");
            this.ILlineType1 = this.GetIndex("LineType1");
            this.ILspeed = this.GetIndex("Speed");
            this.ILl1portID = this.GetIndex("L1portID");
        }

        /// <summary>
        /// セルを検証するときに発生するイベントのアクション記述
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // An empty formatted value returns 0 at once, so blank cells never reach the CFV
            // checks.
            var formattedValue = e.FormattedValue.ToString() ?? "";
            if (ExtensionsString.Null(formattedValue))
                return 0;
            var val = this[e.ColumnIndex, e.RowIndex].ValStr();
            if (e.ColumnIndex == ILportname)
            {
                // The port-name check receives the new text, the current cell value and the row's
                // DeviceID, with -1 given to ParseEx for that ID.
                var deviceID = this[ILdeviceID, e.RowIndex].ValStr().ParseEx(-1);
                // nullであればよい
                // nullでない場合はポート名に使用可能な文字で構成されていればよい。
                // かつすでに追加されたポート名とは重複してはいけない
                return CFV.CheckIsValidPortName(formattedValue, val, deviceID);
            }
            else if (e.ColumnIndex == this.ILlineType1)
            {
                // nullであればよい
                // nullでない場合はハードウェア名に使用可能な文字で構成されていればよい。
                return CFV.CheckIsValidLineType1(formattedValue);
            }
            else if (e.ColumnIndex == this.ILspeed)
            {
                // nullであればよい
                // nullでない場合はハードウェア名に使用可能な文字で構成されていればよい。
                return CFV.CheckIsValidSpeed(formattedValue);
            }
            else if (e.ColumnIndex == this.ILl1portID)
            {
                // The L1 port ID check uses the device's own ID rather than the row's DeviceID
                // cell.
                return CFV.CheckIsValidL1portID(formattedValue, deviceDL.ID, val.ParseEx(-1));
            }
            // Columns without a rule return the same 0 as an empty value.
            return 0;
        }

        /// <summary>
        /// 個別のチェック処理
        /// </summary>
        private int ActionCheckInputDataIndividual()
        {
            // 空きitemの個数が右足りない数であれば足す
            SetVacantItem();
            return 0;
        }

        /// <summary>
        /// ダブルクリック時のソート処理
        /// 配列で表面に出ている物を格納し配列要素を入れ替えたのちにitemsPortInfoクラスに上書きする
        /// </summary>
        protected override void SortWithProgram(int colIndex)
        {
            // Only columns whose SortMode is Programmatic are sorted here; clicks on any other
            // column change nothing.
            DataGridViewColumn col = this.Columns[colIndex];
            // SortModeが指定できる列名でなければ早期リターン
            if (col.SortMode != DataGridViewColumnSortMode.Programmatic)
                return;

            // IsStoppingFilter stays true while the bound list is being reordered and is reset
            // after the glyph is updated.
            IsStoppingFilter = true;
            SortableBindingList<ItemsPortInfo> Itemslist = this.GetDataList();
            string name = col.DataPropertyName;

            // ソート方向がDataGridViewSortOrder.None,DataGridViewSortOrder.Descending のとき
            if (col.HeaderCell.SortGlyphDirection == SortOrder.None
             || col.HeaderCell.SortGlyphDirection == SortOrder.Descending)
            {
                // PortName列はカスタムソートする。
                if (colIndex == ILportname)
                {
                    CustomSortWithPortName(Itemslist);
                }
                // その他の列はデフォルトソートする。
                else
                {
                    Itemslist.Sort((a, b) => SortNormal(a, b, name));
                }
                col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
            // ソート方向がDataGridViewSortOrder.Ascending のとき
            else
            {
                if (colIndex == ILportname)
                {
                    // Despite its name, this method is the descending port-name sort.
                    CustomSortRevWithSrcHost(Itemslist);
                }
                else
                {
                    Itemslist.Sort((a, b) => SortRevNormal(a, b, name));
                }
                col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }

            IsStoppingFilter = false;
        }
        private int SortNormal(ItemsPortInfo a, ItemsPortInfo b, string DpName)
        {
            // Blank rows compare as 1 or -1 so they sink to the bottom. Two blank rows compare
            // equal, and only filled rows reach COM.GetSort.
            if (a.IsVacant && b.IsVacant)
                return 0;
            // もしItemsPortInfo型のItemオブジェクトが空きnullオブジェクトであれば下に下げる
            if (a.IsVacant)
                return 1;
            //右にもitemが入っていたら逆順として返す。
            if (b.IsVacant)
                return -1;

            // データ型を判定するくんを使ってクラスのプロパティ型を判断してソートを定義するくん
            return COM.GetSort(a, b, DpName);
        }
        /// <summary>
        /// This works like SortNormal, but the blank-row checks keep their orientation while
        /// GetSort gets (b, a). Only the filled rows are reversed, and blank rows still stay at the
        /// bottom.
        /// </summary>
        private int SortRevNormal(ItemsPortInfo a, ItemsPortInfo b, string DpName)
        {
            if (a.IsVacant && b.IsVacant)
                return 0;
            // もしItemsPortInfo型のItemオブジェクトが空きnullオブジェクトであれば下に下げる
            if (a.IsVacant)
                return 1;
            //右にもitemが入っていたら逆順として返す。
            if (b.IsVacant)
                return -1;

            return COM.GetSort(b, a, DpName);
        }

        /// <summary>
        /// ポート名でカスタムソートする処理
        /// </summary>
        /// <param name="dl">ItemPortInfoのリスト</param>	
        private void CustomSortRevWithSrcHost(SortableBindingList<ItemsPortInfo> dl)
        {
            // Swapping the arguments reverses the port-name order. CompareRevCustomPortName also
            // swaps its blank-row checks, so an original a that is blank lands in its b and
            // returns 1, which keeps blank rows last.
            dl.Sort((a, b) => CompareRevCustomPortName(b, a));
        }

        /// <summary>
        /// ポート名でカスタムソートする。
        /// </summary>
        /// <param name="dl">PortInfoクラスのリスト</param>
        private void CustomSortWithPortName(SortableBindingList<ItemsPortInfo> dl)
        {
            dl.Sort((a, b) => CompareCustomPortName(a, b));
        }
        /// <summary>
        /// カスタムソートに使用する処理
        /// </summary>
        private int CompareCustomPortName(ItemsPortInfo a, ItemsPortInfo b)
        {
            // Blank rows go last. Filled rows are ordered by PortStr, and PortNum is compared only
            // when the PortStr values are equal.
            int res = 0;
            if (a.IsVacant && b.IsVacant)
                return 0;
            if (a.IsVacant)
                return 1;
            if (b.IsVacant)
                return -1;
            // 英語の文字列を比較
            // 添字付きはソート対象にしていない
            res = a.PortStr.CompareTo(b.PortStr);
            if (res != 0)
                return res;
            // 数字を比較する。先ほどの文字列にFaと0/1とFa0/2を渡した場合は下の結果になる。
            // 下の結果とifの条件文を追加で０を返すようにして、先ほどの文字列にFaと0/1と0とFa0/1/1を渡した
            // 場合は下の結果になる。(0が最上位階層の0でなくgigabitigternetの0であることに注目)
            // 256進法で表したIPaddtessソートみたいな感じかな。
            res = a.PortNum.CompareTo(b.PortNum);
            return res;
        }
        private int CompareRevCustomPortName(ItemsPortInfo a, ItemsPortInfo b)
        {
            // The blank-row checks are mirrored here because the caller passes (b, a). Both
            // mirrorings together still put blank rows at the bottom.
            int res = 0;
            if (a.IsVacant && b.IsVacant)
                return 0;
            if (b.IsVacant)
                return 1;
            if (a.IsVacant)
                return -1;
            // 英語の文字列を比較
            // 添字付きはソート対象にしていない
            res = a.PortStr.CompareTo(b.PortStr);
            if (res != 0)
                return res;
            // 数字を比較する。先ほどの文字列にFaと0/1とFa0/2を渡した場合は下の結果になる。
            // 下の結果とifの条件文を追加で０を返すようにして、先ほどの文字列にFaと0/1と0とFa0/1/1を渡した
            // 場合は下の結果になる。(0が最上位階層の0でなくgigabitigternetの0であることに注目)
            res = a.PortNum.CompareTo(b.PortNum);
            return res;
        }

        /// <summary>
        /// 過去データからの更新が行われていないか確認する処理
        /// </summary>
        /// <param name="currentDB">過去データ</param>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            // 同名の物を選択して、CollectionのEqualする
            ItemsDevice dataDL = currentDB.DeviceDL.FirstOrDefault(c => c.DeviceName == deviceDL.DeviceName);
            // The check returns false when no device in currentDB has the same DeviceName. It also
            // returns false when that device's Ports do not match the grid's list, and true only
            // when both are found and matching.
            if (dataDL is null) return false;
            if (!dataDL.Ports.CheckIsMatchBindLists(deviceDL.Ports))
                return false;
            return true;
        }

        /// <summary>
        /// DataGridViewのnullオブジェクトの不足分を補う具体的な処理
        /// </summary>
        private void SetVacantItem()
        {
            SortableBindingList<ItemsPortInfo> opdl = this.GetDataList();
            // Worked example with MAX_VACANT_CNT at 20: 23 blank rows run the loop for i = 20 to
            // 22 and remove the last blank row three times, while 5 blank rows run it for i = 5 to
            // 19 and add 15 rows.
            int vacantCount = opdl.Where(c => c.IsVacant).Count();
            if (vacantCount == MAX_VACANT_CNT)
            {
                return;
            }
            else if (vacantCount > MAX_VACANT_CNT)
            {
                for (int i = MAX_VACANT_CNT; i < vacantCount; i++)
                {
                    var tmpItem = opdl.Last(c => c.IsVacant);
                    opdl.Remove(tmpItem);
                }
            }
            else
            {
                for (int i = vacantCount; i < MAX_VACANT_CNT; i++)
                {
                    // New blank rows carry the current device's ID, so rows filled in later belong
                    // to this device.
                    opdl.Add(new ItemsPortInfo() { DeviceID = deviceDL.ID });
                }
            }
        }
    }
}
