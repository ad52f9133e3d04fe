using System;
using System.Collections.Generic;

namespace TaltaDex
{
	/// <summary>
	/// Queries of com_partner_shop_category_name, in id order (the home grid pairs positions with fixed pictures).
	/// </summary>
	public static class Com_partner_shop_category_nameDAO
	{
		public static List<Com_partner_shop_category_name> getList(SKDBManagerBase mgr)
		{
			return SKBeanBase.select<Com_partner_shop_category_name>(mgr, "ORDER BY id");
		}

		public static List<Com_partner_shop_category_name> getList_id(SKDBManagerBase mgr, int id)
		{
			return SKBeanBase.select<Com_partner_shop_category_name>(mgr, "WHERE id = ?", id);
		}
	}
}
