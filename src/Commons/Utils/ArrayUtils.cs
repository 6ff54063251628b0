/*
 * Join concatenates arrays: it allocates a new array holding the elements of arr followed by those
 * of x, and leaves both inputs unchanged.
 */
using System;

namespace magazyn.Commons.Utils
{
    class ArrayUtils
    {
        public static T[] Join<T>(T[] arr, params T[] x)
        {
            T[] ret = new T[arr.Length + x.Length];
            arr.CopyTo(ret, 0);
            x.CopyTo(ret, arr.Length);
            return ret;
        }
    }
}
