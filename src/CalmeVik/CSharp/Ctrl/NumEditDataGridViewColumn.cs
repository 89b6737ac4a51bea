/*
 * Provides a DataGridView text column whose cells accept only numeric keystrokes while editing and
 * show values with a fixed number of decimals. The column holds the decimal count and turns it
 * into the default cell Format. Each cell hooks a shared KeyPress filter onto the grid's editing
 * TextBox when editing starts and unhooks it when editing ends.
 */
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 数字编辑列：只能录入数字，按DecimalLength位小数显示
    /// </summary>
    public class NumEditDataGridViewColumn : DataGridViewTextBoxColumn
    {
        private int decimalLength = 0;

        public NumEditDataGridViewColumn()
        {
            this.CellTemplate = new NumEditDataGridViewCell();
            this.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.DecimalLength = 0;
        }

        /// <summary>
        /// 小数位数
        /// </summary>
        public int DecimalLength
        {
            get { return decimalLength; }
            set
            {
                decimalLength = value;
                // Builds the display format. For example, 2 gives "#,##0.00", so 1234.5 shows as
                // "1,234.50"; 0 or a negative value gives "#,##0" with no decimal part.
                this.DefaultCellStyle.Format = "#,##0" + (value > 0 ? "." + new string('0', value) : "");
            }
        }

        public override object Clone()
        {
            NumEditDataGridViewColumn col = (NumEditDataGridViewColumn)base.Clone();
            // decimalLength is a field of this subclass, so it is copied here, and setting it
            // through the property sets the Format again as well.
            col.DecimalLength = this.DecimalLength;
            return col;
        }
    }

    /// <summary>
    /// 数字编辑单元格
    /// </summary>
    public class NumEditDataGridViewCell : DataGridViewTextBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            TextBox box = this.DataGridView.EditingControl as TextBox;
            if (box != null)
            {
                // The grid reuses one editing control across cells, so removing the handler first
                // keeps it attached only once.
                box.KeyPress -= NumberKeyPress;
                box.KeyPress += NumberKeyPress;
            }
        }

        public override void DetachEditingControl()
        {
            TextBox box = this.DataGridView.EditingControl as TextBox;
            if (box != null)
            {
                box.KeyPress -= NumberKeyPress;
            }
            base.DetachEditingControl();
        }

        private static void NumberKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox box = (TextBox)sender;
            // Control characters such as backspace, and all digits, always pass; every other key
            // is swallowed by setting Handled unless one of the two checks below lets it through.
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)) return;
            // A dot passes only while the text has no dot yet, and a minus passes only at caret
            // position 0 while the text has no minus.
            if (e.KeyChar == '.' && box.Text.IndexOf('.') < 0) return;
            if (e.KeyChar == '-' && box.SelectionStart == 0 && box.Text.IndexOf('-') < 0) return;
            e.Handled = true;
        }
    }
}
