/*
 * Releases this POS terminal's server binding, then resets local data and restarts the
 * application. A confirmed button click starts a worker thread. If bills are still pending, the
 * worker asks a second time and uploads them in batches of 50. It then backs up the local
 * database, asks the server to release the binding, copies fresh data files over the working ones,
 * and closes and relaunches the program. Each step runs only if the one before it succeeded, and
 * every failure hides the progress indicator, re-enables the button and shows an error box.
 * Because the form's controls belong to the UI thread, the worker makes every UI change through
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using System.Threading;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.AppUtils.Logging;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI
{
    public partial class ReleaseMacBindForm : Form
    {
        public ReleaseMacBindForm()
        {
            InitializeComponent();
        }

        private void btnReleaseBind_Click(object sender, EventArgs e)
        {
            // This warning runs on the UI thread. Only Yes starts the work; any other answer
            // leaves everything unchanged.
            if (MessageBox.Show("是否解除绑定？解除绑定后再次绑定同一个POS终端可能会出现小票号重复的问题，请谨慎选择！", "系统警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                ThreadStart ts = new ThreadStart(ReleaseBindThread);
                // The upload, backup and server calls run off the UI thread, so the form keeps
                // repainting while they run. IsBackground lets the process end even while this
                // thread is still running.
                Thread thread = new Thread(ts) { IsBackground = true };
                thread.Start();
            }
        }
        /// <summary>
        /// 上传消费单
        /// </summary>
        /// <param name="allcount">需要上传的单据数</param>
        /// <returns>上传成功则返回true,上传失败则返回返回false</returns>
        private bool UpdatePosBill(int allcount)
        {
            // GetPosBill is asked for at most this many bills per request, so each SaveBill call
            // carries one batch of up to 50.
            int pagesize = 50;//设置每页上传数

            int pageCount = ((allcount - 1) / pagesize) + 1;//需要上传的次数

            // Each pass fetches one batch. The loop ends in only two ways: an empty fetch, which
            // combines the bills and returns true, or a refused or failing upload, which returns
            // false.
            while (true)
            {
                try
                {
                    #region 单据上传
                    List<BillIndex> plBill = PosBillUpLoadManager.GetPosBill(pagesize);

                    // An empty batch means nothing is left to send. CombineBill then runs inside
                    // this try, so if it throws, the catch below turns that into false.
                    if (plBill == null || plBill.Count <= 0)
                    {
                        CombineBill();
                        break;
                    }

                    // These build comma-joined lists from the batch; bills with IDs 7, 8 and 9
                    // give "7,8,9". The batch is non-empty here, so there is always a trailing
                    // comma for Remove to cut.
                    string billCodeStr = "";
                    string billIdStr = "";

                    foreach (BillIndex bill in plBill)
                    {
                        billIdStr += bill.PosBillNumberID.ToString() + ",";
                        billCodeStr += bill.BillCode + ",";
                    }
                    billIdStr = billIdStr.Remove(billIdStr.Length - 1);
                    billCodeStr = billCodeStr.Remove(billCodeStr.Length - 1);

                    // The bill list is serialized to JSON first and then placed as a plain string
                    // value under "billstring", next to the database name.
                    string plBillJosn = LitJson.JsonMapper.ToJson(plBill);


                    LitJson.JsonData jd = new LitJson.JsonData();
                    jd["billstring"] = plBillJosn;
                    jd["database"] = MasterFormManager.DataBase;

                    string requestAddress = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/SaveBill", MasterFormManager.ServiceUrl);
                    
                    // This call sets a 30-second timeout; the other service calls in this form
                    // pass none.
                    var result = InvokeService.ServiceRequest<string>(
                        new ServiceRequestParams
                        {
                            Address = requestAddress,
                            MethodParams = jd,
                            Timeout=30000
                        });

                    // Only a reply that converts to true marks the batch as sent. A reply that
                    // converts to false stops the whole upload with a failure.
                    bool isSave = Convert.ToBoolean(result.Value);

                    if (isSave)
                    {
                        // Bills are marked as sent only after the server confirms the save, so a
                        // refused or failed batch stays pending in the local store.
                        PosBillUpLoadManager.UpdateBillState(billIdStr);
                        Log.InfoFormat("数据上传  单据数:{0} 流水号：{1}", plBill.Count, billCodeStr);
                    }
                    else
                    {
                        return false;
                    }
                    #endregion
                }
                catch (Exception error)
                {
                    // Any exception from fetching, serializing, the request, marking the bills or
                    // combining lands here, and the upload step reports failure.
                    Log.Debug(error.Message);
                    Log.Error("错误日志：上传单据错误发生在ReleaseMacBindForm.cs 位置146行");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Asks the server to combine bills for this database once uploading is finished, and
        /// ignores the reply. On any failure it logs and throws a bare Exception. UpdatePosBill's
        /// catch turns that into false, so a failed combine fails the whole upload step.
        /// </summary>
        private void CombineBill()
        {
            try
            {
                LitJson.JsonData jd = new LitJson.JsonData();

                jd["database"] = MasterFormManager.DataBase;

                string requestAddress = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/BeingCombineBill", MasterFormManager.ServiceUrl);

                var result = InvokeService.ServiceRequest<string>(
                    new ServiceRequestParams
                    {
                        Address = requestAddress,
                        MethodParams = jd
                    }); 
            }
            catch
            {
                Log.Error("错误日志：合并小票错误发生在ReleaseMacBindForm.cs 位置169行");
                throw new Exception();
            }
        }

        /// <summary>
        /// 解绑线程
        /// </summary>
        private void ReleaseBindThread()
        {
            // The number of bills still to upload picks the path. Above zero, the user is asked
            // again and the bills are uploaded first. Zero or less goes straight to backup and
            // release, with no second prompt.
            int releaseMaxcount = PosBillUpLoadManager.GetReleaseMacNeedUpdateCount();
            if (releaseMaxcount > 0)
            {
                ReleaseMacBindForm.MessageBoxInvoker mbi = new ReleaseMacBindForm.MessageBoxInvoker(MessageBoxShow);
                // Invoke blocks until the box closes on the UI thread, then returns the
                // DialogResult as an object, hence the cast. Any answer but Yes ends the thread
                // before the progress indicator is shown.
                if ((DialogResult)this.Invoke(mbi, new object[] { "服务器地址将重置，POS终端数据将会自动日结，并上传数据。POS终端将会重置并恢复默认配置。", "系统警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning }) == DialogResult.Yes)
                {
                    #region 提交数据
                    this.Invoke(new MethodInvoker(ShowProgressAndTip));
                    // The worker waits ten seconds with the progress indicator showing before it
                    // starts uploading.
                    System.Threading.Thread.Sleep(10000);
                    // The steps are strictly ordered: upload, then back up, then release on the
                    // server, then replace the data files. Each one runs only if the one before
                    // it succeeded.
                    if (UpdatePosBill(releaseMaxcount))//上传成功
                    #endregion
                    {
                        // The backup copies posdata.s3db before RestoreNewDataBase overwrites it,
                        // so the old data survives a release.
                        if (AutoBackUpData() == true)//备份数据
                        {
                            #region 解绑
                            // ReleaseMacBind returns false both when the server refuses and when
                            // the request throws, so a single message covers both cases.
                            if (ReleaseMacBind() == true)
                            {
                                try
                                {
                                    // By this point the server has already released the binding.
                                    // If the first file copy succeeds and the second fails, the
                                    // first file has still been replaced; the error box appears
                                    // and the program does not restart.
                                    RestoreNewDataBase();//重命名新数据文件
                                }
                                catch (Exception error)
                                {
                                    Log.Error("错误日志：替换数据文件错误发生在ReleaseMacBindForm.cs", error);
                                    this.Invoke(new MethodInvoker(HiddenProgressAndTip));
                                    ReleaseMacBindForm.MessageBoxInvoker mbi2 = new ReleaseMacBindForm.MessageBoxInvoker(MessageBoxShow);
                                    this.Invoke(mbi2, new object[] { "解绑失败：替换数据文件时失败！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error });
                                    return;
                                }

                                this.Invoke(new MethodInvoker(HiddenProgressAndTip));
                                ReleaseMacBindForm.MessageBoxInvoker mbi1 = new ReleaseMacBindForm.MessageBoxInvoker(MessageBoxShow);
                                this.Invoke(mbi1, new object[] { "解绑成功：系统将会重新启动！", "系统消息", MessageBoxButtons.OK, MessageBoxIcon.Information });
                                // AfterReleaseBind has to run on the UI thread because it closes
                                // the form and ends that thread's message loop.
                                this.Invoke(new MethodInvoker(AfterReleaseBind));
                            }
                            else
                            {
                                this.Invoke(new MethodInvoker(HiddenProgressAndTip));
                                ReleaseMacBindForm.MessageBoxInvoker mbi1 = new ReleaseMacBindForm.MessageBoxInvoker(MessageBoxShow);
                                this.Invoke(mbi1, new object[] { "解绑失败：请检查网络是否通畅！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error });
                            }
                            #endregion
                        }
                        else
                        {
                            this.Invoke(new MethodInvoker(HiddenProgressAndTip));
                            ReleaseMacBindForm.MessageBoxInvoker mbi1 = new ReleaseMacBindForm.MessageBoxInvoker(MessageBoxShow);
                            this.Invoke(mbi1, new object[] { "解绑失败：备份数据时失败！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error });
                        }
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(HiddenProgressAndTip));
                        ReleaseMacBindForm.MessageBoxInvoker mbi1 = new ReleaseMacBindForm.MessageBoxInvoker(MessageBoxShow);
                        this.Invoke(mbi1, new object[] { "解绑失败：POS数据上传失败，请检查网络是否通畅！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error });
                    }
                }
            }
            else
            {
                #region 解绑
                // This path has no second confirmation, no ten-second wait and no upload;
                // otherwise it follows the same backup, release, replace and restart sequence.
                this.Invoke(new MethodInvoker(ShowProgressAndTip));
                if (AutoBackUpData() == true)//备份数据
                {
                    if (ReleaseMacBind() == true)
                    {
                        try
                        {
                            RestoreNewDataBase();//重命名新数据文件
                        }
                        catch (Exception error)
                        {
                            Log.Error("错误日志：替换数据文件错误发生在ReleaseMacBindForm.cs", error);
                            this.Invoke(new MethodInvoker(HiddenProgressAndTip));
                            ReleaseMacBindForm.MessageBoxInvoker mbi2 = new ReleaseMacBindForm.MessageBoxInvoker(MessageBoxShow);
                            this.Invoke(mbi2, new object[] { "解绑失败：替换数据文件时失败！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error });
                            return;
                        }
                        this.Invoke(new MethodInvoker(HiddenProgressAndTip));
                        ReleaseMacBindForm.MessageBoxInvoker mbi1 = new ReleaseMacBindForm.MessageBoxInvoker(MessageBoxShow);
                        this.Invoke(mbi1, new object[] { "解绑成功：系统将会重新启动！", "系统消息", MessageBoxButtons.OK, MessageBoxIcon.Information });
                        this.Invoke(new MethodInvoker(AfterReleaseBind));
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(HiddenProgressAndTip));
                        ReleaseMacBindForm.MessageBoxInvoker mbi1 = new ReleaseMacBindForm.MessageBoxInvoker(MessageBoxShow);
                        this.Invoke(mbi1, new object[] { "解绑失败：请检查网络是否通畅！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error });
                    }
                }
                else
                {
                    this.Invoke(new MethodInvoker(HiddenProgressAndTip));
                    ReleaseMacBindForm.MessageBoxInvoker mbi1 = new ReleaseMacBindForm.MessageBoxInvoker(MessageBoxShow);
                    this.Invoke(mbi1, new object[] { "解绑失败：备份数据时失败！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error });
                }
                #endregion
            }
        }
        /// <summary>
        /// 重命名新数据文件
        /// </summary>
        private void RestoreNewDataBase()
        {
            // Copies posdata.s3db and masterForm from the data subfolder into the application base
            // directory, overwriting the working copies. File.Copy throws if a source file is
            // missing, and both callers catch that and report a failed file replacement.
            string startPath = AppDomain.CurrentDomain.BaseDirectory + "data";
            string newDataPath = string.Format("{0}/posdata.s3db", startPath);
            string newMasterFormPath = string.Format("{0}/masterForm", startPath);
            File.Copy(newDataPath, AppDomain.CurrentDomain.BaseDirectory + "posdata.s3db", true);
            File.Copy(newMasterFormPath, AppDomain.CurrentDomain.BaseDirectory + "masterForm", true);
        }
        /// <summary>
        /// 解绑
        /// </summary>
        /// <returns>解绑成功或失败</returns>
        private bool ReleaseMacBind()
        {
            try
            {
                // The request sends the database name, the POS ID and this machine's MAC address.
                // Any exception, including a reply that can't convert to a boolean, returns false.
                string posID = PosComSysdataManager.GetPosID();

                LitJson.JsonData jd = new LitJson.JsonData();
                jd["database"] = MasterFormManager.DataBase;
                jd["posid"] = posID;
                jd["macaddress"] = ComputerInfo.GetMacAddress();

                string requestAddress = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/ReleaseMacBind", MasterFormManager.ServiceUrl);

                var result = InvokeService.ServiceRequest<string>(
                    new ServiceRequestParams
                    {
                        Address = requestAddress,
                        MethodParams = jd
                    });

                return Convert.ToBoolean(result.Value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 备份数据
        /// </summary>
        private bool AutoBackUpData()
        {
            try
            {
                // Each backup goes into a folder named by the current time down to the second, in
                // the form DataBase/yyyyMMddHHmmss.
                string distabase = @"DataBase/" + DateTime.Now.ToString("yyyyMMddHHmmss");

                // A second backup in the same second finds the folder already there and fails
                // instead of overwriting it.
                if (Directory.Exists(distabase))//已经备份过
                    return false;

                Directory.CreateDirectory(distabase);//创建备份目录

                // File.Copy is called without overwrite, and a missing posdata.s3db or
                // DownData.ini throws into the catch below. A folder created before that point
                // stays on disk.
                File.Copy("posdata.s3db", string.Format("{0}/posdata.s3db", distabase));//备份数据库
                File.Copy(@"data/DownData.ini", string.Format("{0}/DownData.ini", distabase));//备份下载数据时间

                #region 备份文件记录
                // The backup metadata is serialized with BinaryFormatter into a BackUpInfo file.
                // That formatter needs BackUpFile to be marked serializable, or Serialize throws
                // and the backup fails.
                BackUpFile file = new BackUpFile();
                file.backUpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                file.backUpType = "解绑备份";
                file.Operator = "PosMaster";
                file.PosInfoId = PosConfigInfo.ID.ToString();

                byte[] buffer;
                BinaryFormatter formatter = new BinaryFormatter();
                using (MemoryStream stream = new MemoryStream())
                {
                    formatter.Serialize(stream, file);
                    buffer = stream.ToArray();
                }

                // The buffer is written out in one call and the stream is closed explicitly. If
                // Write throws, the catch returns false without closing the stream.
                FileStream stream1 = new FileStream(string.Format("{0}/BackUpInfo", distabase), FileMode.Create, FileAccess.Write);
                stream1.Write(buffer, 0, buffer.Length);
                stream1.Flush();
                stream1.Close();
                #endregion

                return true;
            }
            catch
            {
                // Every failure in the backup, whether from the folder, a copy or the metadata
                // write, becomes false, and the caller shows the backup error.
                return false;
            }
        }

        /// <summary>
        /// 显示进度条和进度条提示
        /// </summary>
        private void ShowProgressAndTip()
        {
            // The worker calls this only through Invoke. Disabling the button stops a second click
            // from starting another worker while one is running.
            this.LoadingProgress.Visible = true;
            this.lblReleaseTip.Visible = true;
            this.LoadingProgress.Start();
            this.btnReleaseBind.Enabled = false;
        }
        /// <summary>
        /// 隐藏进度条和进度条提示
        /// </summary>
        private void HiddenProgressAndTip()
        {
            // This reverses ShowProgressAndTip. It runs on every failure path and on success, so
            // the button is usable again after any error.
            this.LoadingProgress.Visible = false;
            this.lblReleaseTip.Visible = false;
            this.LoadingProgress.Stop();
            this.btnReleaseBind.Enabled = true;
        }

        private void ReleaseMacBindForm_Load(object sender, EventArgs e)
        {
            #region 初始化
            // At load the indicator and tip are hidden and the button is enabled; they appear only
            // while a release runs.
            HiddenProgressAndTip();
            #endregion
        }

        /// <summary>
        /// 解绑成功后关掉当前的窗体并重启POS应用程序
        /// </summary>
        private void AfterReleaseBind()
        {
            // Deletes the file BackUpData/BackUpData, if it exists, before the program restarts.
            if (File.Exists(@"BackUpData/BackUpData"))
                File.Delete(@"BackUpData/BackUpData");
            // ExitThread ends this UI thread's message loop. The restart thread is created without
            // IsBackground, so as a foreground thread it keeps the process alive until ReStart
            // runs.
            Close();
            Thread thread = new Thread(new ThreadStart(ReStart));
            Application.ExitThread();
            thread.Start();
        }

        public void KillProcess()
        {
            // Finds the first process whose name plus ".exe", lowercased, equals "pos_touch.exe",
            // kills it and stops searching. Nothing happens if no process matches.
            Process[] processArr = Process.GetProcesses();
            foreach (Process process in processArr)
            {
                if ((process.ProcessName + ".exe").ToLower() == "pos_touch.exe")
                {
                    for (int i = 0; i < process.Threads.Count; i++)
                    {
                        process.Threads[i]?.Dispose(); // Mono lists the threads without ProcessThread objects
                    }
                    process.Kill();
                    return;
                }
            }
        }

        /// <summary>
        /// Runs on the foreground thread started by AfterReleaseBind and launches Pos_Touch.exe
        /// from the base directory. A launch failure is logged and rethrown on this thread, so
        /// Environment.Exit is never reached.
        /// </summary>
        private void ReStart()
        {
            // The two-second pause lets the closing forms finish before the new instance is
            // launched; this instance ends once the new one is started.
            System.Threading.Thread.Sleep(2000);
            Process process = new Process();
            process.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + "Pos_Touch.exe";
            try
            {
                process.Start();
            }
            catch (Win32Exception error)
            {
                Log.Error("错误日志：重启程序错误发生在ReleaseMacBindForm.cs 位置374行", error);
                throw error;
            }
            // Application.ExitThread 在 Mono 上只结束了设置对话框的消息循环：结束本进程，放开单实例锁
            Environment.Exit(0);
        }
        /// <summary>
        /// 是在其他线程上创建的控件, 不能从当前线程访问它，所以这里要使用委托要写成线程安全
        /// </summary>
        public delegate DialogResult MessageBoxInvoker(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        /// <summary>
        /// The worker thread reaches this through the MessageBoxInvoker delegate and Invoke. The
        /// box is shown on the UI thread, and the button the user picks is passed back to the
        /// worker.
        /// </summary>
        private DialogResult MessageBoxShow(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ExtMessageBox.Show(text, caption, buttons, icon);
        }
    }
}
