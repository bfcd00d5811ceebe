/*
 * Maps a picture box's pixel space onto a square grid of cells for the diagram outline. Grid holds
 * cell coordinates and Pixel holds pixel coordinates. CellBoard converts between them using the
 * box size, the cell count Size and the view scale in UI.SVM.Scale. Pict must be set before W, H
 * or any conversion is used.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Topology;
using Excel = Microsoft.Office.Interop.Excel;

namespace NetworkDesignAutomation.Outline
{
    internal static class SV
    {
        public static int ObjWidth = 80;
        public static int OjbHeight = 60;

        public static int ObjSmallWidth = 25;
        public static int OjbSmallHeight = 20;

        public static string OBJ = "OBJ";
        public static string Line = "LINE";
    }

    public class Grid
    {
        public float gX { get; set; }
        public float gY { get; set; }

        public Grid() { }
        public Grid(float ExecX, float ExecY) { gX = ExecX; gY = ExecY; }
    }

    public class Pixel
    {
        public int pX { get; set; }
        public int pY { get; set; }

        public Pixel() { }
        public Pixel(int px, int py) { pX = px; pY = py; }
    }

    public static class CellBoard
    {
        private static int _Size = 0;
        public static int INI_SIZE => 5;
        public static double ScaleRate => GetScaleRate();
        public static int Size { get => GetSize(); set => _Size = value; }
        public static int ScaleSize => GetScaleSize();
        public static PictureBox Pict { get; set; }
        public static int W { get => (int)(Pict.Width * ScaleRate); }
        public static int H { get => (int)(Pict.Height * ScaleRate); }
        /// <summary>
        /// Integer arithmetic, evaluated left to right. The 540 and 720 divisors are split by
        /// INI_SIZE into per-cell base units.
        /// </summary>
        public static int ObjH { get => DataBase.SVD.INI_OBJ_HEIGHT * H / Size / (540 / INI_SIZE); }
        public static int ObjW { get => DataBase.SVD.INI_OBJ_WIDTH * W / Size / (720 / INI_SIZE); }

        public static Pixel GetPixel(Grid grid) => new Pixel((int)(grid.gX * (W / Size)), (int)(grid.gY * (H / Size)));
        /// <summary>
        /// Snaps a pixel to the nearest candidate. Index 0 is the edge at 0, indices 1 to Size are
        /// the cell centres, and the last index is the far edge. With W = 500 and Size = 5, the
        /// centres are 50, 150, …, 450, so pX = 160 gives index 2. On ties the lower index wins.
        /// </summary>
        public static Grid GetGrid(Pixel pixel)
        {
            var xlist = new System.Collections.Generic.List<int> { };
            var ylist = new System.Collections.Generic.List<int> { };
            var JisGrid = new Grid();
            xlist.Add(System.Math.Abs(pixel.pX));
            ylist.Add(System.Math.Abs(pixel.pY));

            for (int i = 1; i <= Size; i++)
            {
                xlist.Add(System.Math.Abs(pixel.pX - (W / Size * i - W / Size / 2)));
                ylist.Add(System.Math.Abs(pixel.pY - (H / Size * i - H / Size / 2)));
            }
            xlist.Add(System.Math.Abs(pixel.pX - W));
            ylist.Add(System.Math.Abs(pixel.pY - H));
            JisGrid.gX = xlist.FindIndex(c => c == xlist.Min());
            JisGrid.gY = ylist.FindIndex(c => c == ylist.Min());
            return JisGrid;
        }

        /// <summary>
        /// Returns a unit step along the axis with the larger difference, pointing from the pixel
        /// toward the grid cell. A tie chooses the X axis.
        /// </summary>
        public static Grid GetDirection(Pixel pixel, Grid grid)
        {
            var diffPixelX = GetPixel(grid).pX - pixel.pX;
            var diffPixelY = GetPixel(grid).pY - pixel.pY;

            if (System.Math.Abs(diffPixelX) < System.Math.Abs(diffPixelY))
            {
                if (diffPixelY > 0) { return new Grid(0, 1); }
                else { return new Grid(0, -1); }
            }
            else
            {
                if (diffPixelX > 0) { return new Grid(1, 0); }
                else { return new Grid(-1, 0); }
            }
        }
        public static Grid GetDiffGrid(Grid grid1, Grid grid2)
        {
            var x = grid2.gX - grid1.gX;
            var y = grid2.gY - grid1.gY;
            return new Grid(x, y);
        }

        public static void Initialize()
        {
            _Size = INI_SIZE;
        }
        /// <summary>
        /// Every scale at or below 10 adds two cells per step. Scale 8 with no stored size gives 5
        /// + 2 * 2 = 9.
        /// </summary>
        private static int GetSize()
        {
            if (_Size == 0)
            {
                return INI_SIZE + ScaleSize * 2;
            }
            return _Size + ScaleSize * 2;
        }
        private static int GetScaleSize()
        {
            if (UI.SVM.Scale > 10) { return 0; }
            return 10 - UI.SVM.Scale;
        }
        /// <summary>
        /// Above scale 10 the cell count stays fixed and the board is enlarged instead. Size 5 at
        /// scale 12 gives (5 + 2) / 5 = 1.4.
        /// </summary>
        private static double GetScaleRate()
        {
            if (UI.SVM.Scale <= 10) { return 1; }
            return (Size + UI.SVM.Scale - 10) / (double)Size;
        }
    }
}
