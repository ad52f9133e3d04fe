// Stand-in for Mono.Android's Android.Graphics: colours, a size-only Bitmap model (decoding reads PNG/JPEG/GIF headers),
// plain Canvas/Paint/Matrix/Rect, Typeface. Nothing is drawn; bitmaps keep a name (resource or file) for the screen dump.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Host;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;
		public Color (int argb) { this.argb = argb; }
		public Color (int r, int g, int b) : this (unchecked((int)0xFF000000) | r << 16 | g << 8 | b) { }
		public byte A => (byte)(argb >> 24);
		public byte R => (byte)(argb >> 16);
		public byte G => (byte)(argb >> 8);
		public byte B => (byte)argb;
		public int ToArgb () => argb;
		public static Color Black => new Color (unchecked((int)0xFF000000));
		public static Color White => new Color (-1);
		public static Color Red => new Color (unchecked((int)0xFFFF0000));
		public static Color Transparent => new Color (0);
		public static explicit operator int (Color c) => c.argb;
		public static bool operator == (Color a, Color b) => a.argb == b.argb;
		public static bool operator != (Color a, Color b) => a.argb != b.argb;
		public override bool Equals (object o) => o is Color c && c.argb == argb;
		public override int GetHashCode () => argb;
		public override string ToString () => "#" + ((uint)argb).ToString ("X8");

		// "#RRGGBB", "#AARRGGBB" or a colour name; throws like Android on anything else.
		public static Color ParseColor (string s)
		{
			if (s != null && s.StartsWith ("#") && (s.Length == 7 || s.Length == 9)) {
				uint v = Convert.ToUInt32 (s.Substring (1), 16);
				return new Color (unchecked((int)(s.Length == 7 ? v | 0xFF000000 : v)));
			}
			// Only these four names are known here; Android also accepts others such as "blue",
			// "green" and "gray", which throw in this stub.
			switch (s?.ToLowerInvariant ()) {
			case "black": return Black;
			case "white": return White;
			case "red": return Red;
			case "transparent": return Transparent;
			}
			throw new ArgumentException ("Unknown color");
		}
	}

	public sealed class Bitmap : Java.Lang.Object
	{
		public sealed class Config : Java.Lang.Object
		{
			public static Config Argb8888 { get; } = new Config ();
		}

		internal string Name;
		public int Width { get; }
		public int Height { get; }
		internal Bitmap (int w, int h, string name) { Width = w; Height = h; Name = name; }

		public static Bitmap CreateBitmap (int width, int height, Config config) => new Bitmap (width, height, null);
		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			if (src == null) throw new NullReferenceException ();
			return new Bitmap (dstWidth, dstHeight, src.Name);
		}
		public static Bitmap CreateBitmap (Bitmap src, int x, int y, int width, int height, Matrix m, bool filter)
		{
			// Only a rotation by an odd multiple of 90 degrees swaps width and height here;
			// Android applies the whole matrix to the source rectangle, so a scale or other angle
			// also changes the size.
			bool turn = m != null && Math.Abs (m.rotation % 180) == 90;
			return new Bitmap (turn ? height : width, turn ? width : height, src.Name);
		}
	}

	public class BitmapFactory : Java.Lang.Object
	{
		public class Options : Java.Lang.Object
		{
			public bool InInputShareable { get; set; }
			public bool InPurgeable { get; set; }
			public int InSampleSize { get; set; }
		}

		public static Bitmap DecodeFile (string pathName, Options opts)
		{
			try {
				using (var s = File.OpenRead (pathName))
					return Decode (s, opts, Path.GetFileName (pathName));
			} catch (Exception) {
				return null;
			}
		}

		public static Bitmap DecodeStream (Stream stream, Rect outPadding, Options opts)
		{
			try { return Decode (stream, opts, null); } catch (Exception) { return null; }
		}

		public static Bitmap DecodeFileDescriptor (Java.IO.FileDescriptor fd, Rect outPadding, Options opts) => DecodeFile (fd?.Path, opts);

		public static Task<Bitmap> DecodeFileDescriptorAsync (Java.IO.FileDescriptor fd, Rect outPadding, Options opts) => Task.Run (() => DecodeFileDescriptor (fd, outPadding, opts));

		// Resources are the app's drawables (placeholders): a bitmap named after the resource, null for an unknown id.
		public static Bitmap DecodeResource (Resources res, int id, Options opts)
		{
			string name = ResourceTable.Name (id);
			if (name == null) return null;
			string path = ResourceTable.FilePath (id);
			var b = path != null && File.Exists (path) ? DecodeFile (path, opts) : null;
			return new Bitmap (b?.Width ?? 1, b?.Height ?? 1, name);
		}

		// Reads the size from a PNG, GIF or JPEG header; anything else is not an image (null).
		static Bitmap Decode (Stream s, Options opts, string name)
		{
			var r = new BinaryReader (s);
			byte [] h = r.ReadBytes (26);
			int w = 0, ht = 0;
			if (h.Length >= 24 && h [0] == 0x89 && h [1] == (byte)'P') {
				w = h [16] << 24 | h [17] << 16 | h [18] << 8 | h [19];
				ht = h [20] << 24 | h [21] << 16 | h [22] << 8 | h [23];
			} else if (h.Length >= 10 && h [0] == (byte)'G' && h [1] == (byte)'I') {
				w = h [6] | h [7] << 8; ht = h [8] | h [9] << 8;
			} else if (h.Length >= 4 && h [0] == 0xFF && h [1] == 0xD8) {
				var ms = new MemoryStream ();
				ms.Write (h, 0, h.Length);
				s.CopyTo (ms);
				byte [] d = ms.ToArray ();
				for (int i = 2; i + 9 < d.Length;) {
					if (d [i] != 0xFF) return null;
					int m = d [i + 1], len = d [i + 2] << 8 | d [i + 3];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) {
						ht = d [i + 5] << 8 | d [i + 6]; w = d [i + 7] << 8 | d [i + 8];
						break;
					}
					i += 2 + len;
				}
			}
			if (w <= 0 || ht <= 0) return null;
			// Any sample size divides the size directly here, so 3 turns 300 px into 100; Android
			// rounds it down to a power of two, so 3 acts as 2 and gives 150.
			int k = Math.Max (1, opts?.InSampleSize ?? 1);
			return new Bitmap (Math.Max (1, w / k), Math.Max (1, ht / k), name);
		}
	}

	public class Matrix : Java.Lang.Object
	{
		internal float rotation;
		/// <summary>
		/// Only the angle is summed here; Android concatenates a rotation onto the matrix's full
		/// transform.
		/// </summary>
		public bool PostRotate (float degrees) { rotation += degrees; return true; }
	}

	public class Xfermode : Java.Lang.Object { }

	public class PorterDuff : Java.Lang.Object
	{
		public sealed class Mode : Java.Lang.Object
		{
			public static Mode SrcAtop { get; } = new Mode ();
			public static Mode SrcIn { get; } = new Mode ();
		}
	}

	public class PorterDuffXfermode : Xfermode
	{
		/// <summary>
		/// The mode is ignored in this stub, unlike Android, where it sets how the paint blends.
		/// </summary>
		public PorterDuffXfermode (PorterDuff.Mode mode) { }
	}

	public class Paint : Java.Lang.Object
	{
		public bool AntiAlias { get; set; }
		public Color Color { get; set; }
		public Xfermode SetXfermode (Xfermode xfermode) => xfermode;
	}

	public class Canvas : Java.Lang.Object
	{
		public Canvas (Bitmap bitmap) { }
		public void DrawARGB (int a, int r, int g, int b) { }
		public void DrawBitmap (Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
		public void DrawRect (float left, float top, float right, float bottom, Paint paint) { }
		public void DrawRoundRect (RectF rect, float rx, float ry, Paint paint) { }
	}

	public class Point : Java.Lang.Object
	{
		public int X { get; set; }
		public int Y { get; set; }
	}

	public sealed class Rect : Java.Lang.Object
	{
		public Rect () { }
		public Rect (int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public bool Contains (int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
	}

	public class RectF : Java.Lang.Object
	{
		public RectF (Rect r) { Left = r.Left; Top = r.Top; Right = r.Right; Bottom = r.Bottom; }
		public float Left, Top, Right, Bottom;
	}

	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	public class Typeface : Java.Lang.Object
	{
		internal string Name;
		Typeface (string name) { Name = name; }
		public static Typeface DefaultBold { get; } = new Typeface ("bold");
		public static Typeface SansSerif { get; } = new Typeface ("sans-serif");
		// A missing asset throws, as on Android ("Font asset not found").
		public static Typeface CreateFromAsset (AssetManager mgr, string path) { mgr.Open (path).Dispose (); return new Typeface (path); }
	}
}

namespace Android.Graphics.Pdf
{
	public class PdfDocument : Java.Lang.Object { }
}
