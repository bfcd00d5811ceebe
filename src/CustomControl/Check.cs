using System;

namespace NetworkDesignAutomation.CustomControl
{
    /// <summary>
    /// Argument guards.
    /// </summary>
    public static class Check
    {
        /// <summary>
        /// Throws ArgumentNullException when the argument is null.
        /// </summary>
        public static void Null(object argument)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(nameof(argument));
            }
        }
    }
}
