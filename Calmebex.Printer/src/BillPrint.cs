/*
 * Turns a bill's JSON into fixed-width text lines and sends them, wrapped in the printer's start
 * and cut bytes, to a serial port. The same class also pulses a cash drawer and forwards amounts
 * to the customer display. Callers store the JSON with UpdatePosData, then call Print with a
 * report name. Print reads the settings file on every call and builds the lines with Layout. It
 * encodes each line in GBK followed by a line feed and hands the bytes to Send. Send opens the
 * configured port, writes everything in one call and closes the port again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using Calmebex.Enums;
using Calmebex.Peripheral;
using Newtonsoft.Json.Linq;

namespace Calmebex.Printer
{
    /// <summary>
    /// 小票打印、钱箱、客显。设置在程序当前目录的 print\posini.ini：
    /// [POS_PRINT] pos_type（"0" 不打印，"1" 串口小票打印机）、Port（COM1…）、Baud、Width（每行半角字数，58mm 纸 32，80mm 纸 48）；
    /// [POS_DRAWER] Type（"0" 无钱箱，"1" 串口钱箱）、Port、Baud；[POS_SCREEN] 客显，见 Calmebex.Peripheral.PerInterface。
    /// 打印机收到 ESC/POS 指令：ESC @ 初始化，GBK 编码的文字，走纸后 GS V 切纸；钱箱收到 ESC p 开箱脉冲。
    /// 设备打不开或写不进时抛出异常，由调用方提示。
    /// </summary>
    public class BillPrint
    {
        private static readonly byte[] Init = { 0x1B, 0x40 };
        private static readonly byte[] FeedAndCut = { 0x0A, 0x0A, 0x0A, 0x1D, 0x56, 0x01 };
        private static readonly byte[] DrawerPulse = { 0x1B, 0x70, 0x00, 0x19, 0xFA };

        /// <summary>
        /// Holds the last bill passed to UpdatePosData; while it is empty, Print does nothing.
        /// </summary>
        private string json = string.Empty;

        /// <summary>
        /// 设备设置文件
        /// </summary>
        public static INI PosIni
        {
            // Each access builds a new INI object, and ReadValue reads the file on every call, so
            // changes saved by the settings form apply to the next print.
            get { return new INI(Path.Combine(Path.Combine(Environment.CurrentDirectory, "print"), "posini.ini")); }
        }

        /// <summary>
        /// 要打印的单据数据（BillData 的 JSON：reportName、masterFields、detailFields、detailData）
        /// </summary>
        public void UpdatePosData(string json)
        {
            // Null is stored as empty, which Print treats as nothing to print.
            this.json = json ?? string.Empty;
        }

        /// <summary>
        /// 按报表名排版并打印已传入的单据数据
        /// </summary>
        public void Print(string reportName)
        {
            INI ini = PosIni;
            string type = ini.ReadValue("POS_PRINT", "pos_type");
            // A missing or "0" type, or no stored JSON, returns without opening any port; any
            // other type value goes on to print.
            if (type == "" || type == "0" || string.IsNullOrEmpty(json)) return;
            int width;
            // A missing, unreadable or too narrow width falls back to 32: "12" gives 32, while
            // "48" stays 48.
            if (!int.TryParse(ini.ReadValue("POS_PRINT", "Width"), out width) || width < 16) width = 32;

            Encoding gbk = Encoding.GetEncoding(936);
            List<byte> data = new List<byte>(Init);
            foreach (string line in Layout(reportName, json, width))
            {
                // Each character is GBK-encoded, so a Chinese character takes two bytes, matching
                // the two columns Layout counts for it.
                data.AddRange(gbk.GetBytes(line));
                data.Add(0x0A);
            }
            data.AddRange(FeedAndCut);
            Send(ini, "POS_PRINT", data.ToArray());
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        public void OpenCashBox()
        {
            INI ini = PosIni;
            string type = ini.ReadValue("POS_DRAWER", "Type");
            if (type == "" || type == "0") return;
            Send(ini, "POS_DRAWER", DrawerPulse);
        }

        /// <summary>
        /// 外设设置（打印机、钱箱、客显）
        /// </summary>
        public void ShowPosCfg()
        {
            using (PosCfgForm form = new PosCfgForm(PosIni))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// 在客显上显示金额：1 单价，2 总计，3 收款，4 找零
        /// </summary>
        public void ScreenOut(int type, string money)
        {
            // 1, 3 and 4 map to their own screen modes; 2, and any other number, shows the total.
            ScreenAType screen = type == 1 ? ScreenAType.InputMoney
                : type == 3 ? ScreenAType.CashRaiseEd
                : type == 4 ? ScreenAType.ChangeMoney : ScreenAType.AllPrice;
            new PerInterface().PosScreenOut(screen, money);
        }

        private static void Send(INI ini, string section, byte[] data)
        {
            string port = ini.ReadValue(section, "Port");
            int baud;
            // An unreadable baud rate falls back to 9600, but a missing port throws instead.
            if (!int.TryParse(ini.ReadValue(section, "Baud"), out baud)) baud = 9600;
            if (port == "")
                throw new IOException(string.Format("print\\posini.ini 的 [{0}] 没有设置端口", section));
            // The port is disposed right after the write, so each print or drawer pulse opens it
            // again; an open or write failure goes up to the caller.
            using (SerialPort serial = new SerialPort(port, baud))
            {
                serial.Open();
                serial.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// 排版：标题（报表名去掉“打印”“配置文件”），表头各项“名称：值”，明细表（第一列单独一行，其余列在下一行右对齐），
        /// 再是表尾各项（dataField 为 "foot" 的主字段）。中文按两个字宽计。
        /// </summary>
        public static List<string> Layout(string reportName, string json, int width)
        {
            JObject bill = JObject.Parse(json);
            string line = new string('-', width);
            List<string> lines = new List<string>();
            // Both words are removed wherever they appear before centering, so "销售打印" becomes
            // "销售".
            lines.Add(Center((reportName ?? "").Replace("配置文件", "").Replace("打印", ""), width));
            lines.Add(new string('=', width));

            List<JToken> foot = new List<JToken>();
            // If masterFields is missing, no header lines are written; fields whose dataField is
            // "foot" are held back for the end, in their original order.
            foreach (JToken field in bill["masterFields"] as JArray ?? new JArray())
            {
                if ((string)field["dataField"] == "foot")
                    foot.Add(field);
                else
                    lines.Add(string.Format("{0}：{1}", field["name"], field["value"]));
            }

            JArray columns = bill["detailFields"] as JArray ?? new JArray();
            JToken detail = bill["detailData"];
            // detailData must be an object holding an itemList array; anything else counts as no
            // items, and the table is skipped when there are no columns or no items.
            JArray items = (detail != null && detail.Type == JTokenType.Object ? detail["itemList"] as JArray : null) ?? new JArray();
            if (columns.Count > 0 && items.Count > 0)
            {
                int others = columns.Count - 1;
                // Each column after the first gets width divided by the column count, capped at
                // 10. With width 32 and 4 columns that is 32/4 = 8; with width 48 and 3 columns,
                // 16 is capped to 10. A single column gets 0 and no second row.
                int cell = others == 0 ? 0 : Math.Min(10, width / (others + 1));
                lines.Add(line);
                lines.Add(Row(columns, null, width, cell));
                lines.Add(line);
                foreach (JToken item in items)
                {
                    // The first column's value goes on its own line, unpadded and not truncated.
                    lines.Add((string)item[(string)columns[0]["dataField"]] ?? "");
                    if (others > 0)
                        lines.Add(Row(columns, item, width, cell));
                }
            }
            if (foot.Count > 0)
            {
                lines.Add(line);
                foreach (JToken field in foot)
                    lines.Add(string.Format("{0}：{1}", field["name"], field["value"]));
            }
            // A closing rule is always added, even when there are no detail or footer lines.
            lines.Add(line);
            return lines;
        }

        /// <summary>
        /// 表头（item 为 null）或明细的第二行：第一列靠左，其余列各占 cell 宽右对齐
        /// </summary>
        private static string Row(JArray columns, JToken item, int width, int cell)
        {
            StringBuilder sb = new StringBuilder();
            int others = columns.Count - 1;
            // The first column takes what the other columns leave, so width 32 with three 8-wide
            // cells leaves 8; on detail rows it is blank because the value was printed on the line
            // above.
            sb.Append(PadRight(item == null ? (string)columns[0]["name"] : "", width - others * cell));
            for (int i = 1; i < columns.Count; i++)
            {
                string text = item == null ? (string)columns[i]["name"] : (string)item[(string)columns[i]["dataField"]];
                // Missing values print as blanks, and a value wider than the cell is not cut, so
                // it pushes the row past width.
                sb.Append(PadLeft(text ?? "", cell));
            }
            return sb.ToString();
        }

        private static int TextWidth(string text)
        {
            // Width is the GBK byte count: an ASCII character counts 1 and a Chinese character
            // counts 2.
            return Encoding.GetEncoding(936).GetByteCount(text);
        }

        private static string PadRight(string text, int width)
        {
            return text + new string(' ', Math.Max(0, width - TextWidth(text)));
        }

        private static string PadLeft(string text, int width)
        {
            // At least one space is always kept, so neighbouring right-aligned cells stay apart
            // even when the text fills its cell.
            return new string(' ', Math.Max(1, width - TextWidth(text))) + text;
        }

        private static string Center(string text, int width)
        {
            // Odd leftovers round down, so width 32 and text width 9 give 11 leading spaces; text
            // wider than the line gets none.
            return new string(' ', Math.Max(0, (width - TextWidth(text)) / 2)) + text;
        }
    }
}
