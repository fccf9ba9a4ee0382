// Stand-in for the Converter class of a separate utility library that no registry serves.
// It holds only the member that this library calls, written from its callers.
using System;

namespace tutilities
{
    /// <summary>
    /// String conversions for values read from the modules database.
    /// </summary>
    public class Converter
    {
        /// <summary>
        /// Returns the value without a leading "0x" or "0X"; a value without the prefix comes back
        /// unchanged.
        /// </summary>
        public static string Remove0x(string value)
        {
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return value.Substring(2);
            }
            return value;
        }
    }
}
