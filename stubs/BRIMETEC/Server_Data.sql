-- The pharmacy management program's multi-workstation server database (SQL Server), as this
-- program reads and writes it (CP_DB, src/NormeTra/RHPS/DAL CP_*/HC_* DALs): an SQLite file read
-- through the SQL Server stand-in (stubs/SqlClient). SetupServer.cs makes it from GBHMS_Data.sql
-- (the tables both editions share, with their sample data) and then this file: the columns and
-- tables only the server has, its sample data, and the settings of the edition. BIT is SQL Server's
-- bit (1/0; SetupServer turns the shared sample data's -1 into 1).
ALTER TABLE PatientInfo ADD ChsCode VARCHAR(20) COLLATE NOCASE;
ALTER TABLE PatientInfo ADD Nation VARCHAR(20) COLLATE NOCASE;
ALTER TABLE PatientInfo ADD Telephone VARCHAR(20) COLLATE NOCASE;
ALTER TABLE PrescriptionInfo ADD RecordType INTEGER DEFAULT 0;
ALTER TABLE PrescriptionInfo ADD Cost FLOAT DEFAULT 0;
ALTER TABLE PrescriptionInfo ADD EffectiveCode VARCHAR(20) COLLATE NOCASE;
ALTER TABLE PrescriptionInfo ADD MID VARCHAR(20) COLLATE NOCASE;
ALTER TABLE PrescriptionMedicine ADD InPrice FLOAT DEFAULT 0;
ALTER TABLE PrescriptionMedicine ADD UnitCode VARCHAR(8) COLLATE NOCASE;
ALTER TABLE PrescriptionMedicine ADD MedicalInsuranceID VARCHAR(50) COLLATE NOCASE;
ALTER TABLE PrescriptionMedicine ADD Price FLOAT DEFAULT 0;
ALTER TABLE PrescriptionChineseMedicine ADD Standards VARCHAR(30) COLLATE NOCASE;
ALTER TABLE PrescriptionChineseMedicine ADD InPrice FLOAT DEFAULT 0;
ALTER TABLE PrescriptionChineseMedicine ADD UnitCode VARCHAR(8) COLLATE NOCASE;
ALTER TABLE PrescriptionChineseMedicine ADD MedicalInsuranceID VARCHAR(50) COLLATE NOCASE;
ALTER TABLE PrescriptionChineseMedicine ADD Price FLOAT DEFAULT 0;
-- The chat account of a program user, as the chat login stores it (013 CP_UserInfoDAL.SaveMIRIVEXUser, SaveMIRIVEXAuthenticationCode).
ALTER TABLE UserInfo ADD MIRIVEXUserName VARCHAR(50) COLLATE NOCASE;
ALTER TABLE UserInfo ADD MIRIVEXUserPwd VARCHAR(100);
ALTER TABLE UserInfo ADD DoctorID BIGINT DEFAULT 0;
ALTER TABLE UserInfo ADD MIRIVEXUseType INTEGER DEFAULT 1;
ALTER TABLE UserInfo ADD MIRIVEXEffectiveDate VARCHAR(50);
ALTER TABLE UserInfo ADD MIRIVEXUserSex BIT DEFAULT 0;
ALTER TABLE UserInfo ADD MIRIVEXRealName VARCHAR(50) COLLATE NOCASE;
ALTER TABLE UserInfo ADD MIRIVEXAuthenticationCode VARCHAR(255);
ALTER TABLE UserInfo ADD TKey VARCHAR(255);

CREATE TABLE MedicalRecords (PID VARCHAR(20) COLLATE NOCASE, MID VARCHAR(20) COLLATE NOCASE, RecordType INTEGER DEFAULT 0, VisitDate DATETIME, Subject VARCHAR(20) COLLATE NOCASE, ChiefComplaint TEXT, PresentIllnessHistory TEXT, PastHistory TEXT, PersonalHistory TEXT, FamillyHistory TEXT, MenorrheaChildbearingHistory TEXT, PhysicalExamination TEXT, LaboratoryFindings TEXT, TherapeuticObservations TEXT, ClinicalDiagnosis TEXT, Doctor VARCHAR(20) COLLATE NOCASE, [Explain] TEXT, Shared BIT DEFAULT 0);
CREATE TABLE PatientInfoMedical (ID VARCHAR(20) COLLATE NOCASE, LoginDate DATETIME, BloodGroup VARCHAR(10) COLLATE NOCASE, NativePlace VARCHAR(40) COLLATE NOCASE, Occupation VARCHAR(20) COLLATE NOCASE, MaritalStatus VARCHAR(10) COLLATE NOCASE, AllergiesHistory TEXT, FeesType VARCHAR(10) COLLATE NOCASE);
CREATE TABLE PrescriptionFees (PatientID VARCHAR(20) COLLATE NOCASE, MID VARCHAR(20) COLLATE NOCASE, FeesID VARCHAR(18) COLLATE NOCASE, ItemID VARCHAR(18) COLLATE NOCASE, Price FLOAT DEFAULT 0, [Count] INTEGER DEFAULT 0, Discount INTEGER DEFAULT 100, CreateDate DATETIME, State INTEGER DEFAULT 0, PayWayCode VARCHAR(8) COLLATE NOCASE, KeyData VARCHAR(50) COLLATE NOCASE);
CREATE VIEW MdcBatchRoomView AS SELECT MdcRoom.*, MdcBatch.InStorageDate, MdcBatch.BatchNumber, MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.InPrice, MdcBatch.OutPrice, MdcBatch.[Count], MdcBatch.InCount, MdcBatch.SupplyFactoryCode, MdcBatch.PriceCode, MdcBatch.PriceEditDate FROM MdcRoom INNER JOIN MdcBatch ON MdcRoom.BarCode = MdcBatch.BarCode;
CREATE VIEW MdcChsBatchRoomView AS SELECT MdcChsRoom.*, MdcChsBatch.InStorageDate, MdcChsBatch.BatchNumber, MdcChsBatch.ProductionDate, MdcChsBatch.EffectiveDate, MdcChsBatch.InPrice, MdcChsBatch.OutPrice, MdcChsBatch.[Count], MdcChsBatch.InCount, MdcChsBatch.SupplyFactoryCode, MdcChsBatch.PriceCode, MdcChsBatch.PriceEditDate FROM MdcChsRoom INNER JOIN MdcChsBatch ON MdcChsRoom.ID = MdcChsBatch.ID;

UPDATE SysDisposition SET [Value] = 'Computers' WHERE KeyCode = 'DBType';
-- A patient the pharmacy's registration desk registered on the server (State 1, 已挂号).
INSERT INTO PatientInfo (ID, Name, Sex, Age, AgeUnit, Weight, PersonID, Address, HealthyID, LoginDate, State, ChsCode, Nation, Telephone) VALUES
 ('2401100001', '王五', 1, 35, '岁', 0, '', '', '', '2024-01-10 00:00:00', 1, 'WW', '汉族', '13900000002');
-- The doctor (王医师, role 2) writes prescriptions to the server (0604).
INSERT INTO RolePermission (RoleID, Code) VALUES (2, '0604');
-- The registration fee the pharmacy's cashier charged 王五.
INSERT INTO ItemFees (ID, PatientID, PatientName, Pay, PayDate, PayWay, Worker) VALUES ('F24011000001', '2401100001', '王五', 5, '2024-01-10 00:00:00', '000001', '药师');
INSERT INTO RetailFees (FeesID, ItemID, [Count], Discount, Price, PayDate, PayWayCode, KeyData) VALUES ('F24011000001', '001', 1, 100, 5, '2024-01-10 00:00:00', '000001', '');
