using System;

namespace TaltaDex
{
	/// <summary>
	/// An event category (table com_partner_event_category_name).
	/// </summary>
	public class Com_partner_event_category_name : SKBeanBase
	{
		public int id;
		public String title;
	}
}
