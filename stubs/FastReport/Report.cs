/*
 * Stand-in for the FastReport .NET report engine, which no registry serves; a renderer is not rebuilt.
 * Only the members the program calls. A template (.frx) is a small XML file of this plain form:
 *   <Report>
 *     <Text>a line with [Field] placeholders</Text>
 *     <Picture Method="Namespace.Type.StaticMethod">[Field]</Picture>
 *     <Data Source="Prescription"> lines and nested <Data Source="MedicineDetail"> blocks </Data>
 *   </Report>
 * A Data block repeats its contents for each row of the data registered under that name, or of the list
 * member of that name of an enclosing row. [Field] takes the field, property or column of the innermost
 * row that has it, else a parameter; [Source.Field] starts from the row of the enclosing block of that
 * source, [A.B] goes on through members. A Picture whose filled text is not empty shows the image (Image or
 * image bytes) that the host's static method returns for that text, as a report script would set it.
 * Show displays the filled text in a plain window with the pictures below it, Print draws both in order
 * on a printer through System.Drawing.Printing, Design opens the template's XML in a plain editor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using FastReport.Data;

namespace FastReport
{
    public class Report : IDisposable
    {
        private readonly Dictionary<string, IEnumerable> data = new Dictionary<string, IEnumerable>();
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        private string template = "<Report>\r\n</Report>";
        private string templateFile;

        public PrintSettings PrintSettings = new PrintSettings();
        public bool DoublePass;
        public string FileName = "";

        public void Load(string fileName)
        {
            template = File.ReadAllText(fileName, Encoding.UTF8);
            templateFile = FileName = fileName;
        }

        public void RegisterData(IEnumerable data, string name)
        {
            this.data[name] = data;
        }

        public void RegisterData(DataSet data, string name)
        {
            foreach (DataTable table in data.Tables)
                this.data[table.TableName] = table.Rows;
        }

        public void SetParameterValue(string name, object value)
        {
            parameters[name] = value;
        }

        /// <summary>The template filled with the registered data: a string per text line, an Image per picture.</summary>
        private List<object> Prepare()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(template);
            List<object> items = new List<object>();
            Fill(doc.DocumentElement, new List<KeyValuePair<string, object>>(), items);
            return items;
        }

        private void Fill(XmlNode node, List<KeyValuePair<string, object>> rows, List<object> items)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.Name == "Text")
                {
                    items.Add(Regex.Replace(child.InnerText, @"\[([^\[\]]+)\]", m => Convert.ToString(Find(m.Groups[1].Value, rows))));
                }
                else if (child.Name == "Picture")
                {
                    string text = Regex.Replace(child.InnerText, @"\[([^\[\]]+)\]", m => Convert.ToString(Find(m.Groups[1].Value, rows)));
                    if (text.Length > 0)
                    {
                        Image image = Picture(child.Attributes["Method"].Value, text);
                        if (image != null) items.Add(image);
                    }
                }
                else if (child.Name == "Data")
                {
                    string source = child.Attributes["Source"].Value;
                    IEnumerable list;
                    if (!data.TryGetValue(source, out list))
                        list = Find(source, rows) as IEnumerable;
                    if (list == null || list is string) continue;
                    foreach (object row in list)
                    {
                        rows.Insert(0, new KeyValuePair<string, object>(source, row));
                        Fill(child, rows, items);
                        rows.RemoveAt(0);
                    }
                }
            }
        }

        private object Find(string path, List<KeyValuePair<string, object>> rows)
        {
            string[] names = path.Split('.');
            object value = null;
            bool found = false;
            int start = 0;
            foreach (KeyValuePair<string, object> row in rows)
            {
                if (names.Length > 1 && row.Key == names[0])
                {
                    value = row.Value; found = true; start = 1;
                    break;
                }
            }
            if (!found)
            {
                foreach (KeyValuePair<string, object> row in rows)
                {
                    if (found = Members.TryGet(row.Value, names[0], out value)) break;
                }
                if (!found && !(found = parameters.TryGetValue(names[0], out value))) return "";
                start = 1;
            }
            for (int i = start; i < names.Length; i++)
            {
                if (!Members.TryGet(value, names[i], out value)) return "";
            }
            return value;
        }

        /// <summary>The image that the named static method (Namespace.Type.Method) of a loaded assembly returns for the text.</summary>
        private static Image Picture(string method, string text)
        {
            int dot = method.LastIndexOf('.');
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(method.Substring(0, dot));
                if (type == null) continue;
                object value = type.GetMethod(method.Substring(dot + 1), new Type[] { typeof(string) }).Invoke(null, new object[] { text });
                byte[] bytes = value as byte[];
                if (bytes == null) return value as Image;
                return bytes.Length == 0 ? null : Image.FromStream(new MemoryStream(bytes));
            }
            return null;
        }

        /// <summary>Draws the items from next on down from the top of the bounds while they fit (the first always); returns whether items are left.</summary>
        private static bool Draw(Graphics g, List<object> items, ref int next, RectangleF bounds, Font font)
        {
            float y = bounds.Top;
            for (; next < items.Count; next++)
            {
                Image image = items[next] as Image;
                float height = image == null ? font.GetHeight(g) : image.Height;
                if (y + height > bounds.Bottom && y > bounds.Top) break;
                if (image == null)
                    g.DrawString((string)items[next], font, Brushes.Black, bounds.Left, y);
                else
                    g.DrawImage(image, bounds.Left, y, image.Width, image.Height);
                y += height;
            }
            return next < items.Count;
        }

        public void Show()
        {
            List<object> items = Prepare();
            using (Form form = new Form())
            {
                form.Text = FileName;
                form.Size = new Size(640, 720);
                form.StartPosition = FormStartPosition.CenterScreen;
                StringBuilder text = new StringBuilder();
                FlowLayoutPanel pictures = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, BackColor = Color.White };
                foreach (object item in items)
                {
                    if (item is Image)
                        pictures.Controls.Add(new PictureBox { Image = (Image)item, SizeMode = PictureBoxSizeMode.AutoSize });
                    else
                        text.Append(item).Append("\r\n");
                }
                TextBox lines = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Text = text.ToString() };
                Button print = new Button { Text = "打印", Dock = DockStyle.Bottom };
                print.Click += delegate { Print(); };
                form.Controls.Add(lines);
                form.Controls.Add(pictures);
                form.Controls.Add(print);
                form.ShowDialog();
            }
        }

        public void Print()
        {
            List<object> items = Prepare();
            int next = 0;
            using (PrintDocument doc = new PrintDocument())
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                doc.DocumentName = FileName;
                if (!string.IsNullOrEmpty(PrintSettings.Printer))
                    doc.PrinterSettings.PrinterName = PrintSettings.Printer;
                if (!doc.PrinterSettings.IsValid)
                    doc.PrinterSettings = new PrinterSettings();
                if (PrintSettings.ShowDialog)
                {
                    using (PrintDialog dialog = new PrintDialog { Document = doc })
                    {
                        if (dialog.ShowDialog() != DialogResult.OK) return;
                    }
                }
                doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    e.HasMorePages = Draw(e.Graphics, items, ref next, e.MarginBounds, font);
                };
                doc.Print();
            }
        }

        public void Design()
        {
            using (Form form = new Form())
            {
                form.Text = templateFile ?? "报表设计";
                form.Size = new Size(640, 720);
                form.StartPosition = FormStartPosition.CenterScreen;
                TextBox text = new TextBox { Multiline = true, AcceptsReturn = true, AcceptsTab = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
                text.Text = template.Replace("\r\n", "\n").Replace("\n", "\r\n");
                Button save = new Button { Text = "保存", Dock = DockStyle.Bottom };
                save.Click += delegate
                {
                    if (templateFile == null)
                    {
                        using (SaveFileDialog dialog = new SaveFileDialog { Filter = "报表模板(*.frx)|*.frx" })
                        {
                            if (dialog.ShowDialog() != DialogResult.OK) return;
                            templateFile = dialog.FileName;
                        }
                    }
                    template = text.Text;
                    File.WriteAllText(templateFile, template, Encoding.UTF8);
                    form.Text = templateFile;
                };
                form.Controls.Add(text);
                form.Controls.Add(save);
                form.ShowDialog();
            }
        }

        public void Dispose()
        {
            data.Clear();
            parameters.Clear();
        }
    }

    public class PrintSettings
    {
        public bool ShowDialog = true;
        public string Printer = "";
    }
}

namespace FastReport.Data
{
    /// <summary>Reads a named value of a data row: a DataRow's column, an object's property or field.</summary>
    internal static class Members
    {
        public static bool TryGet(object row, string name, out object value)
        {
            value = null;
            DataRow dataRow = row as DataRow;
            if (dataRow != null)
            {
                if (!dataRow.Table.Columns.Contains(name)) return false;
                value = dataRow[name];
                return true;
            }
            if (row == null) return false;
            System.Reflection.PropertyInfo property = row.GetType().GetProperty(name);
            if (property != null)
            {
                value = property.GetValue(row, null);
                return true;
            }
            System.Reflection.FieldInfo field = row.GetType().GetField(name);
            if (field == null) return false;
            value = field.GetValue(row);
            return true;
        }
    }
}

namespace FastReport.Utils
{
    public enum UIStyle
    {
        Office2010Silver,
        VisualStudio2010
    }

    /// <summary>The look of the report windows; the stand-in's windows are plain whatever it says.</summary>
    public static class Config
    {
        public static UIStyle UIStyle = UIStyle.Office2010Silver;
    }
}
