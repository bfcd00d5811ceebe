/*
 * Holds four integer values, top, bottom, left and right, which the second constructor takes in
 * that order; otherwise all four are 0.
 */
namespace NetworkDesignAutomation.Common
{
    public class P4
    {
        public int top;
        public int bottom;
        public int left;
        public int right;

        public P4() { }
        public P4(int top,int bottom,int left,int right)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }
    }
    
}
