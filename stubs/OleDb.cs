// Stand-in for the Access Database Engine's OLE DB provider ("Provider=Microsoft.Ace.OleDb.12.0")
// over an Excel workbook: the provider is Windows-only and Mono's System.Data.OleDb is not
// implemented. Form1's calls find these classes before System.Data.OleDb's. Only the members that
// Form1 calls, running the two statements it sends on the workbook of the connection string's data
// source through EPPlus; a statement of another form throws, as the provider does for one it can't read.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using OfficeOpenXml;

namespace JPG合并成PDF
{
    class OleDbConnection
    {
        string dataSource;
        internal ExcelPackage package;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            dataSource = (string)builder["data source"];
        }

        public void Open()
        {
            if (!File.Exists(dataSource))
                throw new FileNotFoundException("找不到文件 " + dataSource, dataSource);
            package = new ExcelPackage(new FileInfo(dataSource));
        }

        public void Close()
        {
            package.Dispose();
        }

        // The sheet that a statement names in [Sheet$...], found by the statement's pattern.
        internal ExcelWorksheet Sheet(string statement, string pattern, out Match match)
        {
            match = Regex.Match(statement, pattern, RegexOptions.IgnoreCase);
            if (!match.Success)
                throw new InvalidOperationException("无法执行的语句：" + statement);
            return package.Workbook.Worksheets[match.Groups[1].Value];
        }
    }

    class OleDbParameterCollection : List<object>
    {
        public void AddWithValue(string parameterName, object value)
        {
            Add(value);
        }
    }

    class OleDbCommand
    {
        string commandText;
        OleDbConnection connection;
        OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public OleDbParameterCollection Parameters { get { return parameters; } }

        // update [Sheet$A5:A5] Set F1=? : the range's cell takes the parameter's value, and the file is saved.
        public int ExecuteNonQuery()
        {
            Match match;
            ExcelWorksheet sheet = connection.Sheet(commandText, @"^update \[(.+)\$(\w+):\w+\] Set F1=\?$", out match);
            sheet.Cells[match.Groups[2].Value].Value = parameters[0];
            connection.package.Save();
            return 1;
        }

        public void Dispose()
        {
        }
    }

    class OleDbDataAdapter
    {
        string selectCommandText;
        OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
        {
            this.selectCommandText = selectCommandText;
            this.connection = connection;
        }

        // SELECT * FROM [Sheet$] : as with HDR=NO, columns F1...Fn and a row for each used row.
        public void Fill(DataSet dataSet, string srcTable)
        {
            Match match;
            ExcelWorksheet sheet = connection.Sheet(selectCommandText, @"^SELECT \* FROM \[(.+)\$\]$", out match);
            DataTable table = dataSet.Tables.Add(srcTable);
            ExcelAddressBase used = sheet.Dimension;
            if (used == null)
                return;
            for (int column = used.Start.Column; column <= used.End.Column; column++)
                table.Columns.Add("F" + (column - used.Start.Column + 1));
            for (int row = used.Start.Row; row <= used.End.Row; row++)
            {
                DataRow dataRow = table.NewRow();
                for (int column = used.Start.Column; column <= used.End.Column; column++)
                    dataRow[column - used.Start.Column] = sheet.Cells[row, column].Value ?? DBNull.Value;
                table.Rows.Add(dataRow);
            }
        }

        public void Dispose()
        {
        }
    }
}
