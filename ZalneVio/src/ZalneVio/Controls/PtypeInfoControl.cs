/*
 * Shows products for a touch screen: a header row of category buttons built from
 * PtypeCategorySource, and a body holding one page of product tiles drawn from the selected
 * category's rows of PtypeSource. Choosing a category clears the cached CategorySource, so
 * CreateChildrenPType filters PtypeSource again; the paging handlers pass an empty category name
 * and rely on that cache. Paging state is shared by _start (row index where the next page begins),
 * _growth (tiles per page, set on resize) and showcount (rows available, capped by PtypeCount).
 * SetProgressBarLocation maps _start onto the draggable bar in the right panel, and PtypeClick is
 * raised when a tile is clicked.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalneVio.Controls.TouchScreenControl;



namespace ZalneVio.Controls
{
    /// <summary>
    /// 新的触屏商品控件，改进之前是每次选择一个商品类别都会创建与该类别下所有商品个数相同的商品控件，
    /// 这样每次刷新速度慢，如果该类别下有1000以上的商品这种情况十分明显。三期新的商品控件主要将单个
    ///"盛装"所有商品的商品控件改成了分布式结构，一个商品控件控制器（PtypeInfoControl）下有多个商品
    ///展示控件（PtypeControl）,这些控件是可以重用的，展示控件的个数是由商品控件控制器的大小决定的，
    ///以后加载商品则是通过数据再赋给不同的控件。通过这种结构布局解决了一次大量创建控件的问题（提高了
    ///创建速度)，同时可以无限制的加载大量数据。
    /// </summary>
    public class PtypeInfoControl : UserControl
    {
        private PanelPos panelCategroyList;
        private PanelPos MoveLeft;
        private PanelPos MoveRight;
        private PanelPos Header;
        /// <summary>
        /// Body holds the current page of product tiles; it is emptied and refilled on every page
        /// or category change, and its width and height drive RowCount and _growth.
        /// </summary>
        private PanelPos Body;
        private PanelPos RightPanel;
        private PanelPos LeftPanel;
        private PictureBoxPos MoveTop;
        private PictureBoxPos MoveButtom;
        /// <summary>
        /// Progress is the scroll track and ProgressBar the thumb dragged within it; the thumb's
        /// vertical travel is Progress.Height minus ProgressBar.Height.
        /// </summary>
        private PanelPos Progress;
        private PictureBoxPos ProgressBar;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Body = new PanelPos();
            this.LeftPanel = new PanelPos();
            this.RightPanel = new PanelPos();
            this.MoveButtom = new PictureBoxPos();
            this.MoveTop = new PictureBoxPos();
            this.Progress = new PanelPos();
            this.ProgressBar = new PictureBoxPos();
            this.panelCategroyList = new PanelPos();
            this.Header = new PanelPos();
            this.MoveLeft = new PanelPos();
            this.MoveRight = new PanelPos();
            this.RightPanel.SuspendLayout();
            ((ISupportInitialize)(this.MoveButtom)).BeginInit();
            ((ISupportInitialize)(this.MoveTop)).BeginInit();
            this.Progress.SuspendLayout();
            ((ISupportInitialize)(this.ProgressBar)).BeginInit();
            this.panelCategroyList.SuspendLayout();
            this.SuspendLayout();
            // 
            // Body
            // 
            this.Body.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Body.BackColor = Color.White;
            this.Body.BorderColor = Color.Transparent;
            this.Body.BorderVisible = false;
            this.Body.Location = new Point(58, 58);
            this.Body.Name = "Body";
            this.Body.Size = new Size(514, 249);
            this.Body.TabIndex = 1;
            // 
            // LeftPanel
            // 
            this.LeftPanel.BorderColor = Color.Empty;
            this.LeftPanel.BorderVisible = true;
            this.LeftPanel.Dock = DockStyle.Left;
            this.LeftPanel.Location = new Point(0, 58);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Size = new Size(50, 249);
            this.LeftPanel.TabIndex = 4;
            // 
            // RightPanel
            // 
            this.RightPanel.BorderColor = Color.Empty;
            this.RightPanel.BorderVisible = true;
            this.RightPanel.Controls.Add(this.MoveButtom);
            this.RightPanel.Controls.Add(this.MoveTop);
            this.RightPanel.Controls.Add(this.Progress);
            this.RightPanel.Dock = DockStyle.Right;
            this.RightPanel.Location = new Point(585, 58);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new Size(45, 249);
            this.RightPanel.TabIndex = 3;
            // 
            // MoveButtom
            // 
            this.MoveButtom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.MoveButtom.BorderStyle = BorderStyle.FixedSingle;
            this.MoveButtom.Image = (Image)Images.enter;
            this.MoveButtom.Location = new Point(0, 209);
            this.MoveButtom.Name = "MoveButtom";
            this.MoveButtom.Size = new Size(40, 40);
            this.MoveButtom.SizeMode = PictureBoxSizeMode.CenterImage;
            this.MoveButtom.TabIndex = 5;
            this.MoveButtom.TabStop = false;
            this.MoveButtom.Click += new EventHandler(this.MoveButtom_Click);
            // 
            // MoveTop
            // 
            this.MoveTop.BorderStyle = BorderStyle.FixedSingle;
            this.MoveTop.Image = (Image)Images.up;
            this.MoveTop.Location = new Point(0, 0);
            this.MoveTop.Name = "MoveTop";
            this.MoveTop.Size = new Size(40, 40);
            this.MoveTop.SizeMode = PictureBoxSizeMode.CenterImage;
            this.MoveTop.TabIndex = 4;
            this.MoveTop.TabStop = false;
            this.MoveTop.Click += new EventHandler(this.MoveTop_Click);
            // 
            // Progress
            // 
            this.Progress.AllowDrop = true;
            this.Progress.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Progress.BorderColor = Color.Empty;
            this.Progress.BorderStyle = BorderStyle.FixedSingle;
            this.Progress.BorderVisible = true;
            this.Progress.Controls.Add(this.ProgressBar);
            this.Progress.Location = new Point(0, 46);
            this.Progress.Name = "Progress";
            this.Progress.Size = new Size(40, 157);
            this.Progress.TabIndex = 6;
            this.Progress.DragDrop += new DragEventHandler(this.Progress_DragDrop);
            this.Progress.DragEnter += new DragEventHandler(this.Progress_DragEnter);
            // 
            // ProgressBar
            // 
            this.ProgressBar.Cursor = Cursors.IBeam;
            this.ProgressBar.Image = (Image)Images.pregress;
            this.ProgressBar.Location = new Point(-1, -1);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new Size(40, 46);
            this.ProgressBar.TabIndex = 4;
            this.ProgressBar.TabStop = false;
            this.ProgressBar.MouseDown += new MouseEventHandler(this.ProgressBar_MouseDown);
            // 
            // panelCategroyList
            // 
            this.panelCategroyList.BackColor = Color.FromArgb(245, 252, 255);
            this.panelCategroyList.BorderColor = Color.Gainsboro;
            this.panelCategroyList.BorderVisible = false;
            this.panelCategroyList.Controls.Add(this.Header);
            this.panelCategroyList.Controls.Add(this.MoveLeft);
            this.panelCategroyList.Controls.Add(this.MoveRight);
            this.panelCategroyList.Dock = DockStyle.Top;
            this.panelCategroyList.Location = new Point(0, 0);
            this.panelCategroyList.Name = "panelCategroyList";
            this.panelCategroyList.Size = new Size(630, 58);
            this.panelCategroyList.TabIndex = 0;
            this.panelCategroyList.Paint += new PaintEventHandler(this.OnHeaderPaint);
            // 
            // Header
            // 
            this.Header.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Header.BorderColor = Color.Empty;
            this.Header.BorderVisible = false;
            this.Header.Location = new Point(60, 0);
            this.Header.Margin = new Padding(10, 3, 10, 3);
            this.Header.Name = "Header";
            this.Header.Size = new Size(512, 58);
            this.Header.TabIndex = 6;
            // 
            // MoveLeft
            // 
            this.MoveLeft.BackgroundImage = (Image)Images.ic_chevron_left;
            this.MoveLeft.BackgroundImageLayout = ImageLayout.Stretch;
            this.MoveLeft.BorderColor = Color.Empty;
            this.MoveLeft.BorderStyle = BorderStyle.FixedSingle;
            this.MoveLeft.BorderVisible = true;
            this.MoveLeft.Location = new Point(5, 6);
            this.MoveLeft.Name = "MoveLeft";
            this.MoveLeft.Size = new Size(40, 46);
            this.MoveLeft.TabIndex = 5;
            this.MoveLeft.Click += new EventHandler(this.MoveLeft_Click);
            // 
            // MoveRight
            // 
            this.MoveRight.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.MoveRight.BackgroundImage = (Image)Images.ic_chevron_right;
            this.MoveRight.BackgroundImageLayout = ImageLayout.Stretch;
            this.MoveRight.BorderColor = Color.Empty;
            this.MoveRight.BorderStyle = BorderStyle.FixedSingle;
            this.MoveRight.BorderVisible = true;
            this.MoveRight.Location = new Point(585, 6);
            this.MoveRight.Name = "MoveRight";
            this.MoveRight.Size = new Size(40, 44);
            this.MoveRight.TabIndex = 4;
            this.MoveRight.Click += new EventHandler(this.MoveRight_Click);
            // 
            // PtypeInfoControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.Body);
            this.Controls.Add(this.LeftPanel);
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.panelCategroyList);
            this.Name = "PtypeInfoControl";
            this.Size = new Size(630, 307);
            this.RightPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.MoveButtom)).EndInit();
            ((ISupportInitialize)(this.MoveTop)).EndInit();
            this.Progress.ResumeLayout(false);
            ((ISupportInitialize)(this.ProgressBar)).EndInit();
            this.panelCategroyList.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Upper bound on rows taken from one category, used both when filtering in GetChildPType
        /// and when computing showcount.
        /// </summary>
        private int ptypecount=50;
        private void ptype_Click(object sender, EventArgs e)
        {
            ptypeClickHandler(sender, e);
                
        }

        /// <summary>
        /// Times the gap between category clicks; it is created at the end of the constructor.
        /// </summary>
        Stopwatch sw;
        void Category_Clicked(object sender, EventArgs e)
        {
            //防止用户多次点击相同的商品类别名称时，会多次创建商品展示控件的异常处理
            if (sw.IsRunning)
            {
                sw.Stop();
                Debug.WriteLine(sw.ElapsedMilliseconds);
                // A click less than 500 ms after the previous one is dropped, but the timer still
                // restarts, so clicks at 0, 300 and 900 ms load only at 0 and 900.
                if (sw.ElapsedMilliseconds < 500)
                {
                    sw.Reset();
                    sw.Start();
                    return;
                }
                else
                {
                    sw.Reset();
                    sw.Start();
                }
            }
            else
            {
                sw.Start();
            }
            // Clearing CategorySource before the call makes CreateChildrenPType filter PtypeSource
            // for the clicked button's text instead of reusing the previous category's rows.
            DisposeBodyControls();
            _start = 0;
            CategorySource = null;
            CreateChildrenPType(((Button)sender).Text, _start, _growth);
            // The bar is placed while _start is still 0, so it returns to the top; only afterwards
            // does _start move to the next page.
            SetProgressBarLocation();
            _start = _start + _growth;

            // Example: with showcount 5 and _growth 9, _start becomes 9, then 5 - 9 = -4, then 0.
            if (_start >= showcount)
                _start = showcount-_growth;
            if (_start < 0) _start = 0;
        }
        /// <summary>
        /// 根据商品类别创建商品控件
        /// </summary>
        private void CreateCategoryControls()
        {
            // p is the category's index; it gives the button's name suffix and its horizontal
            // slot.
            int p = 0;
            if (PtypeCategorySource != null && PtypeCategorySource.Rows.Count > 0)
            {
                foreach (DataRow dr in PtypeCategorySource.Rows)
                {
                    Button b = InitCategoryControls();
                    b.Name = "p" + p.ToString();
                    b.Text = dr["fullname"].ToString();
                    if (p == 0)
                    {
                        // Only the first category has its products loaded while the header is
                        // built; this uses _start and CategorySource as they stand, and RowCount
                        // must already be nonzero because tile layout divides by it.
                        b.Location = new Point(6, (Header.Height - b.Height) / 2);
                        CreateChildrenPType(b.Text, _start, _growth);
                        _start = _start + _growth;
                        if (_start >= showcount)
                            _start = showcount - _growth;
                        if (_start < 0) _start = 0;
                    } else
                    {
                        // Buttons step by their width plus 5 pixels: with the default width 88, p
                        // = 1 gives 6 + 94 - 1 = 99 and p = 2 gives 192.
                        b.Location = new Point(6 + (b.Width + 6) * p - p, (Header.Height - b.Height) / 2);
                        
                    }
                    b.Click += (object sender, EventArgs e) =>
                    {

                        Category_Clicked(sender, e);
                        // After each category switch, a full collection runs if paged memory is
                        // over ClearMemory's threshold.
                        ClearMemory();

                    };

                    Header.Controls.Add(b);
                    p++;
                }
            }
        }
        /// <summary>
        /// 释放商品控件
        /// </summary>
        public void ClearCategorySource()
        {
            // Controls are removed here without being disposed, unlike in DisposeBodyControls, and
            // PtypeSource becomes an empty table with no columns.
            Body.Controls.Clear();
            Header.Controls.Clear();
            CategorySource = null;
            PtypeSource = new DataTable();


        }
        /// <summary>
        /// 根据商品类别创建商品
        /// </summary>
        /// <param name="category">商品类别</param>
        /// <param name="start">商品的起始位置</param>
        /// <param name="count">要展示的商品数量</param>
        private void CreateChildrenPType(String category, int start, int count)
        {
            //每次查询商品数量比较少，所以需要设置一个变量保存查询到的商品类别数据源
            if (CategorySource == null)
                CategorySource = GetChildPType(category);
            // On missing or empty data, Body stays as the caller left it and showcount keeps its
            // old value.
            if (CategorySource == null || CategorySource.Rows.Count == 0) return;

            DataRow dr;
            PTypeControl ptc;
            int p = 0;
            //要显示的商品数量
            showcount = Math.Min(ptypecount, CategorySource.Rows.Count);

            int row = 1;

            int panelwidth = Body.Width;
            for (int i = start; i < (start + count); i++)
            {
                
                // The loop stops early at showcount, so a last page can hold fewer than count
                // tiles.
                if (i >= showcount)
                    return;
                dr = CategorySource.Rows[i];//向目标商品展示控件上填充数据
                ptc = InitChildControls();
                ptc.Name = "p" + p.ToString();
                // The tile and all three labels carry the row's pid, so a click on any part can be
                // traced back to the product row.
                ptc.Tag = dr["pid"];
                ptc.labelTag1 = dr["pid"];
                ptc.labelTag2 = dr["pid"];
                ptc.labelTag3 = dr["pid"];
                ptc.lable1Text = dr["usercode"].ToString();
                ptc.lable2Text = dr["fullname"].ToString();
                ptc.lable3Text = "￥" + dr["Price"].ToString();
                // Centres the name label inside the tile.
                ptc.label2Location = new Point(){X=(ptc.Size.Width-ptc.label2Size.Width)/2
                          ,Y=(ptc.Size.Height-ptc.label2Size.Height)/2    };


                // The same handler listens to both events, so either route raises PtypeClick.
                ptc.Click += new EventHandler(ptype_Click);
                ptc.PTypeControlClick += new PTypeControl.PTypeControlClickHandler(ptype_Click);




                // p counts tiles within this page, so the first tile always starts at Body's
                // top-left whatever the start row.
                if (p > 0 && p % RowCount == 0)//当p是RowCount的整数倍时换行
                {
                    row++;
                }
                // Example with RowCount 2, ControlLeftOffset 5 and 181 by 136 tiles: p = 0 sits at
                // (5, 5), p = 1 at (5 + 186 - 1, 5) = (190, 5), and p = 2 starts row 2 at (5, 10 +
                // 136) = (5, 146).
                if (row == 1)
                {
                    ptc.Location = new Point(ControlLeftOffset + (ptc.Width + ControlLeftOffset) * (p % RowCount) - p % RowCount, 5 * row);
                }
                else
                {
                    ptc.Location = new Point(ControlLeftOffset + (ptc.Width + ControlLeftOffset) * (p % RowCount) - p % RowCount, 5 * row + ptc.Height * (row - 1));
                }
                this.Body.Controls.Add(ptc);
                p++;
            }
        }
        //创建商品类别控件
        private Button InitCategoryControls()
        {
            Button p = new Button();
            p.FlatStyle = FlatStyle.Flat;
            p.Width = _parentWidth;
            p.Height = _parentHeight;
            p.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            p.BackgroundImageLayout = ImageLayout.Stretch;
            // Pressing a category button gives it the pressed image and resets every other button
            // in Header, so one category looks selected at a time.
            p.MouseDown += (object sender, MouseEventArgs e) =>
                {
                    p.BackgroundImage = Images.button_ptype_press;
                    foreach (object obj in this.Header.Controls)
                    {
                        Button button = obj as Button;
                        if (button == null || (Button)button == (Button)p) continue;
                        button.BackgroundImage = Images.button_ptype;
                    }
                };
            p.BackgroundImage = Images.button_ptype;
            p.FlatAppearance.BorderSize = 0;
            p.FlatAppearance.MouseDownBackColor = Color.Transparent;
            p.FlatAppearance.MouseOverBackColor = Color.Transparent;
            p.BackColor = Color.Transparent;
            p.ForeColor = Color.White;
            return p;
        }
        //每行可容纳的商品控件个数
        public int RowCount { get; private set; }

        private PTypeControl InitChildControls()
        {
            PTypeControl p = new PTypeControl();

            p.Width = _childWidth;
            p.Height = _childHeight;

            p.BackgroundImage = Images.button_ptype;
            p.BackColor = Color.Transparent;
            p.BackgroundImageLayout = ImageLayout.Stretch;
            // Tiles show the pressed image only while the pointer is down, unlike category
            // buttons, which keep it.
            p.MouseDown += (object sender, MouseEventArgs e) =>
            {
                p.BackgroundImage = Images.button_ptype_press;
            };
            p.MouseUp += (object sender, MouseEventArgs e) =>
            {
                p.BackgroundImage = Images.button_ptype;
            };
            p.ForeColor = Color.White;
            return p;
        }
        //根据商品类别的全名获得商品数据源
        private DataTable GetChildPType(string pfullname)
        {
            //获得表的结构本身
            DataTable dt = new DataTable();
            // Columns are copied by name alone, so they take DataTable's default string type.
            foreach (DataColumn column in ptypeSource.Columns)
            {
                dt.Columns.Add(column.ColumnName);
            }

            int t = 0;
            for (int i = 0; i < ptypeSource.Rows.Count; i++)
            {
                DataRow ptypeRow = ptypeSource.Rows[i];
                // Rows whose deleted column reads "1" never appear in any category.
                if (ptypeRow["deleted"].ToString() == "1")//如果该商品被删除，就跳过执行
                    continue;
               
                if (ptypeRow["parentfullname"].ToString() == pfullname)//如果该商品属于所选择的类别下的
                {
                    DataRow newDr = dt.NewRow();
                    foreach (DataColumn column in ptypeSource.Columns)
                    {
                        newDr[column.ColumnName] = ptypeRow[column.ColumnName];
                    }
                    // t counts every match, but rows past ptypecount are not added, so the table
                    // holds at most ptypecount rows; with 50 and 70 matches, matches 51 to 70 are
                    // built and dropped.
                    t++;
                    if (t > ptypecount)//当返回的datatable行数达到一定值时，不再添加
                        continue;
                    dt.Rows.Add(newDr);
                }
            }
            return dt;
        }

        private void OnHeaderPaint(object sender, PaintEventArgs e)
        {
            // Only the bottom edge gets a 1 pixel solid grey line; the other three edges have
            // width 0 and no style.
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle, Color.FromArgb(204, 204, 204), 0, ButtonBorderStyle.None,
                Color.FromArgb(204, 204, 204), 0, ButtonBorderStyle.None,
                Color.FromArgb(204, 204, 204), 0, ButtonBorderStyle.None,
                Color.FromArgb(204, 204, 204), 1, ButtonBorderStyle.Solid);
        }

        private void MoveTop_Click(object sender, EventArgs e)
        {
            // _start points past the shown page, so subtracting _growth and the tiles now shown
            // gives the previous page's start. Example with _growth 9 and showcount 50 after the
            // last page, rows 45 to 49: 50 - 9 - 5 = 36, so rows 36 to 44 come back.
            _start = _start - _growth - Body.Controls.Count;
            if (_start < 0)
            {
                _start = 0;
            }
            DisposeBodyControls();
            // The empty category name is not used for filtering, because CategorySource already
            // holds the current category's rows.
            CreateChildrenPType(String.Empty, _start, _growth);
            SetProgressBarLocation();
            _start = _start + _growth;
        }

        private void MoveButtom_Click(object sender, EventArgs e)
        {
            // Returns once every row up to showcount has been shown.
            if (_start >= showcount)
                return;
            DisposeBodyControls();
            CreateChildrenPType(String.Empty, _start, _growth);
            _start = _start + _growth;
            // Unlike the category click, _start is clamped to showcount itself, which the check at
            // the top then treats as the end.
            if (_start >= showcount)
                _start = showcount;
            if (_start < 0) _start = 0;
            // The bar is placed after _start advances, so it shows the end of the page; at 50 of
            // 50 it reaches the bottom.
            SetProgressBarLocation();
            
        }

        private void MoveLeft_Click(object sender, EventArgs e)
        {
            Control.ControlCollection controls = Header.Controls;
            if (controls == null || controls.Count == 0) return;
            Control tempControl = controls[0];
            // Scrolls by one Header width; a first button with X above 0 means the header is
            // already at its start.
            int move = Header.Width;
            if (tempControl.Location.X > 0) return;
            int reviseX = 0;
            foreach (Control control in controls)
            {
                control.Location = new Point(control.Location.X + move, control.Location.Y);
                // A button cut by the left edge is noted, so the second pass slides every button
                // until that one starts at ControlLeftOffset.
                if (control.Location.X < ControlLeftOffset && control.Location.X + control.Width > 0)
                {
                    reviseX = ControlLeftOffset - control.Location.X;
                }
            }
            // Keeps the first button from ending right of ControlLeftOffset: if the shift moves it
            // from -300 to 212 and nothing straddles the edge, reviseX becomes 5 - 212 = -207 and
            // it lands at 5.
            if (reviseX + tempControl.Location.X > ControlLeftOffset)
            {
                reviseX = ControlLeftOffset - tempControl.Location.X;
            }
            foreach (Control control in controls)
            {
                control.Location = new Point(control.Location.X + reviseX, control.Location.Y);
            }
        }

        private void MoveRight_Click(object sender, EventArgs e)
        {
            Control.ControlCollection controls = Header.Controls;
            if (controls == null || controls.Count <= 0) return;
            Control emptyControl = Header.Controls[controls.Count - 1];
            // Scrolls only while the last button still reaches past Header's right edge.
            if (!(emptyControl.Location.X + emptyControl.Width > Header.Width)) return;
            int move = Header.Width;
            int reviseX = 0;
            foreach (Control control in controls)
            {
                control.Location = new Point(control.Location.X - move, control.Location.Y);
                // Same snapping as in MoveLeft_Click: a button cut by the left edge is slid to
                // ControlLeftOffset.
                if (control.Location.X < ControlLeftOffset && control.Location.X + control.Width > 0)
                {
                    reviseX = ControlLeftOffset - control.Location.X;
                }
            }
            foreach (Control control in controls)
            {
                control.Location = new Point(control.Location.X + reviseX, control.Location.Y);
            }
        }
        /// <summary>
        /// 设置进度条所在的位置
        /// </summary>
        private void SetProgressBarLocation()
        {
            // With no tiles shown the thumb sits at the top.
            if (Body.Controls.Count == 0)
            {
                ProgressBar.Location = new Point(0, 0);
                return;
            }
            float proportion = 0;
            if (CategorySource == null || CategorySource.Rows.Count == 0||_start==0)
                proportion = 0;
            else
            {
                proportion = _start * 1f / showcount;
            }
            // Example: Progress 157 high with a 46 high thumb gives 111 pixels of travel; _start
            // 18 of showcount 50 gives 0.36 and Y = 39.
            ProgressBar.Location = new Point()
            {
                X = 0,
                Y = (int)((Progress.Height - ProgressBar.Height) * proportion)
            };
        }

        private void ProgressBar_MouseDown(object sender, MouseEventArgs e)
        {
            // The thumb drags itself as the data; Progress accepts it because AllowDrop is set and
            // DragEnter sets the Move effect.
            ProgressBar.DoDragDrop(ProgressBar, DragDropEffects.Move);
        }

        private void Progress_DragDrop(object sender, DragEventArgs e)
        {
            // DragEventArgs coordinates are in screen space, so the track's screen top is
            // subtracted and the result clamped to the thumb's travel.
            Point p = Progress.PointToScreen(new Point(0, 0));
            var location = (e.Y - p.Y);
            if (location > Progress.Height - ProgressBar.Height)
                location = Progress.Height - ProgressBar.Height;
            if (location < 0) location = 0;

            if (CategorySource == null || CategorySource.Rows == null || CategorySource.Rows.Count == 0)
            {
                _start = 0;
                SetProgressBarLocation();
            }
            else
            {
                // Maps the drop point to a row one before the proportional one: 60 of 111 pixels
                // with showcount 50 gives 27, minus 1 is 26, so rows 26 to 34 are shown and _start
                // becomes 35.
                _start = (int)(location * 1f / (Progress.Height - ProgressBar.Height) * showcount)-1;
                if (_start < 0) _start = 0;
                // The bar is set before _start advances, so it sits at the chosen row rather than
                // past the page.
                SetProgressBarLocation();
                DisposeBodyControls();
                CreateChildrenPType(String.Empty, _start, _growth);
                _start = _start + _growth;
                if (_start >= showcount)
                    _start = showcount;
                if (_start < 0) _start = 0;
                
            }
        }

        private void Progress_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        public delegate void PTypeClickHandler(object sender, EventArgs e);

        #region IPtypeInfoControl Members

        /// <summary>
        /// Full product table read by GetChildPType; setting it does not change what is on screen.
        /// </summary>
        DataTable ptypeSource = new DataTable();
        public DataTable PtypeSource
        {
            get { return ptypeSource; }
            set { ptypeSource = value; }
        }

        public event GetPTypeImage GetPTypeCtrlBackgroundImage;

        DataTable ptypeCategorySource= null;
        /// <summary>
        /// 获取或设置商品类别的数据源
        /// </summary>
        public DataTable PtypeCategorySource
        {
            // Setting this does not rebuild the header buttons; Init does.
            get { return ptypeCategorySource; }
            set { ptypeCategorySource = value;
            }

        }

        public int PtypeCount
        {
            get
            {
                return ptypecount;
            }
            set
            {
                ptypecount = value;
            }
        }

        /// <summary>
        /// Cache of the selected category's rows, at most PtypeCount long; null makes the next
        /// CreateChildrenPType filter again.
        /// </summary>
        protected DataTable CategorySource { get; set; }

        public int CategoryMoveSpeed
        {
            get
            {
                return _categoryMoveSpeed;
            }
            set
            {
                _categoryMoveSpeed = value;
            }
        }

        private int _parentHeight = 46;//每个商品类别的高度

        private  int _parentWidth = 88;//每个商品类别的宽度
        private int _childWidth = 181;//每个商品控件的宽度
        private int _childHeight = 136;//每个商品控件的高度
        private int _categoryMoveSpeed = 30;//商品类别的移动速度
        /// <summary>
        /// After a page is built, this points just past that page.
        /// </summary>
        private int _start = 0;//开始位置的索引，初始值为0
        /// <summary>
        /// Replaced by RowCount times the visible rows once the size handler runs.
        /// </summary>
        private int _growth = 9;//每个商品展示区域可以展示的商品个数
        /// <summary>
        /// The smaller of PtypeCount and the category's row count, refreshed by
        /// CreateChildrenPType.
        /// </summary>
        private int showcount = 50;
        /// <summary>
        /// Tile spacing set by the size handler, also used as the left margin header buttons snap
        /// to when scrolled.
        /// </summary>
        int ControlLeftOffset = 5;//左边的偏移量
        int ControlDownOffset = 5;//上边的偏移量


        public event PTypeClickHandler PtypeClick;

        /// <summary>
        /// Forwards the tile click unchanged; the tile's Tag holds its row's pid.
        /// </summary>
        private void ptypeClickHandler(object sender, EventArgs e)
        {
            PtypeClick(sender, e);
        }


        /// <summary>
        /// 当我们使用已经存在的PtypeSource方法来往PtypeInfoControl控件中填数据时，我们可以
        /// 通过设置PtypeInfoControl控件的时间，在主控件加载之前做一些工作
        /// </summary>
        public PtypeInfoControl()
        {
            InitializeComponent();
            //设置向下滚动按钮
            MoveButtom.Image = (Image)Images.down;
            // The buttons and thumb are brought to the front so the track, anchored to fill the
            // right panel, does not cover them.
            MoveButtom.BringToFront();
            Progress.BringToFront();
            ProgressBar.BringToFront();
            MoveTop.BringToFront();
            // Press feedback: the border disappears while a button is held and returns on release.
            MoveButtom.MouseDown += (object sender, MouseEventArgs e) =>
                {
                    MoveButtom.BorderStyle = BorderStyle.None;
                };
            MoveButtom.MouseUp += (object sender, MouseEventArgs e) =>
            {
                MoveButtom.BorderStyle = BorderStyle.FixedSingle;
            };
            MoveTop.MouseDown += (object sender, MouseEventArgs e) =>
            {
                MoveTop.BorderStyle = BorderStyle.None;
            };
            MoveTop.MouseUp += (object sender, MouseEventArgs e) =>
            {
                MoveTop.BorderStyle = BorderStyle.FixedSingle;
            };

            MoveLeft.MouseDown += (object sender, MouseEventArgs e) =>
            {
                MoveLeft.BorderStyle = BorderStyle.None;
            };
            MoveLeft.MouseUp += (object sender, MouseEventArgs e) =>
            {
                MoveLeft.BorderStyle = BorderStyle.FixedSingle;
            };

            MoveRight.MouseDown += (object sender, MouseEventArgs e) =>
            {
                MoveRight.BorderStyle = BorderStyle.None;
            };
            MoveRight.MouseUp += (object sender, MouseEventArgs e) =>
            {
                MoveRight.BorderStyle = BorderStyle.FixedSingle;
            };


            // Init runs before the size handler exists, while RowCount is still 0; with no
            // category source set yet it adds no buttons.
            Init();
            this.AllowDrop = true;
            //计算每行可容纳的商品展示页面个数
            int Comn = (int)(Math.Round(Body.Width * 1d / _childHeight));//要显示的
            // RowCount is 0 here, so _growth stays 0 until the explicit OnSizeChanged call below.
            _growth = RowCount * Comn;
            this.SizeChanged += (object sender, EventArgs e) =>
                {
                    //计算每行可容纳的商品展示页面个数
                    RowCount = (int)(Math.Round(Body.Width * 1d / _childWidth));
                    //计算每两个商品展示页面之间的间隔
                    ControlLeftOffset = (Body.Width - RowCount * _childWidth) / (RowCount + 1);
                    // Example: a 514 wide Body gives round(514 / 181) = 3 and spacing (514 - 543)
                    // / 4 = -7, so RowCount drops to 2 and spacing becomes (514 - 362) / 3 = 50.
                    if (ControlLeftOffset < 5)//这个地方判断是有用的！！！加上这个当界面还原大小后可以显示全商品页面
                    {
                        RowCount -= 1;
                        ControlLeftOffset = (Body.Width - RowCount * _childWidth) / (RowCount + 1);
                    }


                    // Rows follow the same rule: a 249 high Body gives 2 and spacing -7, so one
                    // row with spacing 56, and _growth = 2 × 1 = 2.
                    Comn = (int)(Math.Round(Body.Height * 1d / _childHeight));
                    ControlDownOffset = (Body.Height - Comn * _childHeight) / (Comn + 1);
                    // A zero-height Body leaves _growth unchanged.
                    if ((Comn < 0) || Body.Height == 0)
                        return;

                    if (ControlDownOffset < 5)
                    {
                        Comn = Comn - 1;
                        ControlDownOffset = (Body.Height - Comn * _childHeight) / (Comn + 1);
                    }

                    _growth = RowCount * Comn;
                };
            // Raises SizeChanged once so RowCount, ControlLeftOffset and _growth match the
            // starting size.
            OnSizeChanged(EventArgs.Empty);
            sw = new Stopwatch();
        }

        private void DisposeBodyControls()
        {
            // The controls are copied to an array first because disposing a control removes it
            // from Body.Controls, which would change the collection during the loop.
            foreach (Control c in this.Body.Controls.Cast<Control>().ToArray())
            {
                c.Dispose();
            }
            this.Body.Controls.Clear();
        }

        public static void ClearMemory()
        {
            // Does nothing below the fixed paged-memory threshold; above it, forces a full
            // collection and waits for finalizers.
            if (Process.GetCurrentProcess().PagedMemorySize64 < 62914560) return;
            GC.Collect(2);
            GC.WaitForPendingFinalizers();
        }

        public void Init()
        {
            // Clears and rebuilds the header buttons from PtypeCategorySource; _start and
            // CategorySource are kept, so the first category's page is built from whatever they
            // hold.
            Header.Controls.Clear();
            CreateCategoryControls();
        }
        #endregion
    }
}
