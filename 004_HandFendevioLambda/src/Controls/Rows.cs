/*
 * Paints a grid of cells repeated once per record, and edits it by laying one of the form's la*
 * controls over the entered cell. Detail keys read the record's DataRow and single keys read the
 * DataManager. SetData writes back through the DataManager and notifies the owning form before and
 * after the write. Entering a cell, whether from a click, a move key or MoveFieldNo, first writes
 * back any editor in this or another section, then binds, positions and focuses the new one.
 * Optional paging limits painting, hit testing and content size to one page and reports page state
 * to the form.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 入力区画。Cells（入力セル）と FixedCells（見出し）を升目に描き、DataRows の各レコードを
    /// 1 行ずつ（レコード 1 件 = セル定義の高さ分）表示する。セルに入ると、画面の la* コントロールを
    /// セルの上に重ねて入力させ、離れる時に値を DataManager へ書き戻す。
    /// 明細キー（TABLE_D_n_Cxxx）はそのレコードの列、単一キー（_T_, X_）は DataManager の値。
    /// </summary>
    public class Rows : Panel
    {
        private readonly Collection<Cell> cells = new Collection<Cell>();
        private readonly Collection<FixedCell> fixedCells = new Collection<FixedCell>();
        /// <summary>
        /// Null means one record made only of single keys, so RowsCount is 1. An empty array means
        /// no records.
        /// </summary>
        private DataRow[] dataRows;
        /// <summary>
        /// The la* control currently laid over a cell in this section, or null. ActiveCell and
        /// ActiveRecordNum are both read from it.
        /// </summary>
        private Control editor;
        private ArrayList minusCancelFNoList = new ArrayList();
        /// <summary>
        /// Records per page, where 0 disables paging. pageStart is the absolute index of the page's
        /// first record; EnterCell and MovePage keep it a multiple of pageSize.
        /// </summary>
        private int pageSize;
        private int pageStart;

        public Rows()
        {
            this.DoubleBuffered = true;
            this.CalcColor = LaColorIndex.LIGHTBLUE;
            this.IsMoveControl = true;
        }

        #region プロパティ

        /// <summary>入力セル</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Cell> Cells
        {
            get { return this.cells; }
        }

        /// <summary>固定セル（見出し）</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<FixedCell> FixedCells
        {
            get { return this.fixedCells; }
        }

        /// <summary>表示するレコード（明細キーの行）。null なら単一キーだけの 1 行。</summary>
        [Browsable(false)]
        public DataRow[] DataRows
        {
            get { return this.dataRows; }
            set
            {
                this.dataRows = value;
                this.AfterDataRowsChanged();
                this.Invalidate();
            }
        }

        /// <summary>表示しているレコードの行数</summary>
        [Browsable(false)]
        public int RowsCount
        {
            get { return this.dataRows == null ? 1 : this.dataRows.Length; }
        }

        /// <summary>1 ページのレコード数（0 ならページに分けない。RowList が GROUPING の時に設定する）</summary>
        internal int PageSize
        {
            get { return this.pageSize; }
            set
            {
                this.pageSize = Math.Max(0, value);
                // Changing the page size always returns to the first page, since the old start
                // need not be a multiple of the new size.
                this.pageStart = 0;
            }
        }

        /// <summary>表示しているレコードの数（ページ分けの時は今のページの分）</summary>
        private int DisplayCount
        {
            get
            {
                int n = this.RowsCount - this.pageStart;
                // Example: with 23 records, pageSize 10 and pageStart 20, n is 3 and the count is
                // 3. Without paging, the count is every record from pageStart onward.
                return this.pageSize > 0 ? Math.Max(0, Math.Min(this.pageSize, n)) : n;
            }
        }

        /// <summary>ページの状態</summary>
        public PageState GetPageState()
        {
            PageState ps = new PageState();
            ps.MaxMeisaiCount = this.pageSize;
            // Ceiling division with at least one page. For example, 23 records at 10 per page give
            // (23 + 9) / 10 = 3 pages, and pageStart 20 gives page 20 / 10 + 1 = 3. Zero records
            // still report one page.
            ps.MaxPage = this.pageSize > 0 ? Math.Max(1, (this.RowsCount + this.pageSize - 1) / this.pageSize) : 1;
            ps.CurrentPage = this.pageSize > 0 ? this.pageStart / this.pageSize + 1 : 1;
            ps.IsPageChange = ps.MaxPage > 1;
            return ps;
        }

        /// <summary>前（delta_ &lt; 0）・次のページへ移り、同じ項目のページ先頭のレコードに入る</summary>
        public bool MovePage(int delta_)
        {
            if (this.pageSize <= 0)
            {
                return false;
            }
            // delta_ counts whole pages, so with pageSize 10 and pageStart 20, delta_ -1 gives
            // start 10. A start outside the records leaves the page unchanged and returns false.
            int start = this.pageStart + delta_ * this.pageSize;
            if (start < 0 || start >= this.RowsCount)
            {
                return false;
            }
            Cell c = this.ActiveCell;
            this.SetPageStart(start);
            if (c != null)
            {
                // The active cell is captured before SetPageStart, because changing pages writes
                // the editor back and hides it. The same field is then entered at the first record
                // of the new page.
                return this.MoveFieldNo(c.FieldName, start);
            }
            return true;
        }

        private void SetPageStart(int start_)
        {
            if (start_ == this.pageStart)
            {
                return;
            }
            if (this.editor != null)
            {
                // The editor is positioned for a record on the old page, so it is written back and
                // hidden before the page changes.
                this.ExecuteLeaveCell(true);
            }
            this.pageStart = start_;
            // Resizes only when hosted as RowList's record section inside its scroll panel, whose
            // scroll extent then follows the page's record count.
            if (this.Parent != null && this.Parent.Parent is RowList)
            {
                this.Size = this.GetContentSize();
            }
            this.Invalidate();
            if (this.MDI != null)
            {
                this.MDI.RaisePageState(this.GetPageState());
            }
        }

        /// <summary>データ。null なら MDI の D。</summary>
        public DataManager DataManager { get; set; }

        /// <summary>この区画を持つ画面（RowSetting で設定される）</summary>
        public FormMDIBase MDI { get; set; }

        /// <summary>計算セル（入力できないセル）の背景色</summary>
        public LaColorIndex CalcColor { get; set; }

        /// <summary>属性（A_Cxxx）が入力以外のセルも計算色で描く</summary>
        public bool IsAtrCalc { get; set; }

        /// <summary>最後のセルから次へ進む時、画面の次の区画へ移る</summary>
        public bool IsMoveControl { get; set; }

        /// <summary>入力セルが見えるように画面をスクロールする</summary>
        public bool IsScrollEx { get; set; }

        /// <summary>描画を止める</summary>
        public bool IsStopPaint { get; set; }

        /// <summary>マイナスの入力を受け付けない項目</summary>
        public ArrayList MinusCancelFNoList
        {
            get { return this.minusCancelFNoList; }
            set { this.minusCancelFNoList = value ?? new ArrayList(); }
        }

        /// <summary>入力中のコントロール（la*）。入力していなければ null。</summary>
        [Browsable(false)]
        public Control Editor
        {
            get { return this.editor; }
            set { this.editor = value; }
        }

        /// <summary>レコード 1 件の高さ（升目の行数）</summary>
        [Browsable(false)]
        public int LineHeight
        {
            get
            {
                // Height of one record in grid lines: the lowest bottom edge among all cells and
                // fixed cells, and never below 1.
                int h = 1;
                foreach (Cell c in this.cells)
                {
                    h = Math.Max(h, c.Location.Y + c.Size.Height);
                }
                foreach (FixedCell c in this.fixedCells)
                {
                    h = Math.Max(h, c.Location.Y + c.Size.Height);
                }
                return h;
            }
        }

        /// <summary>入力中のセル</summary>
        [Browsable(false)]
        public Cell ActiveCell
        {
            get
            {
                ILaControl la = this.editor as ILaControl;
                return la == null ? null : la.Cell;
            }
        }

        /// <summary>入力中のレコード番号</summary>
        [Browsable(false)]
        public int ActiveRecordNum
        {
            get
            {
                ILaControl la = this.editor as ILaControl;
                return la == null ? 0 : la.CurrentRecordNum;
            }
        }

        internal DataManager D
        {
            get
            {
                if (this.DataManager != null)
                {
                    return this.DataManager;
                }
                return this.MDI == null ? null : this.MDI.D;
            }
        }

        #endregion

        /// <summary>DataRows が替わった時（RowList が大きさを合わせる）</summary>
        protected virtual void AfterDataRowsChanged()
        {
            // If the edited record no longer exists, the editor is hidden without writing back.
            // Otherwise it is rebound to whatever row now sits at its record number.
            ILaControl la = this.editor as ILaControl;
            if (la != null && la.CurrentRecordNum >= this.RowsCount)
            {
                this.HideEditor();
            }
            else if (la != null)
            {
                // 入力コントロールを読み直したデータの値にする（レコードが別の行に替わっていれば新しい行の値）
                la.DataItem = this.GetDataRow(la.Cell.FieldName, la.CurrentRecordNum);
                ((IInputCompo)this.editor).RefreshCell();
            }
            // A page start beyond the new record count, for example after rows were removed, falls
            // back to the first page.
            if (this.pageStart >= this.RowsCount)
            {
                this.pageStart = 0;
            }
            if (this.Parent != null && this.Parent.Parent is RowList)
            {
                this.Size = this.GetContentSize();
            }
            if (this.pageSize > 0 && this.MDI != null)
            {
                this.MDI.RaisePageState(this.GetPageState());
            }
        }

        #region データの読み書き

        /// <summary>明細キーか</summary>
        public static bool IsDetailKey(string fno_)
        {
            // The key must have exactly four underscore-separated parts with D second. A_D_1_C5
            // qualifies, while A_D_1 or a name with an extra underscore does not.
            string[] parts = (fno_ ?? "").Split('_');
            return parts.Length == 4 && parts[1] == "D";
        }

        /// <summary>項目のレコードの行（単一キーなら null）</summary>
        public DataRow GetDataRow(string fno_, int recordNum_)
        {
            if (!IsDetailKey(fno_))
            {
                return null;
            }
            // The DataRows entry is used only if it is still live and belongs to the table the key
            // names. Otherwise the DataManager's current row of that table is returned, which is
            // also what record 0 resolves to when DataRows is null.
            if (this.dataRows != null && recordNum_ >= 0 && recordNum_ < this.dataRows.Length)
            {
                DataRow row = this.dataRows[recordNum_];
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached
                    && row.Table.TableName == GetTableName(fno_))
                {
                    return row;
                }
            }
            DataManager d = this.D;
            return d == null ? null : d.GetCurrentRow(GetTableName(fno_));
        }

        /// <summary>項目の値（文字列、書式なし）。レコードは DataRows の番号。</summary>
        public string GetData(string fno_, int recordNum_)
        {
            try
            {
                if (IsDetailKey(fno_))
                {
                    DataRow row = this.GetDataRow(fno_, recordNum_);
                    if (row == null)
                    {
                        return "";
                    }
                    return FormatValue(row[GetColumnName(fno_)]);
                }
                DataManager d = this.D;
                return d == null ? "" : d[fno_].S;
            }
            catch (Exception)
            {
                // Any failure, such as a column missing from the row, reads as an empty string
                // instead of propagating to painting or comparison.
                return "";
            }
        }

        /// <summary>項目の属性（明細は A_Cxxx 列、単一キーは DataManager の属性）</summary>
        public FieldAttribute GetAttribute(string fno_, int recordNum_)
        {
            try
            {
                if (IsDetailKey(fno_))
                {
                    DataRow row = this.GetDataRow(fno_, recordNum_);
                    string col = "A_" + GetColumnName(fno_);
                    // A missing A_ column or a DBNull value both read as Normal. Other values pass
                    // through Convert.ToByte into the enum.
                    if (row == null || !row.Table.Columns.Contains(col) || row[col] == DBNull.Value)
                    {
                        return FieldAttribute.Normal;
                    }
                    return (FieldAttribute)Convert.ToByte(row[col], CultureInfo.InvariantCulture);
                }
                DataManager d = this.D;
                return d == null ? FieldAttribute.Normal : d[fno_].A;
            }
            catch (Exception)
            {
                return FieldAttribute.Normal;
            }
        }

        /// <summary>
        /// 入力値をデータへ書き込む。値が変わらなければ何もしない。画面の BeforeCalculate で
        /// Handled にされた時と読取専用の時は書き込まない。書き込んだら true。
        /// 書き込みは DataManager を通すので、計算（CalcManager）はそこから走る。
        /// 計算+上書き可（属性 4）の項目は、その前に上書き（3）にして、計算が入力値を書き換えないようにする。
        /// </summary>
        public bool SetData(Cell cell_, int recordNum_, string value_)
        {
            DataManager d = this.D;
            if (d == null || cell_ == null || string.IsNullOrEmpty(cell_.FieldName))
            {
                return false;
            }
            // 入力中のコントロールの値は、セルに入った時のレコードへ書く（その後 DataRows が替わっていても）
            DataRow row = null;
            // When the editor is still bound to this cell and record, its DataItem is preferred
            // over a fresh lookup, unless that row has since been deleted or detached.
            ILaControl la = this.editor as ILaControl;
            if (la != null && la.Cell == cell_ && la.CurrentRecordNum == recordNum_)
            {
                row = la.DataItem as DataRow;
                if (row != null && (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached))
                {
                    row = null;
                }
            }
            if (row == null)
            {
                row = this.GetDataRow(cell_.FieldName, recordNum_);
            }
            // A detail key that resolves to no row cannot be written, so the method returns false
            // without notifying the form.
            if (row == null && IsDetailKey(cell_.FieldName))
            {
                return false;
            }
            if (row != null)
            {
                // The DataManager is pointed at the row before the old value is read, and again
                // after BeforeCalculate. That keeps the write through d[...] on this record even
                // if the handler moved the current row.
                d.SetCurrentRow(row);
            }
            string old = row != null ? FormatValue(row[GetColumnName(cell_.FieldName)]) : this.GetData(cell_.FieldName, recordNum_);
            // Example: in a numeric cell, an old value of 0 and an entry of empty or 0.00 compare
            // equal, so nothing is written and no event is raised.
            if (IsSameValue(cell_, old, value_))
            {
                return false;
            }
            CalcEventArgs e = new CalcEventArgs(cell_.FieldName, value_);
            if (this.MDI != null)
            {
                this.MDI.FormMDIBase_BeforeCalculate(e);
            }
            if (e.Handled || d.IsReadOnly)
            {
                return false;
            }
            if (row != null)
            {
                d.SetCurrentRow(row);
            }
            if (d[cell_.FieldName].A == FieldAttribute.Derived)
            {
                d[cell_.FieldName].A = FieldAttribute.s;
            }
            // Writes e.Value, the value carried through the BeforeCalculate handler, rather than
            // value_ directly.
            d[cell_.FieldName].SS = e.Value;
            d.Modified = true;
            if (this.MDI != null)
            {
                this.MDI.FormMDIBase_CalculatedCell(cell_.FieldName);
                this.MDI.AfterSetData();
            }
            return true;
        }

        private static string FormatValue(object v_)
        {
            if (v_ == null || v_ == DBNull.Value)
            {
                return "";
            }
            if (v_ is bool)
            {
                // Booleans become 1 and 0. Other IFormattable values, such as decimals and dates,
                // use the invariant culture, so 1234.5 reads as 1234.5 whatever the user's locale.
                return (bool)v_ ? "1" : "0";
            }
            return v_ is IFormattable ? ((IFormattable)v_).ToString(null, CultureInfo.InvariantCulture) : v_.ToString();
        }

        private static bool IsSameValue(Cell cell_, string a_, string b_)
        {
            if (cell_.IsNumeric)
            {
                decimal x, y;
                // Text that does not parse counts as 0 on either side, so empty and 0 are the same
                // value in a numeric cell.
                if (!decimal.TryParse(a_ ?? "", NumberStyles.Any, CultureInfo.InvariantCulture, out x)) x = 0;
                if (!decimal.TryParse(b_ ?? "", NumberStyles.Any, CultureInfo.InvariantCulture, out y)) y = 0;
                return x == y;
            }
            return (a_ ?? "") == (b_ ?? "");
        }

        #endregion

        #region 入力値の検査・表示書式

        /// <summary>半角文字（1 バイト）か。全角は 2 バイトと数える。</summary>
        public static bool IsHalfWidth(string s_)
        {
            if (string.IsNullOrEmpty(s_))
            {
                return true;
            }
            // Only the first character decides. GetByteCount and LimitInputCheckStr pass one
            // character at a time.
            char c = s_[0];
            // ASCII と半角カナ
            return c <= '\u007e' || (c >= '\uff61' && c <= '\uff9f');
        }

        /// <summary>文字列のバイト数（半角 1、全角 2）</summary>
        public static int GetByteCount(string s_)
        {
            int n = 0;
            foreach (char c in s_ ?? "")
            {
                n += IsHalfWidth(c.ToString()) ? 1 : 2;
            }
            return n;
        }

        /// <summary>文字列を MaxInt バイト（半角 1、全角 2）までに切り詰める。MaxInt が 0 なら無制限。</summary>
        public string LimitInputCheckStr(Cell cell_, string text_)
        {
            text_ = text_ ?? "";
            if (cell_ == null || cell_.MaxInt <= 0)
            {
                return text_;
            }
            StringBuilder sb = new StringBuilder();
            int n = 0;
            foreach (char c in text_)
            {
                int len = IsHalfWidth(c.ToString()) ? 1 : 2;
                // Example: MaxInt 5 and ab全角 keep a, b and 全 for 4 bytes. 角 would make 6, so the
                // loop stops there instead of keeping half of a character.
                if (n + len > cell_.MaxInt)
                {
                    break;
                }
                n += len;
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>複数行の文字列を行ごとに MaxInt バイトまでに切り詰める。</summary>
        public string MultiInputCheckStr(Cell cell_, string text_)
        {
            // Line breaks are normalised to \n before splitting so each line is limited
            // separately. Rejoining with Environment.NewLine turns a bare \n in the input into the
            // platform line break.
            string[] lines = (text_ ?? "").Replace(Environment.NewLine, "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = this.LimitInputCheckStr(cell_, lines[i]);
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// 数値を表示書式にする（3 桁区切り、小数は MaxDec 桁）。StringNum なら区切りなし。
        /// 文字列セルはそのまま返し、数値セルで数値にならない文字列は空にする（読込はそれを 0 とする）。
        /// </summary>
        public static string GetDisplayValue(Cell cell_, string value_)
        {
            value_ = value_ ?? "";
            if (cell_ == null || !cell_.IsNumeric)
            {
                return value_;
            }
            decimal d;
            // Commas are stripped before parsing, so text that is already formatted can be
            // formatted again.
            if (!decimal.TryParse(value_.Replace(",", "").Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
            {
                return "";
            }
            int dec = cell_.ValueType == ValueType.Integer ? 0 : Math.Max(0, cell_.MaxDec);
            // Example: with MaxDec 2, value 1234.5 uses format #,0.00 and shows 1,234.50. With
            // StringNum the format is 0.00 and shows 1234.50. An Integer cell ignores MaxDec.
            string fmt = (cell_.StringNum ? "0" : "#,0") + (dec > 0 ? "." + new string('0', dec) : "");
            return d.ToString(fmt, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 入力された文字列を保存する値にする。数値セルで数値にならない・桁あふれ・
        /// マイナス不可の時は null（受け付けない）。
        /// </summary>
        public string ToDataValue(Cell cell_, string text_)
        {
            // Bare \n becomes Environment.NewLine in two steps, so existing NewLine pairs are not
            // doubled. Trailing half-width and ideographic spaces are then removed.
            text_ = (text_ ?? "").Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine).TrimEnd(' ', '\u3000');
            if (!cell_.IsNumeric)
            {
                return cell_.MultiLine ? this.MultiInputCheckStr(cell_, text_) : this.LimitInputCheckStr(cell_, text_);
            }
            string s = ToHalfWidthNumber(text_).Replace(",", "").Trim();
            if (s.Length == 0)
            {
                // An empty numeric entry is stored as 0 rather than rejected.
                return "0";
            }
            decimal d;
            // After comma removal, only a leading sign and a decimal point are allowed, so
            // exponents, currency symbols and inner spaces make the entry rejected.
            if (!decimal.TryParse(s, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d))
            {
                return null;
            }
            int dec = cell_.ValueType == ValueType.Integer ? 0 : Math.Max(0, cell_.MaxDec);
            // Rejects more decimals than allowed. With MaxDec 2, 1.234 rounds to 1.23 and fails,
            // while 1.230 equals 1.23 and passes.
            if (decimal.Round(d, dec) != d)
            {
                return null;
            }
            // MaxInt limits integer digits only, ignoring sign and decimals. With MaxInt 3, 999
            // passes and 1234 fails.
            if (cell_.MaxInt > 0 && decimal.Truncate(Math.Abs(d)).ToString(CultureInfo.InvariantCulture).Length > cell_.MaxInt)
            {
                return null;
            }
            if (d < 0 && this.minusCancelFNoList.Contains(cell_.FieldName))
            {
                return null;
            }
            // The stored text keeps the parsed value's scale, so 1.230 is returned as 1.230.
            return d.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>全角の数字・符号・小数点・桁区切りを半角にする</summary>
        public static string ToHalfWidthNumber(string s_)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s_ ?? "")
            {
                // Full-width digits map by their offset from the full-width zero. Several
                // dash-like characters, including the long vowel mark, all become a minus sign.
                if (c >= '０' && c <= '９') sb.Append((char)('0' + (c - '０')));
                else if (c == '－' || c == 'ー' || c == '−') sb.Append('-');
                else if (c == '．') sb.Append('.');
                else if (c == '，') sb.Append(',');
                else if (c == '＋') sb.Append('+');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>明細キーのテーブル名（KSYAIN_D_1_C11 → KSYAIN1）</summary>
        public static string GetTableName(string fno_)
        {
            string[] parts = fno_.Split('_');
            // Joins the first and third parts with no separator. In this class it is reached only
            // after IsDetailKey has accepted the key or a detail row has been found.
            return parts[0] + parts[2];
        }

        /// <summary>明細キーの列名（KSYAIN_D_1_C11 → C11）</summary>
        public static string GetColumnName(string fno_)
        {
            return fno_.Split('_')[3];
        }

        #endregion

        #region セルの出入り

        /// <summary>レコードを横に並べる（RowList の GridType が Horizontal の明細）</summary>
        internal bool IsHorizontal { get; set; }

        /// <summary>レコード 1 件の幅（升目の列数。横に並べる時に使う）</summary>
        private int LineWidth
        {
            get
            {
                int w = 1;
                foreach (Cell c in this.cells) w = Math.Max(w, c.Location.X + c.Size.Width);
                foreach (FixedCell c in this.fixedCells) w = Math.Max(w, c.Location.X + c.Size.Width);
                return w;
            }
        }

        /// <summary>レコードの位置のずれ（ピクセル。縦に並べる時は 0）</summary>
        private int RecordOffsetX(int recordNum_)
        {
            // In horizontal layout each record shifts right by whole record widths in pixels,
            // counted from the page's first record. Example: with LineWidth 4, the third record on
            // the page moves 2 × 4 × Cell.UnitWidth pixels.
            return this.IsHorizontal ? (recordNum_ - this.pageStart) * this.LineWidth * Cell.UnitWidth : 0;
        }

        private int RecordLineOffset(int recordNum_)
        {
            // Vertical layout shifts in grid lines rather than pixels, since Cell.GetBounds
            // receives this value. The record at pageStart has offset 0.
            return this.IsHorizontal ? 0 : (recordNum_ - this.pageStart) * this.LineHeight;
        }

        /// <summary>セルの位置（ピクセル、この区画の座標）</summary>
        public Rectangle GetCellBounds(Cell cell_, int recordNum_)
        {
            Rectangle r = cell_.GetBounds(this.RecordLineOffset(recordNum_));
            r.Offset(this.RecordOffsetX(recordNum_), 0);
            return r;
        }

        /// <summary>位置にあるセルとレコード番号</summary>
        public Cell HitTest(Point p_, out int recordNum_)
        {
            int lh = this.LineHeight;
            // The band index under the point is added to pageStart, giving an absolute record
            // number. The out value is set even when no cell is hit.
            recordNum_ = this.pageStart + Math.Max(0, this.IsHorizontal ? p_.X / (this.LineWidth * Cell.UnitWidth) : p_.Y / (lh * Cell.UnitHeight));
            // Cells are tested from last to first, so where cells overlap the one later in Cells
            // wins. Records past the displayed page never match.
            for (int i = this.cells.Count - 1; i >= 0; i--)
            {
                if (recordNum_ < this.pageStart + this.DisplayCount && this.GetCellBounds(this.cells[i], recordNum_).Contains(p_))
                {
                    return this.cells[i];
                }
            }
            return null;
        }

        /// <summary>項目のセル</summary>
        public Cell FindCell(string fno_)
        {
            foreach (Cell c in this.cells)
            {
                if (c.FieldName == fno_)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>項目のセルへ移る（今のレコードのまま）</summary>
        public bool MoveFieldNo(string fno_)
        {
            return this.MoveFieldNo(fno_, this.ActiveRecordNum);
        }

        /// <summary>項目のセルへ移る</summary>
        public bool MoveFieldNo(string fno_, int recordNum_)
        {
            Cell c = this.FindCell(fno_);
            // Unknown fields and out-of-range records return false, which lets ProcessMoveKey fall
            // back to the form for another section.
            if (c == null || recordNum_ < 0 || recordNum_ >= this.RowsCount)
            {
                return false;
            }
            return this.EnterCell(c, recordNum_);
        }

        /// <summary>入力中の値を書き戻してセルを離れる（エディタは隠さない）</summary>
        public void ExecuteLeaveCellEx()
        {
            // Asks the editor to write its value back; the editor stays visible and bound.
            IInputCompo ic = this.editor as IInputCompo;
            if (ic != null)
            {
                ic.LeaveCell();
            }
        }

        /// <summary>入力中の値を書き戻し、エディタを隠す</summary>
        public void ExecuteLeaveCell(bool isHide_)
        {
            this.ExecuteLeaveCellEx();
            if (isHide_)
            {
                this.HideEditor();
            }
        }

        internal void HideEditor()
        {
            if (this.editor != null)
            {
                // IsInput is cleared and the reference dropped, so afterwards ActiveCell reads
                // null and ActiveRecordNum reads 0.
                ILaControl la = this.editor as ILaControl;
                if (la != null)
                {
                    la.IsInput = false;
                }
                this.editor.Visible = false;
                this.editor = null;
                this.Invalidate();
            }
        }

        /// <summary>セルに使うコントロールを画面から探す</summary>
        protected Control FindEditor(Cell cell_)
        {
            // The owning MDI form is searched first, so an editor can sit anywhere on that screen.
            // A named control is looked up through all nested containers.
            Form form = (Form)this.MDI ?? this.FindForm();
            if (form == null)
            {
                return null;
            }
            if (!string.IsNullOrEmpty(cell_.Control))
            {
                Control[] found = form.Controls.Find(cell_.Control, true);
                if (found.Length > 0)
                {
                    return found[0];
                }
            }
            return FindEditorByType(form, cell_.ControlType);
        }

        private static Control FindEditorByType(Control parent_, CellControl type_)
        {
            foreach (Control c in parent_.Controls)
            {
                bool hit = false;
                switch (type_)
                {
                    case CellControl.ComboBox: hit = c is laComboBox; break;
                    case CellControl.CheckBox: hit = c is laCheckBox; break;
                    case CellControl.RadioGroup: hit = c is laRadioGroup; break;
                    // Any other type, including plain text, matches a single-line laTextBox. The
                    // search is depth-first in control order and returns the first match.
                    default: hit = c is laTextBox && !(c is laMultilineTextBox); break;
                }
                if (hit)
                {
                    return c;
                }
                Control inner = FindEditorByType(c, type_);
                if (inner != null)
                {
                    return inner;
                }
            }
            return null;
        }

        /// <summary>
        /// セルに入る。今のセルの値を書き戻し、コントロールをセルの上に重ねて値を表示する。
        /// </summary>
        public virtual bool EnterCell(Cell cell_, int recordNum_)
        {
            if (cell_ == null || !cell_.IsInputCell)
            {
                return false;
            }
            Control ed = this.FindEditor(cell_);
            if (ed == null || !(ed is ILaControl))
            {
                return false;
            }
            // A record outside the current page switches to the page that holds it; with pageSize
            // 10, record 23 sets pageStart 20.
            if (this.pageSize > 0 && (recordNum_ < this.pageStart || recordNum_ >= this.pageStart + this.pageSize))
            {
                this.SetPageStart(recordNum_ / this.pageSize * this.pageSize);
            }
            // 他の区画で入力中なら、そちらを先に書き戻す
            if (this.MDI != null && this.MDI.Row != null && this.MDI.Row != this)
            {
                this.MDI.Row.ExecuteLeaveCell(true);
            }
            // A different editor here is written back and hidden. The same editor is only written
            // back, because it is about to be rebound and moved rather than hidden.
            if (this.editor != null && this.editor != ed)
            {
                this.ExecuteLeaveCell(true);
            }
            else
            {
                this.ExecuteLeaveCellEx();
            }

            DataRow row = this.GetDataRow(cell_.FieldName, recordNum_);
            DataManager d = this.D;
            if (row != null && d != null)
            {
                // Makes the DataManager's current row the entered record, so it matches the record
                // being edited.
                d.SetCurrentRow(row);
            }

            ILaControl la = (ILaControl)ed;
            // IsInput stays false while the editor is rebound, moved, refreshed and focused, and
            // becomes true only at the end.
            la.IsInput = false;
            la.Cell = cell_;
            la.CurrentRecordNum = recordNum_;
            la.DataItem = row;
            if (ed.Parent != this)
            {
                // The shared control is reparented into this section so its bounds are in this
                // section's coordinates.
                this.Controls.Add(ed);
            }
            Rectangle r = this.GetCellBounds(cell_, recordNum_);
            // Combo and check boxes keep their own height and take only the cell's position and
            // width. Other editors take the full cell rectangle.
            if (ed is laComboBox || ed is laCheckBox)
            {
                ed.Location = r.Location;
                ed.Width = r.Width;
            }
            else
            {
                ed.Bounds = r;
            }
            this.editor = ed;
            if (this.MDI != null)
            {
                this.MDI.SetActiveRow((Row)this);
            }
            ((IInputCompo)ed).RefreshCell();
            ed.Visible = true;
            ed.BringToFront();
            // Scrolling runs only when the parent can auto-scroll and the editor is not already
            // wholly inside its visible client area.
            if (this.IsScrollEx || this.Parent is ScrollableControl)
            {
                ScrollableControl sc = this.Parent as ScrollableControl;
                // 見えているなら動かさない（Mono は見えていても左端へ寄せる）
                if (sc != null && sc.AutoScroll && !sc.ClientRectangle.Contains(sc.RectangleToClient(ed.RectangleToScreen(ed.ClientRectangle))))
                {
                    sc.ScrollControlIntoView(ed);
                }
            }
            ed.Focus();
            la.IsInput = true;
            this.Invalidate();
            if (this.MDI != null)
            {
                this.MDI.AfterCellEntered(ed);
            }
            return true;
        }

        /// <summary>
        /// 移動キー。画面の MovingCell で Handled にされなければ、セルの Move* の項目へ移る。
        /// 指定がなければ、次へ・前へはセルの並び順、上下はレコードを移る。
        /// </summary>
        public bool ProcessMoveKey(KeyEventArgs e_)
        {
            Cell cell = this.ActiveCell;
            if (cell == null)
            {
                return false;
            }
            MoveEventArgs me = new MoveEventArgs(cell.FieldName, e_);
            if (this.MDI != null)
            {
                // The form sees the key first and can consume it by setting Handled.
                this.MDI.FormMDIBase_MovingCell(me);
            }
            if (me.Handled)
            {
                return true;
            }
            int rec = this.ActiveRecordNum;
            string target = null;
            int step = 0;
            switch (e_.KeyCode)
            {
                case Keys.Enter:
                case Keys.Tab:
                    if (e_.Shift) { target = cell.MovePrev; step = -1; }
                    else { target = cell.MoveNext; step = 1; }
                    break;
                case Keys.Up:
                    target = cell.MoveUp;
                    // Up or Down without an explicit target moves to the same field in the
                    // adjacent record. The key is reported handled even when that record does not
                    // exist.
                    if (string.IsNullOrEmpty(target)) { return this.MoveFieldNo(cell.FieldName, rec - 1) || true; }
                    break;
                case Keys.Down:
                    target = cell.MoveDown;
                    if (string.IsNullOrEmpty(target)) { return this.MoveFieldNo(cell.FieldName, rec + 1) || true; }
                    break;
                case Keys.Left:
                    target = cell.MoveLeft;
                    break;
                case Keys.Right:
                    target = cell.MoveRight;
                    break;
                default:
                    return false;
            }
            if (!string.IsNullOrEmpty(target))
            {
                if (this.MoveFieldNo(target, rec))
                {
                    return true;
                }
                // A target not found in this section is passed to the form, which may find it in
                // another section.
                return this.MDI != null && this.MDI.MoveFieldNo(target);
            }
            // Left and Right without a target are not handled here.
            if (step == 0)
            {
                return false;
            }
            // 並び順で次（前）の入力セル。端を越えたら次（前）のレコード。最後（最初）のセルならそこに留まり、値だけ書き戻す。
            int idx = this.cells.IndexOf(cell);
            // The loop is bounded by every cell of every record, so it ends even when no cell can
            // be entered. Example: with three cells, Enter on the last cell of record 0 wraps to
            // cell 0 of record 1.
            for (int n = 0; n < this.cells.Count * Math.Max(1, this.RowsCount); n++)
            {
                idx += step;
                if (idx >= this.cells.Count) { idx = 0; rec++; }
                if (idx < 0) { idx = this.cells.Count - 1; rec--; }
                if (rec < 0 || rec >= this.RowsCount)
                {
                    break;
                }
                if (this.cells[idx].IsInputCell && this.EnterCell(this.cells[idx], rec))
                {
                    return true;
                }
            }
            // Reached past the last cell of the last record, before the first cell of the first
            // record, or when nothing could be entered. The value is written back and the key
            // still counts as handled.
            this.ExecuteLeaveCellEx();
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int rec;
            Cell c = this.HitTest(e.Location, out rec);
            if (c != null)
            {
                // Clicks outside any displayed cell do nothing, and EnterCell itself rejects
                // non-input cells.
                this.EnterCell(c, rec);
            }
        }

        #endregion

        #region 描画

        /// <summary>LaColorIndex の色</summary>
        public static Color GetColor(LaColorIndex index_)
        {
            switch (index_)
            {
                case LaColorIndex.BLUE: return Color.LightSkyBlue;
                case LaColorIndex.LIGHTBLUE: return Color.LightCyan;
                case LaColorIndex.GRAY: return Color.Gray;
                case LaColorIndex.Green: return Color.Honeydew;
                default: return Color.SaddleBrown;
            }
        }

        /// <summary>区画の大きさ（ピクセル）</summary>
        public Size GetContentSize()
        {
            int w = 0;
            // Widths are grid units times Cell.UnitWidth. The extra pixel keeps the right and
            // bottom borders, which DrawRectangle draws one pixel beyond the rectangle, inside the
            // section.
            foreach (Cell c in this.cells) w = Math.Max(w, (c.Location.X + c.Size.Width) * Cell.UnitWidth);
            foreach (FixedCell c in this.fixedCells) w = Math.Max(w, (c.Location.X + c.Size.Width) * Cell.UnitWidth);
            if (this.IsHorizontal)
            {
                // Horizontal records sit side by side, one width each, and vertical records stack,
                // one height each. With no records on the page, the stacking dimension shrinks to
                // that single pixel.
                return new Size(w * this.DisplayCount + 1, this.LineHeight * Cell.UnitHeight + 1);
            }
            return new Size(w + 1, this.LineHeight * this.DisplayCount * Cell.UnitHeight + 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.IsStopPaint)
            {
                return;
            }
            Graphics g = e.Graphics;
            int lh = this.LineHeight;
            using (Pen line = new Pen(Color.DimGray))
            using (SolidBrush text = new SolidBrush(this.ForeColor))
            {
                // Only the current page is painted, using absolute record numbers, so data lookups
                // use the same indexes as DataRows.
                for (int rec = this.pageStart; rec < this.pageStart + this.DisplayCount; rec++)
                {
                    foreach (FixedCell fc in this.fixedCells)
                    {
                        Rectangle r = fc.GetBounds(this.RecordLineOffset(rec));
                        r.Offset(this.RecordOffsetX(rec), 0);
                        if (this.MDI != null)
                        {
                            // The form is called for each fixed cell of each record before fc.Text
                            // is read, so the drawn text can differ per record.
                            this.MDI.ChangeFixedCell(this, fc, rec);
                        }
                        // 見出しは区画の背景色（濃い色のこともある）の上でも読めるよう、淡い地に描く
                        g.FillRectangle(Brushes.Ivory, r);
                        TextRenderer.DrawText(g, fc.Text, this.Font, r, GetColor(fc.ForeColor), TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                    }
                    foreach (Cell c in this.cells)
                    {
                        Rectangle r = this.GetCellBounds(c, rec);
                        // A cell gets the calculation colour when it is not an input cell, or,
                        // with IsAtrCalc, when its record's attribute is anything other than
                        // Input.
                        bool calc = !c.IsInputCell || (this.IsAtrCalc && this.GetAttribute(c.FieldName, rec) != FieldAttribute.Input);
                        using (SolidBrush back = new SolidBrush(calc ? GetColor(this.CalcColor) : Color.White))
                        {
                            g.FillRectangle(back, r);
                        }
                        g.DrawRectangle(line, r);
                        if (this.DrawChoiceCell(g, c, rec, r))
                        {
                            continue;
                        }
                        // Text goes through GetDisplayValue, so numeric cells show separators and
                        // fixed decimals, and unparsable numeric data shows blank.
                        string v = GetDisplayValue(c, this.GetData(c.FieldName, rec));
                        TextFormatFlags f = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | (c.IsNumeric ? TextFormatFlags.Right : TextFormatFlags.Left);
                        // Multi-line cells wrap from the top instead of being centred vertically.
                        if (c.MultiLine) f = (f & ~TextFormatFlags.VerticalCenter) | TextFormatFlags.WordBreak;
                        TextRenderer.DrawText(g, v, this.Font, r, this.ForeColor, f);
                    }
                }
            }
        }

        /// <summary>チェック・ラジオのセルを、入力コントロールの文字で描く。描いたら true。</summary>
        private bool DrawChoiceCell(Graphics g_, Cell c_, int rec_, Rectangle r_)
        {
            // Only check, radio and explicitly named editor cells are candidates. Even then, false
            // is returned when the found control is none of the handled kinds, and the cell is
            // drawn as text.
            if (c_.ControlType != CellControl.CheckBox && c_.ControlType != CellControl.RadioGroup && string.IsNullOrEmpty(c_.Control))
            {
                return false;
            }
            Control ed = this.FindEditor(c_);
            string v = this.GetData(c_.FieldName, rec_);
            if (ed is laCheckBox)
            {
                // Any value other than empty, 0 or False counts as checked. The 13-pixel box is
                // centred vertically and followed by the editor's own caption.
                bool on = v != "" && v != "0" && v != "False";
                Rectangle box = new Rectangle(r_.X + 2, r_.Y + (r_.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(g_, box, on ? ButtonState.Checked : ButtonState.Normal);
                TextRenderer.DrawText(g_, ed.Text, this.Font, new Rectangle(box.Right + 2, r_.Y, r_.Width - 17, r_.Height), this.ForeColor, TextFormatFlags.VerticalCenter);
                return true;
            }
            // コード付きのリストの項目は、コードでなく名称を描く
            string name = ed is laComboBox ? laComboBox.GetCodeText(this, c_, rec_, v) : null;
            // A null name from GetCodeText falls through to the radio check and then to plain
            // text.
            if (name != null)
            {
                TextRenderer.DrawText(g_, name, this.Font, r_, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                return true;
            }
            laRadioGroup rg = ed as laRadioGroup;
            if (rg != null)
            {
                int idx;
                // The stored value is the index of the chosen radio button. Non-numeric or
                // out-of-range values draw nothing.
                string text = int.TryParse(v, out idx) && idx >= 0 && idx < rg.RadioButton.Count ? rg.RadioButton[idx].Text : "";
                TextRenderer.DrawText(g_, text, this.Font, r_, this.ForeColor, TextFormatFlags.VerticalCenter);
                return true;
            }
            return false;
        }

        /// <summary>表示し直す（入力中のコントロールは入力途中の値を消さないようにそのまま）</summary>
        public virtual void ReDraw()
        {
            this.Invalidate();
        }

        #endregion
    }

    /// <summary>
    /// la* コントロールの共通部分（区画が使う）。
    /// </summary>
    public interface ILaControl
    {
        Cell Cell { get; set; }
        /// <summary>
        /// Absolute index into DataRows, not relative to the page.
        /// </summary>
        int CurrentRecordNum { get; set; }
        /// <summary>
        /// The DataRow bound when the cell was entered, or null for single keys. SetData writes to
        /// it even if DataRows has been replaced since.
        /// </summary>
        object DataItem { get; set; }
        /// <summary>
        /// False while Rows rebinds or hides the control, and true once EnterCell has focused it.
        /// </summary>
        bool IsInput { get; set; }
    }

    /// <summary>
    /// 単票の入力区画（レコード 1 件）。RowList の header / meisai / footer もこれ。
    /// </summary>
    public class Row : Rows
    {
    }
}
