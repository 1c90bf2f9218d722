/*
 * Lets the operator clear data older than a chosen number of days. The text box accepts only whole
 * numbers from 0 to 120 and rolls back any keystroke that breaks that rule. On confirmation,
 * AutoBackUpData first copies the database file and the download ini into a new timestamped
 * folder, and only if that succeeds is MasterFormManager.DataClear(days) called. Enter and Escape
 * are handled in the form's KeyDown, which sees the keys first because KeyPreview is set in the
 * designer.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.MessageBoxForm;
using System.Text.RegularExpressions;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Calmebex.PosSkin;
using Calmebex.PosModel;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    public partial class DataClearFrm : SkinForm
    {
        public DataClearFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Last text that passed validation; a rejected edit is put back to this value.
        /// </summary>
        string laststring="";
        private void textBoxPos1_TextChanged(object sender, EventArgs e)
        {
            if (this.txtbeforedays.Text == "")
            {
                laststring = "";
            }
            else
            {
                // The pattern accepts 0, 1–99, 100–119 and 120 with no leading zeros, so typing
                // "1","2","1" gives "121", which fails and reverts to "12", while "05" is rejected
                // too.
                if (!Regex.IsMatch(this.txtbeforedays.Text, "^(0|[1][0-1][0-9]|[1-9][0-9]?|120)$"))
                {
                    int curpos = txtbeforedays.SelectionStart;
                    // Setting Text raises TextChanged again, but the restored value already
                    // matches, so that nested call only stores it again.
                    this.txtbeforedays.Text = laststring;
                    // Moves the caret back over the rejected character, clamped at 0 so it never
                    // goes negative.
                    txtbeforedays.SelectionStart = curpos - 1<0?0:curpos - 1;
                }
                laststring = this.txtbeforedays.Text;
            }
        }

        //清理
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.txtbeforedays.Text == "")
            {
                ExtMessageBox.Show("请填入向前推的天数!");
                return;
            }
            // The text can only hold a matching pattern here, so the conversion gets a number from
            // 0 to 120; for example, 30 days makes the prompt show the date 30 days before today.
            int days = Convert.ToInt32(this.txtbeforedays.Text);
            string msg = "系统将清理{0}之前的数据，请确认!";
            if (ExtMessageBox.Show(string.Format(msg,DateTime.Now.AddDays(-days).ToString("yyyy-MM-dd")),"系统提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                //备份数据，如果备份失败，则不允许清理
                if (AutoBackUpData())
                {
                    bool rsflag = MasterFormManager.DataClear(days);
                    if (rsflag)
                    {
                        ExtMessageBox.Show("数据清理成功！");
                        this.Close();
                    }
                    else
                    {
                        ExtMessageBox.Show("数据清理失败！");
                    }
                }
                else
                {
                    ExtMessageBox.Show("自动备份数据失败，无法清理！");
                }
            }
        }

       
        
        private bool AutoBackUpData()
        {
            try
            {
                //日期开头自动文件备份数据，提示为自动备份
                //判断目录是否在，如果存在则返回
                string backuPdir = "DataBase/"+DateTime.Now.ToString("yyyyMMddHHmmss");
                if (System.IO.Directory.Exists(backuPdir))
                {
                    return false;
                }
                System.IO.Directory.CreateDirectory(backuPdir);

                // These paths are relative, so they resolve against the process's current
                // directory; any failure in copying or writing ends up in the catch and returns
                // false.
                System.IO.File.Copy("posdata.s3db", string.Format("{0}/posdata.s3db", backuPdir));
                System.IO.File.Copy("data/DownData.ini", string.Format("{0}/DownData.ini", backuPdir));

                //备份信息
                BackUpFile upfile = new BackUpFile();
                upfile.backUpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                upfile.backUpType = "数据清理，自动备份";
                upfile.Operator = "";
                upfile.PosInfoId = PosConfigInfo.ID.ToString();
                // Writes a binary-serialized BackUpFile record to BackUpInfo beside the copied
                // files.
                BinaryFormatter binFormatter = new BinaryFormatter();
                byte[] fileContent;
                using (MemoryStream ms = new MemoryStream())
                {
                    binFormatter.Serialize(ms, upfile);
                    fileContent = ms.ToArray();
                }
                FileStream fs = new FileStream(string.Format("{0}/BackUpInfo",backuPdir), FileMode.Create, FileAccess.Write);
                fs.Write(fileContent, 0, fileContent.Length);
                fs.Flush();
                fs.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DataClearFrm_KeyDown(object sender,KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
            // Enter calls the OK handler directly, so the same empty check and confirmation apply
            // as for a button click.
            if (e.KeyCode == Keys.Return)
                btnOk_Click(sender,e);
        }
    }
}
