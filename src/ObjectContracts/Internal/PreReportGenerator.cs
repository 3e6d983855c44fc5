namespace ValsaNo.Practices.ObjectContracts.Internal
{
    using System;

	/// <summary>
	/// Class to produce the template output
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
	public class TransformReportGenerator : TransformReportGeneratorBase
	{
        private ExcelDataItemCollection _dataSource;

        /// <summary>
        /// Output accumulates in GenerationEnvironment, which this method never clears. A second
        /// call on the same instance returns the report twice, so use one generator per request.
        /// </summary>
        public virtual string TransformText()
        {
            // The twelve header cells fix the column order. The loop below must write its cells in
            // the same order.
            this.Write("<!DOCTYPE html>\r\n<html>\r\n\t<!--© 2015 Zhou Lan-->\r\n\t<head>\r\n\t\t<title>数据转换报告</ti" +
                    "tle>\r\n\t\t<link rel=\"stylesheet\" type=\"text/css\" href=\"../Styles/aspTransformReport.min" +
                    ".css\" />\r\n\t</head>\r\n\t<body>\r\n\t\t<div>\r\n\t\t\t<div id=\"HtmlDiv_ReportSubject\">MIC" +
                    "ROSOFT OFFICE EXCEL2003 DATA REPORT</div>\r\n\t\t\t<div id=\"HtmlDiv_SplitterLineContainer\">\r" +
                    "\n\t\t\t\t<hr />\r\n\t\t\t</div>\r\n\t\t\t<div class=\"htmSpacingPanel\"></div>\r\n\t\t\t<div id=" +
                    "\"HtmlDiv_NotifyContainer\">\r\n\t\t\t\t注意：如果报告中提示<span>&nbsp;&nbsp;&nbsp;&nbs" +
                    "p;</span>，则表示您的Excel文件中有错误，请按照提示检查源文件。<a href=\"ExecuteImportHan" +
                    "dler.ashx\" target=\"_self\">执行导入</a>可能引发数据不完整。\r\n\t\t\t</div>\r\n\t\t\t<div cla" +
                    "ss=\"htmSpacingPanel\"></div>\r\n\t\t\t<div id=\"HtmlDiv_DataTableContainer\">\r\n\t\t\t\t<tabl" +
                    "e id=\"HtmlTable_MsExcelDataSource\" cellspacing=\"1\" cellpadding=\"0\" border=\"0\">\r\n\t\t\t\t\t<" +
                    "tr class=\"htmDataTableHeader\">\r\n\t\t\t\t\t\t<td>申购部门</td>\r\n\t\t\t\t\t\t<td>预购置时间</td>" +
                    "\r\n\t\t\t\t\t\t<td>资产大类</td>\r\n\t\t\t\t\t\t<td>资产小类</td>\r\n\t\t\t\t\t\t<td>资产名称</td>\r\n" +
                    "\t\t\t\t\t\t<td>规格型号</td>\r\n\t\t\t\t\t\t<td>数量</td>\r\n\t\t\t\t\t\t<td>单位</td>\r\n\t\t\t\t\t\t<" +
                    "td>单价</td>\r\n\t\t\t\t\t\t<td>合计金额</td>\r\n\t\t\t\t\t\t<td>原同类设备预处置</td>\r\n\t\t\t\t\t\t<" +
                    "td>购置理由</td>\r\n\t\t\t\t\t</tr>\r\n\t\t\t\t\t");

	// One table row per item. i % 2 alternates the row class: row 0 is even, row 1 is odd.
	for (int i=0; i<DataSource.Count; i++) {
		        
            this.Write("\t\t\t\t\t<tr class=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(i % 2 == 0 ? "htmDataTableEven" : "htmDataTableOdd"));
            this.Write("\">\r\n\t\t\t\t\t\t<td");
            // A cell gets the error class when its value is the value this report treats as
            // failed: an empty string, DateTime.MinValue, Int32.MinValue, or -1 for the decimal
            // fields. The value is still written into the cell.
            this.Write(this.ToStringHelper.ToStringWithCulture(string.IsNullOrEmpty(DataSource[i].RequisitionDepartment) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            // Text columns come from the uploaded sheet and go through HtmlEncode. Dates and
            // numbers are formatted values and are written unencoded.
            this.Write(global::System.Web.HttpUtility.HtmlEncode(DataSource[i].RequisitionDepartment));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            this.Write(this.ToStringHelper.ToStringWithCulture(DataSource[i].PreBuyingTime.Equals(System.DateTime.MinValue) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            // A fixed pattern with a four-digit year and two-digit month and day, independent of
            // culture. A flagged MinValue still prints as 0001-01-01.
            this.Write(this.ToStringHelper.ToStringWithCulture(DataSource[i].PreBuyingTime.ToString("yyyy-MM-dd")));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            this.Write(this.ToStringHelper.ToStringWithCulture(string.IsNullOrEmpty(DataSource[i].OverallCategory) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            this.Write(global::System.Web.HttpUtility.HtmlEncode(DataSource[i].OverallCategory));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            this.Write(this.ToStringHelper.ToStringWithCulture(string.IsNullOrEmpty(DataSource[i].DetailsCategory) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            this.Write(global::System.Web.HttpUtility.HtmlEncode(DataSource[i].DetailsCategory));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            this.Write(this.ToStringHelper.ToStringWithCulture(string.IsNullOrEmpty(DataSource[i].Name) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            this.Write(global::System.Web.HttpUtility.HtmlEncode(DataSource[i].Name));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            this.Write(this.ToStringHelper.ToStringWithCulture(string.IsNullOrEmpty(DataSource[i].Model) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            this.Write(global::System.Web.HttpUtility.HtmlEncode(DataSource[i].Model));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            // A flagged count still prints its value, -2147483648.
            this.Write(this.ToStringHelper.ToStringWithCulture(DataSource[i].Count.Equals(System.Int32.MinValue) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            this.Write(this.ToStringHelper.ToStringWithCulture(DataSource[i].Count));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            this.Write(this.ToStringHelper.ToStringWithCulture(string.IsNullOrEmpty(DataSource[i].Unit) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            this.Write(global::System.Web.HttpUtility.HtmlEncode(DataSource[i].Unit));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            // The formatting goes through ToStringHelper's invariant culture, so the decimal
            // separator is always '.'. A flagged price prints as -1.
            this.Write(this.ToStringHelper.ToStringWithCulture(DataSource[i].Price.Equals(-1M) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            this.Write(this.ToStringHelper.ToStringWithCulture(DataSource[i].Price));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            // TotalAmount is shown as stored. It is not recomputed from Count and Price here.
            this.Write(this.ToStringHelper.ToStringWithCulture(DataSource[i].TotalAmount.Equals(-1M) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            this.Write(this.ToStringHelper.ToStringWithCulture(DataSource[i].TotalAmount));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            this.Write(this.ToStringHelper.ToStringWithCulture(string.IsNullOrEmpty(DataSource[i].PreDisposal) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            this.Write(global::System.Web.HttpUtility.HtmlEncode(DataSource[i].PreDisposal));
            this.Write("</td>\r\n\t\t\t\t\t\t<td");
            this.Write(this.ToStringHelper.ToStringWithCulture(string.IsNullOrEmpty(DataSource[i].ReasonOfBuyNewOne) ? " class=\"htmDataErrorCell\" title=\"Validation failed!\"" : string.Empty));
            this.Write(">");
            this.Write(global::System.Web.HttpUtility.HtmlEncode(DataSource[i].ReasonOfBuyNewOne));
            this.Write("</td>\r\n\t\t\t\t\t</tr>\r\n\t\t\t\t\t");

		}
		
            this.Write("\t\t\t\t</table>\r\n\t\t\t</div>\r\n\t\t\t<div class=\"htmSpacingPanel\"></div>\r\n\t\t\t<div id=" +
                    "\"HtmlDiv_ImportLinkContainer\">\r\n\t\t\t\t<a href=\"ExecuteImportHandler.ashx\" target=" +
                    "\"_self\">执行导入</a>\r\n\t\t\t</div>\r\n\t\t</div>\r\n\t</body>\r\n</html>\r\n");
            // Returns everything written to the buffer so far, including output from earlier
            // calls.
            return this.GenerationEnvironment.ToString();
        }

        public ExcelDataItemCollection DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
	}
}

namespace ValsaNo.Practices.ObjectContracts.Internal
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

	
	/// <summary>
	/// Base class for this transformation
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
	public class TransformReportGeneratorBase
	{
		#region Fields
        /// <summary>
        /// Created on first use by GenerationEnvironment and holds all output.
        /// </summary>
        private global::System.Text.StringBuilder generationEnvironmentField;
        private global::System.CodeDom.Compiler.CompilerErrorCollection errorsField;
        private global::System.Collections.Generic.List<int> indentLengthsField;
        private string currentIndentField = "";
        /// <summary>
        /// True when the last appended text ended with a newline, so the next Write starts with the
        /// indent.
        /// </summary>
        private bool endsWithNewline;
        private global::System.Collections.Generic.IDictionary<string, object> sessionField;
		#endregion
		#region Properties
        /// <summary>
        /// The string builder that generation-time code is using to assemble generated output
        /// </summary>
        protected System.Text.StringBuilder GenerationEnvironment
        {
            get
            {
                if ((this.generationEnvironmentField == null))
                {
                    this.generationEnvironmentField = new global::System.Text.StringBuilder();
                }
                return this.generationEnvironmentField;
            }
            set
            {
                this.generationEnvironmentField = value;
            }
        }
        /// <summary>
        /// The error collection for the generation process
        /// </summary>
        public System.CodeDom.Compiler.CompilerErrorCollection Errors
        {
            get
            {
                if ((this.errorsField == null))
                {
                    this.errorsField = new global::System.CodeDom.Compiler.CompilerErrorCollection();
                }
                return this.errorsField;
            }
        }
        /// <summary>
        /// A list of the lengths of each indent that was added with PushIndent
        /// </summary>
        private System.Collections.Generic.List<int> indentLengths
        {
            get
            {
                if ((this.indentLengthsField == null))
                {
                    this.indentLengthsField = new global::System.Collections.Generic.List<int>();
                }
                return this.indentLengthsField;
            }
        }
        /// <summary>
        /// Gets the current indent we use when adding lines to the output
        /// </summary>
        public string CurrentIndent
        {
            get
            {
                return this.currentIndentField;
            }
        }
		/// <summary>
		/// Current transformation session
		/// </summary>
		public virtual global::System.Collections.Generic.IDictionary<string, object> Session
		{
			get
			{
				return this.sessionField;
			}
			set
			{
				this.sessionField = value;
			}
		}
		#endregion
		#region Transform-time helpers
        /// <summary>
        /// Write text directly into the generated output
        /// </summary>
        public void Write(string textToAppend)
        {
            // Null or empty text appends nothing and leaves endsWithNewline as it was.
            if (string.IsNullOrEmpty(textToAppend))
            {
                return;
            }
            // If we're starting off, or if the previous text ended with a newline,
            // we have to append the current indent first.
            if (((this.GenerationEnvironment.Length == 0) 
                        || this.endsWithNewline))
            {
                // The indent goes before the first text in the buffer and before any text that
                // follows a line break.
                this.GenerationEnvironment.Append(this.currentIndentField);
                this.endsWithNewline = false;
            }
            // Check if the current text ends with a newline
            if (textToAppend.EndsWith(global::System.Environment.NewLine, global::System.StringComparison.CurrentCulture))
            {
                this.endsWithNewline = true;
            }
            // This is an optimization. If the current indent is "", then we don't have to do any
            // of the more complex stuff further down.
            if ((this.currentIndentField.Length == 0))
            {
                // With no indent the text is appended unchanged.
                this.GenerationEnvironment.Append(textToAppend);
                return;
            }
            // Everywhere there is a newline in the text, add an indent after it
            textToAppend = textToAppend.Replace(global::System.Environment.NewLine, (global::System.Environment.NewLine + this.currentIndentField));
            // If the text ends with a newline, then we should strip off the indent added at the very end
            // because the appropriate indent will be added when the next time Write() is called
            if (this.endsWithNewline)
            {
                // The indent added after the final newline is cut off. With indent "\t" and
                // NewLine "\r\n", "a\r\nb\r\n" becomes "a\r\n\tb\r\n\t" and is appended as
                // "a\r\n\tb\r\n".
                this.GenerationEnvironment.Append(textToAppend, 0, (textToAppend.Length - this.currentIndentField.Length));
            }
            else
            {
                this.GenerationEnvironment.Append(textToAppend);
            }
        }
		/// <summary>
		/// Write text directly into the generated output
		/// </summary>
		public void WriteLine(string textToAppend)
		{
			this.Write(textToAppend);
			// AppendLine adds the newline without an indent, and the flag makes the next Write
			// supply it.
			this.GenerationEnvironment.AppendLine();
			this.endsWithNewline = true;
		}
		/// <summary>
		/// Write formatted text directly into the generated output
		/// </summary>
		public void Write(string format, params object[] args)
		{
			// Formats with the current culture, unlike ToStringHelper, which defaults to the
			// invariant culture.
			this.Write(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, format, args));
		}
		/// <summary>
		/// Write formatted text directly into the generated output
		/// </summary>
		public void WriteLine(string format, params object[] args)
		{
			this.WriteLine(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, format, args));
		}
		/// <summary>
		/// Raise an error
		/// </summary>
		public void Error(string message)
		{
			System.CodeDom.Compiler.CompilerError error = new global::System.CodeDom.Compiler.CompilerError();
			error.ErrorText = message;
			// Errors and warnings are only collected. Adding one does not stop generation.
			this.Errors.Add(error);
		}
		/// <summary>
		/// Raise a warning
		/// </summary>
		public void Warning(string message)
		{
			System.CodeDom.Compiler.CompilerError error = new global::System.CodeDom.Compiler.CompilerError();
			error.ErrorText = message;
			error.IsWarning = true;
			this.Errors.Add(error);
		}
		/// <summary>
		/// Increase the indent
		/// </summary>
		public void PushIndent(string indent)
		{
			if ((indent == null))
			{
				throw new global::System.ArgumentNullException("indent");
			}
			// Indents stack, and each length is kept so PopIndent removes exactly the last piece.
			// Pushing "\t" then "  " gives "\t  ", and one pop returns "  ".
			this.currentIndentField = (this.currentIndentField + indent);
			this.indentLengths.Add(indent.Length);
		}
		/// <summary>
		/// Remove the last indent that was added with PushIndent
		/// </summary>
		public string PopIndent()
		{
			string returnValue = "";
			// Popping with nothing pushed returns "" and changes nothing.
			if ((this.indentLengths.Count > 0))
			{
				int indentLength = this.indentLengths[(this.indentLengths.Count - 1)];
				this.indentLengths.RemoveAt((this.indentLengths.Count - 1));
				// A zero-length push is still recorded, so pushes and pops stay paired, but its
				// pop removes no text.
				if ((indentLength > 0))
				{
					returnValue = this.currentIndentField.Substring((this.currentIndentField.Length - indentLength));
					this.currentIndentField = this.currentIndentField.Remove((this.currentIndentField.Length - indentLength));
				}
			}
			return returnValue;
		}
		/// <summary>
		/// Remove any indentation
		/// </summary>
		public void ClearIndent()
		{
			this.indentLengths.Clear();
			this.currentIndentField = "";
		}
		#endregion
		#region ToString Helpers
		/// <summary>
		/// Utility class to produce culture-oriented representation of an object as a string.
		/// </summary>
		public class ToStringInstanceHelper
		{
			/// <summary>
			/// Defaults to the invariant culture. A null assignment is ignored, so the provider is
			/// never null.
			/// </summary>
			private System.IFormatProvider formatProviderField  = global::System.Globalization.CultureInfo.InvariantCulture;
			/// <summary>
			/// Gets or sets format provider to be used by ToStringWithCulture method.
			/// </summary>
			public System.IFormatProvider FormatProvider
			{
				get
				{
					return this.formatProviderField ;
				}
				set
				{
					if ((value != null))
					{
						this.formatProviderField  = value;
					}
				}
			}
			/// <summary>
			/// This is called from the compile/run appdomain to convert objects within an expression block to a string
			/// </summary>
			public string ToStringWithCulture(object objectToConvert)
			{
				// Null throws ArgumentNullException instead of producing an empty string.
				if ((objectToConvert == null))
				{
					throw new global::System.ArgumentNullException("objectToConvert");
				}
				System.Type type = objectToConvert.GetType();
				// The method looks up a public ToString(IFormatProvider) on the runtime type, as
				// DateTime, int and decimal declare. Types without one fall back to plain
				// ToString.
				System.Reflection.MethodInfo methInfo = type.GetMethod("ToString", new System.Type[] {
							typeof(System.IFormatProvider)});
				if ((methInfo == null))
				{
					return objectToConvert.ToString();
				}
				else
				{
					// For example, decimal 12.5 becomes "12.5" under the invariant culture even if
					// the server culture uses a comma.
					return ((string)(methInfo.Invoke(objectToConvert, new object[] {
								this.formatProviderField })));
				}
			}
		}
		private ToStringInstanceHelper toStringHelperField = new ToStringInstanceHelper();
		/// <summary>
		/// Helper to produce culture-oriented representation of an object as a string
		/// </summary>
		public ToStringInstanceHelper ToStringHelper
		{
			get
			{
				return this.toStringHelperField;
			}
		}
		#endregion
	}
}
