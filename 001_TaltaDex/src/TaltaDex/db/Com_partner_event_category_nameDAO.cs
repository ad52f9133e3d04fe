/*
 * Loads every event category, unfiltered and ordered by id, through SKBeanBase.select.
 */
using System;
using System.Collections.Generic;

namespace TaltaDex
{
	/// <summary>
	/// Queries of com_partner_event_category_name.
	/// </summary>
	public static class Com_partner_event_category_nameDAO
	{
		public static List<Com_partner_event_category_name> getList(SKDBManagerBase mgr)
		{
			return SKBeanBase.select<Com_partner_event_category_name>(mgr, "ORDER BY id");
		}
	}
}
