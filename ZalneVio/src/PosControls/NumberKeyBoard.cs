/*
 * Touch-screen numeric keypad control with eighteen buttons on a 60-pixel grid in a 240×300 base
 * layout, grouped by Tag into digits, amount shortcuts, '.'/'00', and clear/backspace. The
 * constructor wires every child button to three shared handlers. Mouse down and mouse up swap the
 * button's background image between a pressed and a normal variant chosen by its Tag. Click
 * forwards the pressed button to the public KeyClick event. Two layout helpers rescale key sizes
 * and positions in proportion to the control's current size against the 240×300 base.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PosControls
{
    /// <summary>
    /// 数字面板(适应屏幕X轴分辨率大小)
    /// 因为数字按键存在X坐标一样，有序的
    /// 左：7、4、1
    /// 右：100、50、10
    /// </summary>
    public class NumberKeyBoard : UserControl
    {
        #region Dispose
        /// <summary>
        /// components starts null and InitializeComponent never assigns it, so the guard skips that
        /// step and only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// The designer places digits 1-9 in three rows from the top-left, then 00, 0 and '.' in
        /// the fourth row, the 100/50/20/10 column at x=180, and clear/backspace across the bottom.
        /// </summary>
        private System.Windows.Forms.Button key1;
        private System.Windows.Forms.Button key2;
        private System.Windows.Forms.Button key3;
        private System.Windows.Forms.Button key4;
        private System.Windows.Forms.Button key5;
        private System.Windows.Forms.Button key6;
        private System.Windows.Forms.Button key9;
        private System.Windows.Forms.Button key8;
        private System.Windows.Forms.Button key7;
        private System.Windows.Forms.Button keyd;
        private System.Windows.Forms.Button key0;
        private System.Windows.Forms.Button key00;
        private System.Windows.Forms.Button key10;
        private System.Windows.Forms.Button key20;
        private System.Windows.Forms.Button key50;
        private System.Windows.Forms.Button key100;
        private System.Windows.Forms.Button keyback;
        private System.Windows.Forms.Button keyclear;

        /// <summary>
        /// Every button gets the same flat, borderless style and a stretched background image from
        /// the control's resources. The Tag set here is what the mouse handlers switch on: "1"
        /// digits, "2" amounts, "3" '.' and '00', "4" clear/backspace. A new key needs one of these
        /// tags to get press feedback.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberKeyBoard));
            this.keyback = new System.Windows.Forms.Button();
            this.keyclear = new System.Windows.Forms.Button();
            this.key10 = new System.Windows.Forms.Button();
            this.key20 = new System.Windows.Forms.Button();
            this.key50 = new System.Windows.Forms.Button();
            this.key100 = new System.Windows.Forms.Button();
            this.keyd = new System.Windows.Forms.Button();
            this.key0 = new System.Windows.Forms.Button();
            this.key00 = new System.Windows.Forms.Button();
            this.key9 = new System.Windows.Forms.Button();
            this.key8 = new System.Windows.Forms.Button();
            this.key7 = new System.Windows.Forms.Button();
            this.key6 = new System.Windows.Forms.Button();
            this.key5 = new System.Windows.Forms.Button();
            this.key4 = new System.Windows.Forms.Button();
            this.key3 = new System.Windows.Forms.Button();
            this.key2 = new System.Windows.Forms.Button();
            this.key1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // keyback
            // 
            this.keyback.BackColor = System.Drawing.Color.Transparent;
            this.keyback.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyback.BackgroundImage")));
            this.keyback.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyback.FlatAppearance.BorderSize = 0;
            this.keyback.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.keyback.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.keyback.ForeColor = System.Drawing.SystemColors.Control;
            this.keyback.Location = new System.Drawing.Point(120, 240);
            this.keyback.Name = "keyback";
            this.keyback.Size = new System.Drawing.Size(120, 60);
            this.keyback.TabIndex = 17;
            this.keyback.Tag = "4";
            this.keyback.Text = "退格";
            this.keyback.UseVisualStyleBackColor = false;
            // 
            // keyclear
            // 
            this.keyclear.BackColor = System.Drawing.Color.Transparent;
            this.keyclear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyclear.BackgroundImage")));
            this.keyclear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyclear.FlatAppearance.BorderSize = 0;
            this.keyclear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.keyclear.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.keyclear.ForeColor = System.Drawing.SystemColors.Control;
            this.keyclear.Location = new System.Drawing.Point(0, 240);
            this.keyclear.Name = "keyclear";
            this.keyclear.Size = new System.Drawing.Size(120, 60);
            this.keyclear.TabIndex = 16;
            this.keyclear.Tag = "4";
            this.keyclear.Text = "清除";
            this.keyclear.UseVisualStyleBackColor = false;
            // 
            // key10
            // 
            this.key10.BackColor = System.Drawing.Color.Transparent;
            this.key10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key10.BackgroundImage")));
            this.key10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key10.FlatAppearance.BorderSize = 0;
            this.key10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key10.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key10.ForeColor = System.Drawing.SystemColors.Control;
            this.key10.Location = new System.Drawing.Point(180, 180);
            this.key10.Name = "key10";
            this.key10.Size = new System.Drawing.Size(60, 60);
            this.key10.TabIndex = 15;
            this.key10.Tag = "2";
            this.key10.Text = "10";
            this.key10.UseVisualStyleBackColor = false;
            // 
            // key20
            // 
            this.key20.BackColor = System.Drawing.Color.Transparent;
            this.key20.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key20.BackgroundImage")));
            this.key20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key20.FlatAppearance.BorderSize = 0;
            this.key20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key20.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key20.ForeColor = System.Drawing.SystemColors.Control;
            this.key20.Location = new System.Drawing.Point(180, 120);
            this.key20.Name = "key20";
            this.key20.Size = new System.Drawing.Size(60, 60);
            this.key20.TabIndex = 14;
            this.key20.Tag = "2";
            this.key20.Text = "20";
            this.key20.UseVisualStyleBackColor = false;
            // 
            // key50
            // 
            this.key50.BackColor = System.Drawing.Color.Transparent;
            this.key50.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key50.BackgroundImage")));
            this.key50.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key50.FlatAppearance.BorderSize = 0;
            this.key50.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key50.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key50.ForeColor = System.Drawing.SystemColors.Control;
            this.key50.Location = new System.Drawing.Point(180, 60);
            this.key50.Name = "key50";
            this.key50.Size = new System.Drawing.Size(60, 60);
            this.key50.TabIndex = 13;
            this.key50.Tag = "2";
            this.key50.Text = "50";
            this.key50.UseVisualStyleBackColor = false;
            // 
            // key100
            // 
            this.key100.BackColor = System.Drawing.Color.Transparent;
            this.key100.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key100.BackgroundImage")));
            this.key100.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key100.FlatAppearance.BorderSize = 0;
            this.key100.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key100.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key100.ForeColor = System.Drawing.SystemColors.Control;
            this.key100.Location = new System.Drawing.Point(180, 0);
            this.key100.Name = "key100";
            this.key100.Size = new System.Drawing.Size(60, 60);
            this.key100.TabIndex = 12;
            this.key100.Tag = "2";
            this.key100.Text = "100";
            this.key100.UseVisualStyleBackColor = false;
            // 
            // keyd
            // 
            this.keyd.BackColor = System.Drawing.Color.Transparent;
            this.keyd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyd.BackgroundImage")));
            this.keyd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyd.FlatAppearance.BorderSize = 0;
            this.keyd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.keyd.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.keyd.ForeColor = System.Drawing.SystemColors.Control;
            this.keyd.Location = new System.Drawing.Point(120, 180);
            this.keyd.Name = "keyd";
            this.keyd.Size = new System.Drawing.Size(60, 60);
            this.keyd.TabIndex = 11;
            this.keyd.Tag = "3";
            this.keyd.Text = ".";
            this.keyd.UseVisualStyleBackColor = false;
            // 
            // key0
            // 
            this.key0.BackColor = System.Drawing.Color.Transparent;
            this.key0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key0.BackgroundImage")));
            this.key0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key0.FlatAppearance.BorderSize = 0;
            this.key0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key0.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key0.ForeColor = System.Drawing.SystemColors.Control;
            this.key0.Location = new System.Drawing.Point(60, 180);
            this.key0.Name = "key0";
            this.key0.Size = new System.Drawing.Size(60, 60);
            this.key0.TabIndex = 10;
            this.key0.Tag = "1";
            this.key0.Text = "0";
            this.key0.UseVisualStyleBackColor = false;
            // 
            // key00
            // 
            this.key00.BackColor = System.Drawing.Color.Transparent;
            this.key00.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key00.BackgroundImage")));
            this.key00.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key00.FlatAppearance.BorderSize = 0;
            this.key00.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key00.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key00.ForeColor = System.Drawing.SystemColors.Control;
            this.key00.Location = new System.Drawing.Point(0, 180);
            this.key00.Name = "key00";
            this.key00.Size = new System.Drawing.Size(60, 60);
            this.key00.TabIndex = 9;
            this.key00.Tag = "3";
            this.key00.Text = "00";
            this.key00.UseVisualStyleBackColor = false;
            // 
            // key9
            // 
            this.key9.BackColor = System.Drawing.Color.Transparent;
            this.key9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key9.BackgroundImage")));
            this.key9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key9.FlatAppearance.BorderSize = 0;
            this.key9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key9.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key9.ForeColor = System.Drawing.SystemColors.Control;
            this.key9.Location = new System.Drawing.Point(120, 120);
            this.key9.Name = "key9";
            this.key9.Size = new System.Drawing.Size(60, 60);
            this.key9.TabIndex = 8;
            this.key9.Tag = "1";
            this.key9.Text = "9";
            this.key9.UseVisualStyleBackColor = false;
            // 
            // key8
            // 
            this.key8.BackColor = System.Drawing.Color.Transparent;
            this.key8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key8.BackgroundImage")));
            this.key8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key8.FlatAppearance.BorderSize = 0;
            this.key8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key8.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key8.ForeColor = System.Drawing.SystemColors.Control;
            this.key8.Location = new System.Drawing.Point(60, 120);
            this.key8.Name = "key8";
            this.key8.Size = new System.Drawing.Size(60, 60);
            this.key8.TabIndex = 7;
            this.key8.Tag = "1";
            this.key8.Text = "8";
            this.key8.UseVisualStyleBackColor = false;
            // 
            // key7
            // 
            this.key7.BackColor = System.Drawing.Color.Transparent;
            this.key7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key7.BackgroundImage")));
            this.key7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key7.FlatAppearance.BorderSize = 0;
            this.key7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key7.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key7.ForeColor = System.Drawing.SystemColors.Control;
            this.key7.Location = new System.Drawing.Point(0, 120);
            this.key7.Name = "key7";
            this.key7.Size = new System.Drawing.Size(60, 60);
            this.key7.TabIndex = 6;
            this.key7.Tag = "1";
            this.key7.Text = "7";
            this.key7.UseVisualStyleBackColor = false;
            // 
            // key6
            // 
            this.key6.BackColor = System.Drawing.Color.Transparent;
            this.key6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key6.BackgroundImage")));
            this.key6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key6.FlatAppearance.BorderSize = 0;
            this.key6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key6.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key6.ForeColor = System.Drawing.SystemColors.Control;
            this.key6.Location = new System.Drawing.Point(120, 60);
            this.key6.Name = "key6";
            this.key6.Size = new System.Drawing.Size(60, 60);
            this.key6.TabIndex = 5;
            this.key6.Tag = "1";
            this.key6.Text = "6";
            this.key6.UseVisualStyleBackColor = false;
            // 
            // key5
            // 
            this.key5.BackColor = System.Drawing.Color.Transparent;
            this.key5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key5.BackgroundImage")));
            this.key5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key5.FlatAppearance.BorderSize = 0;
            this.key5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key5.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key5.ForeColor = System.Drawing.SystemColors.Control;
            this.key5.Location = new System.Drawing.Point(60, 60);
            this.key5.Name = "key5";
            this.key5.Size = new System.Drawing.Size(60, 60);
            this.key5.TabIndex = 4;
            this.key5.Tag = "1";
            this.key5.Text = "5";
            this.key5.UseVisualStyleBackColor = false;
            // 
            // key4
            // 
            this.key4.BackColor = System.Drawing.Color.Transparent;
            this.key4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key4.BackgroundImage")));
            this.key4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key4.FlatAppearance.BorderSize = 0;
            this.key4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key4.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key4.ForeColor = System.Drawing.SystemColors.Control;
            this.key4.Location = new System.Drawing.Point(0, 60);
            this.key4.Name = "key4";
            this.key4.Size = new System.Drawing.Size(60, 60);
            this.key4.TabIndex = 3;
            this.key4.Tag = "1";
            this.key4.Text = "4";
            this.key4.UseVisualStyleBackColor = false;
            // 
            // key3
            // 
            this.key3.BackColor = System.Drawing.Color.Transparent;
            this.key3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key3.BackgroundImage")));
            this.key3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key3.FlatAppearance.BorderSize = 0;
            this.key3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key3.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key3.ForeColor = System.Drawing.SystemColors.Control;
            this.key3.Location = new System.Drawing.Point(120, 0);
            this.key3.Name = "key3";
            this.key3.Size = new System.Drawing.Size(60, 60);
            this.key3.TabIndex = 2;
            this.key3.Tag = "1";
            this.key3.Text = "3";
            this.key3.UseVisualStyleBackColor = false;
            // 
            // key2
            // 
            this.key2.BackColor = System.Drawing.Color.Transparent;
            this.key2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key2.BackgroundImage")));
            this.key2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key2.FlatAppearance.BorderSize = 0;
            this.key2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key2.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key2.ForeColor = System.Drawing.SystemColors.Control;
            this.key2.Location = new System.Drawing.Point(60, 0);
            this.key2.Name = "key2";
            this.key2.Size = new System.Drawing.Size(60, 60);
            this.key2.TabIndex = 1;
            this.key2.Tag = "1";
            this.key2.Text = "2";
            this.key2.UseVisualStyleBackColor = false;
            // 
            // key1
            // 
            this.key1.BackColor = System.Drawing.Color.Transparent;
            this.key1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key1.BackgroundImage")));
            this.key1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key1.FlatAppearance.BorderSize = 0;
            this.key1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.key1.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.key1.ForeColor = System.Drawing.SystemColors.Control;
            this.key1.Location = new System.Drawing.Point(0, 0);
            this.key1.Name = "key1";
            this.key1.Size = new System.Drawing.Size(60, 60);
            this.key1.TabIndex = 0;
            this.key1.Tag = "1";
            this.key1.Text = "1";
            this.key1.UseVisualStyleBackColor = false;
            // 
            // NumberKeyBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.keyback);
            this.Controls.Add(this.keyclear);
            this.Controls.Add(this.key10);
            this.Controls.Add(this.key20);
            this.Controls.Add(this.key50);
            this.Controls.Add(this.key100);
            this.Controls.Add(this.keyd);
            this.Controls.Add(this.key0);
            this.Controls.Add(this.key00);
            this.Controls.Add(this.key9);
            this.Controls.Add(this.key8);
            this.Controls.Add(this.key7);
            this.Controls.Add(this.key6);
            this.Controls.Add(this.key5);
            this.Controls.Add(this.key4);
            this.Controls.Add(this.key3);
            this.Controls.Add(this.key2);
            this.Controls.Add(this.key1);
            this.Name = "NumberKeyBoard";
            this.Size = new System.Drawing.Size(243, 303);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Base sizes the Calc methods scale from: a key's new size is current control size × base
        /// key size ÷ base control size.
        /// </summary>
        private int ThisWidth = 240;
        private int LeftKeyWidth = 60;
        private int RightKeyWidth = 60;
        private int BottomKeyWidth = 122;

        private int ThisHeight = 300;
        /// <summary>
        /// Base row height, shared by every row.
        /// </summary>
        private int _Height = 60;

        /// <summary>
        /// Forces the 240×300 base size after designer setup, then wires the handlers.
        /// </summary>
        public NumberKeyBoard()
        {
            InitializeComponent();
            this.Width = 240;
            this.Height = 300;
            this.SizeChanged += new EventHandler(NumberKeyBoard_SizeChanged);
            // KeyClick is always null at this point, so this empty handler is always attached and
            // the event starts with one subscriber.
            if (this.KeyClick == null)
            {
                this.KeyClick += new ClickHandler(NumberKeyBoard_KeyClick);
            }

            // Runs after InitializeComponent, so all eighteen buttons are already in Controls; a
            // child added later would not receive these handlers.
            foreach (Control each in this.Controls)
            {
                each.Click += new EventHandler(each_Click);
                each.MouseDown += new MouseEventHandler(each_MouseDown);
                each.MouseUp += new MouseEventHandler(each_MouseUp);
            }
        }


        /// <summary>
        /// Restores the unpressed image for the button's Tag group, and a Tag outside 1-4 leaves
        /// the image as it is. The cast and Tag read rely on every child being a Button with a Tag.
        /// </summary>
        private void each_MouseUp(object sender, MouseEventArgs e)
        {
            string tag = (sender as Button).Tag.ToString();
            switch (tag)
            {
                case "1":
                    (sender as Button).BackgroundImage = ZalneVio.Controls.Images.button_757575;
                    break;
                case "2":
                    (sender as Button).BackgroundImage = ZalneVio.Controls.Images.button_38957b;
                    break;
                case "3":
                    (sender as Button).BackgroundImage = ZalneVio.Controls.Images.button_f2a03a;
                    break;
                case "4":
                    (sender as Button).BackgroundImage = ZalneVio.Controls.Images.button_b3b3b3;
                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// Counterpart of each_MouseUp: it shows the pressed image for the same Tag group, so a
        /// down/up pair returns the key to its normal look.
        /// </summary>
        private void each_MouseDown(object sender, MouseEventArgs e)
        {
            string tag = (sender as Button).Tag.ToString();
            switch (tag)
            {
                case "1":
                    (sender as Button).BackgroundImage = ZalneVio.Controls.Images.button_504d4d;
                    break;
                case "2":
                    (sender as Button).BackgroundImage = ZalneVio.Controls.Images.button_235f4f;
                    break;
                case "3":
                    (sender as Button).BackgroundImage = ZalneVio.Controls.Images.button_df9822;
                    break;
                case "4":
                    (sender as Button).BackgroundImage = ZalneVio.Controls.Images.button_808080;
                    break;
                default:

                    break;
            }
        }

        #region 响应点击
        private void NumberKeyBoard_KeyClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared click handler for all keys. It passes the clicked Button itself as sender, so
        /// subscribers identify the key by its Text or Name.
        /// </summary>
        private void each_Click(object sender, EventArgs e)
        {
            if (KeyClick != null)
                KeyClick(sender, e);
        }

        //当数字面板，正确显示功能，此参数生效
        public event ClickHandler KeyClick;

        public delegate void ClickHandler(object sender, EventArgs e);
        #endregion

        #region 处理大小
        private void NumberKeyBoard_SizeChanged(object sender, EventArgs e)
        {
        }

        //计算水平方向 上的 控件位置与大小
        private void CalcWidthAndLocationX()
        {
            //7 宽  60
            key1.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            // Keys in each row sit side by side, and each one is shifted one pixel further left
            // per preceding key, so neighbours overlap by a pixel; Y values are kept. For Width
            // 480, 480*60/240 = 120, so key2 X = 119, key3 X = 238 and key100 X = 357. The
            // division is integer, so a width of 250 gives 15000/240 = 62.
            key2.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            key2.Location = new Point(key1.Width-1, key2.Location.Y);
            key3.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            key3.Location = new Point(key1.Width + key2.Width-2, key3.Location.Y);
            // key100 scales from 110 rather than RightKeyWidth: at Width 480 it becomes 220 wide
            // while key50, key20 and key10 become 120.
            key100.Width = System.Convert.ToInt32(this.Width * 110 / ThisWidth);
            key100.Location = new Point(key1.Width + key2.Width + key3.Width-3, key100.Location.Y);
            key4.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            key5.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            key5.Location = new Point(key4.Width-1, key5.Location.Y);
            key6.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            key6.Location = new Point(key4.Width + key5.Width-2, key6.Location.Y);
            key50.Width = System.Convert.ToInt32(this.Width * RightKeyWidth / ThisWidth);
            key50.Location = new Point(key4.Width + key5.Width + key6.Width-3, key50.Location.Y);
            key7.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            key8.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            key8.Location = new Point(key7.Width-1, key8.Location.Y);
            key9.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            key9.Location = new Point(key7.Width + key8.Width-2, key9.Location.Y);
            key20.Width = System.Convert.ToInt32(this.Width * RightKeyWidth / ThisWidth);
            key20.Location = new Point(key7.Width + key8.Width + key9.Width-3, key20.Location.Y);
            key00.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            key0.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            key0.Location = new Point(key00.Width-1, key0.Location.Y);
            keyd.Width = System.Convert.ToInt32(this.Width * LeftKeyWidth / ThisWidth);
            keyd.Location = new Point(key00.Width + key0.Width-2, keyd.Location.Y);
            key10.Width = System.Convert.ToInt32(this.Width * RightKeyWidth / ThisWidth);
            key10.Location = new Point(key00.Width + key0.Width + keyd.Width-3, key10.Location.Y);
            // Bottom keys scale from 122 and then lose one pixel: at Width 240 each is 121 wide
            // and keyback starts at X = 120, overlapping keyclear by one pixel.
            keyclear.Width = System.Convert.ToInt32(this.Width * BottomKeyWidth / ThisWidth) - 1;
            keyback.Width = System.Convert.ToInt32(this.Width * BottomKeyWidth / ThisWidth) - 1;
            keyback.Location = new Point(keyclear.Width-1, keyback.Location.Y);
        }

        //计算垂直方向 上的 控件位置与大小
        private void CalcHeightAndLocationY()
        {
            // Every key gets the row height Height*60/300, using integer division. Top-row Y is
            // left unchanged, and each lower row starts one pixel higher per row above it, so at
            // Height 300 the rows start at 0, 59, 118 and 177.
            key1.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key2.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key3.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key100.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key4.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            // key4 uses its own height where key5, key6 and key50 use key1's; both hold the same
            // computed value.
            key4.Location = new Point(key4.Location.X, key4.Height-1);
            key5.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key5.Location = new Point(key5.Location.X, key1.Height-1);
            key6.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key6.Location = new Point(key6.Location.X, key1.Height-1);
            key50.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key50.Location = new Point(key50.Location.X, key1.Height-1);
            key7.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key7.Location = new Point(key7.Location.X, key4.Height + key7.Height - 2);
            key8.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key8.Location = new Point(key8.Location.X, key4.Height + key7.Height-2);
            key9.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key9.Location = new Point(key9.Location.X, key4.Height + key7.Height-2);
            key20.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key20.Location = new Point(key20.Location.X, key4.Height + key7.Height-2);
            key00.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key00.Location = new Point(key00.Location.X, key4.Height + key7.Height + key00.Height-3);
            key0.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key0.Location = new Point(key0.Location.X, key4.Height + key7.Height + key00.Height-3);
            keyd.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            keyd.Location = new Point(keyd.Location.X, key4.Height + key7.Height + key00.Height-3);
            key10.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight);
            key10.Location = new Point(key10.Location.X, key4.Height + key7.Height + key00.Height-3);
            // The bottom row is one pixel shorter and is placed using that reduced height: at
            // Height 300 keyclear is 59 high at Y = 60+60+60+59-4 = 235.
            keyclear.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight) - 1;
            keyclear.Location = new Point(keyclear.Location.X, key4.Height + key7.Height + key00.Height + keyclear.Height - 4);
            keyback.Height = System.Convert.ToInt32(this.Height * _Height / ThisHeight) - 1;
            keyback.Location = new Point(keyback.Location.X, key4.Height + key7.Height + key00.Height + keyclear.Height - 4);
        }
        #endregion
    }
}
