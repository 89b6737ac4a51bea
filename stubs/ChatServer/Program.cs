// Stand-in for the online consultation service that the program's chat client (TalkClient) talks to;
// the real service can't be had here. It listens on 127.0.0.1 only:
//   chat (TCP, the packets of part 004): doctors log in against the accounts file, patients log in naming a doctor;
//     it keeps who is online, tells a doctor which of his patients are online, and relays text and file messages both ways;
//   files (HTTP): POST SaveFileHandler.ashx (multipart, needs the key of a logged-in user) answers {IsSuccess, Result, Name, Size};
//     GET FILE/{id} returns the file; GET Register, Intro, Use answer a plain page.
// Usage: mono ChatServer.exe [accounts.txt] [-port 9100] [-http 9101] [-files dir]
//        mono ChatServer.exe patient <suffererID> <name> <doctorID> [-port 9100]   plays a patient: lines typed are sent,
//        what the doctor sends is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using NormeTra.MIRIVEX.Net;
using NormeTra.MIRIVEX.Protocol.Data;
using NormeTra.MIRIVEX.Talking;
using Newtonsoft.Json;

namespace ChatServer
{
    internal class Session
    {
        public ClientSocket Socket;
        public bool IsDoctor;
        public long ID;
        public long DoctorID;
        public string Name = "";
        public string Key;
        public byte[] LoginPacket;
    }

    internal static class Program
    {
        private static readonly Dictionary<long, Session> doctors = new Dictionary<long, Session>();
        private static readonly Dictionary<long, Session> patients = new Dictionary<long, Session>();
        private static readonly HashSet<string> keys = new HashSet<string>();
        private static string[][] accounts;
        private static string filesDir;
        //程序的“注册账号”“简介”“使用”按钮打开的网页（程序配置 MIRIVEXRegUrl、MIRIVEXIntroUrl、MIRIVEXUseUrl）
        private static readonly Dictionary<string, string> Pages = new Dictionary<string, string>
        {
            { "/Register", "注册账号" }, { "/Intro", "在线咨询简介" }, { "/Use", "在线咨询使用说明" }
        };

        private static int Main(string[] args)
        {
            int port = Arg(args, "-port", 9100);
            if (args.Length > 0 && args[0] == "patient")
            {
                return PlayPatient(args, port);
            }
            string accountsFile = args.Length > 0 && !args[0].StartsWith("-") ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt");
            accounts = File.ReadAllLines(accountsFile).Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split('\t')).ToArray();
            int idx = Array.IndexOf(args, "-files");
            filesDir = idx >= 0 ? args[idx + 1] : Path.Combine(Path.GetTempPath(), "chatserver-files");
            Directory.CreateDirectory(filesDir);

            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + Arg(args, "-http", 9101) + "/");
            http.Start();
            new Thread(() => { while (true) { HttpListenerContext c = http.GetContext(); ThreadPool.QueueUserWorkItem(_ => Http(c)); } }) { IsBackground = true }.Start();

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("chat server on 127.0.0.1:" + port);
            while (true)
            {
                Session s = new Session();
                s.Socket = new ClientSocket();
                s.Socket.OnReceive += (sender, packet) => Receive(s, packet);
                s.Socket.OnClose += delegate { Offline(s); };
                s.Socket.Start(listener.AcceptTcpClient());
            }
        }

        private static int Arg(string[] args, string name, int value)
        {
            int i = Array.IndexOf(args, name);
            return i >= 0 ? int.Parse(args[i + 1]) : value;
        }

        private static void Receive(Session s, byte[] packet)
        {
            ProtocolHeader header = new ProtocolHeader(true);
            header.SetHeaderData(packet);
            lock (keys)
            {
                if (header.ProtocolDataType == ProtocolDataTypeEnum.Login)
                {
                    Login(s, header, packet);
                }
                else if (header.ProtocolDataType == ProtocolDataTypeEnum.LoginOut)
                {
                    s.Socket.Close();
                    Offline(s);
                }
                else if (s.Key != null)
                {
                    Session to = null;
                    if (!s.IsDoctor)
                    {
                        doctors.TryGetValue(s.DoctorID, out to);
                    }
                    else if (patients.TryGetValue(header.SuffererID, out to) && to.DoctorID != s.ID)
                    {
                        to = null;
                    }
                    if (to != null)
                    {
                        to.Socket.Send(packet);
                    }
                }
            }
        }

        private static void Login(Session s, ProtocolHeader header, byte[] packet)
        {
            string[] body = TalkClient.GetBody(header, packet);
            string reply;
            if (header.ClientProtocolClass == ClientProtocolClassEnum.Doctor)
            {
                string[] account = accounts.FirstOrDefault(a => a[0] == body[0] && body.Length > 1 && a[1] == body[1]);
                if (account == null || DateTime.Parse(account[5]) < DateTime.Today)
                {
                    s.Socket.Send(TalkClient.ToBytes(new ProtocolHeader(true), account == null ? "0|账号或密码错误" : "0|账号已过期"));
                    s.Socket.Close();
                    return;
                }
                s.IsDoctor = true;
                s.ID = long.Parse(account[2]);
                s.Name = account[3];
                doctors[s.ID] = s;
                s.Key = Guid.NewGuid().ToString("N");
                reply = string.Join("|", "1", s.ID, s.Name, account[4], account[5], s.Key);
            }
            else
            {
                s.ID = header.SuffererID;
                s.DoctorID = long.Parse(body[0]);
                s.Name = body.Length > 1 ? body[1] : "";
                s.LoginPacket = packet;
                patients[s.ID] = s;
                s.Key = Guid.NewGuid().ToString("N");
                reply = string.Join("|", "1", s.DoctorID, "", "", "", s.Key);
            }
            keys.Add(s.Key);
            s.Socket.Send(TalkClient.ToBytes(new ProtocolHeader(s.IsDoctor), reply));
            if (s.IsDoctor)
            {
                foreach (Session p in patients.Values.Where(p => p.DoctorID == s.ID))
                {
                    s.Socket.Send(p.LoginPacket);
                    p.Socket.Send(DoctorInfo(s, 1));
                }
            }
            else
            {
                Session doctor;
                if (doctors.TryGetValue(s.DoctorID, out doctor))
                {
                    doctor.Socket.Send(packet);
                    s.Socket.Send(DoctorInfo(doctor, 1));
                }
            }
        }

        private static byte[] DoctorInfo(Session doctor, int onLine)
        {
            PD_DoctorInfo info = new PD_DoctorInfo(true);
            info.DoctorID = doctor.ID;
            info.DoctorName = doctor.Name;
            info.OnLine = onLine;
            return info.ToBytes();
        }

        private static void Offline(Session s)
        {
            lock (keys)
            {
                Dictionary<long, Session> list = s.IsDoctor ? doctors : patients;
                Session current;
                if (s.Key == null || !list.TryGetValue(s.ID, out current) || current != s)
                {
                    return;
                }
                list.Remove(s.ID);
                keys.Remove(s.Key);
                if (s.IsDoctor)
                {
                    foreach (Session p in patients.Values.Where(p => p.DoctorID == s.ID))
                    {
                        p.Socket.Send(DoctorInfo(s, 0));
                    }
                }
                else if (doctors.TryGetValue(s.DoctorID, out current))
                {
                    PD_LoginOut loginOut = new PD_LoginOut(false);
                    loginOut.SuffererID = s.ID;
                    current.Socket.Send(loginOut.GetLoginOutBytes());
                }
            }
        }

        private static void Http(HttpListenerContext c)
        {
            try
            {
                string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath);
                byte[] answer;
                if (path.EndsWith("/SaveFileHandler.ashx", StringComparison.OrdinalIgnoreCase))
                {
                    answer = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Upload(c.Request)));
                }
                else if (Pages.ContainsKey(path))
                {
                    c.Response.ContentType = "text/html; charset=utf-8";
                    answer = Encoding.UTF8.GetBytes("<html><head><meta charset=\"utf-8\"><title>" + Pages[path] + "</title></head><body><h1>" + Pages[path] + "</h1></body></html>");
                }
                else
                {
                    string id = path.StartsWith("/FILE/") ? path.Substring(6) : "";
                    string file = Path.Combine(filesDir, id);
                    if (id == "" || id != Path.GetFileName(id) || !File.Exists(file))
                    {
                        c.Response.StatusCode = 404;
                        c.Response.Close();
                        return;
                    }
                    answer = File.ReadAllBytes(file);
                }
                c.Response.OutputStream.Write(answer, 0, answer.Length);
                c.Response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                c.Response.Abort();
            }
        }

        private static object Upload(HttpListenerRequest request)
        {
            string daycode = request.QueryString["daycode"] ?? "";
            bool known;
            lock (keys)
            {
                known = keys.Contains(request.QueryString["key"] ?? "");
            }
            if (!known || !Regex.IsMatch(daycode, @"^\d{6}$"))
            {
                return new { IsSuccess = false, Result = known ? "有效日期错误" : "未授权" };
            }
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            //multipart/form-data：头部之后到结束分隔符之前为文件内容
            string boundary = "\r\n--" + request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1];
            int start = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), 0) + 4;
            int end = IndexOf(body, Encoding.ASCII.GetBytes(boundary), start);
            Match name = Regex.Match(Encoding.UTF8.GetString(body, 0, start), "filename=\"([^\"]*)\"");
            if (start < 4 || end < 0 || !name.Success)
            {
                return new { IsSuccess = false, Result = "没有文件" };
            }
            string fileName = Path.GetFileName(name.Groups[1].Value);
            string id = daycode + "_" + Guid.NewGuid().ToString("N") + "_" + fileName.Replace('_', '-').Replace('.', '=');
            File.WriteAllBytes(Path.Combine(filesDir, id), body.Skip(start).Take(end - start).ToArray());
            return new { IsSuccess = true, Result = id, Name = fileName, Size = (end - start).ToString() };
        }

        private static int IndexOf(byte[] data, byte[] value, int start)
        {
            for (int i = start; i <= data.Length - value.Length; i++)
            {
                int j = 0;
                while (j < value.Length && data[i + j] == value[j])
                {
                    j++;
                }
                if (j == value.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        private static int PlayPatient(string[] args, int port)
        {
            TalkClient patient = new TalkClient(false);
            patient.ServerIP = IPAddress.Loopback.ToString();
            patient.ServerPort = port;
            patient.OnMessage += (info, message) => Console.WriteLine("医生: " + message);
            patient.OnFileInfo += info => Console.WriteLine("医生发来文件: " + info.Name + " " + patient.FileServer + "FILE/" + info.FileID);
            patient.OnDoctorInfo += info => Console.WriteLine(info.DoctorName + (info.OnLine == 1 ? " 在线" : " 离线"));
            if (!patient.Login(long.Parse(args[1]), args[2], long.Parse(args[3])))
            {
                Console.Error.WriteLine(patient.ErrorMessage);
                return 1;
            }
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                patient.SendMessage(patient.SuffererID, 0, line);
            }
            patient.LoginOut();
            return 0;
        }
    }
}
