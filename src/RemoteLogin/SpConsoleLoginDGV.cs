/*
 * Grid for console-login scripts whose hint button replaces the bound rows with a sample: wait
 * "Password:" with type SendStrLoginPass, wait ">" and send "enable", wait "Password:" with
 * SendStrEnPass, then wait "#". Nothing happens when no list is bound.
 */
using System;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
namespace NetworkDesignAutomation.RemoteLogin
{
    public class SpConsoleLoginDGV :  SpCommonRemoteLoginDGV
    {
        protected override string hint { get => Resources.Hint_LoginDGV; }
        protected override void BtnHint_Click(object sender, EventArgs e)
        {
            SortableBindingList<ItemsLoginComDL> _itemL = this.GetDataList<ItemsLoginComDL>();
            if (_itemL == null) { return; }

            _itemL.Clear();
            _itemL.Add(new ItemsLoginComDL(){ WaitProm = "Password:", Type = COM.SendStrLoginPass });
            _itemL.Add(new ItemsLoginComDL(){ WaitProm = ">", Type = COM.SendStrFree, SendProm = "enable" });
            _itemL.Add(new ItemsLoginComDL(){ WaitProm = "Password:", Type = COM.SendStrEnPass });
            _itemL.Add(new ItemsLoginComDL() { WaitProm = "#" });
			this.Refresh();
        }
	}
}
