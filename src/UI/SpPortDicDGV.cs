/*
 * Edits the port dictionary entries of one device in a grid bound to that device's PortDic list.
 * Initialize(ItemsDevice) stores the device and then binds its list; the parameterless Initialize
 * only works once the device is set. Each individual input check tops up or trims the vacant
 * placeholder rows, and the ShortName column is validated through CFV.CheckIsValidShortName
 * against the same PortDic list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.UI
{
    public class SpPortDicDGV : CcDataGridView<ItemsPortDic>
    {
        private ItemsDevice MyDevice;
        private int ILshortName;
        public SpPortDicDGV() : base(true)
        {
            MAX_VACANT_CNT = 10; CheckInputDataIndividual = ActionCheckInputDataIndividual; CheckDataIsValid = ActionCheckDataIsValid;
            // The vacant rows take new entries, so no new-row line (Mono's grid loops adding one when rows are added).
            AllowUserToAddRows = false;
        }
        public override void ActionTrim() => ActionTrim(false);
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (!COM.CheckIsMatchBindLists(currentDB.HostDL, MDB.DB.HostDL)) { return false; } return true;
        }
        public void Initialize(ItemsDevice myDevice) { MyDevice = myDevice; Initialize(); }
        public override void Initialize()
        {
            // With no device there is no list to bind, so this does nothing until
            // Initialize(ItemsDevice) has set MyDevice.
            if (MyDevice == null) { return; }
            Initialize(MyDevice.PortDic, true, true, true);
        }
        protected virtual int ActionCheckInputDataIndividual()
        {
            AddVacantRow(); return 0;
        }
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            string val = e.FormattedValue?.ToString() ?? "";
            // ILshortName comes from SetIL, and every other column passes validation with 0.
            if (e.ColumnIndex == ILshortName)
            {
                // The cell's value before the edit is passed with the new text so the name check
                // can compare the two.
                string oldVal = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidShortName(val, oldVal, MyDevice.PortDic);
            }
            return 0;
        }
        protected override void AddVacantRow()
        {
            // A limit of 0 turns off vacant-row management entirely.
            if (MAX_VACANT_CNT == 0) { return; }
            var list = this.GetDataList();
            int vacntFlg = list.Where(c => c.IsVacant).Count();
            // With a limit of 10 and 13 vacant entries, the loop runs for i = 10, 11 and 12 and
            // removes the first three vacant entries. With exactly 10 it removes nothing.
            if (MAX_VACANT_CNT <= vacntFlg)
            {
                for (int i = MAX_VACANT_CNT; i < vacntFlg; i++)
                {
                    var deleteRow = list.First(c => c.IsVacant);
                    list.Remove(deleteRow);
                }
                return;
            }
            // With 4 vacant entries, this adds 6 new entries tied to MyDevice.ID, which brings the
            // count back to the limit. MyDevice must be set before this runs.
            for (int i = vacntFlg; i < MAX_VACANT_CNT; i++)
            {
                list.Add(new ItemsPortDic { DeviceID = MyDevice.ID });
            }
        }
        protected override void SetIL() => ILshortName = this.GetIndex("ShortName");
    }
}
