/*
 * Treats null, and any object whose text is null or empty, as empty.
 */
namespace CommonClass
{
    public static class ExtensionsObject
    {
        /// <summary>
        /// Nullあるいは文字列にして空文字はTrue (DBNull.Value is empty too)
        /// </summary>
        public static bool isNull(this object obj)
        {
            // An object whose ToString gives an empty string counts as null, just like null
            // itself.
            return string.IsNullOrEmpty(obj?.ToString());
        }

        public static bool isNotNull(this object obj)
        {
            return !obj.isNull();
        }

        public static bool IsNull(this object obj)
        {
            return obj.isNull();
        }
    }
}
