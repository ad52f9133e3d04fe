using System;
using System.Collections.Generic;

namespace TaltaDex
{
	/// <summary>
	/// The database managers of the app by name ("CMS"); replacing one closes the old one.
	/// </summary>
	public class DBManagerSingleton
	{
		public static DBManagerSingleton Instance { get; } = new DBManagerSingleton();

		readonly Dictionary<String, SKDBManagerBase> managers = new Dictionary<String, SKDBManagerBase>();

		public SKDBManagerBase getDbManager(String key)
		{
			lock (managers)
			{
				SKDBManagerBase mgr;
				managers.TryGetValue(key, out mgr);
				return mgr;
			}
		}

		public void setDbManager(String key, SKDBManagerBase mgr)
		{
			SKDBManagerBase old;
			lock (managers)
			{
				managers.TryGetValue(key, out old);
				managers[key] = mgr;
			}
			if (old != null && old != mgr)
				old.close();
		}
	}
}
