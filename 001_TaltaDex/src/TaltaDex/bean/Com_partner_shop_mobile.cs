using System;

namespace TaltaDex
{
	/// <summary>
	/// A shop (table com_partner_shop_mobile): id_gruppo is its section, id_subgruppo its sub-category.
	/// distance (metres) is no column: the app sets it, and shops sort by it, nearest first.
	/// </summary>
	public class Com_partner_shop_mobile : SKBeanBase, IComparable<Com_partner_shop_mobile>
	{
		public String id, id_gruppo, id_subgruppo, rag_soc, sarch_key, indirizzo, citta, telefono, cell, email, web, facebook, twitter;
		public String orari, info, img1, direct_link, direct_link_type;
		public double latitude, longitude, distance;

		public Com_partner_shop_mobile()
		{
		}

		public Com_partner_shop_mobile(Com_partner_shop_mobile copy)
		{
			copyValue(copy);
		}

		public int CompareTo(Com_partner_shop_mobile other)
		{
			return distance.CompareTo(other.distance);
		}
	}
}
