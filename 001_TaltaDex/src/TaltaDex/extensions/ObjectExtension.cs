/*
 * Type checks and equality comparison for boxed values.
 */
using System;

namespace TaltaDex.extensions
{
    internal static class ObjectExtension
    {
        /// <summary>
        /// True only for the eleven built-in numeric types listed. Null and char give false.
        /// </summary>
        public static bool IsNumber(this object value)
        {
            return value is sbyte
                || value is byte
                || value is short
                || value is ushort
                || value is int
                || value is uint
                || value is long
                || value is ulong
                || value is float
                || value is double
                || value is decimal;
        }

        /// <summary>
        /// Equality here means valueX's IComparable.CompareTo returns 0. A type mismatch, such as
        /// int 1 against long 1, makes CompareTo throw, which is logged and returns false. A null
        /// or non-comparable valueX also returns false.
        /// </summary>
        public static bool CompareObjects(this object valueX, object valueY)
        {
            try
            {
                if (valueX is IComparable)
                {
                    return ((IComparable)valueX).CompareTo((IComparable)valueY) == 0;
                }
                SKLog.debug("Object " + (valueX != null ? valueX.ToString() : null) + " is not comparable");
            }
            catch (Exception e)
            {
                SKLog.error(e);
            }

            return false;
        }
    }
}
