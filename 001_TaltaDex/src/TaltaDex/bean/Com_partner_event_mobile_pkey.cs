using System;

namespace TaltaDex
{
	/// <summary>
	/// Primary key of com_partner_event_mobile.
	/// </summary>
	public class Com_partner_event_mobile_pkey : SKPKeyBase
	{
		public int id { get; set; }

		public Com_partner_event_mobile_pkey(int id)
		{
			this.id = id;
		}
	}
}
