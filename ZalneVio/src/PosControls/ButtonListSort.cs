/*
 * Shows payment types from a DataTable as a two-column grid of 120×60 buttons and pages through
 * them. The DataTable constructor stores the table in paystype and calls Init, which lays out the
 * first page and turns the eighth button into "更多". btnMore_Click serves both "更多" and "返回": it
 * clears Controls and builds the next page or the first page again from paystype. After every
 * layout, each button whose text is neither "更多" nor "返回" is wired to c_Click, which raises
 * ChildClick with the clicked button as sender.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PosControls
{
    public partial class ButtonListSort : UserControl
    {

        private bool isShowMore = false;
        /// <summary>
        /// Must have the FullName and UserCode columns that CreateButton reads; btnMore_Click reads
        /// this field again on each page change, so whatever table it holds then is the one laid
        /// out.
        /// </summary>
        public DataTable paystype = new DataTable();
        private int childWidth = 120;

        public delegate void ChildClickHandler(object sender, EventArgs e);
        /// <summary>
        /// The sender is the clicked Button, whose Name holds the row's UserCode and whose Text
        /// holds its FullName.
        /// </summary>
        public event ChildClickHandler ChildClick;

        /// <summary>
        /// Builds an empty control, because Init runs only from the DataTable constructor.
        /// </summary>
        public ButtonListSort()
        {
            InitializeComponent();
        }

        public ButtonListSort(DataTable dt)
        {
            InitializeComponent();

            paystype = dt;
            Init();
        }

        private void Init()
        {
            childWidth = this.Width / 2;
            int x = 0;
            int y = 0;

            // Rows are counted from 1: odd i goes to x = 0 and even i to x = 120, and y grows by
            // 60 after each even i, so rows 1–2 sit at y = 0, rows 3–4 at y = 60 and row 8 at
            // (120, 180).
            int i = 1;
            Button btnChild;
            foreach (DataRow dr in paystype.Rows)
            {
                if (i % 2 == 1)
                {
                    x = 0;
                }
                else
                {
                    x = 120;
                }
                btnChild = CreateButton(dr);
                btnChild.Location = new Point(x, y);

                // The last slot of the fourth line becomes the paging button; the row it replaces
                // is shown first on the next page, because btnMore_Click starts at row 8 when Tag
                // is empty.
                if (i == 8)
                {
                    btnChild.Text = "更多";
                    btnChild.Name = "btnMore";
                    btnChild.BackgroundImage = ZalneVio.Controls.Images.button_b3b3b3;
                    btnChild.Image = ZalneVio.Controls.Images.case_icon_casrd;
                    btnChild.Click += new EventHandler(btnMore_Click);
                }
                this.Controls.Add(btnChild);
                if (i % 2 != 1)
                {
                    y += 60;
                }
                i++;
            }
            // Init runs inside the constructor, so no outside handler can be attached yet and this
            // installs the empty _childClick; handlers added later with += are combined with it.
            if (ChildClick == null)
            {
                ChildClick = new ButtonListSort.ChildClickHandler(_childClick);
            }
            // Paging buttons are recognised by Text, so any button showing "更多" or "返回" keeps only
            // its paging handler and never raises ChildClick.
            foreach (Control c in this.Controls)
            {
                if (c.Text!="更多"&&c.Text!="返回")
                c.Click += new EventHandler(c_Click);
            }
        }

        private void _childClick(object sender, EventArgs e)
        { }

        void c_Click(object sender, EventArgs e)
        {
            if (ChildClick != null) ChildClick(sender, e);
        }


        /// <summary>
        /// Removes every current button. A "更多" sender then lays out the page that starts at its
        /// Tag row, and a "返回" sender rebuilds the first page as Init does. A sender with any other
        /// text leaves the control empty.
        /// </summary>
        void btnMore_Click(object sender, EventArgs e)
        {
            int x = 0;
            int y = 0;

            int i = 1;
            Button btnChild = sender as Button;
            this.Controls.Clear();
            Button btnMore, btnBack;
            if (btnChild.Text == "更多")
            {
                // The second page starts at row 8 (index 7), and "返回" takes the slot after the
                // last row. Here odd j goes right, so row 8 lands at (0,0). With 10 rows, rows 8,
                // 9 and 10 go to (0,0), (120,0) and (0,60), and "返回" goes to (120,60).
                // A full page keeps its last two slots for "返回" and a further "更多", whose Tag
                // holds the row that starts the following page.
                int start = btnChild.Tag is int ? (int)btnChild.Tag : 8;
                for (int j = start; j <= paystype.Rows.Count + 1; j++)
                {
                    if ((j - start) % 2 == 1)
                    {
                        x = 120;
                    }
                    else
                    {
                        x = 0;
                    }
                    // Offset 6 ends the page only if more than six rows remain after start; "返回"
                    // then takes that slot and "更多" the slot to its right, with Tag = j. Example
                    // with 20 rows: start 8 shows rows 8–13 and tags 14. From 14 only six rows
                    // remain, so rows 14–20 fill seven slots and j = 21 gets "返回".
                    if (j > paystype.Rows.Count || (j - start == 6 && paystype.Rows.Count - start > 6))
                    {
                        // Row 0 only lends size, font and styling; Name, Text and both images are
                        // overwritten.
                        btnBack = CreateButton(paystype.Rows[0]);
                        btnBack.Name = "btnBack";
                        btnBack.Text = "返回";
                        btnBack.Location = new Point(x, y);
                        btnBack.BackgroundImage = ZalneVio.Controls.Images.button_b3b3b3;
                        btnBack.Image = ZalneVio.Controls.Images.back;
                        btnBack.Click += new EventHandler(btnMore_Click);
                        this.Controls.Add(btnBack);
                        if (j <= paystype.Rows.Count)
                        {
                            btnMore = CreateButton(paystype.Rows[0]);
                            btnMore.Name = "btnMore";
                            btnMore.Text = "更多";
                            btnMore.Tag = j;
                            btnMore.Location = new Point(120, y);
                            btnMore.BackgroundImage = ZalneVio.Controls.Images.button_b3b3b3;
                            btnMore.Image = ZalneVio.Controls.Images.case_icon_casrd;
                            btnMore.Click += new EventHandler(btnMore_Click);
                            this.Controls.Add(btnMore);
                            break;
                        }
                    }
                    else
                    {
                        btnMore = CreateButton(paystype.Rows[j - 1]);
                        btnMore.Location = new Point(x, y);
                        this.Controls.Add(btnMore);
                        if ((j - start) % 2 == 1)
                        {
                            y += 60;
                        }
                    }
                }
            }
            else if (btnChild.Text == "返回")
            {
                // Same layout as Init, except that the eighth button keeps its row's UserCode as
                // its Name.
                foreach (DataRow dr in paystype.Rows)
                {
                    if (i % 2 == 1)
                    {
                        x = 0;
                    }
                    else
                    {
                        x = 120;
                    }
                    btnMore = CreateButton(dr);
                    btnMore.Location = new Point(x, y);
                    if (i == 8)
                    {
                        btnMore.Text = "更多";
                        btnMore.BackgroundImage = ZalneVio.Controls.Images.button_b3b3b3;
                        btnMore.Image = ZalneVio.Controls.Images.case_icon_casrd;
                        btnMore.Click += new EventHandler(btnMore_Click);
                    }
                    this.Controls.Add(btnMore);
                    if (i % 2 != 1)
                    {
                        y += 60;
                    }
                    i++;
                }
            }
            if (ChildClick == null)
            {
                ChildClick = new ButtonListSort.ChildClickHandler(_childClick);
            }
            // Clear removed the old buttons, so the new ones must be wired to c_Click again.
            foreach (Control c in this.Controls)
            {
                if (c.Text!="更多"&&c.Text!="返回")
                c.Click += new EventHandler(c_Click);
            }
        }

        /// <summary>
        /// Builds one flat button from a row. Its colors and icon come from an exact match on
        /// FullName, and names outside the list get the gray background and no icon. The 120×60
        /// size matches the 120-pixel column and 60-pixel line steps used by the layouts.
        /// </summary>
        private Button CreateButton(DataRow row)
        {
            Button btnChild = new Button();
            // The DataRow string indexer throws if the table has no such column.
            string name = row["FullName"].ToString();
            btnChild.Name = row["UserCode"].ToString();
            btnChild.Text = name;
            btnChild.Size = new Size(120, 60);
            btnChild.BackColor = Color.Transparent;
            btnChild.BackgroundImageLayout = ImageLayout.Stretch;
            btnChild.FlatAppearance.BorderSize = 0;
            btnChild.FlatStyle = FlatStyle.Flat;
            btnChild.Font = new Font("宋体", 18F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(134)));
            btnChild.ForeColor = System.Drawing.SystemColors.Control;
            btnChild.UseVisualStyleBackColor = false;
            if (name == "优惠券")
            {
                btnChild.BackgroundImage = ZalneVio.Controls.Images.button_f2838f;
                btnChild.Image = ZalneVio.Controls.Images.case_icon_coupon;
            }
            else if (name == "储值卡")
            {
                btnChild.BackgroundImage = ZalneVio.Controls.Images.button_df9822;
                btnChild.Image = ZalneVio.Controls.Images.case_icon_moeny;
            }
            else if (name == "支付宝")
            {
                btnChild.BackgroundImage = ZalneVio.Controls.Images.button_4a9ce0;
                btnChild.Image = ZalneVio.Controls.Images.case_icon_zhifubao;
            }
            else if (name == "微信")
            {
                btnChild.BackgroundImage = ZalneVio.Controls.Images.button_5abc20;
                btnChild.Image = ZalneVio.Controls.Images.case_icon_weichat;
            }
            else if (name == "易支付")
            {
                btnChild.BackgroundImage = ZalneVio.Controls.Images.button_30c8d1;
                btnChild.Image = ZalneVio.Controls.Images.case_icon_allinpay;
            }
            else if (name == "现金")
            {
                btnChild.BackgroundImage = ZalneVio.Controls.Images.button_f2838f;
                btnChild.Image = ZalneVio.Controls.Images.case_icon_money;
            }
            else if (name == "银行卡")
            {
                btnChild.BackgroundImage = ZalneVio.Controls.Images.button_b3b3b3;
                btnChild.Image = ZalneVio.Controls.Images.case_icon_bankcard;
            }
            else
                btnChild.BackgroundImage = ZalneVio.Controls.Images.button_b3b3b3;
            btnChild.ImageAlign = ContentAlignment.MiddleLeft;
            btnChild.TextAlign = ContentAlignment.MiddleRight;
            btnChild.UseVisualStyleBackColor = false;
            return btnChild;
        }
    }
}
