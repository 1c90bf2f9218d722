/*
 * Routes user messages: tips go to the retail main form's tip label while that form is open, and
 * otherwise to a modal dialog, as plain messages always do.
 */
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 向零售主界面发消息：提示写在主界面的提示栏，消息用对话框
    /// </summary>
    public static class MainFormMessager
    {
        /// <summary>
        /// 当前的零售主界面（RetailForm 加载时设置）
        /// </summary>
        internal static RetailForm MainForm { get; set; }

        /// <summary>
        /// 在主界面提示栏显示提示；主界面没有打开时用对话框
        /// </summary>
        public static void ShowTips(string msg)
        {
            // A closed RetailForm stays referenced but disposed, so IsDisposed is checked before
            // the form is touched.
            if (MainForm != null && !MainForm.IsDisposed)
                MainForm.SetLblTip(msg);
            else
                ExtMessageBox.Show(msg, "系统提示");
        }

        /// <summary>
        /// 显示消息对话框
        /// </summary>
        public static void ShowMessage(string msg)
        {
            ExtMessageBox.Show(msg, "系统提示");
        }
    }
}
