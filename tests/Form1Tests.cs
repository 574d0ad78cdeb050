using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JPG合并成PDF;
using OfficeOpenXml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The window's jobs, through Form1 as the program joins it: behind the dongle check, a shown Form1
// whose buttons are clicked.
public class Form1Tests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly Form1 form = new Form1();

    public Form1Tests()
    {
        Directory.CreateDirectory(dir);
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
        Directory.Delete(dir, true);
    }

    Control Find(string name)
    {
        return form.Controls.Find(name, true)[0];
    }

    List<string> Click(string button)
    {
        return CloseNewForms(((Button)Find(button)).PerformClick);
    }

    // Runs act while a timer closes each form that it opens, such as a MessageBox; returns their texts.
    internal static List<string> CloseNewForms(Action act)
    {
        List<Form> before = Application.OpenForms.Cast<Form>().ToList();
        List<string> shown = new List<string>();
        using (Timer timer = new Timer { Interval = 200 })
        {
            timer.Tick += delegate
            {
                foreach (Form opened in Application.OpenForms.Cast<Form>().Except(before).ToList())
                {
                    FieldInfo message = opened.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    shown.Add(message != null ? (string)message.GetValue(opened) : opened.Text);
                    opened.Close();
                }
            };
            timer.Start();
            act();
        }
        return shown;
    }

    static ExcelWorksheet FirstSheet(ExcelPackage package)
    {
        return package.Workbook.Worksheets[1];
    }

    static IEnumerable<int> TitleRows(ExcelWorksheet sheet)
    {
        return Enumerable.Range(1, 200).Where(row => sheet.Cells[row, 1].Text == "卷内目录");
    }

    static string Cell(string volume, int page, int row, int column)
    {
        return volume + "/" + page + "/" + row + "/" + column;
    }

    // A catalogue in the template's layout: page p's number in D2 of that page, its rows from row 5.
    static void WriteCatalogue(string folder, string volume, params int[] rowsOfPages)
    {
        using (ExcelPackage package = new ExcelPackage(new FileInfo(Path.Combine(folder, volume + ".xlsx"))))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets.Add("卷内");
            for (int page = 1; page <= rowsOfPages.Length; page++)
            {
                sheet.Cells[(page - 1) * 33 + 2, 4].Value = volume + "-" + page;
                for (int row = 1; row <= rowsOfPages[page - 1]; row++)
                    for (int column = 1; column <= 8; column++)
                        sheet.Cells[(page - 1) * 33 + 4 + row, column].Value = Cell(volume, page, row, column);
            }
            package.Save();
        }
    }

    [Fact]
    public void TemplateGenerationRepeatsPageOneUpToTheMaximumRow()
    {
        Find("txtSourceDir").Text = dir;
        Find("txtImageDir").Text = dir;
        Find("txtJuanMaxRow").Text = "132";

        Assert.Equal(new[] { "模板生成完成" }, Click("button1"));

        using (ExcelPackage package = new ExcelPackage(new FileInfo(Path.Combine(Application.StartupPath, "template.xlsx"))))
        {
            ExcelWorksheet sheet = FirstSheet(package);
            Assert.Equal(new[] { 1, 34, 67, 100, 133 }, TitleRows(sheet));
            Assert.Equal("文件编号", sheet.Cells[136, 1].Text);
            for (int row = 34; row <= 165; row++)
                Assert.Equal(sheet.Row((row - 1) % 33 + 1).Height, sheet.Row(row).Height);
            Assert.Equal("'卷内'!$A$1:$H$132", sheet.PrinterSettings.PrintArea.Address);
        }
    }

    [Fact]
    public void StartMergesTheCataloguesPageByPageInNaturalOrder()
    {
        string source = Path.Combine(dir, "卷内目录"), output = Path.Combine(dir, "合并");
        Directory.CreateDirectory(source);
        Directory.CreateDirectory(output);
        WriteCatalogue(source, "卷2", 29, 3);
        WriteCatalogue(source, "卷10", 2);
        Find("txtSourceDir").Text = source;
        Find("txtImageDir").Text = output;
        Find("txtJuanMaxRow").Text = "132";
        Click("button1");

        Assert.Equal(new[] { "完成!" }, Click("button6"));

        Assert.Contains("共有【2】个卷内目录", Find("richTextBox2").Text);
        using (ExcelPackage package = new ExcelPackage(new FileInfo(Path.Combine(output, "合并.xlsx"))))
        {
            ExcelWorksheet sheet = FirstSheet(package);
            var pages = new[] { Tuple.Create("卷2", 1, 29), Tuple.Create("卷2", 2, 3), Tuple.Create("卷10", 1, 2) };
            for (int k = 0; k < pages.Length; k++)
            {
                string volume = pages[k].Item1;
                int page = pages[k].Item2, rows = pages[k].Item3;
                Assert.Equal(volume + "-" + page, sheet.Cells[k * 33 + 2, 4].Text);
                for (int row = 1; row <= 29; row++)
                    for (int column = 1; column <= 8; column++)
                        Assert.Equal(row <= rows ? Cell(volume, page, row, column) : "", sheet.Cells[k * 33 + 4 + row, column].Text);
            }
            // Rows 104 to 132 are deleted: the fifth page's title moves up from row 133 to row 104.
            Assert.Equal(new[] { 1, 34, 67, 100, 104 }, TitleRows(sheet));
        }
    }

    [Fact]
    public void StartLogsAMissingCatalogueFolderAndAnEmptyOutputFolder()
    {
        Find("txtSourceDir").Text = Path.Combine(dir, "无此目录");
        Find("txtImageDir").Text = dir;
        Assert.Empty(Click("button6"));
        Assert.Contains("卷内目录不存在。", Find("richTextBox2").Text);

        Find("txtSourceDir").Text = dir;
        Find("txtImageDir").Text = "";
        Assert.Empty(Click("button6"));
        Assert.Contains("请指定生成文件。", Find("richTextBox2").Text);
    }

    [Fact]
    public void ANewForm1ShowsTheFoldersOfTheLastRun()
    {
        Find("txtSourceDir").Text = Path.Combine(dir, "卷内目录");
        Find("txtImageDir").Text = Path.Combine(dir, "合并");
        Click("button6");

        using (Form1 next = new Form1())
        {
            next.Show();
            Assert.Equal(Path.Combine(dir, "卷内目录"), next.Controls.Find("txtSourceDir", true)[0].Text);
            Assert.Equal(Path.Combine(dir, "合并"), next.Controls.Find("txtImageDir", true)[0].Text);
        }
    }

    [Fact]
    public void TheStartRefusesWithoutADongle()
    {
        MethodInfo main = typeof(Form1).Assembly.EntryPoint;

        Assert.Equal(new[] { "软件没有使用加密狗！" }, CloseNewForms(() => main.Invoke(null, null)));
    }

    [Fact]
    public void TheReadingCallsHoldTheRowsThatTheirLoopsRead()
    {
        string file = Path.Combine(dir, "卷内.xlsx");
        using (ExcelPackage package = new ExcelPackage(new FileInfo(file)))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets.Add("卷内");
            for (int row = 1; row <= 26; row++)
                for (int column = row == 25 ? 2 : 1; column <= 7; column++)
                    sheet.Cells[row, column].Value = row + "-" + column;
            package.Save();
        }

        // Every other row after the title rows, the next page's title rows skipped, up to a row with no A.
        DataTable catalogue = form.ReadExcelToDS(file).Tables[0];
        Assert.Equal(new[] { 4, 6, 8, 10, 12, 14, 16, 18, 23 }.Select(row => row + "-1|" + row + "-6"),
            catalogue.Rows.Cast<DataRow>().Select(dataRow => dataRow[0] + "|" + dataRow[1]));
        DataTable details = form.ReadExcelToDS2(file).Tables[0];
        Assert.Equal(new[] { 3, 5, 7, 9, 11, 13, 15, 17, 21, 23 }.Select(row => string.Join("|", Enumerable.Range(1, 7).Select(column => row + "-" + column))),
            details.Rows.Cast<DataRow>().Select(dataRow => string.Join("|", dataRow.ItemArray)));

        DataTable sheetTable = Form1.GetExcelToDataSetBySheet(file, "卷内").Tables["卷内"];
        Assert.Equal(new[] { "F1", "F2", "F3", "F4", "F5", "F6", "F7" }, sheetTable.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
        Assert.Equal(26, sheetTable.Rows.Count);
        Assert.Equal(DBNull.Value, sheetTable.Rows[24]["F1"]);
        Assert.Equal("26-7", sheetTable.Rows[25]["F7"]);
    }

    [Fact]
    public void TheRewritingCallsChangeOneCellOfTheSavedFile()
    {
        string file = Path.Combine(dir, "卷内.xlsx");
        using (ExcelPackage package = new ExcelPackage(new FileInfo(file)))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets.Add("卷内");
            sheet.Cells["D5"].Value = "旧";
            sheet.Cells["D5"].Style.Font.Color.SetColor(System.Drawing.Color.Red);
            sheet.Cells["D5"].Style.Font.UnderLine = true;
            package.Save();
        }

        Assert.Empty(CloseNewForms(() => Form1.updateExcelCell(file, "卷内", 5, 3, "新")));
        Assert.Empty(CloseNewForms(() => form.changeXLSCELLStyle(file, 1, 5, 3)));

        using (ExcelPackage package = new ExcelPackage(new FileInfo(file)))
        {
            ExcelRange cell = FirstSheet(package).Cells["D5"];
            Assert.Equal("新", cell.Text);
            Assert.Equal("FF010000", cell.Style.Font.Color.Rgb);
            Assert.False(cell.Style.Font.UnderLine);
        }
    }
}
