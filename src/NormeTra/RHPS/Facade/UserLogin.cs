/*
 * Keeps the logged-in doctor's session as static state on UserLogin and builds a patient QR code
 * from it. GetVisitFingerQRCode turns CurrentPatient's ID, DoctorID, a date and TKey into a
 * string. GetVisitFingerQRImage renders a string as a QR image, adding a 30x30 logo when asked,
 * and GetVisitFingerQRImageBytes picks that option from IsOrganDoctor and returns the image as
 * bytes. The license fields drive MIRIVEXEffectDateOverState and IsVisitFingerQRPrint, so they
 * must be set before those are read. UserFCD forwards password updates and user lookups to
 * UserBLL.
 */
using System;
using System.Windows.Forms;
using System.IO;

using NormeTra.RHPS.Common;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.Facade
{
    /// <summary>
    /// 保存病历, 麻醉记录单, 历史简要病历等有无保存的状态类型
    /// </summary>
    public struct IsSaved
    {
        /// <summary>
        /// Each flag defaults to false. Because IsSaved is a struct, code must write through
        /// UserLogin.SaveSate's fields directly; changing a copy of it leaves the static value
        /// untouched.
        /// </summary>
        public bool ChinesePrescription;
        public bool Prescription;
        public bool PatientInfo;
        public bool MedicalRecords;
        public bool Injection;
        public bool Item;
    }
    /// <summary>
    /// 1：病假条,2：转院证明（转院单）, 3：转科证明（转科单）。
    /// </summary>
    public enum ZDEnum
    {
        /// <summary>
        /// Values are set explicitly to 1 to 3 to match the codes in the summary, so
        /// default(ZDEnum) is 0, which matches no named member.
        /// </summary>
        XY=1,
        ZYZB=2,
        ZYZZ=3
    }

    /// <summary>
    /// 功能描述：医生登录信息。
    /// </summary>
    public class UserLogin
    {
        #region 属性键
        /// <summary>
        /// 保存状态
        /// </summary>
        public static IsSaved SaveSate;
        /// <summary>
        ///是否自动登录
        /// </summary>
        public static bool IsAutoLogin { get; set; }
        /// <summary>
        /// 医生姓名。
        /// </summary>
        private static string userName = null;
        /// <summary>
        /// 医生姓名。
        /// </summary>
        public static string MdcUserName
        {
            get { return UserLogin.userName; }
            set { UserLogin.userName = value; }
        }
        /// <summary>
        /// 医生密码。
        /// </summary>
        public static string MdcUserPwd { get; set; }
        /// <summary>
        /// 医生ID。
        /// </summary>
        private static int userID = -1;
        /// <summary>
        /// 医生ID。
        /// </summary>
        public static int MdcUserID
        {
            // Returns -1 until a value is assigned.
            get { return UserLogin.userID; }
            set { UserLogin.userID = value; }
        }
        /// <summary>
        /// 角色Id
        /// </summary>
        private static int roleID = -1;
        /// <summary>
        /// 角色Id
        /// </summary>
        public static int MdcRoleID
        {
            get { return UserLogin.roleID; }
            set { UserLogin.roleID = value; }
        }
        /// <summary>
        /// 角色名
        /// </summary>
        private static string roleName = null;
        /// <summary>
        /// 角色名
        /// </summary>
        public static string MdcRoleName
        {
            get { return UserLogin.roleName; }
            set { UserLogin.roleName = value; }
        }

        public static int LoginID { get; set; }
        public static string LoginName { get; set; }

        /// <summary>  
        /// 医生姓名
        /// </summary>  
        public static string MIRIVEXRealName { get; set; }
        /// <summary>
        /// 医生性别
        /// </summary>
        public static bool MIRIVEXUserSex { get; set; }
        /// <summary>
        /// HHY账号
        /// </summary>
        public static string MIRIVEXUserName { get; set; }
        /// <summary>
        /// HHY密码
        /// </summary>
        public static string MIRIVEXUserPwd { get; set; }
        /// <summary>
        /// 有效日期
        /// </summary>
        public static DateTime MIRIVEXEffectiveDate { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        public static string MIRIVEXAuthenticationCode { get; set; }

        /// <summary>
        /// 授权密钥
        /// </summary>
        public static string TKey { get; set; }

        /// <summary>
        /// 医院医生ID
        /// </summary>
        public static long DoctorID { get; set; }
        /// <summary>
        /// 医生科室诊室
        /// </summary>
        public static string DoctorSubjectStudio { get; set; }
        public static string DoctorSubjectStudioCode { get; set; }
        /// <summary>
        /// 0:非收费 1:病历收费 2：视力打印收费
        /// </summary>
        public static int UseType { get; set; }

        /// <summary>
        /// 视光工具安装包的最新时间
        /// </summary>
        public static DateTime MIRIVEXLoginLastDate { get; set; }
        

        /// <summary>
        /// 当前登录用户所使用的数据库类型
        /// </summary>
        public static string LoginDBType = "";
        #endregion

        /// <summary>
        /// 授权综合结果：1 即将到期，2 已过期，0 有效
        /// </summary>
        /// <returns></returns>
        public static int MIRIVEXEffectDateOverState()
        {
            // The near-expiry result 1 is only possible when the effective date is after this
            // fixed cutoff; earlier dates can only give 2 or 0.
            if (MIRIVEXEffectiveDate > DateTime.Parse("2017-5-2"))
            {
                // Example: with an effective date of today+3, AddDays(-7) is today-4, which is
                // before today, so 1 is returned. At today+7 the first test fails and the result
                // is 0, so the warning covers the effective dates today through today+6.
                if (MIRIVEXEffectiveDate.AddDays(-7) < DateTime.Now.Date && MIRIVEXEffectiveDate >= DateTime.Now.Date)
                {
                    return 1;
                }
            }
            // The comparison is strictly earlier than today's midnight, so an effective date of
            // today still counts as valid (0 or 1), not expired.
            if (MIRIVEXEffectiveDate < DateTime.Now.Date)
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// 此医生是否能够打印指健二维码
        /// </summary>
        public static bool IsVisitFingerQRPrint
        {
            get
            {
                // DoctorID must be positive; its default is 0. Adding a day means an effective
                // date of yesterday still allows printing if it has a time of day, but yesterday
                // at 00:00 gives today > today, which is false.
                return (DoctorID > 0 && MIRIVEXEffectiveDate.AddDays(1) > DateTime.Now.Date)?true:false;
            }
        }

        /// <summary>
        /// 获取指健二维码上的CODE内容
        /// </summary>
        /// <param name="effectDate">有效日期</param>
        /// <returns></returns>
        public static string GetVisitFingerQRCode(DateTime effectDate)
        {
            try
            {
                // A patient ID of "0", null or empty yields an empty code instead of calling
                // MakeCode.
                if (UserLogin.CurrentPatient.PaientID == "0" || string.IsNullOrEmpty(UserLogin.CurrentPatient.PaientID))
                {
                    return "";
                }
                // The date is first converted to an int by Converter.ToDateInt, and TKey is passed
                // as the last argument.
                return Net.Unit.DESA.MakeCode(UserLogin.CurrentPatient.PaientID, UserLogin.DoctorID.ToString(), Net.Unit.Converter.ToDateInt(effectDate), UserLogin.TKey);
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user and then gives the same empty result as a
                // missing patient, so callers cannot tell the two apart.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }

        /// <summary>
        /// 获取指健输出二维码图片流
        /// </summary>
        /// <param name="visitFingerQRCodeUrl"></param>
        /// <param name="isOrgan"></param>
        public static System.Drawing.Image GetVisitFingerQRImage(string visitFingerQRCodeUrl,bool isOrgan)
        {
            // rCodeType is fixed to "Byte", so only the BYTE branch below ever runs.
            string rCodeType = "Byte";
            int rResolution = 4;
            int rVersion = 4;
            string rCollection = "M";
            // Only the version changes for isOrgan: version 6 gives a 41x41-module symbol instead
            // of version 4's 33x33.
            if (isOrgan)
            {
                rResolution = 4;
                rVersion = 6;
                rCollection = "M";
            }
            ThoughtWorks.QRCode.Codec.QRCodeEncoder encoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            if (rCodeType == "Byte")
            {
                encoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            }
            else if (rCodeType == "AlphaNumeric")
            {
                encoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC;
            }
            else if (rCodeType == "Numeric")
            {
                encoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.NUMERIC;
            }
            // A failed scale shows a message and returns null. A failed version shows a message
            // but carries on with the encoder's own version.
            try
            {
                encoder.QRCodeScale = rResolution;
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化设置长度异常!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            try
            {
                encoder.QRCodeVersion = rVersion;
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化设置版本异常!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // rCollection is always "M" here, so medium error correction is used.
            if (rCollection == "L")
                encoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.L;
            else if (rCollection == "M")
                encoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
            else if (rCollection == "Q")
                encoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.Q;
            else if (rCollection == "H")
                encoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.H;


            string pPayStr = visitFingerQRCodeUrl;
            System.Drawing.Image img = encoder.Encode(pPayStr);
            if (isOrgan)//医院需加Logo
            {
                System.Drawing.Bitmap logo = SetLogo();
                if (logo != null)
                {
                    // SetLogo already returns a 30x30 bitmap; this scales it again to 30x30, and
                    // the using block disposes the first one.
                    using (System.Drawing.Bitmap source = logo)
                        logo = new System.Drawing.Bitmap(source, 30, 30); ;
                    //二维码的高度
                    int height = img.Height;
                    //二维码的宽度
                    int width = img.Width;
                    // This centers the 30x30 logo. Example: a 200-pixel-wide image gives x = 100 -
                    // 15 = 85, so the logo spans 85 to 115.
                    System.Drawing.Point pot = new System.Drawing.Point(width / 2 - 15, height / 2 - 15);
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img))
                        g.DrawImage(logo, pot);
                    // Only the logo is disposed here. The QR image is returned, and the caller
                    // then owns and must dispose it.
                    logo.Dispose();
                }
            }

            return img;
        }
        /// <summary>
        /// 获取指健输出二维码图片流字节数组
        /// </summary>
        /// <param name="visitFingerQRCodeUrl"></param>
        public static byte[] GetVisitFingerQRImageBytes(string visitFingerQRCodeUrl)
        {
            System.Drawing.Image qrCodeImage = UserLogin.GetVisitFingerQRImage(visitFingerQRCodeUrl, UserLogin.IsOrganDoctor);
            if (qrCodeImage != null)
            {
                // The using disposes the encoder's image after it is copied into a Bitmap. The
                // null case returns an empty array, so this method never returns null.
                using (qrCodeImage)
                using (System.Drawing.Bitmap qrBitmap = new System.Drawing.Bitmap(qrCodeImage))
                    return Common.Tool.ToBitmapByte(qrBitmap);
            }
            else
                return new byte[0];
        }

        public static bool IsOrganDoctor
        {
            get
            {
                // Tests the first character of DoctorID's decimal text. For example, 20571 gives
                // "2", which is true. A DoctorID of 0 gives "0" and a negative one gives "-", and
                // both are false.
                string doctorIDPre = UserLogin.DoctorID.ToString().Substring(0, 1);
                if (doctorIDPre == "2" || doctorIDPre == "3" || doctorIDPre == "4" || doctorIDPre == "6")
                    return true;
                else
                    return false;
            }
        }


        public static System.Drawing.Bitmap SetLogo()
        {
            // The relative path resolves against the process's current working directory, not the
            // executable's folder.
            if (File.Exists("pic\\logo.jpg"))//医院需加Logo
            {
                System.Drawing.Bitmap logo;
                // Copying into a new 30x30 bitmap and disposing the source releases the file,
                // which GDI+ keeps locked while a Bitmap loaded from it is alive.
                using (System.Drawing.Bitmap source = new System.Drawing.Bitmap("pic\\logo.jpg"))
                    logo = new System.Drawing.Bitmap(source, 30, 30);
                return logo;
            }
            else
                return null;
        }

        #region 当前账户使用的病人信息
        /// <summary>
        /// 用于当前账户用于接受需要转跳到的病人
        /// </summary>
        public static PaientPass CurrentPatient = new PaientPass();
        #endregion
    }

    public class UserFCD
    {
        /// <summary>
        /// Each UserFCD instance creates its own UserBLL.
        /// </summary>
        private UserBLL userBLL = new UserBLL();
        public bool UpdatePassword(int id, string pdw)
        {
            // Succeeds only when UserBLL.UpdatePassword returns a number greater than zero; zero
            // or a negative value gives false.
            return (userBLL.UpdatePassword(id, pdw) > 0) ? true : false;
        }
        public System.Data.DataTable GetUserInfo(int id)
        {
            return userBLL.GetUserInfo(id);
        }
    }
}
