using System;

namespace TaltaDex
{
	/// <summary>
	/// A section of the home grid (table com_partner_shop_category_name).
	/// </summary>
	public class Com_partner_shop_category_name : SKBeanBase
	{
		public int id;
		public String title;
	}
}
