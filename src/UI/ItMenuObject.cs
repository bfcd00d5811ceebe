/*
 * Draws one legend entry for a device type. It first calls the inherited DrawFrame, then draws an
 * inner rectangle through CFD.DrawObject. The fill colour and the shape style both come from cfg,
 * looked up by ObjType. The inner rectangle is inset from the entry by one gap on each side, or by
 * one and a half gaps when the shape style is GLN.Small, so small shapes appear visibly smaller.
 */
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using System.Drawing;
using GLN = NetworkDesignAutomation.Common.GLN;

// 凡例オブジェクト
// 邪魔な線をOFFしているので、オブジェクトの目印を作る
namespace NetworkDesignAutomation.UI
{
	// 筐体オブジェクト
	public class ItMenuObject : BsItMenuObj
	{
		public override int    Left      	// オブジェクトの左端位置 [pixel] ＊オーバーライド＊
			=> MenuCanvasLeft + BsItMenu.Wgap ;

		// オブジェクトその他
		public override string ObjType { get; set; } = "";	// 機器名
		/// <summary>
		/// Corner is looked up again on every access. The four inset helpers each compare it with
		/// GLN.Small, so changing ObjType changes both the shape and its margins.
		/// </summary>
		public  string Corner    										// 四角タイフ
			=> cfg.GetCorner(this.ObjType);
		public Brush ObjectColor       									// 四角内部の色
			=> new SolidBrush(cfg.GetObjTypeColor(this.ObjType));

		// ＊オーバーライド＊
		public override string OutText => this.ObjType;			// オブジェクトの説明
		public int InLeft {get => GetInLeft();}
		public int InRight {get => InLeft  + InWidth;}
		public int InTop {get => GetInTop();}
		public int InBottom {get => InTop + InHeight;}
		public int InWidth {get => GetInWidth();}
		public int InHeight {get => GetInHeight();}

		// オブジェクト描画
		public override void Draw(Graphics grap)
		{
			// オブジェクトの枠を描く
			DrawFrame(grap);

			Pen pen = new Pen(Brushes.Black ,1);	// 枠の色

			// 図形枠組みの描画
			CFD.DrawObject(
				pen, grap, new Rectangle(InLeft, InTop, InWidth, InHeight), this.ObjectColor, this.Corner );

			// 終了処理
			pen.Dispose();
		}

		// 内側の上端(小さい四角は余白を広げる)
		private int GetInTop()
		{
			// The gap is multiplied before it is divided, so rounding only happens once. With a
			// gap of 5, the near inset is 7 and the size shrinks by 15, which leaves 8 on the far
			// side.
			if (Corner == GLN.Small) { return Top + BsItMenu.Hgap * 3 / 2; }
			return Top + BsItMenu.Hgap;
		}

		// 内側の左端
		private int GetInLeft()
		{
			if (Corner == GLN.Small) { return Left + BsItMenu.Wgap * 3 / 2; }
			return Left + BsItMenu.Wgap;
		}

		// 内側の幅
		private int GetInWidth()
		{
			if (Corner == GLN.Small) { return Width - BsItMenu.Wgap * 3; }
			return Width - BsItMenu.Wgap * 2;
		}

		// 内側の高さ
		private int GetInHeight()
		{
			if (Corner == GLN.Small) { return Height - BsItMenu.Hgap * 3; }
			return Height - BsItMenu.Hgap * 2;
		}
	}
}
