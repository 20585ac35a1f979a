// Stand-in for the third-party Infragistics WinForms controls, built on System.Windows.Forms.
// Infragistics.Win.UltraWinDataSource: UltraDataSource over a DataTable (bindable as IListSource).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>列 1 つ（DataColumn）。</summary>
    public class UltraDataColumn
    {
        private string key;
        private Type dataType = typeof(string);
        private object defaultValue;
        internal DataColumn Column;

        public UltraDataColumn() { }
        public UltraDataColumn(string key) { this.key = key; }

        public string Key
        {
            get { return key; }
            set { key = value; if (Column != null) Column.ColumnName = value; }
        }

        public Type DataType
        {
            get { return dataType; }
            set
            {
                dataType = value ?? typeof(string);
                if (Column != null) Column.DataType = dataType;
            }
        }

        /// <summary>新しい行の初期値（null は未設定）。</summary>
        public object DefaultValue
        {
            get { return defaultValue; }
            set
            {
                defaultValue = value;
                if (Column != null) Column.DefaultValue = value ?? DBNull.Value;
            }
        }

        public bool ReadOnly { get; set; }
        public object Tag { get; set; }
        public int Index { get { return Column != null ? Column.Ordinal : -1; } }
    }

    /// <summary>列の一覧。</summary>
    public class UltraDataColumnsCollection : IEnumerable<UltraDataColumn>
    {
        private readonly UltraDataBand band;
        private readonly List<UltraDataColumn> list = new List<UltraDataColumn>();

        internal UltraDataColumnsCollection(UltraDataBand band) { this.band = band; }

        public int Count { get { return list.Count; } }
        public UltraDataColumn this[int index] { get { return list[index]; } }
        public UltraDataColumn this[string key]
        {
            get
            {
                int i = IndexOf(key);
                if (i < 0) throw new KeyNotFoundException("Key not found: " + key);
                return list[i];
            }
        }

        public bool Exists(string key) { return IndexOf(key) >= 0; }

        public int IndexOf(string key)
        {
            for (int i = 0; i < list.Count; i++)
                if (string.Equals(list[i].Key, key, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public UltraDataColumn Add(string key) { return Add(key, typeof(string)); }

        public UltraDataColumn Add(string key, Type dataType)
        {
            var c = new UltraDataColumn(key) { DataType = dataType };
            Add(c);
            return c;
        }

        public int Add(UltraDataColumn column)
        {
            DataTable table = band.Owner.Table;
            column.Column = table.Columns.Add(column.Key, column.DataType);
            column.Column.DefaultValue = column.DefaultValue ?? DBNull.Value;
            list.Add(column);
            return list.Count - 1;
        }

        public void AddRange(object[] columns)
        {
            foreach (object o in columns) Add((UltraDataColumn)o);
        }

        public void Remove(UltraDataColumn column)
        {
            if (!list.Remove(column)) return;
            band.Owner.Table.Columns.Remove(column.Column);
            column.Column = null;
        }

        public void Clear()
        {
            foreach (UltraDataColumn c in list.ToArray()) Remove(c);
        }

        public IEnumerator<UltraDataColumn> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>行と列の定義（1 段のみ）。</summary>
    public class UltraDataBand
    {
        internal readonly UltraDataSource Owner;
        private readonly UltraDataColumnsCollection columns;

        internal UltraDataBand(UltraDataSource owner)
        {
            Owner = owner;
            columns = new UltraDataColumnsCollection(this);
        }

        public string Key { get { return Owner.Table.TableName; } set { Owner.Table.TableName = value ?? ""; } }
        public UltraDataColumnsCollection Columns { get { return columns; } }
    }

    /// <summary>データ行 1 つ（DataRow）。</summary>
    public class UltraDataRow
    {
        private readonly UltraDataSource owner;
        internal readonly DataRow Row;

        internal UltraDataRow(UltraDataSource owner, DataRow row)
        {
            this.owner = owner;
            Row = row;
        }

        public UltraDataBand Band { get { return owner.Band; } }
        public object Tag { get; set; }

        /// <summary>行の位置（削除済みなら -1）。</summary>
        public int Index { get { return Row.RowState == DataRowState.Detached ? -1 : owner.Table.Rows.IndexOf(Row); } }

        /// <summary>列の値（未設定は null）。</summary>
        public object GetCellValue(string columnKey) { return FromDb(Row[columnKey]); }
        public object GetCellValue(int columnIndex) { return FromDb(Row[columnIndex]); }
        public object GetCellValue(UltraDataColumn column) { return FromDb(Row[column.Column]); }

        public void SetCellValue(string columnKey, object value) { Row[columnKey] = value ?? DBNull.Value; }
        public void SetCellValue(int columnIndex, object value) { Row[columnIndex] = value ?? DBNull.Value; }
        public void SetCellValue(UltraDataColumn column, object value) { Row[column.Column] = value ?? DBNull.Value; }

        public object this[string columnKey]
        {
            get { return GetCellValue(columnKey); }
            set { SetCellValue(columnKey, value); }
        }

        public object this[int columnIndex]
        {
            get { return GetCellValue(columnIndex); }
            set { SetCellValue(columnIndex, value); }
        }

        internal static object FromDb(object value) { return value is DBNull ? null : value; }
    }

    /// <summary>行の一覧。</summary>
    public class UltraDataRowsCollection : IEnumerable<UltraDataRow>
    {
        private readonly UltraDataSource owner;

        internal UltraDataRowsCollection(UltraDataSource owner) { this.owner = owner; }

        public int Count { get { return owner.Table.Rows.Count; } }
        public UltraDataRow this[int index] { get { return owner.Wrap(owner.Table.Rows[index]); } }

        /// <summary>初期値の行を末尾に足す。</summary>
        public UltraDataRow Add()
        {
            DataRow row = owner.Table.NewRow();
            owner.Table.Rows.Add(row);
            return owner.Wrap(row);
        }

        /// <summary>列順の値で行を足す。</summary>
        public UltraDataRow Add(object[] cellValues)
        {
            DataRow row = owner.Table.NewRow();
            for (int i = 0; i < cellValues.Length && i < owner.Table.Columns.Count; i++)
                row[i] = cellValues[i] ?? DBNull.Value;
            owner.Table.Rows.Add(row);
            return owner.Wrap(row);
        }

        public UltraDataRow Insert(int index)
        {
            DataRow row = owner.Table.NewRow();
            owner.Table.Rows.InsertAt(row, index);
            return owner.Wrap(row);
        }

        public void Remove(UltraDataRow row) { owner.Table.Rows.Remove(row.Row); }
        public void RemoveAt(int index) { owner.Table.Rows.RemoveAt(index); }
        public void Clear() { owner.Table.Rows.Clear(); }
        public int IndexOf(UltraDataRow row) { return owner.Table.Rows.IndexOf(row.Row); }

        public IEnumerator<UltraDataRow> GetEnumerator()
        {
            foreach (DataRow r in owner.Table.Rows) yield return owner.Wrap(r);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>グリッドに結び付けるデータ（DataTable を持つ）。</summary>
    public class UltraDataSource : Component, IListSource, ISupportInitialize
    {
        /// <summary>
        /// Cell values live only in this DataTable. None of the Infragistics data source's events
        /// are raised here, such as CellDataRequested, which supplies values on demand.
        /// </summary>
        internal readonly DataTable Table = new DataTable("Band 0");
        private readonly UltraDataBand band;
        private readonly UltraDataRowsCollection rows;
        private readonly Dictionary<DataRow, UltraDataRow> wrappers = new Dictionary<DataRow, UltraDataRow>();

        public UltraDataSource()
        {
            band = new UltraDataBand(this);
            rows = new UltraDataRowsCollection(this);
            Table.RowDeleted += (s, e) => wrappers.Remove(e.Row);
            Table.TableCleared += (s, e) => wrappers.Clear();
        }

        public UltraDataSource(IContainer container) : this() { container?.Add(this); }

        /// <summary>
        /// There is only one band and it has no child bands. The Infragistics UltraDataSource can
        /// nest child bands under a band for hierarchical data.
        /// </summary>
        public UltraDataBand Band { get { return band; } }
        public UltraDataRowsCollection Rows { get { return rows; } }

        /// <summary>中身の DataTable。</summary>
        public DataTable DataTable { get { return Table; } }

        /// <summary>DataRow に対応する行（この中の行でなければ null）。</summary>
        public UltraDataRow GetRow(DataRow row)
        {
            return row != null && row.Table == Table ? Wrap(row) : null;
        }

        internal UltraDataRow Wrap(DataRow row)
        {
            UltraDataRow w;
            if (!wrappers.TryGetValue(row, out w))
            {
                w = new UltraDataRow(this, row);
                wrappers[row] = w;
            }
            return w;
        }

        bool IListSource.ContainsListCollection { get { return false; } }
        IList IListSource.GetList() { return Table.DefaultView; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
