-- Sample data for stubs/Server (the start command's default): rows of the tables of 001_TaltaDex/Schema/IpadCrm.sql.
-- Sections 1-8 are the home tiles (5 = events, 7 = banner parent); event dates are relative to the server's start.
INSERT INTO com_partner_shop_category_name (id, title) VALUES (1, 'Restaurants'), (2, 'Hotels'), (3, 'Shopping'), (4, 'Museums'),
	(5, 'Events'), (6, 'Transport'), (7, 'Offers'), (8, 'Web deals');
INSERT INTO com_partner_shop_category (id, category_id, title, image) VALUES ('11', 1, 'Pizzerias', 'sub_pizza.png'), ('12', 1, 'Trattorias', ''),
	('21', 2, 'City hotels', ''), ('31', 3, 'Fashion', 'missing.png'), ('32', 3, 'Books', ''), ('41', 4, 'Art', ''), ('51', 5, 'Tickets', ''),
	('61', 6, 'Taxi', ''), ('81', 8, 'Online', ''),
	('71', 7, 'Summer sale', 'banner1.png'), ('72', 7, 'Two shops', 'banner2.png'), ('73', 7, 'No shops', ''), ('74', 7, 'Gift cards', 'missing.png');
INSERT INTO com_partner_shop_mobile (id, id_gruppo, id_subgruppo, rag_soc, sarch_key, indirizzo, citta, telefono, cell, email, web, facebook, twitter,
	orari, info, img1, latitude, longitude, direct_link, direct_link_type) VALUES
	('101', '1', '11', 'Pizzeria Roma', 'pizza margherita', 'Via Roma 1', 'Firenze', '055111111', '3331111111', 'info@roma.example', 'www.roma.example',
		'pizzeriaroma', 'pizzeriaroma', 'Mon-Sun 12-23', '<p>Wood-fired <b>pizza</b>. <a href="http://www.roma.example/menu">Menu</a></p>', 'shop1.png', 43.7712, 11.2538, '', ''),
	('102', '1', '12', 'Trattoria Nonna', '', 'Via Verdi 2', 'Firenze', '', '', '', '', '', '', '', '', '', 0, 0, '', ''),
	('103', '2', '21', 'Hotel Centrale', 'rooms', 'Piazza Duomo 3', 'Firenze', '055333333', '', '', 'http://hotel.example', '', '', '', '<p>Rooms</p>', 'missing.png', 43.7731, 11.2560, '', ''),
	('104', '3', '31', 'Boutique Elle', 'dresses shoes', 'Via Tornabuoni 4', 'Firenze', '', '', 'shop@elle.example', '', 'boutiqueelle', 'elle', 'Tue-Sat 10-19', '', 'shop2.png', 43.7700, 11.2510, '', ''),
	('105', '3', '32', 'Libreria Dante', 'books', 'Via Dante 5', 'Firenze', '055555555', '', '', '', '', '', '', '', '', 43.7690, 11.2570, '', ''),
	('106', '4', '41', 'Museo Civico', 'art paintings', 'Piazza Signoria 6', 'Firenze', '055666666', '', 'museo@civico.example', 'www.civico.example', '', '', 'Mon-Sun 9-18', '<p>Paintings</p>', 'shop1.png', 43.7696, 11.2558, '', ''),
	('107', '5', '51', 'Ticket office', '', 'Via Palco 7', 'Firenze', '055777777', '', '', '', '', '', '', '', '', 0, 0, '', ''),
	('108', '6', '61', 'Taxi Firenze', 'cab', '', 'Firenze', '0554242', '3334242424', '', '', '', '', '24h', '', '', 0, 0, '', ''),
	('109', '7', '71', 'Outlet Summer', 'sale', 'Via Outlet 9', 'Barberino', '', '', '', 'www.outlet.example', '', '', '', '<p>Sale</p>', 'shop2.png', 43.9920, 11.2370, '', ''),
	('110', '7', '72', 'Shop One', '', 'Via Uno 10', 'Firenze', '', '', '', '', '', '', '', '', 'shop1.png', 43.7750, 11.2500, '', ''),
	('111', '7', '72', 'Shop Two', 'gadgets', 'Via Due 11', 'Firenze', '', '', '', '', '', '', '', '', '', 43.7760, 11.2490, '', ''),
	('112', '8', '81', 'Online Deals', 'web', '', '', '', '', '', '', '', '', '', '', '', 0, 0, 'www.deals.example/offers', 'B'),
	('113', '7', '74', 'Gift Shop', 'gift', 'Via Regalo 13', 'Firenze', '', '', '', '', '', '', '', '', '', 0, 0, 'https://gift.example', 'A');
INSERT INTO com_partner_event_category_name (id, title) VALUES (1, 'Music'), (2, 'Theatre'), (3, 'Markets');
INSERT INTO com_partner_event_mobile (id, id_gruppo, id_subgruppo, title, search_key, address, city, phone, mobile, email, web, facebook, twitter,
	content_1, image_1, latitude, longitude, date_start, time_start, date_end, time_end, date_start_publication, time_start_publication, deadline) VALUES
	(1, '2', '1', 'Jazz night', 'music jazz', 'Piazza Santa Croce', 'Firenze', '055101010', '3331010101', 'jazz@events.example', 'www.jazz.example', 'jazznight', 'jazznight',
		'<p>Live <b>jazz</b>. <a href="http://www.jazz.example/tickets">Tickets</a></p>', 'event1.png', 43.7686, 11.2622,
		datetime('now', 'localtime', '+10 days'), datetime('now', 'localtime', '+10 days'), datetime('now', 'localtime', '+11 days'), datetime('now', 'localtime', '+11 days'),
		datetime('now', 'localtime', '-5 days'), datetime('now', 'localtime', '-5 days'), datetime('now', 'localtime', '+11 days')),
	(2, '2', '2', 'Comedy week', 'theatre', 'Teatro Verdi', 'Firenze', '', '', '', '', '', '', '', '', 0, 0,
		datetime('now', 'localtime', '-2 days'), datetime('now', 'localtime', '-2 days'), datetime('now', 'localtime', '+3 days'), datetime('now', 'localtime', '+3 days'),
		datetime('now', 'localtime', '-9 days'), datetime('now', 'localtime', '-9 days'), datetime('now', 'localtime', '+3 days')),
	(3, '2', '3', 'Antiques market', 'market', 'Piazza Ciompi', 'Firenze', '055303030', '', '', '', '', '', '<p>Antiques</p>', 'missing.png', 43.7710, 11.2640,
		datetime('now', 'localtime', '-10 days'), datetime('now', 'localtime', '-10 days'), datetime('now', 'localtime', '-8 days'), datetime('now', 'localtime', '-8 days'),
		datetime('now', 'localtime', '-20 days'), datetime('now', 'localtime', '-20 days'), datetime('now', 'localtime', '+5 days')),
	(4, '2', '1', 'Secret concert', 'music', 'Via Nascosta 4', 'Firenze', '', '', '', '', '', '', '', '', 43.7700, 11.2600,
		datetime('now', 'localtime', '+20 days'), datetime('now', 'localtime', '+20 days'), datetime('now', 'localtime', '+21 days'), datetime('now', 'localtime', '+21 days'),
		datetime('now', 'localtime', '+5 days'), datetime('now', 'localtime', '+5 days'), datetime('now', 'localtime', '+21 days')),
	(5, '2', '2', 'Old play', 'theatre', 'Teatro Goldoni', 'Firenze', '', '', '', '', '', '', '', '', 0, 0,
		datetime('now', 'localtime', '-30 days'), datetime('now', 'localtime', '-30 days'), datetime('now', 'localtime', '-29 days'), datetime('now', 'localtime', '-29 days'),
		datetime('now', 'localtime', '-40 days'), datetime('now', 'localtime', '-40 days'), datetime('now', 'localtime', '-1 days')),
	(6, '1', '3', 'Christmas market', 'market gifts', 'Piazza Santa Croce', 'Firenze', '', '', 'market@events.example', '', '', '', '<p>Stalls</p>', 'event1.png', 43.7686, 11.2622,
		datetime('now', 'localtime', '+3 days'), datetime('now', 'localtime', '+3 days'), datetime('now', 'localtime', '+6 days'), datetime('now', 'localtime', '+6 days'),
		datetime('now', 'localtime', '-1 days'), datetime('now', 'localtime', '-1 days'), datetime('now', 'localtime', '+6 days'));
