// Stands in for Mono.Android's Android.Media.ExifInterface: the device's pictures carry no orientation tag.
namespace Android.Media
{
	public enum Orientation { Normal = 1, Rotate180 = 3, Rotate90 = 6, Rotate270 = 8 }

	public class ExifInterface : Java.Lang.Object
	{
		public const string TagOrientation = "Orientation";
		public ExifInterface (string filename) { }
		public int GetAttributeInt (string tag, int defaultValue) => defaultValue;
	}
}
