/*
 * Runs a consultation session over ClientSocket, for either a doctor or a patient. A login sends a
 * header plus "|"-separated text, then blocks on an AutoResetEvent. Receive, running on the
 * socket's thread, parses the reply, fills the account fields and signals the event. The stored
 * login text lets ConnectState log in again after a drop, and LoginOut clears it. The send methods
 * transmit only after authentication, and Receive dispatches every incoming packet by its data
 * type to the public events.
 */
namespace NormeTra.MIRIVEX.Talking
{
    using System;
    using System.Configuration;
    using System.Linq;
    using System.Threading;
    using NormeTra.MIRIVEX.Net;
    using NormeTra.MIRIVEX.Protocol.Data;
    using NormeTra.Net.Unit;

    /// <summary>
    /// 在线咨询客户端（医生端，也可作患者端）：登录、在线患者、收发文字及文件消息、注销。
    /// 服务器地址取程序配置文件appSettings的MIRIVEXServerIP、MIRIVEXServerPort、MIRIVEXFileServer。
    /// 事件在接收线程中触发，界面须自行Invoke。
    /// </summary>
    public class TalkClient
    {
        public delegate void MessageHandler(PD_WebChartInfo info, string message);
        public delegate void FileInfoHandler(PD_FileInfo info);
        public delegate void SuffererOnLineHandler(long suffererID, string name, bool onLine);
        public delegate void DoctorInfoHandler(PD_DoctorInfo info);

        /// <summary>
        /// 收到文字消息
        /// </summary>
        public event MessageHandler OnMessage;
        /// <summary>
        /// 收到图片或文件消息
        /// </summary>
        public event FileInfoHandler OnFileInfo;
        /// <summary>
        /// 医生端：患者上线或下线
        /// </summary>
        public event SuffererOnLineHandler OnSuffererOnLine;
        /// <summary>
        /// 患者端：医生上线或下线
        /// </summary>
        public event DoctorInfoHandler OnDoctorInfo;

        /// <summary>
        /// 服务器地址与端口，取自程序配置 MIRIVEXServerIP、MIRIVEXServerPort
        /// </summary>
        public string ServerIP;
        public int ServerPort;
        /// <summary>
        /// 文件服务器地址（程序配置 MIRIVEXFileServer），以“/”结尾
        /// </summary>
        public string FileServer;

        public long DoctorID;
        /// <summary>
        /// 患者端：本人ID
        /// </summary>
        public long SuffererID;
        public string RealName = "";
        /// <summary>
        /// 医生性别，true为女
        /// </summary>
        public bool Sex;
        public DateTime EffectiveDate;
        /// <summary>
        /// 本次登录的授权码，上传文件时作key
        /// </summary>
        public string AuthenticationCode = "";
        /// <summary>
        /// 登录失败的原因
        /// </summary>
        public string ErrorMessage = "";

        private readonly bool isDoctor;
        private readonly ClientSocket socket = new ClientSocket();
        private readonly AutoResetEvent loginReply = new AutoResetEvent(false);
        private string loginBody;

        public TalkClient(bool isDoctor)
        {
            this.isDoctor = isDoctor;
            ServerIP = ConfigurationManager.AppSettings["MIRIVEXServerIP"];
            // A missing or non-numeric port setting becomes 0 through the default value.
            ServerPort = Converter.StrToInt(ConfigurationManager.AppSettings["MIRIVEXServerPort"], 0);
            FileServer = ConfigurationManager.AppSettings["MIRIVEXFileServer"];
            socket.OnReceive += Receive;
            // ClientSocket raises OnClose only when the connection ends on its own, so a dropped
            // line marks the session unauthenticated and ConnectState will log in again.
            socket.OnClose += delegate { HasHandAuthentication = false; };
        }

        /// <summary>
        /// 已通过服务器的登录验证
        /// </summary>
        public bool HasHandAuthentication { get; private set; }

        /// <summary>
        /// 医生登录
        /// </summary>
        public bool Login(string userName, string userPwd)
        {
            // The body is the two values joined by "|", for example "a|b".
            return Login(userName + "|" + userPwd);
        }

        /// <summary>
        /// 患者登录，向指定医生咨询
        /// </summary>
        public bool Login(long suffererID, string name, long doctorID)
        {
            // These are stored before sending, so the header carries the patient ID and
            // SendMessage can use DoctorID.
            SuffererID = suffererID;
            DoctorID = doctorID;
            return Login(doctorID + "|" + name);
        }

        private bool Login(string body)
        {
            // Kept so that ConnectState can repeat the same login after a drop.
            loginBody = body;
            HasHandAuthentication = false;
            ErrorMessage = "";
            try
            {
                // Connect closes any earlier connection first.
                socket.Connect(ServerIP, ServerPort);
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            // Clears a signal left over from an earlier reply, so WaitOne waits for this attempt
            // only. This reply cannot arrive before the login packet below is sent.
            loginReply.Reset();
            ProtocolHeader header = new ProtocolHeader(isDoctor);
            // For a doctor this stays 0 unless SuffererID was set earlier.
            header.SuffererID = SuffererID;
            // Fails if the send fails or if no reply signals within 10 seconds. A reply starting
            // with "0" also signals, leaving HasHandAuthentication false and ErrorMessage set to
            // the server's reason.
            if (!socket.Send(ToBytes(header, body)) || !loginReply.WaitOne(10000))
            {
                ErrorMessage = "服务器无应答";
                socket.Close();
            }
            return HasHandAuthentication;
        }

        /// <summary>
        /// 检查连接，断线时重新登录
        /// </summary>
        public bool ConnectState()
        {
            if (HasHandAuthentication && socket.Connected)
            {
                return true;
            }
            // With no stored login (none made yet, or after LoginOut) this returns false without
            // connecting.
            return loginBody != null && Login(loginBody);
        }

        /// <summary>
        /// 发送文字
        /// </summary>
        /// <param name="suffererID">医生端为对方患者ID，患者端为本人ID</param>
        /// <param name="effectDate">有效日期yyMMdd</param>
        public bool SendMessage(long suffererID, int effectDate, string message)
        {
            PD_WebChartInfo info = new PD_WebChartInfo(isDoctor);
            info.Header.SuffererID = suffererID;
            info.DoctorID = DoctorID;
            info.EffectDate = effectDate;
            info.WebBytes = PDCommonFunc.ToWebUIBytes(message);
            // The && means nothing is sent, and false is returned, while the session is
            // unauthenticated; SendFile behaves the same way.
            return HasHandAuthentication && socket.Send(info.ToWebChartBytes());
        }

        /// <summary>
        /// 发送已上传的图片或文件
        /// </summary>
        /// <param name="fileInfo">文件类型|文件名|文件ID|大小|消息ID</param>
        public bool SendFile(long suffererID, int effectDate, string fileInfo)
        {
            PD_FileInfo info = new PD_FileInfo(isDoctor);
            info.Header.SuffererID = suffererID;
            info.DoctorID = DoctorID;
            info.EffectDate = effectDate;
            info.SetFileInfo(fileInfo);
            return HasHandAuthentication && socket.Send(info.GetFileInfoBytes());
        }

        /// <summary>
        /// 注销并断开
        /// </summary>
        public void LoginOut()
        {
            // Cleared first, so ConnectState will not log in again.
            loginBody = null;
            if (HasHandAuthentication)
            {
                PD_LoginOut loginOut = new PD_LoginOut(isDoctor);
                loginOut.DoctorID = DoctorID;
                loginOut.SuffererID = SuffererID;
                // The logout is sent only while authenticated, and its result is ignored because
                // the socket is closed next anyway.
                socket.Send(loginOut.GetLoginOutBytes());
            }
            HasHandAuthentication = false;
            socket.Close();
        }

        /// <summary>
        /// 包头加“|”分隔的字符串正文（登录包）
        /// </summary>
        public static byte[] ToBytes(ProtocolHeader header, string body)
        {
            // The header is a struct passed by value, so setting the type here does not change the
            // caller's copy.
            header.ProtocolDataType = ProtocolDataTypeEnum.Login;
            byte[] bytes = header.ToNoLengthBytes().Concat(PDCommonFunc.GetMessageBytes(body, header.ClientSocketType)).ToArray();
            // The total adds the four leading bytes to the rest: if header remainder and body
            // together take 30 bytes, the length field says 34.
            return header.GetLengthBytes(bytes.Length + 4).Concat(bytes).ToArray();
        }

        public static string[] GetBody(ProtocolHeader header, byte[] packet)
        {
            // Skips the 24 header bytes, converts the body according to the connection type, and
            // splits on "|"; callers read the fields by position.
            return PDCommonFunc.SetMessageString(packet.Skip(ProtocolHeader.Length).ToArray(), header.ClientSocketType).Split('|');
        }

        private void Receive(ClientSocket sender, byte[] packet)
        {
            ProtocolHeader header = new ProtocolHeader(isDoctor);
            header.SetHeaderData(packet);
            // Data types with no case here are dropped without any event.
            switch (header.ProtocolDataType)
            {
                case ProtocolDataTypeEnum.Login:
                    string[] body = GetBody(header, packet);
                    // A doctor who receives a patient-class login packet learns that this patient
                    // came online; body[1] holds the name.
                    if (isDoctor && header.ClientProtocolClass == ClientProtocolClassEnum.Suffer)
                    {
                        if (OnSuffererOnLine != null)
                        {
                            OnSuffererOnLine(header.SuffererID, body[1], true);
                        }
                        break;
                    }
                    //应答：1|医生ID|姓名|性别|有效日期|授权码，或 0|原因
                    if (body[0] == "1")
                    {
                        // A reply with fewer than six fields throws here, on the receive thread.
                        // The socket logs the error and drops the connection, and Login then waits
                        // out its 10 seconds.
                        DoctorID = Converter.StrToLong(body[1]);
                        RealName = body[2];
                        // "1" or "true" gives true, while "0" or unparsable text gives false.
                        Sex = Converter.StrToBool(body[3], false);
                        // An unparsable date becomes DateTime.MinValue.
                        EffectiveDate = Converter.StrToDateTime(body[4]);
                        AuthenticationCode = body[5];
                        HasHandAuthentication = true;
                    }
                    else
                    {
                        ErrorMessage = body[1];
                    }
                    // Set in both outcomes, so Login stops waiting.
                    loginReply.Set();
                    break;
                case ProtocolDataTypeEnum.LoginOut:
                    // Raised with an empty name and false for doctor and patient clients alike,
                    // since this case makes no isDoctor check.
                    PD_LoginOut loginOut = new PD_LoginOut(isDoctor).SetLoginOutData(packet);
                    if (OnSuffererOnLine != null)
                    {
                        OnSuffererOnLine(loginOut.SuffererID, "", false);
                    }
                    break;
                case ProtocolDataTypeEnum.DoctorInfo:
                    if (OnDoctorInfo != null)
                    {
                        OnDoctorInfo(new PD_DoctorInfo(true).SetDoctorInfoData(packet));
                    }
                    break;
                case ProtocolDataTypeEnum.FileInfo:
                    if (OnFileInfo != null)
                    {
                        OnFileInfo(new PD_FileInfo(isDoctor).SetFileData(packet));
                    }
                    break;
                case ProtocolDataTypeEnum.WebChartInfo:
                    PD_WebChartInfo info = new PD_WebChartInfo(isDoctor).SetWebChartData(packet);
                    if (OnMessage != null)
                    {
                        OnMessage(info, PDCommonFunc.ToWebUIString(info.WebBytes));
                    }
                    break;
            }
        }
    }
}
