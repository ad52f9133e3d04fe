using System;
using System.Collections.Generic;

namespace TaltaDex
{
	/// <summary>
	/// Queries of com_partner_event_mobile, in table order. The map gets only events with a position, of one
	/// event category or of all (""); getItem gives an empty event (id 0) when the key is not there.
	/// </summary>
	public static class Com_partner_event_mobileDAO
	{
		public static List<Com_partner_event_mobile> getList_id_gruppo(SKDBManagerBase mgr, String idGruppo)
		{
			return SKBeanBase.select<Com_partner_event_mobile>(mgr, "WHERE id_gruppo = ? ORDER BY rowid", idGruppo);
		}

		public static List<Com_partner_event_mobile> getList_formap(SKDBManagerBase mgr, String idSubgruppo)
		{
			return SKBeanBase.select<Com_partner_event_mobile>(mgr, "WHERE (? = '' OR id_subgruppo = ?) AND (latitude <> 0 OR longitude <> 0) ORDER BY rowid", idSubgruppo, idSubgruppo);
		}

		public static Com_partner_event_mobile getItem(SKDBManagerBase mgr, Com_partner_event_mobile_pkey pkey)
		{
			List<Com_partner_event_mobile> list = SKBeanBase.select<Com_partner_event_mobile>(mgr, "WHERE id = ?", pkey.id);
			return list.Count > 0 ? list[0] : new Com_partner_event_mobile();
		}
	}
}
