/*
 * Performs the file side of a POS live update under an "update" folder beside the executable. It
 * downloads a package over HTTP into a folder named by the date, unpacks a password-protected zip,
 * copies the unpacked UpdateFiles tree over the application directory, and deletes the downloaded
 * AutoUpdater.xml. Each long step reports a percentage and status text through a BackgroundWorker,
 * which must have progress reporting enabled or ReportProgress throws. SQL execution and version
 * changes are passed straight to PosLiveUpdateManager. The only internal calls are UnZipFile using
 * GetZipFilesSize and UpdateFiles using CreateFolder, so the caller chains the steps together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;
using Calmebex.PosBLL;

namespace Calmebex.PosLiveUpdate {
    public class Update {

        /// <summary>
        /// Root update folder; DelUpdateXml looks for AutoUpdater.xml here.
        /// </summary>
        readonly string updateFolder = string.Format("{0}\\{1}", Application.StartupPath, "update");
        /// <summary>
        /// Evaluated once per instance, so an object kept past midnight keeps using the folder for
        /// the day it was created.
        /// </summary>
        readonly string updateFileFolder = string.Format("{0}\\{1}\\{2}",
            Application.StartupPath, "update",DateTime.Today.ToString("yyyy-MM-dd"));

        #region private method

        /// <summary>
        /// http下载文件
        /// </summary>
        internal string HttpDownUpdateFile(string URL, string Filename, BackgroundWorker bk) {
            // Returns the folder that holds the file on success, and an empty string on failure or
            // unknown length.
            string folderName =updateFileFolder;
            string path = string.Format("{0}\\{1}", folderName, Filename);

            if (!Directory.Exists(folderName)) {
                Directory.CreateDirectory(folderName);
            }

            long startPos = 0;
            FileStream fs;

            // An existing file is opened and its length taken as startPos; no Range header is
            // sent, so the response always carries the whole file.
            if (File.Exists(path)) {
                fs = File.OpenWrite(path);
                startPos = fs.Length;
                fs.Seek(startPos, SeekOrigin.Current);
            }
            else {
                fs = new FileStream(path, FileMode.Create);
                startPos = 0;
            }
            try {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(URL);
                httpWebRequest.UserAgent = " Mozilla/4.0(POS)";
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                long length;
                // A missing or zero Content-Length makes the method return empty without
                // downloading anything.
                if (httpWebResponse.ContentLength > 0) {
                    length = httpWebResponse.ContentLength;
                }
                else {
                    length = startPos;
                    return string.Empty;
                }

                // When the existing file is already at least as long as the response, nothing is
                // fetched and the folder is returned as a completed download.
                if (startPos >= 0 && startPos < length) {
                    // A shorter existing file is truncated and rewritten from byte 0, because the
                    // body starts at the first byte.
                    if (startPos > 0) {
                        fs.SetLength(0);
                        fs.Seek(0, SeekOrigin.Begin);
                        startPos = 0;
                    }
                    bk.ReportProgress((int)(startPos * 100 / length), "正在下载更新文件");
                    System.Threading.Thread.Sleep(10);

                    
                    long currLength = startPos;
                    Stream stream = httpWebResponse.GetResponseStream();
                    byte[] buffer = new byte[204800];
                    int size = 0;
                    size = stream.Read(buffer, 0, 204800);

                    while (size > 0) {

                        currLength += size;
                        // 写文件
                        fs.Write(buffer, 0, size);
                        
                        size = stream.Read(buffer, 0, 204800);

                        // Percent of the advertised length: 51200 of 204800 bytes reports 25.
                        bk.ReportProgress((int)(currLength * 100 / length), "正在下载更新文件");
                        System.Threading.Thread.Sleep(2);

                    }

                    bk.ReportProgress(100, "正在下载更新文件");
                    httpWebResponse.Close();
                    stream.Close();
                    fs.Close();
                    System.Threading.Thread.Sleep(2000);
                }
                else {
                    fs.Close();
                }
                return folderName;
            }
            catch {
                fs.Close();
                return string.Empty;
            }
        }

        /// <summary>
        /// 递归更新文件夹中的所有文件
        /// </summary>
        internal void UpdateFiles(string newFilesUrl, BackgroundWorker bk, 
            long totalSize, long copySize) {
            // Returns at once for a missing folder and for UpdateFiles\sql, which is excluded here
            // and in GetFilesSize.
            if (!(Directory.Exists(newFilesUrl) && !newFilesUrl.Equals(string.Format("{0}\\{1}\\{2}",
                updateFileFolder, "UpdateFiles", "sql")))) return;

            // The path relative to UpdateFiles: "<updateFileFolder>\UpdateFiles\Reports" gives
            // "\Reports", which is copied to StartupPath + "\Reports"; the root folder gives ""
            // and maps to StartupPath.
            string strsubPath = newFilesUrl.Substring(string.Format("{0}\\{1}",
                updateFileFolder, "UpdateFiles").Length);

            DirectoryInfo updateFilesDirInfo = new DirectoryInfo(newFilesUrl);
            //读取updateFils中的文件
            FileInfo[] files = updateFilesDirInfo.GetFiles();
            foreach (FileInfo file in files) {
                string selfPath = string.Empty;
                if (string.IsNullOrEmpty(strsubPath)) 
                    selfPath = Application.StartupPath;
                else 
                    selfPath = Application.StartupPath + strsubPath;

                //判断路径是否存在有不存在则创建
                CreateFolder(selfPath);
                //复制更新文件到本机
                if (!(file.Name.Contains("rpt") && file.Name.Contains("dat"))) {
                    // The true argument overwrites existing application files.
                    file.CopyTo(string.Format("{0}\\{1}", selfPath, file.Name), true);
                }

                copySize += file.Length;
                // Divides by totalSize, which GetFilesSize computes with the same folder filter; 1
                // MB copied of 4 MB reports 25.
                bk.ReportProgress((int)(copySize * 100 / totalSize), "正在更新文件");
                System.Threading.Thread.Sleep(500);
            }
            //递归读取folder
            DirectoryInfo[] dirs = updateFilesDirInfo.GetDirectories();
            foreach (DirectoryInfo dir in dirs) {

                UpdateFiles(dir.FullName, bk,
            totalSize, copySize);
            }
        }

        internal long GetFilesSize(string newFilesUrl) {
            long totalSize = 0;
            // Uses the same exclusion as UpdateFiles, so the sql folder's bytes are not part of
            // the total.
            if (!(Directory.Exists(newFilesUrl) && !newFilesUrl.Equals(string.Format("{0}\\{1}\\{2}",
                updateFileFolder, "UpdateFiles", "sql")))) return 0;

            DirectoryInfo updateFilesDirInfo = new DirectoryInfo(newFilesUrl);
            //读取updateFils中的文件
            FileInfo[] files = updateFilesDirInfo.GetFiles();
            foreach (FileInfo file in files) {
                totalSize += file.Length;
            }
            //递归读取folder
            DirectoryInfo[] dirs = updateFilesDirInfo.GetDirectories();
            foreach (DirectoryInfo dir in dirs) {
                totalSize += GetFilesSize(dir.FullName);
            }
            return totalSize;
        }

        /// <summary>
        /// 执行更新sql
        /// </summary>
        /// <param name="updateSql">更新内容</param>
        internal void UpdateSQL(string updateSql) {
            PosLiveUpdateManager.UpdateSql(updateSql);
        }

        /// <summary>
        /// 执行更新侦听区sql
        /// </summary>
        /// <param name="updateSql">更新内容</param>
        internal void UpdateMasterSql(string updateSql) {
            PosLiveUpdateManager.UpdateMasterSql(updateSql);
        }

        /// <summary>
        /// 修改本地数据库内的POS版本号
        /// </summary>
        internal bool ModifyCurrentVersion(string newPosVersion, string newPosVersionSuffix) {
            // Returns whatever the manager reports for the version update.
            return PosLiveUpdateManager.UpdateDBVersion(newPosVersion, newPosVersionSuffix);
        }

        /// <summary>
        /// 删除下载后的更新包文件
        /// </summary>
        internal void DelUpdateXml() {
            // Only AutoUpdater.xml in the root update folder is removed; the dated download folder
            // and unpacked files remain.
            string strFile = string.Format("{0}\\{1}", updateFolder, "AutoUpdater.xml");
            if (File.Exists(strFile)) {
                File.Delete(strFile);
            }
        }

        /// <summary>
        /// 解压文件包方法
        /// </summary>
        /// <param name="zipFilePath">文件全路径</param>
        /// <param name="unZipDir">解压路径</param>
        /// <param name="err">错误信息</param>
        /// <returns>true解压成功 false解压失败</returns>
        internal bool UnZipFile(string zipFilePath,  //读取解压文件
               string unZipDir,  //解压到文件路径
               out string err, BackgroundWorker bk  //错误信息
            ) {

            // Progress is reset to 0 before validation, so a failed call still shows this status.
            bk.ReportProgress(0, "正在解压更新文件");
            System.Threading.Thread.Sleep(1);

            err = "";
            // Validation failures are returned through err and false rather than thrown.
            if (zipFilePath == string.Empty) {
                err = "压缩文件不能为空！";
                return false;
            }
            if (!File.Exists(zipFilePath)) {
                err = "压缩文件不存在！";
                return false;
            }
            //解压文件夹为空时默认与压缩文件同一级目录下，跟压缩文件同名的文件夹  
            if (unZipDir == string.Empty)
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            if (!unZipDir.EndsWith("\\"))
                unZipDir += @"\";
            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);

            try {
                long currLength = 0;
                // Decompresses the whole archive once just to count uncompressed bytes, so the
                // archive is read twice and the loop below counts the same kind of bytes.
                long totalSize = GetZipFilesSize(zipFilePath, unZipDir);

                string unZipRoot = Path.GetFullPath(unZipDir);
                if (!unZipRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    unZipRoot += Path.DirectorySeparatorChar;

                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath))) {

                    s.Password = "<zip-password>";
                    ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null) {

                        // Entries whose resolved path falls outside unZipRoot, such as names
                        // containing "..\", are skipped.
                        string entryPath = Path.GetFullPath(Path.Combine(unZipRoot, theEntry.Name));
                        if (!entryPath.StartsWith(unZipRoot, StringComparison.OrdinalIgnoreCase)) {
                            continue;
                        }

                        string directoryName = Path.GetDirectoryName(theEntry.Name);
                        string fileName = Path.GetFileName(theEntry.Name);

                        // Directory entries have an empty fileName, so they only create a folder.
                        if (directoryName.Length > 0) {
                            Directory.CreateDirectory(unZipDir + directoryName);
                        }
                        if (!directoryName.EndsWith("\\"))
                            directoryName += "\\";
                        if (fileName != String.Empty) {
                            // File.Create overwrites any existing file at that path.
                            using (FileStream streamWriter = File.Create(entryPath)) {

                                int size = 1024;
                                byte[] data = new byte[1024 * 512];

                                size = s.Read(data, 0, data.Length);

                                while (size > 0) {

                                    streamWriter.Write(data, 0, size);

                                    currLength += size;

                                    // Same percentage scheme as the download, measured against the
                                    // uncompressed total.
                                    bk.ReportProgress((int)(currLength * 100 / totalSize), "正在解压更新文件");
                                    System.Threading.Thread.Sleep(2);

                                    size = s.Read(data, 0, data.Length);
                                }

                                streamWriter.Close();
                            }
                        }
                    }

                    bk.ReportProgress(100, "正在解压更新文件");
                    System.Threading.Thread.Sleep(2000);
                }
            }
            catch (Exception ex) {
                err = ex.Message;
                return false;
            }
            return true;
        }

        private long GetZipFilesSize(string zipFilePath,     //读取解压文件
               string unZipDir //解压到文件路径
            ) {

            // Sums only file entries, and it does so by reading their decompressed data, because
            // the loop does not take sizes from entry headers.
            long totalSize = 0;

            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath))) {

                s.Password = "<zip-password>";
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null) {

                    string fileName = Path.GetFileName(theEntry.Name);

                    if (fileName != String.Empty) {

                        int size = 2048;
                        byte[] data = new byte[2048];

                        while ((size = s.Read(data, 0, data.Length)) > 0) {
                            totalSize += size;
                        }

                    }
                }
                s.Close();
            }

            return totalSize;
        }

        /// <summary>
        /// 判断文件夹是否存在，不存在创建
        /// </summary>
        private void CreateFolder(string Url) {
            //判断路径是否存在有不存在则创建
            if (!Directory.Exists(Url))
                Directory.CreateDirectory(Url);
        }
        #endregion
    }
}
