/*
 * Sends an amount to the customer display over a serial port. Each call reads the screen settings
 * from the ini file through ReadIni and returns early when the display is off. Otherwise it picks
 * the indicator light from the amount type, then opens the port, writes to it and closes it;
 * failures are only logged.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;

namespace Calmebex.Peripheral
{
    /// <summary>
    /// 客显(顾客显示屏)。设置在 print\posini.ini 的 [POS_SCREEN]：Type="0" 或没有设置时不显示，
    /// Port 为串口名(COM1…)，Baud 为波特率。送出的指令：ESC s n 点亮 单价(1)/总计(2)/收款(3)/找零(4) 灯，
    /// ESC Q A 金额 CR 显示金额。
    /// </summary>
    public class PerInterface
    {
        /// <summary>
        /// 在客显上显示金额
        /// </summary>
        public void PosScreenOut(ScreenAType type, string text)
        {
            // The ini path follows the process's current directory, not the executable's folder.
            string ini = Path.Combine(Path.Combine(Environment.CurrentDirectory, "print"), "posini.ini");
            string screenType = ReadIni(ini, "POS_SCREEN", "Type");
            if (screenType == "" || screenType == "0") return;

            // Any other type lights the total indicator.
            char light = '2';
            if (type == ScreenAType.InputMoney) light = '1';
            else if (type == ScreenAType.CashRaiseEd) light = '3';
            else if (type == ScreenAType.ChangeMoney) light = '4';
            try
            {
                // A missing or non-numeric Baud makes Convert.ToInt32 throw, which the catch below
                // logs the same way as a port error.
                using (SerialPort port = new SerialPort(ReadIni(ini, "POS_SCREEN", "Port"), Convert.ToInt32(ReadIni(ini, "POS_SCREEN", "Baud"))))
                {
                    port.Open();
                    port.Write("\x1bs" + light + "\x1bQA" + text + "\r");
                }
            }
            catch (Exception ex)
            {
                Log.Error("客显输出失败", ex);
            }
        }

        /// <summary>
        /// 读 ini 的一项(同 GetPrivateProfileString：节名、键名不分大小写，去掉值两边的引号)；没有时为 ""
        /// </summary>
        private static string ReadIni(string path, string section, string key)
        {
            // The whole file is scanned on each call; lines before the first header and lines with
            // nothing before '=' are skipped, and the first matching key in the section wins.
            if (!File.Exists(path)) return "";
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path, Encoding.Default))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                // Each header line switches inSection on or off, so a key is matched only until
                // the next header.
                if (line.StartsWith("[") && line.EndsWith("]"))
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim().Trim('"');
            }
            return "";
        }
    }
}
