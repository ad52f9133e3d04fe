/*
 * Defines the callbacks through which AppVociSingleton reports results. One interface reports a
 * database update that either succeeds or fails with an error text. The other delivers query
 * results as category or shop lists, together with the identifiers that produced them. The
 * appVociAction codes are passed with the second shop list.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Json;

using Mono.Data.Sqlite;
using System.Data.Common;

using TaltaDex;
using System.Runtime.CompilerServices;
using AppVociShared.AppVociAlmemexWebService;
using System.Web;



namespace AppVociiOS
{
    public interface AppVociSingletonUpdateDbDelegate
    {
        void AppVociSingletonUpdateDbSucceded(AppVociSingleton singleton);
        void AppVociSingletonUpdateDbFailed(AppVociSingleton singleton, string error);
    }

    public interface AppVociSingletonDbQueryDelegate
    {

        void AppVociSingletonCategoriesList(AppVociSingleton singleton, List<TaltaDex.Com_partner_shop_category> categories, string sectionName, int categoryId);

        void AppVociSingletonShopList(AppVociSingleton singleton, List<TaltaDex.Com_partner_shop_mobile> shopMobiles, string categoryId, string subgroupId, string subgroupTitle);

        void AppVociSingletonShopList2(AppVociSingleton singleton, List<TaltaDex.Com_partner_shop_mobile> shopMobiles, string categoryId, string subgroupId, string subgroupTitle, appVociAction action);

    }

	/// <summary>
	/// Values start at 1, so default(appVociAction), which is 0, matches no member.
	/// </summary>
	public enum appVociAction {
		map = 1,
		search = 2,
		forward = 3,
		endlessloading = 4,
		banner = 5
	}

}
