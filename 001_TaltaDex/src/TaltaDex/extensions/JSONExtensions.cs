/*
 * Two extension checks on Json.NET tokens: whether a token is empty, and whether it is a
 * container.
 */
using System;
using Newtonsoft.Json.Linq;

namespace TaltaDex.extensions
{
	public static class JsonExtensions
	{
		/// <summary>
		/// Empty means a null reference, JSON null, an empty string, or an array or object with no
		/// children. The values 0 and false are not empty.
		/// </summary>
		public static bool IsNullOrEmpty(this JToken token)
		{
			return (token == null) ||
				   (token.Type == JTokenType.Array && !token.HasValues)
				   || (token.Type == JTokenType.Object && !token.HasValues) || (token.Type == JTokenType.String && token.ToString() == String.Empty) || token.Type == JTokenType.Null;
		}

		public static bool IsObject(this JToken token)
		{
			return token != null && (token.Type == JTokenType.Object || token.Type == JTokenType.Array);
		}
	}
}
