/*
 * Shows payment-method buttons on a 240×240 grid of 120×60 cells, one of two pages at a time. The
 * constructor wires btnMore's page toggle first, and Init then hooks every child button. Each
 * click is forwarded through the ChildClick event, and each press swaps the button to a darker
 * background until release. The press and release handlers pick images by button text, and
 * btnMore_Click switches btnMore's text between "更多" and "返回", so appearance follows Text as well
 * as the isShowMore flag.
 */
using ZalneVio.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosBLL;

namespace PosControls
{
    public partial class ButtonList : UserControl
    {
        /// <summary>
        /// True while the second page (multi-account, points and the two custom payment buttons) is
        /// visible; btnMore_Click reads and flips it.
        /// </summary>
        private bool isShowMore = false;
        private int childWidth = 120;
        /// <summary>
        /// Nothing here assigns this, so the designer's Dispose skips its branch and only calls
        /// base.Dispose.
        /// </summary>
        private IContainer components = null;
        public ButtonList()
        {
            InitializeComponent();
            // This is subscribed before Init adds c_Click, so on a btnMore click the page toggle
            // runs first and ChildClick subscribers already see the new Text.
            this.btnMore.Click += new EventHandler(this.btnMore_Click);
            this.SizeChanged += new EventHandler(ButtonList_SizeChanged);
            Init();
        }
        void Init()
        {
            // Init runs from the constructor, so the event is still null here; the empty
            // _childClick gives c_Click a target, and handlers added later join it.
            if (ChildClick == null)
            {
                ChildClick = new ChildClickHandler(this._childClick);
            }
            // Controls holds all twelve designer buttons, btnMore included, so each one raises
            // ChildClick and gets the press/release image swap.
            foreach (Control c in Controls)
            {
                c.Click += new EventHandler(c_Click);
                c.MouseDown += new MouseEventHandler(c_MouseDown);
                c.MouseUp += new MouseEventHandler(c_MouseUp);
            }
            // With the designer width of 240, this gives 120, one column.
            childWidth = this.Width/2;
            btnJFPay.Visible = false;
            btnAccount.Visible = false;
            btnCustomPay1.Visible = false;
            btnCustomPay2.Visible = false;
          isShowMore = false;
          // Custom payment buttons take their captions from PosConfigInfo; the image handlers
          // match on Text, so these buttons hit the default case and keep their background when
          // pressed.
          btnCustomPay1.Text = PosConfigInfo.CustomPayName1;
          btnCustomPay2.Text = PosConfigInfo.CustomPayName2;
        }
        /// <summary>
        /// Restores the normal background by trimmed caption; a caption with no case changes
        /// nothing.
        /// </summary>
        void c_MouseUp(object sender, MouseEventArgs e)
        {
            switch ((sender as Button).Text.Trim())
            {
                case "现金":
                    (sender as Button).BackgroundImage = Images.button_f2838f;
                    break;
                case "银行卡":
                    (sender as Button).BackgroundImage = Images.button_30c8d1;
                    break;
                case "微信":
                    (sender as Button).BackgroundImage = Images.button_5abc20;
                    break;
                case "支付宝":
                    (sender as Button).BackgroundImage = Images.button_4a9ce0;
                    break;
                case "储值卡":
                    (sender as Button).BackgroundImage = Images.button_df9822;
                    break;
                case "更多":
                    (sender as Button).BackgroundImage = Images.button_b3b3b3;
                    break;
                case "返回":
                    (sender as Button).BackgroundImage = Images.button_b3b3b3;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Matches the caption as is; "更多" and "返回" both cover btnMore, whichever page is shown.
        /// </summary>
        void c_MouseDown(object sender, MouseEventArgs e)
        {
            switch ((sender as Button).Text)
            {
                case "现金":
                    (sender as Button).BackgroundImage = Images.button_f25265;
                    break;
                case "银行卡":
                    (sender as Button).BackgroundImage = Images.button_10b5c2;
                    break;
                case "微信":
                    (sender as Button).BackgroundImage = Images.button_3fa405;
                    break;
                case "支付宝":
                    (sender as Button).BackgroundImage = Images.button_1d85e0;
                    break;
                case "储值卡":
                    (sender as Button).BackgroundImage = Images.button_ca800a;
                    break;
                case "更多":
                    (sender as Button).BackgroundImage = Images.button_808080;
                    break;
                case "返回":
                    (sender as Button).BackgroundImage = Images.button_808080;
                    break;
                default:
                    break;
            }
        }
        void ButtonList_SizeChanged(object sender, EventArgs e)
        {
        }
        void _childClick(object sender, EventArgs e)//委托为空处理
        {
        }
        void c_Click(object sender, EventArgs e)
        {
            if (ChildClick != null) ChildClick(sender,e);
        }
        /// <summary>
        /// Going forward, btnMore moves to btnCzk's cell (0,120) next to the revealed buttons.
        /// Going back, it returns to (120, 60+120) = (120,180), its designer cell. SizeChanged is
        /// detached for the swap and reattached at the end.
        /// </summary>
        void btnMore_Click(object sender, EventArgs e)//多功能按钮的点击处理函数
        {
            this.SizeChanged -= new EventHandler(ButtonList_SizeChanged);
            if (!isShowMore)
            {
                btnAccount.Visible = true;
                btnJFPay.Visible = true;
                btnCustomPay2.Visible = true;
                btnCustomPay1.Visible = true;
                btnyhq.Visible = false;
                btngwl.Visible = false;
                btnCash.Visible = false;
                btnBankCard.Visible = false;
                btnWeChart.Visible = false;
                btnZfb.Visible = false;
                btnCzk.Visible = false;
                btnMore.Location = new Point(btnCzk.Location.X, btnCzk.Location.Y);
                btnMore.Image = Images.back;
                btnMore.Text = "返回";
                isShowMore = true;
            }
            else
            {
                btnJFPay.Visible = false;
                btnAccount.Visible = false;
                btnCustomPay2.Visible = false;
                btnCustomPay1.Visible = false;
                btnCash.Visible = true;
                btnBankCard.Visible = true;
                btnWeChart.Visible = true;
                btnZfb.Visible = true;
                btnCzk.Visible = true;
                btngwl.Visible = true;
                btnyhq.Visible = true;
                btnMore.Location = new Point(btnBankCard.Location.X, btnZfb.Location.Y + 120);
                btnMore.Text = "更多";
                btnMore.Image = Images.case_icon_casrd;
                isShowMore = false;
            }
            this.SizeChanged += new EventHandler(ButtonList_SizeChanged);
        }
      /// <summary>
      /// Same signature as EventHandler; sender is the clicked child Button.
      /// </summary>
      public delegate void ChildClickHandler(object sender, EventArgs e);//定义事件委托
      public event ChildClickHandler ChildClick;//定义事件
    }
}
