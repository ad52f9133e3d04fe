// Stand-in for Mono.Android's Android.Text (+Style, +Method): a SpannableString keeps its text and spans; nothing is styled.
using System.Collections.Generic;
using Android.Graphics;
using Java.Lang;

namespace Android.Text
{
	public enum SpanTypes { InclusiveExclusive = 17, InclusiveInclusive = 18, ExclusiveExclusive = 33, ExclusiveInclusive = 34 }

	public interface ISpannable : ICharSequence
	{
		void SetSpan (Object what, int start, int end, SpanTypes flags);
	}

	public class SpannableString : Object, ISpannable
	{
		readonly string text;
		internal readonly List<Object> Spans = new List<Object> ();
		public SpannableString (string source) { text = source ?? ""; }
		public int Length () => text.Length;
		public char CharAt (int index) => text [index];
		public ICharSequence SubSequenceFormatted (int start, int end) => new SpannableString (text.Substring (start, end - start));
		/// <summary>
		/// Range and flags are dropped and a repeated span is listed twice; Android stores the
		/// range and moves a span already set.
		/// </summary>
		public void SetSpan (Object what, int start, int end, SpanTypes flags) { Spans.Add (what); }
		public override string ToString () => text;
	}
}

namespace Android.Text.Style
{
	public abstract class CharacterStyle : Java.Lang.Object { }

	public class ForegroundColorSpan : CharacterStyle
	{
		public ForegroundColorSpan (Color color) { ForegroundColor = color.ToArgb (); }
		public int ForegroundColor { get; }
	}
}

namespace Android.Text.Method
{
	public class LinkMovementMethod : Java.Lang.Object { }
}
