-- The VELLAVO database (SQLite): every table and column the library's SQL names.
-- Whole numbers are INTEGER and fractions DOUBLE; numeric columns default to 0.
CREATE TABLE PLU (
  PLUNo INTEGER DEFAULT 0, Department INTEGER DEFAULT 0, GroupNo INTEGER DEFAULT 0, Itemcode TEXT,
  name1 TEXT, name2 TEXT, name3 TEXT, labelno INTEGER DEFAULT 0, Auxlabeno INTEGER DEFAULT 0,
  barcodetype INTEGER DEFAULT 0, weightunit INTEGER DEFAULT 0, unitprice DOUBLE DEFAULT 0,
  shelfdays INTEGER DEFAULT 0, packagerange INTEGER DEFAULT 0, packagetype INTEGER DEFAULT 0,
  packageweight DOUBLE DEFAULT 0, Text1 INTEGER DEFAULT 0, Text2 INTEGER DEFAULT 0, Text3 INTEGER DEFAULT 0,
  Text4 INTEGER DEFAULT 0, discounttbl INTEGER DEFAULT 0, flag1 INTEGER DEFAULT 0, flag2 INTEGER DEFAULT 0,
  TareNo INTEGER DEFAULT 0, iceTbl INTEGER DEFAULT 0, ProducedDate TEXT, PackedDate INTEGER DEFAULT 0,
  PackedTime INTEGER DEFAULT 0, flag3 INTEGER DEFAULT 0, IngredientsNo TEXT,
  NutriFactNo INTEGER DEFAULT 0, OriginNo INTEGER DEFAULT 0, discount DOUBLE DEFAULT 0,
  TareWeight DOUBLE DEFAULT 0, barcodetype1 INTEGER DEFAULT 0, link1_discount DOUBLE DEFAULT 0,
  link2_discount DOUBLE DEFAULT 0, SaleMsgIdx INTEGER DEFAULT 0, Text5 INTEGER DEFAULT 0,
  Text6 INTEGER DEFAULT 0, Text7 INTEGER DEFAULT 0, Text8 INTEGER DEFAULT 0, validdays INTEGER DEFAULT 0,
  limtMaxUnitpri DOUBLE DEFAULT 0, tracegroup TEXT, packageprice DOUBLE DEFAULT 0, Traceability TEXT,
  SaleMsg TEXT
);
CREATE TABLE DepartMent (DeptNo INTEGER PRIMARY KEY, DepartmentName TEXT);
CREATE TABLE GroupItem (Groupno INTEGER PRIMARY KEY, Groupname TEXT);
CREATE TABLE Discount (
  id INTEGER DEFAULT 0, itemindex INTEGER DEFAULT 0, itype INTEGER DEFAULT 0, SDateTime TEXT, EDateTime TEXT,
  MinWeight DOUBLE DEFAULT 0, MaxWeight DOUBLE DEFAULT 0, MinAmt DOUBLE DEFAULT 0, MaxAmt DOUBLE DEFAULT 0,
  discount DOUBLE DEFAULT 0, discountAmt DOUBLE DEFAULT 0, flag INTEGER DEFAULT 0
);
CREATE TABLE Country (CountryNo INTEGER PRIMARY KEY, CountryName TEXT);
CREATE TABLE Origin (OriginName TEXT);
CREATE TABLE Slaughterhouse (id INTEGER PRIMARY KEY, countryTblIdx INTEGER DEFAULT 0, House TEXT);
CREATE TABLE Cuttinghall (id INTEGER PRIMARY KEY, countryTblIdx INTEGER DEFAULT 0, Information TEXT);
CREATE TABLE Traceability (
  id INTEGER PRIMARY KEY, llfcode TEXT, pcode TEXT, flag INTEGER DEFAULT 0, pStock DOUBLE DEFAULT 0,
  sWeight DOUBLE DEFAULT 0, Total DOUBLE DEFAULT 0, icount INTEGER DEFAULT 0, tracedate TEXT,
  traceBmp INTEGER DEFAULT 0, BornCountryTblIdx INTEGER DEFAULT 0, BredCountryTblIdx INTEGER DEFAULT 0,
  SlaughterhouseTblIdx INTEGER DEFAULT 0, CuttingHallTblIdx INTEGER DEFAULT 0
);
CREATE TABLE Taretbl (TareNo INTEGER PRIMARY KEY, name TEXT, type INTEGER DEFAULT 0, TarePercent DOUBLE DEFAULT 0, Tareweight DOUBLE DEFAULT 0);
CREATE TABLE SaleMessage (llfcode INTEGER DEFAULT 0, lines INTEGER DEFAULT 0, totallen INTEGER DEFAULT 0, caption TEXT, idx INTEGER DEFAULT 0);
CREATE TABLE Ingredients (id INTEGER DEFAULT 0, llfcode INTEGER DEFAULT 0, line INTEGER DEFAULT 0, totallen INTEGER DEFAULT 0, Msg TEXT);
CREATE TABLE TextMsgMaintbl (id INTEGER PRIMARY KEY, HeadMsg TEXT);
CREATE TABLE TextMsgItemtbl (id INTEGER DEFAULT 0, itemid INTEGER DEFAULT 0, msg TEXT);
-- Columns in the order PackageData.SaveHotKeyToDb inserts them.
CREATE TABLE Hotkey (
  id INTEGER DEFAULT 0, UpCaption TEXT, UpCode TEXT, UpPrice DOUBLE DEFAULT 0, UpFontName TEXT,
  UpFontSize INTEGER DEFAULT 0, UpStyle INTEGER DEFAULT 0, Upfcolor INTEGER DEFAULT 0, Upbcolor INTEGER DEFAULT 0,
  DownCaption TEXT, DownCode TEXT, DownPrice DOUBLE DEFAULT 0, DownFontName TEXT, DownFontSize INTEGER DEFAULT 0,
  Downstyle INTEGER DEFAULT 0, Downfcolor INTEGER DEFAULT 0, Downbcolor INTEGER DEFAULT 0, isline INTEGER DEFAULT 0,
  uptypeindex INTEGER DEFAULT 0, downtypeindex INTEGER DEFAULT 0
);
CREATE TABLE custombarcode (
  id INTEGER DEFAULT 0,
  customtype1 INTEGER DEFAULT 0, customvalue1 INTEGER DEFAULT 0, customshift1 INTEGER DEFAULT 0,
  customtype2 INTEGER DEFAULT 0, customvalue2 INTEGER DEFAULT 0, customshift2 INTEGER DEFAULT 0,
  customtype3 INTEGER DEFAULT 0, customvalue3 INTEGER DEFAULT 0, customshift3 INTEGER DEFAULT 0,
  customtype4 INTEGER DEFAULT 0, customvalue4 INTEGER DEFAULT 0, customshift4 INTEGER DEFAULT 0,
  customtype5 INTEGER DEFAULT 0, customvalue5 INTEGER DEFAULT 0, customshift5 INTEGER DEFAULT 0,
  customtype6 INTEGER DEFAULT 0, customvalue6 INTEGER DEFAULT 0, customshift6 INTEGER DEFAULT 0,
  customtype7 INTEGER DEFAULT 0, customvalue7 INTEGER DEFAULT 0, customshift7 INTEGER DEFAULT 0,
  customtype8 INTEGER DEFAULT 0, customvalue8 INTEGER DEFAULT 0, customshift8 INTEGER DEFAULT 0
);
CREATE TABLE plunutritions (pluno INTEGER DEFAULT 0, des TEXT, servingsize TEXT, servingper TEXT, cnt INTEGER DEFAULT 0);
CREATE TABLE plunutritionitem (
  id INTEGER DEFAULT 0, PLUNo INTEGER DEFAULT 0, elementid INTEGER DEFAULT 0, decimalDot INTEGER DEFAULT 0,
  val DOUBLE DEFAULT 0, per DOUBLE DEFAULT 0, nextTblIdx INTEGER DEFAULT 0, Unit TEXT, Caption TEXT
);
CREATE TABLE nutrElement (id INTEGER DEFAULT 0, Nutrient TEXT, Dailyvalue DOUBLE DEFAULT 0, Unit TEXT, bit0 INTEGER DEFAULT 0, bit1 INTEGER DEFAULT 0);
CREATE TABLE Weight (WeightNo INTEGER DEFAULT 0, WeightName TEXT, description TEXT);
CREATE TABLE Systemflag (id INTEGER DEFAULT 0, caption TEXT, adr INTEGER DEFAULT 0, itemvalue INTEGER DEFAULT 0, length INTEGER DEFAULT 0);
CREATE TABLE KeyEvents (event INTEGER DEFAULT 0, par_H INTEGER DEFAULT 0, par_L INTEGER DEFAULT 0, caption TEXT, description TEXT);
CREATE TABLE GridColumnItems (id INTEGER DEFAULT 0, tablename TEXT);
CREATE TABLE GridColumnItem (id INTEGER DEFAULT 0, tablename TEXT, FieldName TEXT, FieldNameEx TEXT, Visible INTEGER DEFAULT 0, pid INTEGER DEFAULT 0);
CREATE TABLE MachineManger (machineid TEXT, host TEXT, port INTEGER DEFAULT 0, baudrate INTEGER DEFAULT 0, comname TEXT, mode TEXT);
CREATE TABLE ConvertDataMain (id INTEGER DEFAULT 0, caption TEXT, ext TEXT, db_type INTEGER DEFAULT 0, splitterchar INTEGER DEFAULT 0, headerlines INTEGER DEFAULT 0);
CREATE TABLE ConvertDataItem (
  parentid INTEGER DEFAULT 0, fieldindex INTEGER DEFAULT 0, fieldname TEXT, exteriorfieldindex INTEGER DEFAULT 0,
  expressions INTEGER DEFAULT 0, fieldvalue TEXT, fieldtype TEXT
);
CREATE TABLE ad (msg TEXT);
CREATE TABLE headfoot (headmsg TEXT, footmsg TEXT);
CREATE TABLE Advertising (caption TEXT);
CREATE TABLE Ch_Busent (CardNo TEXT, StallRecNo TEXT, StallName TEXT, IdNo TEXT, LinkPhone TEXT);
CREATE TABLE Ch_Market (No INTEGER DEFAULT 0, MkName TEXT, StallNo TEXT);
CREATE TABLE Ch_Trace (
  GroupNo INTEGER DEFAULT 0, BusentCode TEXT, traceCode TEXT, pcode TEXT, intoStock DOUBLE DEFAULT 0, intoDate TEXT,
  useful_life INTEGER DEFAULT 0, ProducingArea TEXT, Remark TEXT, floatrate DOUBLE DEFAULT 0, otherwise TEXT,
  saleWeight DOUBLE DEFAULT 0, saleCount INTEGER DEFAULT 0, saleAmt DOUBLE DEFAULT 0
);
CREATE TABLE LP1_Config (scale_name TEXT, baudrate TEXT, scale_type TEXT, scale_sel INTEGER DEFAULT 0);

-- The rows the library updates and never inserts.
INSERT INTO headfoot (headmsg, footmsg) VALUES ('', '');
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 32)
INSERT INTO TextMsgMaintbl (id, HeadMsg) SELECT i, '' FROM n WHERE i <= 8;
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 32)
INSERT INTO TextMsgItemtbl (id, itemid, msg) SELECT m.id, n.i, '' FROM TextMsgMaintbl m, n;
