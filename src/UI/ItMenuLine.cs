using System;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NetworkDesignAutomation.UI
{
	// 線オブジェクト
	public class ItMenuLine : BsItMenu
	{
		/// <summary>
		/// Sits one Width plus Ngap to the right of MenuCanvasLeft, past the column where the box
		/// and segment entries start.
		/// </summary>
		public override int Left
			=> MenuCanvasLeft + Width + Ngap;                // オブジェクトの左端位置 [pixel] ＊オーバーライド＊

        /// <summary>
        /// Reading always gives an empty string; the value is kept only as LineType1 and LineType2.
        /// </summary>
        public string LineType								// 回線種太郎(、区切りで2つ分)
		{
			get { return ""; }
			set { SetLineType(value); }
		}
		public string LineType1 { get; set; }				// 回線種太郎-1(ex.[10GE光], [ＶＰＮ])
		public string LineType2 { get; set; }				// 回線種太郎-2(ex.[日本], [日本-国内])

		// LineStyle
		public DashStyle LIneStyle 
			=> cfg.GetStyle(LineType1, LineType2,Speed);	// 線の種類

		public string Speed { get; set; }					// 回線速度

		// isStak
		public bool IsStak
			=>cfg.GetIsStack(LineType1, LineType2, Speed);	// 凡例線の左2本化(true = 2本化)

		// Color & Weight
		public Brush LineColor
			=>new SolidBrush(cfg.GetLineColor(LineType1, LineType2, Speed));// 線の色
		public int Weight => cfg.GetLineWeight(LineType1, LineType2, Speed);// 線の太さ

		// 回線種太郎(、区切りで2つ分) ＊オーバーライド＊
		public override string OutText
			=> CommonClass.CCF.GetLineType(LineType1,LineType2,Speed); 
		
		// オブジェクト描画
		public override void Draw(Graphics grap)
		{
			if (grap == null) { throw new ArgumentNullException(); }

			DrawFrame(grap);		// オブジェクトの枠を描く

			// 線描画関連
			Pen pen = new Pen(LineColor, this.Weight);  // 線の色と太さ
			pen.DashStyle = this.LIneStyle;             // 線の種類

            // 線を描く
            grap.DrawLine(pen, BeginX, BeginY, EndX, EndY);

            // 終了処理
            pen.Dispose();
		}

		private void SetLineType(string value)
		{
			// When value.Null() holds, the earlier LineType1 and LineType2 are kept.
			if (value.Null()) { return; }

            (string _LineType1, string _LineType2) = CCF.GetDividedLineType(value);
            LineType1 = _LineType1;
            LineType2 = _LineType2;
        }

		/// <summary>
		/// Horizontal line through the vertical middle, inset by Wgap at both ends; e.g. Top 10,
		/// Height 21 gives Y = 20 by integer division.
		/// </summary>
		private int BeginX {get => Left + BsItMenu.Wgap;}		// オブジェクトの始点 X 基点
		private int BeginY {get => Top + Height/2 ;}			// オブジェクトの始点 Y 基点
		private int EndX {get => Right  - BsItMenu.Wgap;}		// オブジェクトの終点 X 基点
		private int EndY {get => Top + Height/2 ;}				// オブジェクトの終点 Y 基点
	}
}
