-- Schema of IpadCrm.db, the CMS database the server sends zipped: the tables and columns the beans of TaltaDex read.
-- Dates and times are DATETIME text 'yyyy-MM-dd HH:mm:ss' (of time_* only the time of day counts, of date_* only the day).
-- Coordinates are DOUBLE, not REAL: Mono.Data.Sqlite reads a REAL column as a float.
CREATE TABLE com_partner_shop_category_name (id INTEGER PRIMARY KEY, title TEXT);
CREATE TABLE com_partner_shop_category (id TEXT PRIMARY KEY, category_id INTEGER NOT NULL, title TEXT, image TEXT);
CREATE TABLE com_partner_shop_mobile (id TEXT PRIMARY KEY, id_gruppo TEXT, id_subgruppo TEXT, rag_soc TEXT, sarch_key TEXT,
	indirizzo TEXT, citta TEXT, telefono TEXT, cell TEXT, email TEXT, web TEXT, facebook TEXT, twitter TEXT, orari TEXT, info TEXT,
	img1 TEXT, latitude DOUBLE DEFAULT 0, longitude DOUBLE DEFAULT 0, direct_link TEXT, direct_link_type TEXT);
CREATE TABLE com_partner_event_category_name (id INTEGER PRIMARY KEY, title TEXT);
CREATE TABLE com_partner_event_mobile (id INTEGER PRIMARY KEY, id_gruppo TEXT, id_subgruppo TEXT, title TEXT, search_key TEXT,
	address TEXT, city TEXT, phone TEXT, mobile TEXT, email TEXT, web TEXT, facebook TEXT, twitter TEXT, content_1 TEXT, image_1 TEXT,
	latitude DOUBLE DEFAULT 0, longitude DOUBLE DEFAULT 0,
	date_start DATETIME NOT NULL, time_start DATETIME NOT NULL, date_end DATETIME NOT NULL, time_end DATETIME NOT NULL,
	date_start_publication DATETIME NOT NULL, time_start_publication DATETIME NOT NULL, deadline DATETIME NOT NULL);
