// Stands in for Mono.Android's Android.Database.DataSetObserver (adapters call it when their data changes).
namespace Android.Database
{
	public abstract class DataSetObserver : Java.Lang.Object
	{
		public virtual void OnChanged () { }
		public virtual void OnInvalidated () { }
	}
}
