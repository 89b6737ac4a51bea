/*
 * Keeps the registered user's details in static string fields and saves or loads them as a text
 * file of Key:value lines, one per field. Write emits all seven keys in a fixed order; Read
 * accepts them in any order and sets only the fields it finds, so the statics hold whatever was
 * last read or assigned.
 */
using System;
using System.IO;

namespace CalmeVik.Windows.OnLineUpdate
{
    /// <summary>
    /// 使用单位信息
    /// </summary>
    public sealed class RegisterLocalInfo
    {

        //使用单位
        public static string User = "";

        //唯一编码
        public static string IdentityNo = "";

        //药店名称
        public static string Drugstore = "";

        //地址
        public static string Address = "";
        
        //邮政编码
        public static string MailCode = "";

        //联系电话
        public static string Phone = "";

        //授权码
        public static string Code = "";
        /// <summary>
        /// 写入
        /// </summary>
        /// <param name="fileName"></param>
        public static void Write(string fileName)
        {
            // A StreamWriter opened on a path creates the file or replaces its content.
            StreamWriter lInfo = new StreamWriter(fileName);
            lInfo.WriteLine(string.Format("User:{0}", User));
            lInfo.WriteLine(string.Format("IdentityNo:{0}", IdentityNo));
            lInfo.WriteLine(string.Format("Drugstore:{0}", Drugstore));
            lInfo.WriteLine(string.Format("Address:{0}", Address));
            lInfo.WriteLine(string.Format("MailCode:{0}", MailCode));
            lInfo.WriteLine(string.Format("Phone:{0}", Phone));
            lInfo.WriteLine(string.Format("Code:{0}", Code));
            lInfo.Flush();
            lInfo.Close();
        }

        //读取
        public static void Read(string fileName)
        {
            // A missing file throws here, before any field changes.
            StreamReader lInfo = new StreamReader(fileName);
            string inStr = lInfo.ReadLine();
            while (inStr != null)
            {
                string[] cont = inStr.Split(':');
                // A line must split into exactly two parts, so a value that itself contains ':' is
                // skipped and its field keeps its previous value.
                if (cont.Length == 2)
                {
                    // Unknown keys are ignored; a repeated key leaves the last value read.
                    switch (cont[0])
                    {
                        case "User":
                            User = cont[1];
                            break;
                        case "IdentityNo":
                            IdentityNo = cont[1];
                            break;
                        case "Drugstore":
                            Drugstore = cont[1];
                            break;
                        case "Address":
                            Address = cont[1];
                            break;
                        case "MailCode":
                            MailCode = cont[1];
                            break;
                        case "Phone":
                            Phone = cont[1];
                            break;
                        case "Code":
                            Code = cont[1];
                            break;
                    }
                }
                inStr = lInfo.ReadLine();
            }
            // An empty file leaves every field unchanged.
            lInfo.Close();
        }
    }
}
