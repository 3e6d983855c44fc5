/*
 * Points at a "Temporary Files" folder under the application's physical root, where uploads are
 * saved and later read back.
 */
using System.IO;
using System.Web;

namespace ValsaNo.Practices.ObjectContracts {
    /// <summary>
    /// 临时存储路径。
    /// </summary>
    public sealed class TemporaryDirectory {
        #region 私有字段
        DirectoryInfo _baseDirectory;
        #endregion

        #region 公开属性
        /// <summary>
        /// 基址路径。
        /// </summary>
        public DirectoryInfo BaseDirectory {
            get { return this._baseDirectory; }
            private set { this._baseDirectory = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造类的实例。
        /// </summary>
        public TemporaryDirectory() {
            // Needs HttpContext.Current, so it only works during a request; the folder is not
            // created here, and the upload handler creates it before saving.
            BaseDirectory = new DirectoryInfo(Path.Combine(HttpContext.Current.Request.PhysicalApplicationPath, "Temporary Files"));
        } 
        #endregion
    }
}
