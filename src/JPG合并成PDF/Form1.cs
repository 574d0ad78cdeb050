/*
 * A Windows Forms tool that merges the catalogue sheet of every Excel file in a source folder into
 * one workbook copied from template.xlsx, using Excel COM automation, with pages of 33 rows. The
 * merge button copies the template into the output folder, appends each source page in file order
 * at a running output page, then deletes the unused rows that follow, up to the row count typed in
 * the max-row box. The template button grows template.xlsx itself by pasting its first 33-row
 * block repeatedly down to that row count, so running it first gives the merge pre-formatted pages
 * to write into. Both buttons first save the two paths to setting.ini, which Form1_Load reads
 * back, and all progress and errors go through ShowInfo2 into the rich text box. The OLE DB and
 * interop reader helpers return DataSets for row-by-row checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;

namespace JPG合并成PDF
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Binds the Windows shlwapi logical string comparison, which orders embedded digit runs by
        /// numeric value.
        /// </summary>
        [DllImport("shlwapi.dll", EntryPoint = "StrCmpLogicalW", CharSet = CharSet.Unicode)]
        private static extern int StrCmpLogicalW(string psz1, string psz2);

        public Form1()
        {
            InitializeComponent();
        }


        private void label1_Click(object sender, EventArgs e)
        {

        }


        #region 工具方法

        /// <summary>
        /// 修改Excel的一个单元格内容
        /// </summary>
        /// <param name="FileFullPath">完整的excel路径</param>
        /// <param name="SheetName">为被修改单元格所在sheet的名称</param>
        /// <param name="rowIndex">需要写入excel的行数（从0开始）</param>
        /// <param name="colIndex">需写入excel的列数（从0开始）</param>
        /// <param name="value2Write">需写入excel的值</param>
        public static bool updateExcelCell(string FileFullPath, string SheetName, int rowIndex, int colIndex, string value2Write)
        {
            //声明连接EXCEL文件路径的字符串
            string strConn = "Provider=Microsoft.Ace.OleDb.12.0;data source=" + FileFullPath + ";Extended Properties='Excel 12.0; HDR=NO; IMEX=4'";

            // HDR=NO makes the provider name the columns F1, F2, ... and treat the first sheet row
            // as data, so in a one-cell range the only column is F1, which the update below sets.
            OleDbConnection OleCon = new OleDbConnection(strConn);
            OleDbCommand oleCmd = null;
            OleCon.Open();
            string ABCstr = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // The column letter comes from colIndex in the range 0..25, and rowIndex is used
            // unchanged as the Excel row number: colIndex 2 and rowIndex 5 give C5. A colIndex
            // above 25 makes Substring throw.
            string cell = ABCstr.Substring(colIndex, 1)+rowIndex.ToString();
            try
            {
                // [Sheet$C5:C5] addresses a single cell, and the value goes in through the
                // positional ? parameter, with null turned into an empty string.
                string sql1 = string.Format("update [{0}${1}:{2}] Set F1=?", SheetName, cell, cell);
                oleCmd = new OleDbCommand(sql1, OleCon);
                oleCmd.Parameters.AddWithValue("@F1", value2Write ?? "");
                    oleCmd.ExecuteNonQuery();
 
            }
            catch (System.Exception ex)
            {
                // An update failure is only reported in a message box, so the method returns true
                // on every path that returns.
                MessageBox.Show(ex.Message);
            }
            oleCmd.Dispose();
            OleCon.Close();
            return true;
        }

        /// <summary>
        /// Starts a hidden Excel instance and opens the workbook. On the sheet at the 1-based
        /// SheetIndex, it sets the font colour value of one cell to 1 and turns off underline, then
        /// saves and shuts Excel down. The cell is addressed with the same A..Z letter scheme as
        /// updateExcelCell.
        /// </summary>
        public void changeXLSCELLStyle(string xlsFilePath, int SheetIndex, int rowIndex, int colIndex)
        {
            string ABCstr = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string cellstr = ABCstr.Substring(colIndex, 1) + rowIndex.ToString();
              object missing = System.Reflection.Missing.Value;

                Microsoft.Office.Interop.Excel.Application xlApp = null; //新建对象                           
                Microsoft.Office.Interop.Excel.Workbook xlBook = null;   
              Microsoft.Office.Interop.Excel.Worksheet xlSheet = null;   
                Microsoft.Office.Interop.Excel.Range range = null;
                try
                {
                    xlApp = new Microsoft.Office.Interop.Excel.Application();
                    xlBook = xlApp.Workbooks.Open(xlsFilePath, false, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                    xlApp.Visible = false;
                    xlSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlBook.Worksheets[SheetIndex];
                    range = xlSheet.Cells.get_Range(cellstr, missing);
                    range.Font.Color = 1;
                    range.Font.Underline = false;
                      xlBook.Save();
                    xlBook.Close(null, null, null);   //关闭
                    xlApp.Workbooks.Close();          //关闭
                    xlApp.Application.Quit();        //退出
                    xlApp.Quit();                  //退出
                    // Releasing each COM reference and then forcing a collection lets the hidden
                    // Excel process end. Every interop routine in this form closes with this same
                    // close, quit and release sequence.
                    Marshal.ReleaseComObject(xlSheet);
                    Marshal.ReleaseComObject(xlBook);
                    Marshal.ReleaseComObject(xlApp);
                    xlSheet = null;
                    xlBook = null;
                    xlApp = null;
                    GC.Collect();
                  }
                catch (System.Exception ex)
                {
                      MessageBox.Show(ex.Message);

               }
          }


        //根据不同方式将EXCEL文件内容读取到DATASET
        public static DataSet GetExcelToDataSetBySheet(string FileFullPath, string SheetName)
        {
            // IMEX=1 makes the driver read mixed-type columns as text, and HDR=NO keeps the first
            // sheet row as data with columns named F1..Fn.
            string strConn = "Provider=Microsoft.Ace.OleDb.12.0;data source=" + FileFullPath + ";Extended Properties='Excel 12.0; HDR=NO; IMEX=1'";
            OleDbConnection OleCon = new OleDbConnection(strConn);
            OleCon.Open();
            DataSet ds = new DataSet();
            string strSql = string.Format("SELECT * FROM [{0}$]", SheetName);
 
            OleDbDataAdapter OleDaExcel = new OleDbDataAdapter(strSql, OleCon);
            // The table takes the sheet's name, and callers read it back as Tables[0].
            OleDaExcel.Fill(ds, SheetName);
            OleDaExcel.Dispose();
            OleCon.Close();
            return ds;

        }



        #endregion

        #region 一、结构化数据处理

        /// <summary>
        /// Checks the 卷内 sheet row by row and logs a red message for each problem instead of
        /// stopping. The checks are: an empty or space-containing page field (column 6), and a date
        /// (column 5) that lacks a dot, contains a space, is shorter than 10 characters, or fails
        /// to parse.
        /// </summary>
        int testJNLinkArray(string excelFile)
        {

            DataSet ds = GetExcelToDataSetBySheet(excelFile, "卷内");

            GC.Collect();
          int row_dhlie = 1;
            int row_begin = 16;

            int tmpRow = 2;
            int real_row = 1;
            // Row 2 is read before the loop, so a sheet with fewer than three rows throws at this
            // point.
            string dangH = (ds.Tables[0].Rows[tmpRow][0].ToString()).Trim();
            for (int i = tmpRow; i < ds.Tables[0].Rows.Count; i++)
            {
                Application.DoEvents();
                  if (ds.Tables[0].Rows[i][0].ToString() != null)
                {
                    dangH = (ds.Tables[0].Rows[i][0].ToString()).Trim();
                    // Only rows whose first column is non-blank are checked. Column 1 is used only
                    // to name the row in the messages.
                    if ((dangH.Length > 0)  )
                    {
                        string fjname = (ds.Tables[0].Rows[i][4].ToString()).Trim();
                        
                        string inx = (ds.Tables[0].Rows[i][1].ToString()).Trim();
                        string time1 = (ds.Tables[0].Rows[i][5].ToString()).Trim();
                        string yeciStr = (ds.Tables[0].Rows[i][6].ToString()).Trim();
                        if(yeciStr.Length==0)
                        {
                              ShowInfo2(Path.GetFileName(excelFile) + "文件档号【" + dangH + "】顺序号为【" + inx + "】的页次为空，请检查！", 3);
                        
                        
                        }
                        // IndexOf > 0 works here because the value is already trimmed, so any
                        // space found must sit inside the text.
                        if(yeciStr.IndexOf(" ")>0)
                        {
                                  ShowInfo2(Path.GetFileName(excelFile) + "文件档号【" + dangH + "】顺序号为【" + inx + "】的页次中有空格，请检查！", 3);
 
                        
                        }

                        // An empty date is accepted, and any non-empty date must pass every rule
                        // below.
                        if (time1.Length > 0)
                        {
                               if(time1.IndexOf('.')>0)
                               {
                                         if(time1.IndexOf(' ')>0)
                                         {
                                              ShowInfo2(Path.GetFileName(excelFile) + "文件档号【" + dangH + "】顺序号为【" + inx + "】的日期有空格，请检查！", 3);
                                         }
                                         else
                                         {
                                             // A date needs at least 10 characters, so "2015.3.7"
                                             // (8 characters) is reported even though it contains
                                             // dots.
                                             if(time1.Length<10)
                                             {
                                                 ShowInfo2(Path.GetFileName(excelFile) + "文件档号【" + dangH + "】顺序号为【" + inx + "】的日期有错误，请检查！", 3);
  
                                             }
                                             else
                                             {
                                                 // Fixed positions assume yyyy.MM.dd: "2015.03.07"
                                                 // gives 2015, 03 and 07, which are rejoined with
                                                 // dots and parsed. The characters at positions 4 and
                                                 // 7 are not inspected themselves.
                                                 string yearNumber = time1.Substring(0, 4);
                                                string monthNumber = time1.Substring(5, 2);
                                                string dayNumber = time1.Substring(8, 2); //10位
 
                                                string timestr = yearNumber + "." + monthNumber + "." + dayNumber;
                                           
                                                  DateTime startTime = new DateTime();
                                                 if (DateTime.TryParse(timestr, out startTime) == false)
                                                {
                                                      ShowInfo2(Path.GetFileName(excelFile) + "文件档号【" + dangH + "】顺序号为【" + inx + "】的日期有错误，请检查！", 3);
                                                }

                                             }
                                         }
                                
                                   
                               }
                               else
                               {
                                         // A date without a dot after its first character, such as
                                         // "20150307", is reported as an error.
                                         ShowInfo2(Path.GetFileName(excelFile) + "文件档号【" + dangH + "】顺序号为【" + inx + "】的日期有错误，请检查！", 3);
                               }
                        }
  
                     }
                }
                

            }
            // row_dhlie is 1 at this point, so real_row drops from 1 to 0, and 0 is the value
            // returned.
            if (row_dhlie == 1) real_row--;


            


            return real_row;
        }


        // 读取excel文件到dataset里
        public DataSet ReadExcelToDS(string ExcelFile)
        {

            // Reads the 顺序号 (column 1) and 页次 (column 6) text of the first worksheet through Excel
            // interop into a two-column string table, then saves and closes the workbook.
            Object missing = System.Reflection.Missing.Value;

            Microsoft.Office.Interop.Excel.Application xlApp = null; //新建对象 
            Microsoft.Office.Interop.Excel.Workbook xlBook = null;
            Microsoft.Office.Interop.Excel.Worksheet xlSheet = null;
            Microsoft.Office.Interop.Excel.Range range = null;

            // Reading starts at row rowStart + 1 = 4, and pertotalrows sets the 18-row page stride
            // used for the skip below.
            int rowStart = 3;
            int pertotalrows = 18;
                xlApp = new Microsoft.Office.Interop.Excel.Application();
                xlBook = xlApp.Workbooks.Open(ExcelFile, false, missing, missing, missing, missing, missing,
               missing, missing, missing, missing, missing, missing, missing, missing);
                xlApp.Visible = false;
                DataSet ds = new DataSet();
                xlSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlBook.Worksheets[1];
                DataTable dt = new DataTable();

                dt.Columns.Add("顺序号");
                dt.Columns[0].DataType = System.Type.GetType("System.String");
                dt.Columns.Add("页次");
                dt.Columns[1].DataType = System.Type.GetType("System.String");

                int rowcounts = xlSheet.UsedRange.Rows.Count;
                int ColCounts = xlSheet.UsedRange.Columns.Count;


                for (int rInt = rowStart + 1; rInt <= rowcounts; rInt++)
                {
                    DataRow dr = dt.NewRow();

                    string sxhstr = xlSheet.Cells[rInt, 1].Text.ToString().Trim();
                    string yecistr = xlSheet.Cells[rInt, 6].Text.ToString().Trim();


                    // The first record with a blank column 1 ends the scan, even if later rows
                    // hold data.
                    if (sxhstr.Trim().Length > 0)
                    {

                        dr[0] = sxhstr;
                        dr[1] = yecistr;


                        dt.Rows.Add(dr);

                        // Together with the loop's own increment, each record moves two rows, so
                        // rows 4, 6, ..., 18 are read. After row 18, rInt is 19, page = 18 / 18 =
                        // 1, and 19 - 18 - 1 = 0, so rowStart rows are skipped and reading resumes
                        // at row 23.
                        rInt++;
                        int page = (rInt - 1) / pertotalrows;
                        if (rInt - page * pertotalrows - 1 == 0)
                        {
                            rInt += rowStart;
                        }
                    }
                    else
                    {
                        break;
                    }

                }
                ds.Tables.Add(dt);


                // The source workbook is saved before closing, even though this method only reads
                // from it.
                xlBook.Save();
                xlBook.Close(null, null, null);   //关闭
                xlApp.Workbooks.Close();          //关闭
                xlApp.Application.Quit();        //退出
                xlApp.Quit();                  //退出
                Marshal.ReleaseComObject(xlSheet);
                Marshal.ReleaseComObject(xlBook);
                Marshal.ReleaseComObject(xlApp);
                xlSheet = null;
                xlBook = null;
                xlApp = null;
                GC.Collect();

                return ds;
 
        }

        #endregion


        #region 业务逻辑 业务方法 

        /// <summary>
        /// 显示提示
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="type"></param>
        void ShowInfo2(String Value, int type)
        {
            // The timestamp is written in gray. The colour set just before each AppendText is the
            // colour that text takes.
            richTextBox2.SelectionColor = Color.Gray;
            // All the work runs on the UI thread, so these DoEvents calls let the log and the
            // progress bar repaint during long loops.
            Application.DoEvents();
            richTextBox2.AppendText("[" + DateTime.Now.ToString() + "]:");
            Application.DoEvents();
            // Type 2 is blue, types 3 and 4 are red, and every other value, including the 1 used
            // for progress lines, is green.
            switch (type)
            {
                case 2:
                    richTextBox2.SelectionColor = Color.Blue;
                    break;
                case 3:
                    richTextBox2.SelectionColor = Color.Red;
                    break;
                case 4:
                    richTextBox2.SelectionColor = Color.Red;
                    break;
                default:
                    richTextBox2.SelectionColor = Color.Green;
                    break;
            }
            Application.DoEvents();
            richTextBox2.AppendText(Value + "\n");
            // Scrolling to the caret keeps the newest line in view.
            richTextBox2.ScrollToCaret();
        }



private void button1_Click_1(object sender, EventArgs e)
        {
        
        }

      //按下打开按键
        private void button9_Click(object sender, EventArgs e)
        {
            // The dialog opens at the folder already in the text box and changes the text only
            // when the user confirms.
            FolderBrowserDialog dFolder = new FolderBrowserDialog();
            dFolder.SelectedPath = txtSourceDir.Text;
            
            if (dFolder.ShowDialog() == DialogResult.OK)
                txtSourceDir.Text = dFolder.SelectedPath;
        }
        //以下代码用于选择输出目录
        private void button7_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dFolder = new FolderBrowserDialog();
            dFolder.SelectedPath = txtImageDir.Text;
            if (dFolder.ShowDialog() == DialogResult.OK)
                txtImageDir.Text = dFolder.SelectedPath;
        }

     



        public class NaturalStringComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                // Spaces are removed first. Splitting on a captured digit group keeps the digit
                // runs as their own parts, so "file10.xls" becomes "file", "10", ".xls".
                string[] baseParts = System.Text.RegularExpressions.Regex.Split(x.Replace(" ", ""), "([0-9]+)");
                string[] testParts = System.Text.RegularExpressions.Regex.Split(y.Replace(" ", ""), "([0-9]+)");

                for (int i = 0; i < Math.Min(baseParts.Length, testParts.Length); i++)
                {
                    if (baseParts[i] != testParts[i])
                    {
                        int x1, y1;
                        // When both differing parts are numbers, they compare by value: "file2"
                        // sorts before "file10" because 2 < 10.
                        if (int.TryParse(baseParts[i], out x1) && int.TryParse(testParts[i], out y1))
                        {
                            return x1.CompareTo(y1);
                        }
                          // Parts that are not both numbers, including digit runs too long for
                          // int, fall back to culture-sensitive text comparison.
                          return baseParts[i].CompareTo(testParts[i]);
                    }
                }

                // If all shared parts are equal, the name with fewer parts sorts first.
                return baseParts.Length.CompareTo(testParts.Length);
            }
        }

  

        #endregion



 

        /// <summary>
        /// One catalogue record, with every field held as a string.
        /// </summary>
        struct SH_JN
        {//记录结构体 

            public string 文件编号;
            public string 档号;
            public string 顺序号;
            public string 责任者;
            public string 文件题名;
            public string 日期;
            public string 页次;
            public string 备注;
            public string 档号链接;

        }


        /// <summary>
        /// Because it is static, this list is shared by all Form1 instances and lives as long as
        /// the process.
        /// </summary>
        static System.Collections.ArrayList arrSh_OneJN = new ArrayList();



        /// <summary>
        /// Merges every source workbook into one output workbook. Output page yeshu (counted from 1
        /// across all files) takes data starting at row (yeshu - 1) * 33 + 5, and each source page
        /// supplies one output page.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {

            // Saving happens before validation, so even a run that is rejected still stores the
            // current paths.
            SaveDat();
            try
            {
                progressBar4.Value = 0;
                richTextBox2.Clear();
                // These returns leave the method before the catch and the completion lines, so no
                // "完成" message appears after a validation failure.
                if (!Directory.Exists(txtSourceDir.Text))
                {
                    ShowInfo2("卷内目录不存在。", 3);
                    return;
                }
                if (txtImageDir.Text == "")
                {
                    ShowInfo2("请指定生成文件。", 3);
                    return;
                }
                             Object missing = System.Reflection.Missing.Value;

            Excel.Application xlApp = null; //新建对象 
            Excel.Workbook xlBook = null;
            Excel.Worksheet xlSheet = null;
            Excel.Range range = null;
            Excel.Application old_xlApp = null; //新建对象 
            Excel.Workbook old_xlBook = null;
            Excel.Worksheet old_xlSheet = null;
            Excel.Range old_range = null;

            // Data begins at row rowStart + 1 = 5 of each 33-row page, both in the source files
            // and in the output.
            int rowStart = 4;
            int pertotalrows =33;

                string templateFile=Path.Combine(Application.StartupPath, "template.xlsx");
                string sourceDir = txtSourceDir.Text;
                string imgFile = txtImageDir.Text;
                // In GetFiles, ? matches zero or one character, so this pattern picks up both .xls
                // and .xlsx files.
                string[] filenamelist = Directory.GetFiles(sourceDir, "*.xls?");// get file list  

                // The natural order sets both the processing order and where each file's pages
                // land in the output.
                Array.Sort(filenamelist, new NaturalStringComparer());

                // The output file is named after the chosen folder itself: a folder D:\out\batch
                // gives D:\out\batch\batch.xlsx.
                string threeFile = Path.Combine(imgFile, Path.GetFileName(imgFile) + Path.GetExtension(templateFile));

                // An existing output file is overwritten without asking.
                File.Copy(templateFile, threeFile, true);
                ShowInfo2("共有【" + filenamelist.Length.ToString() + "】个卷内目录", 1);
              
                xlApp = new Excel.ApplicationClass();
                xlBook = xlApp.Workbooks.Open(threeFile, false, missing, missing, missing, missing, missing,
               missing, missing, missing, missing, missing, missing, missing, missing);
                xlApp.Visible = false;
                xlSheet = (Excel.Worksheet)xlBook.Worksheets[1]; //百度 OFFCE需要用(Excel.Worksheet) WPS则不需要
                // yeshu is not reset between files, so output pages continue from one source file
                // to the next.
                int yeshu=0; 
                int startrow=0;

                for (int k = 0; k < filenamelist.Length; k++)
                {
                      // Percent done is computed after each file starts: with 3 files the bar
                      // shows 33, 66 and then 100.
                      progressBar4.Value = ((k + 1) * 100 / filenamelist.Length );
                    string FullFilename = filenamelist[k];
                    ShowInfo2("复制文件名为【" + Path.GetFileName(FullFilename) + "】的Excel文件......", 1);

                    int JuanRow = rowStart+1 ;

                    int JuanPageNum = 0;
 
                    
                    //以下代码用来打开卷内目录文件
                    old_xlApp = new Excel.ApplicationClass();
                    // Each source file gets its own hidden Excel instance, which is shut down and
                    // released before the next file is opened.
                    old_xlBook = old_xlApp.Workbooks.Open(FullFilename, false, missing, missing, missing, missing, missing,
                   missing, missing, missing, missing, missing, missing, missing, missing);
                    old_xlApp.Visible = false;
                    old_xlSheet = (Excel.Worksheet)old_xlBook.Worksheets[1]; //百度 OFFCE需要用(Excel.Worksheet) WPS则不需要


                    // A source page is copied only when its first data row has text in column 2 or
                    // column 3.
                    string sxh=((Excel.Range)old_xlSheet.Cells[JuanRow, 2]).Text.ToString().Trim();
                    string yc = ((Excel.Range)old_xlSheet.Cells[JuanRow, 3]).Text.ToString().Trim();
 
                    while (sxh.Length>0||yc.Length>0 )
                    { 
                        //第一步复制页码
                        JuanPageNum++;
                        // For example, the second output page gives startrow = 1 * 33 + 5 = 38.
                        yeshu++; startrow = ((yeshu-1)*pertotalrows+rowStart+1);
                        ShowInfo2("复制第【" + JuanPageNum.ToString() + "】页数据", 1);

                        // The column-4 cell three rows above the first data row is treated as the
                        // page header and goes to the same relative spot in the output (row 2 on
                        // the first page, row 35 on the second).
                        string beiz = ((Excel.Range)old_xlSheet.Cells[JuanRow -3, 4]).Text.ToString().Trim();

                        xlSheet.Cells[startrow-3, 4] = beiz;

                        //第二步复制数据
                        
                            for (int i = 0; i < pertotalrows ; i++)
                            {
                                // Columns A..H of each source row are copied straight across as
                                // their displayed text.
                                string filenum = ((Excel.Range)old_xlSheet.Cells[JuanRow + i, 1]).Text.ToString().Trim();
                                sxh = ((Excel.Range)old_xlSheet.Cells[JuanRow + i, 2]).Text.ToString().Trim();
                                string dm = ((Excel.Range)old_xlSheet.Cells[JuanRow + i, 3]).Text.ToString().Trim();
                                string zrz = ((Excel.Range)old_xlSheet.Cells[JuanRow + i, 4]).Text.ToString().Trim();
                                string biaot = ((Excel.Range)old_xlSheet.Cells[JuanRow + i, 5]).Text.ToString().Trim();
                                string time = ((Excel.Range)old_xlSheet.Cells[JuanRow + i, 6]).Text.ToString().Trim();
                                string page = ((Excel.Range)old_xlSheet.Cells[JuanRow + i, 7]).Text.ToString().Trim();
                                string beizi = ((Excel.Range)old_xlSheet.Cells[JuanRow + i, 8]).Text.ToString().Trim();

                                // Copying of a page stops at the first row whose columns 2, 3 and
                                // 6 are all blank. At most 33 rows are copied per page.
                                if (sxh.Length == 0 && dm.Length == 0&&time.Length==0)
                                {
                                    break;
                                }

                                xlSheet.Cells[startrow + i, 1] = filenum;
                                xlSheet.Cells[startrow + i, 2] = sxh;
                                xlSheet.Cells[startrow + i, 3] = dm;
                                xlSheet.Cells[startrow + i, 4] = zrz;
                                xlSheet.Cells[startrow + i, 5] = biaot;
                                xlSheet.Cells[startrow + i, 6] = time;
                                xlSheet.Cells[startrow + i, 7] = page;
                                xlSheet.Cells[startrow + i, 8] = beizi;

                            }
                        
                        // The next source page begins at JuanPageNum * 33 + 5, which is row 38
                        // after the first page.
                        JuanRow = JuanPageNum * pertotalrows + rowStart + 1;

                        sxh=((Excel.Range)old_xlSheet.Cells[JuanRow, 2]).Text.ToString().Trim();
                        yc = ((Excel.Range)old_xlSheet.Cells[JuanRow, 3]).Text.ToString().Trim();
                    }

                    // Each source workbook is saved back before it is closed.
                    old_xlBook.Save();

                    old_xlBook.Close(null, null, null);   //关闭
                    old_xlApp.Workbooks.Close();          //关闭
                    old_xlApp.Application.Quit();        //退出
                    old_xlApp.Quit();                  //退出
                    Marshal.ReleaseComObject(old_xlSheet);
                    Marshal.ReleaseComObject(old_xlBook);
                    Marshal.ReleaseComObject(old_xlApp);
                    old_xlSheet = null;
                    old_xlBook = null;
                    old_xlApp = null;
                    GC.Collect();
                }
 
                ShowInfo2("删除多余空白页",1);
                // Deletion starts right after the filled pages: with 3 pages it starts at 3 * 33 +
                // 5 = 104 and runs to the max-row value, shifting later rows up.
                int startRowIndex = yeshu*pertotalrows+rowStart+1;
                string columnWord="H";
                // A max-row value that is not an integer throws here. The error is logged through
                // the catch, and no output save happens on that path.
                int totalRow = int.Parse(txtJuanMaxRow.Text);
                Excel.Range rdelete = xlSheet.get_Range("A" + startRowIndex.ToString() + ":" + columnWord + totalRow.ToString(), missing);
                rdelete.EntireRow.Delete(Microsoft.Office.Interop.Excel.XlDeleteShiftDirection.xlShiftUp);
                 
                 xlBook.Save();

                xlBook.Close(null, null, null);   //关闭
                xlApp.Workbooks.Close();          //关闭
                xlApp.Application.Quit();        //退出
                xlApp.Quit();                  //退出
                Marshal.ReleaseComObject(xlSheet);
                Marshal.ReleaseComObject(xlBook);
                Marshal.ReleaseComObject(xlApp);
                xlSheet = null;
                xlBook = null;
                xlApp = null;
                GC.Collect();
       
                 ShowInfo2("文件名为："+threeFile+"的文件写入完毕。",1);
              
            }
            catch (Exception ex)
            { ShowInfo2("运行出错:" + ex.Message, 4); }
            // This point is also reached after an exception, so progress shows 100 and "完成" even
            // when the run failed.
            progressBar4.Value = 100;
            ShowInfo2("完成!", 2);
            MessageBox.Show("完成!");
        }


        // 读取excel文件到dataset里
        public DataSet ReadExcelToDS2(string ExcelFile)
        {

            // Same paging walk as ReadExcelToDS, but it starts at row 3 with a 17-row stride and
            // copies seven columns into the table.
            Object missing = System.Reflection.Missing.Value;

            Microsoft.Office.Interop.Excel.Application xlApp = null; //新建对象 
            Microsoft.Office.Interop.Excel.Workbook xlBook = null;
            Microsoft.Office.Interop.Excel.Worksheet xlSheet = null;
            Microsoft.Office.Interop.Excel.Range range = null;

            int rowStart = 2;
            int pertotalrows = 17;
                xlApp = new Microsoft.Office.Interop.Excel.Application();
                xlBook = xlApp.Workbooks.Open(ExcelFile, false, missing, missing, missing, missing, missing,
               missing, missing, missing, missing, missing, missing, missing, missing);
                xlApp.Visible = false;
                DataSet ds = new DataSet();
                xlSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlBook.Worksheets[1];
                DataTable dt = new DataTable();

                dt.Columns.Add("顺序号");
                dt.Columns[0].DataType = System.Type.GetType("System.String");
                dt.Columns.Add("文件编号");
                dt.Columns[1].DataType = System.Type.GetType("System.String");
                dt.Columns.Add("责任者");
                dt.Columns[2].DataType = System.Type.GetType("System.String");
                dt.Columns.Add("文件材料题名");
                dt.Columns[3].DataType = System.Type.GetType("System.String");
                dt.Columns.Add("日期");
                dt.Columns[4].DataType = System.Type.GetType("System.String");               
                dt.Columns.Add("页号");
                dt.Columns[5].DataType = System.Type.GetType("System.String");
                dt.Columns.Add("备注");
                dt.Columns[6].DataType = System.Type.GetType("System.String");


                int rowcounts = xlSheet.UsedRange.Rows.Count;
                int ColCounts = xlSheet.UsedRange.Columns.Count;


                for (int rInt = rowStart + 1; rInt <= rowcounts; rInt++)
                {
                    DataRow dr = dt.NewRow();

                    string sxhstr = xlSheet.Cells[rInt, 1].Text.ToString().Trim();
                    string fjbhstr = xlSheet.Cells[rInt, 2].Text.ToString().Trim();
                    string zrzstr = xlSheet.Cells[rInt, 3].Text.ToString().Trim();
                    string fjmstr = xlSheet.Cells[rInt, 4].Text.ToString().Trim();
                    string timestr = xlSheet.Cells[rInt, 5].Text.ToString().Trim();
                    string yehaostr = xlSheet.Cells[rInt, 6].Text.ToString().Trim();
                    string beizhustr = xlSheet.Cells[rInt, 7].Text.ToString().Trim();

                    if (sxhstr.Trim().Length > 0)
                    {

                        dr[0] = sxhstr;
                        dr[1] = fjbhstr;
                        dr[2] = zrzstr;
                        dr[3] = fjmstr;
                        dr[4] = timestr;
                        dr[5] = yehaostr;
                        dr[6] = beizhustr;

                        dt.Rows.Add(dr);

                        // Each record advances two rows, so rows 3, 5, ..., 17 are read. After row
                        // 17, rInt is 18, page = 17 / 17 = 1, and 18 - 17 - 1 = 0, so 2 rows are
                        // skipped and reading resumes at row 21.
                        rInt++;
                        int page = (rInt - 1) / pertotalrows;
                        if (rInt - page * pertotalrows - 1 == 0)
                        {
                            rInt += rowStart;
                        }
                    }
                    else
                    {
                        break;
                    }

                }
                ds.Tables.Add(dt);


                xlBook.Save();
                xlBook.Close(null, null, null);   //关闭
                xlApp.Workbooks.Close();          //关闭
                xlApp.Application.Quit();        //退出
                xlApp.Quit();                  //退出
                Marshal.ReleaseComObject(xlSheet);
                Marshal.ReleaseComObject(xlBook);
                Marshal.ReleaseComObject(xlApp);
                xlSheet = null;
                xlBook = null;
                xlApp = null;
                GC.Collect();

                return ds;
 

        }





        void LoadDat()
        {
            // setting.ini in the startup folder holds the source folder on its first line and the
            // output folder on its second.
            string logFile = Path.Combine(Application.StartupPath, "setting.ini");
            if (File.Exists(logFile))
            {
                System.IO.FileStream fs = new System.IO.FileStream(logFile, System.IO.FileMode.Open);
                System.IO.StreamReader sr = new System.IO.StreamReader(fs, Encoding.UTF8);
                try
                {

                    // A file with fewer lines makes ReadLine return null and throw. That exception
                    // is swallowed, and any line already read stays applied.
                    txtSourceDir.Text = sr.ReadLine().Trim();
                    txtImageDir.Text = sr.ReadLine().Trim(); 
                }
                catch
                {
                }
                sr.Close();
                fs.Close();
            }
        }
        void SaveDat()
        {
            string logFile = Path.Combine(Application.StartupPath, "setting.ini");
            // The file is rewritten only when it already exists, so this method never creates
            // setting.ini.
            if (File.Exists(logFile))
            {
                // FileMode.Create truncates the existing file before both paths are written.
                System.IO.FileStream fs = new System.IO.FileStream(logFile, System.IO.FileMode.Create);
                StreamWriter sr = new StreamWriter(fs, Encoding.UTF8);

                try
                {
                    sr.WriteLine(txtSourceDir.Text);
                    sr.WriteLine(txtImageDir.Text);
                }
                catch
                {
                }
                sr.Close();
                fs.Close();
            }

        }

        private void Form1_Load(object sender, EventArgs e)
        {
            LoadDat();
        }

   
 

  
  

        /// <summary>
        /// Grows template.xlsx in place: its A1:H33 block is pasted below itself once per page, and
        /// the print area is set to the max-row value.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
          
 
            SaveDat();
            try
            {
                progressBar4.Value = 0;
                richTextBox2.Clear();
                if (!Directory.Exists(txtSourceDir.Text))
                {
                    ShowInfo2("卷内目录不存在。", 3);
                    return;
                }
                if (txtImageDir.Text == "")
                {
                    ShowInfo2("请指定生成文件。", 3);
                    return;
                }
                Object missing = System.Reflection.Missing.Value;

            Excel.Application xlApp = null; //新建对象 
            Excel.Workbook xlBook = null;
            Excel.Worksheet xlSheet = null;
            Excel.Range range = null;
            Excel.Application old_xlApp = null; //新建对象 
            Excel.Workbook old_xlBook = null;
            Excel.Worksheet old_xlSheet = null;
            Excel.Range old_range = null;

            int rowStart = 4;
            int pertotalrows =33;
            
                double juanMaxRow = double.Parse(txtJuanMaxRow.Text);
                // For example, 46200 / 33 = 1400 exactly, so 1400 copies fill rows 34 to 46233
                // after the original block.
                int totalPage = (int)Math.Ceiling(juanMaxRow / pertotalrows);

                ShowInfo2("整理模板EXCEL...", 1);

                // The template in the startup folder is itself edited and saved, and the merge
                // later copies this expanded file.
                string templateFile=Path.Combine(Application.StartupPath, "template.xlsx");
               
                xlApp = new Excel.ApplicationClass();
                xlBook = xlApp.Workbooks.Open(templateFile, false, missing, missing, missing, missing, missing,
               missing, missing, missing, missing, missing, missing, missing, missing);
                xlApp.Visible = false;
                xlSheet = (Excel.Worksheet)xlBook.Worksheets[1]; //百度 OFFCE需要用(Excel.Worksheet) WPS则不需要

                // A single clipboard copy of the first page serves every paste in the loop.
                Excel.Range t_range = xlSheet.get_Range("A1:H" + pertotalrows.ToString(), Type.Missing);
                t_range.Copy( Type.Missing);
                for (int i = 0; i < totalPage; i++)
                {
                    Application.DoEvents();
                    // Copy i goes to rows (i + 1) * 33 + 1 through (i + 2) * 33, so the first copy
                    // fills rows 34..66. Values and formats are pasted, and row heights are copied
                    // one row at a time, because pasting does not carry them.
                    Excel.Range t_rangejian = xlSheet.get_Range("A" + ((i+1) * pertotalrows +1).ToString() + ":H" + ((i+2) * pertotalrows).ToString(), Type.Missing);
                    ShowInfo2(" 模板区域位置起始【"+((i+1) * pertotalrows +1).ToString()+"】终止【"+((i+2) * pertotalrows).ToString()+"】",1);
                    ShowInfo2("整理模板第【"+(i+1).ToString() +"】页开始", 1);
                    //粘贴全部内容
                    t_rangejian.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, Type.Missing, Type.Missing);
//粘贴数据格式区
                    t_rangejian.PasteSpecial(Excel.XlPasteType.xlPasteFormats, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, Type.Missing, Type.Missing);
 
                    //以下代码用来设置单元格的行高，也就是要想设置连续单元个的行高，必须是一样的
                    for (int j = (i+1) *pertotalrows +1; j <= (i+2) * pertotalrows ; j++)
                    {
                        ((Excel.Range)xlSheet.Cells[j, 1]).EntireRow.RowHeight = ((Excel.Range)t_range.Rows[j - (i+1) * pertotalrows, Type.Missing]).EntireRow.RowHeight;
                    }

                }


                // The print area uses the raw text of the max-row box, so it can end a few rows
                // before the last pasted copy (row 46200 against row 46233).
                string printArea="A1:H"+txtJuanMaxRow.Text;
                xlSheet.PageSetup.PrintArea = printArea;

                 xlBook.Save();
                 xlBook.Close(null, null, null);   //关闭
                 xlApp.Workbooks.Close();          //关闭
                 xlApp.Application.Quit();        //退出
                 xlApp.Quit();                  //退出
                 Marshal.ReleaseComObject(xlSheet);
                 Marshal.ReleaseComObject(xlBook);
                 Marshal.ReleaseComObject(xlApp);
                 xlSheet = null;
                 xlBook = null;
                 xlApp = null;
                GC.Collect();
                ShowInfo2("模板生成完成", 1);
                MessageBox.Show("模板生成完成");
            }
            catch (System.Exception ex)
            {
                ShowInfo2("错误：" + ex.Message, 3);
            }
        
        }
    }
}
