using System;

namespace TaltaDex
{
	/// <summary>
	/// An event (table com_partner_event_mobile): id_gruppo is its group, id_subgruppo its event category.
	/// Of the date columns only the day is used, of the time columns only the time of day. distance is no column.
	/// </summary>
	public class Com_partner_event_mobile : SKBeanBase
	{
		public int id;
		public String id_gruppo, id_subgruppo, title, search_key, address, city, phone, mobile, email, web, facebook, twitter;
		public String content_1, image_1;
		public double latitude, longitude, distance;
		public DateTime? date_start, time_start, date_end, time_end, date_start_publication, time_start_publication, deadline;

		public Com_partner_event_mobile()
		{
		}

		public Com_partner_event_mobile(Com_partner_event_mobile copy)
		{
			copyValue(copy);
		}
	}
}
