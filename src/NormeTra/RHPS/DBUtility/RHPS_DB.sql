-- RHPS_DB.mdb: the program's own database (AccessSQLHelper.ConnectDB opens <program folder>/RHPS_DB/RHPS_DB.mdb).
-- Here it is an SQLite file under the Access name, read through the Jet stand-in (stubs/OleDb); the
-- build makes it from this script when it does not exist yet (build/RHPS/RHPS_DB.targets).
-- The tables the local DALs use (src/NormeTra/RHPS/DAL, plus MoublePrescription and MedicalRecordField
-- for the DALs still missing), in their plainest working form: Access column types under the names the
-- stand-in maps back to them (VARCHAR(n)/TEXT = Text/Memo, INTEGER = Long, SMALLINT = Integer,
-- REAL = Single, DATETIME = Date/Time, BIT = Yes/No, BIGINT), AutoNumber IDs as INTEGER PRIMARY KEY
-- AUTOINCREMENT, and text compared without regard to case, as Jet does. Yes/No values are -1/0.
-- Then the rows the program needs to start and log in.

CREATE TABLE BaseInfo (MdsType VARCHAR(1) COLLATE NOCASE, NodeType VARCHAR(2) COLLATE NOCASE, Code VARCHAR(8) COLLATE NOCASE, Name VARCHAR(60) COLLATE NOCASE, ChsCode VARCHAR(30) COLLATE NOCASE, PRIMARY KEY (MdsType, NodeType, Code));
CREATE TABLE ChsFormulae (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER DEFAULT 0, Name VARCHAR(30) COLLATE NOCASE, ChsCode VARCHAR(15) COLLATE NOCASE, [Function] VARCHAR(50) COLLATE NOCASE, MainFunction VARCHAR(200) COLLATE NOCASE, Remark VARCHAR(255) COLLATE NOCASE);
CREATE TABLE ChsFormulaeDetail (ID INTEGER, FormulaeID INTEGER, RelationID VARCHAR(25) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, [Count] REAL, Unit VARCHAR(8) COLLATE NOCASE, UseWay VARCHAR(50) COLLATE NOCASE);
CREATE TABLE ChsFormulaePart (ID INTEGER PRIMARY KEY AUTOINCREMENT, ChsFormulaeID INTEGER, [Function] VARCHAR(255) COLLATE NOCASE, UpdateDate DATETIME);
CREATE TABLE ChsFormulaePartDetail (ID INTEGER, FormulaePartID INTEGER, Name VARCHAR(20) COLLATE NOCASE, [Count] INTEGER, Unit VARCHAR(8) COLLATE NOCASE, UseWay VARCHAR(50) COLLATE NOCASE, IsCut BIT DEFAULT 0, RelationID VARCHAR(25) COLLATE NOCASE);
CREATE TABLE DictionaryMdc ([No] INTEGER, BarCode VARCHAR(30) COLLATE NOCASE, Name VARCHAR(40) COLLATE NOCASE, ChsCode VARCHAR(21) COLLATE NOCASE, UnitCode VARCHAR(10) COLLATE NOCASE, LicenseTitle VARCHAR(60) COLLATE NOCASE, Standards VARCHAR(40) COLLATE NOCASE, ProductionFactoryCode VARCHAR(50) COLLATE NOCASE, IsSysMdc BIT DEFAULT 0, DrugFormCode VARCHAR(16) COLLATE NOCASE, UseWay VARCHAR(50) COLLATE NOCASE, Mark VARCHAR(200) COLLATE NOCASE, Price REAL DEFAULT 0, SysID VARCHAR(30) COLLATE NOCASE, MedicalInsuranceID VARCHAR(50) COLLATE NOCASE);
CREATE TABLE DictionaryMdcChs ([No] INTEGER, ID VARCHAR(25) COLLATE NOCASE, Name VARCHAR(40) COLLATE NOCASE, ChsCode VARCHAR(21) COLLATE NOCASE, UnitCode VARCHAR(10) COLLATE NOCASE, Standards VARCHAR(40) COLLATE NOCASE, ProductionAreaCode VARCHAR(50) COLLATE NOCASE, IsSysMdc BIT DEFAULT 0, Mark VARCHAR(200) COLLATE NOCASE, Price REAL DEFAULT 0, SysID VARCHAR(30) COLLATE NOCASE, MedicalInsuranceID VARCHAR(50) COLLATE NOCASE);
CREATE TABLE DirChsFormulae (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER DEFAULT 0, Name VARCHAR(30) COLLATE NOCASE, Type VARCHAR(2) COLLATE NOCASE, Description VARCHAR(100) COLLATE NOCASE);
CREATE TABLE DirFormulae (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER DEFAULT 0, Name VARCHAR(30) COLLATE NOCASE, Type VARCHAR(2) COLLATE NOCASE, Description VARCHAR(100) COLLATE NOCASE);
CREATE TABLE DirMedicalMouble (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER DEFAULT 0, Name VARCHAR(30) COLLATE NOCASE, Type VARCHAR(2) COLLATE NOCASE, Description VARCHAR(100) COLLATE NOCASE);
CREATE TABLE DirMedicalRecords (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER DEFAULT 0, Name VARCHAR(30) COLLATE NOCASE, Type VARCHAR(2) COLLATE NOCASE, Description VARCHAR(100) COLLATE NOCASE);
CREATE TABLE Formulae (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER DEFAULT 0, Type INTEGER DEFAULT 0, Name VARCHAR(30) COLLATE NOCASE, ClinicalDiagnosis VARCHAR(180) COLLATE NOCASE, Remark VARCHAR(100) COLLATE NOCASE);
CREATE TABLE FormulaeMdcDetail (ID INTEGER, FormulaeID INTEGER, GroupID INTEGER DEFAULT 0, DisplayIndex INTEGER DEFAULT 0, Name VARCHAR(40) COLLATE NOCASE, [Count] INTEGER, Unit VARCHAR(8) COLLATE NOCASE, UseWay VARCHAR(50) COLLATE NOCASE, SkinTest VARCHAR(14) COLLATE NOCASE, Standards VARCHAR(30) COLLATE NOCASE, RelationID VARCHAR(25) COLLATE NOCASE);
CREATE TABLE InjectionDetail (ID VARCHAR(24) COLLATE NOCASE, PrescriptionID VARCHAR(20) COLLATE NOCASE, GroupID INTEGER DEFAULT 0, DisplayIndex INTEGER DEFAULT 0, Name VARCHAR(40) COLLATE NOCASE, Standards VARCHAR(30) COLLATE NOCASE, UseCount VARCHAR(8) COLLATE NOCASE, Unit VARCHAR(10) COLLATE NOCASE, UseWay VARCHAR(50) COLLATE NOCASE, SkinTest VARCHAR(14) COLLATE NOCASE, UseWayItem VARCHAR(50) COLLATE NOCASE, UnitCode VARCHAR(8) COLLATE NOCASE, InPrice REAL DEFAULT 0, Price REAL DEFAULT 0, MedicalInsuranceID VARCHAR(50) COLLATE NOCASE);
CREATE TABLE MedicalMoubleRecords (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER DEFAULT 0, CreateDate DATETIME, Name VARCHAR(30) COLLATE NOCASE, Subject VARCHAR(30) COLLATE NOCASE, ChiefComplaint VARCHAR(190) COLLATE NOCASE, PresentIllnessHistory TEXT COLLATE NOCASE, PastHistory TEXT COLLATE NOCASE, PersonalHistory VARCHAR(250) COLLATE NOCASE, FamillyHistory VARCHAR(250) COLLATE NOCASE, MenorrheaChildbearingHistory VARCHAR(250) COLLATE NOCASE, PhysicalExamination TEXT COLLATE NOCASE, LaboratoryFindings VARCHAR(150) COLLATE NOCASE, TherapeuticObservations VARCHAR(250) COLLATE NOCASE, ClinicalDiagnosis VARCHAR(250) COLLATE NOCASE, Explain TEXT COLLATE NOCASE, UserID INTEGER DEFAULT 0);
CREATE TABLE MedicalRecordField (ID INTEGER PRIMARY KEY AUTOINCREMENT, ParentID INTEGER DEFAULT 0, Name VARCHAR(50) COLLATE NOCASE, Content TEXT COLLATE NOCASE);
CREATE TABLE MedicalRecords (PID VARCHAR(20) COLLATE NOCASE, MID VARCHAR(20) COLLATE NOCASE, RecordType INTEGER DEFAULT 0, VisitDate DATETIME, Subject VARCHAR(20) COLLATE NOCASE, Doctor VARCHAR(20) COLLATE NOCASE, ChiefComplaint VARCHAR(190) COLLATE NOCASE, PresentIllnessHistory TEXT COLLATE NOCASE, PastHistory TEXT COLLATE NOCASE, PersonalHistory VARCHAR(180) COLLATE NOCASE, FamillyHistory VARCHAR(180) COLLATE NOCASE, MenorrheaChildbearingHistory VARCHAR(180) COLLATE NOCASE, PhysicalExamination TEXT COLLATE NOCASE, LaboratoryFindings TEXT COLLATE NOCASE, TherapeuticObservations VARCHAR(180) COLLATE NOCASE, ClinicalDiagnosis VARCHAR(180) COLLATE NOCASE, Explain TEXT COLLATE NOCASE, Shared INTEGER DEFAULT 0, MRPicturePath VARCHAR(100) COLLATE NOCASE, PRIMARY KEY (PID, MID, RecordType));
CREATE TABLE MessageDetail (GU_ID VARCHAR(50) COLLATE NOCASE, Type INTEGER DEFAULT 0, MedicalType VARCHAR(2) COLLATE NOCASE, MedicalRecordID VARCHAR(20) COLLATE NOCASE, DoctorID VARCHAR(20) COLLATE NOCASE, SufferID VARCHAR(20) COLLATE NOCASE, MessageInfo TEXT COLLATE NOCASE, SendDate DATETIME, CreateDate DATETIME, InfoType INTEGER DEFAULT 0);
CREATE TABLE MoubleMedicalRecord (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name VARCHAR(20) COLLATE NOCASE, Type VARCHAR(20) COLLATE NOCASE, PrinterName VARCHAR(50) COLLATE NOCASE, ReportName VARCHAR(100) COLLATE NOCASE);
CREATE TABLE MoublePrescription (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name VARCHAR(50) COLLATE NOCASE, BackColorIndex INTEGER DEFAULT 0, FontColorIndex INTEGER DEFAULT 0, IsMdc SMALLINT DEFAULT 0, PrinterName VARCHAR(50) COLLATE NOCASE, ReportName VARCHAR(100) COLLATE NOCASE);
CREATE TABLE PatientInfo (ID VARCHAR(20) COLLATE NOCASE PRIMARY KEY, Name VARCHAR(50) COLLATE NOCASE, Sex BIT DEFAULT 0, Age INTEGER DEFAULT 0, AgeUnit VARCHAR(2) COLLATE NOCASE, Weight REAL DEFAULT 0, PersonID VARCHAR(20) COLLATE NOCASE, Address VARCHAR(40) COLLATE NOCASE, HealthyID VARCHAR(25) COLLATE NOCASE, Nation VARCHAR(16) COLLATE NOCASE, Telephone VARCHAR(20) COLLATE NOCASE, LoginDate DATETIME);
CREATE TABLE PatientInfoMedical (ID VARCHAR(20) COLLATE NOCASE PRIMARY KEY, BloodGroup VARCHAR(20) COLLATE NOCASE, NativePlace VARCHAR(20) COLLATE NOCASE, Occupation VARCHAR(20) COLLATE NOCASE, MaritalStatus VARCHAR(8) COLLATE NOCASE, AllergiesHistory VARCHAR(180) COLLATE NOCASE, FeesType VARCHAR(12) COLLATE NOCASE, ClassType VARCHAR(20) COLLATE NOCASE, UnitName VARCHAR(100) COLLATE NOCASE, LoginDate DATETIME);
CREATE TABLE PrescriptionChineseMedicine (ID VARCHAR(20) COLLATE NOCASE, PrescriptionID VARCHAR(20) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, [Count] REAL DEFAULT 0, Unit VARCHAR(10) COLLATE NOCASE, UseWay VARCHAR(50) COLLATE NOCASE, Price REAL DEFAULT 0, InPrice REAL DEFAULT 0, UnitCode VARCHAR(8) COLLATE NOCASE, Standards VARCHAR(60) COLLATE NOCASE, MedicalInsuranceID VARCHAR(50) COLLATE NOCASE);
CREATE TABLE PrescriptionInfo (ID VARCHAR(20) COLLATE NOCASE PRIMARY KEY, PatientID VARCHAR(20) COLLATE NOCASE, MID VARCHAR(20) COLLATE NOCASE, MedicalRecordID VARCHAR(20) COLLATE NOCASE, RecordType INTEGER DEFAULT 0, SubjectType VARCHAR(16) COLLATE NOCASE, FeesType VARCHAR(1) COLLATE NOCASE, Type VARCHAR(20) COLLATE NOCASE, ClinicalDiagnosis VARCHAR(100) COLLATE NOCASE, Remark VARCHAR(255) COLLATE NOCASE, PrescriptionDate DATETIME, PrescribingDoctor VARCHAR(16) COLLATE NOCASE, ReviewDoctor VARCHAR(16) COLLATE NOCASE, Formal VARCHAR(12) COLLATE NOCASE, AllocateDruggist VARCHAR(16) COLLATE NOCASE, ReviewDruggist VARCHAR(16) COLLATE NOCASE, DruggistSender VARCHAR(16) COLLATE NOCASE, Recipes INTEGER DEFAULT 0, InjectionType VARCHAR(20) COLLATE NOCASE, EffectiveCode VARCHAR(10) COLLATE NOCASE, Cost REAL DEFAULT 0, IsPrescribe BIT DEFAULT 0);
CREATE TABLE PrescriptionMedicine (ID VARCHAR(20) COLLATE NOCASE, PrescriptionID VARCHAR(20) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, Standards VARCHAR(30) COLLATE NOCASE, [Count] REAL DEFAULT 0, Unit VARCHAR(10) COLLATE NOCASE, UseWay VARCHAR(50) COLLATE NOCASE, Price REAL DEFAULT 0, InPrice REAL DEFAULT 0, UnitCode VARCHAR(8) COLLATE NOCASE, SkinTest VARCHAR(14) COLLATE NOCASE, MedicalInsuranceID VARCHAR(50) COLLATE NOCASE);
CREATE TABLE SysDisposition (ID INTEGER PRIMARY KEY, KeyCode VARCHAR(20) COLLATE NOCASE, Name VARCHAR(20) COLLATE NOCASE, [Value] VARCHAR(50) COLLATE NOCASE);
CREATE TABLE Users (ID INTEGER PRIMARY KEY AUTOINCREMENT, LoginName VARCHAR(50) COLLATE NOCASE, LoginPwd VARCHAR(100), MdcUserName VARCHAR(50) COLLATE NOCASE, MdcUserPwd VARCHAR(100), SubjectTypeCode VARCHAR(8) COLLATE NOCASE, IsDelete INTEGER DEFAULT 0, DoctorID BIGINT DEFAULT 0, UseType INTEGER DEFAULT 1, MIRIVEXUserName VARCHAR(50) COLLATE NOCASE, MIRIVEXUserPwd VARCHAR(100), MIRIVEXRealName VARCHAR(50) COLLATE NOCASE, MIRIVEXEffectiveDate VARCHAR(50), MIRIVEXUserSex BIT DEFAULT 0, MIRIVEXAuthenticationCode VARCHAR(255), TKey VARCHAR(255));

-- The administrator, ID 1 (the pharmacy program's auto-login links its user to ID 1): LoginName admin,
-- empty password (LoginPwd is SecurityDES.ConvertSecString(""): Base64 of the MD5 of the UTF-16 text).
INSERT INTO Users (ID, LoginName, LoginPwd, MdcUserName, MdcUserPwd, SubjectTypeCode, IsDelete, DoctorID, UseType, MIRIVEXUserName, MIRIVEXUserPwd, MIRIVEXRealName, MIRIVEXEffectiveDate, MIRIVEXUserSex, MIRIVEXAuthenticationCode, TKey)
VALUES (1, 'admin', '1B2M2Y8AsgTpgAmY7PhCfg==', '', '', '000001', 0, 0, 1, '', '', '', '', 0, '', '');

-- DBVersion: the data version the program's code carries (CommonTool.DBVersion 2.5); UserVersion: the edition
-- code, 'ChuFang_JiaJian' turns on the add/cut variants of Chinese formulas (ChsMdcFormulae).
INSERT INTO SysDisposition (ID, KeyCode, Name, [Value]) VALUES (1, 'DBVersion', '数据库版本', '2.5');
INSERT INTO SysDisposition (ID, KeyCode, Name, [Value]) VALUES (2, 'UserVersion', '用户版本', 'ChuFang_JiaJian');

-- Base parameters (MdsType X Western, Z Chinese, C common; NodeType as the DAL stores it, at most 2
-- characters: BaseInfoDal binds @nodeType as VarChar(2), so 'YFXM' is looked up as 'YF' and 'GMS' as 'GM').
INSERT INTO BaseInfo (MdsType, NodeType, Code, Name, ChsCode) VALUES
 ('C', 'JS', '000001', '现金', 'XJ'),
 ('C', 'JS', '000002', '医保卡', 'YBK'),
 ('C', 'JG', '000001', '零售价', 'LSJ'),
 ('C', 'KB', '000001', '内科', 'NK'),
 ('C', 'KB', '000002', '外科', 'WK'),
 ('C', 'KB', '000003', '中医科', 'ZYK'),
 ('C', 'KB', '000004', '儿科', 'EK'),
 ('C', 'FL', '000001', '普通', 'PT'),
 ('C', 'FL', '000002', '医保', 'YB'),
 ('C', 'MZ', '000001', '汉族', 'HZ'),
 ('C', 'MZ', '000002', '回族', 'HZ'),
 ('C', 'MZ', '000003', '蒙古族', 'MGZ'),
 ('C', 'ZY', '000001', '工人', 'GR'),
 ('C', 'ZY', '000002', '农民', 'NM'),
 ('C', 'ZY', '000003', '教师', 'JS'),
 ('C', 'ZY', '000004', '学生', 'XS'),
 ('C', 'GM', '000001', '青霉素', 'QMS'),
 ('C', 'GM', '000002', '磺胺类', 'HAL'),
 ('C', 'XM', '000001', '针灸', 'ZJ'),
 ('C', 'XM', '000002', '推拿', 'TN'),
 ('C', 'XM', '000003', '拔罐', 'BG'),
 ('C', 'YF', '000001', '每日一次', 'MRYC'),
 ('C', 'YF', '000002', '隔日一次', 'GRYC'),
 ('X', 'YF', '000001', '口服', 'KF'),
 ('X', 'YF', '000002', '外用', 'WY'),
 ('X', 'YF', '000003', '含服', 'HF'),
 ('X', 'ZS', '000001', '静脉滴注', 'JMDZ'),
 ('X', 'ZS', '000002', '肌肉注射', 'JRZS'),
 ('X', 'ZS', '000003', '皮下注射', 'PXZS'),
 ('X', 'BZ', '000001', '饭后服用', 'FHFY'),
 ('X', 'BZ', '000002', '睡前服用', 'SQFY'),
 ('X', 'FL', '000001', '抗生素', 'KSS'),
 ('X', 'FL', '000002', '解热镇痛', 'JRZT'),
 ('X', 'ZD', '000001', '上呼吸道感染', 'SHXDGR'),
 ('X', 'ZD', '000002', '急性支气管炎', 'JXZQGY'),
 ('X', 'ZD', '000003', '高血压', 'GXY'),
 ('Z', 'ZD', '000001', '感冒', 'GM'),
 ('Z', 'ZD', '000002', '咳嗽', 'KS'),
 ('Z', 'ZD', '000003', '胃痛', 'WT'),
 ('Z', 'JF', '000001', '水煎服', 'SJF'),
 ('Z', 'JF', '000002', '先煎', 'XJ'),
 ('Z', 'JF', '000003', '后下', 'HX'),
 ('Z', 'BZ', '000001', '一日两次', 'YRLC'),
 ('Z', 'BZ', '000002', '忌生冷', 'JSL'),
 ('Z', 'FL', '000001', '解表药', 'JBY'),
 ('Z', 'FL', '000002', '清热药', 'QRY'),
 ('Z', 'XW', '000001', '足三里', 'ZSL'),
 ('Z', 'XW', '000002', '合谷', 'HG');

-- Print templates (MoublePrescription.IsMdc: 0 Chinese, 1 Western, 2 item prescription) and a medical record template.
INSERT INTO MoublePrescription (ID, Name, BackColorIndex, FontColorIndex, IsMdc, PrinterName, ReportName) VALUES
 (1, '西药处方', 0, 0, 1, '', 'Prescription.frx'),
 (2, '项目处方', 0, 0, 2, '', 'ItemPrescription.frx'),
 (3, '中药处方', 0, 0, 0, '', 'ChsPrescription.frx');
INSERT INTO MoubleMedicalRecord (ID, Name, Type, PrinterName, ReportName) VALUES (1, '门诊病历', '0', '', 'MedicalRecord.frx');
