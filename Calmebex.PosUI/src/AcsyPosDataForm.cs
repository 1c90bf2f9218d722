/*
 * Downloads POS master data and configuration from the server and writes it into the local
 * database, while a progress bar and a dotted status label show how far it has got. Opening the
 * form, or pressing either download button, checks the POS version and then starts AllPosDownData
 * on a background thread. That method has the server compress the data, adds one PosDataUpdate per
 * table file to responseList and totals the file sizes in promax. DoCallBack then starts
 * bgwPosDown on the UI thread: DoWork fetches several configuration sets, downloads all files in
 * parallel, and LocalDataToDataBase decompresses, filters and syncs each file. RunWorkerCompleted
 * records the downloaded update ID in data/DownData.ini and closes the form, and downDataNum
 * chooses between full-replace and incremental syncing throughout.
 */
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosDataDown;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Entity;
using Calmebex.PosUI_Touch.AllInPay;
using LitJson;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Logging = Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI
{
    /// <summary>
    /// POS数据同步
    /// </summary>
    public partial class AcsyPosDataForm : SkinForm
    {
        /// <summary>
        /// 事件定时器
        /// </summary>
        private System.Timers.ElapsedEventHandler e;

        /// <summary>
        /// 轮询工具
        /// </summary>
        private PollingUtils pollingUtils = null;

        /// <summary>
        /// Write-only. AllPosDownData and AddPosDownData each assign downDataNum on entry, so a
        /// value set here is replaced as soon as either of them runs.
        /// </summary>
        internal DownDataNum DownDataNum
        {
            set
            {
                downDataNum = value;
            }
        }

        /// <summary>
        /// 获取响应结果消息
        /// </summary>
        private IList<PosDataUpdate> responseList = new List<PosDataUpdate>();

        /// <summary>
        /// 根据KID返回的消息对象队列
        /// </summary>
        private IList<PosDataUpdate> posDataUpdateList = new List<PosDataUpdate>();

        /// <summary>
        /// Pack ID returned by PosDownDataAll in a full download. RunWorkerCompleted writes it to
        /// DownData.ini when downDataNum is 批量.
        /// </summary>
        private int allID = 0;

        /// <summary>
        /// Chooses how packs are synced. With 批量, LocalDataToDataBase deletes old data first and
        /// SysncPosData calls SyncModelManager.SysncPosData. With 批量_增量, AddSyncPosData is used and
        /// RunWorkerCompleted records the highest pack ID.
        /// </summary>
        private DownDataNum downDataNum = DownDataNum.批量_增量;

        /// <summary>
        /// Supplies the SyncFields and SyncWhereFields lists that AddSyncModel attaches for each
        /// table name.
        /// </summary>
        DownLoadDataHelper helper = new DownLoadDataHelper();

        /// <summary>
        /// Expected download size in bytes. GetDataLength adds each file's Content-Length, DoWork
        /// scales the sum by 1.5, and the result is passed to every AcsyPosData.DownLoadFile call.
        /// InitProgressBar and a failed size probe reset it to 0.
        /// </summary>
        long promax = 0;
        /// <summary>
        /// Set to true only in the successful branch of RunWorkerCompleted, just before the form
        /// closes, so the caller can read it after the dialog ends.
        /// </summary>
        public bool _isSuccess = false;

        /// <summary>
        /// True once the server reports that the compressed data is ready. GetNewPack skips its
        /// request while it is true, and a successful completion resets it so the next run asks
        /// again.
        /// </summary>
        private bool IsPacked = false;
        /// <summary>
        /// Server-side branch ID. AllPosDownData uses it as the folder for non-public tables and
        /// fetches it through GetCurrentSid while it is still 0.
        /// </summary>
        private int sid = 0;

        /// <summary>
        /// Tables whose files are stored under the shared Public folder rather than a branch
        /// folder. Array.IndexOf compares the names exactly, including case.
        /// </summary>
        string[] PublicTableList = new string[] { "Ptype", "Employee", "DigitConfiguration", "POSPtypeShortCutConfig", "Ac_Currency", "Ac_Items", "PosFlowNoConfig", "PosFlowNoPrefix", "LoginUser", "PType_Units_Ext", "Sysdata", "CustomReferenceValue", "xw_SelfData", "xw_SelfDataType", "Ptype_Price", "WeighBeamConfig", "PriceRulePriority_P", "PosIsUpdateData_P", "PType_EntryCode", "PType_Units_EntryCode_Ext", "PType_EntryCode_Ext", "GoodsStocks", "POSPayType" };

        /// <summary>
        /// When true, a successful run re-enables the buttons and refreshes retailForm before
        /// closing. The bool constructors set it.
        /// </summary>
        bool ManulDownLoad = true;
        /// <summary>
        /// Server flag kept as text. AddPosDownData falls back to a full download when it is "0".
        /// </summary>
        string NeedAllPack = "0";
        /// <summary>
        /// Status text that timer_Elapsed shows followed by a growing run of dots. Each stage of
        /// the download replaces it.
        /// </summary>
        string Tips = "";
        /// <summary>
        /// Dot suffix that timer_Elapsed cycles from one to six dots.
        /// </summary>
        string RangeDot = "";

        /// <summary>
        /// Optional sales form. When it is set, DowmPosConfig does not apply the downloaded
        /// settings in memory, and a manual run calls its OnReSetPtypeInfoControl after success.
        /// </summary>
        RetailForm retailForm = null;
        int httpCount = 0;

        public AcsyPosDataForm()
        {
            InitializeComponent();
        }

        public AcsyPosDataForm(bool Manual)
        {
            InitializeComponent();
            ManulDownLoad = Manual;
        }

        /// <summary>
        /// Chains to the bool constructor, so ManulDownLoad is set before retailForm is stored.
        /// </summary>
        public AcsyPosDataForm(bool manual, RetailForm form) : this(manual)
        {
            retailForm = form;
        }

        /// <summary>
        /// Opening the form starts a full download at once, without waiting for a button.
        /// CheckPosVersion makes a blocking server call on the UI thread and closes the form itself
        /// when the check fails, so Load only needs to return.
        /// </summary>
        private void AcsyPosDataForm_Load(object sender, EventArgs e)
        {
            if (!CheckPosVersion()) return;
            SetBtnSate(false);

            progPosData.Value = 0;

            Thread thrResponse = null;
            thrResponse = new Thread(new ThreadStart(AllPosDownData));
            // A background thread does not keep the process alive if the application exits
            // mid-download. AllPosDownData marshals its own control updates back to the UI thread.
            thrResponse.IsBackground = true;
            thrResponse.Start();
        }

        /// <summary>
        /// 调用在线升级检测Pos版本,不一致则不使用数据下载功能
        /// </summary>
        private bool CheckPosVersion()
        {
            // The buttons stay disabled while the version request runs and are enabled again only
            // when the check passes. Callers then disable them once more with SetBtnSate(false).
            btnSync.Enabled = false;
            btnAdd.Enabled = false;
            JsonData VerAndNav = CommonUtils.GetVersionFromServerDB();
            // Fails when the server can't be reached or its posvernum is lower than the local POS
            // number; an equal or higher number passes. Example: server 120 with local 121 refuses
            // the download, while server 121 with local 121 allows it. Convert.ToInt32 throws on a
            // non-numeric posvernum.
            if (VerAndNav == null || Convert.ToInt32(VerAndNav["posvernum"].ToString()) < PosLiveUpdateManager.GetPosNumber())
            {
                btnSync.Enabled = false;
                btnAdd.Enabled = false;
                // The message distinguishes a missing server response from a version mismatch.
                ExtMessageBox.Show((VerAndNav == null ? "未连接到服务器，不能下载数据，请检查网络是否联通！" : "Pos版本与服务器不一致,不能下载数据！"));
                this.Close();
                return false;
            }
            else
            {
                btnSync.Enabled = true;
                btnAdd.Enabled = true;
                return true;
            }
        }

        /// <summary>
        /// Asks the server to build the compressed incremental data, unless IsPacked already says
        /// it is ready.
        /// </summary>
        void GetNewPack()
        {
            if (IsPacked)
                return;
            Tips = "正在获取服务器数据";
            var param = new JsonData();
            param["database"] = MasterFormManager.DataBase;
            param["kid"] = MasterFormManager.KID;
            if (!SysDataCache.IsUseBCP)
                param["posid"] = MasterFormManager.PosId;
            // When SysDataCache.IsUseBCP is set, the endpoint name gets a BCP prefix, for example
            // .../PosCompressDataService.ajax/BCPCompressData instead of .../CompressData. posid
            // is sent only in the non-BCP case.
            var response = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = string.Format("{0}{1}{2}{3}", MasterFormManager.ServiceUrl, "GalbeniaServer/GalbeniaServer.Pos.PosCompressDataService.ajax/", SysDataCache.IsUseBCP ? "BCP" : "", "CompressData"),
                MethodParams = param,
                Timeout = 600000
            });
            // Ready only when the call succeeded and its value converts to true. Convert.ToBoolean
            // throws on any text other than true or false.
            IsPacked = response.Status && Convert.ToBoolean(response.Value);
        }

        /// <summary>
        /// Runs on the UI thread through Invoke when compression fails. It informs the user,
        /// re-enables the buttons and stops the dotted status timer.
        /// </summary>
        void PackError()
        {
            ExtMessageBox.Show(this, "获取数据出现异常，请重试！");
            SetBtnSate(true);
            PollingUtilsDispose();
        }

        /// <summary>
        /// Fetches the branch ID for the current KID into sid. It clears responseList, so it must
        /// run before any file is added; AllPosDownData keeps that order.
        /// </summary>
        void GetCurrentSid()
        {
            var param = new JsonData();
            responseList.Clear();
            param["database"] = MasterFormManager.DataBase;
            param["kid"] = MasterFormManager.KID;
            var response = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "GalbeniaServer/GalbeniaServer.Pos.PosCompressDataService.ajax/GetSidByKid"),
                MethodParams = param
            });
            if (!response.Status)
            {
                ExtMessageBox.Show("连接服务器异常！", "零售POS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SetBtnSate(true);
                // Thread.Abort stops the calling download thread here, so AllPosDownData goes no
                // further without a usable sid.
                Thread.CurrentThread.Abort();
            }
            sid = Convert.ToInt32(response.Value);
        }
        /// <summary>
        /// Sends the local last pack ID and reads back a JSON object holding sid and NeedAllPack.
        /// AddPosDownData uses these to choose between an incremental and a full download. On a
        /// failed request, both fields keep their earlier values.
        /// </summary>
        void GetSidByKidAndIfAllPack()
        {
            var param = new JsonData();
            responseList.Clear();
            param["database"] = MasterFormManager.DataBase;
            param["kid"] = MasterFormManager.KID;
            param["LastPackID"] = AcsyPosData.GetLocalUpdateID();
            var response = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "GalbeniaServer/GalbeniaServer.Pos.PosCompressDataService.ajax/GetSidByKidAndIfAllPack"),
                MethodParams = param
            });
            if (!response.Status)
            {
                ExtMessageBox.Show("连接服务器异常！", "零售POS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SetBtnSate(true);
            }
            else
            {
                JsonData SidAndIfAllPack = JsonMapper.ToObject(response.Value);
                sid = Convert.ToInt32(SidAndIfAllPack["sid"].ToString());
                NeedAllPack = SidAndIfAllPack["NeedAllPack"].ToString();
            }
        }

        /// <summary>
        /// Incremental path. It asks the server whether the packs after the local update ID can be
        /// applied; otherwise it hands over to AllPosDownData. When incremental, it builds one
        /// responseList entry per table file, probes each file's size and starts bgwPosDown through
        /// DoCallBack, as the full path does.
        /// </summary>
        void AddPosDownData()
        {
            Invoke(new System.Windows.Forms.MethodInvoker(InitProgressBar));
            ShowSplashTips("正在连接服务器");

            downDataNum = DownDataNum.批量_增量;
            GetSidByKidAndIfAllPack();
            // A server branch that differs from the configured PosConfigInfo.SID, or NeedAllPack
            // equal to "0", means a full download. Example: sid 5, PosConfigInfo.SID 5 and
            // NeedAllPack "1" take the incremental branch; sid 6 with the same other values does
            // not.
            if (sid != PosConfigInfo.SID || NeedAllPack == "0")
            {
                AllPosDownData();
            }
            else
            {
                // The compressed incremental data must exist before its files can be listed. On
                // failure, PackError runs on the UI thread and this thread ends.
                GetNewPack();
                if (!IsPacked)
                {
                    Invoke(new System.Windows.Forms.MethodInvoker(PackError));
                    return;
                }

                SetBtnSate(false);

                Tips = "正在下载数据";
                var param = new JsonData();
                responseList.Clear();
                // The local last pack ID lets the server list only the packs newer than what this
                // POS already holds.
                param["ID"] = AcsyPosData.GetLocalUpdateID();
                param["database"] = MasterFormManager.DataBase;
                param["kid"] = MasterFormManager.KID;
                var response = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
                {
                    Address = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "GalbeniaServer/GalbeniaServer.Pos.PosDownLoadDataService.ajax/AddPosDownData"),
                    MethodParams = param
                });
                if (!response.Status)
                {
                    Invoke(new System.Windows.Forms.MethodInvoker(ShowException));
                    SetBtnSate(true);
                    return;
                }

                // The response is a JSON array whose items carry ID, UpdateDateTime and a
                // comma-separated TableNameList.
                JsonData idAndTblNames = JsonMapper.ToObject(response.Value);

                posDataUpdateList = new List<PosDataUpdate>();
                PosDataUpdate posDataUpdate;
                // 遍历返回的集合
                foreach (JsonData idAndTblName in idAndTblNames)
                {
                    posDataUpdate = new PosDataUpdate();
                    posDataUpdate.ID = Convert.ToInt32(idAndTblName["ID"].ToString());
                    posDataUpdate.UpdateDateTime = idAndTblName["UpdateDateTime"].ToString();
                    posDataUpdate.TableNameList = idAndTblName["TableNameList"].ToString();
                    posDataUpdateList.Add(posDataUpdate);
                }

                // Each server pack lists several table files. Every file becomes its own
                // responseList entry and keeps the pack's ID and UpdateDateTime.
                foreach (PosDataUpdate pack in posDataUpdateList)
                {
                    posDataUpdate = pack;
                    // 获取每个表数据的地址集合
                    var TableNameArray = posDataUpdate.TableNameList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string name in TableNameArray)
                    {
                        string TableName = name;
                        // A trailing _digits part marks a split file of one table and is cut off
                        // to get the table name. Ptype_2 gives Ptype, while
                        // PriceRule_Detail_KConfig stays whole because KConfig is not all digits.
                        // An underscore at position 0 is not treated as a suffix.
                        if (name.LastIndexOf("_") > 0 && Regex.IsMatch(name.Substring(name.LastIndexOf("_") + 1), @"^[0-9]+$")) TableName = name.Substring(0, name.LastIndexOf("_"));
                        // Public tables come from the shared folder; all others come from the
                        // configured branch PosConfigInfo.SID.
                        string BranchID = Array.IndexOf(PublicTableList, TableName) >= 0 ? "Public" : PosConfigInfo.SID.ToString();
                        // URL shape: {ServiceUrl}PosData/{DataBase}/{BranchID}/{UpdateDateTime
                        // with colons, spaces and hyphens removed}/{file name}.rar.
                        // LocalDataToDataBase builds its local folder name from the same stripped
                        // UpdateDateTime.
                        string HttpWebRequestUrl = string.Format("{0}PosData/{1}/{2}/{3}/{4}.rar", MasterFormManager.ServiceUrl, MasterFormManager.DataBase, BranchID, Regex.Replace(posDataUpdate.UpdateDateTime, @"[: -]", ""), name);

                        PosDataUpdate newPosDataUpdate = new PosDataUpdate();
                        newPosDataUpdate.UpdateDateTime = posDataUpdate.UpdateDateTime;
                        newPosDataUpdate.ID = posDataUpdate.ID;
                        // LoginUser and Employee are renamed to the local tables PosLoginUser and
                        // PosSaleEmployee, with Employee compared regardless of case.
                        // LocalDataToDataBase matches PosLoginUser to filter the operators.
                        if (TableName == "LoginUser")
                            newPosDataUpdate.TableName = "Pos" + TableName;
                        else if (TableName.ToLower() == "Employee".ToLower())
                            newPosDataUpdate.TableName = "PosSale" + TableName;
                        else
                            newPosDataUpdate.TableName = TableName;
                        // PackName keeps the file name with any numeric suffix, because the local
                        // .rar file is looked up by it.
                        newPosDataUpdate.PackName = name;
                        newPosDataUpdate.HttpWebRequestUrl = HttpWebRequestUrl;

                        responseList.Add(newPosDataUpdate);

                        // A failed size probe has already shown the retry prompt and cleared
                        // responseList, so this thread just stops.
                        if (!GetDataLength(HttpWebRequestUrl)) return;

                    }
                }

                // BeginInvoke posts DoCallBack to the UI thread without waiting, and bgwPosDown is
                // started there.
                CallBack callback = new CallBack(DoCallBack);
                BeginInvoke(callback, true);
            }
        }


        /// <summary>
        /// Runs on the UI thread through Invoke when a file-list request fails. The caller
        /// re-enables the buttons.
        /// </summary>
        void ShowException()
        {
            ExtMessageBox.Show(this, "连接服务器异常！", "零售POS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            PollingUtilsDispose();
        }
        /// <summary>
        /// Resets the byte total and the visible progress. It touches controls, so worker threads
        /// call it through Invoke.
        /// </summary>
        private void InitProgressBar()
        {
            promax = 0;
            progPosData.Value = 0;
            lblprogress.Text = "0%";
        }
        /// <summary>
        /// 批量下传
        /// </summary>
        private void AllPosDownData()
        {
            // Full download. The server compresses all data for this POS and reports its list of
            // table files, and each matching file becomes one responseList entry.
            Invoke(new System.Windows.Forms.MethodInvoker(InitProgressBar));
            // Set here so that LocalDataToDataBase deletes old data and RunWorkerCompleted writes
            // allID.
            downDataNum = DownDataNum.批量;
            ShowSplashTips("正在获取服务器数据");
            var param = new JsonData();
            param["database"] = MasterFormManager.DataBase;
            param["kid"] = MasterFormManager.KID;
            if (!SysDataCache.IsUseBCP)
                param["posid"] = MasterFormManager.PosId;

            // Uses the same BCP endpoint switch as GetNewPack, with CompressAllData.
            var response = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = string.Format("{0}{1}{2}{3}", MasterFormManager.ServiceUrl, "GalbeniaServer/GalbeniaServer.Pos.PosCompressDataService.ajax/", SysDataCache.IsUseBCP ? "BCP" : "", "CompressAllData"),
                MethodParams = param,
                Timeout = 600000
            });

            // IsPacked is overwritten here rather than checked, so a full download always requests
            // a fresh compression.
            IsPacked = response.Status && Convert.ToBoolean(response.Value);

            if (!IsPacked)
            {
                Invoke(new System.Windows.Forms.MethodInvoker(PackError));
                return;
            }

            SetBtnSate(false);
            // A new parameter object is used because the list request sends only database and kid,
            // with no posid.
            param = new JsonData();
            responseList.Clear();
            Tips = "正在下载数据";
            param["database"] = MasterFormManager.DataBase;
            param["kid"] = MasterFormManager.KID;
            response = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "GalbeniaServer/GalbeniaServer.Pos.PosDownLoadDataService.ajax/PosDownDataAll"),
                MethodParams = param
            });
            if (!response.Status)
            {
                Invoke(new System.Windows.Forms.MethodInvoker(ShowException));
                SetBtnSate(true);
                return;
            }
            JsonData AllID = JsonMapper.ToObject(response.Value);
            // The response carries a single pack ID and a comma-separated TableNameList; empty
            // names are dropped.
            allID = Convert.ToInt32(AllID["ID"].ToString());

            // 获取表名集合
            string[] TableNames = AllID["TableNameList"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // sid keeps any value from an earlier call and is fetched only when nothing has set it
            // yet.
            if (sid == 0)
                GetCurrentSid();

            try
            {
                // 获取列表
                var base_Sysdatas = PosDataModel.GetPosDataModelList();

                //遍历表名数组
                foreach (var m in base_Sysdatas)
                {
                    // responseList is filled in the order of PosDataModel.GetPosDataModelList, not
                    // in server order, and LocalDataToDataBase processes the entries in that same
                    // order. Unlike the incremental path, the branch folder here is the server's
                    // sid.
                    string BranchID = Array.IndexOf(PublicTableList, m.TableName) >= 0 ? "Public" : sid.ToString();
                    foreach (var name in TableNames)
                    {
                        // Takes the exact table name plus every file of that table with a numeric
                        // suffix. Example: with TableNameList Ptype,Ptype_1,Ptype_2,Stock and
                        // m.TableName Ptype, three entries are added. Server names that match no
                        // model table are skipped.
                        if (name == m.TableName || (name.LastIndexOf("_") > 0 && Regex.IsMatch(name.Substring(name.LastIndexOf("_") + 1), @"^[0-9]+$") && name.Substring(0, name.LastIndexOf("_")) == m.TableName))
                        {
                            // 拼接URL
                            string HttpWebRequestUrl = string.Format("{0}PosData/{1}/{2}/All/{3}/{4}.rar", MasterFormManager.ServiceUrl, MasterFormManager.DataBase, BranchID, MasterFormManager.PosId, name);
                            // URL shape:
                            // {ServiceUrl}PosData/{DataBase}/{BranchID}/All/{PosId}/{file}.rar. No
                            // UpdateDateTime is set, which makes LocalDataToDataBase read the file
                            // from data/downloaddata/{PosId}. The entry targets the model's
                            // LocalTableName.
                            PosDataUpdate posDataUpdate = new PosDataUpdate();
                            posDataUpdate.HttpWebRequestUrl = HttpWebRequestUrl;
                            posDataUpdate.TableName = m.LocalTableName;
                            posDataUpdate.PackName = name;
                            responseList.Add(posDataUpdate);
                            if (!GetDataLength(HttpWebRequestUrl)) return;
                        }
                    }
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(error);
                throw;
            }

            CallBack callback = new CallBack(DoCallBack);
            BeginInvoke(callback, true);
        }
        /// <summary>
        /// 获取下载连接的下载数据长度
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        bool GetDataLength(string Url)
        {
            try
            {
                var myWebRequest = (HttpWebRequest)System.Net.WebRequest.Create(Url);
                myWebRequest.UserAgent = " Mozilla/4.0(POS)";
                var res = (HttpWebResponse)myWebRequest.GetResponse();
                promax += res.ContentLength;
                res.Close();
                return true;
            }
            catch
            {
                Invoke(new System.Windows.Forms.MethodInvoker(ExceptionTryCath));
                promax = 0;
                responseList.Clear();
                return false;
            }
        }

        delegate void CallBack(bool isSuccess);
        /// <summary>
        /// Runs on the UI thread. Progress reporting and cancellation must be switched on before
        /// RunWorkerAsync, which throws InvalidOperationException while the worker is still busy.
        /// Both callers pass true.
        /// </summary>
        public void DoCallBack(bool isSuccess)
        {
            if (isSuccess)
            {
                //设置进度条
                bgwPosDown.WorkerReportsProgress = true;
                bgwPosDown.WorkerSupportsCancellation = true;
                //开启异步
                bgwPosDown.RunWorkerAsync();
            }
            else
            {
                ExtMessageBox.Show("登录失败");
            }
        }

        delegate void btnEnabled(Button button, bool bl);
        /// <summary>
        /// Target of the btnEnabled delegate, so SetBtnSate can enable a button on the thread that
        /// owns it.
        /// </summary>
        public void DobtnEnabled(System.Windows.Forms.Button btn, bool bl)
        {
            btn.Enabled = bl;
        }
        //进度Lbl
        delegate void LblCallBack(string str);

        /// <summary>
        /// Builds the status text by placing the given word between a fixed prefix and suffix.
        /// ProgressChanged passes the completion word.
        /// </summary>
        public void DoLblCallBack(string str)
        {
            lblTishi.Text = "正在" + str + "数据...";
        }

        /// <summary>
        /// 关闭窗体调用
        /// </summary>
        /// <param name="form"></param>
        delegate void CloseForm(Form form);
        /// <summary>
        /// Closes the given form; it matches the CloseForm delegate so it can be passed to Invoke.
        /// </summary>
        private void DoCloseFormCallBack(Form form)
        {
            form.Close();
        }

        /// <summary>
        /// Runs on a thread-pool thread: first all downloads, then the local sync, both working on
        /// the shared responseList. An exception escaping either step sets Cancel, so
        /// RunWorkerCompleted takes its cancelled branch rather than the error branch.
        /// </summary>
        private void bgwPosDown_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                // Scales the byte total by 1.5 and truncates it before the downloads receive it;
                // for example, 1,000,001 bytes become 1,500,001.
                promax = (long)Math.Truncate(promax * 1.5);
                // 获取POS数据
                DownPosData(worker, e);

                // 更新本地数据
                LocalDataToDataBase(worker, e);
            }
            catch
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 记录本地版ID
        /// </summary>
        /// <param name="ID"></param>
        void WriteLocalUpdateID(int ID)
        {
            string ConfigFileUrl = string.Format("{0}/data/{1}.ini", AppDomain.CurrentDomain.BaseDirectory, "DownData");
            System.IO.File.WriteAllText(ConfigFileUrl, ID.ToString(), Encoding.Default);
        }

        /// <summary>
        /// Raised on the UI thread. Each report adds its percentage to the bar, and reaching
        /// exactly 100 stops the status timer and shows the finished text. ProgressBar.Value throws
        /// ArgumentOutOfRangeException above its Maximum of 100, so a sum that overshoots, such as
        /// 98 plus 5, lands in the catch, which finishes the display the same way.
        /// </summary>
        private void bgwPosDown_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //设置进度条
            lock (bgwPosDown)
            {
                try
                {
                    if (progPosData.Value < 100)
                    {
                        progPosData.Value += e.ProgressPercentage;
                        lblprogress.Text = progPosData.Value + "%";
                        if (progPosData.Value == 100)
                        {
                            PollingUtilsDispose();
                            LblCallBack callback = new LblCallBack(DoLblCallBack);
                            if (lblTishi.InvokeRequired)
                                lblTishi.Invoke(callback, "完成");
                            else
                                lblTishi.Text = "同步数据完成...";
                        }
                    }
                }
                catch
                {
                    PollingUtilsDispose();
                    LblCallBack callback = new LblCallBack(DoLblCallBack);
                    if (lblTishi.InvokeRequired)
                        lblTishi.Invoke(callback, "完成");
                    else
                        lblTishi.Text = "同步数据完成...";
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns.
        /// </summary>
        private void bgwPosDown_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This Directory.Exists test has no braces, so it governs the whole if/else chain
            // below. When data/downloaddata/{PosId} is missing, none of the branches run and the
            // form stays open with the buttons as they are. DownPosData creates that folder at the
            // start of each download.
            if (Directory.Exists("data/downloaddata/" + MasterFormManager.PosId))
            if (e.Error != null)
            {
                // An exception escaped DoWork: show it, re-enable the buttons and stop the status
                // timer.
                ExtMessageBox.Show(e.Error.Message);
                SetBtnSate(true);
                PollingUtilsDispose();
            }
            else if (e.Cancelled)
            {
                // Cancelled covers the failures that DoWork turned into e.Cancel. DownPosData and
                // LocalDataToDataBase show their own messages before setting it.
                SetBtnSate(true);
                PollingUtilsDispose();
            }
            else
            {
                // A full download records its single pack ID.
                if (downDataNum == DownDataNum.批量) WriteLocalUpdateID(allID);
                else if (downDataNum == DownDataNum.批量_增量)
                {
                    // Incremental: records the highest pack ID among the entries; for example, IDs
                    // 12, 15 and 13 write 15. An empty list writes nothing, leaving the stored ID
                    // unchanged.
                    if (responseList.Count != 0)
                    {
                        var maxId = responseList[0].ID;
                        foreach (var posDataUpdateItem in responseList)
                        {
                            if (posDataUpdateItem.ID > maxId)
                                maxId = posDataUpdateItem.ID;
                        }
                        WriteLocalUpdateID(maxId);
                    }
                }

                _isSuccess = true;
                // Blocks the UI thread for half a second before the form closes.
                Thread.Sleep(500);
                // Cleared so that the next run's GetNewPack asks the server to compress again.
                IsPacked = false;
                // This branch runs only after a successful sync, so the new-update handling never
                // follows a failed or cancelled download.
                if (MasterFormManager.IsNewUpdate == 1)
                {
                    PosLiveUpdateManager.UpdateIsNewUpdate();
                    MasterFormManager.CurrentLedger = null;
                }
                // Only a manual run re-enables the buttons and refreshes the sales form; the form
                // closes in both cases.
                if (ManulDownLoad)
                {
                    SetBtnSate(true);
                    if (retailForm != null)
                    {
                        retailForm.OnReSetPtypeInfoControl();
                    }
                }
                this.Close();
            }
        }

        /// <summary>
        /// Invoked on the UI thread from GetDataLength while the download thread waits. OK restarts
        /// a full download through btnSync_Click, which repeats the version check; Cancel just
        /// re-enables the buttons. The status timer is stopped either way.
        /// </summary>
        void ExceptionTryCath()
        {
            var result = ExtMessageBox.Show(this, "数据下载过程中出现异常，是否重新执行批量下载？", "零售pos", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            httpCount = 0;
            PollingUtilsDispose();
            if (result == DialogResult.Cancel)
                SetBtnSate(true);
            else
            {
                btnSync_Click(null, null);
            }
        }
        /// <summary>
        /// 设置确定和返回按钮状态
        /// </summary>
        /// <param name="enabled"></param>
        void SetBtnSate(bool enabled)
        {
            btnEnabled enbdelete = new btnEnabled(DobtnEnabled);
            if (btnSync.InvokeRequired)
            {
                btnSync.Invoke(enbdelete, new object[] { btnSync, enabled });
            }
            else
            {
                btnSync.Enabled = enabled;
            }

            btnEnabled enbQuit = new btnEnabled(DobtnEnabled);
            if (btnEsc.InvokeRequired)
            {
                btnEsc.Invoke(enbQuit, new object[] { btnEsc, enabled });
            }
            else
            {
                btnEsc.Enabled = enabled;
            }
            btnEnabled enbAdd = new btnEnabled(DobtnEnabled);
            if (btnSync.InvokeRequired)
            {
                btnAdd.Invoke(enbAdd, new object[] { btnAdd, enabled });
            }
            else
            {
                btnAdd.Enabled = enabled;
            }
        }

        /// <summary>
        /// 下载POS数据
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        private void DownPosData(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // A relative path, so it resolves against the process's current directory, unlike
            // DownData.ini, which uses the application base directory. It is created before any
            // file is saved, and RunWorkerCompleted checks for it.
            string path = "data/downloaddata/" + MasterFormManager.PosId;

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // The configuration sets are fetched one after another before the table files. Most of
            // these methods catch and log their own errors, so one failing set does not stop the
            // rest; any exception that escapes lands in the catch below and cancels the run.
            try
            {
                ///1．下载电子秤配置信息
                DownLoadElectronicScaleConfig(worker, e);
                ///2．下载posConfig
                DowmPosConfig(worker, e);

                //下载支付配置文件
                DownPayConfig(worker, e);

                //下载店铺配置信息
                DownStcoks(worker, e);

                //下载客户信息
                DownBTypes(worker, e);

                //下载结账日期
                DownPosMonthEndConfig(worker, e);

                //下载pos前台界面列配置信息
                DowmColumnConfig(worker, e);

                WaitCallback callback = null;
                // Caps the process-wide thread pool, which affects every pool user, not only these
                // downloads. ThreadPool.SetMaxThreads leaves the limits unchanged and returns
                // false when asked for fewer threads than there are processors.
                ThreadPool.SetMaxThreads(2, 3);
                // Counts outstanding files. It is set to the number of entries, lowered after each
                // download attempt, and given the error text when an attempt fails.
                DownEventCount eventCount = new DownEventCount();

                eventCount.setValue(responseList.Count);

                for (int i = 0; i < responseList.Count; i++)
                {
                    var item = responseList[i];

                    // A single callback is created on the first pass and reused; each queued work
                    // item receives its PosDataUpdate as the state object.
                    if (callback == null)
                        callback = new WaitCallback(
                            (s) =>
                            {
                                try
                                {
                                    var itemUpdate = s as PosDataUpdate;
                                    // Checks for cancellation before each file is started.
                                    if (worker.CancellationPending)
                                    {
                                        e.Cancel = true;
                                        return;                                        
                                    }

                                    var myWebRequest = (HttpWebRequest)System.Net.WebRequest.Create(itemUpdate.HttpWebRequestUrl);
                                    myWebRequest.UserAgent = " Mozilla/4.0(POS)";
                                    HttpWebResponse response = null;
                                    response = (HttpWebResponse)myWebRequest.GetResponse();
                                    // The response is handed to AcsyPosData.DownLoadFile together
                                    // with the download folder, the pack's UpdateDateTime and file
                                    // name, the worker and the byte total.
                                    AcsyPosData.DownLoadFile(response, path, itemUpdate.UpdateDateTime, itemUpdate.PackName, worker, promax);

                                    eventCount.reduceValue();
                                    Debug.WriteLine("下载完毕：" + itemUpdate.TableName);

                                }
                                catch (Exception ex)
                                {
                                    Debug.WriteLine("异常了：" + ex.Message);
                                    // A failed file still lowers the counter, so the wait below
                                    // can end, and its message is kept for the exception raised
                                    // afterwards.
                                    eventCount.reduceValue();
                                    eventCount.setfalse(ex.Message);
                                }

                            });

                    ThreadPool.QueueUserWorkItem(
                        new WaitCallback(callback), item
                        );


                }

                // Spins without sleeping until every queued file has reported back; the
                // BackgroundWorker thread stays busy the whole time.
                while (true)
                {
                    if (eventCount.GetValue() <= 0)
                    {
                        break;
                    }
                }

                // Any failed file fails the whole download with the recorded message, which the
                // catch below logs and shows.
                if (!eventCount.getSuccess())
                {
                    throw new Exception(eventCount.getMessage());
                }

                Debug.WriteLine("下载完毕");

            }
            catch (Exception ex)
            {

                // Logs the full exception, shows the message on the UI thread through Invoke and
                // cancels the run.
                Logging.Log.ErrorFormat("数据下载失败:{0}", ex);

                DoShowDownException showex = new DoShowDownException(ShowDownException);
                Invoke(showex, new object[] { ex.Message });
                e.Cancel = true;
            }
        }

        delegate void DoShowDownException(string errmsg);
        /// <summary>
        /// Runs on the UI thread: reports the failure and stops the status timer.
        /// </summary>
        private void ShowDownException(string errmsg)
        {
            ExtMessageBox.Show(this, "数据下载失败！" + errmsg);
            PollingUtilsDispose();
        }

        /// <summary>
        /// 下载店铺配置信息
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        private void DownStcoks(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    // The request body is JSON built by string concatenation from the database
                    // name and the POS ID.
                    var param = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"posid\":\"" + MasterFormManager.PosId +"\"}";
                    var responstr = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetStockWithPosStype", param);
                    List<Stock> StockList = JsonMapper.ToObject<List<Stock>>(responstr);
                    if (StockList == null || StockList.Count == 0) return;
                    DataTable posDataTable = StockList.ConvertToDataTable();
                    SyncModel syncmodel = AddSyncModel(posDataTable, "Stock", "");
                    SysncPosData(e, syncmodel);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error("仓库信息数据表下载同步失败！");
                    Logging.Log.Error(ex);
                }
            }
        }

        /// <summary>
        /// 下载客户信息
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        private void DownBTypes(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    var param = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"posid\":\"" + MasterFormManager.PosId + "\"}";
                    var responstr = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetBTypes", param);
                    List<BType> BTypelist = JsonMapper.ToObject<List<BType>>(responstr);
                    if (BTypelist == null || BTypelist.Count == 0) return;
                    DataTable posDataTable = BTypelist.ConvertToDataTable();
                    SyncModel syncmodel = AddSyncModel(posDataTable, "BType", "");
                    SysncPosData(e, syncmodel);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error("客户信息数据表下载同步失败！");
                    Logging.Log.Error(ex);
                    Logging.Log.Error("尝试使用压缩方式下载客户信息数据表！");
                    DownBTypesByCompress(worker, e);
                }
            }
        }

        /// <summary>
        /// 压缩方式下载客户信息
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        private void DownBTypesByCompress(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    var param = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"posid\":\"" + MasterFormManager.PosId + "\"}";
                    var responstr = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosCompressDataService.ajax/CompressBtypeData", param);
                    if (string.IsNullOrEmpty(responstr)) return;
                    // Removing data/temp first keeps files from an earlier run out of the merge.
                    if (Directory.Exists("data/temp")) Directory.Delete("data/temp", true);
                    DataTable BTypeData = null;
                    // The reply is a quoted, comma-separated list whose first item is the server
                    // folder and whose remaining items are file names. Example: "dir,c1,c2,"
                    // becomes [dir, c1, c2] once the quotes and trailing comma are trimmed, giving
                    // {ServiceUrl}dir/c1.rar and {ServiceUrl}dir/c2.rar.
                    var result = responstr.Trim('"').TrimEnd(',').Split(',');
                    var path = result[0];

                    for (int i = 1; i < result.Length; i++)
                    {
                        string url = string.Format("{0}{1}/{2}.rar", MasterFormManager.ServiceUrl, path, result[i]);
                        var myWebRequest = (HttpWebRequest)System.Net.WebRequest.Create(url);
                        myWebRequest.UserAgent = " Mozilla/4.0(POS)";
                        HttpWebResponse response = null;
                        response = (HttpWebResponse)myWebRequest.GetResponse();
                        // No worker is passed for these downloads.
                        AcsyPosData.DownLoadFile(response, "data/temp", "", result[i], null, promax);
                        var localpath = string.Format("data/temp/{0}.rar", result[i]);
                        // The first file's table becomes the base and later ones are merged into
                        // it. When the reply lists only the folder, BTypeData stays null and a
                        // null table is passed to the sync.
                        if (BTypeData == null)
                            BTypeData = AcsyPosData.DecompressData(localpath);
                        else
                        {
                            var dt = AcsyPosData.DecompressData(localpath);
                            BTypeData.Merge(dt);
                        }
                    }
                    var syncmodel = this.AddSyncModel(BTypeData, "BType", "");
                    this.SysncPosData(e, syncmodel);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error("压缩方式客户信息数据表下载同步失败！");
                    Logging.Log.Error(ex);
                }
            }
        }

        /// <summary>
        /// 更新本地数据
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        private void LocalDataToDataBase(BackgroundWorker worker, DoWorkEventArgs e)
        {
            try
            {
                Tips = "正在同步数据";
                // A full download clears the old local data before any file is applied.
                if (downDataNum == DownDataNum.批量) SyncModelManager.DeleteOldData();


                // With no files there is nothing to apply, so the bar is topped up to 100 in one
                // report.
                if (responseList.Count == 0)
                {
                    worker.ReportProgress(100 - progPosData.Value);
                    Thread.Sleep(1000);
                    return;
                }

                DataTable MainData = null;
                DataTable KConfig = null;

                /*
                 * 总体进度 相加应该等于100
                 */
                decimal finishTask = 0M;
                /*
                 * 每张表占用的进度条
                 */
                decimal everyTaskValue = 0M;

                // Each file gets an equal share of what remains below 99, and fractions carry over
                // so no progress is lost. Example: with the bar at 10 and 5 files, each share is
                // 89/5 = 17.8. The first report is 17, keeping 0.8; the second is 18 (from 18.6),
                // keeping 0.6; the final report after the loop makes up the rest to 100.
                everyTaskValue = (99M - progPosData.Value) / responseList.Count;

                for (int i = 0; i < responseList.Count; i++)
                {
                    finishTask = finishTask + everyTaskValue;
                    var item = responseList[i];

                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Full-download entries have no UpdateDateTime and are read from
                    // data/downloaddata/{PosId}. Incremental ones are read from a folder named by
                    // their UpdateDateTime with colons, spaces and hyphens removed.
                    string folder = string.IsNullOrEmpty(item.UpdateDateTime) ? "data/downloaddata/" + MasterFormManager.PosId : "data/downloaddata/" + Regex.Replace(item.UpdateDateTime, @"[: -]", "");
                    string url = string.Format("{0}/{1}.rar", folder, item.PackName);
                    Tips = "开始同步：" + item.PackName;
                    DataTable dt = AcsyPosData.DecompressData(url);

                    SyncModel syncmodel = new SyncModel();

                    //优惠和价格规则的主表需与明细表相结合，过滤其中KID不符的数据

                    switch (item.TableName)
                    {
                        // The two KConfig tables are not synced themselves. They are kept in
                        // MainData and KConfig, which live across iterations, to filter the later
                        // PriceRule and PromoRule tables; if a rule table comes before its KConfig
                        // table, the filter receives null.
                        case "PriceRule_Detail_KConfig":
                            MainData = dt;
                            break;
                        case "PromoRule_Detail_KConfig":
                            KConfig = dt;
                            break;
                        default:
                            // Operator rows that the server does not return are removed before
                            // PosLoginUser is synced.
                            if (item.TableName == "PosLoginUser")
                                DelLoginUser(dt);

                            // PriceRule is matched on its ID column, and other tables containing
                            // PriceRule_ are matched on their PriceRuleID column.
                            // PriceRulePriority contains no PriceRule_ and passes unfiltered, and
                            // PriceRule_Detail_KConfig is caught by the case above first.
                            if (item.TableName == "PriceRule")
                                dt = DelRuleData(dt, MainData, 0, "PriceRuleID");
                            else if (item.TableName.IndexOf("PriceRule_") >= 0)
                                dt = DelRuleData(dt, MainData, 1, "PriceRuleID");

                            // The same filtering applies to PromoRule and its PromoRule_ tables,
                            // against the KConfig table and PromoRuleID.
                            if (item.TableName == "PromoRule")
                                dt = DelRuleData(dt, KConfig, 0, "PromoRuleID");
                            else if (item.TableName.IndexOf("PromoRule_") >= 0)
                                dt = DelRuleData(dt, KConfig, 1, "PromoRuleID");

                            syncmodel = AddSyncModel(dt, item);
                            SysncPosData(e, syncmodel);
                            break;
                    }

                    // Reports the whole part of the accumulated share and keeps the fraction for
                    // the next file; Decimal.ToInt32 truncates.
                    worker.ReportProgress(Decimal.ToInt32(finishTask));
                    finishTask = finishTask - decimal.Truncate(finishTask);


                    Thread.Sleep(100);


                }

                // Tops the bar up to 100. Reaching 100 in ProgressChanged stops the status timer
                // and shows the finished text.
                worker.ReportProgress(100 - progPosData.Value);
                Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                // Any error is logged and shown on the UI thread, and the run is cancelled, so
                // RunWorkerCompleted records no update ID.
                Logging.Log.ErrorFormat("本地数据同步过程中产生未知异常,数据同步失败:{0}", ex);
                Invoke(new System.Windows.Forms.MethodInvoker(ShowSyncExecption));
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Runs on the UI thread: reports the failed sync and stops the status timer.
        /// </summary>
        private void ShowSyncExecption()
        {
            ExtMessageBox.Show(this, "本地数据同步过程中产生未知异常,数据同步失败！");
            PollingUtilsDispose();
        }

        /// <summary>
        /// 执行本地数据库数据同步
        /// </summary>
        /// <param name="e"></param>
        /// <param name="syncmodel"></param>
        private void SysncPosData(DoWorkEventArgs e, SyncModel syncmodel)
        {
            if (downDataNum == DownDataNum.批量) SyncModelManager.SysncPosData(syncmodel);
            else SyncModelManager.AddSyncPosData(syncmodel);
        }

        /// <summary>
        /// 删除不存在的操作员
        /// </summary>
        /// <param name="LoginUser"></param>
        private void DelLoginUser(DataTable LoginUser)
        {
            var param = new JsonData();
            param["Kid"] = PosConfigInfo.KID;
            param["database"] = MasterFormManager.DataBase;
            var response = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosDownLoadDataService.ajax/HasStockLimitOperator", MasterFormManager.ServiceUrl),
                MethodParams = param,
                Timeout = 30000
            });
            var eids = response.Value.Replace("\"", "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = LoginUser.Rows.Count - 1; i >= 0; i--)
            {
                var row = LoginUser.Rows[i];
                if(Array.IndexOf(eids,row["eid"].ToString())<0)
                    LoginUser.Rows.Remove(row);
            }  
        }
        /// <summary>
        /// Copies the Main rows whose ID column (type 0) or PriceBillIndexID column (other types)
        /// equals the PriceBillIndexID of a Condition row belonging to PosConfigInfo.SID. A row
        /// matched by several Condition rows is copied once per match.
        /// </summary>
        private DataTable DelData(DataTable Main, DataTable Condition, int type)
        {
            DataTable dtb = Main.Clone();
            string ColumnName = type == 0 ? "ID" : "PriceBillIndexID";
            foreach (DataRow conditionrow in Condition.Rows)
            {
                if (conditionrow["Sid"].ToString() == PosConfigInfo.SID.ToString())
                {
                    foreach (DataRow row in Main.Rows)
                    {
                        if (row[ColumnName].Equals(conditionrow["PriceBillIndexID"]))
                            dtb.Rows.Add((row as DataRow).ItemArray);
                    }
                }
            }
            return dtb;
        }

        /// <summary>
        /// 优惠或价格规则中过滤KID不符的数据
        /// </summary>
        /// <param name="MainData">待过滤的主表</param>
        /// <param name="KConfig">KID配置表</param>
        /// <param name="type"></param>
        /// <param name="ColumnName">关联字段</param>
        /// <returns></returns>
        private DataTable DelRuleData(DataTable MainData, DataTable KConfig, int type, string ColumnName)
        {
            DataTable dtb = MainData.Clone();
            string ColumnName1 = type == 0 ? "ID" : ColumnName;

            try
            {
                foreach (DataRow row in MainData.Rows)
                {
                    // Example: a PriceRule row with ID 8 and KConfig 1 stays only if some KConfig
                    // row has Kid equal to PosConfigInfo.KID and PriceRuleID 8. Equals compares
                    // boxed values, so both columns must hold the same type to match.
                    if (row["KConfig"].ToString() == "0") dtb.Rows.Add((row as DataRow).ItemArray);
                    else
                    {
                        foreach (DataRow KIDrow in KConfig.Rows)
                        {
                            if (KIDrow["Kid"].ToString() == PosConfigInfo.KID.ToString() && KIDrow[ColumnName].Equals((row as DataRow)[ColumnName1]))
                            {
                                dtb.Rows.Add((row as DataRow).ItemArray);
                                break;
                            }
                        }
                    }

                }
            }
            catch
            {

            }
            // Errors are swallowed and the rows copied so far are returned. This includes meeting
            // a null KConfig table at a row whose KConfig is not 0.
            return dtb;

        }

        /// <summary>
        /// 电子秤配置
        /// </summary>
        private void DownLoadElectronicScaleConfig(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    var param = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"PosID\":\"" + MasterFormManager.PosId + "\"}";
                    var responstr = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetElectronicScaleConfig", param);
                    List<ElectronicScaleInterfaceConfigModel> lsConfig = JsonMapper.ToObject<List<ElectronicScaleInterfaceConfigModel>>(responstr);

                    DataTable posDataTable =lsConfig.ConvertToDataTable()??new DataTable();
                    SyncModel syncmodel = AddSyncModel(posDataTable, "ElectronicScaleInterfaceConfig", "");
                    SysncPosData(e, syncmodel);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error("电子秤配置信息数据下载同步失败！");
                    Logging.Log.Error(ex);
                }
            }
        }

        /// <summary>
        /// POSConfig设置
        /// </summary>
        private void DowmPosConfig(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    var param = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"PosID\":\"" + MasterFormManager.PosId + "\"}";
                    var responstr = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetPosCofigInfo", param);
                    var posConfigInfo = JsonMapper.ToObject<PosConfigInfoMD>(responstr);
                    if(retailForm==null)
                    {
                        PosConfigInfo.SetPosConfig(posConfigInfo);
                    }
                    
                    var posConfigInfoList = new List<PosConfigInfoMD>();
                    posConfigInfoList.Add(posConfigInfo);

                    DataTable posDataTable = posConfigInfoList.ConvertToDataTable();
                    SyncModel syncmodel = AddSyncModel(posDataTable, "PosConfigInfo", "");
                    SysncPosData(e, syncmodel);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error("posconfig信息数据下载同步失败！");
                    Logging.Log.Error(ex);
                }
            }
        }

        /// <summary>
        /// POS月结设置
        /// </summary>
        private void DownPosMonthEndConfig(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                var param = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"posid\":\"" + MasterFormManager.PosId + "\"}";
                string result = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetPosMonthEndConfiges", param);

                if (string.IsNullOrEmpty(result) || result.Length < 2)
                    return;

                try
                {
                    // The reply is a JSON string holding escaped JSON. Removing backslashes turns
                    // \" into ", and cutting the first and last characters drops the outer quotes,
                    // leaving the array. The length check above rejects replies shorter than two
                    // characters before they are cut.
                    result = result.Replace("\\", "");
                    result = result.Substring(1, result.Length - 2);
                    List<PosMonthEndConfig> PosMonthEndConfigList = JsonMapper.ToObject<List<PosMonthEndConfig>>(result);

                    if (PosMonthEndConfigList == null || PosMonthEndConfigList.Count == 0) return;
                    DataTable posDataTable = PosMonthEndConfigList.ConvertToDataTable();
                    SyncModel syncmodel = AddSyncModel(posDataTable, "PosMonthEndConfig", "");
                    SysncPosData(e, syncmodel);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error("结账日期数据同步失败！");
                    Logging.Log.Error(ex);
                }
            }
        }


        /// <summary>
        /// 支付平台通道配置信息
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        private void DownPayConfig(BackgroundWorker worker, DoWorkEventArgs e)
        {
            try
            {
                string param = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"id\":\"" + MasterFormManager.PosId + "\"}";
                var result = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosPay.ajax/GetPosPayMsg", param);
                Logging.Log.Debug("支付数据同步");
                List<PosPayEntity> PosPayEntityList = JsonConvert.DeserializeObject<List<PosPayEntity>>(result);

                // This runs only after the list has been deserialized, so an exception from the
                // request or the parse leaves the earlier settings in place. PayType 1, 2 and 3
                // select the writer; entries of any other type write nothing.
                PayConfigInfoManager.DeleteAll();
                PosPayEntityList.ForEach(Config =>
                {
                    if (Config.PayType == "1")
                    {
                        PayConfigInfoManager.WriteAliPayKey(Config.KeyWordPublic, Config.KeyWord);
                        PayConfigInfoManager.WriteAliPayInfo(Config.AppID, Config.Pid);
                        PayConfigInfoManager.WriteAlipayType(Config.alipaysigntype);
                    }
                    else if (Config.PayType == "2")
                    {
                        PayConfigInfoManager.WriteWxPayInfo(Config.Pid);
                    }
                    else if (Config.PayType == "3")
                    {
                        PayConfigInfoManager.WriteAllInPayInfo(Config.AppID, Config.Pid, Config.KeyWord,
                                                               Config.EncryMode, Config.PrivateKey, Config.PublicKey,
                                                               Config.DJTD, Config.OrgID, Config.PosNO, Config.TUSN);
                        // term_ip is stored in a static field of FyConstants rather than through
                        // PayConfigInfoManager.
                        FyConstants.term_ip = Config.term_ip;
                    }
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Logging.Log.Debug(ex.StackTrace);
            }
        }
        /// <summary>
        /// 下载pos前台界面列配置信息
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        private void DowmColumnConfig(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    var param = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"posid\":\"" + MasterFormManager.PosId + "\"}";
                    var responstr = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/getColumnConfig", param);
                    List<PosColumnConfig> PosColumnConfigList = JsonMapper.ToObject<List<PosColumnConfig>>(responstr);
                    if (PosColumnConfigList == null || PosColumnConfigList.Count == 0) return;
                    DataTable posDataTable = PosColumnConfigList.ConvertToDataTable();
                    SyncModel syncmodel = AddSyncModel(posDataTable, "PosColumnConfig", "");
                    SysncPosData(e, syncmodel);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error("pos列配置信息数据表下载同步失败！");
                    Logging.Log.Error(ex);
                }
            }
        }
        /// <summary>
        /// Asks the server whether this database allows the key files to be downloaded; only if it
        /// answers true, both key text files are fetched from the Public Pay folder into AlipayKey.
        /// </summary>
        private void DownAlipayKeyFile()
        {
            var param = new ServiceRequestParams() { Address = MasterFormManager.ServiceUrl + "GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/CanDownloadAlipayKeyFile", Timeout = 600000 };
            JsonData CanDownload = new JsonData();
            CanDownload["database"] = MasterFormManager.DataBase;
            param.MethodParams = CanDownload;
            var FlagResponse = InvokeService.ServiceRequest<string>(param);
            if (FlagResponse.Status && Convert.ToBoolean(FlagResponse.Value))
            {
                string HttpWebRequestUrl = string.Format("{0}PosData/{1}/Public/Pay/AliPay/rsa_private_key.txt", MasterFormManager.ServiceUrl, MasterFormManager.DataBase);
                AcsyPosData.DownLoadFile(HttpWebRequestUrl, "rsa_private_key.txt", "AlipayKey\\");
                HttpWebRequestUrl = string.Format("{0}PosData/{1}/Public/Pay/AliPay/rsa_public_key.txt", MasterFormManager.ServiceUrl, MasterFormManager.DataBase);
                AcsyPosData.DownLoadFile(HttpWebRequestUrl, "rsa_public_key.txt", "AlipayKey\\");
            }
        }
        #region 函数
        /// <summary>
        /// 添加同步POS数据参数对象
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="data"></param>
        private SyncModel AddSyncModel(DataTable dt, PosDataUpdate data)
        {
            SyncModel model = AddSyncModel(dt, data.TableName, data.UpdateDateTime);
            model.PackName = data.PackName;
            return model;
        }
        /// <summary>
        /// Tables whose name contains PosIsUpdateData get no field lists. Any name containing
        /// PriceRulePriority, such as PriceRulePriority_P, uses the lists registered for
        /// PriceRulePriority; every other table uses its own name.
        /// </summary>
        private SyncModel AddSyncModel(DataTable dt, string tableName, string updateTime)
        {
            SyncModel posSyncModel = new SyncModel();
            posSyncModel.Dt = dt;
            posSyncModel.TableName = tableName;
            posSyncModel.UpdateTime = updateTime;
            if (tableName.IndexOf("PosIsUpdateData") < 0)
            {
                if (posSyncModel.TableName.IndexOf("PriceRulePriority") >= 0)
                {
                    posSyncModel.SyncFields = helper.GetSyncFields("PriceRulePriority");
                    posSyncModel.SyncWhereFields = helper.GetSyncWhereFields("PriceRulePriority");
                }
                else
                {
                    posSyncModel.SyncFields = helper.GetSyncFields(tableName);
                    posSyncModel.SyncWhereFields = helper.GetSyncWhereFields(tableName);
                }
            }

            return posSyncModel;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Repeats what Load does: version check, buttons off, then a full download on a background
        /// thread. ExceptionTryCath also calls it with null arguments to retry.
        /// </summary>
        private void btnSync_Click(object sender, EventArgs e)
        {
            if (!CheckPosVersion()) return;
            SetBtnSate(false);

            Thread thrResponse = null;
            thrResponse = new Thread(new ThreadStart(AllPosDownData));
            thrResponse.IsBackground = true;
            thrResponse.Start();
        }

        /// <summary>
        /// Runs the same version check and starts the same AllPosDownData thread as btnSync_Click.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!CheckPosVersion()) return;
            SetBtnSate(false);
            Thread thrResponse = null;
            thrResponse = new Thread(new ThreadStart(AllPosDownData));
            thrResponse.IsBackground = true;
            thrResponse.Start();
        }
        #endregion

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before its controls do. F2, F3 and Escape
        /// click the sync, add and back buttons only while those buttons are enabled.
        /// </summary>
        private void AcsyPosDataForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Alt)
                e.Handled = true;
            switch (e.KeyCode)
            {
                case Keys.F2:
                    if (btnSync.Enabled) btnSync.PerformClick();
                    break;
                case Keys.F3:
                    if (btnAdd.Enabled) btnAdd.PerformClick();
                    break;
                case Keys.Escape:
                    if (btnEsc.Enabled) btnEsc.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// 销毁轮询进度条
        /// </summary>
        private void PollingUtilsDispose()
        {
            if (pollingUtils != null)
            {
                pollingUtils.TimerDispose();
            }
        }

        /// <summary>
        /// Sets the base text and starts a new PollingUtils timer, with 100 as its interval
        /// argument, that calls timer_Elapsed. The handler is kept in the field e.
        /// </summary>
        private void ShowSplashTips(string tips)
        {
            Tips = tips;
            RangeDot = ".";
            e = new System.Timers.ElapsedEventHandler(timer_Elapsed);
            pollingUtils = new PollingUtils(e);
            pollingUtils.TimerStart(100);
        }

        /// <summary>
        /// Timer callback that runs off the UI thread, so the label is set through Invoke. The dots
        /// grow by one per tick and wrap after six: . then .. up to ......, then . again.
        /// Exceptions, such as Invoke on a closed form, are ignored.
        /// </summary>
        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (RangeDot.Length + 1 > 6)
                {
                    RangeDot = ".";
                }
                else
                {
                    RangeDot = RangeDot + ".";
                }

                string msg = Tips + RangeDot;
                Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    lblTishi.Text = msg;
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// 支付通道配置
        /// </summary>
        private class PosPayEntity
        {
            /// <summary>
            /// Filled by JsonConvert in DownPayConfig from the GetPosPayMsg reply; PayType decides
            /// which of these values DownPayConfig writes.
            /// </summary>
            public string Pid { get; set; }
            public string AppID { get; set; }
            public string PosID { get; set; }
            public string KeyWord { get; set; }
            public string KeyWordPublic { get; set; }
            public string FullName { get; set; }
            public string PayType { get; set; }
            public string StypeID { get; set; }
            public string Comment { get; set; }
            public string alipaysigntype { get; set; }
            public string EncryMode { get; set; }
            public string PrivateKey { get; set; }
            public string PublicKey { get; set; }
            public string DJTD { get; set; }
            public string OrgID { get; set; }
            public string PosNO { get; set; }
            public string TUSN { get; set; }
            public string term_ip { get; set; }
        }
    }
}
