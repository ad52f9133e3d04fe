/*
 * Reorders items to follow a sequence of keys, using a LINQ join on the result of matchFunc.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaltaDex.extensions
{
    public static class CollectionExtension
    {
        /// <summary>
        /// Output follows the order of sortKeys. Items with no matching key are dropped, and a
        /// repeated key or a key matching several items yields each match.
        /// </summary>
        public static IEnumerable<TResult> SortBy<TResult, TKey>(this IEnumerable<TResult> itemsToSort, IEnumerable<TKey> sortKeys, Func<TResult, TKey> matchFunc) {
        	return 
        		from key in sortKeys
        		join item in itemsToSort on key equals matchFunc(item)
        		select item;	        		        		
        }
    }
}
