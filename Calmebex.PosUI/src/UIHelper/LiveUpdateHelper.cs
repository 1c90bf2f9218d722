/*
 * Checks a remote service for newer POS and live-update versions, then downloads, unpacks and
 * installs the live-update program. CheckUpdate and CheckLiveUpdate compare the server's version,
 * suffix and number with the local database values from PosLiveUpdateManager. CheckLiveUpdate
 * stores the server's live-update version in NewLiveUpdateVersion, and UpdateLiveProgram later
 * writes that value back to the database. UpdateLiveProgram runs the download, unzip, copy and
 * version-record steps in order, stopping at the first one that fails. The remaining helpers
 * delete a downloaded folder and merge hot-key settings from it.
 */
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosBLL;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using Calmebex.PosModel;

namespace Calmebex.PosUI.UIHelper
{
    public class LiveUpdateHelper
    {
        /// <summary>
        /// A static flag, so one value is shared by every caller in the process.
        /// </summary>
        public static bool IsUpdateVersion
        {
            get { return isUpdateVersion; }
            set { isUpdateVersion = value; }
        }

        public static bool IsLiveUpdate
        {
            get { return isLiveUpdate; }
            set { isLiveUpdate = value; }
        }

        /// <summary>
        /// Resolves to the "update" folder under the application's startup path.
        /// </summary>
        private static readonly string updateFolder = string.Format("{0}\\{1}", Application.StartupPath, "update");
        private static bool isUpdateVersion = false;
        private static bool isLiveUpdate = false;
        /// <summary>
        /// Default live-update version. It is written to the database as is unless CheckLiveUpdate
        /// has replaced it first.
        /// </summary>
        public static string NewLiveUpdateVersion = "1.0";

        /// <summary>
        /// Returns true when the server is ahead on version, or on suffix at equal version, or on
        /// number at equal version and suffix. For example, server 2.1 suffix 3 against local 2.1
        /// suffix 2 gives true. A missing service URL, an empty reply or a value that fails to
        /// convert gives false.
        /// </summary>
        public static bool CheckUpdate()
        {
            if (string.IsNullOrEmpty(MasterFormManager.ServiceUrl)) return false;

            JsonData result = GetVersionFromServerDB();

            if (result == null || result.Count < 1)
                return false;

            string serverVersion = result[0]["PosVersion"].ToString();
            string serverSuffix = result[0]["PosVersionSuffix"].ToString();
            // This conversion sits outside the try block, so a non-numeric "posvernum" value
            // raises an exception to the caller instead of returning false.
            int serverPosNumber = Convert.ToInt32(result[0]["posvernum"].ToString());

            if (string.IsNullOrEmpty(serverVersion) || string.IsNullOrEmpty(serverSuffix))
                return false;

            try
            {
                string DBVersion = PosLiveUpdateManager.GetDBPosVersion();
                string DBSuffix = PosLiveUpdateManager.GetDBPosVersionSuffix();
                decimal serVersion = Convert.ToDecimal(serverVersion);
                decimal serSuffix = Convert.ToDecimal(serverSuffix);
                
                decimal localVersion = Convert.ToDecimal(DBVersion);
                decimal localSuffix = Convert.ToDecimal(DBSuffix);

                int localPosNum = PosLiveUpdateManager.GetPosNumber(); //获取本地收银机号

                // The three clauses test version, then suffix, then number, each only when the
                // fields before it are equal.
                if (serVersion > localVersion
                    || (serVersion == localVersion && serSuffix > localSuffix)
                    || (serVersion == localVersion && serSuffix == localSuffix && serverPosNumber > localPosNum))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Splits both strings on dots and needs equal part counts. It returns true as soon as a
        /// part of curVersion is numerically smaller than the same part of newVersion. For example,
        /// "1.2.3" against "1.2.4" is true at the third part. Empty input or a different number of
        /// parts gives false.
        /// </summary>
        private static bool CheckVersion(string curVersion, string newVersion)
        {
            if (curVersion == null || curVersion == "" || newVersion == null || newVersion == "")
                return false;

            string[] Version, FileVersion;

            Version = curVersion.Split('.');
            FileVersion = newVersion.Split('.');

            if (Version.Length != FileVersion.Length) return false;

            for (int i = 0; i < Version.Length; i++)
            {
                if (Convert.ToInt32(Version[i]) < Convert.ToInt32(FileVersion[i]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when DBVersion is strictly greater than newVersion. A string that does
        /// not parse counts as 0, so "abc" against "1" gives false.
        /// </summary>
        private static bool ValidateDBVersion(string DBVersion, string newVersion)
        {
            decimal DBVerion = 0;
            decimal newVerion = 0;
            decimal.TryParse(DBVersion, out DBVerion);
            decimal.TryParse(newVersion, out newVerion);
            return DBVerion > newVerion;
        }

        /// <summary>
        /// Posts the database name to the CheckPosVersion endpoint with a 30-second timeout. A
        /// failed status or the literal reply "null" gives null. Any other reply is parsed as JSON,
        /// and callers read element 0's PosVersion, PosVersionSuffix and posvernum fields.
        /// Exceptions are logged and give null.
        /// </summary>
        private static JsonData GetVersionFromServerDB()
        {
            try
            {
                JsonData dyObj = new JsonData();
                dyObj["database"] = MasterFormManager.DataBase;

                var res = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/CheckPosVersion", MasterFormManager.ServiceUrl),
                    MethodParams = dyObj,
                    Timeout = 30000
                }
                    );
                if (!res.Status)
                {
                    return null;
                }
                if (res.Value != "null")
                {
                    JsonData result = JsonMapper.ToObject(res.Value);
                    return result;
                }
                return null;
            }
            catch
            {
                Log.Error("错误日志：从服务器数据库获取最新POS版本号异常发生在LiveUpdateHelper.cs 位置135行");
                return null;
            }
        }

        /// <summary>
        ///  在线升级
        /// </summary>
        /// <param name="isExitPos">是否正常退出POS</param>
        /// <returns></returns>
        public static bool CheckLiveUpdate(ref bool isExitPos)
        {
            if (string.IsNullOrEmpty(MasterFormManager.ServiceUrl)) return false;

            // Both numbers stay 0 when the version query fails or returns empty fields, so the
            // later comparison then returns false.
            int serverPosNumber = 0;
            int localPosNum = 0;

            JsonData result = GetVersionFromServerDB();
            if(result != null && result.Count > 0)
            {
                string serverVersion = result[0]["PosVersion"].ToString();
                string serverSuffix = result[0]["PosVersionSuffix"].ToString();
                if(!string.IsNullOrEmpty(serverVersion) && !string.IsNullOrEmpty(serverSuffix))
                {
                    string DBVersion = PosLiveUpdateManager.GetDBPosVersion();
                    string DBSuffix = PosLiveUpdateManager.GetDBPosVersionSuffix();
                    serverPosNumber = Convert.ToInt32(result[0]["posvernum"].ToString());
                    localPosNum = PosLiveUpdateManager.GetPosNumber(); //获取本地收银机号

                    decimal localVersion = 0;
                    decimal serVersion = 0;
                    decimal.TryParse(DBVersion, out localVersion);
                    decimal.TryParse(serverVersion, out serVersion);
                    decimal localSuffix = 0;
                    decimal serSuffix = 0;
                    decimal.TryParse(DBSuffix, out localSuffix);
                    decimal.TryParse(serverSuffix, out serSuffix);

                    if (localVersion > serVersion)
                    {
                        isExitPos = true;
                        return false;
                    }
                    else if (localVersion == serVersion && localSuffix > serSuffix)
                    {
                        isExitPos = true;
                        return false;
                    }
                    else if (localVersion == serVersion && localSuffix < serSuffix)
                    {
                        return true;
                    }
                }
            }

            // Also reached when the first stage was skipped; an empty live-update version ends the
            // check with false.
            string version = GetLiveUpdateVersionFromServerDB();

            if (string.IsNullOrEmpty(version))
                return false;
            
            try
            {
                string DBLiveUpdate = PosLiveUpdateManager.GetDBPosLiveUpdate();
                // Returns true only when the server number is higher than the local one, and only
                // then records the server's live-update version for UpdateLiveProgram to store.
                if (localPosNum < serverPosNumber) { NewLiveUpdateVersion = version; return true; };

                return false;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 从服务器数据库取得LiveUpdate版本号
        /// </summary>
        /// <returns></returns>
        private static string GetLiveUpdateVersionFromServerDB()
        {
            try
            {
                JsonData dyObj = new JsonData();
                dyObj["database"] = MasterFormManager.DataBase;

                var res = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/GetPosLiveUpdateVersion", MasterFormManager.ServiceUrl),
                    MethodParams = dyObj,
                    Timeout = 30000
                }
                    );
                if (!res.Status)
                {
                    return string.Empty;
                }
                if (res.Value != "null")
                {
                    return res.Value.Replace("\"", "");
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The &amp;&amp; and nested if run the steps in order and skip the rest after the first
        /// false. The database version is recorded only after the new executable has been copied
        /// into place.
        /// </summary>
        internal static bool UpdateLiveProgram()
        {
            if (DowloadLiveUpdateProgram() && UnZipFile())
            {
                if (UpdateLiveUpdateProgram())
                {
                    return UpdateLiveUpdateVersion();
                }
            }
            return false;
        }

        /// <summary>
        /// Downloads the live-update zip from the service URL into the update folder under the base
        /// directory. Any existing copy is deleted first. The file is created before the request is
        /// sent, so a failed download leaves an empty or partial zip behind. The finally block
        /// closes the file stream on every path.
        /// </summary>
        private static bool DowloadLiveUpdateProgram()
        {
            //实现文件下载
            string cpath = AppDomain.CurrentDomain.BaseDirectory + "update";
            string destFilePath = string.Format("{0}\\{1}", cpath, "PosLiveUpdate_Touch.zip");

            if (!Directory.Exists(cpath))
            {
                Directory.CreateDirectory(cpath);
            }

            long SPosition = 0;

            if (File.Exists(destFilePath))
            {
                File.Delete(destFilePath);
            }

            //定义一个FileStream对象存储要下载的文件
            FileStream FStream = new FileStream(destFilePath, FileMode.Create);

            SPosition = 0;

            try
            {
                string webpath = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "Pos/LiveUpdate/PosLiveUpdate_Touch.zip");

                HttpWebRequest myRquest = (HttpWebRequest)WebRequest.Create(webpath);
                myRquest.UserAgent = " Mozilla/4.0(POS)";
                HttpWebResponse myResp = (HttpWebResponse)myRquest.GetResponse();

                long totalLength;
                //设置文件长度
                if (myResp.ContentLength > 0)
                {
                    totalLength = myResp.ContentLength;
                }
                else
                {
                    // SPosition is 0 here, so a response without a positive Content-Length sets
                    // totalLength to 0. The range check below then fails and the method returns
                    // false without reading the body.
                    totalLength = SPosition;
                }

                if (SPosition >= 0 && SPosition < totalLength)
                {
                    long Position = SPosition;
                    //从HTTP请求中获取HTTP响应流
                    Stream ns = myResp.GetResponseStream();
                    //定义一个byte类型的数组
                    Byte[] nbytes = new Byte[204800];
                    //存放实际读取的字节数
                    int nReadSize = 0;
                    //把定义的字节数组设置为需要读取的字节数
                    nReadSize = ns.Read(nbytes, 0, 204800);
                    //创建一个循环读取文件流
                    while (nReadSize > 0)
                    {
                        Position = Position + nReadSize;
                        FStream.Write(nbytes, 0, nReadSize);
                        nReadSize = ns.Read(nbytes, 0, 204800);
                    }
                    myResp.Close();
                    ns.Close();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                FStream.Close();
            }
        }

        /// <summary>
        /// Stops the first running process named exactly "PosLiveUpdate". It then copies the
        /// extracted PosLiveUpdate_Touch.exe over the one in the base directory and deletes the
        /// extracted copy. It returns true only if the extracted executable existed, and false when
        /// it is missing or any step throws.
        /// </summary>
        private static bool UpdateLiveUpdateProgram()
        {
            try
            {
                //首先终止托管进程
                System.Diagnostics.Process[] myprocess = Process.GetProcesses();

                for (int i = 0; i <= myprocess.Length - 1; i++)
                {
                    if (myprocess[i].ProcessName == "PosLiveUpdate")
                    {
                        myprocess[i].Kill();
                        break;
                    }
                }

                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "update\\PosLiveUpdate_Touch.exe"))
                {
                    File.Copy(AppDomain.CurrentDomain.BaseDirectory + "update\\PosLiveUpdate_Touch.exe", AppDomain.CurrentDomain.BaseDirectory + "PosLiveUpdate_Touch.exe", true);
                    File.Delete(AppDomain.CurrentDomain.BaseDirectory + "update\\PosLiveUpdate_Touch.exe");
                    return true;
                }
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "update\\PosLiveUpdate_Touch.exe")) File.Delete(AppDomain.CurrentDomain.BaseDirectory + "update\\PosLiveUpdate_Touch.exe");
                return false;

            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// Stores NewLiveUpdateVersion through PosLiveUpdateManager; an exception becomes false.
        /// </summary>
        private static bool UpdateLiveUpdateVersion()
        {
            try
            {
                return PosLiveUpdateManager.UpdateDBPosLiveUpdate(NewLiveUpdateVersion);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Extracts the downloaded zip into the update folder it came from. It returns false if the
        /// zip is missing or reading or writing any entry throws. Files already written stay in
        /// place after a failure.
        /// </summary>
        private static bool UnZipFile()
        {
            string cpath = AppDomain.CurrentDomain.BaseDirectory + "update";
            string filepath = string.Format("{0}\\{1}", cpath, "PosLiveUpdate_Touch.zip");
            string _dir = cpath;
            if (filepath == string.Empty)
            {
                return false;
            }
            if (File.Exists(filepath) == false)
            {
                return false; ;
            }

            if (_dir == string.Empty)
            {
                _dir = filepath.Replace(Path.GetFileName(filepath), Path.GetFileNameWithoutExtension(filepath));
            }
            // The trailing backslash lets _dir + directoryName form a valid subfolder path below.
            if (!_dir.EndsWith("\\"))
            {
                _dir += "\\";
            }
            if (!Directory.Exists(_dir))
            {
                Directory.CreateDirectory(_dir);
            }
            try
            {
                string baseDir = Path.GetFullPath(_dir);
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(filepath)))
                {
                // The archive is encrypted, so the password must be set before the first
                // GetNextEntry call.
                s.Password = "123";
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {

                    // Each entry name is resolved against the full update-folder path. Entries
                    // that land outside that folder, for example through "..\" segments, are
                    // skipped without being written.
                    string entryPath = Path.GetFullPath(Path.Combine(baseDir, theEntry.Name));
                    if (!entryPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    if (directoryName.Length > 0)
                    {
                        Directory.CreateDirectory(_dir + directoryName);
                    }
                    if (!directoryName.EndsWith("\\"))
                    {
                        directoryName += "\\";
                    }
                    // An entry with no file name is a directory entry; its folder was created
                    // above, so there is nothing to write.
                    if (fileName == String.Empty)
                    {
                        continue;
                    }
                    // File.Create overwrites an existing file of the same name. The entry's data
                    // is copied in 512 KB chunks until Read returns 0.
                    FileStream streamWriter = File.Create(entryPath);
                    int size = 1024;
                    byte[] data = new byte[1024 * 512];
                    size = s.Read(data, 0, data.Length);
                    while (size > 0)
                    {
                        streamWriter.Write(data, 0, size);
                        size = s.Read(data, 0, data.Length);
                    }
                    streamWriter.Close();
                }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the folder's contents first, then removes the folder itself. Directory.Delete
        /// without the recursive flag throws on a folder that is not empty, so this order is
        /// required.
        /// </summary>
        internal static void DelUpdateInfo(string Url)
        {
            DelUpdateFiles(Url);
            DelUpdateFolder(Url);
        }

        /// <summary>
        /// Reads a hot-key map from folderUrl\data\keys and copies every current entry from
        /// RetailHotKey.ArryKey over the same key in it. Existing shortcuts keep their current
        /// settings, and keys found only in the downloaded file are added. The merged map is
        /// written to "keys" under the current directory. Nothing happens if the data folder is
        /// missing.
        /// </summary>
        internal static void DoHotKeySet(string folderUrl)
        {
            //folderUrl：服务器下载文件路径；本地快捷键配置文件名：keys
            string srcFilePath = string.Format("{0}\\{1}", folderUrl, "data");

            if (!Directory.Exists(srcFilePath)) return;

            string fileName = string.Format("{0}\\{1}", srcFilePath, "keys");
            
            Dictionary<string, HotKeyModel> newHotKeys = StringHelper.FromBinary<Dictionary<string, HotKeyModel>>(fileName);//新的快捷键
            Dictionary<string, HotKeyModel> oldHotKeys = RetailHotKey.ArryKey;//旧的快捷键（keys 文件的键，没有文件时为默认的键）

            foreach (string key in oldHotKeys.Keys)
            {
                // A new HotKeyModel is filled field by field from the current entry instead of
                // storing the current model object itself.
                HotKeyModel tempModel = new HotKeyModel();
                tempModel.FullName = oldHotKeys[key].FullName;
                tempModel.KeysDown.Modifier = oldHotKeys[key].KeysDown.Modifier;
                tempModel.KeysDown.KeyCode = oldHotKeys[key].KeysDown.KeyCode;
                tempModel.KeysDown.DisplayKey = oldHotKeys[key].KeysDown.DisplayKey;

                newHotKeys[key] = tempModel;
            }

            StringHelper.ToBinary(newHotKeys, "keys");
            // ArryKey is cleared only after it has been read for the merge and the merged map has
            // been written.
            RetailHotKey.ArryKey = null;
        }

        /// <summary>
        /// 删除指定目录下的所有文件
        /// </summary>
        /// <param name="Url"></param>
        private static void DelUpdateFiles(string Url)
        {
            // Works depth-first. It deletes the files in a folder, then recurses into each
            // subfolder and removes the subfolder once it is empty. The root folder itself is left
            // for DelUpdateFolder. A path that does not exist is ignored.
            if (!Directory.Exists(Url)) return;
            DirectoryInfo delFileFolder = new DirectoryInfo(Url);
            foreach (FileInfo file in delFileFolder.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo childrenFolder in delFileFolder.GetDirectories())
            {
                DelUpdateFiles(childrenFolder.FullName);
                childrenFolder.Delete();
            }
        }

        /// <summary>
        /// 删除指定目录
        /// </summary>
        /// <param name="Url"></param>
        private static void DelUpdateFolder(string Url)
        {
            // Non-recursive delete: it succeeds only after DelUpdateFiles has emptied the folder,
            // and a missing folder is ignored.
            if (!Directory.Exists(Url)) return;
            Directory.Delete(Url);
        }
    }
}
