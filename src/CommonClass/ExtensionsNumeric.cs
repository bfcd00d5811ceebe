using System;

namespace CommonClass
{
    public static class ExtensionsNumeric
    {
        /// <summary>
        /// 切り捨てた整数 (2.5 gives 2, -2.5 gives -3)
        /// </summary>
        public static int Floor(this float num)
        {
            return (int)Math.Floor(num);
        }

        /// <summary>
        /// 切り上げた整数 (2.5 gives 3, -2.5 gives -2)
        /// </summary>
        public static int Ceiling(this float num)
        {
            return (int)Math.Ceiling(num);
        }
    }
}
