/*
 * Shows one captioned combo box per setting for the printer, drawer and display, each filled from
 * the ini file, and writes all ten back when Save is pressed. Each box's Tag carries its section
 * and key, which the save handler splits to know where to write. Rows are stacked by the shared
 * top counter: AddRow advances it by 30, and the constructor adds 10 between groups. The buttons
 * sit under the last row. Cancel or closing the dialog writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calmebex.Printer
{
    /// <summary>
    /// POS外设设置：小票打印机、钱箱、客显的类型、串口和波特率，保存到 print\posini.ini
    /// </summary>
    internal class PosCfgForm : Form
    {
        private readonly INI ini;
        private ComboBox cmbPrintType, cmbPrintPort, cmbPrintBaud, cmbPrintWidth;
        private ComboBox cmbDrawerType, cmbDrawerPort, cmbDrawerBaud;
        private ComboBox cmbScreenType, cmbScreenPort, cmbScreenBaud;
        /// <summary>
        /// Y position of the next row; AddRow reads it and then advances it, so rows must be added
        /// in display order.
        /// </summary>
        private int top = 12;

        internal PosCfgForm(INI ini)
        {
            this.ini = ini;
            this.Text = "POS外设配置";
            this.Font = new Font("宋体", 10.5F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(420, 390);

            cmbPrintType = AddRow("小票打印机", "POS_PRINT", "pos_type", new[] { "0 不使用", "1 串口小票打印机" });
            cmbPrintPort = AddRow("打印机端口", "POS_PRINT", "Port", Ports());
            cmbPrintBaud = AddRow("打印机波特率", "POS_PRINT", "Baud", Bauds());
            cmbPrintWidth = AddRow("每行字数", "POS_PRINT", "Width", new[] { "32", "48" });
            top += 10;
            cmbDrawerType = AddRow("钱箱", "POS_DRAWER", "Type", new[] { "0 不使用", "1 串口钱箱" });
            cmbDrawerPort = AddRow("钱箱端口", "POS_DRAWER", "Port", Ports());
            cmbDrawerBaud = AddRow("钱箱波特率", "POS_DRAWER", "Baud", Bauds());
            top += 10;
            cmbScreenType = AddRow("客显", "POS_SCREEN", "Type", new[] { "0 不使用", "1 串口客显" });
            cmbScreenPort = AddRow("客显端口", "POS_SCREEN", "Port", Ports());
            cmbScreenBaud = AddRow("客显波特率", "POS_SCREEN", "Baud", Bauds());

            // By now top is 12 + 10 rows × 30 + 2 × 10 = 332, so the buttons sit at 344 and end at
            // 376, inside the 390 client height.
            Button btnOk = new Button { Text = "保存", Location = new Point(200, top + 12), Size = new Size(90, 32), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "取消", Location = new Point(305, top + 12), Size = new Size(90, 32), DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        private ComboBox AddRow(string caption, string section, string key, string[] items)
        {
            Label label = new Label { Text = caption + "：", Location = new Point(16, top + 4), Size = new Size(130, 20), TextAlign = ContentAlignment.MiddleRight };
            ComboBox box = new ComboBox { Location = new Point(150, top), Size = new Size(245, 24), Tag = section + "|" + key };
            box.Items.AddRange(items);
            string value = ini.ReadValue(section, key);
            // The stored value is shown even when no item matches, such as a port missing from the
            // list.
            box.Text = value;
            foreach (string item in items)
            {
                // The prefix test lets a stored "1" select "1 串口小票打印机", while ports and baud rates
                // need an exact match; an empty value selects nothing.
                if (item == value || item.StartsWith(value + " "))
                    box.SelectedItem = item;
            }
            this.Controls.Add(label);
            this.Controls.Add(box);
            top += 30;
            return box;
        }

        /// <summary>
        /// Runs when Save is clicked; the button's DialogResult then closes the dialog with OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach (ComboBox box in new[] { cmbPrintType, cmbPrintPort, cmbPrintBaud, cmbPrintWidth, cmbDrawerType, cmbDrawerPort, cmbDrawerBaud, cmbScreenType, cmbScreenPort, cmbScreenBaud })
            {
                string[] name = ((string)box.Tag).Split('|');
                // 类型项只存前面的编号（“1 串口小票打印机”存 1）
                string value = box.Text.Trim();
                // Only boxes whose first item starts with "0 " are type boxes, and for them the
                // text before the first space is stored; a typed value with no space is stored
                // whole.
                if (box.Items.Count > 0 && box.Items[0].ToString().StartsWith("0 ") && value.IndexOf(' ') > 0)
                    value = value.Substring(0, value.IndexOf(' '));
                // Each call reads and rewrites the file, and an empty box is written as an empty
                // value.
                ini.WriteValue(name[0], name[1], value);
            }
        }

        private static string[] Ports()
        {
            return new[] { "COM1", "COM2", "COM3", "COM4", "COM5", "COM6" };
        }

        private static string[] Bauds()
        {
            return new[] { "2400", "4800", "9600", "19200", "38400", "115200" };
        }
    }
}
