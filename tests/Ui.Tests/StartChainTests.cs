/*
 * Walks a new till through its start chain against one ERP service shared by the whole class:
 * first-run setup, the data download on the login screen, login, and the sale screen. The first
 * test drives every step itself through the forms' controls. The other two start from the
 * TillStart helpers Setup, DownloadData and LogIn, then check a restart and a sale screen closed
 * without handover. Static state such as MasterFormManager's settings and UserInfo carries from
 * one step to the next, so steps within a test must keep their order.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosUI;
using Xunit;
using ZalneVio.Controls;
using static TestSupport.TillStart;
using ZalneVio.Controls.TouchScreenControl;

namespace Ui.Tests
{
    /// <summary>
    /// The start chain as a cashier goes through it on a new till: first-run setup, login screen with the data
    /// download (F3), login, sale screen with the downloaded goods on its goods panel.
    /// </summary>
    public class StartChainTests : IClassFixture<Erp.Tests.ErpFixture>
    {
        /// <summary>
        /// Given by IClassFixture, so all three tests share one fixture instance and its
        /// ServiceUrl.
        /// </summary>
        private readonly Erp.Tests.ErpFixture erp;

        public StartChainTests(Erp.Tests.ErpFixture erp)
        {
            this.erp = erp;
            // xUnit builds a new instance for every test, so these two calls run before each test,
            // not once per class.
            FreshDatabases(AppDomain.CurrentDomain.BaseDirectory);
            SetCulture();
        }

        [Fact]
        public void FirstRunSetup_Download_Login_SaleScreenShowsTheDownloadedGoods()
        {
            PosLiveUpdateManager.InitPosVerNum();
            // Must be true before the dialog is accepted and false after it (asserted below),
            // which shows the dialog is what ends first-run mode.
            Assert.True(CommonUtils.CheckFisrtTime());

            using (WebServiceConfig setup = new WebServiceConfig())
            {
                setup.Show();
                // Controls are looked up by name, so a renamed control gives null here and the
                // test fails with a NullReferenceException.
                setup.Controls["txtUrl"].Text = erp.ServiceUrl;
                setup.Controls["txtDataBase"].Text = "demo";
                setup.Controls["txtPosId"].Text = "1";
                ((Button)setup.Controls["btnOk"]).PerformClick();
                Assert.Equal(DialogResult.OK, setup.DialogResult);
            }
            Assert.False(CommonUtils.CheckFisrtTime());
            Assert.Equal(erp.ServiceUrl, MasterFormManager.ServiceUrl);
            Assert.Equal("demo", MasterFormManager.DataBase);
            // The POS id was typed as the text "1" and must come back as the integer 1.
            Assert.Equal(1, MasterFormManager.PosId);

            Login login = new Login(true);
            // Declared outside the try so the finally block can dispose it; it stays null if the
            // sale screen never appears.
            RetailForm retail = null;
            try
            {
                login.Show();
                // The three waits here get limits of 10, 180 and 60; the download gets the
                // largest.
                WaitFor(() => login.Visible, 10, "login shown");

                // 数据下载
                Field<ButtonPos>(login, "btnPosDown").PerformClick();
                WaitFor(() => login.posDownIsSuccess, 180, "data download");

                Field<TextBoxPos>(login, "UserName").Text = "001";
                Field<TextBoxPos>(login, "PassWord").Text = "123";
                Field<ButtonPos>(login, "btnLogin").PerformClick();
                // Login hands back no sale screen, so it is found in Application.OpenForms; the
                // lambda assigns retail as a side effect so the finally block can dispose it.
                WaitFor(() => (retail = Application.OpenForms.OfType<RetailForm>().FirstOrDefault()) != null && retail.Visible, 60, "sale screen");
                Assert.True(login.LoginSuccess);
                Assert.Equal("001", UserInfo.UserCode);

                PtypeInfoControl panel = Field<PtypeInfoControl>(retail, "PtypeInfoControl");
                // The wait ends once the panel holds a PTypeControl named "p0", anywhere among its
                // nested controls.
                WaitFor(() => panel.Controls.Find("p0", true).OfType<PTypeControl>().Any(), 10, "goods tiles");
                Assert.True(panel.PtypeSource.Rows.Count > 0);
                // Both goods and categories must be non-empty, which shows the downloaded data
                // reached the panel.
                Assert.True(panel.PtypeCategorySource.Rows.Count > 0);
            }
            finally
            {
                if (retail != null) retail.Dispose();
                login.Dispose();
            }
        }

        [Fact]
        public void TillRestartedBeforeItsFirstDownload_DownloadsForItsOwnStock()
        {
            Setup(erp.ServiceUrl);
            // Clearing the cache makes the next read of the till settings come from the local
            // database, as after a restart.
            PosConfigInfo.InvalidateCache();     // 重启：POS机设置从本地库重新读出
            // KID must already be 1 before the download runs.
            Assert.Equal(1, MasterFormManager.KID);
            // The returned login form is disposed at once; the test passes when DownloadData
            // returns without throwing.
            DownloadData().Dispose();
        }

        [Fact]
        public void SaleScreenClosedWithoutHandover_LoginWaitsForTheSameCashiersPassword()
        {
            Setup(erp.ServiceUrl);
            Login login = DownloadData();
            RetailForm retail = LogIn(login);
            try
            {
                retail.Close();
                WaitFor(() => login.Visible, 10, "login shown again");
                // The user name box must be disabled, so only the same cashier's password can be
                // entered.
                Assert.False(Field<TextBoxPos>(login, "UserName").Enabled);     // 等待交班：只输入本人的密码
                Field<TextBoxPos>(login, "PassWord").Text = "123";
                Field<ButtonPos>(login, "btnLogin").PerformClick();
                WaitFor(() => (retail = Application.OpenForms.OfType<RetailForm>().FirstOrDefault()) != null && retail.Visible, 60, "sale screen again");
                Assert.Equal("001", UserInfo.UserCode);
            }
            finally
            {
                retail.Dispose();
                login.Dispose();
                // UserInfo is static, so it is cleared here; otherwise the next test would start
                // already logged in.
                UserInfo.Clear();     // 下一个测试的登录是新的登录
            }
        }
    }
}
