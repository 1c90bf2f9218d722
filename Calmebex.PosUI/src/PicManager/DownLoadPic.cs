/*
 * Downloads advertising and product pictures from the POS service on a background thread and shows
 * progress on WinForms controls. StartDownloadPic keeps three controls in fields and starts a
 * BackgroundWorker. worker_DoWork first asks InitialLimit for a settings map. It then fetches
 * advertising pictures when displayadvpic is "1", and product pictures in repeated batches when
 * displayptypepic is "1"; each batch is confirmed back to the service with the pids it covered.
 * Every control change goes through Control.Invoke because the work runs off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using ZalneVio.Controls;
using Calmebex.PosBLL;
using LitJson;

namespace Calmebex.PosUI.PicManager
{
    public class DownLoadPic
    {
        /// <summary>
        /// Set when the first nonzero product total arrives and never reset, so only that total
        /// becomes the bar's Maximum for the life of this instance. SetDownLoadCompleted also reads
        /// this flag.
        /// </summary>
        private bool HasSetMaxValue = false;
        private ProgressBar progressbar = null;
        private LabelPos lblcompleted = null;
        private LabelPos lbltitle = null;
        #region 委托设置ProgressBar
        /// <summary>
        /// 异步委托设置
        /// </summary>
        /// <param name="value"></param>
        private void SetProgressBarTotal(int value)
        {
            // A total of zero is ignored so it cannot become the Maximum; the bar then keeps the
            // Maximum it already had.
            if (value == 0) return;
            // Invoke runs the lambda on the control's UI thread and blocks the worker until it
            // returns, so the flag and Maximum are only touched on that thread.
            progressbar.Invoke(new Action<int>((int setvalue) =>
                {
                    if (!HasSetMaxValue)
                    {
                        progressbar.Maximum = setvalue;
                        HasSetMaxValue = true;
                        lblcompleted.Text = "";
                    }
                }), value);
        }
        /// <summary>
        /// 异步委托设置当前值
        /// </summary>
        /// <param name="value"></param>
        private void SetProgressBarCurrentValue(int value)
        {
            progressbar.Invoke(new Action<int>((int setvalue) =>
            {
                // Adds to the current value but clamps at Maximum, because setting Value above
                // Maximum throws. With Value 98, Maximum 100 and a step of 5, the bar lands on
                // 100.
                progressbar.Value = Math.Min(progressbar.Value + setvalue, progressbar.Maximum);
            }), value);
        }
        /// <summary>
        /// 设置下载完成
        /// </summary>
        private void SetDownLoadCompleted()
        {
            lblcompleted.Invoke(new Action<int>((int setvalue) =>
            {
                // No product total was ever set, for example when product pictures are not
                // enabled, so the bar is filled to 100 against its existing Maximum.
                if (!HasSetMaxValue)
                {
                    progressbar.Value = 100;
                }
                // A bar still at zero, such as when a total was set but no picture was counted, is
                // reset to 100 of 100 so a finished run never shows an empty bar.
                if (progressbar.Value == 0)
                {
                    progressbar.Maximum = 100;
                    progressbar.Value = 100;
                }
                lblcompleted.Text = "下载完成";
            }), 0);
        }
        /// <summary>
        /// 设置控件是否可见
        /// </summary>
        /// <param name="visible"></param>
        private void SetProgressBarVisible(bool visible)
        {
            lblcompleted.Invoke(new Action<bool>((bool setvalue) =>
           {
               lblcompleted.Visible = setvalue;
           }), visible);

            progressbar.Invoke(new Action<bool>((bool setvalue) =>
            {
                progressbar.Visible = setvalue;
            }), visible);

            lbltitle.Invoke(new Action<bool>((bool setvalue) =>
            {
                lbltitle.Visible = setvalue;
            }), visible);
        }
        #endregion


        /// <summary>
        /// 开始下载图片
        /// </summary>
        public void StartDownloadPic(ProgressBar _progressbar, LabelPos _lblcompleted, LabelPos _lbltitle)
        {
            this.lbltitle = _lbltitle;
            this.progressbar = _progressbar;
            this.lblcompleted = _lblcompleted;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Receives as e.Error any exception that escapes worker_DoWork. Errors caught and logged
        /// inside the download methods never reach here, so the completion text appears even when
        /// some single pictures failed.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("下载图片出错：" + e.Error.Message);
            }
            else
            {
                SetDownLoadCompleted();
            }
        }

        public void DownLoadAdvPic()
        {
            ServiceRequestParams param = new ServiceRequestParams();
            param.Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/DoAdvPicDownLoad", MasterFormManager.ServiceUrl);
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["posid"] = MasterFormManager.PosId;
            param.MethodParams = methodParams;
            param.Timeout = 30000;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(param);
            // A failed request, an empty body or the literal text "null" skips the whole
            // advertising step and leaves the stored pictures as they were.
            if (result.Status && !string.IsNullOrEmpty(result.Value) && result.Value != "null")
            {
                try
                {
                    List<AdvPic> advlist = JsonUtils<List<AdvPic>>.FromJson(result.Value);
                    // Old advertising records are cleared only after the JSON has parsed. A
                    // malformed response therefore logs the raw text and the error but keeps the
                    // previous set.
                    PtypeManager.DeleteAdvPic();
                    foreach (AdvPic adv in advlist)
                    {
                        try
                        {
                            bool issucess = PicUtils.SavePic(adv.imgdata, adv.picname);
                            // A picture that fails to save is skipped and its file name is not
                            // recorded. A thrown error is logged, and the loop moves on to the
                            // next picture.
                            if (!issucess) continue;
                            PtypeManager.UpdateAdvPicFilename(adv.picname);
                        }
                        catch (Exception e1)
                        {
                            Log.Error("下载广告生成图片时错误", e1);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Error(result.Value);
                    Log.Error("序列化错误", e);
                }
            }
        }
        /// <summary>
        /// 下载图片
        /// </summary>
        private int DownLoadPtypePic(bool isall)
        {
            int total = -1;
            try
            {

                ServiceRequestParams param = new ServiceRequestParams();
                param.Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/PtypePicDownload", MasterFormManager.ServiceUrl);
                JsonData methodParams = new JsonData();
                methodParams["database"] = MasterFormManager.DataBase;
                methodParams["posid"] = MasterFormManager.PosId;
                methodParams["count"] = 1;
                // Sent as the text "1" or "0"; worker_DoWork passes the same flag on every call
                // within one run.
                methodParams["isall"] = isall ? "1" : "0";
                param.MethodParams = methodParams;
                param.Timeout = 30000;
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(param);
                if (result.Status && !string.IsNullOrEmpty(result.Value) && result.Value != "null")
                {
                    PtypePicList list = JsonUtils<PtypePicList>.FromJson(result.Value);
                    StringBuilder sbpids = new StringBuilder();
                    List<int> downedpid = new List<int>();
                    // The batch size is the method's return value. A value of 0 ends the loop in
                    // worker_DoWork, while -1 (set when a response is unusable or any step throws)
                    // makes it wait and retry.
                    total = list.list.Count;
                    // ptypeallcount, not the batch size, sets the bar's Maximum, and only the
                    // first nonzero value takes effect.
                    SetProgressBarTotal(list.ptypeallcount);
                    foreach (PtypePic pic in list.list)
                    {
                        try
                        {
                            bool issucess = false;
                            if (pic.imgdata != null)
                            {
                                // Files are named pid_picname, so pid 42 with picname "a.jpg"
                                // becomes "42_a.jpg". That same name is recorded on success, or
                                // passed for deletion when imgdata is null.
                                issucess = PicUtils.SavePic(pic.imgdata, pic.pid + "_" + pic.picname);
                                if (issucess) PtypeManager.UpdatePicFilename(pic.pid, pic.pid + "_" + pic.picname);
                            }
                            else
                            {
                                PtypeManager.DeletedPicFilename(pic.pid, pic.pid + "_" + pic.picname);
                            }
                            // Progress moves by one for each picture handled, whether it was
                            // saved, failed to save or was deleted. It does not move when an
                            // exception skipped this line.
                            SetProgressBarCurrentValue(1);
                            // Each pid is reported once even if several pictures share it. With
                            // pids 42, 42 and 57, the list becomes "42,57," with a trailing comma.
                            if (!downedpid.Contains(pic.pid))
                            {
                                downedpid.Add(pic.pid);
                                sbpids.Append(pic.pid + ",");
                            }
                        }
                        catch (Exception e1)
                        {
                            Log.Error("下载商品生成图片时错误", e1);
                        }
                    }
                    // Runs inside the outer try, so a failed confirmation sets the result to -1
                    // and the whole batch is requested again.
                    CoompletedPtypeDownload(sbpids.ToString());
                }
            }
            catch (Exception e)
            {
                Log.Error("下载商品图片时错误", e);
                total = -1;
            }
            return total;
        }

        private void CoompletedPtypeDownload(string pidlist)
        {
            ServiceRequestParams param = new ServiceRequestParams();
            param.Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/CompletedPtypePicDownload", MasterFormManager.ServiceUrl);
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["posid"] = MasterFormManager.PosId;
            methodParams["pidlist"] = pidlist;

            param.MethodParams = methodParams;
            param.Timeout = 30000;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(param);
            // Success needs both a good status and a value that Convert.ToBoolean reads as true. A
            // null value reads as false and other text throws, so every case that is not true
            // leaves this method with an exception.
            if (result.Status && Convert.ToBoolean(result.Value))
            {

            }
            else
            {
                throw new Exception("回写商品图片下载失败！");
            }
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {

            Dictionary<string, string> dics = InitialLimit();
            if (dics != null && dics.ContainsKey("displayadvpic") && dics["displayadvpic"].ToString() == "1")
            {
                DownLoadAdvPic();
            }
            if (dics != null && dics.ContainsKey("displayptypepic") && dics["displayptypepic"].ToString() == "1")
            {
                SetProgressBarVisible(true);
                int total = 1;
                // All pictures are requested when none exist locally, and the service is told so
                // first through SetAllDownPtypePic.
                bool isAll = !PtypeManager.ExistsPtypePic();
                if (isAll) SetAllDownPtypePic();
                // total starts at 1 only to enter the loop. The loop repeats while a batch
                // returned pictures or failed, and ends only when a batch of zero comes back.
                while (total >= 1 || total == -1)
                {
                    total = DownLoadPtypePic(isAll);
                    // A failed batch is asked for again after the request's own timeout.
                    if (total == -1) System.Threading.Thread.Sleep(30000);
                }
            }
            else SetProgressBarVisible(false);
        }

        /// <summary>
        /// Returns the service's settings map, or null when the request fails or the body is empty
        /// or "null". worker_DoWork checks for null before reading any keys.
        /// </summary>
        public Dictionary<string, string> InitialLimit()
        {
            ServiceRequestParams param = new ServiceRequestParams();
            param.Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/InitialLimit", MasterFormManager.ServiceUrl);
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["posid"] = MasterFormManager.PosId;
            param.MethodParams = methodParams;
            param.Timeout = 30000;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(param);
            if (result.Status && !string.IsNullOrEmpty(result.Value) && result.Value != "null")
            {
                Dictionary<string, string> dics = JsonUtils<Dictionary<string, string>>.FromJson(result.Value);
                return dics;
            }
            return null;
        }

        /// <summary>
        /// 设置下载全部
        /// </summary>
        private void SetAllDownPtypePic()
        {
            ServiceRequestParams param = new ServiceRequestParams();
            param.Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/SetPtypePicDownloadAll", MasterFormManager.ServiceUrl);
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["posid"] = MasterFormManager.PosId;
            param.MethodParams = methodParams;
            param.Timeout = 30000;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(param);
            // A false reply changes nothing and the download goes on. A reply that is not boolean
            // text makes Convert.ToBoolean throw, which ends worker_DoWork and reaches
            // worker_RunWorkerCompleted as e.Error.
            if (result.Status && Convert.ToBoolean(result.Value))
            {

            }
        }
    }
}
