/*
 * Reduces a type to the element type it wraps. Nullable<T> gives T, other generic types give their
 * first type argument (for example List<int> gives int), and non-generic types are returned
 * unchanged.
 */
using System;

namespace NetworkDesignAutomation.Extentions
{
    public static class ExType
    {

        public static Type GetGenericType(this Type value)
        {
            Type Genetype = value;
            if (Genetype.IsGenericType)
            {
                if (Genetype.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    Genetype = Nullable.GetUnderlyingType(value);
                }
                else
                {
                    // For a type with several type arguments, such as Dictionary<K,V>, only K is
                    // returned.
                    Genetype = Genetype.GetGenericArguments()[0];
                }
            }
            return Genetype;
        }
    }
}
