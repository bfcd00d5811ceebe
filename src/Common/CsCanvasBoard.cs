/*
 * Maps between grid coordinates and pixel positions on a drawing area whose base size RowW by RowH
 * is multiplied by a scale rate, and derives icon sizes from the same numbers. Size is the grid
 * step count per axis. RowW and RowH start at 0, so SetDefault or a direct assignment must come
 * first, or every derived size is 0.
 */
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetworkDesignAutomation.Common
{
    public class CsCanvasBoard
    {
        public readonly int INI_SIZE = 5;
        private int _Size = 5;

        /// <summary>
        /// 拡大率
        /// </summary>
        public float ScaleRate { get { return GetScaleRate(); } }

        public int Size { get { return _Size; } set { _Size = value; } }
        public int RowW { get; set; }
        public int RowH { get; set; }
        public float W { get { return RowW * ScaleRate; } }
        /// <summary>
        /// The icon sizes below scale with W or H over Size. ObjH is SVD.INI_OBJ_HEIGHT * (H /
        /// Size) / 108, which equals SVD.INI_OBJ_HEIGHT at H 540 and Size 5. ObjWwoRate uses
        /// unscaled RowW and integer division, so it ignores the scale and truncates.
        /// </summary>
        public float H { get { return RowH * ScaleRate; } }

        /// <summary>
        /// 機器のHeight
        /// </summary>
        public float ObjH { get { return (((float)SVD.INI_OBJ_HEIGHT * H) / Size) / (540 / INI_SIZE); } }
        /// <summary>
        /// 機器のWidth
        /// </summary>
        public float ObjW { get { return (((float)SVD.INI_OBJ_WIDTH * W) / Size) / (720 / INI_SIZE); } }
        /// <summary>
        /// ポートアイコンのHeight
        /// </summary>
        public float ObjSH { get { return (((float)SVD.INI_SMALL_OBJ_HEIGHT * H) / Size) / (540 / INI_SIZE); } }
        /// <summary>
        /// ポートアイコンのWidth
        /// </summary>
        public float ObjSW { get { return (((float)SVD.INI_SMALL_OBJ_WIDTH * W) / Size) / (720 / INI_SIZE); } }
        /// <summary>
        /// Objectが何枚横幅ピッタリに収まるか
        /// </summary>
        public int ObjWwoRate { get { return (SVD.INI_OBJ_WIDTH * RowW / Size) / (720 / INI_SIZE); } }

        /// <summary>
        ///ひとつめのタブページの高さ・幅でセットする
        /// </summary>
        public void SetDefault()
        {
            RowW = 720;
            RowH = 540;
            // This also resets SVM.Scale, which is not part of this board, so ScaleRate is 1
            // afterwards.
            UI.SVM.Scale = 100;
        }

        /// <summary>
        /// グリッド単位⇔ピクセル単位　座標変換
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public Pixel GetPixel(Grid grid)
        {
            if(grid == null)
            {
                throw new ArgumentNullException();
            }
            // Each grid step is W / Size pixels and the result is truncated toward zero: W 720,
            // Size 5 and gX 2.5 give 360.
            return new Pixel((int)(grid.gX * (W / Size)), (int)(grid.gY * (H / Size)));
        }
        public Grid GetGrid(Pixel pixel)
        {
            if(pixel == null)
            {
                throw new ArgumentNullException();
            }
            List<float> xlist = new List<float>();
            List<float> ylist = new List<float>();
            Grid grid = new Grid();

            xlist.Add(Math.Abs(pixel.pX));
            ylist.Add(Math.Abs(pixel.pY));
            float rateX = 1;
            float rateY = 1;

            if (cfg.data.IsVirtical) { rateX = 0.5f; } else { rateY = 0.5f; };

            // The candidates are the origin, a point half a step before each multiple of the rate,
            // and the far edge; cfg.data.IsVirtical picks whether X or Y uses half steps. With W
            // 720, Size 5 and rate 1 they are 0, 72, 216, 360, 504, 648 and 720, so results run
            // from 0 to Size + rate.
            for (float gx = rateX; gx <= Size; gx+=rateX)
            {
                xlist.Add(Math.Abs((pixel.pX - ((W / Size) * gx- (W / Size) / 2))));
            }
            for (float gy = rateY; gy <= Size; gy+=rateY)
            {
                ylist.Add(Math.Abs(pixel.pY - ((H / Size) * gy- (H / Size) / 2 )));
            }
            xlist.Add(Math.Abs(pixel.pX - W));
            ylist.Add(Math.Abs(pixel.pY - H));

            // The first minimum wins, so a tie takes the lower coordinate. For example, pX 300 is
            // nearest 360 at index 3, which gives gX 3.
            grid.gX = (xlist.FindIndex(c => c == xlist.Min()))*rateX;
            grid.gY = (ylist.FindIndex(c => c == ylist.Min()))*rateY;

            return grid;
        }
        /// <summary>
        /// ２点Gridのあいだにpixelが入っていたらその向いている方角
        /// </summary>
        /// <param name="pixel"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        public Grid GetDirection(Pixel pixel ,Grid grid)
        {
            if(pixel == null )
            {
                throw new ArgumentNullException();
            }

            // The larger offset picks the axis, and its sign makes the step point from the pixel
            // toward the grid point. A tie, including equal points, takes the X branch and gives
            // (-1, 0).
            int iX = GetPixel(grid).pX - pixel.pX;
            int iY = GetPixel(grid).pY - pixel.pY;

            if(Math.Abs(iX) < Math.Abs(iY))
            {
                if(iY>0)
                {
                    return new Grid(0, +1);
                }else{
                    return new Grid(0, -1);
                }
            }
            else
            {
                if(iX>0)
                {
                    return new Grid(+1, 0);
                }else{
                    return new Grid(-1, 0);
                }
            }
        }

        /// <summary>
        /// The order of checks matters: a fall in gX wins over any gY change, and (-1, 0) covers
        /// both a rise in gX and equal grids. A move along one axis gets a step pointing back
        /// toward beforeGrid, so (3,1) to (1,1) gives (+1, 0).
        /// </summary>
        public Grid GetDirection(Grid beforeGrid ,Grid afterGrid)
        {
            if (beforeGrid == null || afterGrid == null)
            {
                throw new ArgumentNullException();
            }
            else if (beforeGrid.gX > afterGrid.gX) //東西
            {
                return new Grid(+1, 0);
            }
            else if (beforeGrid.gY < afterGrid.gY)//南北
            {
                return new Grid(0, -1);
            }
            else if (afterGrid.gY < beforeGrid.gY)
            {
                return new Grid(0, +1);
            }
            else
            {
                return new Grid(-1, 0);
            }
        }

        public Grid GetDiffGrid(Grid grid1, Grid grid2)
        {
            if(grid1 == null || grid2 == null)
            {
                throw new ArgumentNullException();
            }
            else
            {
                float gx = grid2.gX - grid1.gX;
                float gy = grid2.gY - grid1.gY;

                return new Grid(gx,gy);
            }

        }

        public void Initialize()
        {
            _Size = INI_SIZE;
        }

        /// <summary>
        /// GridのY座標からImageのTopへ変換
        /// </summary>
        /// <param name="y"></param>
        /// <returns></returns>
        public float GetTop(float y)
        {
            // Points are spaced H / (Size + 1) rather than H / Size as in GetPixel, then shifted
            // up by half the icon height. With H 540, Size 5 and y 2 the result is 180 - ObjH / 2.
            return H / (Size + 1) * y - ObjH / 2;
        }
        /// <summary>
        /// GridのX座標	からImageのLeftへ変換
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public float GetLeft(float x)
        {
            return W / (Size + 1) * x - ObjW / 2;
        }

        protected virtual float GetScaleRate()
        {
            if (SVM.IsSIsheet) { return 1f; }
            return SVM.Scale / 100f;
        }

    }

}
