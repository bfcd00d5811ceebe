/*
 * A grid editor bound to the database's large-item list, with duplicate-name validation, a row
 * cap, cascading delete and a selection hook. Initialize binds the grid to MDB.DB.LIDL. The
 * validation hooks set in the constructor reject a LargeItem name already in use and trim the list
 * when it grows past the limit. Selecting a non-empty cell stores that row's item ID in the
 * configuration and calls DrawAction. Deleting a large item first removes the port, IP and SI rows
 * that carry its ID.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using NetworkDesignAutomation.CustomControl;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.UI
{
    public class SpLiDGV : CcDataGridView<ItemsLI>
    {
        public bool IsEnableSelectionChangeEvent { get; set; }
        /// <summary>
        /// Starts as a no-op so a selection change can call it before any handler is assigned; it
        /// is always called with true and 1.
        /// </summary>
        public Action<bool, int> DrawAction = (_1, _2) => { };

        public SpLiDGV() : base(false)
        {
            this.CheckDataIsValid = ActionCheckDataIsValid;
            this.CheckInputDataIndividual = ActionCheckInputDataIndividual;
            this.MultiSelect = false;
        }

        public override void ActionTrim()
        {
            ActionTrim(false);
        }

        /// <summary>
        /// Reports unchanged only when both the SI dictionary and the large-item list match those
        /// of the live database.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (!COM.CheckIsMatchDics(currentDB.SiDic, MDB.DB.SiDic))
            {
                return false;
            }

            if (!COM.CheckIsMatchBindLists(currentDB.LIDL, MDB.DB.LIDL))
            {
                return false;
            }

            return true;
        }

        public void ActionSelectionChanged()
        {
            if (!IsEnableSelectionChangeEvent)
            {
                return;
            }

            // Selection events can arrive with no current cell or an empty cell; both are ignored.
            if (CurrentCell == default)
            {
                return;
            }

            if (CurrentCell.Value.isNull())
            {
                return;
            }

            // The grid row index is used directly as the LIDL index, which relies on grid rows
            // staying in list order.
            Property.cfg.data.LiID = MDB.DB.LIDL[CurrentCell.RowIndex].ID;
            DrawAction(true, 1);
        }

        public override void Initialize()
        {
            Initialize(MDB.DB.LIDL, true, false, false);
        }

        protected override void ActionDelete()
        {
            // Each selected non-empty cell is matched to an item by its LargeItem value, and the
            // user is asked once per cell.
            foreach (DataGridViewCell cell in SelectedCells)
            {
                if (cell.Value.isNull())
                {
                    continue;
                }
                ItemsLI itemBase = MDB.DB.LIDL.FirstOrDefault(c => c.LargeItem.Comp(cell.Value));
                if (itemBase != default)
                {
                    // The item with the fixed zero ID is protected and only produces a message.
                    if (itemBase.ID == (int)CsEnum.Fixed.ID_0)
                    {
                        CEM.Msg(CEM.CannotDeleteDefault, cell.Value.ToString());
                    }
                    else if (CEM.Q(CEM.DeleteASK, cell.Value.ToString()) == DialogResult.Yes)
                    {
                        // Rows in the port, IP and SI lists that refer to this ID are removed
                        // before the item itself.
                        DeleteDataWithLargeItem(itemBase.ID);
                        MDB.DB.LIDL.Remove(itemBase);
                    }
                }
            }
        }

        private void DeleteDataWithLargeItem(int iD)
        {
            MDB.DB.PortDL.RemoveAll(c => c.LiID == iD);
            MDB.DB.IPDL.RemoveAll(c => c.LiID == iD);
            MDB.DB.SIDL.RemoveAll(c => c.LiID == iD);
        }

        /// <summary>
        /// Only the LargeItem column is checked. Re-entering the cell's current value passes, while
        /// a value already used by another item returns the duplicate code.
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != this.GetIndex("LargeItem"))
            {
                return (int)CsEnum.Fixed.OK;
            }

            if (e.FormattedValue.isNull())
            {
                return (int)CsEnum.Fixed.OK;
            }

            var val = e.FormattedValue.ToString();
            if (this[e.ColumnIndex, e.RowIndex].Value.Comp(val))
            {
                return (int)CsEnum.Fixed.OK;
            }

            if (MDB.DB.LIDL.Any(c => c.LargeItem == val))
            {
                return CEM.Duplicate;
            }
            return (int)CsEnum.Fixed.OK;
        }
        private int ActionCheckInputDataIndividual()
        {
            // Once the count exceeds the Total100 limit minus one, a message is shown and rows are
            // removed from the end down to index Total99. Exactly Total99 items remain, and OK is
            // still returned.
            if (MDB.DB.LIDL.Count() > (int) CsEnum.Limit.Total100 - 1)
            {
                CEM.Msg(CEM.ExceedLiDL);
                for (int iRow = MDB.DB.LIDL.Count() - 1; iRow >= (int) CsEnum.Limit.Total99; iRow--)
                {
                    MDB.DB.LIDL.RemoveAt(iRow);
                }
            }
            return (int)CsEnum.Fixed.OK;
        }

        /// <summary>
        /// Left empty on purpose as an override of the base class.
        /// </summary>
        protected override void SetIL()
        {

        }
    }
}
