using System;
using System.Collections.Generic;
using System.Linq;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Outline;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Base of the physical and logical sheet-selection views (FcMainUIPhySiMenu, FcMainUILogSiMenu). They only
    /// toggle objects in and out of the sheet: the add, delete, copy, paste, line, edit and expand overrides are
    /// empty or return false, as in FcMainUIWhole.
    /// </summary>
    public abstract class BsSiMenuCanvas : BsPhyLogCanvas
    {
        protected BsSiMenuCanvas(DtMainUI DC) : base(DC) { }

        protected override BsItemsObject GetCatchedorFocusObject(int x, int y)
        {
            return MDB.DB.ObjectList.FirstOrDefault(c => c.Focus) ?? MDB.DB.ObjectList.FirstOrDefault(c => c.Catched);
        }

        protected override BsItemsLine GetCatchedorFocusLine(int x, int y) { return null; }

        protected override bool AddLine(BsItemsObject obj1 = null, BsItemsObject obj2 = null, ItMenuLine menuLine = null) { return false; }

        protected override bool CheckIsChangedData(DBnetData savedDB, DBnetData orgDB) { return false; }

        protected override bool SelectedMultiObject(int bX, int bY, int x, int y) { return false; }

        protected override void ActionExpandObjectWithDrag() { }

        protected override void AddObject(Pixel pixel, BsItMenuObj menuObj) { }

        protected override void AddObject(Pixel pixel, ItemsDevice device) { }

        protected override void AddObject(Pixel pixel, ItemsHostDL host) { }

        protected override void AddObject(Pixel pixel, ItemsSegDL segment) { }

        protected override void AddObject(Pixel pixel, ItemsVRF vrf) { }

        protected override void ChangeExpandState(int x, int y) { }

        protected override void MakeMenuList()
        {
            DC.MenuObjects.Clear();
            DC.MenuLines.Clear();
        }

        protected override void PasteHostObjects(Dictionary<string, string> hostDic, Pixel pixel) { }

        protected override void PasteLineObjects(Dictionary<string, string> hostDic) { }

        protected override void SetMenuCanvas() { }

        protected override void ShowEditForm(Base.BaseItems obj) { }

        public override bool GetCanChangeLine() { return false; }

        public override bool GetCanChangeObj() { return false; }

        public override void ActionDeleteObject() { }

        public override void ChangeObj_Click(object sender, EventArgs e) { }

        public override void CopyAction() { }

        public override void MoveOtherObject(Grid grid) { }
    }
}
