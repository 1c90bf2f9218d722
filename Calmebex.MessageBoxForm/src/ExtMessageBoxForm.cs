/*
 * Full-screen dimming backdrop: a borderless, black, 60% opaque, topmost form with no taskbar
 * entry, shown behind the message dialog.
 */
using System;
using System.Windows.Forms;

namespace Calmebex.MessageBoxForm
{
    internal partial class ExtMessageBoxForm : Form
    {

        public ExtMessageBoxForm()
        {
            InitializeComponent();
            // Maximizing after InitializeComponent overrides the designer's fixed size so the
            // backdrop covers the screen.
            WindowState = FormWindowState.Maximized;
        }
        public ExtMessageBoxForm(MessageBoxButtons _buttons):this()
        {
        }
        public ExtMessageBoxForm(MessageBoxButtons _buttons,MessageBoxIcon _boxIcon) 
            : this()
        {
        }
        private void ExtMessageBoxForm_Load(object sender, EventArgs e)
        {

        }
    }
}
