// Stand-in for the third-party Infragistics WinForms controls, built on System.Windows.Forms.
// Infragistics.Win.UltraWinGrid: UltraGrid over DataGridView; rows, cells and columns are wrappers
// over the DataGridView objects. Bind an UltraDataSource (or any list) through DataSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum UltraGridAction { EnterEditMode, ExitEditMode, NextRow, PrevRow, FirstRowInGrid, LastRowInGrid }
    public enum SortIndicator { Default, None, Ascending, Descending, Disabled }
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        /// <summary>
        /// The grid here always raises this with both flags false, even when editing is being
        /// cancelled. Handlers cannot tell a forced or cancelled exit apart, as they can in the
        /// Infragistics grid.
        /// </summary>
        public BeforeExitEditModeEventArgs(bool forceExit, bool cancellingEditOperation)
        {
            ForceExit = forceExit;
            CancellingEditOperation = cancellingEditOperation;
        }
        public bool ForceExit { get; private set; }
        public bool CancellingEditOperation { get; private set; }
    }

    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

    /// <summary>セル 1 つ。行と列から今の DataGridViewCell を引く（並べ替えで行が作り直されても同じセル）。</summary>
    public class UltraGridCell
    {
        private readonly UltraGridRow row;
        private readonly UltraGridColumn column;
        private Appearance appearance;
        private Activation activation = Activation.AllowEdit;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            this.row = row;
            this.column = column;
        }

        internal DataGridViewCell Cell { get { return row.GridRow.Cells[column.GridColumn.Index]; } }
        private UltraGridBase Grid { get { return row.Grid; } }

        public UltraGridRow Row { get { return row; } }
        public UltraGridColumn Column { get { return column; } }

        /// <summary>値（未設定は null）。</summary>
        public object Value
        {
            get
            {
                object v = Cell.Value;
                return v is DBNull ? null : v;
            }
            set { Cell.Value = value ?? DBNull.Value; }
        }

        /// <summary>表示文字列。編集中は入力中の文字列。</summary>
        public string Text
        {
            get
            {
                if (IsInEditMode && Grid.EditingControl != null) return Grid.EditingControl.Text;
                object v = Cell.FormattedValue;
                return v == null ? "" : v.ToString();
            }
        }

        public bool IsInEditMode { get { return Grid.IsCurrentCellInEditMode && IsActiveCell; } }
        public bool IsActiveCell { get { return Grid.CurrentCell != null && Grid.CurrentCell == Cell; } }
        public bool Selected { get { return Cell.Selected; } set { Cell.Selected = value; } }
        public object Tag { get; set; }

        /// <summary>NoEdit/Disabled で編集させない。</summary>
        public Activation Activation
        {
            // In this stub the value only stops the cell from entering edit mode; see
            // OnCellBeginEdit. The cell still looks normal and can still be activated. In the
            // Infragistics grid, Disabled also greys the cell and keeps it from becoming active.
            get { return activation; }
            set { activation = value; }
        }

        /// <summary>セルの色（背景・文字）。描くときに当てる。</summary>
        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                {
                    appearance = new Appearance();
                    appearance.Changed += (s, e) => Grid.InvalidateCell(Cell);
                }
                return appearance;
            }
            set
            {
                appearance = value;
                if (value != null) value.Changed += (s, e) => Grid.InvalidateCell(Cell);
                Grid.InvalidateCell(Cell);
            }
        }

        internal bool HasAppearance { get { return appearance != null; } }

        /// <summary>このセルをアクティブにする。</summary>
        public void Activate() { Grid.CurrentCell = Cell; }
    }

    /// <summary>行のセルの一覧（列キーで引く）。</summary>
    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly UltraGridRow row;
        private readonly Dictionary<DataGridViewColumn, UltraGridCell> cells = new Dictionary<DataGridViewColumn, UltraGridCell>();

        internal CellsCollection(UltraGridRow row) { this.row = row; }

        public int Count { get { return row.Grid.Columns.Count; } }
        public UltraGridCell this[int index] { get { return this[row.Grid.WrapColumn(row.Grid.Columns[index])]; } }
        public UltraGridCell this[string key] { get { return this[row.Grid.ColumnByKey(key)]; } }

        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell c;
                if (!cells.TryGetValue(column.GridColumn, out c))
                {
                    c = new UltraGridCell(row, column);
                    cells[column.GridColumn] = c;
                }
                return c;
            }
        }

        public bool Exists(string key) { return row.Grid.FindColumn(key) != null; }

        internal UltraGridCell Find(DataGridViewColumn column)
        {
            UltraGridCell c;
            return cells.TryGetValue(column, out c) ? c : null;
        }

        public IEnumerator<UltraGridCell> GetEnumerator()
        {
            foreach (DataGridViewColumn c in row.Grid.Columns) yield return this[row.Grid.WrapColumn(c)];
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>グリッドの行 1 つ。データの行（DataRow など）で同じ行を指し続ける。</summary>
    public class UltraGridRow
    {
        internal readonly UltraGridBase Grid;
        internal readonly object Key;
        private DataGridViewRow gridRow;
        private readonly CellsCollection cells;

        internal UltraGridRow(UltraGridBase grid, DataGridViewRow row, object key)
        {
            Grid = grid;
            gridRow = row;
            Key = key;
            cells = new CellsCollection(this);
        }

        /// <summary>今この行を表示している DataGridViewRow。</summary>
        internal DataGridViewRow GridRow
        {
            get
            {
                if (gridRow.DataGridView != Grid || gridRow.Index < 0 || gridRow.Index >= Grid.NativeRows.Count
                    || !ReferenceEquals(Grid.NativeRows[gridRow.Index], gridRow) || !ReferenceEquals(UltraGridBase.KeyOf(gridRow), Key))
                {
                    DataGridViewRow now = Grid.FindNativeRow(Key);
                    if (now != null) gridRow = now;
                }
                return gridRow;
            }
        }

        public CellsCollection Cells { get { return cells; } }

        /// <summary>表示順の位置。</summary>
        public int Index { get { return GridRow.Index; } }

        /// <summary>データ元の一覧での位置。</summary>
        public int ListIndex
        {
            get
            {
                var dataRow = Key as DataRow;
                if (dataRow != null) return dataRow.RowState == DataRowState.Detached ? -1 : dataRow.Table.Rows.IndexOf(dataRow);
                IList list = Grid.BoundList;
                object item = GridRow.DataBoundItem;
                return list != null && item != null ? list.IndexOf(item) : -1;
            }
        }

        /// <summary>データ元の行（DataRowView など）。</summary>
        public object ListObject { get { return GridRow.DataBoundItem; } }

        /// <summary>
        /// DataGridView はデータの現在位置の行を隠せない（UltraGrid の行は隠せる）ので、その行を隠す時は位置を他の行へ移してから隠す。
        /// 現在セルが無いと、DataGridView は位置を見えている行（この行）へ戻すので、先にこの行をアクティブにする。
        /// </summary>
        public bool Hidden
        {
            get { return !GridRow.Visible; }
            set
            {
                if (value == Hidden) return;
                CurrencyManager cm = Grid.DataSource == null || Grid.BindingContext == null ? null : Grid.BindingContext[Grid.DataSource, Grid.DataMember] as CurrencyManager;
                if (value && cm != null && cm.Position == Index && cm.Count > 1)
                {
                    if (Grid.CurrentCell == null) Activate();
                    cm.Position = Index == 0 ? 1 : 0;
                }
                GridRow.Visible = !value;
            }
        }
        public bool Selected { get { return GridRow.Selected; } set { GridRow.Selected = value; } }
        public bool IsActiveRow { get { return Grid.CurrentRow != null && Grid.CurrentRow == GridRow; } }
        public object Tag { get; set; }

        /// <summary>フィルタで隠れている。</summary>
        public bool IsFilteredOut { get { return Grid.IsRowFilteredOut(this); } }

        public object GetCellValue(string columnKey) { return cells[columnKey].Value; }
        public object GetCellValue(UltraGridColumn column) { return cells[column].Value; }
        public void SetCellValue(string columnKey, object value) { cells[columnKey].Value = value; }
        public void SetCellValue(UltraGridColumn column, object value) { cells[column].Value = value; }

        /// <summary>この行をアクティブにする。</summary>
        public void Activate() { Grid.ActiveRow = this; }
    }

    /// <summary>グリッドの行の一覧（表示順、新規入力行は含まない）。</summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGridBase grid;
        internal RowsCollection(UltraGridBase grid) { this.grid = grid; }

        private DataGridViewRowCollection Native { get { return grid.NativeRows; } }

        public int Count
        {
            get
            {
                int n = Native.Count;
                if (grid.AllowUserToAddRows && n > 0) n--;
                return n;
            }
        }

        public UltraGridRow this[int index]
        {
            get
            {
                if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException("index");
                return grid.WrapRow(Native[index]);
            }
        }

        /// <summary>全ての行（フィルタで隠れた行も含む）。</summary>
        public object[] All
        {
            get
            {
                var a = new object[Count];
                for (int i = 0; i < a.Length; i++) a[i] = this[i];
                return a;
            }
        }

        public int IndexOf(UltraGridRow row) { return row != null && row.Grid == grid ? row.Index : -1; }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            int n = Count;
            for (int i = 0; i < n; i++) yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>選択中の行の一覧（取得時点の写し、表示順）。</summary>
    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly List<UltraGridRow> list = new List<UltraGridRow>();

        internal SelectedRowsCollection(UltraGridBase grid)
        {
            foreach (UltraGridRow r in grid.Rows)
                if (r.Selected) list.Add(r);
        }

        public int Count { get { return list.Count; } }
        public UltraGridRow this[int index] { get { return list[index]; } }
        public IEnumerator<UltraGridRow> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>選択中のもの。</summary>
    public class Selected
    {
        private readonly UltraGridBase grid;
        internal Selected(UltraGridBase grid) { this.grid = grid; }

        public SelectedRowsCollection Rows { get { return new SelectedRowsCollection(grid); } }
    }

    /// <summary>列見出し。</summary>
    public class ColumnHeader
    {
        private readonly UltraGridColumn column;
        internal ColumnHeader(UltraGridColumn column) { this.column = column; }

        public string Caption { get { return column.GridColumn.HeaderText; } set { column.GridColumn.HeaderText = value; } }

        /// <summary>表示上の位置。</summary>
        public int VisiblePosition
        {
            get { return column.GridColumn.DisplayIndex; }
            set
            {
                int max = column.GridColumn.DataGridView != null ? column.GridColumn.DataGridView.Columns.Count - 1 : value;
                column.GridColumn.DisplayIndex = Math.Max(0, Math.Min(value, max));
            }
        }

        /// <summary>
        /// The header Appearance is only stored and never reaches the DataGridView header style, so
        /// it has no visible effect here.
        /// </summary>
        public Appearance Appearance { get; set; }
    }

    /// <summary>列 1 つ（DataGridViewColumn）。</summary>
    public class UltraGridColumn
    {
        private readonly UltraGridBase grid;
        internal readonly DataGridViewColumn GridColumn;
        private readonly ColumnHeader header;
        private readonly Appearance cellAppearance = new Appearance();
        private SortIndicator sortIndicator = SortIndicator.None;
        private Activation cellActivation = Activation.AllowEdit;

        internal UltraGridColumn(UltraGridBase grid, DataGridViewColumn column)
        {
            this.grid = grid;
            GridColumn = column;
            header = new ColumnHeader(this);
            cellAppearance.Changed += (s, e) =>
            {
                GridColumn.DefaultCellStyle.BackColor = cellAppearance.BackColor;
                GridColumn.DefaultCellStyle.ForeColor = cellAppearance.ForeColor;
                if (cellAppearance.FontData.ShouldApply)
                    GridColumn.DefaultCellStyle.Font = cellAppearance.FontData.Apply(grid.Font);
                if (cellAppearance.TextHAlign != HAlign.Default || cellAppearance.TextVAlign != VAlign.Default)
                    GridColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)cellAppearance.GetTextAlign(ContentAlignment.MiddleLeft);
            };
        }

        /// <summary>列キー（データの列名）。</summary>
        public string Key { get { return string.IsNullOrEmpty(GridColumn.DataPropertyName) ? GridColumn.Name : GridColumn.DataPropertyName; } }
        public int Index { get { return GridColumn.Index; } }
        public ColumnHeader Header { get { return header; } }
        public Appearance CellAppearance { get { return cellAppearance; } }
        public bool Hidden { get { return !GridColumn.Visible; } set { GridColumn.Visible = !value; } }
        public int Width { get { return GridColumn.Width; } set { GridColumn.Width = value; } }
        public object Tag { get { return GridColumn.Tag; } set { GridColumn.Tag = value; } }
        public string Format { get { return GridColumn.DefaultCellStyle.Format; } set { GridColumn.DefaultCellStyle.Format = value; } }

        /// <summary>NoEdit/Disabled で列を読み取り専用にする。</summary>
        public Activation CellActivation
        {
            get { return cellActivation; }
            set
            {
                cellActivation = value;
                // Any value other than AllowEdit makes the whole column read-only. ActivateOnly,
                // NoEdit and Disabled therefore behave alike in this stub, although they differ in
                // the Infragistics grid.
                GridColumn.ReadOnly = value != Activation.AllowEdit;
            }
        }

        /// <summary>並べ替えの向き。Ascending/Descending でこの列を並べ替えに加え、None で外す。</summary>
        public SortIndicator SortIndicator
        {
            get { return sortIndicator; }
            set
            {
                if (sortIndicator == value) return;
                sortIndicator = value;
                grid.SetSortedColumn(this, value == SortIndicator.Ascending || value == SortIndicator.Descending);
            }
        }
    }

    /// <summary>列の一覧（キーで引く）。</summary>
    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBase grid;
        internal ColumnsCollection(UltraGridBase grid) { this.grid = grid; }

        public int Count { get { return grid.Columns.Count; } }
        public UltraGridColumn this[int index] { get { return grid.WrapColumn(grid.Columns[index]); } }
        public UltraGridColumn this[string key] { get { return grid.ColumnByKey(key); } }
        public bool Exists(string key) { return grid.FindColumn(key) != null; }

        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            foreach (DataGridViewColumn c in grid.Columns) yield return grid.WrapColumn(c);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>行の段（この stand-in では 1 段だけ）。</summary>
    public class UltraGridBand
    {
        private readonly ColumnsCollection columns;
        internal UltraGridBand(UltraGridBase grid) { columns = new ColumnsCollection(grid); }

        public ColumnsCollection Columns { get { return columns; } }
        public int Index { get { return 0; } }
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly UltraGridBand band;
        internal BandsCollection(UltraGridBase grid) { band = new UltraGridBand(grid); }

        /// <summary>
        /// The count is fixed at 1 and the band index is always 0. The Infragistics grid has one
        /// band per level when it shows hierarchical data.
        /// </summary>
        public int Count { get { return 1; } }

        public UltraGridBand this[int index]
        {
            get
            {
                if (index != 0) throw new ArgumentOutOfRangeException("index");
                return band;
            }
        }

        public IEnumerator<UltraGridBand> GetEnumerator() { yield return band; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>グリッドの表示設定。</summary>
    public class UltraGridLayout
    {
        private readonly BandsCollection bands;
        private readonly UIElement element;

        internal UltraGridLayout(UltraGridBase grid)
        {
            bands = new BandsCollection(grid);
            element = new UIElement(grid.ContextsAt);
        }

        public BandsCollection Bands { get { return bands; } }

        /// <summary>グリッド全体の要素（位置から行・セル・列を引く）。</summary>
        public UIElement UIElement { get { return element; } }
    }

    /// <summary>グリッドの基底（DataGridView）。</summary>
    public abstract class UltraGridBase : DataGridView
    {
        private readonly ConditionalWeakTable<object, UltraGridRow> rowWrappers = new ConditionalWeakTable<object, UltraGridRow>();
        private Dictionary<object, DataGridViewRow> nativeIndex;
        private readonly ConditionalWeakTable<DataGridViewColumn, UltraGridColumn> columnWrappers = new ConditionalWeakTable<DataGridViewColumn, UltraGridColumn>();
        private readonly List<UltraGridColumn> sortedColumns = new List<UltraGridColumn>();
        private readonly RowsCollection rows;
        private readonly UltraGridLayout displayLayout;
        private Control hookedEditor;
        private int updateCount;

        protected UltraGridBase()
        {
            rows = new RowsCollection(this);
            displayLayout = new UltraGridLayout(this);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
        }

        /// <summary>編集中のセルの文字が変わった。</summary>
        public event CellEventHandler CellChange;

        /// <summary>セルの編集を終える前（Cancel で編集を続ける）。</summary>
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;

        public new RowsCollection Rows { get { return rows; } }
        internal DataGridViewRowCollection NativeRows { get { return base.Rows; } }
        public UltraGridLayout DisplayLayout { get { return displayLayout; } }

        /// <summary>選択中の行。</summary>
        public Selected Selected { get { return new Selected(this); } }
        /// <summary>
        /// UseAppStyling is only stored and never changes how the grid is drawn in this stub.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;

        internal IList BoundList
        {
            get
            {
                try { return ListBindingHelper.GetList(DataSource, DataMember) as IList; }
                catch (ArgumentException) { return null; }
            }
        }

        /// <summary>アクティブな行（無ければ null）。</summary>
        public UltraGridRow ActiveRow
        {
            get { return CurrentRow == null || CurrentRow.IsNewRow ? null : WrapRow(CurrentRow); }
            set
            {
                if (value == null) { CurrentCell = null; return; }
                DataGridViewCell target = null;
                if (CurrentCell != null && value.GridRow.Cells[CurrentCell.ColumnIndex].Visible)
                    target = value.GridRow.Cells[CurrentCell.ColumnIndex];
                else
                    foreach (DataGridViewCell c in value.GridRow.Cells)
                        if (c.Visible) { target = c; break; }
                if (target != null) CurrentCell = target;
            }
        }

        /// <summary>アクティブなセル（無ければ null）。</summary>
        public UltraGridCell ActiveCell
        {
            get { return CurrentCell == null ? null : WrapCell(CurrentCell); }
            set { CurrentCell = value == null ? null : value.Cell; }
        }

        /// <summary>キー操作相当の動作をする。できたら true。</summary>
        public bool PerformAction(UltraGridAction action)
        {
            int count = rows.Count;
            switch (action)
            {
                case UltraGridAction.EnterEditMode:
                    return CurrentCell != null && (IsCurrentCellInEditMode || BeginEdit(true));
                case UltraGridAction.ExitEditMode:
                    return !IsCurrentCellInEditMode || EndEdit();
                case UltraGridAction.NextRow:
                    if (ActiveRow == null || ActiveRow.Index + 1 >= count) return false;
                    ActiveRow = rows[ActiveRow.Index + 1];
                    return true;
                case UltraGridAction.PrevRow:
                    if (ActiveRow == null || ActiveRow.Index <= 0) return false;
                    ActiveRow = rows[ActiveRow.Index - 1];
                    return true;
                case UltraGridAction.FirstRowInGrid:
                    if (count == 0) return false;
                    ActiveRow = rows[0];
                    return true;
                case UltraGridAction.LastRowInGrid:
                    if (count == 0) return false;
                    ActiveRow = rows[count - 1];
                    return true;
            }
            return false;
        }

        /// <summary>描画をまとめる（EndUpdate で再描画）。</summary>
        public void BeginUpdate()
        {
            if (updateCount++ == 0) SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount == 0) return;
            if (--updateCount == 0)
            {
                ResumeLayout();
                Invalidate();
            }
        }

        public bool IsUpdating { get { return updateCount > 0; } }

        /// <summary>行がフィルタで隠れているか（この stand-in に行フィルタは無く、隠した行がそれに当たる）。</summary>
        protected internal virtual bool IsRowFilteredOut(UltraGridRow row) { return !row.GridRow.Visible; }

        /// <summary>行を指すキー：データ行（DataRowView なら DataRow）、非連結なら DataGridViewRow。</summary>
        internal static object KeyOf(DataGridViewRow row)
        {
            object item = row.Index >= 0 ? row.DataBoundItem : null;
            var view = item as DataRowView;
            return view != null ? view.Row : item ?? row;
        }

        internal UltraGridRow WrapRow(DataGridViewRow row)
        {
            if (row == null) return null;
            return rowWrappers.GetValue(KeyOf(row), k => new UltraGridRow(this, row, k));
        }

        internal UltraGridCell WrapCell(DataGridViewCell cell)
        {
            if (cell == null || cell.RowIndex < 0) return null;
            return WrapRow(base.Rows[cell.RowIndex]).Cells[WrapColumn(cell.OwningColumn)];
        }

        /// <summary>key の行を今表示している DataGridViewRow（無ければ null）。</summary>
        internal DataGridViewRow FindNativeRow(object key)
        {
            DataGridViewRow row;
            if (nativeIndex != null && nativeIndex.TryGetValue(key, out row) && row.DataGridView == this && row.Index >= 0
                && ReferenceEquals(KeyOf(row), key))
                return row;
            nativeIndex = new Dictionary<object, DataGridViewRow>();
            for (int i = 0; i < base.Rows.Count; i++)
            {
                DataGridViewRow r = base.Rows[i];
                if (r.IsNewRow) continue;
                nativeIndex[KeyOf(r)] = r;
            }
            return nativeIndex.TryGetValue(key, out row) ? row : null;
        }

        internal void InvalidateCell(DataGridViewCell cell)
        {
            if (cell.DataGridView == this && cell.RowIndex >= 0 && cell.ColumnIndex >= 0) InvalidateCell(cell.ColumnIndex, cell.RowIndex);
        }

        /// <summary>行の状態（セルの Appearance）を描画に当てる。</summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            UltraGridRow row;
            if (!rowWrappers.TryGetValue(KeyOf(base.Rows[e.RowIndex]), out row)) return;
            UltraGridCell cell = row.Cells.Find(Columns[e.ColumnIndex]);
            if (cell == null || !cell.HasAppearance) return;
            if (!cell.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = cell.Appearance.BackColor;
            if (!cell.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = cell.Appearance.ForeColor;
        }

        /// <summary>Activation が AllowEdit でないセルは編集させない。</summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                UltraGridRow row;
                if (rowWrappers.TryGetValue(KeyOf(base.Rows[e.RowIndex]), out row))
                {
                    UltraGridCell cell = row.Cells.Find(Columns[e.ColumnIndex]);
                    if (cell != null && cell.Activation != Activation.AllowEdit)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            base.OnCellBeginEdit(e);
        }

        internal UltraGridColumn WrapColumn(DataGridViewColumn column)
        {
            return column == null ? null : columnWrappers.GetValue(column, c => new UltraGridColumn(this, c));
        }

        internal DataGridViewColumn FindColumn(string key)
        {
            foreach (DataGridViewColumn c in Columns)
                if (string.Equals(c.Name, key, StringComparison.OrdinalIgnoreCase)) return c;
            foreach (DataGridViewColumn c in Columns)
                if (string.Equals(c.DataPropertyName, key, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        internal UltraGridColumn ColumnByKey(string key)
        {
            DataGridViewColumn c = FindColumn(key);
            if (c == null) throw new KeyNotFoundException("Key not found: " + key);
            return WrapColumn(c);
        }

        /// <summary>クライアント座標の行・セル・列。</summary>
        internal object[] ContextsAt(Point point)
        {
            HitTestInfo hit = HitTest(point.X, point.Y);
            var list = new List<object>();
            if (hit.RowIndex >= 0 && hit.RowIndex < rows.Count)
            {
                UltraGridRow row = rows[hit.RowIndex];
                list.Add(row);
                if (hit.ColumnIndex >= 0) list.Add(row.Cells[hit.ColumnIndex]);
            }
            if (hit.ColumnIndex >= 0) list.Add(WrapColumn(Columns[hit.ColumnIndex]));
            return list.ToArray();
        }

        internal void SetSortedColumn(UltraGridColumn column, bool sorted)
        {
            sortedColumns.Remove(column);
            if (sorted) sortedColumns.Add(column);
            ApplySort();
        }

        /// <summary>並べ替え列（SortIndicator が Ascending/Descending の列）の順で並べる。</summary>
        private void ApplySort()
        {
            foreach (DataGridViewColumn c in Columns) c.HeaderCell.SortGlyphDirection = SortOrder.None;
            sortedColumns.RemoveAll(c => c.GridColumn.DataGridView != this);
            var view = BoundList as DataView;
            if (view != null)
            {
                var sb = new StringBuilder();
                foreach (UltraGridColumn c in sortedColumns)
                {
                    if (sb.Length > 0) sb.Append(", ");
                    sb.Append('[').Append(c.Key.Replace("]", "\\]")).Append(']')
                      .Append(c.SortIndicator == SortIndicator.Descending ? " DESC" : " ASC");
                }
                view.Sort = sb.ToString();
            }
            else if (sortedColumns.Count > 0)
            {
                UltraGridColumn c = sortedColumns[sortedColumns.Count - 1];
                if (c.GridColumn.SortMode == DataGridViewColumnSortMode.NotSortable)
                    c.GridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                Sort(c.GridColumn, c.SortIndicator == SortIndicator.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            }
            foreach (UltraGridColumn c in sortedColumns)
                c.GridColumn.HeaderCell.SortGlyphDirection = c.SortIndicator == SortIndicator.Descending ? SortOrder.Descending : SortOrder.Ascending;
        }

        /// <summary>並べ替え列の順で 2 行を比べる（IComparer として行の一覧を並べるのに使う）。</summary>
        public int CompareRows(UltraGridRow x, UltraGridRow y)
        {
            foreach (UltraGridColumn c in sortedColumns)
            {
                object a = x.GetCellValue(c.Key), b = y.GetCellValue(c.Key);
                int r = a == null ? (b == null ? 0 : -1) : b == null ? 1
                    : a is IComparable && a.GetType() == b.GetType() ? ((IComparable)a).CompareTo(b)
                    : string.CompareOrdinal(a.ToString(), b.ToString());
                if (r != 0) return c.SortIndicator == SortIndicator.Descending ? -r : r;
            }
            return x.Index.CompareTo(y.Index);
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            UnhookEditor();
            hookedEditor = e.Control;
            if (hookedEditor != null) hookedEditor.TextChanged += Editor_TextChanged;
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            UnhookEditor();
            base.OnCellEndEdit(e);
        }

        private void UnhookEditor()
        {
            if (hookedEditor != null) hookedEditor.TextChanged -= Editor_TextChanged;
            hookedEditor = null;
        }

        private void Editor_TextChanged(object sender, EventArgs e)
        {
            if (IsCurrentCellInEditMode && CurrentCell != null) OnCellChange(new CellEventArgs(WrapCell(CurrentCell)));
        }

        protected virtual void OnCellChange(CellEventArgs e) { CellChange?.Invoke(this, e); }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            if (IsCurrentCellInEditMode)
            {
                var args = new BeforeExitEditModeEventArgs(false, false);
                OnBeforeExitEditMode(args);
                if (args.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            base.OnCellValidating(e);
        }

        protected virtual void OnBeforeExitEditMode(BeforeExitEditModeEventArgs e) { BeforeExitEditMode?.Invoke(this, e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (updateCount > 0) return;
            base.OnPaint(e);
        }
    }

    /// <summary>グリッド（DataGridView）。</summary>
    public class UltraGrid : UltraGridBase, IComparer
    {
        int IComparer.Compare(object x, object y) { return CompareRows((UltraGridRow)x, (UltraGridRow)y); }
    }
}
