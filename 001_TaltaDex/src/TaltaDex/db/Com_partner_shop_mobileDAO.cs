using System;
using System.Collections.Generic;

namespace TaltaDex
{
	/// <summary>
	/// Queries of com_partner_shop_mobile, in table order. An empty subgroup means the whole group;
	/// the map gets only shops with a position; getItem gives an empty shop (id null) when the key is not there.
	/// </summary>
	public static class Com_partner_shop_mobileDAO
	{
		const String group = "WHERE id_gruppo = ? AND (? = '' OR id_subgruppo = ?) ";

		public static List<Com_partner_shop_mobile> getList_id_gruppo(SKDBManagerBase mgr, String idGruppo)
		{
			return SKBeanBase.select<Com_partner_shop_mobile>(mgr, "WHERE id_gruppo = ? ORDER BY rowid", idGruppo);
		}

		public static List<Com_partner_shop_mobile> getList_id_gruppo_subgruppo(SKDBManagerBase mgr, String idGruppo, String idSubgruppo)
		{
			return SKBeanBase.select<Com_partner_shop_mobile>(mgr, group + "ORDER BY rowid", idGruppo, idSubgruppo, idSubgruppo);
		}

		public static List<Com_partner_shop_mobile> getList_id_gruppo_subgruppo_limit_offset(SKDBManagerBase mgr, String idGruppo, String idSubgruppo, int limit, int offset)
		{
			return SKBeanBase.select<Com_partner_shop_mobile>(mgr, group + "ORDER BY rowid LIMIT ? OFFSET ?", idGruppo, idSubgruppo, idSubgruppo, limit, offset);
		}

		public static List<Com_partner_shop_mobile> getList_id_gruppo_nome(SKDBManagerBase mgr, String idGruppo, String nome)
		{
			return SKBeanBase.select<Com_partner_shop_mobile>(mgr, "WHERE id_gruppo = ? AND rag_soc LIKE '%' || ? || '%' ORDER BY rowid", idGruppo, nome);
		}

		// The name or the search keywords contain the text, as the shop list's own search does.
		public static List<Com_partner_shop_mobile> getList_id_gruppo_nome_chiave(SKDBManagerBase mgr, String idGruppo, String text)
		{
			return SKBeanBase.select<Com_partner_shop_mobile>(mgr, "WHERE id_gruppo = ? AND (rag_soc LIKE '%' || ? || '%' OR sarch_key LIKE '%' || ? || '%') ORDER BY rowid", idGruppo, text, text);
		}

		public static List<Com_partner_shop_mobile> getList_formap(SKDBManagerBase mgr, String idGruppo, String idSubgruppo)
		{
			return SKBeanBase.select<Com_partner_shop_mobile>(mgr, group + "AND (latitude <> 0 OR longitude <> 0) ORDER BY rowid", idGruppo, idSubgruppo, idSubgruppo);
		}

		public static Com_partner_shop_mobile getItem(SKDBManagerBase mgr, Com_partner_shop_mobile_pkey pkey)
		{
			List<Com_partner_shop_mobile> list = SKBeanBase.select<Com_partner_shop_mobile>(mgr, "WHERE id = ?", pkey.id);
			return list.Count > 0 ? list[0] : new Com_partner_shop_mobile();
		}
	}
}
