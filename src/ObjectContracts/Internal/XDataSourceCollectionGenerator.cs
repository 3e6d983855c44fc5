using System;
using System.Collections.Generic;
using System.Text;

namespace ValsaNo.Practices.ObjectContracts.Internal { 
    using System.Web;
    using System.Collections.Generic;
    using ValsaNo.Practices.ObjectContracts;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class XDataSourceCollectionGenerator : XDataSourceCollectionGeneratorBase {
        private ExcelDataItemCollection _dataSource;

        public virtual string TransformText() {
            Write("<ac:dataItemCollection xmlns:ac=\"urn:ZalviVan\">\r\n\t<ac:dataItemsProperties>\r\n\t" +
                    "\t<ac:dataItemsCount>");
            Write(ToStringHelper.ToStringWithCulture(DataSource.Count));
            Write("</ac:dataItemsCount>\r\n\t</ac:dataItemsProperties>\r\n\t");
            for (int i = 0; i < DataSource.Count; i++) {
                Write("\t");
                Write(ToStringHelper.ToStringWithCulture(DataSource[i].GetXmlContract(i)));
                Write("\r\n\t");
            }
            Write("</ac:dataItemCollection>\r\n");
            return this.GenerationEnvironment.ToString();
        }

        #region 构造函数
        public XDataSourceCollectionGenerator() {
        }
        #endregion

        #region 公开属性(DataSource)
        public ExcelDataItemCollection DataSource {
            get { return this._dataSource; }
            set { this._dataSource = value; }
        } 
        #endregion 公开属性(DataSource)
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class XDataSourceCollectionGeneratorBase {
        #region 私有字段
        private StringBuilder generationEnvironmentField;
        private System.CodeDom.Compiler.CompilerErrorCollection errorsField;
        private List<int> indentLengthsField;
        private string currentIndentField = "";
        private bool endsWithNewline;
        private IDictionary<string, object> sessionField;
        private ToStringInstanceHelper toStringHelperField = new ToStringInstanceHelper();
        #endregion

        #region 构造函数
        public XDataSourceCollectionGeneratorBase() {
        }
        #endregion

        #region 属性
        protected StringBuilder GenerationEnvironment {
            get {
                if (this.generationEnvironmentField == null)
                    this.generationEnvironmentField = new StringBuilder();
                return this.generationEnvironmentField;
            }
            set { this.generationEnvironmentField = value; }
        }

        public System.CodeDom.Compiler.CompilerErrorCollection Errors {
            get {
                if (this.errorsField == null)
                    this.errorsField = new System.CodeDom.Compiler.CompilerErrorCollection();
                return this.errorsField;
            }
        }

        private List<int> indentLengths {
            get {
                if (this.indentLengthsField == null)
                    this.indentLengthsField = new List<int>();
                return this.indentLengthsField;
            }
        }

        public string CurrentIndent {
            get { return this.currentIndentField; }
        }

        public virtual IDictionary<string, object> Session {
            get { return this.sessionField; }
            set { this.sessionField = value; }
        }

        public ToStringInstanceHelper ToStringHelper {
            get { return this.toStringHelperField; }
        }
        #endregion

        #region 写入文本
        public void Write(string textToAppend) {
            if (string.IsNullOrEmpty(textToAppend))
                return;

            if (GenerationEnvironment.Length == 0 || this.endsWithNewline) {
                GenerationEnvironment.Append(this.currentIndentField);
                this.endsWithNewline = false;
            }

            if (textToAppend.EndsWith(Environment.NewLine, StringComparison.CurrentCulture))
                this.endsWithNewline = true;

            if (this.currentIndentField.Length == 0) {
                GenerationEnvironment.Append(textToAppend);
                return;
            }

            textToAppend = textToAppend.Replace(Environment.NewLine, Environment.NewLine + this.currentIndentField);
            if (this.endsWithNewline)
                GenerationEnvironment.Append(textToAppend, 0, textToAppend.Length - this.currentIndentField.Length);
            else
                GenerationEnvironment.Append(textToAppend);
        }

        public void WriteLine(string textToAppend) {
            Write(textToAppend);
            GenerationEnvironment.AppendLine();
            this.endsWithNewline = true;
        }

        public void Write(string format, params object[] args) {
            Write(string.Format(System.Globalization.CultureInfo.CurrentCulture, format, args));
        }

        public void WriteLine(string format, params object[] args) {
            WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, format, args));
        }
        #endregion

        #region 错误与警告
        public void Error(string message) {
            var error = new System.CodeDom.Compiler.CompilerError();
            error.ErrorText = message;
            Errors.Add(error);
        }

        public void Warning(string message) {
            var warning = new System.CodeDom.Compiler.CompilerError();
            warning.ErrorText = message;
            warning.IsWarning = true;
            Errors.Add(warning);
        }
        #endregion

        #region 缩进
        public void PushIndent(string indent) {
            if (indent == null)
                throw new ArgumentNullException("indent");
            this.currentIndentField = this.currentIndentField + indent;
            indentLengths.Add(indent.Length);
        }

        public string PopIndent() {
            string returnValue = "";
            if (indentLengths.Count > 0) {
                int indentLength = indentLengths[indentLengths.Count - 1];
                indentLengths.RemoveAt(indentLengths.Count - 1);
                if (indentLength > 0) {
                    returnValue = this.currentIndentField.Substring(this.currentIndentField.Length - indentLength);
                    this.currentIndentField = this.currentIndentField.Remove(this.currentIndentField.Length - indentLength);
                }
            }
            return returnValue;
        }

        public void ClearIndent() {
            indentLengths.Clear();
            this.currentIndentField = "";
        }
        #endregion

        public class ToStringInstanceHelper {
            private IFormatProvider formatProviderField = System.Globalization.CultureInfo.InvariantCulture;

            public ToStringInstanceHelper() {
            }

            public IFormatProvider FormatProvider {
                get { return this.formatProviderField; }
                set {
                    if (value != null)
                        this.formatProviderField = value;
                }
            }

            public string ToStringWithCulture(object objectToConvert) {
                if (objectToConvert == null)
                    throw new ArgumentNullException("objectToConvert");

                Type type = objectToConvert.GetType();
                System.Reflection.MethodInfo method = type.GetMethod("ToString", new Type[] { typeof(IFormatProvider) });
                if (method == null)
                    return objectToConvert.ToString();

                return (string)method.Invoke(objectToConvert, new object[] { this.formatProviderField });
            }
        }
    }
}
