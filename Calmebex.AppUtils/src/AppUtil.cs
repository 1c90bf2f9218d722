using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Calmebex.AppUtils
{
    public static class AppUtil
    {
        private static readonly byte[] DesKey = Encoding.ASCII.GetBytes("Calmebex");

        /// <summary>
        /// 取字符串的MD5（32位小写）
        /// </summary>
        public static string GetMd5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// 加密（DES，Base64）
        /// </summary>
        public static string Encrypt(string text)
        {
            using (var des = new DESCryptoServiceProvider { Key = DesKey, IV = DesKey })
            {
                byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// 解密；不是密文时返回空串
        /// </summary>
        public static string Decrypt(string text)
        {
            try
            {
                using (var des = new DESCryptoServiceProvider { Key = DesKey, IV = DesKey })
                {
                    byte[] data = Convert.FromBase64String(text ?? "");
                    return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (FormatException) { return ""; }
            catch (CryptographicException) { return ""; }
        }

        /// <summary>
        /// 条件成立时以给定的提示抛出异常
        /// </summary>
        public static void CheckError(bool condition, string message)
        {
            if (condition) throw new Exception(message);
        }

        /// <summary>
        /// 启动升级程序 PosLiveUpdate_Touch.exe（在 Mono 下由 mono 启动）
        /// </summary>
        public static void RunPosLiveUpdateExe()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosLiveUpdate_Touch.exe");
            if (Type.GetType("Mono.Runtime") != null)
                Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            else
                Process.Start(exe);
        }
    }
}
