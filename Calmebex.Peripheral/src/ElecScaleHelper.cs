/*
 * Reads weights from a serial-port scale. Open replaces any earlier SerialPort with a new one that
 * has a one-second read timeout and newline framing. GetWeight throws away buffered input, then
 * reads lines until one holds a signed kilogram value. Open failures are only logged, so IsInitSuc
 * is how a caller learns whether the port is usable.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Text.RegularExpressions;
using Calmebex.AppUtils.Logging;
using Calmebex.PosModel;

namespace Calmebex.Peripheral
{
    /// <summary>
    /// 通讯秤：经串口读秤连续发出的重量。秤每帧一行，如 "ST,GS,+0001.234kg"(稳定、毛重、带符号的公斤数)。
    /// </summary>
    public class ElecScaleHelper
    {
        /// <summary>
        /// 帧里带符号的重量；只收到后半帧时没有符号，不算
        /// </summary>
        private static readonly Regex WeightPattern = new Regex(@"([+-])\s*(\d+(\.\d+)?)\s*kg");

        private SerialPort port;

        /// <summary>
        /// type: 秤的型号；portName: 串口名(COM1…)；baud: 波特率
        /// </summary>
        public ElecScaleHelper(ElecScaleType type, string portName, int baud)
        {
            Open(portName, baud);
        }

        /// <summary>
        /// 串口是否已打开
        /// </summary>
        public bool IsInitSuc
        {
            get { return port != null && port.IsOpen; }
        }

        /// <summary>
        /// 按电子秤设置打开串口(端口序号 0 为 COM1)
        /// </summary>
        public void ElecScaleInit(ElecScaleConfigModel model)
        {
            // A scale type of zero or less leaves the port untouched; port index 0 becomes "COM1".
            if (model.ElecScaleType > 0) Open("COM" + (model.ElecScalePort + 1), model.ElecScaleBet);
        }

        /// <summary>
        /// 取重：秤上现在的重量(公斤)。丢掉已收到的旧帧，取其后第一帧完整的重量；1秒内收不到时抛 TimeoutException。
        /// </summary>
        public decimal GetWeight()
        {
            port.DiscardInBuffer();
            while (true)
            {
                // Each ReadLine waits up to one second, so a scale that stops sending ends the
                // loop with TimeoutException. Lines without a sign are skipped.
                Match m = WeightPattern.Match(port.ReadLine());
                // Sign and digits are joined before parsing, e.g. "+0001.234kg" gives "+0001.234",
                // which is 1.234. The invariant culture keeps the dot as the decimal point.
                if (m.Success) return decimal.Parse(m.Groups[1].Value + m.Groups[2].Value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void Close()
        {
            if (port != null) port.Close();
        }

        private void Open(string portName, int baud)
        {
            try
            {
                // Closing first releases the COM port before it is opened again.
                if (port != null) port.Close();
                port = new SerialPort(portName, baud);
                port.ReadTimeout = 1000;
                port.NewLine = "\n";
                port.Open();
            }
            catch (Exception ex)
            {
                Log.Error("电子秤串口打开失败：" + portName, ex);
            }
        }
    }
}
