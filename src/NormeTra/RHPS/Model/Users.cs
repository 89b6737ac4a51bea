/*
 * Holds one local login account with its own name and password, plus the Mdc credentials, the
 * doctor's department and ID, and a MIRIVEX account with its name, sex flag, effective date and
 * authentication code.
 */
using System;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 本机用户
    /// </summary>
    public class Users
    {
        public int ID;
        public string LoginName;
        public string LoginPwd;
        public string MdcUserName;
        public string MdcUserPwd;
        public string DoctorSubjectStudio;
        public string DoctorSubjectStudioCode;
        public long DoctorID;
        public int UseType;
        public string MIRIVEXUserName;
        public string MIRIVEXUserPwd;
        public string MIRIVEXRealName;
        public bool MIRIVEXUserSex;
        public DateTime MIRIVEXEffectiveDate;
        public string MIRIVEXAuthenticationCode;
        public string TKey;
    }
}
