/*
 * Draws the legend entry for a network area. The entry's frame comes from DrawFrame, and inside it
 * sits a rectangle inset by one gap per side. That rectangle is drawn in the GLN.Segment style
 * with a black brush. The description text comes from resources.
 */
using GLN = NetworkDesignAutomation.Common.GLN;
using System.Drawing;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Properties;

// 凡例オブジェクト
// 邪魔な線をOFFしているので、オブジェクトの目印を作る
namespace NetworkDesignAutomation.UI
{
	// ネットワーク領域オブジェクト
	public class ItMenuSegment : BsItMenuObj
	{
		public override int    Left      	// オブジェクトの左端位置 [pixel] ＊オーバーライド＊
			=> MenuCanvasLeft + BsItMenu.Wgap ;

		// オブジェクトの説明 ＊オーバーライド＊
		public override string OutText => Resources.Str_Network;
		
		// オブジェクトその他
		public override string ObjType { 
				// The setter ignores any value, so ObjType always reads GLN.Segment.
				get => GLN.Segment;
				set { } }				// 機器名

		public int InLeft {get => Left + BsItMenu.Wgap;}
		public int InRight {get => InLeft + InWidth;}
		public int InTop {get => Top + BsItMenu.Hgap;}
		public int InBottom {get => InTop + InHeight;}

		/// <summary>
		/// The width loses a gap on both sides, which matches InLeft's single-gap offset and keeps
		/// the rectangle centred.
		/// </summary>
		public int InWidth {get => Width - BsItMenu.Wgap*2;}
		public int InHeight {get => Height - BsItMenu.Hgap*2;}

		// オブジェクト描画
		public override void Draw(Graphics grap)
		{
			// オブジェクトの枠を描く
			DrawFrame(grap);

			Pen pen = new Pen(Brushes.Black ,1);	// 枠の色

			// 図形枠組みの描画
			CFD.DrawObject(
				pen, grap, new Rectangle(InLeft, InTop, InWidth, InHeight), Brushes.Black, GLN.Segment );

			// 終了処理
			pen.Dispose();
		}
	}
}
