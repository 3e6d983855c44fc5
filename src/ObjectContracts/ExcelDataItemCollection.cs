/*
 * Loads the first worksheet of an uploaded .xls into items, builds one XML document from them and
 * hands that document to a SQL Server stored procedure. ExecuteExcelQuery finds the file by its id
 * under the temporary folder. GetXmlContract wraps each item's XML with its position and a count.
 * ExecuteImport sends the result as a single xml parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Xml;

namespace ValsaNo.Practices.ObjectContracts {
    /// <summary>
    /// Excel 数据源集合。
    /// </summary>
    public sealed class ExcelDataItemCollection : List<ExcelDataItem> {
        #region 构造函数
        /// <summary>
        /// 构造类的实例。
        /// </summary>
        public ExcelDataItemCollection() {
        } 

        /// <summary>
        /// 构造类的实例。
        /// </summary>
        public ExcelDataItemCollection(DataTable dataSource) {
            // Rows map one-to-one and in order, so an item's index equals its row's position; an
            // empty sheet gives an empty collection.
            foreach (DataRow singleLine in dataSource.Rows)
                Add(new ExcelDataItem(singleLine));
        }
        #endregion

        #region 实例方法(GetXmlContract)
        /// <summary>
        /// 获取当前实例的 XML 描述元数据。
        /// </summary>
        /// <returns>当前实例的 XML 描述元数据。</returns>
        public string GetXmlContract() {
            var generator = new Internal.XDataSourceCollectionGenerator();
            generator.DataSource = this;

            return generator.TransformText();
        } 
        #endregion

        #region 执行 Excel 表查询(ExecuteExcelQuery)
        /// <summary>
        /// 执行 Excel 表查询。
        /// </summary>
        public static ExcelDataItemCollection ExecuteExcelQuery(string actionId) {
            var builder = new OleDbConnectionStringBuilder();
            builder.Provider = "Microsoft.Jet.OLEDB.4.0";
            // Path.GetFileName keeps only the last segment of actionId, so the file is looked up
            // directly inside the temporary folder.
            builder.DataSource = Path.Combine(new TemporaryDirectory().BaseDirectory.FullName, string.Format("{0}.xls", Path.GetFileName(actionId)));
            // HDR=Yes takes the first row as column names, which lets ExcelDataItem look cells up
            // by header; IMEX=1 reads mixed-type columns as text.
            builder["Extended Properties"] = "Excel 8.0; HDR=Yes; IMEX=1";
            var connectionString = builder.ConnectionString;
            var resultSet = new DataSet("Microsoft Office Excel DataSource");

            using (var excelConnection = new OleDbConnection(connectionString))
            using (var adapter = new OleDbDataAdapter("Select * From [Sheet1$]", excelConnection))
                adapter.Fill(resultSet);

            return new ExcelDataItemCollection(resultSet.Tables[0]);
        } 
        #endregion

        #region 执行导入操作
        /// <summary>
        /// 执行导入操作。
        /// </summary>
        public void ExecuteImport() {
            using (var conn = new System.Data.SqlClient.SqlConnection(WebConfigurationManager.ConnectionStrings["ExampleDb"].ConnectionString)) {
                try {
                    conn.Open();

                    var cmd = new System.Data.SqlClient.SqlCommand("sp_ImportDataFromXlsDataSource", conn);

                    cmd.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the procedure run without a time limit, however large
                    // the XML.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@xDataContract", GetXmlContract()) { SqlDbType = System.Data.SqlDbType.Xml });
                    cmd.ExecuteNonQuery();
                }
                catch (Exception anEx) {
                    throw anEx;
                }
                finally {
                    conn.Close();
                }
            }
        } 
        #endregion
    }
}
