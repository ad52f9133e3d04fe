/*
 * Describes a font as a typeface, style, size and size unit, and applies it to text views. Custom
 * typefaces are loaded from assets under fontsDir and kept in a static cache shared by all
 * instances, so each file name is loaded successfully at most once per process.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Widget;

namespace SymeNia
{
	public class SKDroidFont
	{
		public float size { get; set; }
		public Typeface face { get; set; }
		public TypefaceStyle style { get; set; }
		public  Android.Util.ComplexUnitType unitType { get; set; } = Android.Util.ComplexUnitType.Dip;
		static public string fontsDir { get; set; } = "Fonts/";

		static  protected Dictionary<string, Typeface> _typeFaceCache = new Dictionary<string, Typeface>();

		/// <summary>
		/// Write-only: a cache hit reuses the typeface, a failed asset load is logged and leaves
		/// face unchanged, and null is ignored.
		/// </summary>
		public string font { 
			set{
				if (value != null) {
					if (_typeFaceCache.ContainsKey (value)) {
						face = _typeFaceCache [value];
						return;
					}
					try{
						face = Typeface.CreateFromAsset (Android.App.Application.Context.Assets, fontsDir + value);

						if (face != null) {
							_typeFaceCache [value] = face;
						}

					}catch(Exception ex){ TaltaDex.SKLog.log (ex); }
				}
			}
		}
		public SKDroidFont(string fontFile,float size){
			this.font = fontFile;
			this.size = size;
		}
		static public SKDroidFont FromFile(string fontFile,float size){
			return new SKDroidFont (fontFile,size);
		}
		public SKDroidFont(float size,bool bold,bool italic){
			this.face = Typeface.SansSerif;
			this.size = size;
			this.style = TypefaceStyle.Normal;

			if (bold) {
				this.style = TypefaceStyle.Bold;
			}
			if (italic) {
				// Bold and italic together give BoldItalic.
				this.style |= TypefaceStyle.Italic; 
			}
		}
		static public SKDroidFont SystemFont(float size,bool bold,bool italic = false){
			return new SKDroidFont (size, bold, italic);
		}
		/// <summary>
		/// A null face or a size of 0 or less leaves that attribute of the view untouched; returns
		/// true whenever the view is non-null.
		/// </summary>
		public bool applyToTextView(TextView tv){
			if (tv != null) {
				if (face != null) {
					tv.SetTypeface (face, style);
				}
				if (size > 0) {
					tv.SetTextSize (unitType,size);
				}

				return true;
			}
			return false;
		}
	}
}
