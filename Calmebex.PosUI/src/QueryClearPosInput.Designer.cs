using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using ZalneVio.Controls;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.UIHelper;
using Calmebex.Peripheral;

namespace Calmebex.PosUI
{
    partial class QueryClearPosInput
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
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.txtEmployee = new ZalneVio.Controls.TextBoxPos();
            this.txtUserCode = new ZalneVio.Controls.TextBoxPos();
            this.lblEID = new ZalneVio.Controls.LabelPos();
            this.lblEmployee = new ZalneVio.Controls.LabelPos();
            this.lblDate = new ZalneVio.Controls.LabelPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.btnEnter = new ZalneVio.Controls.ButtonPos();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Font = new System.Drawing.Font("宋体", 17F);
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndTime.Location = new System.Drawing.Point(313, 118);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(141, 33);
            this.dtpEndTime.TabIndex = 9;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos1.Location = new System.Drawing.Point(281, 122);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(33, 23);
            this.labelPos1.TabIndex = 8;
            this.labelPos1.Text = "至";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "";
            this.dtpStartTime.Font = new System.Drawing.Font("宋体", 17F);
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartTime.Location = new System.Drawing.Point(133, 118);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(143, 33);
            this.dtpStartTime.TabIndex = 7;
            // 
            // txtEmployee
            // 
            this.txtEmployee.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtEmployee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmployee.Font = new System.Drawing.Font("宋体", 17F);
            this.txtEmployee.Location = new System.Drawing.Point(132, 78);
            this.txtEmployee.Name = "txtEmployee";
            this.txtEmployee.Size = new System.Drawing.Size(322, 33);
            this.txtEmployee.TabIndex = 6;
            this.txtEmployee.WaterMarkText = null;
            this.txtEmployee.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // txtUserCode
            // 
            this.txtUserCode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtUserCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUserCode.Font = new System.Drawing.Font("宋体", 17F);
            this.txtUserCode.Location = new System.Drawing.Point(132, 38);
            this.txtUserCode.Name = "txtUserCode";
            this.txtUserCode.Size = new System.Drawing.Size(322, 33);
            this.txtUserCode.TabIndex = 5;
            this.txtUserCode.WaterMarkText = null;
            this.txtUserCode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // lblEID
            // 
            this.lblEID.AutoSize = true;
            this.lblEID.BackColor = System.Drawing.Color.Transparent;
            this.lblEID.Font = new System.Drawing.Font("宋体", 17F);
            this.lblEID.Location = new System.Drawing.Point(18, 43);
            this.lblEID.Name = "lblEID";
            this.lblEID.Size = new System.Drawing.Size(125, 23);
            this.lblEID.TabIndex = 2;
            this.lblEID.Text = "职员编号：";
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.BackColor = System.Drawing.Color.Transparent;
            this.lblEmployee.Font = new System.Drawing.Font("宋体", 17F);
            this.lblEmployee.Location = new System.Drawing.Point(16, 82);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(127, 23);
            this.lblEmployee.TabIndex = 3;
            this.lblEmployee.Text = "职    员：";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Font = new System.Drawing.Font("宋体", 17F);
            this.lblDate.Location = new System.Drawing.Point(18, 121);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(125, 23);
            this.lblDate.TabIndex = 4;
            this.lblDate.Text = "查询时间：";
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = false;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 18F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.Location = new System.Drawing.Point(105, 173);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(135, 45);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.AutoBackGroungIamge = false;
            this.btnEnter.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnter.Font = new System.Drawing.Font("宋体", 18F);
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnEnter.Location = new System.Drawing.Point(258, 173);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(150, 45);
            this.btnEnter.TabIndex = 1;
            this.btnEnter.Text = "确  定";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(205, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 25);
            this.label1.TabIndex = 10;
            this.label1.Text = "交班查询";
            // 
            // QueryClearPosInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 227);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtUserCode);
            this.Controls.Add(this.dtpEndTime);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.dtpStartTime);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.txtEmployee);
            this.Controls.Add(this.lblEID);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblEmployee);
            this.Name = "QueryClearPosInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交班单查询";
            this.Load += new System.EventHandler(this.QueryClearPosInput_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LabelPos lblEID;
        private LabelPos lblEmployee;
        private LabelPos lblDate;
        private ButtonPos btnEnter;
        private LabelPos labelPos1;
        private ButtonPos btnCancel;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private TextBoxPos txtEmployee;
        private TextBoxPos txtUserCode;
        private Label label1;
    }
}
