/*
 * Collects identifying facts about the local Windows machine: an IP address, a MAC address, and
 * processor and disk identifiers read through WMI. GetMacAddress tries three sources in a fixed
 * order: PCI devices from Win32_NetworkAdapter, then the text output of ipconfig /all, then
 * Win32_NetworkAdapterConfiguration. It moves to the next source only when the previous one
 * returned null or empty. The CPU and disk lookups share GetHardwareInfo, which queries a WMI
 * class named by a HardwareEnum value. No state is kept between calls.
 */
using Calmebex.Enums;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net;
namespace Calmebex.AppUtils
{
    public class ComputerInfo
    {
        /// <summary>
        /// 获取本机IP地址
        /// </summary>
        /// <returns></returns>
        public static string GetIpAddress()
        {
            // Resolves the machine's own host name and returns the first entry of the address list
            // in the order the resolver gives it, so which address family comes back depends on
            // that order.
            IPHostEntry IpEntry = System.Net.Dns.Resolve(System.Net.Dns.GetHostName());
            IPAddress[] IpAddr = IpEntry.AddressList;
            string mip = IpAddr[0].ToString();
            return mip;
        }
        /// <summary>
        /// 获取MAC地址
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddress()
        {
            string macAddress = string.Empty;
            //优先网卡获取，以防止IPConfig获取出现cmd卡死后，造成的影响，提升系统综合稳定
            macAddress = GetMacAddressByNetworkAdapter();
            //网卡获取失败时，通过ipconfig命令获取
            if (String.IsNullOrEmpty(macAddress))
                macAddress = GetMacAddressByPingAll();
            if (String.IsNullOrEmpty(macAddress))
                macAddress = GetMacAddressByNetworkAdapterConfiguration();
            // An empty string from the last source becomes null, so callers see null rather than
            // empty when no address was found.
            if (String.IsNullOrEmpty(macAddress))
                macAddress = null;
            return macAddress;
        }
        /// <summary>
        /// 通过网卡WMI获取物理网卡地址
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddressByNetworkAdapter()
        {
            string macAddress = null;
            try
            {
                var mc = new ManagementClass("Win32_NetworkAdapter");
                // The loop does not stop at the first match: when several PCI devices qualify, the
                // address of the last one enumerated is returned.
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    // Only consider Network Devices that have MAC Address (PCI)
                    if (mo["PNPDeviceID"] != null && mo["PNPDeviceID"].ToString().Contains("PCI"))
                    {
                        macAddress = mo["MacAddress"].ToString();
                    }
                }
            }
            catch
            {
                // Any exception during the query returns null, including one raised while reading
                // a property of a matching device, and an address found earlier is discarded.
                macAddress = null;
            }
            return macAddress;
        }
        /// <summary>
        /// 通过网卡 WMI获取MAC地址
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddressByNetworkAdapterConfiguration()
        {
            string macAddress = null;
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Only adapters with IP enabled and a non-null MacAddress qualify, and as in
                    // the adapter query above the last qualifying one wins.
                    if ((bool)mo["IPEnabled"] && mo["MacAddress"] != null)
                    {
                        macAddress = mo["MacAddress"].ToString();
                    }
                }
                moc = null;
                mc = null;
            }
            catch
            {
                macAddress = null;
            }
            return macAddress;
        }
        /// <summary>
        /// 通过ipconfig命令获取MAC地址
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddressByPingAll()
        {
            // Get MAC Address by Ipconfig Command
            string macAddress = null;
            ProcessStartInfo processStartInfo = new ProcessStartInfo("ipconfig", "/all");
            processStartInfo.UseShellExecute = false;
            processStartInfo.RedirectStandardInput = true;
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.RedirectStandardError = true;
            processStartInfo.CreateNoWindow = true;

            // The first line is read before the loop, so each iteration examines the line fetched
            // by the previous iteration.
            Process p = Process.Start(processStartInfo);
            StreamReader reader = p.StandardOutput;
            string processOutput = reader.ReadLine();

            try
            {
                while (!reader.EndOfStream)
                {
                    if (!string.IsNullOrEmpty(processOutput))
                    {
                        processOutput = processOutput.Trim();
                        // English output is matched on the Physical Address label alone, while
                        // Chinese output must also yield a value shorter than 20 characters after
                        // conversion. For example, 'Physical Address. . . : 00-1A-2B-3C-4D-5E' is
                        // cut after the first colon, trimmed and has its dashes turned into
                        // colons, giving '00:1A:2B:3C:4D:5E' (17 characters). Only the first
                        // matching line is used.
                        if (processOutput.StartsWith("Physical Address") ||
                            (processOutput.StartsWith("物理地址") && processOutput.Substring(processOutput.IndexOf(':') + 1).Trim().Replace("-", ":").Length < 20))
                        {
                            macAddress = processOutput.Substring(processOutput.IndexOf(':') + 1).Trim().Replace("-", ":");
                            break;
                        }
                    }
                    processOutput = reader.ReadLine();
                }

                p.WaitForExit();
                p.Close();
                reader.Close();
            }
            catch
            {
                macAddress = null;
            }
            // Cleanup is repeated here so the process and reader are also closed when the reading
            // block threw; exceptions from this second pass are ignored.
            try
            {
                p.WaitForExit();
                p.Close();
                reader.Close();
            }
            catch
            {
            }
            return macAddress;
        }
        /// <summary>
        /// 处理器ID
        /// </summary>
        /// <returns></returns>
        public static string GetCpuId()
        {
            return GetHardwareInfo(HardwareEnum.Win32_Processor, "ProcessorId");
        }
        /// <summary>
        /// 硬盘ID
        /// </summary>
        /// <returns></returns>
        public static string GetHardDiskSN()
        {
            return GetHardwareInfo(HardwareEnum.Win32_DiskDrive, "SerialNumber");
        }
        /// <summary>
        /// 查询硬件属性
        /// </summary>
        public static string GetHardwareInfo(HardwareEnum hardType, string propKey)
        {
            // The enum value is appended by its name, so HardwareEnum.Win32_Processor gives the
            // query select * from Win32_Processor.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from " + hardType);
            ManagementObjectCollection moCollection = searcher.Get();
            foreach (ManagementBaseObject mo in moCollection)
            {
                // Returns the property of the first instance whose value is non-null. Unlike the
                // MAC lookup, this yields an empty string rather than null when no instance has
                // one, and WMI errors are not caught.
                if (mo.Properties[propKey] != null && mo.Properties[propKey].Value != null)
                    return mo.Properties[propKey].Value.ToString();
            }
            return "";
        }
    }
}
