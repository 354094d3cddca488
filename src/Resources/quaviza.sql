CREATE TABLE IF NOT EXISTS RRHymnal(hymn_numb varchar primary key,title varchar,verse1 varchar,chorus varchar,verse2 varchar,verse3 varchar,verse4 varchar,verse5 varchar,verse6 varchar,liked varchar,category varchar,title2 varchar,key varchar,audio varchar,devotion_id varchar);
CREATE TABLE IF NOT EXISTS TransHymn(hymn_numb varchar primary key,title varchar,verse1 varchar,chorus varchar,verse2 varchar,verse3 varchar,verse4 varchar,verse5 varchar,verse6 varchar,liked varchar,category varchar,title2 varchar,key varchar,audio varchar);
CREATE TABLE IF NOT EXISTS devotions(devotion_id varchar,title varchar,message varchar,verse varchar,favorite varchar);
CREATE TABLE IF NOT EXISTS scripture(id varchar primary key,reference varchar,body varchar);
CREATE TABLE IF NOT EXISTS themes(number varchar primary key,notes varchar);
INSERT INTO RRHymnal(hymn_numb,title,verse1,chorus,verse2,verse3,verse4,verse5,verse6,liked,category,title2,key,audio,devotion_id) VALUES
('1','Quiet Lantern','Placeholder line 1a for song 1
Placeholder line 1b for song 1','Placeholder chorus for song 1
Second chorus line','Placeholder line 2a for song 1
Placeholder line 2b for song 1','Placeholder line 3a for song 1
Placeholder line 3b for song 1','Placeholder line 4a for song 1
Placeholder line 4b for song 1','Placeholder line 5a for song 1
Placeholder line 5b for song 1','Placeholder line 6a for song 1
Placeholder line 6b for song 1','1','a','Amber Finch','Key: C','h1.wav','1'),
('2','Quiet Valley','Placeholder line 1a for song 2
Placeholder line 1b for song 2','Placeholder chorus for song 2
Second chorus line','Placeholder line 2a for song 2
Placeholder line 2b for song 2','Placeholder line 3a for song 2
Placeholder line 3b for song 2','Placeholder line 4a for song 2
Placeholder line 4b for song 2','Placeholder line 5a for song 2
Placeholder line 5b for song 2','Placeholder line 6a for song 2
Placeholder line 6b for song 2','2','b','Coral Heron','Key: G','h2.wav','2');
INSERT INTO RRHymnal(hymn_numb,title,verse1,chorus,verse2,verse3,verse4,verse5,verse6,liked,category,title2,key,audio) VALUES
('3','Quiet Path','Placeholder line 1a for song 3
Placeholder line 1b for song 3','','Placeholder line 2a for song 3
Placeholder line 2b for song 3','','','','','1','c','Indigo Robin','Key: D',''),
('4','Quiet Shore','Placeholder line 1a for song 4
Placeholder line 1b for song 4','Placeholder chorus 4','Placeholder line 2a for song 4
Placeholder line 2b for song 4','','','','','1','d','Ivory Sparrow','Key: F',''),
('5','Quiet River','Placeholder line 1a for song 5
Placeholder line 1b for song 5','','Placeholder line 2a for song 5
Placeholder line 2b for song 5','','','','','1','e','Olive Wren','Key: Bb','');
INSERT INTO RRHymnal(hymn_numb,title,verse1,liked,category,title2,key) VALUES
('6','Quiet Garden','Placeholder verse for song 6','1','f','Russet Lark','Key: Eb');
INSERT INTO RRHymnal(hymn_numb,title,verse1,chorus,verse2,verse3,verse4,verse5,verse6,liked,category,title2,key,audio) VALUES
('7','Quiet Hill','Placeholder line 1a for song 7
Placeholder line 1b for song 7','','Placeholder line 2a for song 7
Placeholder line 2b for song 7','','','','','1','g','Saffron Swift','Key: A','');
INSERT INTO RRHymnal(hymn_numb,title,verse1,liked,category,title2,key) VALUES
('8','Quiet Road','Placeholder verse for song 8','1','h','Teal Finch','Key: C');
INSERT INTO RRHymnal(hymn_numb,title,verse1,chorus,verse2,verse3,verse4,verse5,verse6,liked,category,title2,key,audio) VALUES
('9','Quiet Harbor','','','Placeholder line 2a for song 9
Placeholder line 2b for song 9','','','','','1','i','Umber Heron','Key: G','');
INSERT INTO RRHymnal(hymn_numb,title,verse1,liked,category,title2,key) VALUES
('10','Quiet Window','Placeholder verse for song 10','1','j','Amber Robin','Key: D'),
('11','Quiet Orchard','Placeholder verse for song 11','1','k','Coral Sparrow','Key: F');
INSERT INTO RRHymnal(hymn_numb,title,verse1,chorus,verse2,verse3,verse4,verse5,verse6,liked,category,title2,key,audio,devotion_id) VALUES
('12','Quiet Cedar','Placeholder line 1a for song 12
Placeholder line 1b for song 12','Placeholder chorus for song 12
Second chorus line','Placeholder line 2a for song 12
Placeholder line 2b for song 12','Placeholder line 3a for song 12
Placeholder line 3b for song 12','Placeholder line 4a for song 12
Placeholder line 4b for song 12','Placeholder line 5a for song 12
Placeholder line 5b for song 12','Placeholder line 6a for song 12
Placeholder line 6b for song 12','2','l','Indigo Wren','Key: Bb','h12.wav','12');
INSERT INTO RRHymnal(hymn_numb,title,verse1,liked,category,title2,key) VALUES
('13','Quiet Meadow','Placeholder verse for song 13','1','m','Ivory Lark','Key: Eb'),
('14','Quiet Bridge','Placeholder verse for song 14','1','n','Olive Swift','Key: A'),
('15','Quiet Field','Placeholder verse for song 15','1','o','Russet Finch','Key: C'),
('16','Bright River','Placeholder verse for song 16','1','p','Saffron Heron','Key: G'),
('17','Bright Garden','Placeholder verse for song 17','1','q','Teal Robin','Key: D'),
('18','Bright Hill','Placeholder verse for song 18','1','r','Umber Sparrow','Key: F'),
('19','Bright Road','Placeholder verse for song 19','1','s','Amber Wren','Key: Bb');
INSERT INTO RRHymnal(hymn_numb,title,verse1,chorus,verse2,verse3,verse4,verse5,verse6,liked,category,title2,key,audio) VALUES
('20','Bright Harbor','Placeholder line 1a for song 20
Placeholder line 1b for song 20','Placeholder chorus 20','Placeholder line 2a for song 20
Placeholder line 2b for song 20','','Placeholder line 4a for song 20
Placeholder line 4b for song 20','','','1','t','Coral Lark','Key: Eb','');
INSERT INTO RRHymnal(hymn_numb,title,verse1,liked,category,title2,key) VALUES
('21','Bright Window','Placeholder verse for song 21','1','u','Indigo Swift','Key: A'),
('22','Bright Orchard','Placeholder verse for song 22','1','v','Ivory Finch','Key: C'),
('23','Bright Cedar','Placeholder verse for song 23','1','w','Olive Heron','Key: G'),
('24','Bright Meadow','Placeholder verse for song 24','1','x','Russet Robin','Key: D'),
('25','Bright Bridge','Placeholder verse for song 25','1','y','Saffron Sparrow','Key: F'),
('26','Bright Field','Placeholder verse for song 26','1','z','Teal Wren','Key: Bb'),
('27','Bright Lantern','Placeholder verse for song 27','1','aa','Umber Lark','Key: Eb'),
('28','Bright Valley','Placeholder verse for song 28','1','a','Amber Swift','Key: A'),
('29','Bright Path','Placeholder verse for song 29','1','b','Coral Finch','Key: C'),
('30','Bright Shore','Placeholder verse for song 30','1','c','Indigo Heron','Key: G'),
('31','Gentle Harbor','Placeholder verse for song 31','1','d','Ivory Robin','Key: D'),
('32','Gentle Window','Placeholder verse for song 32','1','e','Olive Sparrow','Key: F'),
('33','Gentle Orchard','Placeholder verse for song 33','1','f','Russet Wren','Key: Bb'),
('34','Gentle Cedar','Placeholder verse for song 34','1','g','Saffron Lark','Key: Eb'),
('35','Gentle Meadow','Placeholder verse for song 35','1','h','Teal Swift','Key: A'),
('36','Gentle Bridge','Placeholder verse for song 36','1','i','Umber Finch','Key: C'),
('37','Gentle Field','Placeholder verse for song 37','1','j','Amber Heron','Key: G'),
('38','Gentle Lantern','Placeholder verse for song 38','1','k','Coral Robin','Key: D'),
('39','Gentle Valley','Placeholder verse for song 39','1','l','Indigo Sparrow','Key: F'),
('40','Gentle Path','Placeholder verse for song 40','2','m','Ivory Wren','Key: Bb'),
('41','Gentle Shore','Placeholder verse for song 41','1','n','Olive Lark','Key: Eb'),
('42','Gentle River','Placeholder verse for song 42','1','o','Russet Swift','Key: A'),
('43','Gentle Garden','Placeholder verse for song 43','1','p','Saffron Finch','Key: C'),
('44','Gentle Hill','Placeholder verse for song 44','1','q','Teal Heron','Key: G'),
('45','Gentle Road','Placeholder verse for song 45','1','r','Umber Robin','Key: D'),
('46','Silver Meadow','Placeholder verse for song 46','1','s','Amber Sparrow','Key: F'),
('47','Silver Bridge','Placeholder verse for song 47','1','t','Coral Wren','Key: Bb'),
('48','Silver Field','Placeholder verse for song 48','1','u','Indigo Lark','Key: Eb'),
('49','Silver Lantern','Placeholder verse for song 49','1','v','Ivory Swift','Key: A'),
('50','Silver Valley','Placeholder verse for song 50','1','w','Olive Finch','Key: C'),
('51','Silver Path','Placeholder verse for song 51','1','x','Russet Heron','Key: G'),
('52','Silver Shore','Placeholder verse for song 52','1','y','Saffron Robin','Key: D'),
('53','Silver River','Placeholder verse for song 53','1','z','Teal Sparrow','Key: F'),
('54','Silver Garden','Placeholder verse for song 54','1','aa','Umber Wren','Key: Bb'),
('55','Silver Hill','Placeholder verse for song 55','1','a','Amber Lark','Key: Eb'),
('56','Silver Road','Placeholder verse for song 56','1','b','Coral Swift','Key: A'),
('57','Silver Harbor','Placeholder verse for song 57','1','c','Indigo Finch','Key: C'),
('58','Silver Window','Placeholder verse for song 58','1','d','Ivory Heron','Key: G'),
('59','Silver Orchard','Placeholder verse for song 59','1','e','Olive Robin','Key: D'),
('60','Silver Cedar','Placeholder verse for song 60','1','f','Russet Sparrow','Key: F'),
('61','Golden Valley','Placeholder verse for song 61','1','g','Saffron Wren','Key: Bb'),
('62','Golden Path','Placeholder verse for song 62','1','h','Teal Lark','Key: Eb'),
('63','Golden Shore','Placeholder verse for song 63','1','i','Umber Swift','Key: A'),
('64','Golden River','Placeholder verse for song 64','1','j','Amber Finch','Key: C'),
('65','Golden Garden','Placeholder verse for song 65','1','k','Coral Heron','Key: G'),
('66','Golden Hill','Placeholder verse for song 66','1','l','Indigo Robin','Key: D'),
('67','Golden Road','Placeholder verse for song 67','1','m','Ivory Sparrow','Key: F'),
('68','Golden Harbor','Placeholder verse for song 68','1','n','Olive Wren','Key: Bb'),
('69','Golden Window','Placeholder verse for song 69','1','o','Russet Lark','Key: Eb'),
('70','Golden Orchard','Placeholder verse for song 70','1','p','Saffron Swift','Key: A'),
('71','Golden Cedar','Placeholder verse for song 71','1','q','Teal Finch','Key: C'),
('72','Golden Meadow','Placeholder verse for song 72','1','r','Umber Heron','Key: G'),
('73','Golden Bridge','Placeholder verse for song 73','1','s','Amber Robin','Key: D'),
('74','Golden Field','Placeholder verse for song 74','1','t','Coral Sparrow','Key: F'),
('75','Golden Lantern','Placeholder verse for song 75','1','u','Indigo Wren','Key: Bb'),
('76','Open Garden','Placeholder verse for song 76','1','v','Ivory Lark','Key: Eb'),
('77','Open Hill','Placeholder verse for song 77','1','w','Olive Swift','Key: A'),
('78','Open Road','Placeholder verse for song 78','1','x','Russet Finch','Key: C'),
('79','Open Harbor','Placeholder verse for song 79','1','y','Saffron Heron','Key: G'),
('80','Open Window','Placeholder verse for song 80','1','z','Teal Robin','Key: D'),
('81','Open Orchard','Placeholder verse for song 81','1','aa','Umber Sparrow','Key: F'),
('82','Open Cedar','Placeholder verse for song 82','1','a','Amber Wren','Key: Bb'),
('83','Open Meadow','Placeholder verse for song 83','1','b','Coral Lark','Key: Eb'),
('84','Open Bridge','Placeholder verse for song 84','1','c','Indigo Swift','Key: A'),
('85','Open Field','Placeholder verse for song 85','1','d','Ivory Finch','Key: C'),
('86','Open Lantern','Placeholder verse for song 86','1','e','Olive Heron','Key: G'),
('87','Open Valley','Placeholder verse for song 87','1','f','Russet Robin','Key: D'),
('88','Open Path','Placeholder verse for song 88','1','g','Saffron Sparrow','Key: F'),
('89','Open Shore','Placeholder verse for song 89','1','h','Teal Wren','Key: Bb'),
('90','Open River','Placeholder verse for song 90','1','i','Umber Lark','Key: Eb'),
('91','Distant Window','Placeholder verse for song 91','1','j','Amber Swift','Key: A'),
('92','Distant Orchard','Placeholder verse for song 92','1','k','Coral Finch','Key: C'),
('93','Distant Cedar','Placeholder verse for song 93','1','l','Indigo Heron','Key: G'),
('94','Distant Meadow','Placeholder verse for song 94','1','m','Ivory Robin','Key: D'),
('95','Distant Bridge','Placeholder verse for song 95','1','n','Olive Sparrow','Key: F'),
('96','Distant Field','Placeholder verse for song 96','1','o','Russet Wren','Key: Bb'),
('97','Distant Lantern','Placeholder verse for song 97','1','p','Saffron Lark','Key: Eb'),
('98','Distant Valley','Placeholder verse for song 98','1','q','Teal Swift','Key: A'),
('99','Distant Path','Placeholder verse for song 99','1','r','Umber Finch','Key: C'),
('100','Distant Shore','Placeholder verse for song 100','2','s','Amber Heron','Key: G'),
('101','Distant River','Placeholder verse for song 101','1','t','Coral Robin','Key: D'),
('102','Distant Garden','Placeholder verse for song 102','1','u','Indigo Sparrow','Key: F'),
('103','Distant Hill','Placeholder verse for song 103','1','v','Ivory Wren','Key: Bb'),
('104','Distant Road','Placeholder verse for song 104','1','w','Olive Lark','Key: Eb'),
('105','Distant Harbor','Placeholder verse for song 105','1','x','Russet Swift','Key: A'),
('106','Steady Bridge','Placeholder verse for song 106','1','y','Saffron Finch','Key: C'),
('107','Steady Field','Placeholder verse for song 107','1','z','Teal Heron','Key: G'),
('108','Steady Lantern','Placeholder verse for song 108','1','aa','Umber Robin','Key: D'),
('109','Steady Valley','Placeholder verse for song 109','1','a','Amber Sparrow','Key: F'),
('110','Steady Path','Placeholder verse for song 110','1','b','Coral Wren','Key: Bb'),
('111','Steady Shore','Placeholder verse for song 111','1','c','Indigo Lark','Key: Eb'),
('112','Steady River','Placeholder verse for song 112','1','d','Ivory Swift','Key: A'),
('113','Steady Garden','Placeholder verse for song 113','1','e','Olive Finch','Key: C'),
('114','Steady Hill','Placeholder verse for song 114','1','f','Russet Heron','Key: G'),
('115','Steady Road','Placeholder verse for song 115','1','g','Saffron Robin','Key: D'),
('116','Steady Harbor','Placeholder verse for song 116','1','h','Teal Sparrow','Key: F'),
('117','Steady Window','Placeholder verse for song 117','1','i','Umber Wren','Key: Bb'),
('118','Steady Orchard','Placeholder verse for song 118','1','j','Amber Lark','Key: Eb'),
('119','Steady Cedar','Placeholder verse for song 119','1','k','Coral Swift','Key: A'),
('120','Steady Meadow','Placeholder verse for song 120','1','l','Indigo Finch','Key: C'),
('121','Early Path','Placeholder verse for song 121','1','m','Ivory Heron','Key: G'),
('122','Early Shore','Placeholder verse for song 122','1','n','Olive Robin','Key: D'),
('123','Early River','Placeholder verse for song 123','1','o','Russet Sparrow','Key: F'),
('124','Early Garden','Placeholder verse for song 124','1','p','Saffron Wren','Key: Bb'),
('125','Early Hill','Placeholder verse for song 125','1','q','Teal Lark','Key: Eb'),
('126','Early Road','Placeholder verse for song 126','1','r','Umber Swift','Key: A'),
('127','Early Harbor','Placeholder verse for song 127','1','s','Amber Finch','Key: C'),
('128','Early Window','Placeholder verse for song 128','1','t','Coral Heron','Key: G'),
('129','Early Orchard','Placeholder verse for song 129','1','u','Indigo Robin','Key: D'),
('130','Early Cedar','Placeholder verse for song 130','1','v','Ivory Sparrow','Key: F'),
('131','Early Meadow','Placeholder verse for song 131','1','w','Olive Wren','Key: Bb'),
('132','Early Bridge','Placeholder verse for song 132','1','x','Russet Lark','Key: Eb'),
('133','Early Field','Placeholder verse for song 133','1','y','Saffron Swift','Key: A'),
('134','Early Lantern','Placeholder verse for song 134','1','z','Teal Finch','Key: C'),
('135','Early Valley','Placeholder verse for song 135','1','aa','Umber Heron','Key: G'),
('136','Hidden Hill','Placeholder verse for song 136','1','a','Amber Robin','Key: D'),
('137','Hidden Road','Placeholder verse for song 137','1','b','Coral Sparrow','Key: F'),
('138','Hidden Harbor','Placeholder verse for song 138','1','c','Indigo Wren','Key: Bb'),
('139','Hidden Window','Placeholder verse for song 139','1','d','Ivory Lark','Key: Eb'),
('140','Hidden Orchard','Placeholder verse for song 140','1','e','Olive Swift','Key: A'),
('141','Hidden Cedar','Placeholder verse for song 141','1','f','Russet Finch','Key: C'),
('142','Hidden Meadow','Placeholder verse for song 142','1','g','Saffron Heron','Key: G'),
('143','Hidden Bridge','Placeholder verse for song 143','1','h','Teal Robin','Key: D'),
('144','Hidden Field','Placeholder verse for song 144','1','i','Umber Sparrow','Key: F'),
('145','Hidden Lantern','Placeholder verse for song 145','1','j','Amber Wren','Key: Bb'),
('146','Hidden Valley','Placeholder verse for song 146','1','k','Coral Lark','Key: Eb'),
('147','Hidden Path','Placeholder verse for song 147','1','l','Indigo Swift','Key: A'),
('148','Hidden Shore','Placeholder verse for song 148','1','m','Ivory Finch','Key: C'),
('149','Hidden River','Placeholder verse for song 149','1','n','Olive Heron','Key: G'),
('150','Hidden Garden','Placeholder verse for song 150','1','o','Russet Robin','Key: D'),
('151','Simple Orchard','Placeholder verse for song 151','1','p','Saffron Sparrow','Key: F'),
('152','Simple Cedar','Placeholder verse for song 152','1','q','Teal Wren','Key: Bb'),
('153','Simple Meadow','Placeholder verse for song 153','1','r','Umber Lark','Key: Eb'),
('154','Simple Bridge','Placeholder verse for song 154','1','s','Amber Swift','Key: A'),
('155','Simple Field','Placeholder verse for song 155','1','t','Coral Finch','Key: C'),
('156','Simple Lantern','Placeholder verse for song 156','1','u','Indigo Heron','Key: G'),
('157','Simple Valley','Placeholder verse for song 157','1','v','Ivory Robin','Key: D'),
('158','Simple Path','Placeholder verse for song 158','1','w','Olive Sparrow','Key: F'),
('159','Simple Shore','Placeholder verse for song 159','1','x','Russet Wren','Key: Bb'),
('160','Simple River','Placeholder verse for song 160','1','y','Saffron Lark','Key: Eb'),
('161','Simple Garden','Placeholder verse for song 161','1','z','Teal Swift','Key: A'),
('162','Simple Hill','Placeholder verse for song 162','1','aa','Umber Finch','Key: C'),
('163','Simple Road','Placeholder verse for song 163','1','a','Amber Heron','Key: G'),
('164','Simple Harbor','Placeholder verse for song 164','1','b','Coral Robin','Key: D'),
('165','Simple Window','Placeholder verse for song 165','1','c','Indigo Sparrow','Key: F'),
('166','Green Field','Placeholder verse for song 166','1','d','Ivory Wren','Key: Bb'),
('167','Green Lantern','Placeholder verse for song 167','1','e','Olive Lark','Key: Eb'),
('168','Green Valley','Placeholder verse for song 168','1','f','Russet Swift','Key: A'),
('169','Green Path','Placeholder verse for song 169','1','g','Saffron Finch','Key: C'),
('170','Green Shore','Placeholder verse for song 170','1','h','Teal Heron','Key: G'),
('171','Green River','Placeholder verse for song 171','1','i','Umber Robin','Key: D'),
('172','Green Garden','Placeholder verse for song 172','1','j','Amber Sparrow','Key: F'),
('173','Green Hill','Placeholder verse for song 173','1','k','Coral Wren','Key: Bb'),
('174','Green Road','Placeholder verse for song 174','1','l','Indigo Lark','Key: Eb'),
('175','Green Harbor','Placeholder verse for song 175','1','m','Ivory Swift','Key: A'),
('176','Green Window','Placeholder verse for song 176','1','n','Olive Finch','Key: C'),
('177','Green Orchard','Placeholder verse for song 177','1','o','Russet Heron','Key: G'),
('178','Green Cedar','Placeholder verse for song 178','1','p','Saffron Robin','Key: D'),
('179','Green Meadow','Placeholder verse for song 179','1','q','Teal Sparrow','Key: F'),
('180','Green Bridge','Placeholder verse for song 180','1','r','Umber Wren','Key: Bb'),
('181','Wide Shore','Placeholder verse for song 181','1','s','Amber Lark','Key: Eb'),
('182','Wide River','Placeholder verse for song 182','1','t','Coral Swift','Key: A'),
('183','Wide Garden','Placeholder verse for song 183','1','u','Indigo Finch','Key: C'),
('184','Wide Hill','Placeholder verse for song 184','1','v','Ivory Heron','Key: G'),
('185','Wide Road','Placeholder verse for song 185','1','w','Olive Robin','Key: D'),
('186','Wide Harbor','Placeholder verse for song 186','1','x','Russet Sparrow','Key: F'),
('187','Wide Window','Placeholder verse for song 187','1','y','Saffron Wren','Key: Bb'),
('188','Wide Orchard','Placeholder verse for song 188','1','z','Teal Lark','Key: Eb'),
('189','Wide Cedar','Placeholder verse for song 189','1','aa','Umber Swift','Key: A'),
('190','Wide Meadow','Placeholder verse for song 190','1','a','Amber Finch','Key: C'),
('191','Wide Bridge','Placeholder verse for song 191','1','b','Coral Heron','Key: G'),
('192','Wide Field','Placeholder verse for song 192','1','c','Indigo Robin','Key: D'),
('193','Wide Lantern','Placeholder verse for song 193','1','d','Ivory Sparrow','Key: F'),
('194','Wide Valley','Placeholder verse for song 194','1','e','Olive Wren','Key: Bb'),
('195','Wide Path','Placeholder verse for song 195','1','f','Russet Lark','Key: Eb'),
('196','Little Road','Placeholder verse for song 196','1','g','Saffron Swift','Key: A'),
('197','Little Harbor','Placeholder verse for song 197','1','h','Teal Finch','Key: C'),
('198','Little Window','Placeholder verse for song 198','1','i','Umber Heron','Key: G'),
('199','Little Orchard','Placeholder verse for song 199','1','j','Amber Robin','Key: D'),
('200','Little Cedar','Placeholder verse for song 200','1','k','Coral Sparrow','Key: F'),
('201','Little Meadow','Placeholder verse for song 201','1','l','Indigo Wren','Key: Bb'),
('202','Little Bridge','Placeholder verse for song 202','1','m','Ivory Lark','Key: Eb'),
('203','Little Field','Placeholder verse for song 203','1','n','Olive Swift','Key: A'),
('204','Little Lantern','Placeholder verse for song 204','1','o','Russet Finch','Key: C'),
('205','Little Valley','Placeholder verse for song 205','1','p','Saffron Heron','Key: G'),
('206','Little Path','Placeholder verse for song 206','1','q','Teal Robin','Key: D'),
('207','Little Shore','Placeholder verse for song 207','1','r','Umber Sparrow','Key: F'),
('208','Little River','Placeholder verse for song 208','1','s','Amber Wren','Key: Bb'),
('209','Little Garden','Placeholder verse for song 209','1','t','Coral Lark','Key: Eb'),
('210','Little Hill','Placeholder verse for song 210','1','u','Indigo Swift','Key: A'),
('211','Calm Cedar','Placeholder verse for song 211','1','v','Ivory Finch','Key: C'),
('212','Calm Meadow','Placeholder verse for song 212','1','w','Olive Heron','Key: G'),
('213','Calm Bridge','Placeholder verse for song 213','1','x','Russet Robin','Key: D'),
('214','Calm Field','Placeholder verse for song 214','1','y','Saffron Sparrow','Key: F'),
('215','Calm Lantern','Placeholder verse for song 215','1','z','Teal Wren','Key: Bb'),
('216','Calm Valley','Placeholder verse for song 216','1','aa','Umber Lark','Key: Eb'),
('217','Calm Path','Placeholder verse for song 217','1','a','Amber Swift','Key: A'),
('218','Calm Shore','Placeholder verse for song 218','1','b','Coral Finch','Key: C'),
('219','Calm River','Placeholder verse for song 219','1','c','Indigo Heron','Key: G'),
('220','Calm Garden','Placeholder verse for song 220','1','d','Ivory Robin','Key: D'),
('221','Calm Hill','Placeholder verse for song 221','1','e','Olive Sparrow','Key: F'),
('222','Calm Road','Placeholder verse for song 222','1','f','Russet Wren','Key: Bb'),
('223','Calm Harbor','Placeholder verse for song 223','1','g','Saffron Lark','Key: Eb'),
('224','Calm Window','Placeholder verse for song 224','1','h','Teal Swift','Key: A'),
('225','Calm Orchard','Placeholder verse for song 225','1','i','Umber Finch','Key: C');
INSERT INTO TransHymn(hymn_numb,title,verse1,chorus,verse2,verse3,verse4,verse5,verse6,liked,category,title2,key,audio) VALUES
('1','English Title 1','English placeholder verse 1 for song 1
Second English line','English placeholder chorus for song 1
Second English line','English placeholder verse 2 for song 1
Second English line','English placeholder verse 3 for song 1
Second English line','English placeholder verse 4 for song 1
Second English line','English placeholder verse 5 for song 1
Second English line','English placeholder verse 6 for song 1
Second English line','1','a','English Subtitle 1','Key: C',''),
('2','English Title 2','English placeholder verse 1 for song 2
Second English line','English placeholder chorus for song 2
Second English line','English placeholder verse 2 for song 2
Second English line','English placeholder verse 3 for song 2
Second English line','English placeholder verse 4 for song 2
Second English line','English placeholder verse 5 for song 2
Second English line','English placeholder verse 6 for song 2
Second English line','1','b','English Subtitle 2','Key: G',''),
('5','English Title 5','English placeholder verse 1 for song 5
Second English line','','English placeholder verse 2 for song 5
Second English line','','','','','1','e','English Subtitle 5','Key: Bb','');
INSERT INTO devotions(devotion_id,title,message,verse,favorite) VALUES
('1','Devotion 1','Placeholder devotion message 1.','Ref 1:1','0'),
('2','Devotion 2','Placeholder devotion message 2.','Ref 2:1','0'),
('3','Devotion 3','Placeholder devotion message 3.','Ref 3:1','1'),
('4','Devotion 4','Placeholder devotion message 4.','Ref 4:1','0'),
('5','Devotion 5','Placeholder devotion message 5.','Ref 5:1','0'),
('6','Devotion 6','Placeholder devotion message 6.','Ref 6:1','0'),
('7','Devotion 7','Placeholder devotion message 7.','Ref 7:1','1'),
('8','Devotion 8','Placeholder devotion message 8.','Ref 8:1','0'),
('9','Devotion 9','Placeholder devotion message 9.','Ref 9:1','0'),
('10','Devotion 10','Placeholder devotion message 10.','Ref 10:1','0'),
('11','Devotion 11','Placeholder devotion message 11.','Ref 11:1','0'),
('12','Devotion 12','Placeholder devotion message 12.','Ref 12:1','0'),
('13','Devotion 13','Placeholder devotion message 13.','Ref 13:1','0'),
('14','Devotion 14','Placeholder devotion message 14.','Ref 14:1','0'),
('15','Devotion 15','Placeholder devotion message 15.','Ref 15:1','0'),
('16','Devotion 16','Placeholder devotion message 16.','Ref 16:1','0'),
('17','Devotion 17','Placeholder devotion message 17.','Ref 17:1','0'),
('18','Devotion 18','Placeholder devotion message 18.','Ref 18:1','0'),
('19','Devotion 19','Placeholder devotion message 19.','Ref 19:1','0'),
('20','Devotion 20','Placeholder devotion message 20.','Ref 20:1','0'),
('21','Devotion 21','Placeholder devotion message 21.','Ref 21:1','0'),
('22','Devotion 22','Placeholder devotion message 22.','Ref 22:1','0'),
('23','Devotion 23','Placeholder devotion message 23.','Ref 23:1','0'),
('24','Devotion 24','Placeholder devotion message 24.','Ref 24:1','0'),
('25','Devotion 25','Placeholder devotion message 25.','Ref 25:1','0'),
('26','Devotion 26','Placeholder devotion message 26.','Ref 26:1','0'),
('27','Devotion 27','Placeholder devotion message 27.','Ref 27:1','0'),
('28','Devotion 28','Placeholder devotion message 28.','Ref 28:1','0'),
('29','Devotion 29','Placeholder devotion message 29.','Ref 29:1','0'),
('30','Devotion 30','Placeholder devotion message 30.','Ref 30:1','0'),
('31','Devotion 31','Placeholder devotion message 31.','Ref 31:1','0'),
('32','Devotion 32','Placeholder devotion message 32.','Ref 32:1','0'),
('33','Devotion 33','Placeholder devotion message 33.','Ref 33:1','0'),
('34','Devotion 34','Placeholder devotion message 34.','Ref 34:1','0'),
('35','Devotion 35','Placeholder devotion message 35.','Ref 35:1','0'),
('36','Devotion 36','Placeholder devotion message 36.','Ref 36:1','0'),
('37','Devotion 37','Placeholder devotion message 37.','Ref 37:1','0'),
('38','Devotion 38','Placeholder devotion message 38.','Ref 38:1','0'),
('39','Devotion 39','Placeholder devotion message 39.','Ref 39:1','0'),
('40','Devotion 40','Placeholder devotion message 40.','Ref 40:1','0'),
('41','Devotion 41','Placeholder devotion message 41.','Ref 41:1','0'),
('42','Devotion 42','Placeholder devotion message 42.','Ref 42:1','0'),
('43','Devotion 43','Placeholder devotion message 43.','Ref 43:1','0'),
('44','Devotion 44','Placeholder devotion message 44.','Ref 44:1','0'),
('45','Devotion 45','Placeholder devotion message 45.','Ref 45:1','0'),
('46','Devotion 46','Placeholder devotion message 46.','Ref 46:1','0'),
('47','Devotion 47','Placeholder devotion message 47.','Ref 47:1','0'),
('48','Devotion 48','Placeholder devotion message 48.','Ref 48:1','0'),
('49','Devotion 49','Placeholder devotion message 49.','Ref 49:1','0'),
('50','Devotion 50','Placeholder devotion message 50.','Ref 50:1','0'),
('51','Devotion 51','Placeholder devotion message 51.','Ref 51:1','0'),
('52','Devotion 52','Placeholder devotion message 52.','Ref 52:1','0'),
('53','Devotion 53','Placeholder devotion message 53.','Ref 53:1','0'),
('54','Devotion 54','Placeholder devotion message 54.','Ref 54:1','0'),
('55','Devotion 55','Placeholder devotion message 55.','Ref 55:1','0'),
('56','Devotion 56','Placeholder devotion message 56.','Ref 56:1','0'),
('57','Devotion 57','Placeholder devotion message 57.','Ref 57:1','0'),
('58','Devotion 58','Placeholder devotion message 58.','Ref 58:1','0'),
('59','Devotion 59','Placeholder devotion message 59.','Ref 59:1','0'),
('60','Devotion 60','Placeholder devotion message 60.','Ref 60:1','0'),
('61','Devotion 61','Placeholder devotion message 61.','Ref 61:1','0'),
('62','Devotion 62','Placeholder devotion message 62.','Ref 62:1','0'),
('63','Devotion 63','Placeholder devotion message 63.','Ref 63:1','0'),
('64','Devotion 64','Placeholder devotion message 64.','Ref 64:1','0'),
('65','Devotion 65','Placeholder devotion message 65.','Ref 65:1','0'),
('66','Devotion 66','Placeholder devotion message 66.','Ref 66:1','0'),
('67','Devotion 67','Placeholder devotion message 67.','Ref 67:1','0'),
('68','Devotion 68','Placeholder devotion message 68.','Ref 68:1','0'),
('69','Devotion 69','Placeholder devotion message 69.','Ref 69:1','0'),
('70','Devotion 70','Placeholder devotion message 70.','Ref 70:1','0'),
('71','Devotion 71','Placeholder devotion message 71.','Ref 71:1','0'),
('72','Devotion 72','Placeholder devotion message 72.','Ref 72:1','0'),
('73','Devotion 73','Placeholder devotion message 73.','Ref 73:1','0'),
('74','Devotion 74','Placeholder devotion message 74.','Ref 74:1','0'),
('75','Devotion 75','Placeholder devotion message 75.','Ref 75:1','0'),
('76','Devotion 76','Placeholder devotion message 76.','Ref 76:1','0'),
('77','Devotion 77','Placeholder devotion message 77.','Ref 77:1','0'),
('78','Devotion 78','Placeholder devotion message 78.','Ref 78:1','0'),
('79','Devotion 79','Placeholder devotion message 79.','Ref 79:1','0'),
('80','Devotion 80','Placeholder devotion message 80.','Ref 80:1','0'),
('81','Devotion 81','Placeholder devotion message 81.','Ref 81:1','0'),
('82','Devotion 82','Placeholder devotion message 82.','Ref 82:1','0'),
('83','Devotion 83','Placeholder devotion message 83.','Ref 83:1','0'),
('84','Devotion 84','Placeholder devotion message 84.','Ref 84:1','0'),
('85','Devotion 85','Placeholder devotion message 85.','Ref 85:1','0'),
('86','Devotion 86','Placeholder devotion message 86.','Ref 86:1','0'),
('87','Devotion 87','Placeholder devotion message 87.','Ref 87:1','0'),
('88','Devotion 88','Placeholder devotion message 88.','Ref 88:1','0'),
('89','Devotion 89','Placeholder devotion message 89.','Ref 89:1','0'),
('90','Devotion 90','Placeholder devotion message 90.','Ref 90:1','0'),
('91','Devotion 91','Placeholder devotion message 91.','Ref 91:1','0'),
('92','Devotion 92','Placeholder devotion message 92.','Ref 92:1','0'),
('93','Devotion 93','Placeholder devotion message 93.','Ref 93:1','0'),
('94','Devotion 94','Placeholder devotion message 94.','Ref 94:1','0'),
('95','Devotion 95','Placeholder devotion message 95.','Ref 95:1','0'),
('96','Devotion 96','Placeholder devotion message 96.','Ref 96:1','0'),
('97','Devotion 97','Placeholder devotion message 97.','Ref 97:1','0'),
('98','Devotion 98','Placeholder devotion message 98.','Ref 98:1','0'),
('99','Devotion 99','Placeholder devotion message 99.','Ref 99:1','0'),
('100','Devotion 100','Placeholder devotion message 100.','Ref 100:1','0'),
('101','Devotion 101','Placeholder devotion message 101.','Ref 101:1','0'),
('102','Devotion 102','Placeholder devotion message 102.','Ref 102:1','0'),
('103','Devotion 103','Placeholder devotion message 103.','Ref 103:1','0'),
('104','Devotion 104','Placeholder devotion message 104.','Ref 104:1','0'),
('105','Devotion 105','Placeholder devotion message 105.','Ref 105:1','0'),
('106','Devotion 106','Placeholder devotion message 106.','Ref 106:1','0'),
('107','Devotion 107','Placeholder devotion message 107.','Ref 107:1','0'),
('108','Devotion 108','Placeholder devotion message 108.','Ref 108:1','0'),
('109','Devotion 109','Placeholder devotion message 109.','Ref 109:1','0'),
('110','Devotion 110','Placeholder devotion message 110.','Ref 110:1','0'),
('111','Devotion 111','Placeholder devotion message 111.','Ref 111:1','0'),
('112','Devotion 112','Placeholder devotion message 112.','Ref 112:1','0'),
('113','Devotion 113','Placeholder devotion message 113.','Ref 113:1','0'),
('114','Devotion 114','Placeholder devotion message 114.','Ref 114:1','0'),
('115','Devotion 115','Placeholder devotion message 115.','Ref 115:1','0'),
('116','Devotion 116','Placeholder devotion message 116.','Ref 116:1','0'),
('117','Devotion 117','Placeholder devotion message 117.','Ref 117:1','0'),
('118','Devotion 118','Placeholder devotion message 118.','Ref 118:1','0'),
('119','Devotion 119','Placeholder devotion message 119.','Ref 119:1','0'),
('120','Devotion 120','Placeholder devotion message 120.','Ref 120:1','0'),
('121','Devotion 121','Placeholder devotion message 121.','Ref 121:1','0'),
('122','Devotion 122','Placeholder devotion message 122.','Ref 122:1','0'),
('123','Devotion 123','Placeholder devotion message 123.','Ref 123:1','0'),
('124','Devotion 124','Placeholder devotion message 124.','Ref 124:1','0'),
('125','None','Weekday marker record','-','0');
INSERT INTO scripture(id,reference,body) VALUES
('1','Ref 1:1-2','Placeholder scripture body for song 1.
Second line it''s here.'),
('2','Ref 2:1-2','Placeholder scripture body for song 2.
Second line it''s here.'),
('12','Ref 12:1-2','Placeholder scripture body for song 12.
Second line it''s here.');
INSERT INTO themes(number,notes) VALUES
('1','Placeholder point one for 1; point two;; point three;'),
('2','Placeholder point one for 2; point two;; point three;'),
('12','Placeholder point one for 12; point two;; point three;'),
('5',' ; ;');
