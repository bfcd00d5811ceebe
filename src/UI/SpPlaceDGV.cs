/*
 * Shows a grid of racks with at most one row per place name, built from the non-vacant racks in
 * MDB.DB.RackDL. The Check column is tinted light blue, and delete, trim and null-cleanup do
 * nothing here.
 */
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpPlaceDGV : CcDataGridView<ItemsRack>
    {
        public SpPlaceDGV() : base(true) { }
        public int ILcheck;
        public SortableBindingList<ItemsRack> PlaceDL { get; set; }

        public override void Initialize() {

            // Built once. A list that is already assigned is bound as is, without being rebuilt
            // from the database.
            if (PlaceDL.Null())
            {
                PlaceDL = new SortableBindingList<ItemsRack>();

                foreach (var item in MDB.DB.RackDL.Where(c => c.IsVacant == false))
                {
                    // Keeps only the first rack met for each PlaceName and gives it Check = 1. Two
                    // racks in place "A" yield one row.
                    if (PlaceDL.Any(c => c.PlaceName == item.PlaceName) == false)
                    {
                        item.Check = 1;
                        PlaceDL.Add(item);
                    }
                }
            }
               
                this.Initialize(this.PlaceDL, true, true, true);
        }


        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }


            // ILcheck holds the Check column's index, set by SetIL.
            if (e.ColumnIndex == ILcheck)
            {
                e.CellStyle.BackColor = Color.LightBlue;
            }
            else
            {
                e.CellStyle.BackColor = Color.White;
            }


        }

        protected override void SetIL()
        {
            ILcheck = this.GetIndex(nameof(ItemsRack.Check));
        }



        protected override void ActionDelete()
        {
        }

        public override void ActionTrim()
        {

        }

        /// <summary>
        /// Always reports the data as changed.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            return false;

        }

        protected override void DeleteNullData()
        {

        }
    }


}
