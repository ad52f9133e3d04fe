/*
 * Maps rows and other objects onto a bean's public members by reflection. members picks the
 * writable public instance fields and read-write, non-indexed properties; setFields matches each
 * result column to one of them by name and converts its value; select runs a SELECT on the table
 * from getTableName and fills one new bean per row; copyMembers copies same-named members between
 * two objects. The edit flag only records whether the bean counts as an edit or an insert.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace TaltaDex
{
	/// <summary>
	/// Base of the table beans: a row goes into the public fields and properties named like its columns.
	/// A NULL reads as "" for text, null for nullable types (dates) and 0 otherwise.
	/// </summary>
	public abstract class SKBeanBase : SKBeanInterface
	{
		/// <summary>
		/// False by default, so a new bean reports isInsert until setEdit(true).
		/// </summary>
		bool edit;

		public virtual String getTableName()
		{
			// e.g. Com_partner_shop_mobile gives "com_partner_shop_mobile"; subclasses may
			// override this.
			return GetType().Name.ToLower();
		}

		public void setEdit(Boolean edit)
		{
			this.edit = edit;
		}

		public Boolean isEdit()
		{
			return edit;
		}

		public Boolean isInsert()
		{
			return !edit;
		}

		public void copyValue(SKBeanInterface copy)
		{
			copyMembers(copy, this);
		}

		public String getXmlSerialization()
		{
			StringWriter sw = new StringWriter();
			new XmlSerializer(GetType()).Serialize(sw, this);
			return sw.ToString();
		}

		public void setFields(DbDataReader rs)
		{
			List<MemberInfo> ms = members(GetType());
			for (int i = 0; i < rs.FieldCount; i++)
			{
				// The name match is exact and case-sensitive; columns with no matching member are
				// skipped.
				MemberInfo m = ms.Find(x => x.Name == rs.GetName(i));
				if (m == null)
					continue;
				// u is the type inside a Nullable, so a DateTime? column converts to DateTime
				// before it is stored.
				Type t = typeOf(m), u = Nullable.GetUnderlyingType(t) ?? t;
				object v = rs.IsDBNull(i) ? null : rs.GetValue(i);
				if (v != null)
					set(m, this, Convert.ChangeType(v, u, CultureInfo.InvariantCulture));
				else
					set(m, this, t == typeof(string) ? "" : u == t && t.IsValueType ? Activator.CreateInstance(t) : null);
			}
		}

		// The rows of T's table that match filter (SQL after the table name, ? bound to args); no manager gives an empty list.
		internal static List<T> select<T>(SKDBManagerBase mgr, string filter, params object[] args) where T : SKBeanBase, new()
		{
			List<T> list = new List<T>();
			if (mgr != null)
				mgr.executeQuery("SELECT * FROM " + new T().getTableName() + " " + filter, rs =>
				{
					while (rs.Read())
					{
						T bean = new T();
						bean.setFields(rs);
						list.Add(bean);
					}
				}, args);
			return list;
		}

		internal static List<MemberInfo> members(Type t)
		{
			// Readonly fields and indexers are left out because set could not write them.
			return new List<MemberInfo>(t.GetMembers(BindingFlags.Public | BindingFlags.Instance)).FindAll(m =>
				m is FieldInfo f && !f.IsInitOnly || m is PropertyInfo p && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
		}

		internal static Type typeOf(MemberInfo m)
		{
			return m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
		}

		internal static object get(MemberInfo m, object o)
		{
			return m is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)m).GetValue(o, null);
		}

		internal static void set(MemberInfo m, object o, object v)
		{
			if (m is FieldInfo f)
				f.SetValue(o, v);
			else
				((PropertyInfo)m).SetValue(o, v, null);
		}

		internal static void copyMembers(object from, object to)
		{
			List<MemberInfo> src = members(from.GetType());
			foreach (MemberInfo m in members(to.GetType()))
			{
				// Members that only the target has keep their current value.
				MemberInfo s = src.Find(x => x.Name == m.Name);
				if (s != null)
					set(m, to, get(s, from));
			}
		}
	}
}
