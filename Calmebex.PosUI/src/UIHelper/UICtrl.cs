/*
 * Gives the OK and Cancel buttons a pressed look by swapping their background image on mouse down
 * and restoring it on release.
 */
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosUI.Properties;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 界面控件的公共设置
    /// </summary>
    public static class UICtrl
    {
        /// <summary>
        /// 确定、取消按钮按下时换成按下的背景图，松开时换回原图（两个按钮都可为 null）
        /// </summary>
        public static void InitOkCancelClickedBg(Button ok, Button cancel)
        {
            foreach (Button button in new Button[] { ok, cancel })
            {
                if (button == null) continue;
                // The image is captured once here, so a background set later is replaced by this
                // one on the next release; MouseLeave also restores it when the pointer is dragged
                // off while pressed.
                Image normal = button.BackgroundImage;
                button.MouseDown += (sender, e) => button.BackgroundImage = Resources.main_form_press_button;
                button.MouseUp += (sender, e) => button.BackgroundImage = normal;
                button.MouseLeave += (sender, e) => button.BackgroundImage = normal;
            }
        }
    }
}
