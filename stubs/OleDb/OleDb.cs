// Stand-in for the System.Data.OleDb types that ExcelDataItemCollection.ExecuteExcelQuery calls, for
// hosts without the Jet OLE DB provider (Mono's System.Data.OleDb is not implemented). Only the called
// members are here; the workbook is read with ExcelDataReader.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb {
    /// <summary>
    /// 连接字符串的生成器。
    /// </summary>
    public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder {
        public string Provider {
            get { return (string)this["Provider"]; }
            set { this["Provider"] = value; }
        }

        public string DataSource {
            get { return (string)this["Data Source"]; }
            set { this["Data Source"] = value; }
        }
    }

    /// <summary>
    /// 指向 Data Source 所指工作簿的连接。
    /// </summary>
    public sealed class OleDbConnection : IDisposable {
        readonly OleDbConnectionStringBuilder _builder;

        public OleDbConnection(string connectionString) {
            _builder = new OleDbConnectionStringBuilder { ConnectionString = connectionString };
        }

        internal string DataSource {
            get { return _builder.DataSource; }
        }

        public void Dispose() {
        }
    }

    /// <summary>
    /// 以 HDR=Yes 的方式把 "Select * From [Name$]" 所指的工作表读入一个 DataTable。
    /// </summary>
    public sealed class OleDbDataAdapter : IDisposable {
        readonly string _selectCommandText;
        readonly OleDbConnection _connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) {
            _selectCommandText = selectCommandText;
            _connection = selectConnection;
        }

        public int Fill(DataSet dataSet) {
            var sheet = Regex.Match(_selectCommandText, @"\[(.+)\$\]").Groups[1].Value;
            var table = dataSet.Tables.Add(sheet);

            using (var stream = File.OpenRead(_connection.DataSource))
            using (var reader = ExcelReaderFactory.CreateBinaryReader(stream)) {
                while (reader.Name != sheet)
                    if (!reader.NextResult()) throw new ArgumentException(string.Format("'{0}$' is not a sheet of the workbook.", sheet));
                // The first row gives the column names; each later row becomes a DataRow.
                if (reader.Read())
                    for (int i = 0; i < reader.FieldCount; i++)
                        table.Columns.Add(Convert.ToString(reader.GetValue(i)));
                while (reader.Read()) {
                    var row = table.NewRow();
                    for (int i = 0; i < table.Columns.Count; i++)
                        row[i] = reader.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
            }
            return table.Rows.Count;
        }

        public void Dispose() {
        }
    }
}
