namespace PosControls
{
  partial class ButtonList
  {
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

      #region 组件设计器生成的代码

      /// <summary>
      /// 设计器支持所需的方法 - 不要
      /// 使用代码编辑器修改此方法的内容。
      /// </summary>
      private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonList));
          this.btnAccount = new System.Windows.Forms.Button();
          this.btngwl = new System.Windows.Forms.Button();
          this.btnyhq = new System.Windows.Forms.Button();
          this.btnJFPay = new System.Windows.Forms.Button();
          this.btnMore = new System.Windows.Forms.Button();
          this.btnCzk = new System.Windows.Forms.Button();
          this.btnZfb = new System.Windows.Forms.Button();
          this.btnWeChart = new System.Windows.Forms.Button();
          this.btnBankCard = new System.Windows.Forms.Button();
          this.btnCash = new System.Windows.Forms.Button();
          this.btnCustomPay2 = new System.Windows.Forms.Button();
          this.btnCustomPay1 = new System.Windows.Forms.Button();
          this.SuspendLayout();
          // 
          // btnAccount
          // 
          this.btnAccount.AccessibleName = "1";
          this.btnAccount.BackColor = System.Drawing.Color.Transparent;
          this.btnAccount.BackgroundImage = global::ZalneVio.Controls.Images.button_b3b3b3;
          this.btnAccount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnAccount.FlatAppearance.BorderSize = 0;
          this.btnAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnAccount.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnAccount.ForeColor = System.Drawing.SystemColors.Control;
          this.btnAccount.Location = new System.Drawing.Point(0, 0);
          this.btnAccount.Name = "btnAccount";
          this.btnAccount.Size = new System.Drawing.Size(120, 60);
          this.btnAccount.TabIndex = 12;
          this.btnAccount.Tag = "2";
          this.btnAccount.Text = "多账户";
          this.btnAccount.UseVisualStyleBackColor = false;
          // 
          // btngwl
          // 
          this.btngwl.AccessibleName = "2";
          this.btngwl.BackColor = System.Drawing.Color.Transparent;
          this.btngwl.BackgroundImage = global::ZalneVio.Controls.Images.button_b3b3b3;
          this.btngwl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btngwl.FlatAppearance.BorderSize = 0;
          this.btngwl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btngwl.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btngwl.ForeColor = System.Drawing.SystemColors.Control;
          this.btngwl.Location = new System.Drawing.Point(0, 180);
          this.btngwl.Name = "btngwl";
          this.btngwl.Size = new System.Drawing.Size(120, 60);
          this.btngwl.TabIndex = 11;
          this.btngwl.Tag = "2";
          this.btngwl.Text = "挂往来";
          this.btngwl.UseVisualStyleBackColor = false;
          // 
          // btnyhq
          // 
          this.btnyhq.AccessibleName = "1";
          this.btnyhq.BackColor = System.Drawing.Color.Transparent;
          this.btnyhq.BackgroundImage = global::ZalneVio.Controls.Images.button_f2838f;
          this.btnyhq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnyhq.FlatAppearance.BorderSize = 0;
          this.btnyhq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnyhq.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnyhq.ForeColor = System.Drawing.SystemColors.Control;
          this.btnyhq.Image = global::ZalneVio.Controls.Images.case_icon_coupon;
          this.btnyhq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btnyhq.Location = new System.Drawing.Point(120, 120);
          this.btnyhq.Name = "btnyhq";
          this.btnyhq.Size = new System.Drawing.Size(120, 60);
          this.btnyhq.TabIndex = 9;
          this.btnyhq.Tag = "2";
          this.btnyhq.Text = "优惠券";
          this.btnyhq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btnyhq.UseVisualStyleBackColor = false;
          // 
          // btnJFPay
          // 
          this.btnJFPay.AccessibleName = "0";
          this.btnJFPay.BackColor = System.Drawing.Color.Transparent;
          this.btnJFPay.BackgroundImage = global::ZalneVio.Controls.Images.button_b3b3b3;
          this.btnJFPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnJFPay.FlatAppearance.BorderSize = 0;
          this.btnJFPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnJFPay.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnJFPay.ForeColor = System.Drawing.SystemColors.Control;
          this.btnJFPay.Location = new System.Drawing.Point(120, 0);
          this.btnJFPay.Name = "btnJFPay";
          this.btnJFPay.Size = new System.Drawing.Size(120, 60);
          this.btnJFPay.TabIndex = 7;
          this.btnJFPay.Tag = "2";
          this.btnJFPay.Text = "积分";
          this.btnJFPay.UseVisualStyleBackColor = false;
          // 
          // btnMore
          // 
          this.btnMore.AccessibleName = "2";
          this.btnMore.BackColor = System.Drawing.Color.Transparent;
          this.btnMore.BackgroundImage = global::ZalneVio.Controls.Images.button_b3b3b3;
          this.btnMore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnMore.FlatAppearance.BorderSize = 0;
          this.btnMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnMore.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnMore.ForeColor = System.Drawing.SystemColors.Control;
          this.btnMore.Image = global::ZalneVio.Controls.Images.case_icon_casrd;
          this.btnMore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btnMore.Location = new System.Drawing.Point(120, 180);
          this.btnMore.Name = "btnMore";
          this.btnMore.Size = new System.Drawing.Size(120, 60);
          this.btnMore.TabIndex = 5;
          this.btnMore.Tag = "1";
          this.btnMore.Text = "更多";
          this.btnMore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btnMore.UseVisualStyleBackColor = false;
          // 
          // btnCzk
          // 
          this.btnCzk.AccessibleName = "2";
          this.btnCzk.BackColor = System.Drawing.Color.Transparent;
          this.btnCzk.BackgroundImage = global::ZalneVio.Controls.Images.button_df9822;
          this.btnCzk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnCzk.FlatAppearance.BorderSize = 0;
          this.btnCzk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnCzk.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnCzk.ForeColor = System.Drawing.SystemColors.Control;
          this.btnCzk.Image = global::ZalneVio.Controls.Images.case_icon_moeny;
          this.btnCzk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btnCzk.Location = new System.Drawing.Point(0, 120);
          this.btnCzk.Name = "btnCzk";
          this.btnCzk.Size = new System.Drawing.Size(120, 60);
          this.btnCzk.TabIndex = 4;
          this.btnCzk.Tag = "0";
          this.btnCzk.Text = "储值卡";
          this.btnCzk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btnCzk.UseVisualStyleBackColor = false;
          // 
          // btnZfb
          // 
          this.btnZfb.AccessibleName = "1";
          this.btnZfb.BackColor = System.Drawing.Color.Transparent;
          this.btnZfb.BackgroundImage = global::ZalneVio.Controls.Images.button_4a9ce0;
          this.btnZfb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnZfb.FlatAppearance.BorderSize = 0;
          this.btnZfb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnZfb.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnZfb.ForeColor = System.Drawing.SystemColors.Control;
          this.btnZfb.Image = global::ZalneVio.Controls.Images.case_icon_zhifubao;
          this.btnZfb.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btnZfb.Location = new System.Drawing.Point(120, 60);
          this.btnZfb.Name = "btnZfb";
          this.btnZfb.Size = new System.Drawing.Size(120, 60);
          this.btnZfb.TabIndex = 3;
          this.btnZfb.Tag = "1";
          this.btnZfb.Text = "支付宝";
          this.btnZfb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btnZfb.UseVisualStyleBackColor = false;
          // 
          // btnWeChart
          // 
          this.btnWeChart.AccessibleName = "1";
          this.btnWeChart.BackColor = System.Drawing.Color.Transparent;
          this.btnWeChart.BackgroundImage = global::ZalneVio.Controls.Images.button_5abc20;
          this.btnWeChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnWeChart.FlatAppearance.BorderSize = 0;
          this.btnWeChart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnWeChart.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnWeChart.ForeColor = System.Drawing.SystemColors.Control;
          this.btnWeChart.Image = global::ZalneVio.Controls.Images.case_icon_weichat;
          this.btnWeChart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btnWeChart.Location = new System.Drawing.Point(0, 60);
          this.btnWeChart.Name = "btnWeChart";
          this.btnWeChart.Size = new System.Drawing.Size(120, 60);
          this.btnWeChart.TabIndex = 1;
          this.btnWeChart.Tag = "0";
          this.btnWeChart.Text = "微信";
          this.btnWeChart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btnWeChart.UseVisualStyleBackColor = false;
          // 
          // btnBankCard
          // 
          this.btnBankCard.AccessibleName = "0";
          this.btnBankCard.BackColor = System.Drawing.Color.Transparent;
          this.btnBankCard.BackgroundImage = global::ZalneVio.Controls.Images.button_30c8d1;
          this.btnBankCard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnBankCard.FlatAppearance.BorderSize = 0;
          this.btnBankCard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnBankCard.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnBankCard.ForeColor = System.Drawing.SystemColors.Control;
          this.btnBankCard.Image = ((System.Drawing.Image)(resources.GetObject("btnBankCard.Image")));
          this.btnBankCard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btnBankCard.Location = new System.Drawing.Point(120, 0);
          this.btnBankCard.Name = "btnBankCard";
          this.btnBankCard.Size = new System.Drawing.Size(120, 60);
          this.btnBankCard.TabIndex = 1;
          this.btnBankCard.Tag = "1";
          this.btnBankCard.Text = "易支付";
          this.btnBankCard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btnBankCard.UseVisualStyleBackColor = false;
          // 
          // btnCash
          // 
          this.btnCash.AccessibleName = "0";
          this.btnCash.BackColor = System.Drawing.Color.Transparent;
          this.btnCash.BackgroundImage = global::ZalneVio.Controls.Images.button_f2838f;
          this.btnCash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnCash.FlatAppearance.BorderSize = 0;
          this.btnCash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnCash.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnCash.ForeColor = System.Drawing.SystemColors.Control;
          this.btnCash.Image = global::ZalneVio.Controls.Images.case_icon_money;
          this.btnCash.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btnCash.Location = new System.Drawing.Point(0, 0);
          this.btnCash.Name = "btnCash";
          this.btnCash.Size = new System.Drawing.Size(120, 60);
          this.btnCash.TabIndex = 0;
          this.btnCash.Tag = "0";
          this.btnCash.Text = "现金";
          this.btnCash.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btnCash.UseVisualStyleBackColor = false;
          // 
          // btnCustomPay2
          // 
          this.btnCustomPay2.AccessibleName = "2";
          this.btnCustomPay2.BackColor = System.Drawing.Color.Transparent;
          this.btnCustomPay2.BackgroundImage = global::ZalneVio.Controls.Images.button_b3b3b3;
          this.btnCustomPay2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnCustomPay2.FlatAppearance.BorderSize = 0;
          this.btnCustomPay2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnCustomPay2.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnCustomPay2.ForeColor = System.Drawing.SystemColors.Control;
          this.btnCustomPay2.Image = global::ZalneVio.Controls.Images.case_icon_casrd;
          this.btnCustomPay2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btnCustomPay2.Location = new System.Drawing.Point(120, 60);
          this.btnCustomPay2.Name = "btnCustomPay2";
          this.btnCustomPay2.Size = new System.Drawing.Size(120, 60);
          this.btnCustomPay2.TabIndex = 13;
          this.btnCustomPay2.Tag = "1";
          this.btnCustomPay2.Text = "一卡通";
          this.btnCustomPay2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btnCustomPay2.UseVisualStyleBackColor = false;
          // 
          // btnCustomPay1
          // 
          this.btnCustomPay1.AccessibleName = "2";
          this.btnCustomPay1.BackColor = System.Drawing.Color.Transparent;
          this.btnCustomPay1.BackgroundImage = global::ZalneVio.Controls.Images.button_b3b3b3;
          this.btnCustomPay1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.btnCustomPay1.FlatAppearance.BorderSize = 0;
          this.btnCustomPay1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btnCustomPay1.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
          this.btnCustomPay1.ForeColor = System.Drawing.SystemColors.Control;
          this.btnCustomPay1.Image = global::ZalneVio.Controls.Images.case_icon_casrd;
          this.btnCustomPay1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btnCustomPay1.Location = new System.Drawing.Point(0, 60);
          this.btnCustomPay1.Name = "btnCustomPay1";
          this.btnCustomPay1.Size = new System.Drawing.Size(120, 60);
          this.btnCustomPay1.TabIndex = 14;
          this.btnCustomPay1.Tag = "1";
          this.btnCustomPay1.Text = "校园卡";
          this.btnCustomPay1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btnCustomPay1.UseVisualStyleBackColor = false;
          // 
          // ButtonList
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackColor = System.Drawing.Color.Transparent;
          this.Controls.Add(this.btnCustomPay1);
          this.Controls.Add(this.btnCustomPay2);
          this.Controls.Add(this.btnAccount);
          this.Controls.Add(this.btngwl);
          this.Controls.Add(this.btnyhq);
          this.Controls.Add(this.btnJFPay);
          this.Controls.Add(this.btnMore);
          this.Controls.Add(this.btnCzk);
          this.Controls.Add(this.btnZfb);
          this.Controls.Add(this.btnWeChart);
          this.Controls.Add(this.btnBankCard);
          this.Controls.Add(this.btnCash);
          this.Name = "ButtonList";
          this.Size = new System.Drawing.Size(240, 240);
          this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.Button btnCash;
      private System.Windows.Forms.Button btnBankCard;
      private System.Windows.Forms.Button btnZfb;
      private System.Windows.Forms.Button btnWeChart;
      private System.Windows.Forms.Button btnMore;
      private System.Windows.Forms.Button btnCzk;
      private System.Windows.Forms.Button btnJFPay;
      private System.Windows.Forms.Button btnyhq;
      private System.Windows.Forms.Button btngwl;
      private System.Windows.Forms.Button btnAccount;
      private System.Windows.Forms.Button btnCustomPay2;
      private System.Windows.Forms.Button btnCustomPay1;
  }
}
