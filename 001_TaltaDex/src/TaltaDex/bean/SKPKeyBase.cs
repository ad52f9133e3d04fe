using System;
using System.Globalization;

namespace TaltaDex
{
	/// <summary>
	/// Base of the primary keys: the key's public members give the filter; the table is the class name without "_pkey" unless set.
	/// </summary>
	public class SKPKeyBase : SKPkeyInterface
	{
		String tableName;

		public SKPKeyBase()
		{
		}

		public void copyValue(SKPkeyInterface copy)
		{
			SKBeanBase.copyMembers(copy, this);
		}

		public String getTableName()
		{
			string name = GetType().Name.ToLower();
			return tableName ?? (name.EndsWith("_pkey") ? name.Substring(0, name.Length - 5) : name);
		}

		public void setTableName(String tName)
		{
			tableName = tName;
		}

		// e.g. "id = '12'"; quotes in values are doubled.
		public String getPkeyFilter()
		{
			return String.Join(" AND ", SKBeanBase.members(GetType()).ConvertAll(m =>
				m.Name + " = '" + Convert.ToString(SKBeanBase.get(m, this), CultureInfo.InvariantCulture).Replace("'", "''") + "'"));
		}
	}
}
