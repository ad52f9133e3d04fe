/*
 * Checks the data-access classes against a throwaway database file. Each test gets a fresh
 * instance, since xUnit constructs the class once per test, and so a fresh file: the constructor
 * runs the IpadCrm.sql schema script, then inserts a few categories, shops and events, and Dispose
 * closes the manager and deletes the file. The tests read those rows back through the DAO methods
 * and check order, group and subgroup filters, paging, name and key search, how NULL columns map,
 * and what happens with no manager or a missing key. Further tests cover sorting by distance, copy
 * constructors, JSON round trips and the named manager registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TaltaDex;
using TaltaDex.bean.utils;
using Xunit;

public class DataTests : IDisposable
{
	/// <summary>
	/// A GUID in the name keeps each test's file apart from every other test's file.
	/// </summary>
	readonly string path = Path.Combine(Path.GetTempPath(), "datatests_" + Guid.NewGuid().ToString("N") + ".db");
	readonly SKDBManagerBase db;

	public DataTests()
	{
		db = new SKDBManagerBase(path, false);
		// The schema script is looked up in the folder of the test assembly's CodeBase, so
		// IpadCrm.sql must be copied to the build output.
		db.executeUpdate(File.ReadAllText(Path.Combine(Path.GetDirectoryName(new Uri(typeof(DataTests).Assembly.CodeBase).LocalPath), "IpadCrm.sql")));
		// The seven values follow the column order of the event insert below: date_start,
		// time_start, date_end, time_end, date_start_publication, time_start_publication and
		// deadline. Time columns carry a 1900-01-01 date part.
		const string d = "'2024-05-01 00:00:00','1900-01-01 18:30:00','2024-05-02 00:00:00','1900-01-01 20:00:00','2024-04-01 00:00:00','1900-01-01 08:00:00','2024-05-02 00:00:00'";
		// The seed includes edge cases the tests rely on: category names inserted out of id order,
		// an empty and a NULL image, a NULL and an empty sarch_key, an uppercase 'ALFA' key, shops
		// and an event at 0,0, and an event with a NULL title.
		db.executeUpdate(@"INSERT INTO com_partner_shop_category_name VALUES (2,'Moda'),(1,'Shopping');
			INSERT INTO com_partner_shop_category VALUES ('11',1,'Scarpe',''),('12',1,'Borse',NULL),('21',2,'Uomo','u.png');
			INSERT INTO com_partner_shop_mobile (id,id_gruppo,id_subgruppo,rag_soc,sarch_key,latitude,longitude) VALUES
				('a','1','11','Alfa','scarpe',45,9),('b','1','12','Beta',NULL,0,0),('c','1','11','Gamma','ALFA',45.1,9.1),('d','2','21','Delta','',0,0);
			INSERT INTO com_partner_event_category_name VALUES (1,'Fiere'),(2,'Concerti');
			INSERT INTO com_partner_event_mobile (id,id_gruppo,id_subgruppo,title,latitude,longitude,date_start,time_start,date_end,time_end,
				date_start_publication,time_start_publication,deadline) VALUES (7,'1','2','Fiera',45,9," + d + "),(8,'2','1',NULL,0,0," + d + ");");
	}

	public void Dispose()
	{
		// The manager is closed first, so the file is no longer in use when it is deleted.
		db.close();
		File.Delete(path);
	}

	/// <summary>
	/// Joins the chosen keys with commas, so one string comparison checks both the content and the
	/// order of a result; an empty list gives "".
	/// </summary>
	static string ids<T>(IEnumerable<T> list, Func<T, object> id)
	{
		return string.Join(",", list.Select(id));
	}

	[Fact]
	public void Categories()
	{
		// Names come back ordered by id, although id 2 was inserted first.
		Assert.Equal("1:Shopping,2:Moda", ids(Com_partner_shop_category_nameDAO.getList(db), c => c.id + ":" + c.title));
		Assert.Equal("Moda", Com_partner_shop_category_nameDAO.getList_id(db, 2).Single().title);
		// An unknown id gives an empty list, not null.
		Assert.Empty(Com_partner_shop_category_nameDAO.getList_id(db, 9));
		List<Com_partner_shop_category> subs = Com_partner_shop_categoryDAO.getList_categoryid(db, "1");
		Assert.Equal("11,12", ids(subs, c => c.id));
		// The filter is passed as the string "1", while category_id is read back as an int.
		Assert.Equal(1, subs[0].category_id);
		// Row '12' holds NULL in image, and the DAO returns it as "".
		Assert.Equal("", subs[1].image);
		Assert.Equal("21", Com_partner_shop_categoryDAO.getList_categoryid_banner(db, "2").Single().id);
		Assert.Empty(Com_partner_shop_categoryDAO.getList_categoryid(db, "7"));
		Assert.Equal("1,2", ids(Com_partner_event_category_nameDAO.getList(db), c => c.id));
	}

	[Fact]
	public void Shops()
	{
		Assert.Equal("a,b,c", ids(Com_partner_shop_mobileDAO.getList_id_gruppo(db, "1"), s => s.id));
		Assert.Empty(Com_partner_shop_mobileDAO.getList_id_gruppo(db, "5"));
		Assert.Equal("a,c", ids(Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo(db, "1", "11"), s => s.id));
		// An empty subgroup applies no subgroup filter, so all three shops of group 1 come back.
		Assert.Equal("a,b,c", ids(Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo(db, "1", ""), s => s.id));
		Assert.Empty(Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo(db, "2", "11"));
		// Limit 2 with offset 1 over a,b,c skips a and gives b,c; on the next line, offset 1 over
		// a,c leaves only c.
		Assert.Equal("b,c", ids(Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo_limit_offset(db, "1", "", 2, 1), s => s.id));
		Assert.Equal("c", ids(Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo_limit_offset(db, "1", "11", 5, 1), s => s.id));
		// "alf" finds 'Alfa' whatever the case; Gamma is missing because only its sarch_key holds
		// 'ALFA'.
		Assert.Equal("a", ids(Com_partner_shop_mobileDAO.getList_id_gruppo_nome(db, "1", "alf"), s => s.id));
		// This variant also searches sarch_key, so Gamma joins Alfa.
		Assert.Equal("a,c", ids(Com_partner_shop_mobileDAO.getList_id_gruppo_nome_chiave(db, "1", "alf"), s => s.id));
		Assert.Empty(Com_partner_shop_mobileDAO.getList_id_gruppo_nome_chiave(db, "2", "alf"));
		Assert.Equal("a,c", ids(Com_partner_shop_mobileDAO.getList_formap(db, "1", ""), s => s.id));
		Assert.Equal("a,c", ids(Com_partner_shop_mobileDAO.getList_formap(db, "1", "11"), s => s.id));
		Assert.Empty(Com_partner_shop_mobileDAO.getList_formap(db, "1", "12"));
		Com_partner_shop_mobile b = Com_partner_shop_mobileDAO.getItem(db, new Com_partner_shop_mobile_pkey("b"));
		Assert.Equal("Beta", b.rag_soc);
		// A NULL sarch_key and the never-set indirizzo column both come back as "".
		Assert.Equal("", b.sarch_key);
		Assert.Equal("", b.indirizzo);
		Assert.Equal(45.1, Com_partner_shop_mobileDAO.getItem(db, new Com_partner_shop_mobile_pkey("c")).latitude);
		// A key containing a quote still runs, because PkeyFilter doubles the quote, and a missing
		// row gives an object whose id is null.
		Assert.Null(Com_partner_shop_mobileDAO.getItem(db, new Com_partner_shop_mobile_pkey("x'")).id);
	}

	[Fact]
	public void Events()
	{
		Assert.Equal("7", ids(Com_partner_event_mobileDAO.getList_id_gruppo(db, "1"), e => e.id));
		Assert.Empty(Com_partner_event_mobileDAO.getList_id_gruppo(db, "3"));
		// Event 8 sits at 0,0 and is left out, as Beta is for shops.
		Assert.Equal("7", ids(Com_partner_event_mobileDAO.getList_formap(db, ""), e => e.id));
		// The filter is matched against id_subgruppo: event 7 has '2'. Event 8 has '1', yet the
		// next line finds nothing.
		Assert.Equal("7", ids(Com_partner_event_mobileDAO.getList_formap(db, "2"), e => e.id));
		Assert.Empty(Com_partner_event_mobileDAO.getList_formap(db, "1"));
		Com_partner_event_mobile e8 = Com_partner_event_mobileDAO.getItem(db, new Com_partner_event_mobile_pkey(8));
		// The NULL title is mapped to "".
		Assert.Equal("", e8.title);
		Assert.Equal(new DateTime(2024, 5, 1), e8.date_start);
		// Only the time of day is compared, because the stored value carries a 1900 date.
		Assert.Equal(new TimeSpan(18, 30, 0), e8.time_start.Value.TimeOfDay);
		Assert.Equal(new DateTime(2024, 5, 2), e8.deadline);
		// A missing event gives an object with id 0 rather than null.
		Assert.Equal(0, Com_partner_event_mobileDAO.getItem(db, new Com_partner_event_mobile_pkey(99)).id);
	}

	[Fact]
	public void NoManagerGivesEmptyResults()
	{
		// A null manager gives empty lists and empty objects instead of throwing.
		Assert.Empty(Com_partner_shop_category_nameDAO.getList(null));
		Assert.Empty(Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo(null, "1", ""));
		Assert.Null(Com_partner_shop_mobileDAO.getItem(null, new Com_partner_shop_mobile_pkey("a")).id);
		Assert.Equal(0, Com_partner_event_mobileDAO.getItem(null, new Com_partner_event_mobile_pkey(7)).id);
	}

	[Fact]
	public void ShopsSortByDistanceAndCopy()
	{
		List<Com_partner_shop_mobile> list = Com_partner_shop_mobileDAO.getList_id_gruppo(db, "1");
		list[0].distance = 300;
		list[1].distance = 5;
		list[2].distance = 40;
		// Sort orders by distance ascending: b (5), c (40), a (300).
		list.Sort();
		Assert.Equal("b,c,a", ids(list, s => s.id));
		Com_partner_shop_mobile copy = new Com_partner_shop_mobile(list[2]);
		Assert.Equal("a Alfa 45 300", copy.id + " " + copy.rag_soc + " " + copy.latitude + " " + copy.distance);
		Com_partner_shop_mobile back = JsonConvert.DeserializeObject<Com_partner_shop_mobile>(JsonConvert.SerializeObject(copy));
		// Serializing the deserialized copy again must give the same JSON, so every serialized
		// field survives the round trip.
		Assert.Equal(JsonConvert.SerializeObject(copy), JsonConvert.SerializeObject(back));
		Com_partner_event_mobile ev = new Com_partner_event_mobile(Com_partner_event_mobileDAO.getItem(db, new Com_partner_event_mobile_pkey(7)));
		Assert.Equal("7 Fiera", ev.id + " " + ev.title);
	}

	[Fact]
	public void ManagerIsSharedAcrossThreadsAndReplacedByName()
	{
		// Forty parallel reads through one manager must each see all three shops of group 1.
		Parallel.For(0, 40, i => Assert.Equal(3, Com_partner_shop_mobileDAO.getList_id_gruppo(db, "1").Count));
		SKDBManagerBase old = new SKDBManagerBase(path, false);
		DBManagerSingleton.Instance.setDbManager("DataTests", old);
		Assert.Equal(2, Com_partner_shop_category_nameDAO.getList(DBManagerSingleton.Instance.getDbManager("DataTests")).Count);
		// The connection is taken before replacement so its state can be checked afterwards:
		// setting a new manager under the same name closes the old one's connection.
		System.Data.Common.DbConnection oldConn = old.getSysConn();
		DBManagerSingleton.Instance.setDbManager("DataTests", db);
		Assert.Equal(System.Data.ConnectionState.Closed, oldConn.State);
		Assert.Same(db, DBManagerSingleton.Instance.getDbManager("DataTests"));
		Assert.Null(DBManagerSingleton.Instance.getDbManager("none"));
	}

	[Fact]
	public void PkeyFilter()
	{
		Db_version_pkey key = new Db_version_pkey("1'2");
		// The quote in the key is doubled in the SQL filter.
		Assert.Equal("db_version version_string = '1''2'", key.getTableName() + " " + key.getPkeyFilter());
		Assert.Equal("com_partner_shop_mobile id = 'a'", new Com_partner_shop_mobile_pkey("a").getTableName() + " " + new Com_partner_shop_mobile_pkey("a").getPkeyFilter());
	}
}
