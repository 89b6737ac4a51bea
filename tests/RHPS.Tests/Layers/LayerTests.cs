/*
 * Tests rules of the data, business and facade layers on freshly copied Jet databases. They cover
 * ID numbering, how the login type and role map to pharmacy permissions, and how injection rows
 * are priced. The tests set static state in UserLogin, BRIMETEC_DB and Config, so they share the
 * "Ctrl" collection with the window tests and do not run in parallel with them.
 */
using System;
using System.Collections.Generic;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using RHPS.Tests.Data;
using Xunit;

namespace RHPS.Tests.Layers
{
    /// <summary>The rules of the DAL, BLL and Facade layers, on fresh databases.</summary>
    [Collection("Ctrl")]
    public class LayerTests
    {
        /// <summary>
        /// Every string field is set to a value, empty where unused; callers override PatientID as
        /// needed.
        /// </summary>
        private static PrescriptionInfo Prescription(string id)
        {
            return new PrescriptionInfo { ID = id, PatientID = "P1", MID = "M1", MedicalRecordID = "M1", SubjectType = "", FeesType = "0", PrescriptionType = "普通", InjectionType = "", ClinicalDiagnosis = "", Remark = "", PrescriptionDate = DateTime.Today, PrescribingDoctor = "", ReviewDoctor = "", Formal = "", AllocateDruggist = "", ReviewDruggist = "", DruggistSender = "", Recipes = 1, EffectiveCode = "" };
        }

        [Fact]
        public void NewPatientAndPrescriptionIdsCarryTheDayAndFollowTheLastOne()
        {
            JetDatabases.Local();
            // The user ID 3 appears zero-padded to "003" in each new ID.
            UserLogin.MdcUserID = 3;
            UserLogin.CurrentPatient = new PaientPass();
            string day = DateTime.Now.ToString("yyMMdd");
            MainFCD fcd = new MainFCD();

            string patientId = fcd.GetNewIDPatient();
            // The ID is the day, the padded user ID and a three-digit sequence starting at 001.
            Assert.Equal(day + "003001", patientId);
            new PatientInfoBLL().Insert(new PatientInfo { ID = patientId, Name = "张三", Sex = true, AgeUnit = "岁", PersonID = "", Address = "", HealthyID = "", Nation = "", Telephone = "", LoginDate = DateTime.Today });
            // The sequence follows the last saved patient, so it only moves on after the insert.
            Assert.Equal(day + "003002", fcd.GetNewIDPatient());

            string western = fcd.GetNewIDPrescription(true);
            Assert.Equal("XR" + day + "003001", western);
            PrescriptionInfo info = Prescription(western);
            info.PatientID = patientId;
            new PrescriptionInfoBLL().Insert(info);
            Assert.Equal("XR" + day + "003002", fcd.GetNewIDPrescription(true));
            // Sex is read through the patient, inserted with Sex true.
            Assert.Equal("男", new PrescriptionInfoBLL().GetPrescription(western).Sex);   // Sex is stored true for 男
            // Chinese prescriptions ("ZR") count apart from western ones ("XR"), so they start at
            // 001.
            Assert.Equal("ZR" + day + "003001", fcd.GetNewIDPrescription(false));
        }

        [Fact]
        public void PharmacyPermissionsFollowTheUsersRole()
        {
            JetDatabases.Pharmacy();
            UserLogin.LoginDBType = "Person";
            // IsPrescribe starts false so the assertion below shows that GetPermission sets it.
            BRIMETEC_DB.IsPrescribe = false;
            UserLogin.MdcRoleID = 1;
            new LoginFCD().GetPermission();
            Assert.True(BRIMETEC_DB.IsUserConnect);
            Assert.True(BRIMETEC_DB.IsUserPay);
            Assert.False(BRIMETEC_DB.IsUserUpdate);
            Assert.True(BRIMETEC_DB.IsPrescribe);

            // The same role under "HisComputers" loses payment and prescribing.
            UserLogin.LoginDBType = "HisComputers";
            new LoginFCD().GetPermission();
            Assert.False(BRIMETEC_DB.IsUserPay);
            Assert.False(BRIMETEC_DB.IsPrescribe);

            // Role 0 gains update and shared rights, but prescribing stays off under
            // "HisComputers".
            UserLogin.MdcRoleID = 0;
            new LoginFCD().GetPermission();
            Assert.True(BRIMETEC_DB.IsUserUpdate);
            Assert.True(BRIMETEC_DB.IsShared);
            Assert.False(BRIMETEC_DB.IsPrescribe);
            UserLogin.LoginDBType = "";   // the later tests log in unlinked, which leaves it as it is
        }

        [Fact]
        public void ItemInjectionsAreChargedPerTimeAndMedicinesAtTheirCount()
        {
            JetDatabases.Local();
            // The details are read with the pharmacy link off.
            Config.IsConnectBRIMETEC = false;
            InjectionDetailDAL dal = new InjectionDetailDAL();
            dal.Insert(new ClinicInjection { ID = "F01", PrescriptionID = "XM1", GroupID = "1", DrugName = "针灸", Standards = "", Count = "2", Unit = "次", Usage = "", UseWay = "", SkinTest = "3", UnitCode = "", MedicalInsuranceID = "", OutPrice = 5f, InPrice = 0f });
            dal.Insert(new ClinicInjection { ID = "D01", PrescriptionID = "XR1", GroupID = "1", DrugName = "葡萄糖", Standards = "", Count = "2", Unit = "瓶", Usage = "", UseWay = "", SkinTest = "", UnitCode = "", MedicalInsuranceID = "", OutPrice = 4.5f, InPrice = 3f });

            List<ClinicInjection> item = new InjectionDetailBLL().GetInjectionDetail("XM1");
            // 30 is 5 × 2 × 3: the row's OutPrice, its Count and the value it carries in SkinTest.
            Assert.Equal(30f, item[0].MdcSum);
            // GroupID "1" is shown as "第1组".
            Assert.Equal("第1组", item[0].GroupName);
            ClinicInjection medicine = new InjectionDetailBLL().GetInjectionDetail("XR1")[0];
            // Medicines multiply price by count: 4.5 × 2 = 9 out, 3 × 2 = 6 in.
            Assert.Equal(9f, medicine.MdcSum);
            Assert.Equal(6f, medicine.MdcCostSum);
        }
    }
}
