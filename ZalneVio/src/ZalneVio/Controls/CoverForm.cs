/*
 * A borderless black window at half opacity, kept off the taskbar, that sizes itself in OnLoad to
 * its owner or the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 弹出对话框时盖在主窗体上的半透明遮罩窗体
    /// </summary>
    public class CoverForm : Form
    {
        public CoverForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            // Manual start position keeps the Bounds set in OnLoad, instead of letting the form be
            // placed by the system.
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = Color.Black;
            this.Opacity = 0.5;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 有主窗体时盖住主窗体，没有时盖住整个屏幕
            this.Bounds = this.Owner != null ? this.Owner.Bounds : Screen.PrimaryScreen.Bounds;
        }
    }
}
