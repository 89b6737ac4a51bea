-- The pharmacy management program's (BRIMETEC) single-workstation database, as this program reads
-- and writes it (PS_DB, src/NormeTra/RHPS/DAL PS_*/HP_* DALs): an SQLite file under the Access name
-- GBHMS_DB/GBHMS_Data.mdb, read through the Jet stand-in (stubs/OleDb). setup.sh makes it.
-- Column types are Access types under the names the stand-in maps back to them (VARCHAR(n)/TEXT =
-- Text/Memo, INTEGER = Long, SMALLINT = Integer, REAL = Single, CURRENCY, DATETIME = Date/Time,
-- BIT = Yes/No with -1/0); text compares without regard to case, as in Jet.
-- 1753-01-01 marks "no date" (the program writes it for missing production/expiry dates).

CREATE TABLE BaseInfo (MdsType VARCHAR(1) COLLATE NOCASE, NodeType VARCHAR(2) COLLATE NOCASE, Code VARCHAR(8) COLLATE NOCASE, Name VARCHAR(60) COLLATE NOCASE, ChsCode VARCHAR(32) COLLATE NOCASE);
CREATE TABLE Consumption (ID VARCHAR(18) COLLATE NOCASE, Cost REAL DEFAULT 0, RealPay REAL DEFAULT 0, PayDate DATETIME, Amount SMALLINT DEFAULT 0, Worker VARCHAR(20) COLLATE NOCASE, IsPrescribe BIT DEFAULT 0);
CREATE TABLE ConsumptionPay (ConsumptionID VARCHAR(18) COLLATE NOCASE, PayWay VARCHAR(8) COLLATE NOCASE, Pay REAL DEFAULT 0, KeyData VARCHAR(50) COLLATE NOCASE);
CREATE TABLE DR_BZML (BZBM VARCHAR(20) COLLATE NOCASE, BZMC VARCHAR(100) COLLATE NOCASE, ZJM VARCHAR(50) COLLATE NOCASE, BZFL VARCHAR(20) COLLATE NOCASE, JMBZFL VARCHAR(20) COLLATE NOCASE);
CREATE TABLE FeesItemRelation (FeesCode VARCHAR(20) COLLATE NOCASE, IDCode VARCHAR(30) COLLATE NOCASE, Type INTEGER DEFAULT 0);
CREATE TABLE GuideRecord (ConsumptionID VARCHAR(18) COLLATE NOCASE, Guider INTEGER DEFAULT 0);
CREATE TABLE InChsStorageHistory (ID INTEGER PRIMARY KEY AUTOINCREMENT, InStorageID VARCHAR(20) COLLATE NOCASE, ChsMdcID VARCHAR(30) COLLATE NOCASE, Name VARCHAR(40) COLLATE NOCASE, Standards VARCHAR(40) COLLATE NOCASE, TypeCode VARCHAR(8) COLLATE NOCASE, UnitCode VARCHAR(8) COLLATE NOCASE, ProductionAreaCode VARCHAR(8) COLLATE NOCASE, SupplyFactoryCode VARCHAR(8) COLLATE NOCASE, InStorageDate DATETIME, [Count] REAL DEFAULT 0, InPrice REAL DEFAULT 0, OutPrice REAL DEFAULT 0);
CREATE TABLE InStorageHistory (ID INTEGER PRIMARY KEY AUTOINCREMENT, InStorageID VARCHAR(20) COLLATE NOCASE, BarCode VARCHAR(30) COLLATE NOCASE, Name VARCHAR(40) COLLATE NOCASE, Standards VARCHAR(40) COLLATE NOCASE, TypeCode VARCHAR(8) COLLATE NOCASE, UnitCode VARCHAR(8) COLLATE NOCASE, LicenseTitle VARCHAR(60) COLLATE NOCASE, ProductionFactoryCode VARCHAR(8) COLLATE NOCASE, SupplyFactoryCode VARCHAR(8) COLLATE NOCASE, BatchNumber VARCHAR(40) COLLATE NOCASE, ProductionDate DATETIME, EffectiveDate DATETIME, InStorageDate DATETIME, [Count] INTEGER DEFAULT 0, InPrice REAL DEFAULT 0, OutPrice REAL DEFAULT 0);
CREATE TABLE ItemPayWayRetail (ID VARCHAR(18) COLLATE NOCASE, PayWayCode VARCHAR(8) COLLATE NOCASE, Pay CURRENCY DEFAULT 0, PayDate DATETIME, Worker VARCHAR(20) COLLATE NOCASE);
CREATE TABLE MdcBatch (BarCode VARCHAR(30) COLLATE NOCASE, InStorageDate DATETIME, BatchNumber VARCHAR(40) COLLATE NOCASE, ProductionDate DATETIME, EffectiveDate DATETIME, InPrice REAL DEFAULT 0, OutPrice REAL DEFAULT 0, [Count] INTEGER DEFAULT 0, InCount INTEGER DEFAULT 0, SupplyFactoryCode VARCHAR(8) COLLATE NOCASE, PriceCode VARCHAR(8) COLLATE NOCASE, PriceEditDate DATETIME, Location VARCHAR(50) COLLATE NOCASE);
CREATE TABLE MdcChsBatch (ID VARCHAR(30) COLLATE NOCASE, InStorageDate DATETIME, BatchNumber VARCHAR(40) COLLATE NOCASE, ProductionDate DATETIME, EffectiveDate DATETIME, InPrice REAL DEFAULT 0, OutPrice REAL DEFAULT 0, [Count] REAL DEFAULT 0, InCount INTEGER DEFAULT 0, SupplyFactoryCode VARCHAR(8) COLLATE NOCASE, PriceCode VARCHAR(8) COLLATE NOCASE, PriceEditDate DATETIME, Location VARCHAR(50) COLLATE NOCASE);
CREATE TABLE MdcChsInVouchers (ID VARCHAR(20) COLLATE NOCASE, InStorageTypeCode VARCHAR(8) COLLATE NOCASE, SupplyFactoryCode VARCHAR(8) COLLATE NOCASE, IsIn BIT DEFAULT 0);
CREATE TABLE MdcChsRoom (ID VARCHAR(30) COLLATE NOCASE, Name VARCHAR(40) COLLATE NOCASE, ChsCode VARCHAR(20) COLLATE NOCASE, Standards VARCHAR(40) COLLATE NOCASE, TypeCode VARCHAR(8) COLLATE NOCASE, UnitCode VARCHAR(8) COLLATE NOCASE, ProductionAreaCode VARCHAR(8) COLLATE NOCASE, ProductionFactoryCode VARCHAR(8) COLLATE NOCASE, Discount SMALLINT DEFAULT 100, FractionBase REAL DEFAULT 1, IsDiscount BIT DEFAULT 0, IsFraction BIT DEFAULT 0, IsUnSell BIT DEFAULT 0, MaxStorage INTEGER DEFAULT 0, MinStorage INTEGER DEFAULT 0, MedicalInsuranceID VARCHAR(50) COLLATE NOCASE);
CREATE TABLE MdcInVouchers (ID VARCHAR(20) COLLATE NOCASE, InStorageTypeCode VARCHAR(8) COLLATE NOCASE, SupplyFactoryCode VARCHAR(8) COLLATE NOCASE, IsIn BIT DEFAULT 0);
CREATE TABLE MdcRoom (BarCode VARCHAR(30) COLLATE NOCASE, Name VARCHAR(40) COLLATE NOCASE, ChsCode VARCHAR(20) COLLATE NOCASE, ChsMdcID VARCHAR(20) COLLATE NOCASE, Standards VARCHAR(40) COLLATE NOCASE, TypeCode VARCHAR(8) COLLATE NOCASE, UnitCode VARCHAR(8) COLLATE NOCASE, DrugFormCode VARCHAR(20) COLLATE NOCASE, LicenseTitle VARCHAR(60) COLLATE NOCASE, ProductionFactoryCode VARCHAR(8) COLLATE NOCASE, Discount SMALLINT DEFAULT 100, FractionBase REAL DEFAULT 1, IsDiscount BIT DEFAULT 0, IsFraction BIT DEFAULT 0, IsUnSell BIT DEFAULT 0, MaxStorage INTEGER DEFAULT 0, MinStorage INTEGER DEFAULT 0, MedicalInsuranceID VARCHAR(50) COLLATE NOCASE, UseWay VARCHAR(50) COLLATE NOCASE, WorkMoney REAL DEFAULT 0);
CREATE TABLE OutContactShop (ConsumptionID VARCHAR(18) COLLATE NOCASE, ContactShopCode VARCHAR(8) COLLATE NOCASE);
CREATE TABLE OutPatientsFees (Code VARCHAR(3) COLLATE NOCASE, Name VARCHAR(40) COLLATE NOCASE, ChsCode VARCHAR(40) COLLATE NOCASE, Price REAL DEFAULT 0, Unit VARCHAR(8) COLLATE NOCASE, SubjectStudioCode VARCHAR(16) COLLATE NOCASE, TypeCode VARCHAR(16) COLLATE NOCASE, IsMemberDiscount BIT DEFAULT 0, MedicalInsuranceID VARCHAR(50) COLLATE NOCASE);
CREATE TABLE PatientInfo (ID VARCHAR(20) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, Sex BIT DEFAULT 0, Age INTEGER DEFAULT 0, AgeUnit VARCHAR(2) COLLATE NOCASE, Weight REAL DEFAULT 0, PersonID VARCHAR(20) COLLATE NOCASE, Address VARCHAR(40) COLLATE NOCASE, HealthyID VARCHAR(25) COLLATE NOCASE, LoginDate DATETIME, State INTEGER DEFAULT 0);
CREATE TABLE Permission (Code VARCHAR(4) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, [Key] VARCHAR(20) COLLATE NOCASE);
CREATE TABLE PrescriptionChineseMedicine (ID VARCHAR(20) COLLATE NOCASE, PrescriptionID VARCHAR(20) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, [Count] REAL DEFAULT 0, Unit VARCHAR(10) COLLATE NOCASE, UseWay VARCHAR(50) COLLATE NOCASE);
CREATE TABLE PrescriptionInfo (ID VARCHAR(20) COLLATE NOCASE, PatientID VARCHAR(20) COLLATE NOCASE, MedicalRecordID VARCHAR(20) COLLATE NOCASE, SubjectType VARCHAR(16) COLLATE NOCASE, FeesType VARCHAR(1) COLLATE NOCASE, Type VARCHAR(20) COLLATE NOCASE, ClinicalDiagnosis VARCHAR(100) COLLATE NOCASE, Remark VARCHAR(150) COLLATE NOCASE, PrescriptionDate DATETIME, PrescribingDoctor VARCHAR(16) COLLATE NOCASE, ReviewDoctor VARCHAR(16) COLLATE NOCASE, Formal VARCHAR(12) COLLATE NOCASE, AllocateDruggist VARCHAR(16) COLLATE NOCASE, ReviewDruggist VARCHAR(16) COLLATE NOCASE, DruggistSender VARCHAR(16) COLLATE NOCASE, Recipes INTEGER DEFAULT 0, IsPrescribe BIT DEFAULT 0);
CREATE TABLE PrescriptionMedicine (ID VARCHAR(20) COLLATE NOCASE, PrescriptionID VARCHAR(20) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, Standards VARCHAR(30) COLLATE NOCASE, [Count] REAL DEFAULT 0, Unit VARCHAR(10) COLLATE NOCASE, UseWay VARCHAR(50) COLLATE NOCASE);
CREATE TABLE RegisterPrescribe (ConsumptionID VARCHAR(20) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, Sex BIT DEFAULT 0, Age INTEGER DEFAULT 0, Address VARCHAR(30) COLLATE NOCASE, Telephone VARCHAR(16) COLLATE NOCASE, Doctor VARCHAR(20) COLLATE NOCASE, Checker VARCHAR(20) COLLATE NOCASE, Taker VARCHAR(20) COLLATE NOCASE, Illness VARCHAR(50) COLLATE NOCASE, RegPartType VARCHAR(40) COLLATE NOCASE, RegAddress VARCHAR(30) COLLATE NOCASE, RegDate DATETIME, [Memo] VARCHAR(100) COLLATE NOCASE);
CREATE TABLE Retail (ConsumptionID VARCHAR(18) COLLATE NOCASE, SNO VARCHAR(2) COLLATE NOCASE, BarCode VARCHAR(30) COLLATE NOCASE, [Count] INTEGER DEFAULT 0, UnitCode VARCHAR(8) COLLATE NOCASE, InPrice REAL DEFAULT 0, OutPrice REAL DEFAULT 0, Discount SMALLINT DEFAULT 100, PriceCode VARCHAR(8) COLLATE NOCASE, RetailDate DATETIME, RetailTime DATETIME, InStorageDate DATETIME);
CREATE TABLE RetailChs (ConsumptionID VARCHAR(18) COLLATE NOCASE, ChsMdcID VARCHAR(30) COLLATE NOCASE, [Count] INTEGER DEFAULT 0, UnitCode VARCHAR(8) COLLATE NOCASE, InPrice REAL DEFAULT 0, OutPrice REAL DEFAULT 0, Discount SMALLINT DEFAULT 100, PriceCode VARCHAR(8) COLLATE NOCASE, RetailDate DATETIME, RetailTime DATETIME, InStorageDate DATETIME);
CREATE TABLE RetailFees (FeesID VARCHAR(18) COLLATE NOCASE, ItemID VARCHAR(18) COLLATE NOCASE, [Count] INTEGER DEFAULT 0, Discount INTEGER DEFAULT 100, Price REAL DEFAULT 0, PayDate DATETIME, PayWayCode VARCHAR(8) COLLATE NOCASE, KeyData VARCHAR(50) COLLATE NOCASE);
CREATE TABLE Role (ID INTEGER, Name VARCHAR(20) COLLATE NOCASE);
CREATE TABLE RolePermission (RoleID INTEGER, Code VARCHAR(20) COLLATE NOCASE);
CREATE TABLE SysDisposition (ID INTEGER, KeyCode VARCHAR(20) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, [Value] VARCHAR(50) COLLATE NOCASE);
CREATE TABLE UserInfo (ID INTEGER, Name VARCHAR(20) COLLATE NOCASE, [Password] TEXT, RoleID INTEGER DEFAULT 0, IsEffective BIT DEFAULT -1, SubjectTypeCode VARCHAR(8) COLLATE NOCASE, UserType INTEGER DEFAULT 0);
-- Tables of DALs still missing (PS_ItemFeesDAL, PS_MemberCardDAL), after the models and their CP twins.
CREATE TABLE ItemFees (ID VARCHAR(18) COLLATE NOCASE, PatientID VARCHAR(20) COLLATE NOCASE, PatientName VARCHAR(20) COLLATE NOCASE, Pay REAL DEFAULT 0, PayDate DATETIME, PayWay VARCHAR(8) COLLATE NOCASE, Worker VARCHAR(20) COLLATE NOCASE);
CREATE TABLE MemberCard (ID VARCHAR(20) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, Sex BIT DEFAULT 0, Birthday DATETIME, IdentityCard VARCHAR(20) COLLATE NOCASE, Telephone VARCHAR(20) COLLATE NOCASE, Mobilephone VARCHAR(20) COLLATE NOCASE, Address VARCHAR(60) COLLATE NOCASE, Cash REAL DEFAULT 0, Discount REAL DEFAULT 100, Fraction REAL DEFAULT 0, CardState INTEGER DEFAULT 0, IsEffective BIT DEFAULT -1, LoginDate DATETIME, StateChangeDate DATETIME, Worker VARCHAR(20) COLLATE NOCASE, Remarks VARCHAR(100) COLLATE NOCASE);
CREATE TABLE MemberConsumption (CardID VARCHAR(20) COLLATE NOCASE, ConsumptionID VARCHAR(18) COLLATE NOCASE, IdentityCard VARCHAR(20) COLLATE NOCASE, Consumption REAL DEFAULT 0, Fraction REAL DEFAULT 0);

-- Sample data: the program's settings, users, codes, a few drugs and herbs in stock with their
-- batches and prices, fee items and insurance diagnoses.
INSERT INTO SysDisposition (ID, KeyCode, Name, [Value]) VALUES
 (1, 'DBVersion', '数据库版本', '3.0'),
 (2, 'DBType', '版本类型', 'Person'),
 (3, 'RHPS_MinVer', '诊所最低版本', '2.5'),
 (4, 'MdcChsDoctor', '医生统一折扣', '1'),
 (5, 'TicketPrinter', '小票打印机', ''),
 (6, 'BackUpPath', '备份路径', '');
-- setup.sh sets DBType to the edition it installs and an empty BackUpPath to <folder>/BackUp/.

-- Role 0 and user 0 are the administrator (all rights). User 1 is a pharmacist with pay rights (role 1),
-- user 2 a doctor (UserType 1: listed as 医师 in 门诊单机版) and user 3 a pharmacist without pay rights.
-- Passwords are kept as their hash (SecurityDES.ConvertSecString): administrator empty, the others "1".
INSERT INTO Role (ID, Name) VALUES (0, '管理员'), (1, '药师'), (2, '医师'), (3, '药士');
INSERT INTO UserInfo (ID, Name, [Password], RoleID, IsEffective, SubjectTypeCode, UserType) VALUES
 (0, '管理员', '1B2M2Y8AsgTpgAmY7PhCfg==', 0, -1, '000001', 0),
 (1, '药师', 'BtSWMsncm8tirq75lhK6aw==', 1, -1, '000001', 0),
 (2, '王医师', 'BtSWMsncm8tirq75lhK6aw==', 2, -1, '000002', 1),
 (3, '药士', 'BtSWMsncm8tirq75lhK6aw==', 3, -1, '000001', 0);
INSERT INTO Permission (Code, Name, [Key]) VALUES
 ('0601', '连接诊所', ''), ('0604', '更新价格', ''), ('0608', '诊所收费', ''), ('0610', '诊所开方', ''), ('0616', '共享病历', '');
INSERT INTO RolePermission (RoleID, Code) VALUES (1, '0601'), (1, '0608'), (1, '0610'), (2, '0601'), (2, '0610'), (3, '0601'), (3, '0610');

INSERT INTO BaseInfo (MdsType, NodeType, Code, Name, ChsCode) VALUES
 ('C', 'JS', '000001', '现金', 'XJ'),
 ('C', 'JS', '000002', '会员卡', 'HYK'),
 ('C', 'JS', '000003', '医保卡', 'YBK'),
 ('C', 'JS', '000004', '银行卡', 'YHK'),
 ('C', 'JG', '000001', '零售价', 'LSJ'),
 ('C', 'JG', '000002', '会员价', 'HYJ'),
 ('C', 'CK', '000001', '药房', 'YF'),
 ('C', 'RK', '000001', '采购入库', 'CGRK'),
 ('C', 'KS', '000001', '内科', 'NK'),
 ('C', 'KS', '000002', '中医科', 'ZYK'),
 ('C', 'KB', '000001', '内科', 'NK'),
 ('C', 'LB', '000001', '治疗费', 'ZLF'),
 ('C', 'LB', '000002', '挂号费', 'GHF'),
 ('X', 'FL', '000000', '未分类', 'WFL'),
 ('X', 'FL', '000001', '抗生素', 'KSS'),
 ('X', 'FL', '000002', '解热镇痛', 'JRZT'),
 ('X', 'FL', '000003', '输液', 'SY'),
 ('X', 'DW', '000001', '盒', 'H'),
 ('X', 'DW', '000002', '瓶', 'P'),
 ('X', 'DW', '000003', '粒', 'L'),
 ('X', 'JX', '000001', '片剂', 'PJ'),
 ('X', 'JX', '000002', '胶囊剂', 'JNJ'),
 ('X', 'JX', '000003', '注射剂', 'ZSJ'),
 ('X', 'SC', '000001', '华北制药', 'HBZY'),
 ('X', 'SC', '000002', '白云山制药', 'BYSZY'),
 ('X', 'GY', '000001', '国药控股', 'GYKG'),
 ('X', 'WL', '000001', '分店', 'FD'),
 ('Z', 'FL', '000000', '未分类', 'WFL'),
 ('Z', 'FL', '000001', '解表药', 'JBY'),
 ('Z', 'FL', '000002', '补虚药', 'BXY'),
 ('Z', 'DW', '000001', '克', 'K'),
 ('Z', 'CD', '000001', '甘肃', 'GS'),
 ('Z', 'CD', '000002', '内蒙古', 'NMG'),
 ('Z', 'GY', '000001', '国药控股', 'GYKG'),
 ('Z', 'WL', '000001', '分店', 'FD');

-- Western drugs (MdcRoom) with a batch each (MdcBatch) and the stock-in records behind them.
INSERT INTO MdcRoom (BarCode, Name, ChsCode, ChsMdcID, Standards, TypeCode, UnitCode, DrugFormCode, LicenseTitle, ProductionFactoryCode, Discount, FractionBase, IsDiscount, IsFraction, IsUnSell, MaxStorage, MinStorage, MedicalInsuranceID, UseWay, WorkMoney) VALUES
 ('6901234500011', '阿莫西林胶囊', 'AMXLJN', '', '0.25g*24粒', '000001', '000001', '000002', '国药准字H13023964', '000001', 100, 24, 0, -1, 0, 200, 10, '', '口服', 0),
 ('6901234500028', '布洛芬缓释胶囊', 'BLFHSJN', '', '0.3g*20粒', '000002', '000001', '000002', '国药准字H10900089', '000002', 100, 20, 0, -1, 0, 200, 10, '', '口服', 0),
 ('6901234500035', '氯化钠注射液', 'LHNZSY', '', '0.9%*250ml', '000003', '000002', '000003', '国药准字H13023201', '000001', 100, 1, 0, 0, 0, 500, 20, '', '静脉滴注', 0);
INSERT INTO MdcBatch (BarCode, InStorageDate, BatchNumber, ProductionDate, EffectiveDate, InPrice, OutPrice, [Count], InCount, SupplyFactoryCode, PriceCode, PriceEditDate, Location) VALUES
 ('6901234500011', '2024-01-10 09:00:00', 'A240101', '2023-12-01 00:00:00', '2030-11-30 00:00:00', 8.5, 12.0, 100, 100, '000001', '000001', '2024-01-10 09:00:00', ''),
 ('6901234500028', '2024-01-10 09:00:00', 'B240102', '2023-12-15 00:00:00', '2030-12-14 00:00:00', 10.2, 15.8, 80, 80, '000001', '000001', '2024-01-10 09:00:00', ''),
 ('6901234500035', '2024-01-10 09:00:00', 'N240103', '2024-01-01 00:00:00', '2030-12-31 00:00:00', 2.1, 4.5, 300, 300, '000001', '000001', '2024-01-10 09:00:00', '');
INSERT INTO MdcInVouchers (ID, InStorageTypeCode, SupplyFactoryCode, IsIn) VALUES ('RK2401100001', '000001', '000001', -1);
INSERT INTO InStorageHistory (InStorageID, BarCode, Name, Standards, TypeCode, UnitCode, LicenseTitle, ProductionFactoryCode, SupplyFactoryCode, BatchNumber, ProductionDate, EffectiveDate, InStorageDate, [Count], InPrice, OutPrice) VALUES
 ('RK2401100001', '6901234500011', '阿莫西林胶囊', '0.25g*24粒', '000001', '000001', '国药准字H13023964', '000001', '000001', 'A240101', '2023-12-01 00:00:00', '2030-11-30 00:00:00', '2024-01-10 09:00:00', 100, 8.5, 12.0),
 ('RK2401100001', '6901234500028', '布洛芬缓释胶囊', '0.3g*20粒', '000002', '000001', '国药准字H10900089', '000002', '000001', 'B240102', '2023-12-15 00:00:00', '2030-12-14 00:00:00', '2024-01-10 09:00:00', 80, 10.2, 15.8),
 ('RK2401100001', '6901234500035', '氯化钠注射液', '0.9%*250ml', '000003', '000002', '国药准字H13023201', '000001', '000001', 'N240103', '2024-01-01 00:00:00', '2030-12-31 00:00:00', '2024-01-10 09:00:00', 300, 2.1, 4.5);

-- Herbs (MdcChsRoom, priced per gram) with a batch each (MdcChsBatch) and their stock-in records.
INSERT INTO MdcChsRoom (ID, Name, ChsCode, Standards, TypeCode, UnitCode, ProductionAreaCode, ProductionFactoryCode, Discount, FractionBase, IsDiscount, IsFraction, IsUnSell, MaxStorage, MinStorage, MedicalInsuranceID) VALUES
 ('Z000001', '黄芪', 'HQ', '统货', '000002', '000001', '000002', '', 100, 1, 0, 0, 0, 20000, 500, ''),
 ('Z000002', '当归', 'DG', '统货', '000002', '000001', '000001', '', 100, 1, 0, 0, 0, 20000, 500, ''),
 ('Z000003', '麻黄', 'MH', '统货', '000001', '000001', '000002', '', 100, 1, 0, 0, 0, 20000, 500, '');
INSERT INTO MdcChsBatch (ID, InStorageDate, BatchNumber, ProductionDate, EffectiveDate, InPrice, OutPrice, [Count], InCount, SupplyFactoryCode, PriceCode, PriceEditDate, Location) VALUES
 ('Z000001', '2024-01-10 10:00:00', 'HQ2401', '2023-10-01 00:00:00', '2030-09-30 00:00:00', 0.08, 0.12, 5000, 5000, '000001', '000001', '2024-01-10 10:00:00', ''),
 ('Z000002', '2024-01-10 10:00:00', 'DG2401', '2023-10-01 00:00:00', '2030-09-30 00:00:00', 0.15, 0.22, 5000, 5000, '000001', '000001', '2024-01-10 10:00:00', ''),
 ('Z000003', '2024-01-10 10:00:00', 'MH2401', '2023-10-01 00:00:00', '2030-09-30 00:00:00', 0.05, 0.09, 3000, 3000, '000001', '000001', '2024-01-10 10:00:00', '');
INSERT INTO MdcChsInVouchers (ID, InStorageTypeCode, SupplyFactoryCode, IsIn) VALUES ('RZ2401100001', '000001', '000001', -1);
INSERT INTO InChsStorageHistory (InStorageID, ChsMdcID, Name, Standards, TypeCode, UnitCode, ProductionAreaCode, SupplyFactoryCode, InStorageDate, [Count], InPrice, OutPrice) VALUES
 ('RZ2401100001', 'Z000001', '黄芪', '统货', '000002', '000001', '000002', '000001', '2024-01-10 10:00:00', 5000, 0.08, 0.12),
 ('RZ2401100001', 'Z000002', '当归', '统货', '000002', '000001', '000001', '000001', '2024-01-10 10:00:00', 5000, 0.15, 0.22),
 ('RZ2401100001', 'Z000003', '麻黄', '统货', '000001', '000001', '000002', '000001', '2024-01-10 10:00:00', 3000, 0.05, 0.09);

-- Fee items (treatment and registration) and insurance diagnoses.
INSERT INTO OutPatientsFees (Code, Name, ChsCode, Price, Unit, SubjectStudioCode, TypeCode, IsMemberDiscount, MedicalInsuranceID) VALUES
 ('001', '挂号费', 'GHF', 5, '次', '000001', '000002', 0, ''),
 ('002', '针灸', 'ZJ', 20, '次', '000002', '000001', -1, ''),
 ('003', '推拿', 'TN', 30, '次', '000002', '000001', -1, '');
INSERT INTO DR_BZML (BZBM, BZMC, ZJM, BZFL, JMBZFL) VALUES
 ('J06.900', '急性上呼吸道感染', 'JXSHXDGR', '', ''),
 ('I10.x00', '原发性高血压', 'YFXGXY', '', '');

-- Member cards (discount in percent, balance in Cash); the holder of M0001 is also the patient 20240110001.
INSERT INTO MemberCard (ID, Name, Sex, Birthday, IdentityCard, Telephone, Mobilephone, Address, Cash, Discount, Fraction, CardState, IsEffective, LoginDate, StateChangeDate, Worker, Remarks) VALUES
 ('M0001', '张三', -1, '1985-03-12 00:00:00', '110101198503120011', '', '13800000001', '北京市东城区', 200, 95, 0, 0, -1, '2024-01-10 00:00:00', '1753-01-01 00:00:00', '药师', ''),
 ('M0002', '李红', 0, '1990-07-01 00:00:00', '110101199007010022', '010-66660002', '13800000002', '北京市西城区', 500, 90, 0, 0, -1, '2024-01-10 00:00:00', '1753-01-01 00:00:00', '药师', ''),
 ('M0003', '王五', -1, '1753-01-01 00:00:00', '', '', '13800000003', '', 0, 100, 0, 0, -1, '2024-01-10 00:00:00', '1753-01-01 00:00:00', '药师', '');
INSERT INTO PatientInfo (ID, Name, Sex, Age, AgeUnit, Weight, PersonID, Address, HealthyID, LoginDate, State) VALUES
 ('20240110001', '张三', -1, 38, '岁', 0, '110101198503120011', '北京市东城区', '', '2024-01-10 00:00:00', 0);
