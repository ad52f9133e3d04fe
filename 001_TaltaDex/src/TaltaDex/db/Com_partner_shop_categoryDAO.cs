using System;
using System.Collections.Generic;

namespace TaltaDex
{
	/// <summary>
	/// Queries of com_partner_shop_category: the sub-categories of a section, in table order.
	/// </summary>
	public static class Com_partner_shop_categoryDAO
	{
		public static List<Com_partner_shop_category> getList_categoryid(SKDBManagerBase mgr, String categoryId)
		{
			return SKBeanBase.select<Com_partner_shop_category>(mgr, "WHERE category_id = ? ORDER BY rowid", categoryId);
		}

		// The banner of the home screen shows the sub-categories of its own section.
		public static List<Com_partner_shop_category> getList_categoryid_banner(SKDBManagerBase mgr, String categoryId)
		{
			return getList_categoryid(mgr, categoryId);
		}
	}
}
