/*
 * Hosts four setting forms as borderless child controls in one panel and shows one at a time. The
 * side button at index i opens pages[i]. Pages set the internal _modified flag when they change.
 * Saving first validates the time-sync page, then saves the general, hotkey and time-sync pages in
 * that order and stops at the first failure. The unbind page is not saved. Closing by the user
 * while _modified is set asks whether to save, and a failed save keeps the form open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosSkin;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 系统设置：左边选页，右边是设置页（常规设置、快捷键设置、时间同步、POS解绑）。
    /// 各页改动时置 _modified；保存时依次保存各页。
    /// </summary>
    public class SystemConfigForm : SkinForm
    {
        /// <summary>
        /// 设置已修改，未保存
        /// </summary>
        internal bool _modified = false;

        private NormalConfigForm normalPage;
        private HotKeySet hotKeyPage;
        private SynSystemTimeConfigForm synTimePage;
        private ReleaseMacBindForm releasePage;
        /// <summary>
        /// The button order in pageButtons must match pages, because PageButton_Click maps a button
        /// to a page by its position.
        /// </summary>
        private Form[] pages;
        private ButtonPos[] pageButtons;
        /// <summary>
        /// KeyDown checks it to decide whether Enter and F3 apply.
        /// </summary>
        private Form currentPage;

        private PanelPos panelMenu;
        private PanelPos panelPage;
        private ButtonPos btnNormal;
        private ButtonPos btnHotKey;
        private ButtonPos btnSynTime;
        private ButtonPos btnRelease;
        private ButtonPos btnSave;
        private ButtonPos btnClose;

        public SystemConfigForm()
        {
            InitializeComponent();
            normalPage = new NormalConfigForm();
            hotKeyPage = new HotKeySet();
            synTimePage = new SynSystemTimeConfigForm();
            releasePage = new ReleaseMacBindForm();
            pages = new Form[] { normalPage, hotKeyPage, synTimePage, releasePage };
            pageButtons = new ButtonPos[] { btnNormal, btnHotKey, btnSynTime, btnRelease };
        }

        private void SystemConfigForm_Load(object sender, EventArgs e)
        {
            // 各页一起载入：每页载入时都会把 _modified 清掉，所以载完再统一清一次
            foreach (Form page in pages)
            {
                // A Form must be non-top-level before it can be added to another control.
                page.TopLevel = false;
                page.FormBorderStyle = FormBorderStyle.None;
                page.Location = new Point(0, 0);
                panelPage.Controls.Add(page);
                page.Show();
            }
            ShowPage(0);
            // Loading the pages clears _modified, so it is cleared again only after all pages have
            // loaded.
            _modified = false;
        }

        /// <summary>
        /// 显示第 index 页
        /// </summary>
        private void ShowPage(int index)
        {
            for (int i = 0; i < pages.Length; i++)
                pages[i].Visible = i == index;
            currentPage = pages[index];
            currentPage.Focus();
        }

        private void PageButton_Click(object sender, EventArgs e)
        {
            ShowPage(Array.IndexOf(pageButtons, sender));
        }

        /// <summary>
        /// 保存（Enter；快捷键设置页把 Enter 转到这里）
        /// </summary>
        public void HotKeyEnter()
        {
            // Validation runs before anything is saved, so invalid time settings leave every page
            // unsaved.
            if (!synTimePage.ValidateData())
                return;
            // Short-circuit order: if a later page fails, the earlier pages stay saved and
            // _modified stays set.
            if (!SavePage(normalPage.SavePageData, "常规设置") || !SavePage(hotKeyPage.SavePageData, "快捷键设置")
                || !SavePage(synTimePage.SavePageData, "时间同步设置"))
                return;
            _modified = false;
            ExtMessageBox.Show("保存成功！", "系统提示");
        }

        /// <summary>
        /// 保存一页；页上的数字框为空或不是数字时保存会出错
        /// </summary>
        private bool SavePage(Func<bool> save, string pageName)
        {
            // A FormatException becomes a failure message. Any other exception propagates.
            bool saved;
            try
            {
                saved = save();
            }
            catch (FormatException)
            {
                saved = false;
            }
            if (!saved)
                ExtMessageBox.Show(string.Format("{0}保存失败，请检查输入！", pageName), "系统提示");
            return saved;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            HotKeyEnter();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SystemConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes started by the system or the application owner skip the prompt.
            if (!_modified || e.CloseReason != CloseReason.UserClosing)
                return;
            DialogResult result = ExtMessageBox.Show("设置已修改，是否保存？", "系统提示", MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Cancel)
                e.Cancel = true;
            else if (result == DialogResult.Yes)
            {
                HotKeyEnter();
                // If saving failed, _modified is still set, so the close is cancelled.
                e.Cancel = _modified;
            }
        }

        private void SystemConfigForm_KeyDown(object sender, KeyEventArgs e)
        {
            // 快捷键设置页上按下的键是要设置的快捷键，不在这里处理
            Control focused = this.ActiveControl;
            // Pages are Forms and therefore ContainerControls, so this walks down to the innermost
            // focused control.
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
                focused = ((ContainerControl)focused).ActiveControl;
            if (focused is ButtonHot)
                return;
            if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.KeyCode == Keys.Return && currentPage != hotKeyPage)
                HotKeyEnter();
            else if (e.KeyCode == Keys.F3 && currentPage == synTimePage)
                synTimePage.HotKeyF3();
        }

        private void InitializeComponent()
        {
            this.panelMenu = new PanelPos();
            this.panelPage = new PanelPos();
            this.btnNormal = new ButtonPos();
            this.btnHotKey = new ButtonPos();
            this.btnSynTime = new ButtonPos();
            this.btnRelease = new ButtonPos();
            this.btnSave = new ButtonPos();
            this.btnClose = new ButtonPos();
            this.panelMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMenu
            // 
            this.panelMenu.Controls.Add(this.btnNormal);
            this.panelMenu.Controls.Add(this.btnHotKey);
            this.panelMenu.Controls.Add(this.btnSynTime);
            this.panelMenu.Controls.Add(this.btnRelease);
            this.panelMenu.Location = new Point(6, 34);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new Size(110, 420);
            // 
            // page buttons
            // 
            InitMenuButton(this.btnNormal, "btnNormal", "常规设置", 0);
            InitMenuButton(this.btnHotKey, "btnHotKey", "快捷键设置", 1);
            InitMenuButton(this.btnSynTime, "btnSynTime", "时间同步", 2);
            InitMenuButton(this.btnRelease, "btnRelease", "POS解绑", 3);
            // 
            // panelPage
            // 
            this.panelPage.AutoScroll = true;
            this.panelPage.Location = new Point(122, 34);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new Size(690, 420);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(600, 464);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(100, 30);
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保存<Enter>";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(712, 464);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(100, 30);
            this.btnClose.TabStop = false;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // SystemConfigForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(818, 504);
            this.Controls.Add(this.panelMenu);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.Load += new EventHandler(this.SystemConfigForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.SystemConfigForm_FormClosing);
            this.KeyDown += new KeyEventHandler(this.SystemConfigForm_KeyDown);
            this.panelMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void InitMenuButton(ButtonPos button, string name, string text, int index)
        {
            // Buttons are stacked 45 px apart; index 2 is placed at y = 95.
            button.Location = new Point(5, 5 + index * 45);
            button.Name = name;
            button.Size = new Size(100, 38);
            button.TabStop = false;
            button.Text = text;
            button.Click += new EventHandler(this.PageButton_Click);
        }
    }
}
