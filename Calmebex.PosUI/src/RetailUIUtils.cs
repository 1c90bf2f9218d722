/*
 * Helpers for the retail screen. One is a guard that lets server-dependent functions run only
 * while the system is online, and the other is an extension that sets a control's text with
 * optional formatting.
 */
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售界面的公共方法
    /// </summary>
    public static class RetailUIUtils
    {
        /// <summary>
        /// 联机时才能使用要访问服务器的功能；单机时提示并返回 false
        /// </summary>
        public static bool CheckConnectInternet()
        {
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Connect)
                return true;
            ExtMessageBox.Show("单机状态下不能使用此功能，请切换到联机状态！", "系统提示");
            return false;
        }

        /// <summary>
        /// 按格式设置控件文字
        /// </summary>
        public static void SetText(this Control control, string format, params object[] args)
        {
            // With no args, the format is used as literal text and braces in it are not parsed.
            // SetText("{0} items", 3) gives "3 items".
            control.Text = args == null || args.Length == 0 ? format : string.Format(format, args);
        }
    }
}
