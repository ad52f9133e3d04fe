using System;

namespace TaltaDex
{
	/// <summary>
	/// A sub-category of a section (table com_partner_shop_category); category_id is the section's id.
	/// </summary>
	public class Com_partner_shop_category : SKBeanBase
	{
		public String id;
		public int category_id;
		public String title, image;
	}
}
