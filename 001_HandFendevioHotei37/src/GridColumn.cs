/*
 * Holds the display settings of one grid column as plain read/write properties with no checks:
 * visibility, width, two name strings, cell alignment and an index. The constructor fills five of
 * them, and ColumnIndex stays at 0 until a caller assigns it.
 */
namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// グリッド カラム情報
    /// </summary>
    public class GridColumn
    {
        public GridColumn(bool IsVisible_,
                          int Width_,
                          string Name_,
                          string ColumnName_,
                          System.Windows.Forms.DataGridViewContentAlignment Alignment_)
        {
            // Field initializers run before this body, so these arguments always replace the
            // defaults declared below, and null names are stored as given.
            this._isVisible = IsVisible_;
            this._width = Width_;
            this._name = Name_;
            this._columnName = ColumnName_;
            this._alignment = Alignment_;
        }
        #region プロパティ

        private bool _isVisible = true;
        /// <summary>表示
        /// </summary>
        public bool IsVisible
        {
            get { return this._isVisible; }
            set { this._isVisible = value; }
        }


        /// <summary>
        /// The only constructor assigns this field, so the 100 is never seen, and no range check
        /// stops a negative width.
        /// </summary>
        private int _width = 100;
        /// <summary>列幅
        /// </summary>
        public int Width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        private string _name = string.Empty;
        /// <summary>列名
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        private string _columnName = string.Empty;
        /// <summary>列名
        /// </summary>
        public string ColumnName
        {
            get { return this._columnName; }
            set { this._columnName = value; }
        }

        /// <summary>
        /// This MiddleRight default is likewise replaced by the constructor argument.
        /// </summary>
        private System.Windows.Forms.DataGridViewContentAlignment _alignment =
            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        /// <summary>配置
        /// </summary>
        public System.Windows.Forms.DataGridViewContentAlignment Alignment
        {
            get { return this._alignment; }
            set { this._alignment = value; }
        }

        /// <summary>
        /// This is not a constructor parameter, so every new instance reads 0 here until it is set.
        /// </summary>
        private int _columnIndex;
        public int ColumnIndex
        {
            get { return this._columnIndex; }
            set { this._columnIndex = value; }
        }
        #endregion
    }
}
