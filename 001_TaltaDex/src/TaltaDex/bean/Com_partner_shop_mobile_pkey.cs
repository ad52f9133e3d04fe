using System;

namespace TaltaDex
{
	/// <summary>
	/// Primary key of com_partner_shop_mobile.
	/// </summary>
	public class Com_partner_shop_mobile_pkey : SKPKeyBase
	{
		public String id { get; set; }

		public Com_partner_shop_mobile_pkey(String id)
		{
			this.id = id;
		}
	}
}
