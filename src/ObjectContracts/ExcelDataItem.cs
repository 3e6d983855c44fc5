/*
 * Holds one row of the uploaded sheet as typed fields and turns it into XML. The DataRow
 * constructor reads each column by its header name. Text columns fall back to an empty string.
 * Date, count, price and total fall back to sentinels (DateTime.MinValue, int.MinValue, -1) when a
 * cell fails its format check. GetXmlContract hands the instance to XDataSourceGenerator, which
 * turns each empty string or sentinel into an isvalid="False" flag, so bad cells travel as flags
 * instead of stopping the import.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Web.Configuration;
using System.Web;

namespace ValsaNo.Practices.ObjectContracts {
    /// <summary>
    /// Excel 数据源的单项。
    /// </summary>
    public sealed class ExcelDataItem {
        #region 公开属性
        /// <summary>
        /// 申请部门。
        /// </summary>
        public string RequisitionDepartment {
            get { return this._requisitionDepartment; }
            set { this._requisitionDepartment = value; }
        }

        /// <summary>
        /// 预购置时间。
        /// </summary>
        public DateTime PreBuyingTime {
            get { return this._preBuyingTime; }
            set { this._preBuyingTime = value; }
        }

        /// <summary>
        /// 资产大类。
        /// </summary>
        public string OverallCategory {
            get { return this._overallCategory; }
            set { this._overallCategory = value; }
        }

        /// <summary>
        /// 资产小类。
        /// </summary>
        public string DetailsCategory {
            get { return this._detailsCategory; }
            set { this._detailsCategory = value; }
        }

        /// <summary>
        /// 物品名称。
        /// </summary>
        public string Name {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// 数量。
        /// </summary>
        public int Count {
            get { return this._count; }
            set { this._count = value; }
        }

        /// <summary>
        /// 单价。
        /// </summary>
        public decimal Price {
            get { return this._price; }
            set { this._price = value; }
        }

        /// <summary>
        /// 型号。
        /// </summary>
        public string Model {
            get { return this._model; }
            set { this._model = value; }
        }

        /// <summary>
        /// 单位。
        /// </summary>
        public string Unit {
            get { return this._unit; }
            set { this._unit = value; }
        }

        /// <summary>
        /// 总金额。
        /// </summary>
        public decimal TotalAmount {
            get { return this._totalAmount; }
            set { this._totalAmount = value; }
        }

        /// <summary>
        /// 原同类设备预处置。
        /// </summary>
        public string PreDisposal {
            get { return this._preDisposal; }
            set { this._preDisposal = value; }
        }

        /// <summary>
        /// 购买理由。
        /// </summary>
        public string ReasonOfBuyNewOne {
            get { return this._reasonOfBuyNewOne; }
            set { this._reasonOfBuyNewOne = value; }
        } 
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造类的实例。
        /// </summary>
        public ExcelDataItem() {
        }

        /// <summary>
        /// 构造类的实例。
        /// </summary>
        public ExcelDataItem(DataRow singleLine) {

            // Each lookup by column name throws if the sheet has no such header. A blank cell
            // holds DBNull rather than a null reference, and its ToString also gives an empty
            // string, so either way the field ends up empty.
            RequisitionDepartment = singleLine["申购部门"].IsNull() ? string.Empty : singleLine["申购部门"].ToString();
            // The trimmed text must pass IsValidDateFormat before DateTime.Parse runs; a cell that
            // fails leaves DateTime.MinValue.
            PreBuyingTime = (!singleLine["预购置时间"].IsNull() && IsValidDateFormat(singleLine["预购置时间"].ToString().Trim())) ? DateTime.Parse(singleLine["预购置时间"].ToString().Trim()) : DateTime.MinValue;
            OverallCategory = singleLine["资产大类"].IsNull() ? string.Empty : singleLine["资产大类"].ToString();
            DetailsCategory = singleLine["资产小类"].IsNull() ? string.Empty : singleLine["资产小类"].ToString();
            Name = singleLine["资产名称"].IsNull() ? string.Empty : singleLine["资产名称"].ToString();
            Model = singleLine["规格型号"].IsNull() ? string.Empty : singleLine["规格型号"].ToString();
            // Only unsigned digit strings reach int.Parse: " 12 " trims to 12, while "-3" or "1.5"
            // give int.MinValue, a value the digit check can never produce.
            Count = (!singleLine["数量"].IsNull() && IsValidIntegerFormat(singleLine["数量"].ToString().Trim())) ? int.Parse(singleLine["数量"].ToString().Trim()) : int.MinValue;
            Unit = singleLine["单位"].IsNull() ? string.Empty : singleLine["单位"].ToString();
            // The currency check admits no sign, so a parsed price is never negative and -1 cannot
            // be mistaken for real data; "0.5" parses, while "012" or "1.234" give -1.
            Price = (!singleLine["单价"].IsNull() && IsValidCurrencyFormat(singleLine["单价"].ToString().Trim())) ? decimal.Parse(singleLine["单价"].ToString().Trim()) : -1;
            // The total is read from its own column, not computed from Count times Price.
            TotalAmount = (!singleLine["合计金额"].IsNull() && IsValidCurrencyFormat(singleLine["合计金额"].ToString().Trim())) ? decimal.Parse(singleLine["合计金额"].ToString().Trim()) : -1;
            PreDisposal = singleLine["原同类设备预处置"].IsNull() ? string.Empty : singleLine["原同类设备预处置"].ToString();
            ReasonOfBuyNewOne = singleLine["购置理由"].IsNull() ? string.Empty : singleLine["购置理由"].ToString();
        }
        #endregion

        #region 校验输入字符串的有效性
        /// <summary>
        /// 校验输入的字符串是否符合日期格式。
        /// </summary>
        /// <param name="str">要校验的字符串。</param>
        /// <returns>符合日期格式返回真，否则返回假。</returns>
        public static bool IsValidDateFormat(string str) {
            // The pattern is anchored only at the start. It accepts yyyy-M-d or yyyy-MM-dd with an
            // optional h:m:s time; DateTime.TryParse then rejects trailing text and impossible days.
            bool result = false;
            // For example "2011-3-5" and "2011-03-05 9:30:00" pass both tests, "2011-02-30"
            // matches the pattern but fails TryParse, and null or empty gives false.
            if(!string.IsNullOrEmpty(str))
                result = System.Text.RegularExpressions.Regex.IsMatch(str, @"^[1-9]\d{3}\-((0(?=[1-9])[1-9])|(1(?=[0-2\-])[0-2\-])|([1-9](?=\-)))\-((0(?=[1-9])[1-9])|(1(?=\d?)\d?)|(2(?=\d?)\d?)|(3(?=[0-1]?)[0-1])|(\d{1}))(\s[0-1]?\d\:[0-5]?\d\:[0-5]?\d)?") && DateTime.TryParse(str, out _);
            return result;
        }

        /// <summary>
        /// 校验输入的字符串是否符合整数格式。
        /// </summary>
        /// <param name="str">要校验的字符串。</param>
        /// <returns>符合整数格式返回真，否则返回假。</returns>
        public static bool IsValidIntegerFormat(string str) {
            bool result = false;
            if (!string.IsNullOrEmpty(str))
                result = System.Text.RegularExpressions.Regex.IsMatch(str, @"^[0-9]+$");
            return result;
        }

        /// <summary>
        /// 校验输入的字符串是否符合货币格式。
        /// </summary>
        /// <param name="str">要校验的字符串。</param>
        /// <returns>符合货币格式返回真，否则返回假。</returns>
        public static bool IsValidCurrencyFormat(string str) {
            bool result = false;
            if (!string.IsNullOrEmpty(str))
                result = System.Text.RegularExpressions.Regex.IsMatch(str, @"^((0(?![0-9]+))|[1-9])[0-9]*(\.[0-9]{1,2})?$");
            return result;
        } 
        #endregion

        #region 实例方法(GetXmlContract)
        /// <summary>
        /// 获取当前实例的 XML 描述元数据。
        /// </summary>
        /// <param name="index">当前项的序号。</param>
        /// <returns>当前实例的 XML 描述元数据。</returns>
        public string GetXmlContract(int index) {
            // A fresh generator per call is needed because it appends to its own buffer; reusing
            // one would carry earlier output into the result.
            var generator = new Internal.XDataSourceGenerator();
            generator.DataInstance = this;
            // The index becomes the id attribute of the dataItem element; the collection generator
            // passes each item's list position.
            generator.Index = index;

            return generator.TransformText();
        } 
        #endregion

        #region 私有字段
        /// <summary>
        /// A default-constructed item keeps null strings and zero numbers, not the sentinels the
        /// DataRow constructor uses.
        /// </summary>
        string _requisitionDepartment;
        DateTime _preBuyingTime;
        string _overallCategory;
        string _detailsCategory;
        string _name;
        int _count;
        decimal _price;
        string _model;
        string _unit;
        decimal _totalAmount;
        string _preDisposal;
        string _reasonOfBuyNewOne;
        #endregion
    }
}
