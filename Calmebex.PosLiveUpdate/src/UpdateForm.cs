/*
 * Drives a one-shot update from a small dialog with no close box. The Load event starts a
 * BackgroundWorker, and DoUpdate runs on that worker's thread. Progress is reported through the
 * worker, so only the ProgressChanged handler touches the bar and label. DoUpdate returns an empty
 * string on success or the message of the first failed step, while a thrown exception arrives in
 * e.Error instead. The completion handler turns either outcome into a restart or an error report,
 * then closes the form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosBLL;
using LitJson;
using SQLGenerator;

namespace Calmebex.PosLiveUpdate
{
    /// <summary>
    /// 升级进度窗体：后台线程按服务器上的最新POS版本下载更新包、解压、更新程序文件、升级数据库、写入新版本号，
    /// 完成后重新启动POS并退出
    /// </summary>
    public class UpdateForm : Form
    {
        private readonly Update update = new Update();
        /// <summary>
        /// ReportProgress throws unless WorkerReportsProgress is true, and DoUpdate passes this
        /// worker to every step that reports.
        /// </summary>
        private readonly BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
        private readonly Label lblMsg = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();

        public UpdateForm()
        {
            Text = "POS在线升级";
            ClientSize = new Size(420, 76);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            lblMsg.SetBounds(12, 12, 396, 20);
            progressBar.SetBounds(12, 40, 396, 24);
            Controls.Add(lblMsg);
            Controls.Add(progressBar);

            worker.DoWork += (sender, e) => e.Result = DoUpdate(worker);
            worker.ProgressChanged += (sender, e) =>
            {
                // Values above 100 are capped because the bar keeps its default 0 to 100 range and
                // would throw on anything larger.
                progressBar.Value = Math.Min(100, e.ProgressPercentage);
                lblMsg.Text = e.UserState as string;
            };
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            // The update starts as soon as the dialog is shown, with no user action.
            Load += (sender, e) => worker.RunWorkerAsync();
        }

        /// <summary>
        /// 升级：成功返回空串，失败返回原因
        /// </summary>
        internal string DoUpdate(BackgroundWorker bk)
        {
            JsonData result = GetVersionFromServerDB();
            // A null reply or an empty array both stop the update before anything is downloaded.
            if (result == null || result.Count < 1)
                return "从服务器获取最新POS版本号失败！";
            string newPosVersion = result[0]["PosVersion"].ToString();
            string newPosVersionSuffix = result[0]["PosVersionSuffix"].ToString();

            //更新包：服务器 Pos/LiveUpdate/ 下按版本命名的压缩包，内含 UpdateFiles 文件夹
            string fileName = string.Format("Pos_Touch_{0}_{1}.zip", newPosVersion, newPosVersionSuffix);
            // An empty or null folder means the download failed; on success the zip sits in that
            // folder under fileName.
            string folder = update.HttpDownUpdateFile(MasterFormManager.ServiceUrl + "Pos/LiveUpdate/" + fileName, fileName, bk);
            if (string.IsNullOrEmpty(folder))
                return "下载更新文件失败！";

            string err;
            if (!update.UnZipFile(string.Format("{0}\\{1}", folder, fileName), folder, out err, bk))
                return err;

            string updateFiles = string.Format("{0}\\{1}", folder, "UpdateFiles");
            // Program files are replaced before the database is touched, so a later failure leaves
            // the new files in place while the old version number is still recorded.
            update.UpdateFiles(updateFiles, bk, update.GetFilesSize(updateFiles), 0);

            return UpdateDataBase(newPosVersion, newPosVersionSuffix, bk) ? string.Empty : "修改POS版本号失败！";
        }

        /// <summary>
        /// 执行新版本的升级sql（本地库、侦听区库），写入新版本号
        /// </summary>
        internal bool UpdateDataBase(string newPosVersion, string newPosVersionSuffix, BackgroundWorker bk)
        {
            bk.ReportProgress(0, "正在升级数据库");
            GenerateSql generateSql = new GenerateSql();
            // The steps run in a fixed order: the POS script, then the MASTER_POS script for the
            // same version, then removal of the update XML. Only the version write decides the
            // return value.
            update.UpdateSQL(generateSql.GetSqlFromDLL(newPosVersion, newPosVersionSuffix, "POS").ToString());
            update.UpdateMasterSql(generateSql.GetSqlFromDLL(newPosVersion, newPosVersionSuffix, "MASTER_POS").ToString());
            update.DelUpdateXml();
            bk.ReportProgress(100, "正在升级数据库");
            return update.ModifyCurrentVersion(newPosVersion, newPosVersionSuffix);
        }

        /// <summary>
        /// 从服务器数据库取得最新POS版本号
        /// </summary>
        private static JsonData GetVersionFromServerDB()
        {
            JsonData dyObj = new JsonData();
            dyObj["database"] = MasterFormManager.DataBase;
            var res = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/CheckPosVersion", MasterFormManager.ServiceUrl),
                MethodParams = dyObj,
                Timeout = 30000
            });
            // A reply of the literal text "null" means the server has no version, and it is
            // treated like a failed call.
            if (!res.Status || res.Value == "null")
                return null;
            return JsonMapper.ToObject(res.Value);
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A thrown exception takes priority over the returned text, so a crash is reported
            // with its own message.
            string err = e.Error != null ? e.Error.Message : (string)e.Result;
            if (string.IsNullOrEmpty(err))
            {
                //重新启动POS（在 Mono 下由 mono 启动）
                string exe = Path.Combine(Application.StartupPath, "Pos_Touch.exe");
                // Mono.Runtime is a type found only under Mono, so its presence selects launching
                // the executable through mono with the path quoted.
                if (Type.GetType("Mono.Runtime") != null)
                    Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, WorkingDirectory = Application.StartupPath });
                else
                    Process.Start(exe);
            }
            else
            {
                Log.Error("错误日志：POS升级失败 " + err, e.Error);
                MessageBox.Show(this, "升级失败：" + err, "系统提示");
            }
            // Closing the only form ends Application.Run in Program, so the updater exits on both
            // paths.
            Close();
        }
    }
}
