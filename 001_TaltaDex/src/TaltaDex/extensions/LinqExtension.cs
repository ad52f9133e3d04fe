/*
 * Extension that drops every item whose key repeats the key of an earlier item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaltaDex.extensions
{
    public static class LinqExtension
    {
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>
    (this IEnumerable<TSource> source, Func<TSource, TKey>
    keySelector)
        {
          // GroupBy keeps first-seen order, so the first item seen for each key is the one kept.
          return source.GroupBy (keySelector).Select (y => y.First ());
        }
    }
}
