/*
 * An on-screen keyboard built from Key buttons: the character rows plus Del, Caps, Enter and
 * Space, laid out on a 12-unit grid of four rows. Clicking a key builds WM_KEYDOWN, WM_CHAR and
 * WM_KEYUP messages for Target. Each message goes through Target's PreProcessMessage and, if not
 * handled there, is invoked on its protected WndProc through reflection. Caps only relabels the
 * letter keys, and because the typed character is taken from the label, the case follows Caps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.PosUI.Properties;

namespace Calmebex.PosUI.Touch.VKeyBoard
{
    /// <summary>
    /// 屏幕键盘：点一个键，和在实体键盘上按下这个键一样，把按键发给Target（文本框等输入控件）
    /// </summary>
    public class VKeyboard : UserControl
    {
        /// <summary>
        /// These are the standard Win32 keyboard message codes.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;

        /// <summary>
        /// 按键消息直接交给目标控件的WndProc处理（与消息循环的顺序相同：先PreProcessMessage），
        /// 这样不论键盘所在的窗体是否处于激活状态，按键都进入目标控件
        /// </summary>
        private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// en_US键位，每行12格：第一行末尾是退格，第三行前面是大写、后面是两格宽的回车，第四行后面是五格宽的空格
        /// </summary>
        private static readonly string[] rows = { "1234567890-", "qwertyuiop.", "asdfghjkl", "zxcvbnm" };

        /// <summary>
        /// Each inner list is one row in left-to-right order. Each key's width in grid units is
        /// kept in its Tag.
        /// </summary>
        private List<List<Key>> keyRows = new List<List<Key>>();
        private Key keyDel;
        private Key keyCaps;
        private Key keyEnter;
        private Key keySpace;
        private bool capsLock = false;

        public VKeyboard()
        {
            this.SuspendLayout();
            foreach (string row in rows)
            {
                List<Key> keyRow = new List<Key>();
                foreach (char c in row)
                {
                    keyRow.Add(AddKey(c.ToString(), 1, Resources.keyboard_key, Resources.keyboard_key_press));
                }
                keyRows.Add(keyRow);
            }
            // Del ends row 0. Caps is inserted at the front of row 2 and Enter after its letters.
            // Space follows the letters of row 3.
            keyDel = AddKey("Del", 1, Resources.keyboard_key_del, Resources.keyboard_key_del_press);
            keyRows[0].Add(keyDel);
            keyCaps = AddKey("Caps", 1, Resources.keyboard_key_caps, Resources.keyboard_key_caps_press);
            keyRows[2].Insert(0, keyCaps);
            keyEnter = AddKey("Enter", 2, Resources.keyboard_key_enter, Resources.keyboard_key_enter_press);
            keyRows[2].Add(keyEnter);
            keySpace = AddKey("Space", 5, Resources.keyboard_key_space, Resources.keyboard_key_space_press);
            keyRows[3].Add(keySpace);
            // At this size one unit is 720 / 12 = 60 px wide and each row is 240 / 4 = 60 px high.
            this.Size = new Size(720, 240);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 接收按键的控件；为null时按键不起作用
        /// </summary>
        [Browsable(false)]
        public Control Target { get; set; }

        /// <summary>
        /// 键位语言
        /// </summary>
        [DefaultValue(typeof(Language), "en_US")]
        public Language CurrentLanguage { get; set; }

        private Key AddKey(string text, int width, Image normal, Image press)
        {
            Key key = new Key(normal, press);
            key.Text = text;
            key.Tag = width;
            key.Click += new EventHandler(key_Click);
            this.Controls.Add(key);
            return key;
        }

        /// <summary>
        /// 按控件大小排列按键：每行12格，4行
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Integer division, so a width of 725 gives 60 px units and leaves 5 px unused at the
            // right.
            int unit = this.ClientSize.Width / 12;
            int height = this.ClientSize.Height / 4;
            for (int r = 0; r < keyRows.Count; r++)
            {
                int x = 0;
                foreach (Key key in keyRows[r])
                {
                    // In row 2, Caps covers 0 to 60, the letters "a" to "l" cover 60 to 600, and
                    // the two-unit Enter covers 600 to 720.
                    int w = unit * (int)key.Tag;
                    key.SetBounds(x, r * height, w, height);
                    x += w;
                }
            }
        }

        private void key_Click(object sender, EventArgs e)
        {
            Key key = (Key)sender;
            if (key == keyCaps)
            {
                // Caps works without a Target. Only single letters are relabelled; digits, '-' and
                // '.' fail IsLetter, and the special keys' longer labels are skipped.
                capsLock = !capsLock;
                keyCaps.NormalImage = capsLock ? Resources.keyboard_key_caps_press : Resources.keyboard_key_caps;
                keyCaps.BackgroundImage = keyCaps.NormalImage;
                foreach (List<Key> keyRow in keyRows)
                {
                    foreach (Key k in keyRow)
                    {
                        if (k.Text.Length == 1 && char.IsLetter(k.Text[0]))
                            k.Text = capsLock ? k.Text.ToUpper() : k.Text.ToLower();
                    }
                }
                return;
            }
            if (Target == null || Target.IsDisposed)
                return;
            if (key == keyDel)
                SendKey(Keys.Back, '\b');
            else if (key == keyEnter)
                SendKey(Keys.Enter, '\r');
            else if (key == keySpace)
                SendKey(Keys.Space, ' ');
            else
                SendKey(KeyOf(key.Text[0]), key.Text[0]);
            // 点键盘时焦点回到目标控件（回车可能已关闭目标所在的窗体）
            if (!Target.IsDisposed && Target.CanFocus)
                Target.Focus();
        }

        private static Keys KeyOf(char c)
        {
            // Letters are upper-cased because Keys.A to Keys.Z equal 'A' to 'Z', and '0' to '9'
            // equal Keys.D0 to Keys.D9.
            if (c == '-') return Keys.OemMinus;
            if (c == '.') return Keys.OemPeriod;
            return (Keys)char.ToUpper(c);
        }

        /// <summary>
        /// 依次发出按下、字符、抬起三个键盘消息
        /// </summary>
        private void SendKey(Keys keyCode, char c)
        {
            SendMessage(WM_KEYDOWN, (int)keyCode);
            SendMessage(WM_CHAR, c);
            SendMessage(WM_KEYUP, (int)keyCode);
        }

        private void SendMessage(int msg, int wParam)
        {
            // Checked for every message, because an earlier message, such as an Enter, may have
            // disposed the target.
            if (Target.IsDisposed)
                return;
            Message m = Message.Create(Target.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
            // 快捷键、回车确认（AcceptButton）等由PreProcessMessage处理，处理了就不再交给控件
            if (Target.PreProcessMessage(ref m))
                return;
            wndProc.Invoke(Target, new object[] { m });
        }

        /// <summary>
        /// 键盘上的一个键：按下时换成按下的图片，抬起时换回
        /// </summary>
        private class Key : Button
        {
            /// <summary>
            /// This field is public so the Caps toggle can change it; MouseUp restores whatever it
            /// holds.
            /// </summary>
            public Image NormalImage;
            private Image pressImage;

            public Key(Image normal, Image press)
            {
                NormalImage = normal;
                pressImage = press;
                this.TabStop = false;
                // 点键时不取得焦点：焦点留在目标控件上，窗体的对话框键处理（回车点有焦点的按钮）才不会再点这个键
                this.SetStyle(ControlStyles.Selectable, false);
                this.FlatStyle = FlatStyle.Flat;
                this.FlatAppearance.BorderSize = 0;
                this.BackgroundImageLayout = ImageLayout.Stretch;
                this.BackgroundImage = normal;
                // Swaps in the pressed image while the mouse button is held down.
                this.MouseDown += (sender, e) => this.BackgroundImage = pressImage;
                this.MouseUp += (sender, e) => this.BackgroundImage = NormalImage;
            }
        }
    }
}
