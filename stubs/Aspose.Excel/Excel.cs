// Stand-in for Aspose.Excel (paid licence, not used here): the workbook, sheet, cell, range and style
// members that 002 UI/Report/Export.cs calls, handing on to NPOI (HSSF) to write the .xls file.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Aspose.Excel
{
    /// <summary>Aspose's licence file loader. NPOI needs no licence, so there is nothing to load.</summary>
    public class License
    {
        /// <summary>
        /// Loads nothing and checks nothing, so any path, even one to a missing file, is accepted;
        /// Aspose's SetLicense reads the licence file and throws when it cannot load it.
        /// </summary>
        public void SetLicense(string licenseFile)
        {
        }
    }

    /// <summary>
    /// Only Excel2003 is declared here, while Aspose's FileFormatType lists further formats.
    /// </summary>
    public enum FileFormatType
    {
        Excel2003
    }

    /// <summary>
    /// Only General and Center are declared here; Aspose's TextAlignmentType also has values such
    /// as Left, Right, Top and Bottom.
    /// </summary>
    public enum TextAlignmentType
    {
        General,
        Center
    }

    /// <summary>A workbook; like Aspose's it starts with one sheet.</summary>
    public class Excel
    {
        private readonly HSSFWorkbook workbook = new HSSFWorkbook();
        private readonly Worksheets worksheets;

        public Excel()
        {
            worksheets = new Worksheets(this.workbook);
        }

        public Worksheets Worksheets
        {
            get { return worksheets; }
        }

        /// <summary>Writes the workbook; the stream stays open.</summary>
        public void Save(Stream stream, FileFormatType fileFormatType)
        {
            // HSSF allows ~4000 cell styles per workbook, so equal styles share one NPOI style.
            var styles = new Dictionary<string, ICellStyle>();
            foreach (Worksheet sheet in worksheets.All)
            {
                foreach (Cell cell in sheet.Cells.AllCells)
                {
                    Style s = cell.Style;
                    string key = s.Font.Name + "|" + s.Font.Size + "|" + s.Font.IsBold + "|" + s.HorizontalAlignment + "|" + s.VerticalAlignment + "|" + s.Custom;
                    ICellStyle cellStyle;
                    if (!styles.TryGetValue(key, out cellStyle))
                    {
                        IFont font = workbook.CreateFont();
                        if (s.Font.Name != null)
                            font.FontName = s.Font.Name;
                        font.FontHeightInPoints = s.Font.Size;
                        font.IsBold = s.Font.IsBold;
                        cellStyle = workbook.CreateCellStyle();
                        cellStyle.SetFont(font);
                        cellStyle.Alignment = ToHorizontal(s.HorizontalAlignment);
                        cellStyle.VerticalAlignment = ToVertical(s.VerticalAlignment);
                        if (s.Custom != null)
                            cellStyle.DataFormat = workbook.CreateDataFormat().GetFormat(s.Custom);
                        styles.Add(key, cellStyle);
                    }
                    cell.NpoiCell.CellStyle = cellStyle;
                }
            }
            // The fileFormatType argument is ignored, so the output is always an HSSF .xls
            // workbook; Aspose writes the format it is given.
            workbook.Write(stream, true);
        }

        private static HorizontalAlignment ToHorizontal(TextAlignmentType t)
        {
            return t == TextAlignmentType.Center ? HorizontalAlignment.Center : HorizontalAlignment.General;
        }

        private static VerticalAlignment ToVertical(TextAlignmentType t)
        {
            return t == TextAlignmentType.Center ? VerticalAlignment.Center : VerticalAlignment.Bottom;
        }
    }

    public class Worksheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Worksheets(HSSFWorkbook workbook)
        {
            sheets.Add(new Worksheet(workbook, workbook.CreateSheet("Sheet1")));
        }

        public Worksheet this[int index]
        {
            get { return sheets[index]; }
        }

        internal IEnumerable<Worksheet> All
        {
            get { return sheets; }
        }
    }

    public class Worksheet
    {
        private readonly HSSFWorkbook workbook;
        private readonly ISheet sheet;
        private readonly Cells cells;

        internal Worksheet(HSSFWorkbook workbook, ISheet sheet)
        {
            this.workbook = workbook;
            this.sheet = sheet;
            cells = new Cells(sheet);
        }

        public string Name
        {
            get { return sheet.SheetName; }
            set { workbook.SetSheetName(workbook.GetSheetIndex(sheet), value); }
        }

        public Cells Cells
        {
            get { return cells; }
        }
    }

    public class Cells
    {
        private readonly ISheet sheet;
        private readonly Dictionary<long, Cell> cells = new Dictionary<long, Cell>();

        internal Cells(ISheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>Default column width, in characters.</summary>
        public double StandardWidth
        {
            get { return sheet.DefaultColumnWidth; }
            set { sheet.DefaultColumnWidth = value; }
        }

        /// <summary>Row height in points.</summary>
        public void SetRowHeight(int row, double height)
        {
            GetRow(row).HeightInPoints = (float)height;
        }

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            return new Range(this, firstRow, firstColumn, totalRows, totalColumns);
        }

        internal IEnumerable<Cell> AllCells
        {
            get { return cells.Values; }
        }

        internal ISheet Sheet
        {
            get { return sheet; }
        }

        internal Cell GetCell(int row, int column)
        {
            long key = ((long)row << 16) | (uint)column;
            Cell cell;
            if (!cells.TryGetValue(key, out cell))
            {
                IRow r = GetRow(row);
                cell = new Cell(r.GetCell(column) ?? r.CreateCell(column));
                cells.Add(key, cell);
            }
            return cell;
        }

        private IRow GetRow(int row)
        {
            return sheet.GetRow(row) ?? sheet.CreateRow(row);
        }
    }

    public class Range
    {
        private readonly Cells cells;
        private readonly int firstRow, firstColumn, totalRows, totalColumns;

        internal Range(Cells cells, int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            this.cells = cells;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.totalRows = totalRows;
            this.totalColumns = totalColumns;
        }

        /// <summary>The cell at the offset inside the range.</summary>
        public Cell this[int rowOffset, int columnOffset]
        {
            get { return cells.GetCell(firstRow + rowOffset, firstColumn + columnOffset); }
        }

        public void Merge()
        {
            // A one-cell range has nothing to merge (NPOI refuses it).
            if (totalRows * totalColumns > 1)
                cells.Sheet.AddMergedRegion(new CellRangeAddress(firstRow, firstRow + totalRows - 1, firstColumn, firstColumn + totalColumns - 1));
        }
    }

    public class Cell
    {
        private readonly ICell cell;
        private readonly Style style = new Style();

        internal Cell(ICell cell)
        {
            this.cell = cell;
        }

        internal ICell NpoiCell
        {
            get { return cell; }
        }

        public Style Style
        {
            get { return style; }
        }

        public void PutValue(string value)
        {
            cell.SetCellValue(value);
        }

        public void PutValue(int value)
        {
            cell.SetCellValue(value);
        }

        public void PutValue(double value)
        {
            cell.SetCellValue(value);
        }

        /// <summary>A date is a number in Excel; it gets a date format unless a custom one is set.</summary>
        public void PutValue(DateTime value)
        {
            cell.SetCellValue(value);
            if (style.Custom == null)
                style.Custom = "yyyy-mm-dd hh:mm:ss";
        }
    }

    public class Style
    {
        private readonly Font font = new Font();

        public Font Font
        {
            get { return font; }
        }

        public TextAlignmentType HorizontalAlignment { get; set; }

        public TextAlignmentType VerticalAlignment { get; set; }

        /// <summary>Custom number format, e.g. "0,0.00".</summary>
        public string Custom { get; set; }
    }

    public class Font
    {
        public Font()
        {
            Size = 10;
        }

        public string Name { get; set; }

        public int Size { get; set; }

        public bool IsBold { get; set; }
    }
}
