/*
 * Renders a server-side data grid as an HTML skeleton and registers a matching client-side script
 * object that receives the grid's settings, column definitions, data and event handler names.
 * BeginRender may write a top pager, then EndRender loads saved per-grid configuration, runs the
 * body so columns get declared, assigns column and band indexes in InitColumns, works out widths,
 * heights and scrollbars, and writes the header table, an empty body div, an optional footer table
 * and an optional bottom pager. InitScript reads the state those steps leave in fields: bands,
 * sort order, column width, scroll flags and the pager. The Get*Column* lookups let saved
 * configuration override column captions, visibility and widths. TextColumn and HyperLinkColumn
 * add column-specific script properties and events.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// Grid control. Most public properties only store values; the layout work happens in
    /// EndRender, which also rewrites Width, Height, allowResize and showHScrollBar from what was
    /// set.
    /// </summary>
    public class Grid : WebControl
    {
        public Grid()
        {
        }

        #region 覆盖基类函数

        /// <summary>
        /// Serves as both the CSS class and the client script type name.
        /// </summary>
        private const string cGrid = "Grid";
        /// <summary>
        /// Width in pixels of the row-number column. Width calculations add 1 to it for the border,
        /// giving 41.
        /// </summary>
        private const int cRowNoColumnWidth = 40;
        private const int cGridSpace = 8;
        /// <summary>
        /// Pixel height of one body row. GetPagerPageSize uses it to work out how many rows fit.
        /// </summary>
        private const int cRowHeight = 21;
        private const int cFooterHeight = 21;
        /// <summary>
        /// Added to the total column width when the vertical scrollbar is shown.
        /// </summary>
        private const int cVScrollBarWidth = 17;
        private const int cHScrollBarHeight = 17;
        /// <summary>
        /// Default for defaultRowCount, and the last fallback page size in InitScript.
        /// </summary>
        private const int cDefaultPageSize = 10;

        protected override string GetCssClass()
        {
            return cGrid;
        }

        protected override string GetScriptTypeName()
        {
            return cGrid;
        }

        /// <summary>
        /// Copies the grid's server state onto the client script object. Several of the values it
        /// sends are only final after EndRender and CreatePager have run, such as allColumnWidth,
        /// showHScrollBar, bands, defultDataOrder and pager.
        /// </summary>
        protected override void InitScript()
        {
            base.InitScript();

            this.Page.RegisterGalbeniaScriptResourceInclude("js/grid.js");

            AddScriptProperty("visible", Visible, true);
            AddScriptProperty("guid", GUID);
            AddScriptProperty("configID", configID, 0);
            AddScriptProperty("readOnly", readOnly, true);
            // modifyOnly only matters for an editable grid, so it is sent only when readOnly is
            // false.
            if (!readOnly)
                AddScriptProperty("modifyOnly", modifyOnly, false);
            AddScriptProperty("showHeader", showHeader, true);
            AddScriptProperty("maxHeaderLevel", maxHeaderLevel, 1);
            AddScriptProperty("showFooter", showFooter, false);
            AddScriptProperty("showRowNo", showRowNo, true);
            AddScriptProperty("showLines", showLines, true);
            AddScriptProperty("hideSelection", hideSelection, false);
            AddScriptProperty("allowSort", allowSort, false);
            AddScriptProperty("allowCopy", allowCopy, Settings.GridDefaultAllowCopy);
            AddScriptProperty("allowResize", allowResize, Settings.GridDefaultAllowResize);
            AddScriptProperty("showScrollBar", showScrollBar, true);
            AddScriptProperty("showHScrollBar", showHScrollBar, false);
            // allColumnWidth from GetAllColumnWidth(false) already includes the 17 px vertical
            // scrollbar, so it is taken off again here. Example: row numbers on and two visible
            // 100 px columns give 1+101+101+41+17 = 261, and 244 is sent.
            AddScriptProperty("allColumnWidth", allColumnWidth - (showScrollBar ? 17 : 0), 0);
            // Page size is displayRowCount when positive, otherwise defaultRowCount. A result of 1
            // or less falls back to pagerPageSize, or to 10 if that is not positive. Example:
            // displayRowCount 0, defaultRowCount 1 and pagerPageSize 0 give 10.
            int tempPageSize = displayRowCount > 0 ? displayRowCount : defaultRowCount;
            if (tempPageSize <= 1)
                tempPageSize = pagerPageSize > 0 ? pagerPageSize : cDefaultPageSize;
            AddScriptProperty("pageSize", tempPageSize);
            AddScriptProperty("defaultRowCount", defaultRowCount, cDefaultPageSize);
            AddScriptProperty("maxRowCount", maxRowCount, -1);
            AddScriptProperty("bands", bands);

            AddColumnsScript();

            // Without a pager the whole data source goes to the client. An editable grid also
            // registers the data source's runtime type for validation.
            if (pager == null)
            {
                AddScriptProperty("dataSource", dataSource);
                if (!readOnly && dataSource != null)
                    AddValidationType(dataSource.GetType());
            }
            else
            {
                // With a pager only the first page is sent, ordered by the single column sort that
                // InitColumns picked up (null if no column sets one).
                AddScriptProperty("pagerId", pager.ID);
                AddScriptProperty("dataSource", pager.GetDataSourceFirstPageItemList(defultDataOrder));
                AddScriptProperty("columnExpands", PagerInfo.GetDataSourceColumnExpands(dataSource));
                // A data source that supplies merged cells is accepted only on a read-only grid.
                // Otherwise a ScriptException is thrown.
                if (dataSource is IPagerDataCellMerge)
                {
                    if (!this.ReadOnly)
                        throw new ScriptException("只有只读的Grid才支持 IPagerDataCellMerge");
                    AddScriptProperty("cellMergeItems", PagerInfo.GetDataSourceCellMergeItems(dataSource));
                }
            }

            // configData is null until EndRender loads it.
            AddScriptProperty("configData", configData);

            AddScriptProperty("textColor", textColor);
            AddScriptProperty("popupMenu", popupMenu);
            AddScriptProperty("needRowIndex", needRowIndex, false);
            AddScriptProperty("wordWrap", wordWrap, true);
            AddScriptProperty("useCustomRendering", useCustomRendering, false);
            AddScriptProperty("useEvenRowColor", useEvenRowColor, true);
            AddScriptProperty("useHoverRowColor", useHoverRowColor, true);

            // Event values are script handler names stored as strings; each is passed to the
            // client under its event name.
            AddScriptEvent("selectionBeforeChanged", onSelectionBeforeChanged);
            AddScriptEvent("selectionChanged", onSelectionChanged);
            AddScriptEvent("beforeDataBind", onBeforeDataBind);
            AddScriptEvent("afterDataBind", onAfterDataBind);
            AddScriptEvent("rowEnterPress", onRowEnterPress);
            AddScriptEvent("rowKeyDown", onRowKeyDown);
            AddScriptEvent("rowClick", onRowClick);
            AddScriptEvent("rowDblClick", onRowDblClick);
            AddScriptEvent("rowMouseHover", onRowMouseHover);
            AddScriptProperty("mouseHoverTime", mouseHoverTime, cDefaultMouseHoverTime);
            AddScriptEvent("bodyMouseOut", onBodyMouseOut);
            AddScriptEvent("change", onChange);
            AddScriptEvent("focus", onFocus);
            AddScriptEvent("getRowNo", onGetRowNo);
            AddScriptEvent("cellBeginEdit", onCellBeginEdit);
            AddScriptEvent("rowRendering", onRowRendering);
            AddScriptEvent("cellRendering", onCellRendering);
            AddScriptEvent("newRecord", onNewRecord);
            AddScriptEvent("rowDeleting", onRowDeleting);
            AddScriptEvent("rowDeleted", onRowDeleted);
            AddScriptEvent("pagerPageBeforeChanged", onPagerPageBeforeChanged);
            AddScriptEvent("focusedColumnChanged", onFocusedColumnChanged);
            AddScriptEvent("summaryLoaded", onSummaryLoaded);
            AddScriptEvent("summaryChanged", onSummaryChanged);
            AddScriptEvent("getLoadedItems", onGetLoadedItems);
            AddScriptEvent("contextMenu", onContextMenu);
            // columnExpands holds the single entry set through the ColumnExpand property, or null.
            AddScriptProperty("columnExpands", columnExpands);
        }

        /// <summary>
        /// Sends the create parameters of every column that has no children. Columns with children
        /// are band headers and reach the client through "bands" instead.
        /// </summary>
        private void AddColumnsScript()
        {
            Galbenia.Web.Validation.ValidationRule validationRule = null;
            // When the grid is Required and bound to a DataField, a not-empty rule is registered
            // for that field. Each leaf column then gets the chance to attach itself to the rule.
            if (required && !string.IsNullOrEmpty(DataField))
            {
                validationRule = base.context.SetValidation(DataField, new Galbenia.Web.Validation.Validators.NotEmptyAttribute());
            }

            int count = columns.Count;
            ArrayList columnsParams = new ArrayList(count);
            for (int i = 0; i < count; i++)
            {
                Column column = columns[i];
                if (column.HasChildren)
                    continue;

                columnsParams.Add(column.GetCreateParams());

                if (validationRule != null)
                    column.CheckAddValidation(validationRule);
            }
            AddScriptProperty("columnsParams", columnsParams);
        }

        /// <summary>
        /// Walks the columns once and does four things. It records the default sort order, notes
        /// whether any column or band child has a name, builds the band list, and numbers the
        /// columns. Columns with children get Index values from a band counter. Other columns get
        /// Index values from a separate leaf counter. Example: [A, B with children, C] gives
        /// A.Index 0, B.Index 0 (band 0) and C.Index 1, and B's children get BandIndex 0.
        /// </summary>
        private void InitColumns()
        {
            int count = columns.Count;
            ArrayList bandParams = new ArrayList(count);
            int columnIndex = 0;
            int groupIndex = 0;
            for (int i = 0; i < count; i++)
            {
                Column column = columns[i];
                // Only one column may set a SortOrder together with a DataField. A second one
                // throws InvalidOperationException, because the pager can only order its first
                // page by one field.
                if (column.SortOrder != ColumnSortOrder.None && !string.IsNullOrEmpty(column.DataField))
                {
                    if (defultDataOrder != null)
                        throw new InvalidOperationException("只支持在一个列设置 SortOrder 属性");
                    defultDataOrder = new DataOrder(column.DataField, column.SortOrder == ColumnSortOrder.Ascending);
                }
                // A named column turns off the auto-width shrink in EndRender.
                if (column.HasName)
                    foundColumnExpand = true;
                if (column.HasChildren)
                {
                    _ScriptGridBand band = new _ScriptGridBand();
                    band.index = groupIndex;
                    band.name = column.Name;
                    band.caption = column.Caption;
                    band.reportField = column.ReportField;
                    bandParams.Add(band);

                    foreach (Column child in column.Children)
                    {
                        child.BandIndex = groupIndex;
                        if (child.HasName) foundColumnExpand = true;
                    }
                    column.Index = groupIndex;
                    groupIndex++;
                }
                else
                {
                    column.Index = columnIndex;
                    columnIndex++;
                }
            }

            // Stored for InitScript, which sends it as "bands".
            this.bands = bandParams;
        }
        #endregion

        #region 覆盖控件生成

        /// <summary>
        /// The top pager is written before the grid's own markup so it appears above it. The div
        /// opened here is closed at the end of EndRender.
        /// </summary>
        protected override void BeginRender(HtmlTextWriter writer)
        {
            if (pagerPosition == PagerPosition.Top || pagerPosition == PagerPosition.TopAndBottom)
                pager2 = CreatePager(writer, "PagerTop", "pager2");

            base.BeginRender(writer);

            writer.WriteBeginDiv();
        }

        /// <summary>
        /// Cached on first use as the page's InternalID plus "_" plus the control ID. It is sent to
        /// the client as "guid" and is the key prefix for saved configuration.
        /// </summary>
        private string guid;
        private string GUID
        {
            get
            {
                if (this.guid == null)
                    this.guid = this.Page.InternalID + "_" + ID;
                return this.guid;
            }
        }

        /// <summary>
        /// Selects one of several saved configurations for the same grid; it is appended to GUID to
        /// form the load key.
        /// </summary>
        private int configID;
        public int ConfigID
        {
            get { return configID; }
            set { configID = value; }
        }
        /// <summary>
        /// Saved per-grid settings, loaded in EndRender. They feed the caption, visibility and
        /// width lookups near the end of the class.
        /// </summary>
        private GridConfigData configData;
        internal GridConfigData ConfigData
        {
            get { return configData; }
        }

        /// <summary>
        /// Hook for subclasses. It is called after the body has run and before InitColumns, so
        /// columns added or changed here still get indexes and bands.
        /// </summary>
        protected virtual void DoConfigColumns()
        {
        }

        /// <summary>
        /// Order matters here. Configuration is loaded before the body runs, so columns can read
        /// saved overrides while they are created. InitColumns runs before any width work, and the
        /// scrollbar flags are settled before the heights that depend on them.
        /// </summary>
        protected override void EndRender(HtmlTextWriter writer)
        {
            this.configData = GridConfig.LoadData(this.GUID + "_" + configID);

            this.InvokeBody(writer);
            DoConfigColumns();
            this.InitColumns();

            // This call also hides RowDeleteColumn on a read-only grid. That side effect takes
            // place before the header and footer are rendered.
            this.allColumnWidth = GetAllColumnWidth(false);
            this.showHScrollBar = false;

            int innerWidth;
            

            // With no width set, the grid is sized to the sum of the columns' design widths and
            // shows no horizontal scrollbar.
            if (Width == 0)
            {
                innerWidth = GetAllColumnWidth(true);
                this.Width = innerWidth;
            }
            else
            {
                // With a width set, a horizontal scrollbar is always enabled.
                int width = this.Width;
                this.showHScrollBar = true;

                // The auto width may shrink to fit the columns only when neither the data source
                // nor any column brings expandable columns.
                bool useAutoWidth = !(dataSource is IPagerDataColumnExpand) && !(dataSource is IPagerDataColumnExpands) && !foundColumnExpand;
                int calulateWidth = this.allColumnWidth + 8;
                // AutoWidth replaces the declared width with the client width, when that is known
                // (positive). Without expandable columns it is capped at the column total plus 8.
                // Example: client width 1200 and allColumnWidth 500 give 508, so innerWidth is
                // 500.
                if (this.autoWidth)
                {
                    int screenWidth = this.context.GetGalbeniaClientWidth();
                    if (screenWidth > 0)
                    {
                        if (screenWidth > calulateWidth && useAutoWidth)
                            screenWidth = calulateWidth;
                        width = screenWidth;
                    }
                }

                // Takes off the 8 px spacing. Example: Width 600 without AutoWidth leaves
                // Style.Width at 592.
                innerWidth = width - 8;
                this.Width = innerWidth;
            }

            // Resizing needs the vertical scrollbar; without it allowResize is switched off. When
            // resizing stays on, the horizontal scrollbar is forced on.
            if (this.allowResize)
            {
                if (!this.showScrollBar)
                    this.allowResize = false;

                if (this.allowResize)
                {
                    showHScrollBar = true;
                }
            }

            int height = this.Height;
            int bodyNonHeight = 0;
            // With no height set, it is computed from the rows. Example: with a horizontal
            // scrollbar, no footer, displayRowCount 0 and DefaultRowCount 10, the height is
            // 20+17+0 + 10*21+1 = 248. A set height only loses the 8 px spacing.
            if (height == 0)
            {
                height = this.NonBodyHeight + ((displayRowCount > 0 ? displayRowCount : this.DefaultRowCount) * 21 + 1);
                this.Height = height;
            }
            else
            {
                height -= 8;
                this.Height = height;
            }

            base.EndRender(writer);

            // When scrolling horizontally, the header and footer wrappers are clipped to the
            // visible inner width while their tables keep the full column width. allWidth ends
            // with ";" so it can be put straight in front of "table-layout:fixed". If it is null,
            // the concatenation leaves just that rule.
            string allHeaderWidth = showHScrollBar ? "width:" + innerWidth + "px;overflow:hidden" : null;
            string allWidth = showHScrollBar ? "width:" + allColumnWidth + "px;" : null;

            if (showHeader)
            {
                writer.WriteBeginDiv();
                if (this.showHScrollBar)
                    writer.WriteStyleAttribute(allHeaderWidth);

                this.RenderHeader(writer, allWidth);

                writer.WriteEndTag(); // div
                // bodyNonHeight sums the fixed strips outside the body: 20 px for the header and
                // 21 px for the footer. The horizontal scrollbar stays inside the body. Example:
                // height 248 with a header and no footer leaves a 228 px body, which is 10 rows at
                // 21 px, plus 1, plus 17.
                bodyNonHeight += 20;
            }

            if (showFooter)
            {
                bodyNonHeight += 21;
            }

            // The body div is written empty; no row markup is written on the server.
            writer.WriteBeginDiv();
            if (showScrollBar)
            {
                writer.WriteClassAttribute("GridBody ScrollBar");
                writer.WriteStyleAttribute(string.Format("width:{0};height:{1}px;overflow:auto;", showHScrollBar ? innerWidth + "px" : "100%", height - bodyNonHeight));
            }
            else
            {
                writer.WriteClassAttribute("GridBody");
                writer.WriteStyleAttribute(string.Format("width:100%;height:{0}px;", height - bodyNonHeight));
            }
            writer.WriteEndTag(); // div

            if (showFooter)
            {
                writer.WriteBeginDiv();
                if (this.showHScrollBar)
                    writer.WriteStyleAttribute(allHeaderWidth);
                this.RenderFooter(writer, allWidth);
                writer.WriteEndTag(); // div
            }

            writer.WriteEndTag(); // div


            // Creating the bottom pager overwrites this.pager. When both positions are used, it
            // then refers to the bottom pager.
            if (this.pagerPosition == PagerPosition.Bottom || this.pagerPosition == PagerPosition.TopAndBottom)
                pager1 = CreatePager(writer, "PagerBottom", "pager1");
        }

        /// <summary>
        /// Height taken by everything but the rows: 20 for the header, 17 for a horizontal
        /// scrollbar and 21 for a footer. It reads showHScrollBar as it stands at call time.
        /// </summary>
        private int NonBodyHeight
        {
            get { return 20 + (this.showHScrollBar ? 17 : 0) + (this.showFooter ? 21 : 0); }
        }

        /// <summary>
        /// Writes a &lt;col&gt; element that fixes one column's width in the multi-level header.
        /// </summary>
        private static void WriteColWidth(HtmlTextWriter writer, int width)
        {
            writer.WriteBeginTag("col");
            writer.WriteWidthAttribute(width);
            writer.WriteEndTag();
        }
        /// <summary>
        /// With one header level, each column renders its own cell in a single row. With more
        /// levels, a colgroup first fixes the widths of the visible leaf columns. Then one row is
        /// written per level, holding the columns whose Level matches. The row-number and scrollbar
        /// cells are written on the first row only and span all levels.
        /// </summary>
        private void RenderHeader(HtmlTextWriter writer, string width)
        {
            bool singleRow = maxHeaderLevel == 1;

            writer.WriteBeginTable();
            writer.WriteClassAttribute("GridHeader");
            writer.WriteTableAttribute(0, 1, 0);
            writer.WriteStyleAttribute(width + "table-layout:fixed");
            if (singleRow)
            {
                writer.WriteBeginTr();
                writer.WriteClassAttribute("GridHeaderRow");
                if (showRowNo)
                    RenderRowNoHeader(writer, 1);

                foreach (Column column in columns)
                {
                    column.RenderTag(writer);
                }

                if (showScrollBar)
                {
                    RenderScrollBarHeader(writer, 1);
                }
                writer.WriteEndTag(); // tr
            }
            else
            {
                writer.WriteBeginTag("colgroup");
                writer.WriteIdAttribute(this.ClientID + "_colgroup");
                if (showRowNo)
                    WriteColWidth(writer, GetRowNoColumnWidth());
                foreach (Column column in columns)
                {
                    if (!column.HasChildren && column.RealVisible)
                        WriteColWidth(writer, column.RealWidth);
                }
                if (showScrollBar)
                    WriteColWidth(writer, GetScrollBarColumnWidth());
                writer.WriteEndTag(); // colgroup

                for (int i = 1; i <= maxHeaderLevel; i++)
                {
                    writer.WriteBeginTr();
                    writer.WriteClassAttribute("GridHeaderRow");
                    if (i == 1 && showRowNo)
                        RenderRowNoHeader(writer, maxHeaderLevel);
                    foreach (Column column in columns)
                    {
                        if (column.Level == i)
                        {
                            column.RenderTag(writer);
                        }
                    }
                    if (i == 1 && showScrollBar)
                    {
                        RenderScrollBarHeader(writer, maxHeaderLevel);
                    }
                    writer.WriteEndTag(); // tr
                }
            }

            writer.WriteEndTag(); // table
        }

        private static int GetRowNoColumnWidth()
        {
            return cRowNoColumnWidth;
        }

        /// <summary>
        /// Width of the blank header and footer cell that sits above and below the vertical
        /// scrollbar.
        /// </summary>
        private static int GetScrollBarColumnWidth()
        {
            return 16;
        }
        /// <summary>
        /// Row-number header cell; its caption comes from Settings.
        /// </summary>
        private static void RenderRowNoHeader(HtmlTextWriter writer, int rowSpan)
        {
            Column.DoRenderHeader(writer, null,
                true, Grid.GetRowNoColumnWidth(), "center", Settings.GridRowNoColumnCaption, rowSpan, 1);
        }
        private void RenderScrollBarHeader(HtmlTextWriter writer, int rowSpan)
        {
            Column.DoRenderHeader(writer, null,
                true, Grid.GetScrollBarColumnWidth(), "center", null, rowSpan, 1);
        }

        /// <summary>
        /// Footer row laid out like the header. The row-number cell shows SummaryText when it is
        /// not empty. Each leaf column gets a cell with its own visibility and width. A blank cell
        /// goes over the scrollbar.
        /// </summary>
        private void RenderFooter(HtmlTextWriter writer, string width)
        {
            writer.WriteBeginTable();
            writer.WriteClassAttribute("GridFooter");
            writer.WriteTableAttribute(0, 1, 0);
            writer.WriteStyleAttribute(width + "table-layout:fixed");
            writer.WriteBeginTr();
            writer.WriteClassAttribute("GridFooterRow");
            if (showRowNo)
                DoRenderFooter(writer, true, GetRowNoColumnWidth(), !string.IsNullOrEmpty(summaryText), summaryText, null);

            foreach (Column column in columns)
            {
                if (!column.HasChildren)
                {
                    // Despite its name, the flag is true for every column except RowDeleteColumn.
                    // It gives all other columns footer content and leaves the delete column's
                    // cell empty.
                    bool isDeleteColumn = !(column is RowDeleteColumn);
                    DoRenderFooter(writer, column.RealVisible, column.RealWidth, isDeleteColumn, null, column);
                }
            }

            if (showScrollBar)
            {
                DoRenderFooter(writer, true, GetScrollBarColumnWidth(), false, null, null);
            }

            writer.WriteEndTag(); // tr
            writer.WriteEndTag(); // table
        }

        /// <summary>
        /// Writes one footer cell. With hasText, a cell with no column renders the given text
        /// through the shared Column helper. A cell with a column renders through that column,
        /// which here always receives null text.
        /// </summary>
        private static void DoRenderFooter(HtmlTextWriter writer, bool visible, int width, bool hasText, string text, Column column)
        {
            writer.WriteBeginTd();
            writer.WriteClassAttribute("GridFooterCell");
            writer.WriteVisibleAttribute(visible);
            writer.WriteWidthAttribute(width);
            if (hasText)
            {
                if (column == null)
                    Column.DoRenderFooterContent(writer, text);
                else
                    column.InternalRenderFooterContent(writer, text);
            }
            writer.WriteEndInlineTag();
        }

        /// <summary>
        /// Builds a pager bound to this grid and copies the pager settings onto it. Only its markup
        /// is written here; its script is registered later in RegisterInitScript.
        /// </summary>
        private Pager CreatePager(HtmlTextWriter writer, string cssClass, string id)
        {
            this.pager = new Pager(this);
            pager.CssClass = cssClass;
            // Style.Width is read when the pager is created. For the bottom pager EndRender has
            // already taken 8 off it, so 592 becomes 598. The top pager is created before that
            // change.
            pager.Width = this.Style.Width + 8 - 2;
            pager.ID = this.ID + "_" + id;
            pager.DataSource = DataSource;
            pager.Target = this.ID;
            // The pager shows a summary when the grid has a footer or PagerHasSummary is set.
            pager.HasSummary = this.ShowFooter || this.PagerHasSummary;
            int tempPageSize = GetPagerPageSize();
            if (tempPageSize > 0)
                pager.PageSize = tempPageSize;
            pager.ShowAll = this.PagerShowAll;
            pager.SaveQueryParams = this.PagerSaveQueryParams;
            pager.ShowItemCount = this.PagerShowItemCount;
            pager.NumericButtonCount = this.PagerNumericButtonCount;
            pager.ShowRefreshButton = this.PagerShowRefreshButton;
            pager.AutoFocus = this.PagerAutoFocus;
            pager.SummaryLabel = this.PagerSummaryLabel;

            pager.RenderTagWithoutScript(writer);

            return pager;
        }

        /// <summary>
        /// With AutoPagerPageSize and a positive Height, the page size is the number of rows that
        /// fit the body, but never less than 2. Example: Height 248 with NonBodyHeight 37 gives
        /// (210+1)/21 = 10. Otherwise the result is PagerPageSize, and CreatePager ignores it when
        /// it is 0 or less. Height and the scroll flag are read as they stand at call time.
        /// </summary>
        private int GetPagerPageSize()
        {
            if (this.AutoPagerPageSize)
            {
                int height = this.Height;
                if (height > 0)
                {
                    int bodyHeight = height - this.NonBodyHeight - 1;
                    int tempSize = (bodyHeight + 1) / cRowHeight;
                    return tempSize > 1 ? tempSize : 2;
                }
            }
            return pagerPageSize;
        }

        /// <summary>
        /// Pager scripts are registered after the grid's own, because CreatePager wrote them
        /// without script.
        /// </summary>
        public override void RegisterInitScript(HtmlTextWriter writer)
        {
            base.RegisterInitScript(writer);

            if (pager2 != null)
                pager2.RegisterInitScript(writer);
            if (pager1 != null)
                pager1.RegisterInitScript(writer);
        }

        /// <summary>
        /// Total pixel width of the visible leaf columns. It starts at 1 and adds each column's
        /// width plus 1. The row-number column adds 41 and the vertical scrollbar adds 17.
        /// isDesignWidth chooses DesignWidth over RealWidth. On a read-only grid it also sets
        /// RowDeleteColumn columns invisible.
        /// </summary>
        private int GetAllColumnWidth(bool isDesignWidth)
        {
            int width = 1;


            foreach (Column column in columns)
            {
                if (this.readOnly && column is RowDeleteColumn)
                    column.Visible = false;

                if (column.RealVisible && !column.HasChildren)
                    width += (isDesignWidth ? column.DesignWidth : column.RealWidth) + 1;
            }

            return (this.showRowNo ? (cRowNoColumnWidth + 1) : 0) + width + (this.showScrollBar ? cVScrollBarWidth : 0);
        }

        #endregion

        #region 列

        /// <summary>
        /// Creates a column attached to this grid, appends it and returns it so the caller can
        /// configure it.
        /// </summary>
        public Column AddColumn()
        {
            Column column = new Column(this);
            AddColumn(column);
            return column;
        }

        public void AddColumn(Column column)
        {
            // The column is tied to the grid before it is added to the collection.
            column.SetGrid(this);
            columns.Add(column);
        }

        internal int MaxLevel
        {
            get { return maxHeaderLevel; }
        }

        /// <summary>
        /// Only ever raises the header depth. Any value above 1 switches RenderHeader to the
        /// multi-row layout.
        /// </summary>
        internal void SetMaxLevel(int level)
        {
            if (maxHeaderLevel < level)
                maxHeaderLevel = level;
        }

        #endregion

        #region Grid属性

        /// <summary>
        /// 0 means "not set". Height and page size then fall back to defaultRowCount.
        /// </summary>
        private int displayRowCount;

        private int defaultRowCount = cDefaultPageSize;
        /// <summary>
        /// Sent with -1 as the accompanying value.
        /// </summary>
        private int maxRowCount = -1;
        private int defaultColumnWidth = 85;
        private int maxHeaderLevel = 1;

        private bool showFooter;
        private bool showHeader = true;
        private bool showRowNo = true;
        private bool showLines = true;

        private bool hideSelection;
        private bool allowSort;
        private bool allowResize = Settings.GridDefaultAllowResize;
        private bool allowCopy = Settings.GridDefaultAllowCopy;
        private bool showScrollBar = true;
        private bool showHScrollBar;
        private int allColumnWidth;

        private bool readOnly = true;
        private bool modifyOnly;


        private PagerPosition pagerPosition = PagerPosition.None;
        private int pagerPageSize;
        private bool autoPagerPageSize = Settings.GridDefaultAutoPagerPageSize;
        private bool pagerShowAll;
        private bool pagerSaveQueryParams;
        private bool pagerShowItemCount = true;
        private int pagerNumericButtonCount = 10;
        private bool pagerShowRefreshButton = Settings.GridPagerDefaultShowRefreshButton;
        private bool pagerAutoFocus = true;
        private bool pagerHasSummary;
        private string pagerSummaryLabel;


        private string textColor;
        private string popupMenu;
        private bool needRowIndex;
        private int mouseHoverTime = cDefaultMouseHoverTime;
        /// <summary>
        /// Static and shared by all grids. It supplies the initial mouseHoverTime and is passed
        /// with it in InitScript.
        /// </summary>
        private static int cDefaultMouseHoverTime = 200;
        private bool wordWrap = true;
        private string summaryText;
        private bool autoWidth;
        private bool required;
        private bool useCustomRendering;
        private bool useEvenRowColor = true;
        private bool useHoverRowColor = true;

        private object dataSource;
        /// <summary>
        /// Set by InitColumns from the one column that has a SortOrder. It is used to order the
        /// pager's first page.
        /// </summary>
        private DataOrder defultDataOrder;
        /// <summary>
        /// Bottom pager, set only when the bottom position is rendered.
        /// </summary>
        private Pager pager1;
        /// <summary>
        /// Top pager, set only when the top position is rendered.
        /// </summary>
        private Pager pager2;
        /// <summary>
        /// The most recently created pager, which InitScript uses for pagerId and first-page data.
        /// </summary>
        private Pager pager;
        /// <summary>
        /// Set by InitColumns when any column or band child has a name. It stops EndRender
        /// shrinking the auto width.
        /// </summary>
        private bool foundColumnExpand;
        /// <summary>
        /// Band list built by InitColumns.
        /// </summary>
        private object bands;
        private object columnExpands;
        private ColumnCollection columns = new ColumnCollection();

        private string onSelectionBeforeChanged;
        private string onSelectionChanged;
        private string onBeforeDataBind;
        private string onAfterDataBind;
        private string onRowClick;
        private string onRowDblClick;
        private string onRowEnterPress;
        private string onRowKeyDown;
        private string onRowMouseHover;
        private string onBodyMouseOut;
        private string onChange;
        private string onGetRowNo;
        private string onGetLoadedItems;
        private string onCellBeginEdit;
        private string onRowRendering;
        private string onCellRendering;
        private string onNewRecord;
        private string onRowDeleting;
        private string onRowDeleted;
        private string onPagerPageBeforeChanged;
        private string onFocusedColumnChanged;
        private string onSummaryLoaded;
        private string onSummaryChanged;
        private string onFocus;
        private string onContextMenu;

        #endregion

        #region 公开属性

        // 以下属性必须设在创建字段的之外
        public int Width
        {
            // Wraps Style.Width directly, so EndRender's adjustments show through this property.
            get { return this.Style.Width; }
            set { this.Style.Width = value; }
        }

        public int Height
        {
            // Wraps Style.Height; EndRender writes the computed or reduced height back through it.
            get { return this.Style.Height; }
            set { this.Style.Height = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        public bool ModifyOnly
        {
            get { return modifyOnly; }
            set { modifyOnly = value; }
        }

        public bool ShowHeader
        {
            get { return showHeader; }
            set { showHeader = value; }
        }

        public bool ShowFooter
        {
            get { return showFooter; }
            set { showFooter = value; }
        }

        public bool ShowRowNo
        {
            get { return showRowNo; }
            set { showRowNo = value; }
        }

        public bool ShowScrollBar
        {
            get { return showScrollBar; }
            set { showScrollBar = value; }
        }

        public bool ShowLines
        {
            get { return showLines; }
            set { showLines = value; }
        }

        public int DisplayRowCount
        {
            get { return displayRowCount; }
            set { displayRowCount = value; }
        }

        public int DefaultRowCount
        {
            get { return defaultRowCount; }
            set { defaultRowCount = value; }
        }

        public int MaxRowCount
        {
            get { return maxRowCount; }
            set { maxRowCount = value; }
        }

        public bool HideSelection
        {
            get { return hideSelection; }
            set { hideSelection = value; }
        }

        public bool AllowSort
        {
            get { return allowSort; }
            set { allowSort = value; }
        }

        public bool AllowCopy
        {
            get { return allowCopy; }
            set { allowCopy = value; }
        }


        public bool AllowResize
        {
            get { return allowResize; }
            set { allowResize = value; }
        }

        public string TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        public string PopupMenu
        {
            get { return popupMenu; }
            set { popupMenu = value; }
        }

        public bool NeedRowIndex
        {
            get { return needRowIndex; }
            set { needRowIndex = value; }
        }

        public bool WordWrap
        {
            get { return wordWrap; }
            set { this.wordWrap = value; }
        }

        public string SummaryText
        {
            get { return summaryText; }
            set { summaryText = value; }
        }

        public bool AutoWidth
        {
            get { return this.autoWidth; }
            set { this.autoWidth = value; }
        }

        public bool Required
        {
            get { return this.required; }
            set { this.required = value; }
        }

        public int DefaultColumnWidth
        {
            get { return this.defaultColumnWidth; }
            set { this.defaultColumnWidth = value; }
        }

        public bool UseCustomRendering
        {
            get { return useCustomRendering; }
            set { this.useCustomRendering = value; }
        }

        public bool UseEvenRowColor
        {
            get { return useEvenRowColor; }
            set { this.useEvenRowColor = value; }
        }

        public bool UseHoverRowColor
        {
            get { return useHoverRowColor; }
            set { this.useHoverRowColor = value; }
        }

        public object ColumnExpand
        {
            get { return columnExpands; }
            // Accepts only a ColumnExpandInfo with a non-empty Name, and throws
            // InvalidOperationException otherwise. The value is wrapped into a one-element array
            // of script info, replacing any earlier one. The getter returns that array, not the
            // value that was set.
            set
            {
                if (!(value is ColumnExpandInfo)) throw new InvalidOperationException();
                ColumnExpandInfo info = (ColumnExpandInfo)value;
                if (string.IsNullOrEmpty(info.Name)) throw new InvalidOperationException();
                _ScriptColumnExpandInfo scriptInfo = new _ScriptColumnExpandInfo(info);
                this.columnExpands = new object[] { scriptInfo };
            }
        }

        public ColumnCollection Columns
        {
            get { return this.columns; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                SetDataSource(value);
            }
        }

        /// <summary>
        /// A DataTable is turned into an object list through DbHelper before it is stored; any
        /// other value is kept as given. It is virtual, so subclasses can change how data sources
        /// are taken in.
        /// </summary>
        protected virtual void SetDataSource(object value)
        {
            if (value is System.Data.DataTable)
                dataSource = DbHelper.DataTableToObjectList((System.Data.DataTable)value);
            else
                dataSource = value;
        }

        public PagerPosition Pager
        {
            get { return this.pagerPosition; }
            set { this.pagerPosition = value; }
        }

        public int PagerPageSize
        {
            get { return this.pagerPageSize; }
            set { this.pagerPageSize = value; }
        }

        public bool AutoPagerPageSize
        {
            get { return this.autoPagerPageSize; }
            set { this.autoPagerPageSize = value; }
        }

        public bool PagerShowAll
        {
            get { return this.pagerShowAll; }
            set { this.pagerShowAll = value; }
        }

        public bool PagerSaveQueryParams
        {
            get { return this.pagerSaveQueryParams; }
            set { this.pagerSaveQueryParams = value; }
        }

        public bool PagerShowItemCount
        {
            get { return this.pagerShowItemCount; }
            set { this.pagerShowItemCount = value; }
        }

        public int PagerNumericButtonCount
        {
            get { return this.pagerNumericButtonCount; }
            set { this.pagerNumericButtonCount = value; }
        }

        public bool PagerShowRefreshButton
        {
            get { return this.pagerShowRefreshButton; }
            set { this.pagerShowRefreshButton = value; }
        }

        public bool PagerAutoFocus
        {
            get { return this.pagerAutoFocus; }
            set { this.pagerAutoFocus = value; }
        }

        public bool PagerHasSummary
        {
            get { return this.pagerHasSummary; }
            set { this.pagerHasSummary = value; }
        }

        public string PagerSummaryLabel
        {
            get { return this.pagerSummaryLabel; }
            set { this.pagerSummaryLabel = value; }
        }

        public string OnSelectionBeforeChanged
        {
            get { return onSelectionBeforeChanged; }
            set { onSelectionBeforeChanged = value; }
        }

        public string OnSelectionChanged
        {
            get { return onSelectionChanged; }
            set { onSelectionChanged = value; }
        }

        public string OnBeforeDataBind
        {
            get { return onBeforeDataBind; }
            set { onBeforeDataBind = value; }
        }

        public string OnAfterDataBind
        {
            get { return onAfterDataBind; }
            set { onAfterDataBind = value; }
        }

        public string OnRowEnterPress
        {
            get { return onRowEnterPress; }
            set { onRowEnterPress = value; }
        }

        public string OnRowKeyDown
        {
            get { return onRowKeyDown; }
            set { onRowKeyDown = value; }
        }

        public string OnRowClick
        {
            get { return onRowClick; }
            set { onRowClick = value; }
        }

        public string OnRowDblClick
        {
            get { return onRowDblClick; }
            set { onRowDblClick = value; }
        }

        public string OnRowMouseHover
        {
            get { return this.onRowMouseHover; }
            set { this.onRowMouseHover = value; }
        }

        public int MouseHoverTime
        {
            get { return this.mouseHoverTime; }
            set { this.mouseHoverTime = value; }
        }

        public string OnBodyMouseOut
        {
            get { return this.onBodyMouseOut; }
            set { this.onBodyMouseOut = value; }
        }

        public string OnChange
        {
            get { return onChange; }
            set { onChange = value; }
        }

        public string OnGetRowNo
        {
            get { return onGetRowNo; }
            set { onGetRowNo = value; }
        }

        public string OnCellBeginEdit
        {
            get { return onCellBeginEdit; }
            set { onCellBeginEdit = value; }
        }
        public string OnRowRendering
        {
            get { return onRowRendering; }
            set { onRowRendering = value; }
        }
        public string OnCellRendering
        {
            get { return onCellRendering; }
            set { onCellRendering = value; }
        }
        public string OnNewRecord
        {
            get { return onNewRecord; }
            set { onNewRecord = value; }
        }
        public string OnRowDeleting
        {
            get { return onRowDeleting; }
            set { onRowDeleting = value; }
        }
        public string OnRowDeleted
        {
            get { return onRowDeleted; }
            set { onRowDeleted = value; }
        }
        public string OnGetLoadedItems
        {
            get { return onGetLoadedItems; }
            set { onGetLoadedItems = value; }
        }
        public string OnPagerPageBeforeChanged
        {
            get { return onPagerPageBeforeChanged; }
            set { onPagerPageBeforeChanged = value; }
        }
        public string OnFocusedColumnChanged
        {
            get { return onFocusedColumnChanged; }
            set { onFocusedColumnChanged = value; }
        }
        public string OnSummaryChanged
        {
            get { return onSummaryChanged; }
            set { onSummaryChanged = value; }
        }
        public string OnSummaryLoaded
        {
            get { return onSummaryLoaded; }
            set { onSummaryLoaded = value; }
        }
        public string OnFocus
        {
            get { return onFocus; }
            set { onFocus = value; }
        }
        public string OnContextMenu
        {
            get { return onContextMenu; }
            set { onContextMenu = value; }
        }
        #endregion

        #region 内部数据项

        /// <summary>
        /// A saved caption overrides the given one only when the name is not null, has an entry,
        /// and the entry is not empty.
        /// </summary>
        internal string GetColumnCaption(string name, string caption)
        {
            if (this.configData != null && this.configData.ColumnsCaption != null && name != null
                && this.configData.ColumnsCaption.ContainsKey(name))
            {
                string value = (string)this.configData.ColumnsCaption[name];
                if (!string.IsNullOrEmpty(value))
                    return value;
            }
            return caption;
        }

        /// <summary>
        /// A saved visibility overrides the given one whenever an entry exists for the name, even
        /// when it is false. The stored value must be a boxed bool, or the cast throws
        /// InvalidCastException.
        /// </summary>
        internal bool GetColumnVisible(string name, bool visible)
        {
            if (this.configData != null && this.configData.ColumnsVisible != null && name != null
                && this.configData.ColumnsVisible.ContainsKey(name))
                return (bool)this.configData.ColumnsVisible[name];

            return visible;
        }


        /// <summary>
        /// A saved width applies only while resizing is allowed and the stored value is positive;
        /// otherwise the given width is kept. The stored value must be a boxed int for the cast to
        /// succeed.
        /// </summary>
        internal int GetColumnWidth(string name, int width)
        {
            if (allowResize && this.configData != null && this.configData.ColumnsWidth != null && name != null
                && this.configData.ColumnsWidth.ContainsKey(name))
            {
                int value = (int)this.configData.ColumnsWidth[name];
                if (value > 0)
                    return value;
            }
            return width;
        }

        #endregion

        #region Internal - Shared

        /// <summary>
        /// One band (a column with children), in the form sent to the client inside "bands". index
        /// is the band's position as counted by InitColumns.
        /// </summary>
        public class _ScriptGridBand
        {
            public int index;
            public string name;
            public string caption;
            public string reportField;
        }

        #endregion
    }


    // 文字列
    public class TextColumn : Column
    {
        private int maxLength;
        private int maxByteLength;
        private string onEnterPress;

        protected override string GetScriptTypeName()
        {
            return "TextColumn";
        }

        /// <summary>
        /// Adds text length limits, where 0 means unset, and an enter-press handler to the base
        /// column script.
        /// </summary>
        protected override void InitScript()
        {
            base.InitScript();

            AddScriptProperty("maxLength", maxLength, 0);
            AddScriptProperty("maxByteLength", maxByteLength, 0);
            AddScriptEvent("enterPress", onEnterPress);
        }

        public int MaxLength
        {
            get { return this.maxLength; }
            set { this.maxLength = value; }
        }

        public int MaxByteLength
        {
            get { return this.maxByteLength; }
            set { this.maxByteLength = value; }
        }

        public string OnEnterPress
        {
            get { return this.onEnterPress; }
            set { this.onEnterPress = value; }
        }
    }

    // HyperLink  的列
    public class HyperLinkColumn : Column
    {
        private string onClick;

        protected override string GetScriptTypeName()
        {
            return "HyperLinkColumn";
        }

        /// <summary>
        /// Adds a click handler name to the base column script.
        /// </summary>
        protected override void InitScript()
        {
            base.InitScript();

            AddScriptEvent("click", onClick);
        }

        public string OnClick
        {
            get { return onClick; }
            set { onClick = value; }
        }
    }
}
