/*
 * Scales a form and its child controls from a 1024x768 layout to the primary screen's resolution.
 * SetInitTag must run first: it records each control's original width, height, left, top and font
 * size in its Tag as a colon-separated string. SetFormSize then scales the form itself and hands
 * off to SetControlSize, which rebuilds each control's geometry and font from that Tag and then
 * clears it. The width and height ratios are read from the screen again on every access, and the
 * other public methods do nothing when either ratio is below 1. SetAlongWidth and
 * SetPrescriptionRowSize trim chosen controls by the width that a fixed pixel count gains through
 * scaling.
 */
using System;
using System.Windows.Forms;

namespace CalmeVik.RHPS
{
    public class AutoReSizeForm
    {
        //宽轴比例
        private static float SW
        {
            get
            {
                // On a 1280-pixel-wide screen this is 1.25.
                return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 1024f;
            }
        }

        //高轴比例
        private static float SH
        {
            get
            {
                return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 768f;
            }
        }

        //获取字体大小
        private static float GetFontSize(System.Drawing.Font font, float sizeRatio, System.Drawing.Graphics e)
        {
            // Multiplies the size by the ratio; for example, 9 * 1.333 gives about 12.
            return font.Size * sizeRatio;
        }

       
        /// <summary>
        /// 给所有控件的Tag赋值
        /// </summary>
        /// <param name="cons">控件集合</param>
        public static void SetInitTag(Control cons)
        {
            foreach (Control C in cons.Controls)
            {
                // Controls whose full type name contains this text get no Tag and are not
                // descended into, so SetControlSize leaves them and their children at their
                // designed size.
                if (C.GetType().ToString().IndexOf("InjectionGroupList") > 0)
                {
                    C.Tag = null;
                }
                else if (C.GetType().ToString().IndexOf("InjectionGroup") > 0)
                {
                    C.Tag = null;
                }
                else if (C.GetType().ToString().IndexOf("InjectionGroupItem") > 0)
                {
                    C.Tag = null;
                }
                else
                {
                    // For example "100:20:10:5:9"; the field order must match the indices
                    // SetControlSize reads back.
                    C.Tag = C.Width + ":" + C.Height + ":" + C.Left + ":" + C.Top + ":" + C.Font.Size;
                    if (C.Controls.Count > 0)
                    {
                        SetInitTag(C);
                    }
                }
            }
        }

       

        /// <summary>
        /// 设置窗体大小
        /// </summary>
        public static void SetFormSize(Control fm)
        {
            // On a screen smaller than 1024x768 in either direction the layout is left unchanged
            // rather than shrunk.
            if (SH < 1 || SW < 1)
            {
                return;
            }
            fm.Location = new System.Drawing.Point((int)(fm.Location.X * SW), (int)(fm.Location.Y * SH));    //窗体的位置
            fm.Size = new System.Drawing.Size((int)(fm.Size.Width * SW), (int)(fm.Size.Height * SH));       //窗体的大小
            float fz;
            using (System.Drawing.Graphics g = fm.CreateGraphics())
            {
                fz = GetFontSize(fm.Font, SH, g);       //    获得字体的大小
            }
            // A new Font is built with the same name, style, unit and character set, and only the
            // size is scaled, by the height ratio.
            fm.Font = new System.Drawing.Font(fm.Font.Name, fz, fm.Font.Style, fm.Font.Unit, fm.Font.GdiCharSet, fm.Font.GdiVerticalFont);
            if (fm.Controls.Count != 0)
            {
                SetControlSize(fm);
            }
        }


        /// <summary>
        /// 改变所有控件的大小
        /// </summary>
        private static void SetControlSize(Control InitC)
        {
            foreach (Control C in InitC.Controls)
            {
                // A null Tag marks a control that was never recorded or was already scaled, and
                // its children are skipped along with it.
                if (C.Tag != null)
                {
                    string[] mytag = C.Tag.ToString().Split(':');               //获得控件存储在Tag里的值
                    // Every value is scaled from the recorded original, so a width of 100 with a
                    // ratio of 1.25 becomes 125.
                    float a = System.Convert.ToSingle(mytag[0]) * SW;           //控件的宽
                    C.Width = (int)a;
                    a = System.Convert.ToSingle(mytag[1]) * SH;          //高
                    C.Height = (int)(a);
                    a = System.Convert.ToSingle(mytag[2]) * SW;         //左边距      
                    C.Left = (int)(a);
                    a = System.Convert.ToSingle(mytag[3]) * SH;        //上边距
                    C.Top = (int)(a);
                    Single currentSize = System.Convert.ToSingle(mytag[4]) * SH;                    //字体的大小
                    C.Font = new System.Drawing.Font(C.Font.Name, currentSize, C.Font.Style, C.Font.Unit);
                    if (C.Controls.Count != 0)
                    {
                        SetControlSize(C);
                    }
                    // Clearing the Tag stops a later pass from scaling this control again.
                    C.Tag = null;       //清空缓存
                }
            }
        }

        private static int GetRatioWidth(int intConst)
        {
            // This is the extra width a span of intConst pixels gains when scaled; for example,
            // (1.25 - 1) * 40 = 10. Convert.ToInt32 rounds the result to the nearest integer.
            return Convert.ToInt32((SW - 1) * intConst);
        }
     
        /// <summary>
        /// 固定某个控件的宽度, 宽度在原有的宽度上减
        /// </summary>
        public static void SetAlongWidth(Control InitC, int intConst)
        {
            if (SH < 1 || SW < 1)
            {
                return;
            }

            InitC.Width -= GetRatioWidth(intConst);
        }

        public static bool SetAlongWidth(Control InitC, string name, int intConst)
        {
            if (SH < 1 || SW < 1)
            {
                return true;
            }

            // A depth-first search that narrows only the first control with the given name. It
            // returns true when that control is found, or when no scaling applies.
            foreach (Control C in InitC.Controls)
            {
                if (C.Name == name)
                {
                    C.Width -= GetRatioWidth(intConst);
                    return true;
                }
                else if (C.Controls.Count != 0)
                {
                    if (SetAlongWidth(C, name, intConst))
                        return true;
                }
            }
            return false;
        }

        public static void SetPrescriptionRowSize(Control InitC)
        {
          
            if (SH < 1 || SW < 1)
            {
                return;
            }

            foreach (Control C in InitC.Controls)
            {
                // Matches controls whose parent's full type name contains "PrescriptionRow" after
                // the namespace, so the index is above 0. The walk continues into the children of
                // every control either way.
                if (C.Parent != null && C.Parent.GetType().ToString().IndexOf("PrescriptionRow") > 0)
                {
                    if (C.Name == "cboChsCode")
                    {
                        C.Width -= GetRatioWidth(15);
                    }
                }
                if (C.Controls.Count != 0)
                    SetPrescriptionRowSize(C);
            }
        }
    }
}
