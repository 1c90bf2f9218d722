/*
 * Wires an on-screen keyboard to a form's input controls. The handlers share one borderless,
 * topmost popup form holding a VKeyboard, kept in local variables the closures capture. The popup
 * is created on the first Enter and created again if it has been disposed. Entering a control
 * points the keyboard at that control and places the popup at the bottom centre of the screen's
 * working area. Leaving a control or hiding the form hides the popup, and closing the form
 * disposes it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Calmebex.PosUI.Touch.VKeyBoard
{
    /// <summary>
    /// 屏幕键盘管理：把屏幕键盘绑定到窗体上的输入控件
    /// </summary>
    public static class VkManager
    {
        /// <summary>
        /// 绑定后，这些控件获得焦点时在屏幕底部弹出键盘，按键输入到获得焦点的控件；
        /// 焦点离开时键盘隐藏，窗体关闭时键盘释放。
        /// </summary>
        /// <param name="form">输入控件所在的窗体</param>
        /// <param name="controls">要使用屏幕键盘的输入控件</param>
        /// <param name="defaultControl">窗体显示后先获得焦点（弹出键盘）的控件，可为null</param>
        public static void Bind(Form form, List<Control> controls, Control defaultControl = null)
        {
            // Every handler below captures these, so each Bind call has its own popup, shared by
            // all of that form's bound controls.
            Form popup = null;
            VKeyboard keyboard = null;
            foreach (Control control in controls)
            {
                control.Enter += (sender, e) =>
                {
                    // A popup that is only hidden is reused; after FormClosed has disposed it, the
                    // next Enter builds a new one.
                    if (popup == null || popup.IsDisposed)
                    {
                        keyboard = new VKeyboard();
                        keyboard.CurrentLanguage = Language.en_US;
                        keyboard.Dock = DockStyle.Fill;
                        popup = new Form();
                        popup.FormBorderStyle = FormBorderStyle.None;
                        popup.ShowInTaskbar = false;
                        popup.TopMost = true;
                        popup.StartPosition = FormStartPosition.Manual;
                        // The popup is sized from the keyboard before the keyboard is added, so
                        // the keyboard's own size decides the popup size.
                        popup.Size = keyboard.Size;
                        popup.Controls.Add(keyboard);
                    }
                    keyboard.Target = (Control)sender;
                    Rectangle area = Screen.FromControl(form).WorkingArea;
                    // Centred horizontally and flush with the bottom of the working area: for a
                    // 1024x728 area at the origin and an 800x300 popup, the location is (112,
                    // 428).
                    popup.Location = new Point(area.Left + (area.Width - popup.Width) / 2, area.Bottom - popup.Height);
                    // Moving focus between two bound controls raises Leave, which hides the popup,
                    // and then Enter, so Show runs again with the form as owner.
                    if (!popup.Visible)
                        popup.Show(form);
                };
                control.Leave += (sender, e) =>
                {
                    if (popup != null && !popup.IsDisposed)
                        popup.Hide();
                };
            }
            // 窗体隐藏时（如登录后登录窗体隐藏）输入框没有失去焦点的事件，键盘也要隐藏
            form.VisibleChanged += (sender, e) =>
            {
                if (!form.Visible && popup != null && !popup.IsDisposed)
                    popup.Hide();
            };
            form.FormClosed += (sender, e) =>
            {
                if (popup != null)
                    popup.Dispose();
            };
            // Focus is set in Shown because the controls can't take focus before the form is
            // visible; the focus raises Enter, which opens the keyboard.
            if (defaultControl != null)
                form.Shown += (sender, e) => defaultControl.Focus();
        }
    }
}
