// Stand-in for Microsoft Excel and its interop assembly (Microsoft.Office.Interop.Excel), which
// need Excel itself and can't run here. It holds only the members that Form1 calls and does their
// work on .xlsx files through EPPlus 4.5.3.3; like EPPlus it reads .xlsx only, not the old .xls.
// The interface Font stands in the first commit's own file beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPasteType { xlPasteAll, xlPasteFormats }

    public enum XlPasteSpecialOperation { xlPasteSpecialOperationNone }

    public enum XlDeleteShiftDirection { xlShiftUp }

    // An interface, as in the interop assembly, since a class can't hold a member of its own name;
    // its CoClass lets "new Application()" compile.
    [ComImport, Guid("e3890d01-cc7d-43cc-8fc1-3f5ff321701a"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        Workbooks Workbooks { get; }
        bool Visible { set; }
        Application Application { get; }
        void Quit();
    }

    public class ApplicationClass : Application
    {
        Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks { get { return workbooks; } }

        public bool Visible { set { } }

        public Application Application { get { return this; } }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        List<Workbook> open = new List<Workbook>();

        // As Excel does, a file that doesn't exist throws; the other arguments change nothing here.
        public Workbook Open(string Filename, params object[] options)
        {
            if (!File.Exists(Filename))
                throw new FileNotFoundException("找不到文件 " + Filename, Filename);
            Workbook book = new Workbook(new ExcelPackage(new FileInfo(Filename)));
            open.Add(book);
            return book;
        }

        public void Close()
        {
            foreach (Workbook book in open)
                book.Close(null, null, null);
            open.Clear();
        }
    }

    public class Workbook
    {
        ExcelPackage package;

        internal Workbook(ExcelPackage package)
        {
            this.package = package;
        }

        public Sheets Worksheets { get { return new Sheets(package.Workbook.Worksheets); } }

        public void Save()
        {
            package.Save();
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            package.Dispose();
        }
    }

    public class Sheets
    {
        ExcelWorksheets worksheets;

        internal Sheets(ExcelWorksheets worksheets)
        {
            this.worksheets = worksheets;
        }

        // Worksheets[1] is the first sheet.
        public object this[object Index] { get { return new Worksheet(worksheets[Convert.ToInt32(Index)]); } }
    }

    public class Worksheet
    {
        ExcelWorksheet sheet;

        internal Worksheet(ExcelWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range Cells { get { return new Range(sheet, 1, 1, ExcelPackage.MaxRows, ExcelPackage.MaxColumns); } }

        public Range UsedRange
        {
            get
            {
                ExcelAddressBase used = sheet.Dimension ?? new ExcelAddressBase("A1");
                return new Range(sheet, used.Start.Row, used.Start.Column, used.End.Row, used.End.Column);
            }
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            return Cells.get_Range(Cell1, Cell2);
        }

        public PageSetup PageSetup { get { return new PageSetup(sheet); } }
    }

    public class PageSetup
    {
        ExcelWorksheet sheet;

        internal PageSetup(ExcelWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public string PrintArea { set { sheet.PrinterSettings.PrintArea = sheet.Cells[value]; } }
    }

    public class Range
    {
        static Range copied;   // what Copy put on the clipboard for PasteSpecial
        ExcelWorksheet sheet;
        int top, left, bottom, right;
        int count;             // the rows of Rows, the columns of Columns, else the cells

        // Excel orders the corners: A104:H99 is the range A99:H104.
        internal Range(ExcelWorksheet sheet, int row1, int column1, int row2, int column2)
        {
            this.sheet = sheet;
            top = Math.Min(row1, row2);
            bottom = Math.Max(row1, row2);
            left = Math.Min(column1, column2);
            right = Math.Max(column1, column2);
            count = (bottom - top + 1) * (right - left + 1);
        }

        ExcelRange area { get { return sheet.Cells[top, left, bottom, right]; } }

        // Cells[r, c] counts from the range's first cell; Rows[k, Type.Missing] is the range's k-th row.
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = top + Convert.ToInt32(RowIndex) - 1;
                if (ColumnIndex is System.Reflection.Missing)
                    return new Range(sheet, row, left, row, right);
                int column = left + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, row, column, row, column);
            }
            set
            {
                sheet.Cells[top + Convert.ToInt32(RowIndex) - 1, left + Convert.ToInt32(ColumnIndex) - 1].Value = value;
            }
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            ExcelAddressBase address = new ExcelAddressBase((string)Cell1);
            return new Range(sheet, top + address.Start.Row - 1, left + address.Start.Column - 1,
                top + address.End.Row - 1, left + address.End.Column - 1);
        }

        public object Text { get { return area.Text; } }

        public Font Font { get { return new RangeFont(area.Style.Font); } }

        // The same cells, with Count counting what Rows or Columns counts.
        Range Counting(int count)
        {
            Range same = new Range(sheet, top, left, bottom, right);
            same.count = count;
            return same;
        }

        public Range Rows { get { return Counting(bottom - top + 1); } }

        public Range Columns { get { return Counting(right - left + 1); } }

        public int Count { get { return count; } }

        public Range EntireRow { get { return new Range(sheet, top, 1, bottom, ExcelPackage.MaxColumns); } }

        public object RowHeight
        {
            get { return sheet.Row(top).Height; }
            set
            {
                for (int row = top; row <= bottom; row++)
                    sheet.Row(row).Height = Convert.ToDouble(value);
            }
        }

        // Form1 deletes whole rows (EntireRow) and shifts the rows below up.
        public void Delete(object Shift)
        {
            sheet.DeleteRow(top, bottom - top + 1);
        }

        public void Copy(object Destination)
        {
            copied = this;
        }

        // xlPasteAll pastes contents and formats, xlPasteFormats the formats alone.
        public void PasteSpecial(XlPasteType Paste, XlPasteSpecialOperation Operation, object SkipBlanks, object Transpose)
        {
            if (Paste == XlPasteType.xlPasteAll)
            {
                copied.area.Copy(sheet.Cells[top, left]);
                return;
            }
            for (int row = 0; row <= copied.bottom - copied.top; row++)
                for (int column = 0; column <= copied.right - copied.left; column++)
                    sheet.Cells[top + row, left + column].StyleID = copied.sheet.Cells[copied.top + row, copied.left + column].StyleID;
        }
    }

    // The first commit's Font interface over EPPlus's font; Color is Excel's number, red in its lowest byte.
    class RangeFont : Font
    {
        OfficeOpenXml.Style.ExcelFont font;

        internal RangeFont(OfficeOpenXml.Style.ExcelFont font)
        {
            this.font = font;
        }

        public object Color
        {
            get { throw new NotSupportedException(); }
            set
            {
                int color = Convert.ToInt32(value);
                font.Color.SetColor(System.Drawing.Color.FromArgb(color & 0xFF, (color >> 8) & 0xFF, (color >> 16) & 0xFF));
            }
        }

        public object Underline
        {
            get { throw new NotSupportedException(); }
            set { font.UnderLine = Convert.ToBoolean(value); }
        }
    }
}

namespace JPG合并成PDF
{
    // Found before System.Runtime.InteropServices.Marshal by Form1's calls: Mono's ReleaseComObject
    // throws for any object that is not a real COM object, such as the stand-in's own.
    static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            if (System.Runtime.InteropServices.Marshal.IsComObject(o))
                return System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            return 0;
        }
    }
}
