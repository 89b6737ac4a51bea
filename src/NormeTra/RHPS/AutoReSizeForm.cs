/*
 * Scales a form designed for 1024x768 to the primary screen. SetInitTag must run first: it stores
 * each control's original width, height, left, top and font size in its Tag. SetFormSize then
 * scales the form and, through SetControlSize, every tagged control from those stored values. On a
 * screen narrower or shorter than 1024x768 nothing is scaled. SetAlongWidth and
 * SetPrescriptionRowSize take back part of the added width from chosen controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NormeTra.RHPS
{
    public class AutoReSizeForm
    {
        private static float SH
        {
            get
            {
                // Recomputed on each read; a 900-pixel-high screen gives about 1.17.
                return  (float)Screen.PrimaryScreen.Bounds.Height / 768f;
            }
        }

        private static float GetFontSize(Font font, float sizeRatio, Graphics e)
        {
            // Only the ratio is applied to the size.
            return font.Size * sizeRatio;
        }
        private static float SW
        {
            get
            {
                return (float)Screen.PrimaryScreen.Bounds.Width / 1024f;
            }
        }

        /// <summary>
        /// 窗体资料初始化.
        /// </summary>
        public static void SetInitTag(Control cons)
        {
            foreach (Control obj in cons.Controls)
            {
                // Any type name containing "InjectionGroup" after its first character, including
                // the List and Item variants, gets a null Tag, so SetControlSize leaves that
                // control and its children unscaled.
                if (obj.GetType().ToString().IndexOf("InjectionGroupList") > 0)
                {
                    obj.Tag = null;
                }
                else if (obj.GetType().ToString().IndexOf("InjectionGroup") > 0)
                {
                    obj.Tag = null;
                }
                else if(obj.GetType().ToString().IndexOf("InjectionGroupItem")>0)
                {
                    obj.Tag = null;
                }
                else
                {
                    // Overwrites any existing Tag. The font size is written with the current
                    // culture and read back by Convert.ToSingle under the same culture.
                    obj.Tag = obj.Width + ":" + obj.Height + ":" + obj.Left + ":" + obj.Top + ":" + obj.Font.Size;
                    if (obj.Controls.Count > 0) SetInitTag(obj);
                }
            }
        }
        /// <summary>
        /// 窗体自适应.
        /// </summary>
        public static void SetFormSize(Control fm)
        {
            // If either ratio is below 1, all scaling stops, so a screen smaller than 1024x768 in
            // either direction keeps the design size.
            if (SH < 1 || SW < 1) return;
            // Unlike the child controls, the form is scaled from its current location and size, so
            // each call multiplies them again.
            fm.Location = new System.Drawing.Point((int)(fm.Location.X * SW), (int)(fm.Location.Y * SH));
            fm.Size = new System.Drawing.Size((int)(fm.Size.Width * SW), (int)(fm.Size.Height * SH));
            float size;
            using (Graphics g = fm.CreateGraphics())
            {
                // The font scales by the height ratio only.
                size = GetFontSize(fm.Font, SH, g);
            }
            fm.Font = new Font(fm.Font.Name, size, fm.Font.Style, fm.Font.Unit, fm.Font.GdiCharSet, fm.Font.GdiVerticalFont);
            if (fm.Controls.Count != 0)
            {
                SetControlSize(fm);
            }
        }

        private static void SetControlSize(Control InitC)
        {
            string[] initString;
            float ConvertInitString;
            foreach (Control con in InitC.Controls)
            {
                // Untagged controls are skipped, together with their children.
                if (con.Tag == null)
                {
                }
                else
                {
                    initString = con.Tag.ToString().Split(new Char[] { ':' });
                    ConvertInitString = System.Convert.ToSingle(initString[0]) * SW;
                    // A stored width of 100 with SW at 1.334 gives 133.4, which rounds to 133.
                    con.Width = System.Convert.ToInt32(Math.Round(ConvertInitString, 0));

                    ConvertInitString = System.Convert.ToSingle(initString[1]) * SH;
                    con.Height = System.Convert.ToInt32(Math.Round(ConvertInitString, 0));

                    ConvertInitString = System.Convert.ToSingle(initString[2]) * SW;
                    con.Left = System.Convert.ToInt32(Math.Round(ConvertInitString, 0));

                    ConvertInitString = System.Convert.ToSingle(initString[3]) * SH;
                    con.Top = System.Convert.ToInt32(Math.Round(ConvertInitString, 0));

                    ConvertInitString = System.Convert.ToSingle(initString[4]) * SH;
                    con.Font = new Font(con.Font.Name, ConvertInitString, con.Font.Style, con.Font.Unit);

                    if (con.Controls.Count != 0)
                    {
                        SetControlSize(con);
                    }
                    // Clearing the Tag means a second call leaves this control as it is.
                    con.Tag = null;
                }
            }
        }

        private static int GetRatioWidth(int intConst)
        {
            // The extra width that scaling adds to intConst pixels: SW at 1.334 and 15 pixels give
            // 5.01, which becomes 5.
            return Convert.ToInt32((SW - 1) * intConst);
        }

        public static void SetAlongWidth(Control InitC, int intConst)
        {
            if (SH < 1 || SW < 1) return;
            // Subtracting it keeps the control that much narrower than full scaling would make it.
            InitC.Width -= GetRatioWidth(intConst);
        }

        public static bool SetAlongWidth(Control InitC, string name, int intConst)
        {
            if (SH < 1 || SW < 1) return true;
            // A depth-first search that stops at the first control with this name. True is also
            // returned when no scaling was needed.
            foreach (Control con in InitC.Controls)
            {
                if (con.Name == name)
                {
                    con.Width -= GetRatioWidth(intConst);
                    return true;
                }
                else
                {
                    if (con.Controls.Count != 0)
                    {
                        if (SetAlongWidth(con, name, intConst))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static void SetPrescriptionRowSize(Control InitC)
        {
            if (SH < 1 || SW < 1) return;
            foreach (Control con in InitC.Controls)
            {
                if (con.Parent != null)
                {
                    // con.Parent is InitC here, so this narrows every cboChsCode whose container's
                    // type name contains "PrescriptionRow", at any depth, by the scaled share of
                    // 15 pixels.
                    if (con.Parent.GetType().ToString().IndexOf("PrescriptionRow") > 0)
                    {
                        if (con.Name == "cboChsCode")
                        {
                            con.Width -= GetRatioWidth(15);
                        }
                    }
                }

                if (con.Controls.Count != 0)
                {
                    SetPrescriptionRowSize(con);
                }
            }
        }
    }
}
