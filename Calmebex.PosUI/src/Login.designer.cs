namespace Calmebex.PosUI
{
    partial class Login
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.panel1 = new ZalneVio.Controls.PanelPos();
            this.progPosData = new System.Windows.Forms.ProgressBar();
            this.lblcompleted = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.lblVersion = new ZalneVio.Controls.LabelPos();
            this.tableLayoutPanelPos1 = new ZalneVio.Controls.TableLayoutPanelPos();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.panelPos5 = new ZalneVio.Controls.PanelPos();
            this.pictureBoxPos2 = new ZalneVio.Controls.PictureBoxPos();
            this.PassWord = new ZalneVio.Controls.TextBoxPos();
            this.panelPos4 = new ZalneVio.Controls.PanelPos();
            this.UserName = new ZalneVio.Controls.TextBoxPos();
            this.pictureBoxPos1 = new ZalneVio.Controls.PictureBoxPos();
            this.logo = new ZalneVio.Controls.PictureBoxPos();
            this.panelPos2 = new ZalneVio.Controls.PanelPos();
            this.checkBoxPos1 = new ZalneVio.Controls.CheckBoxPos();
            this.paneluser = new ZalneVio.Controls.PanelPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            this.btnPosDown = new ZalneVio.Controls.ButtonPos();
            this.btnLogin = new ZalneVio.Controls.ButtonPos();
            this.panelmaster = new ZalneVio.Controls.PanelPos();
            this.btnModifyPasw = new ZalneVio.Controls.ButtonPos();
            this.buttonPos1 = new ZalneVio.Controls.ButtonPos();
            this.btnmasterlogin = new ZalneVio.Controls.ButtonPos();
            this.panel1.SuspendLayout();
            this.tableLayoutPanelPos1.SuspendLayout();
            this.panelPos1.SuspendLayout();
            this.panelPos5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos2)).BeginInit();
            this.panelPos4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            this.panelPos2.SuspendLayout();
            this.paneluser.SuspendLayout();
            this.panelmaster.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.BorderColor = System.Drawing.Color.Transparent;
            this.panel1.BorderVisible = true;
            this.panel1.Controls.Add(this.progPosData);
            this.panel1.Controls.Add(this.lblcompleted);
            this.panel1.Controls.Add(this.labelPos3);
            this.panel1.Controls.Add(this.lblVersion);
            this.panel1.Controls.Add(this.tableLayoutPanelPos1);
            this.panel1.Controls.Add(this.paneluser);
            this.panel1.Controls.Add(this.panelmaster);
            this.panel1.Location = new System.Drawing.Point(131, 94);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(538, 352);
            this.panel1.TabIndex = 5;
            // 
            // progPosData
            // 
            this.progPosData.Location = new System.Drawing.Point(162, 306);
            this.progPosData.MarqueeAnimationSpeed = 10;
            this.progPosData.Name = "progPosData";
            this.progPosData.Size = new System.Drawing.Size(222, 23);
            this.progPosData.TabIndex = 16;
            this.progPosData.Visible = false;
            // 
            // lblcompleted
            // 
            this.lblcompleted.AutoSize = true;
            this.lblcompleted.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblcompleted.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(110)))), ((int)(((byte)(168)))));
            this.lblcompleted.Location = new System.Drawing.Point(401, 277);
            this.lblcompleted.Name = "lblcompleted";
            this.lblcompleted.Size = new System.Drawing.Size(0, 20);
            this.lblcompleted.TabIndex = 22;
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.ForeColor = System.Drawing.Color.Black;
            this.labelPos3.Location = new System.Drawing.Point(95, 311);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(77, 14);
            this.labelPos3.TabIndex = 21;
            this.labelPos3.Text = "图片下载：";
            this.labelPos3.Visible = false;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(336, 331);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(61, 22);
            this.lblVersion.TabIndex = 15;
            this.lblVersion.Text = "V1.9.5";
            // 
            // tableLayoutPanelPos1
            // 
            this.tableLayoutPanelPos1.ColumnCount = 1;
            this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPos1.Controls.Add(this.panelPos1, 0, 0);
            this.tableLayoutPanelPos1.Controls.Add(this.panelPos2, 0, 1);
            this.tableLayoutPanelPos1.Location = new System.Drawing.Point(15, 15);
            this.tableLayoutPanelPos1.Name = "tableLayoutPanelPos1";
            this.tableLayoutPanelPos1.RowCount = 2;
            this.tableLayoutPanelPos1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPos1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPos1.Size = new System.Drawing.Size(505, 211);
            this.tableLayoutPanelPos1.TabIndex = 14;
            // 
            // panelPos1
            // 
            this.panelPos1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPos1.BorderColor = System.Drawing.Color.Empty;
            this.panelPos1.BorderVisible = true;
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Controls.Add(this.panelPos5);
            this.panelPos1.Controls.Add(this.panelPos4);
            this.panelPos1.Controls.Add(this.logo);
            this.panelPos1.Location = new System.Drawing.Point(3, 3);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(499, 170);
            this.panelPos1.TabIndex = 0;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 20.5F);
            this.labelPos1.ForeColor = System.Drawing.Color.Red;
            this.labelPos1.Location = new System.Drawing.Point(389, 19);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(110, 28);
            this.labelPos1.TabIndex = 23;
            this.labelPos1.Text = "Beta版:";
            this.labelPos1.Visible = false;
            // 
            // panelPos5
            // 
            this.panelPos5.BackColor = System.Drawing.Color.White;
            this.panelPos5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelPos5.BorderColor = System.Drawing.Color.Empty;
            this.panelPos5.BorderVisible = true;
            this.panelPos5.Controls.Add(this.pictureBoxPos2);
            this.panelPos5.Controls.Add(this.PassWord);
            this.panelPos5.Location = new System.Drawing.Point(145, 121);
            this.panelPos5.Name = "panelPos5";
            this.panelPos5.Size = new System.Drawing.Size(220, 42);
            this.panelPos5.TabIndex = 25;
            // 
            // pictureBoxPos2
            // 
            this.pictureBoxPos2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPos2.Image")));
            this.pictureBoxPos2.Location = new System.Drawing.Point(-1, 3);
            this.pictureBoxPos2.Name = "pictureBoxPos2";
            this.pictureBoxPos2.Size = new System.Drawing.Size(44, 38);
            this.pictureBoxPos2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPos2.TabIndex = 25;
            this.pictureBoxPos2.TabStop = false;
            // 
            // PassWord
            // 
            this.PassWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.PassWord.BackColor = System.Drawing.Color.White;
            this.PassWord.BorderColor = System.Drawing.Color.White;
            this.PassWord.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PassWord.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.PassWord.ForeColor = System.Drawing.Color.Black;
            this.PassWord.Location = new System.Drawing.Point(49, 7);
            this.PassWord.MaxLength = 10;
            this.PassWord.Name = "PassWord";
            this.PassWord.PasswordChar = '*';
            this.PassWord.Size = new System.Drawing.Size(172, 31);
            this.PassWord.TabIndex = 22;
            this.PassWord.WaterMarkText = "";
            this.PassWord.WaterMarkTextColor = System.Drawing.Color.White;
            this.PassWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PassWord_KeyDown);
            // 
            // panelPos4
            // 
            this.panelPos4.BackColor = System.Drawing.Color.White;
            this.panelPos4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelPos4.BorderColor = System.Drawing.Color.Empty;
            this.panelPos4.BorderVisible = true;
            this.panelPos4.Controls.Add(this.UserName);
            this.panelPos4.Controls.Add(this.pictureBoxPos1);
            this.panelPos4.Location = new System.Drawing.Point(145, 68);
            this.panelPos4.Name = "panelPos4";
            this.panelPos4.Size = new System.Drawing.Size(220, 47);
            this.panelPos4.TabIndex = 24;
            // 
            // UserName
            // 
            this.UserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.UserName.BorderColor = System.Drawing.Color.White;
            this.UserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.UserName.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.UserName.ForeColor = System.Drawing.Color.Black;
            this.UserName.Location = new System.Drawing.Point(49, 10);
            this.UserName.MaxLength = 66;
            this.UserName.Name = "UserName";
            this.UserName.Size = new System.Drawing.Size(172, 31);
            this.UserName.TabIndex = 25;
            this.UserName.WaterMarkText = "";
            this.UserName.WaterMarkTextColor = System.Drawing.Color.White;
            this.UserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserName_KeyDown);
            // 
            // pictureBoxPos1
            // 
            this.pictureBoxPos1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPos1.Image")));
            this.pictureBoxPos1.Location = new System.Drawing.Point(0, 6);
            this.pictureBoxPos1.Name = "pictureBoxPos1";
            this.pictureBoxPos1.Size = new System.Drawing.Size(43, 38);
            this.pictureBoxPos1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPos1.TabIndex = 24;
            this.pictureBoxPos1.TabStop = false;
            // 
            // logo
            // 
            this.logo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.logo.Image = global::Calmebex.PosUI.Properties.Resources.logo_l;
            this.logo.Location = new System.Drawing.Point(145, 15);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(242, 31);
            this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logo.TabIndex = 22;
            this.logo.TabStop = false;
            // 
            // panelPos2
            // 
            this.panelPos2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPos2.BorderColor = System.Drawing.Color.Empty;
            this.panelPos2.BorderVisible = true;
            this.panelPos2.Controls.Add(this.checkBoxPos1);
            this.panelPos2.Location = new System.Drawing.Point(3, 179);
            this.panelPos2.Name = "panelPos2";
            this.panelPos2.Size = new System.Drawing.Size(499, 29);
            this.panelPos2.TabIndex = 23;
            // 
            // checkBoxPos1
            // 
            this.checkBoxPos1.AutoSize = true;
            this.checkBoxPos1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxPos1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxPos1.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPos1.Location = new System.Drawing.Point(170, 5);
            this.checkBoxPos1.Name = "checkBoxPos1";
            this.checkBoxPos1.Size = new System.Drawing.Size(105, 16);
            this.checkBoxPos1.TabIndex = 16;
            this.checkBoxPos1.Text = "系统管理员<F2>";
            this.checkBoxPos1.UseVisualStyleBackColor = true;
            this.checkBoxPos1.CheckedChanged += new System.EventHandler(this.checkBoxPos1_CheckedChanged);
            // 
            // paneluser
            // 
            this.paneluser.BorderColor = System.Drawing.Color.Empty;
            this.paneluser.BorderVisible = true;
            this.paneluser.Controls.Add(this.btnClose);
            this.paneluser.Controls.Add(this.btnPosDown);
            this.paneluser.Controls.Add(this.btnLogin);
            this.paneluser.Location = new System.Drawing.Point(35, 229);
            this.paneluser.Name = "paneluser";
            this.paneluser.Size = new System.Drawing.Size(469, 120);
            this.paneluser.TabIndex = 9;
            // 
            // btnClose
            // 
            this.btnClose.AutoBackGroungIamge = false;
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnClose.Location = new System.Drawing.Point(241, 42);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(107, 32);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "退    出";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPosDown
            // 
            this.btnPosDown.AutoBackGroungIamge = false;
            this.btnPosDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btnPosDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPosDown.FlatAppearance.BorderSize = 0;
            this.btnPosDown.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnPosDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPosDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPosDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPosDown.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPosDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnPosDown.Location = new System.Drawing.Point(127, 42);
            this.btnPosDown.Name = "btnPosDown";
            this.btnPosDown.Size = new System.Drawing.Size(110, 32);
            this.btnPosDown.TabIndex = 8;
            this.btnPosDown.Text = "数据下载<F3>";
            this.btnPosDown.UseVisualStyleBackColor = false;
            this.btnPosDown.Click += new System.EventHandler(this.btnPosDown_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.AutoBackGroungIamge = false;
            this.btnLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(153)))), ((int)(((byte)(229)))));
            this.btnLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnLogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.Location = new System.Drawing.Point(127, 4);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(221, 32);
            this.btnLogin.TabIndex = 9;
            this.btnLogin.Text = "登    录";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // panelmaster
            // 
            this.panelmaster.BorderColor = System.Drawing.Color.Empty;
            this.panelmaster.BorderVisible = true;
            this.panelmaster.Controls.Add(this.btnModifyPasw);
            this.panelmaster.Controls.Add(this.buttonPos1);
            this.panelmaster.Controls.Add(this.btnmasterlogin);
            this.panelmaster.Location = new System.Drawing.Point(35, 229);
            this.panelmaster.Name = "panelmaster";
            this.panelmaster.Size = new System.Drawing.Size(469, 124);
            this.panelmaster.TabIndex = 13;
            this.panelmaster.Visible = false;
            // 
            // btnModifyPasw
            // 
            this.btnModifyPasw.AutoBackGroungIamge = false;
            this.btnModifyPasw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btnModifyPasw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnModifyPasw.FlatAppearance.BorderSize = 0;
            this.btnModifyPasw.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnModifyPasw.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModifyPasw.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModifyPasw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifyPasw.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnModifyPasw.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnModifyPasw.Location = new System.Drawing.Point(127, 42);
            this.btnModifyPasw.Name = "btnModifyPasw";
            this.btnModifyPasw.Size = new System.Drawing.Size(110, 32);
            this.btnModifyPasw.TabIndex = 18;
            this.btnModifyPasw.Text = "修改密码<F4>";
            this.btnModifyPasw.UseVisualStyleBackColor = false;
            this.btnModifyPasw.Click += new System.EventHandler(this.btnModifyPasw_Click);
            // 
            // buttonPos1
            // 
            this.buttonPos1.AutoBackGroungIamge = false;
            this.buttonPos1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.buttonPos1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPos1.FlatAppearance.BorderSize = 0;
            this.buttonPos1.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonPos1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonPos1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonPos1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPos1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonPos1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.buttonPos1.Location = new System.Drawing.Point(241, 42);
            this.buttonPos1.Name = "buttonPos1";
            this.buttonPos1.Size = new System.Drawing.Size(107, 32);
            this.buttonPos1.TabIndex = 11;
            this.buttonPos1.Text = "退    出";
            this.buttonPos1.UseVisualStyleBackColor = false;
            this.buttonPos1.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnmasterlogin
            // 
            this.btnmasterlogin.AutoBackGroungIamge = false;
            this.btnmasterlogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(153)))), ((int)(((byte)(229)))));
            this.btnmasterlogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnmasterlogin.FlatAppearance.BorderSize = 0;
            this.btnmasterlogin.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnmasterlogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnmasterlogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnmasterlogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnmasterlogin.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnmasterlogin.ForeColor = System.Drawing.Color.White;
            this.btnmasterlogin.Location = new System.Drawing.Point(127, 4);
            this.btnmasterlogin.Name = "btnmasterlogin";
            this.btnmasterlogin.Size = new System.Drawing.Size(221, 32);
            this.btnmasterlogin.TabIndex = 9;
            this.btnmasterlogin.Text = "登    录";
            this.btnmasterlogin.UseVisualStyleBackColor = false;
            this.btnmasterlogin.Click += new System.EventHandler(this.btnmasterlogin_Click);
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(798, 568);
            this.Name = "Login";
            this.Text = "Login";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.Login_Activated);
            this.Load += new System.EventHandler(this.Login_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanelPos1.ResumeLayout(false);
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.panelPos5.ResumeLayout(false);
            this.panelPos5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos2)).EndInit();
            this.panelPos4.ResumeLayout(false);
            this.panelPos4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            this.panelPos2.ResumeLayout(false);
            this.panelPos2.PerformLayout();
            this.paneluser.ResumeLayout(false);
            this.panelmaster.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private delegate void ShowAscForm(System.Windows.Forms.Form form);

    }
}
