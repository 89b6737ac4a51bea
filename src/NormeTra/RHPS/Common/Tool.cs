/*
 * Groups helpers used across the program: padding by display width and character conversion, age
 * and money text, DataTable column extraction, folder and file listing, image bytes and grayscale,
 * and HTTP upload and download. The methods share no state. Each works only on its arguments, the
 * clock, the file system or the network.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace NormeTra.RHPS.Common
{
    /// <summary>
    /// 通用工具：文本、文件、图片、网络
    /// </summary>
    public static class Tool
    {
        /// <summary>
        /// 按显示宽度（汉字占两位）右补齐
        /// </summary>
        public static string PadRightFaxed(string str, int totalWidth, char paddingChar)
        {
            // Width counts any char above 0x7F as two columns, so "药A" is 3 wide and padding to 6
            // adds 3 chars. A wider string is returned untouched, never cut.
            int width = GetWidth(str);
            return width >= totalWidth ? str : str + new string(paddingChar, totalWidth - width);
        }

        /// <summary>
        /// 按显示宽度（汉字占两位）左补齐
        /// </summary>
        public static string PadLeftFaxed(string str, int totalWidth, char paddingChar)
        {
            int width = GetWidth(str);
            return width >= totalWidth ? str : new string(paddingChar, totalWidth - width) + str;
        }

        private static int GetWidth(string str)
        {
            int width = 0;
            foreach (char c in str)
                width += c > 0x7F ? 2 : 1;
            return width;
        }

        /// <summary>
        /// 全角转半角
        /// </summary>
        public static string ToStrDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // 12288 is the ideographic space. 65281..65374 are the full-width forms of ASCII
                // 33..126, so subtracting 65248 maps e.g. 'Ａ' (65313) to 'A' (65).
                if (c[i] == 12288)
                    c[i] = (char)32;
                else if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 取汉字拼音首字母，其它字符原样大写
        /// </summary>
        public static string ToChsCode(string chs)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in chs)
            {
                // ASCII passes through upper-cased, digits and punctuation included.
                if (c < 0x80)
                {
                    sb.Append(char.ToUpper(c));
                    continue;
                }
                // Other chars are looked up by their offset from ChsCodeTable.First; chars outside
                // the table, or whose entry is a space, are dropped.
                int i = c - ChsCodeTable.First;
                if (i >= 0 && i < ChsCodeTable.Letters.Length && ChsCodeTable.Letters[i] != ' ')
                    sb.Append(ChsCodeTable.Letters[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 每 length 个字符换一行
        /// </summary>
        public static string ToLineString(int length, string str)
        {
            StringBuilder sb = new StringBuilder();
            // E.g. length 3 on "abcdefg" gives abc, def and g joined by CRLF, with no trailing
            // line break. An empty string gives an empty result.
            for (int i = 0; i < str.Length; i += length)
            {
                if (i > 0)
                    sb.Append("\r\n");
                sb.Append(str.Substring(i, Math.Min(length, str.Length - i)));
            }
            return sb.ToString();
        }

        public static bool IsNumber(string str)
        {
            // Only ASCII digits pass; signs, decimal points, spaces, null and empty strings all
            // fail.
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "^[0-9]+$");
        }

        /// <summary>
        /// 计算当前年龄：有身份证号时按出生日期，单位为岁时按登记后经过的年数
        /// </summary>
        public static string GetAge(string age, string personId, DateTime loginDate, string ageUnit)
        {
            DateTime birthday;
            // 18-digit ids carry yyyyMMdd at offset 6, while 15-digit ids carry yyMMdd there and
            // are read as 19yy. Any other length, or an invalid date, falls through to the stored
            // age.
            string birth = personId.Length == 18 ? personId.Substring(6, 8) : personId.Length == 15 ? "19" + personId.Substring(6, 6) : "";
            if (birth != "" && DateTime.TryParseExact(birth, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out birthday))
            {
                return WholeYearsSince(birthday).ToString();
            }
            int value;
            // Without a birth date, an age in 岁 grows by the full years since loginDate: e.g. "30"
            // registered two full years ago gives "32", and a future loginDate adds nothing. Other
            // units, or an age that is not a number, are returned as given.
            if (ageUnit == "岁" && int.TryParse(age, out value))
            {
                return (value + Math.Max(WholeYearsSince(loginDate), 0)).ToString();
            }
            return age;
        }

        /// <summary>
        /// 某日到今天经过的整年数，如出生日期到今天的周岁
        /// </summary>
        public static int WholeYearsSince(DateTime date)
        {
            DateTime today = DateTime.Today;
            int years = today.Year - date.Year;
            // Subtracts one while this year's anniversary is still ahead: e.g. born in June with
            // today in March, 24 calendar years later, gives 23.
            if (today < date.Date.AddYears(years))
                years--;
            return years;
        }

        private const string largeDigits = "零壹贰叁肆伍陆柒捌玖";
        /// <summary>
        /// Units for the four-digit sections, from the lowest up; index 3, the section above 亿,
        /// also uses 万.
        /// </summary>
        private static readonly string[] largeSections = { "", "万", "亿", "万" };

        /// <summary>
        /// 金额转为中文大写
        /// </summary>
        public static string GetLargeMoney(double money)
        {
            // The amount is taken as its absolute value in fen, rounded half away from zero. The
            // sign only adds the 负 prefix, and the length checks below allow for that one char.
            long fen = (long)Math.Round(Math.Abs(money) * 100, MidpointRounding.AwayFromZero);
            long yuan = fen / 100;
            int jiao = (int)(fen / 10 % 10);
            int cent = (int)(fen % 10);
            if (fen == 0)
                return "零元整";
            StringBuilder sb = new StringBuilder(money < 0 ? "负" : "");
            bool zero = false;
            // Walks the yuan part in four 4-digit sections, from the highest down.
            for (int s = 3; s >= 0; s--)
            {
                int section = (int)(yuan / (long)Math.Pow(10000, s) % 10000);
                if (section == 0)
                {
                    // A zero section sets the zero flag only if digits were already written, so
                    // leading zero sections add nothing.
                    zero = sb.Length > (money < 0 ? 1 : 0);
                    continue;
                }
                // A 零 is written between sections after a skipped zero section, or when this
                // section has under four digits and a higher one was written: e.g. 10005 gives
                // 壹万零伍.
                if (zero || (sb.Length > (money < 0 ? 1 : 0) && section < 1000))
                    sb.Append('零');
                zero = false;
                bool innerZero = false;
                for (int p = 3; p >= 0; p--)
                {
                    int d = section / (int)Math.Pow(10, p) % 10;
                    if (d == 0)
                    {
                        // innerZero is set only when a higher digit in this section is non-zero.
                        // So 1005 gives 壹仟零伍 with a single 零, and 500 gives 伍佰 with no trailing 零.
                        innerZero = section % (int)Math.Pow(10, p + 1) != section;
                        continue;
                    }
                    if (innerZero)
                        sb.Append('零');
                    innerZero = false;
                    sb.Append(largeDigits[d]).Append(p == 3 ? "仟" : p == 2 ? "佰" : p == 1 ? "拾" : "");
                }
                sb.Append(largeSections[s]);
            }
            if (yuan > 0)
                sb.Append('元');
            if (jiao == 0 && cent == 0)
                return sb.Append('整').ToString();
            // Amounts under one yuan print only 角 and 分, e.g. 0.5 gives 伍角. When 角 is zero but 分
            // is not, a 零 follows 元, so 1.05 gives 壹元零伍分.
            if (jiao > 0)
                sb.Append(largeDigits[jiao]).Append('角');
            else if (yuan > 0)
                sb.Append('零');
            if (cent > 0)
                sb.Append(largeDigits[cent]).Append('分');
            return sb.ToString();
        }

        public static string[] ToDataTableArrary(DataTable table, string column)
        {
            // Returns the column's values as strings, in row order; DBNull becomes an empty
            // string.
            string[] result = new string[table.Rows.Count];
            for (int i = 0; i < result.Length; i++)
                result[i] = table.Rows[i][column].ToString();
            return result;
        }

        public static void CreatePath(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Behaves the same as CreatePath.
        /// </summary>
        public static void PathExist(string path)
        {
            CreatePath(path);
        }

        public static FileInfo[] GetFiles(string path)
        {
            // A missing folder gives an empty array instead of an exception. Only the top level is
            // listed, here and in GetDirectoryInfo.
            return Directory.Exists(path) ? new DirectoryInfo(path).GetFiles() : new FileInfo[0];
        }

        public static DirectoryInfo[] GetDirectoryInfo(string path)
        {
            return Directory.Exists(path) ? new DirectoryInfo(path).GetDirectories() : new DirectoryInfo[0];
        }

        /// <summary>
        /// 读取图片文件（相对路径从程序目录起），文件不存在时返回 null
        /// </summary>
        public static byte[] GetBitmapByte(string path)
        {
            // Relative paths are resolved against the program folder, and Path.Combine keeps a
            // rooted path as it is. Any existing file is read, whatever its format.
            if (!string.IsNullOrEmpty(path)) path = Path.Combine(System.Windows.Forms.Application.StartupPath, path);
            return !string.IsNullOrEmpty(path) && File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public static byte[] ToBitmapByte(Bitmap bitmap)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The bytes are always PNG, whatever format the bitmap came from.
                bitmap.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 转为灰度图（离线头像）
        /// </summary>
        public static Image ToImageGray(Image image)
        {
            // Works on a copy, so the input image is left unchanged.
            Bitmap bmp = new Bitmap(image);
            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    Color c = bmp.GetPixel(x, y);
                    // Weights are 30/59/11 per hundred: e.g. R 200, G 100, B 50 gives (6000 + 5900
                    // + 550) / 100 = 124. Alpha is kept.
                    int g = (c.R * 30 + c.G * 59 + c.B * 11) / 100;
                    bmp.SetPixel(x, y, Color.FromArgb(c.A, g, g, g));
                }
            }
            return bmp;
        }

        public static bool IsImgFile(string path)
        {
            // The extension is compared in lower case, so .PNG passes; a name without an extension
            // fails.
            string ext = Path.GetExtension(path).ToLower();
            return ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".bmp" || ext == ".gif";
        }

        /// <summary>
        /// 以 multipart/form-data 上传文件，返回服务器的应答文本
        /// </summary>
        public static string HttpUploadFile(string url, string path, byte[] data)
        {
            // The boundary is built from the clock's ticks in hex, so each request gets a new one.
            string boundary = "----" + DateTime.Now.Ticks.ToString("x");
            // The form has a single field named file1. Only the file name of path is sent, and the
            // content comes from data, not from reading path.
            string head = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"file1\"; filename=\"" + Path.GetFileName(path)
                + "\"\r\nContent-Type: application/octet-stream\r\n\r\n";
            using (MemoryStream body = new MemoryStream())
            {
                byte[] b = Encoding.UTF8.GetBytes(head);
                body.Write(b, 0, b.Length);
                body.Write(data, 0, data.Length);
                b = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                body.Write(b, 0, b.Length);
                using (WebClient client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=" + boundary;
                    // The response body is decoded as UTF-8, and errors from WebClient are not
                    // caught here.
                    return Encoding.UTF8.GetString(client.UploadData(url, "POST", body.ToArray()));
                }
            }
        }

        public static bool DownLoadFile(string url, string localFile)
        {
            try
            {
                // The target folder is created first. Any exception, from here or from the
                // download, is turned into a false result.
                Directory.CreateDirectory(Path.GetDirectoryName(localFile));
                using (WebClient client = new WebClient())
                    client.DownloadFile(url, localFile);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
