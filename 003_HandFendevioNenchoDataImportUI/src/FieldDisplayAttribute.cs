using System;

namespace Hand.Fendevio.NenchoDataImport.UI {
    /// <summary>
    /// 年調区分の名称を定義
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class FieldDisplayAttribute : Attribute {
        /// <summary>
        /// フィールドに定義する表示名
        /// </summary>
        public string Name { get; set; } = "";
    }
}
