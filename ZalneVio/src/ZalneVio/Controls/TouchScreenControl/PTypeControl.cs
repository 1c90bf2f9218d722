/*
 * A fixed-layout product tile with three transparent labels: a small one at the top left, a bold
 * one that wraps within the tile's width, and one anchored to the bottom left. A click on any
 * label raises PTypeControlClick with that label as sender, so a handler reads the Tag set through
 * labelTag1 to labelTag3. Clicks on the bare tile do not raise it. label2 gets no location here,
 * so callers place it through label2Location, using label2Size after the text is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls.TouchScreenControl
{
    /// <summary>
    /// 商品展示控件：左上显示编号，中间显示名称，左下显示价格。
    /// 点到三个标签上时触发PTypeControlClick，sender为被点的标签（标签的Tag由labelTag1~3设置）
    /// </summary>
    public class PTypeControl : UserControl
    {
        private Label label1;
        private Label label2;
        private Label label3;

        public delegate void PTypeControlClickHandler(object sender, EventArgs e);
        public event PTypeControlClickHandler PTypeControlClick;

        public PTypeControl()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            // Layout is suspended while sizes and children are set up. ResumeLayout(false)
            // re-enables it without forcing an immediate layout pass.
            this.SuspendLayout();
            // The size is set before the labels are configured because label2's wrap width (181 -
            // 10 = 171) and label3's top (136 - 25 = 111) are computed from it.
            this.Size = new Size(181, 136);

            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("宋体", 10F);
            this.label1.Location = new Point(5, 5);

            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("宋体", 14F, FontStyle.Bold);
            this.label2.MaximumSize = new Size(this.Width - 10, 0);
            this.label2.TextAlign = ContentAlignment.MiddleCenter;

            this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("宋体", 12F);
            this.label3.Location = new Point(5, this.Height - 25);

            foreach (Label label in new Label[] { label1, label2, label3 })
            {
                label.Click += new EventHandler(label_Click);
                // 按在标签上时也让商品控件换成按下的图片
                label.MouseDown += (object sender, MouseEventArgs e) => this.OnMouseDown(e);
                label.MouseUp += (object sender, MouseEventArgs e) => this.OnMouseUp(e);
                this.Controls.Add(label);
            }
            this.ResumeLayout(false);
        }

        private void label_Click(object sender, EventArgs e)
        {
            if (PTypeControlClick != null)
                PTypeControlClick(sender, e);
        }

        /// <summary>
        /// label2 is null if this runs before the constructor body has created it. Math.Max keeps
        /// the width limit at 1 or more for tiles narrower than 11 pixels, because a MaximumSize
        /// width of 0 would mean no limit at all.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // 名称过长时在控件宽度内折行
            if (label2 != null)
                label2.MaximumSize = new Size(Math.Max(this.Width - 10, 1), 0);
        }

        public string lable1Text
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public string lable2Text
        {
            get { return label2.Text; }
            set { label2.Text = value; }
        }

        public string lable3Text
        {
            get { return label3.Text; }
            set { label3.Text = value; }
        }

        public object labelTag1
        {
            get { return label1.Tag; }
            set { label1.Tag = value; }
        }

        public object labelTag2
        {
            get { return label2.Tag; }
            set { label2.Tag = value; }
        }

        public object labelTag3
        {
            get { return label3.Tag; }
            set { label3.Tag = value; }
        }

        public Point label2Location
        {
            get { return label2.Location; }
            set { label2.Location = value; }
        }

        public Size label2Size
        {
            get { return label2.Size; }
        }
    }
}
