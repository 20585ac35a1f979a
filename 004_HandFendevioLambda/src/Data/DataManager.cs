/*
 * Holds the program's data: a DataSet T of tables, plus dictionaries of single items, attributes
 * and lists, all reached by key strings. GetKeyKind sorts a key into header, single or detail.
 * Field, returned by the indexers, routes each read and write either to the current row of a table
 * in T or to the dictionaries. Changes from both paths, table events and SetValue or DeleteValue,
 * end in Dispatch, which hands them to CalcManager unless InvokeEvent is off or a calculation is
 * already running. Assigning T moves the table event handlers to the new DataSet and forgets the
 * current rows of the old one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Hand.Fendevio.Lambda
{
  /// <summary>
  /// データマネージャ。型付き DataSet（T）と、DataManager 自身が持つ単一項目
  /// （TTTTTT_T_a_b_c、X_* ヘッダ項目、リスト）をキー文字列で読み書きする。
  /// キーの文法:
  ///   TTTTTT_D_n_Cxxx : テーブル TTTTTTn の現在行の列 Cxxx
  ///   TTTTTT_T_a_b_c  : 単一項目（DataManager が保持）
  ///   X_*             : ファイルヘッダ項目（DataManager が保持、ファイルのヘッダに保存）
  ///   その他          : 名前付きの単一項目（リスト名・コントロール名など）
  /// 項目の変更は InvokeEvent が true の間、登録された CalcManager.Execute に渡る。
  /// </summary>
  public partial class DataManager
  {
    /// <summary>
    /// T に使う型付き DataSet の型。プログラム側が起動時に設定する（null なら素の DataSet）。
    /// </summary>
    public static Type DataSetType;

    /// <summary>
    /// Backing field for T, so the setter can move the event handlers.
    /// </summary>
    private DataSet _t;
    private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.Ordinal);
    private readonly Dictionary<string, FieldAttribute> _attributes = new Dictionary<string, FieldAttribute>(StringComparer.Ordinal);
    private readonly Dictionary<string, string[,]> _lists = new Dictionary<string, string[,]>(StringComparer.Ordinal);
    /// <summary>
    /// Current row per table name, set by SetCurrentRow; entries can go stale and are checked in
    /// GetCurrentRow.
    /// </summary>
    private readonly Dictionary<string, DataRow> _currentRows = new Dictionary<string, DataRow>(StringComparer.Ordinal);
    /// <summary>
    /// True while the handlers are attached to the tables of _t.
    /// </summary>
    private bool _dbEventsAttached;
    /// <summary>
    /// False after DBChangeEventDelete; assigning T then does not attach handlers.
    /// </summary>
    private bool _dbEventsEnabled = true;
    /// <summary>
    /// Greater than zero while a calculation or a VIEWIDX renumbering is in progress; Dispatch does
    /// nothing then.
    /// </summary>
    private int _calcDepth;

    public DataManager()
    {
      OldT = new DataSet();
      T = CreateDataSet();
      // Automatic calculation is on from the start, but it only runs once a CalcManager is set.
      InvokeEvent = true;
      Edition = "";
      Ban = "";
      Version = "";
      FileEdition = "";
      FileVersion = "";
      MessageMan = new MahoujinCommon2.MessageManager();
      MessageManKobetu = new MahoujinCommon2.MessageManager();
      CipherD = new MahoujinCipher.CipherDataManager();
      LinkD = new LinkDataManager();
    }

    /// <summary>DataSetType の新しいインスタンス（スキーマのみ）を作る</summary>
    public static DataSet CreateDataSet()
    {
      if (DataSetType != null)
      {
        // The type needs a public parameterless constructor; the instance has the typed schema and
        // no rows.
        return (DataSet)Activator.CreateInstance(DataSetType);
      }
      return new DataSet();
    }

    #region プロパティ

    /// <summary>データ本体（型付き DataSet）</summary>
    public DataSet T
    {
      get { return _t; }
      set
      {
        // Handlers come off the old DataSet first, so its tables stop raising calculations after
        // it is replaced.
        DetachDBEvents();
        _t = value;
        // Remembered rows belong to the old DataSet and are dropped.
        _currentRows.Clear();
        if (_dbEventsEnabled) AttachDBEvents();
      }
    }

    /// <summary>旧版のデータ（旧版のファイルを開いたときだけ表を持つ。Utility.MoveToNewDB で T に移す）</summary>
    public DataSet OldT { get; set; }

    /// <summary>登録された計算マネージャ（CalcManager の生成時に設定される）</summary>
    public CalcManager CalcManager { get; set; }

    /// <summary>変更による自動計算を行うか</summary>
    public bool InvokeEvent { get; set; }

    /// <summary>未保存の変更があるか</summary>
    public bool Modified { get; set; }

    /// <summary>読み取り専用で開いたデータか</summary>
    public bool IsReadOnly { get; set; }

    /// <summary>データが読み込まれているか（新規作成または開いた後 true）</summary>
    public bool IsDataAlive { get; set; }

    /// <summary>旧版から引き継いだデータか（旧版のファイルを開いたとき true）</summary>
    public bool IsOldEdition { get; set; }

    /// <summary>読み込んだファイルの年度版（X_Nendo）</summary>
    public string FileEdition { get; set; }

    /// <summary>読み込んだファイルのバージョン（X_Version）</summary>
    public string FileVersion { get; set; }

    /// <summary>プログラムの年度版（例 "2025"）</summary>
    public string Edition { get; set; }

    /// <summary>プログラムの版</summary>
    public string Ban { get; set; }

    /// <summary>プログラムのバージョン（例 "1.0"）</summary>
    public string Version { get; set; }

    /// <summary>クラウドのマイナンバー（ID → 値）の一時保持。印刷のたびにクリアされる。</summary>
    public Dictionary<string, string[]> myHash = new Dictionary<string, string[]>();

    /// <summary>印刷時にマイナンバーが見つからなかった対象</summary>
    public List<string> ListNotExistMynumber = new List<string>();

    /// <summary>印刷時に閲覧権限がなかった対象</summary>
    public List<string> ListAuthorityErr = new List<string>();

    /// <summary>マイナンバー印刷の注意を表示するか</summary>
    public bool IsCautionMynumberPrint { get; set; }

    /// <summary>フレームワークのメッセージ（Mxxx）</summary>
    public MahoujinCommon2.MessageManager MessageMan { get; set; }

    /// <summary>製品のメッセージ（HOTEIxxx）</summary>
    public MahoujinCommon2.MessageManager MessageManKobetu { get; set; }

    /// <summary>読込・変換中に表示している進捗ダイアログ</summary>
    public FendevioCommon2.IDialogProgress ProgressDialog2 { get; set; }

    /// <summary>製品の種類</summary>
    public MahoujinCommon2.ProductType Product { get; set; }

    /// <summary>マイナンバーの保管データ</summary>
    public MahoujinCipher.CipherDataManager CipherD { get; set; }

    /// <summary>クラウド連携</summary>
    public LinkDataManager LinkD { get; set; }

    #endregion

    #region インデクサ

    /// <summary>キー文字列で項目を得る。明細キーはテーブルと列の存在を確かめる。</summary>
    public Field this[string key]
    {
      get
      {
        Field f = new Field(this, key);
        // Only detail keys are checked: a missing table or column throws ArgumentException here,
        // before any value is read.
        f.Validate();
        return f;
      }
    }

    /// <summary>リスト名など、文法に従わない名前でも使える項目</summary>
    public Field this[object key]
    {
      // No validation, so any name works; a null key becomes "".
      get { return new Field(this, key == null ? "" : key.ToString()); }
    }

    /// <summary>帳票の項目名で項目を得る</summary>
    public Field this[Print.FieldNameClass key]
    {
      // Goes through the string indexer, so detail keys are validated.
      get { return this[key.ToString()]; }
    }

    #endregion

    #region キー

    /// <summary>キーの種類</summary>
    internal enum KeyKind { Single, Header, Detail }

    internal static KeyKind GetKeyKind(string key, out string tableName, out string columnName)
    {
      tableName = "";
      columnName = "";
      // Checked first, so "X_" keys are headers whatever follows.
      if (key.StartsWith("X_", StringComparison.Ordinal))
      {
        return KeyKind.Header;
      }
      // E.g. "KKIHON_D_2_C010" splits into four parts with "D" second, giving table "KKIHON2" and
      // column "C010"; "KKIHON_T_1_1_7" has five parts and is single, as is "GO_LIST" with two.
      string[] parts = key.Split('_');
      if (parts.Length == 4 && parts[1] == "D")
      {
        // A prefix that itself contains "_" changes the part count, so such a key is treated as
        // single.
        tableName = parts[0] + parts[2];
        columnName = parts[3];
        return KeyKind.Detail;
      }
      return KeyKind.Single;
    }

    /// <summary>明細キーのテーブルを得る。なければ例外。</summary>
    internal DataTable GetDetailTable(string key, string tableName, string columnName)
    {
      DataTable table = T.Tables[tableName];
      if (table == null)
      {
        throw new ArgumentException(string.Format("項目 {0}: テーブル {1} がありません。", key, tableName), "key");
      }
      if (!table.Columns.Contains(columnName))
      {
        throw new ArgumentException(string.Format("項目 {0}: テーブル {1} に列 {2} がありません。", key, tableName, columnName), "key");
      }
      return table;
    }

    /// <summary>
    /// テーブルの現在行。画面が SetCurrentRow で設定する。未設定なら VIEWIDX 順の先頭行（行がなければ null）。
    /// </summary>
    public DataRow GetCurrentRow(string tableName)
    {
      DataRow row;
      // A remembered row is used only if it is still live and its table is still the one in T;
      // otherwise the default row is looked up again.
      if (_currentRows.TryGetValue(tableName, out row) && row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached && row.Table == T.Tables[tableName])
      {
        return row;
      }
      DataTable table = T.Tables[tableName];
      if (table == null) return null;
      // Select excludes deleted rows; with VIEWIDX the lowest value wins, otherwise the first row
      // in table order. The result is not remembered.
      DataRow[] rows = table.Columns.Contains("VIEWIDX") ? table.Select("", "VIEWIDX") : table.Select();
      return rows.Length > 0 ? rows[0] : null;
    }

    /// <summary>行をそのテーブルの現在行にする</summary>
    public void SetCurrentRow(DataRow row)
    {
      if (row == null) return;
      // Keyed by table name, so there is one current row per table; null is ignored.
      _currentRows[row.Table.TableName] = row;
    }

    #endregion

    #region 単一項目の保持

    internal bool TryGetValue(string key, out object value)
    {
      return _values.TryGetValue(key, out value);
    }

    internal void SetValue(string key, object value)
    {
      object old;
      // Equals compares boxed values with their types: storing 1m over an int 1 counts as a
      // change, while storing the same decimal again does not and raises nothing.
      if (_values.TryGetValue(key, out old) && Equals(old, value))
      {
        return;
      }
      _values[key] = value;
      Modified = true;
      // Raised after the value is stored, so the calculation reads the new value.
      RaiseItemChanged(key);
    }

    internal FieldAttribute GetAttribute(string key)
    {
      FieldAttribute a;
      // An unset attribute reads as Normal.
      return _attributes.TryGetValue(key, out a) ? a : FieldAttribute.Normal;
    }

    internal void SetAttribute(string key, FieldAttribute value)
    {
      FieldAttribute old;
      // Attribute changes mark the data modified but never raise a calculation.
      if (_attributes.TryGetValue(key, out old) && old == value) return;
      _attributes[key] = value;
      Modified = true;
    }

    internal string[,] GetList(string name)
    {
      string[,] list;
      return _lists.TryGetValue(name, out list) ? list : null;
    }

    internal void SetList(string name, string[,] list)
    {
      // A list with a master row whose CAN_ADD is false cannot be set or removed; names without a
      // master row can.
      LISTDB.LISTTABLERow master = ListManager.FindDataRow(name);
      if (master != null && !master.CAN_ADD)
      {
        throw new InvalidOperationException(string.Format("リスト {0} は変更できません。", name));
      }
      // Assigning null removes the stored list, so ListAccessor falls back to a generated or
      // master list.
      if (list == null) _lists.Remove(name);
      else _lists[name] = list;
      Modified = true;
    }

    /// <summary>保持している単一項目のキー（X_ 項目を含む）</summary>
    public IEnumerable<string> ItemKeys
    {
      // A copy, so callers can change items while iterating.
      get { return new List<string>(_values.Keys); }
    }

    /// <summary>項目の値を消す（属性は残す）。明細キーなら現在行の列を既定値に戻す。</summary>
    public void DeleteValue(string key)
    {
      string tableName, columnName;
      if (GetKeyKind(key, out tableName, out columnName) == KeyKind.Detail)
      {
        DataTable table = GetDetailTable(key, tableName, columnName);
        DataRow row = GetCurrentRow(tableName);
        // With no row, nothing is reset and nothing throws.
        if (row != null)
        {
          // This write raises ColumnChanged, which marks Modified and may dispatch a calculation.
          row[columnName] = GetDefaultValue(table.Columns[columnName]);
        }
        return;
      }
      // Nothing is raised when the key held no value.
      if (_values.Remove(key))
      {
        Modified = true;
        RaiseItemChanged(key);
      }
    }

    /// <summary>項目そのもの（値・属性・リスト）を取り除く。新しい版にない項目の削除に使う。</summary>
    public void DeleteField(string key)
    {
      // The non-short-circuit |= makes all three removals run; no calculation is raised.
      bool removed = _values.Remove(key);
      removed |= _attributes.Remove(key);
      removed |= _lists.Remove(key);
      if (removed) Modified = true;
    }

    /// <summary>全ての単一項目・リストを消す</summary>
    protected void ClearItems()
    {
      // Does not touch T or raise events; callers reset T themselves.
      _values.Clear();
      _attributes.Clear();
      _lists.Clear();
      _currentRows.Clear();
    }

    #endregion

    #region 行

    /// <summary>列の既定値（スキーマの既定値、なければ型の空値）</summary>
    public static object GetDefaultValue(DataColumn column)
    {
      // DataColumn's DefaultValue is DBNull unless the schema sets one.
      if (column.DefaultValue != null && column.DefaultValue != DBNull.Value)
      {
        return column.DefaultValue;
      }
      Type t = column.DataType;
      if (t == typeof(string)) return "";
      if (t == typeof(bool)) return false;
      // Dates have no empty value, so they stay null.
      if (t == typeof(DateTime)) return DBNull.Value;
      if (t.IsPrimitive || t == typeof(decimal))
      {
        // Zero converted to the column's type, e.g. (short)0 for an Int16 column, so the cell's
        // type matches.
        return Convert.ChangeType(0, t, CultureInfo.InvariantCulture);
      }
      return DBNull.Value;
    }

    /// <summary>行数が count に満たないテーブルに、初期値の行を追加する（VIEWIDX は最大値+1 から）</summary>
    public void CreateInitDBRows(string tableName, int count)
    {
      DataTable table = T.Tables[tableName];
      if (table == null)
      {
        throw new ArgumentException(string.Format("テーブル {0} がありません。", tableName), "tableName");
      }
      CreateInitDBRows(table, count);
    }

    /// <summary>T.Tables のインデックスで指定する版</summary>
    public void CreateInitDBRows(int tableIndex, int count)
    {
      CreateInitDBRows(T.Tables[tableIndex], count);
    }

    private void CreateInitDBRows(DataTable table, int count)
    {
      bool hasViewIdx = table.Columns.Contains("VIEWIDX");
      // Deleted rows are not counted, so a table with 2 live rows and 1 deleted row and a count of
      // 3 gets one new row.
      while (CountRows(table) < count)
      {
        DataRow row = table.NewRow();
        foreach (DataColumn column in table.Columns)
        {
          // NewRow already applies schema defaults; only cells still null get the type's empty
          // value.
          if (row[column] == DBNull.Value)
          {
            // The row is still detached here, so Table_ColumnChanged ignores these writes.
            row[column] = GetDefaultValue(column);
          }
        }
        if (hasViewIdx)
        {
          // E.g. live VIEWIDX values 1, 2 and 5 give 6, then 7 for the next row; an empty table
          // starts at 1.
          row["VIEWIDX"] = Convert.ChangeType(MaxViewIdx(table) + 1, table.Columns["VIEWIDX"].DataType, CultureInfo.InvariantCulture);
        }
        // Adding raises RowChanged with Add, which can dispatch a calculation for each new row
        // when handlers are attached.
        table.Rows.Add(row);
      }
    }

    private static int CountRows(DataTable table)
    {
      int n = 0;
      foreach (DataRow row in table.Rows)
      {
        if (row.RowState != DataRowState.Deleted) n++;
      }
      return n;
    }

    private static int MaxViewIdx(DataTable table)
    {
      // Starts at 0, so an empty table gives 1 for the first new row.
      int max = 0;
      foreach (DataRow row in table.Rows)
      {
        if (row.RowState == DataRowState.Deleted) continue;
        object v = row["VIEWIDX"];
        if (v == DBNull.Value) continue;
        int i = Convert.ToInt32(v, CultureInfo.InvariantCulture);
        if (i > max) max = i;
      }
      return max;
    }

    /// <summary>
    /// 行の削除・表示順の移動。削除は後ろの行の VIEWIDX を詰め、移動は隣の行と VIEWIDX を入れ替える。
    /// </summary>
    public void DBRowEdit(DataRow row, DBEditType editType)
    {
      DataTable table = row.Table;
      bool hasViewIdx = table.Columns.Contains("VIEWIDX");
      switch (editType)
      {
        case DBEditType.Delete:
          if (hasViewIdx)
          {
            // Read before Delete, because a deleted row's current values cannot be read.
            int idx = Convert.ToInt32(row["VIEWIDX"], CultureInfo.InvariantCulture);
            // Deleting raises RowDeleted before _calcDepth is raised, so the deletion itself can
            // still dispatch a calculation.
            row.Delete();
            // 表示順の付け直しでは計算を呼ばない
            _calcDepth++;
            try
            {
              // Select skips the deleted row; e.g. deleting VIEWIDX 2 of 1–4 turns 3 into 2 and 4
              // into 3, keeping the numbers contiguous.
              foreach (DataRow r in table.Select("VIEWIDX > " + idx, "VIEWIDX"))
              {
                r["VIEWIDX"] = Convert.ChangeType(Convert.ToInt32(r["VIEWIDX"], CultureInfo.InvariantCulture) - 1, table.Columns["VIEWIDX"].DataType, CultureInfo.InvariantCulture);
              }
            }
            finally
            {
              _calcDepth--;
            }
          }
          else
          {
            row.Delete();
          }
          break;
        case DBEditType.ViewUp:
        case DBEditType.ViewDown:
          // Without VIEWIDX there is no order to change; returns without setting Modified.
          if (!hasViewIdx) return;
          DataRow[] rows = table.Select("", "VIEWIDX");
          int pos = Array.IndexOf(rows, row);
          int other = editType == DBEditType.ViewUp ? pos - 1 : pos + 1;
          // Thrown for the first row moving up, the last row moving down, or a row not among the
          // live rows.
          if (pos < 0 || other < 0 || other >= rows.Length)
          {
            throw new InvalidOperationException("移動先の行がありません。");
          }
          object v = row["VIEWIDX"];
          _calcDepth++;
          try
          {
            // The two rows swap VIEWIDX values, e.g. 3 and 4; no calculation runs for these
            // writes.
            row["VIEWIDX"] = rows[other]["VIEWIDX"];
            rows[other]["VIEWIDX"] = v;
          }
          finally
          {
            _calcDepth--;
          }
          break;
      }
      Modified = true;
    }

    #endregion

    #region イベント・計算

    /// <summary>T の各テーブルの変更イベントを外す（一括取込の間など）</summary>
    public void DBChangeEventDelete()
    {
      // The flag keeps later T assignments from reattaching until DBChangeEventEntry.
      _dbEventsEnabled = false;
      DetachDBEvents();
    }

    /// <summary>T の各テーブルの変更イベントを付ける</summary>
    public void DBChangeEventEntry()
    {
      _dbEventsEnabled = true;
      AttachDBEvents();
    }

    private void DetachDBEvents()
    {
      // Also resets the flag when _t is null, so a later attach starts clean.
      if (!_dbEventsAttached || _t == null) { _dbEventsAttached = false; return; }
      foreach (DataTable table in _t.Tables)
      {
        table.ColumnChanged -= Table_ColumnChanged;
        table.RowChanged -= Table_RowChanged;
        table.RowDeleted -= Table_RowChanged;
      }
      _dbEventsAttached = false;
    }

    private void AttachDBEvents()
    {
      // Detaching first keeps a handler from being added twice to the same table.
      if (_dbEventsAttached) DetachDBEvents();
      if (_t == null) return;
      foreach (DataTable table in _t.Tables)
      {
        table.ColumnChanged += Table_ColumnChanged;
        table.RowChanged += Table_RowChanged;
        table.RowDeleted += Table_RowChanged;
      }
      _dbEventsAttached = true;
    }

    private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
      // Rows built with NewRow and not yet added are ignored, so filling a new row's cells does
      // not run a calculation per cell.
      if (e.Row.RowState == DataRowState.Detached) return;
      Modified = true;
      Dispatch(sender, e);
    }

    private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
    {
      // 列の変更は ColumnChanged で計算済みなので、行の追加・削除だけを渡す
      if (e.Action != DataRowAction.Add && e.Action != DataRowAction.Delete) return;
      // Both RowChanged and RowDeleted come here; only Add and Delete get through, so Change,
      // Commit and Rollback from AcceptChanges are ignored.
      Modified = true;
      Dispatch(sender, e);
    }

    private void RaiseItemChanged(string key)
    {
      // Single items pass this manager as sender and the key in the arguments.
      Dispatch(this, new DataItemEventArgs(key));
    }

    /// <summary>計算中の変更は計算を呼ばない（計算クラスの書き込みで再帰しないように）</summary>
    private void Dispatch(object sender, EventArgs e)
    {
      if (!InvokeEvent || CalcManager == null || _calcDepth > 0) return;
      // Raised for the duration of Execute, so writes made by the calculation do not dispatch
      // again; finally restores it if Execute throws.
      _calcDepth++;
      try
      {
        CalcManager.Execute(sender, e);
      }
      finally
      {
        _calcDepth--;
      }
    }

    /// <summary>全ての計算を実行する（InvokeEvent に関係なく）</summary>
    public void ForcedInvokeCalculate()
    {
      if (CalcManager == null) return;
      _calcDepth++;
      try
      {
        // Runs even when InvokeEvent is false; writes made during it do not dispatch.
        CalcManager.AllExecute(EventArgs.Empty);
      }
      finally
      {
        _calcDepth--;
      }
    }

    /// <summary>フォーム（6文字の名前）から後の計算を実行する</summary>
    public void ForcedInvokeCalculate(string formName)
    {
      if (CalcManager == null) return;
      _calcDepth++;
      try
      {
        // E.g. form "KKIHON" becomes the key "KKIHON_T_0_0_CALC", sent as a single-item change.
        CalcManager.Execute(this, new DataItemEventArgs(formName + "_T_0_0_CALC"));
      }
      finally
      {
        _calcDepth--;
      }
    }

    #endregion
  }

  /// <summary>
  /// 項目（DataManager のインデクサの結果）。C:金額(decimal) I:int S:文字列 SS:文字列で設定 A:属性 D:生の値 L:リスト
  /// </summary>
  public class Field
  {
    /// <summary>
    /// A Field holds no value itself; each property reads the manager again, so it reflects later
    /// changes to the current row.
    /// </summary>
    private readonly DataManager _dm;
    private readonly string _key;

    internal Field(DataManager dm, string key)
    {
      _dm = dm;
      _key = key;
    }

    /// <summary>キー文字列</summary>
    public string Name { get { return _key; } }

    /// <summary>
    /// Returns S, so formatting a Field as text shows its value.
    /// </summary>
    public override string ToString()
    {
      return S;
    }

    internal void Validate()
    {
      string tableName, columnName;
      if (DataManager.GetKeyKind(_key, out tableName, out columnName) == DataManager.KeyKind.Detail)
      {
        // Throws on a missing table or column; other keys are not checked.
        _dm.GetDetailTable(_key, tableName, columnName);
      }
    }

    /// <summary>生の値（未設定なら null）</summary>
    public object D
    {
      get
      {
        string tableName, columnName;
        if (DataManager.GetKeyKind(_key, out tableName, out columnName) == DataManager.KeyKind.Detail)
        {
          _dm.GetDetailTable(_key, tableName, columnName);
          DataRow row = _dm.GetCurrentRow(tableName);
          // A null cell gives DBNull.Value, not null; no current row gives null.
          return row == null ? null : row[columnName];
        }
        object v;
        return _dm.TryGetValue(_key, out v) ? v : null;
      }
      set
      {
        string tableName, columnName;
        if (DataManager.GetKeyKind(_key, out tableName, out columnName) == DataManager.KeyKind.Detail)
        {
          DataTable table = _dm.GetDetailTable(_key, tableName, columnName);
          DataRow row = _dm.GetCurrentRow(tableName);
          // With no live row, the write throws rather than adding one.
          if (row == null)
          {
            throw new InvalidOperationException(string.Format("項目 {0}: テーブル {1} に行がありません。", _key, tableName));
          }
          // null resets the cell to the column's default; DBNull.Value is stored as given.
          row[columnName] = value == null ? DataManager.GetDefaultValue(table.Columns[columnName]) : value;
          return;
        }
        // For single items, null and DBNull both remove the value.
        if (value == null || value == DBNull.Value)
        {
          _dm.DeleteValue(_key);
        }
        else
        {
          _dm.SetValue(_key, value);
        }
      }
    }

    /// <summary>金額</summary>
    public decimal C
    {
      get { return ToDecimal(D); }
      set { D = value; }
    }

    /// <summary>整数（フラグ・件数）</summary>
    public int I
    {
      // Truncates toward zero: 2.9 gives 2 and -2.9 gives -2; a value outside int's range throws
      // OverflowException.
      get { return (int)decimal.Truncate(ToDecimal(D)); }
      set { D = value; }
    }

    /// <summary>文字列</summary>
    public string S
    {
      get
      {
        object v = D;
        if (v == null || v == DBNull.Value) return "";
        // Invariant culture, e.g. 1234.50m gives "1234.50".
        if (v is IFormattable) return ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture);
        return v.ToString();
      }
      // null is stored as "", so the item exists.
      set { D = value ?? ""; }
    }

    /// <summary>文字列で設定する（明細では列の型に変換、単一項目では .I/.C でも読める）</summary>
    public string SS
    {
      get { return S; }
      set
      {
        string tableName, columnName;
        if (DataManager.GetKeyKind(_key, out tableName, out columnName) == DataManager.KeyKind.Detail)
        {
          DataTable table = _dm.GetDetailTable(_key, tableName, columnName);
          Type t = table.Columns[columnName].DataType;
          if (t == typeof(string))
          {
            D = value ?? "";
          }
          else
          {
            // Text goes through ToDecimal and then the column type: "1,234" becomes 1234 in an
            // Int32 column, "abc" becomes 0, and "" resets to the column default. Converting to an
            // integer type rounds to even, e.g. "2.5" gives 2 and "3.5" gives 4.
            D = string.IsNullOrEmpty(value) ? null : Convert.ChangeType(ToDecimal(value), t, CultureInfo.InvariantCulture);
          }
          return;
        }
        D = value ?? "";
      }
    }

    /// <summary>属性。明細では列 A_Cxxx（なければ Normal）。</summary>
    public FieldAttribute A
    {
      get
      {
        string tableName, columnName;
        if (DataManager.GetKeyKind(_key, out tableName, out columnName) == DataManager.KeyKind.Detail)
        {
          DataTable table = _dm.GetDetailTable(_key, tableName, columnName);
          DataRow row = _dm.GetCurrentRow(tableName);
          // The attribute lives in a parallel column, e.g. A_C010 for C010; without that column or
          // a row it reads as Normal.
          if (row == null || !table.Columns.Contains("A_" + columnName)) return FieldAttribute.Normal;
          object v = row["A_" + columnName];
          return v == DBNull.Value ? FieldAttribute.Normal : (FieldAttribute)Convert.ToByte(v, CultureInfo.InvariantCulture);
        }
        return _dm.GetAttribute(_key);
      }
      set
      {
        string tableName, columnName;
        if (DataManager.GetKeyKind(_key, out tableName, out columnName) == DataManager.KeyKind.Detail)
        {
          DataTable table = _dm.GetDetailTable(_key, tableName, columnName);
          DataRow row = _dm.GetCurrentRow(tableName);
          // The column check comes before the row check, so a missing attribute column is reported
          // even when the table has no rows.
          if (!table.Columns.Contains("A_" + columnName))
          {
            throw new ArgumentException(string.Format("項目 {0}: テーブル {1} に属性列 A_{2} がありません。", _key, tableName, columnName));
          }
          if (row == null)
          {
            throw new InvalidOperationException(string.Format("項目 {0}: テーブル {1} に行がありません。", _key, tableName));
          }
          // Stored as the enum's byte value.
          row["A_" + columnName] = (byte)value;
          return;
        }
        _dm.SetAttribute(_key, value);
      }
    }

    /// <summary>項目の選択リスト（[i,0]=コード, [i,1]=名称）</summary>
    public ListAccessor L
    {
      // A new accessor each time; it holds only the manager and the key.
      get { return new ListAccessor(_dm, _key); }
    }

    internal static decimal ToDecimal(object v)
    {
      if (v == null || v == DBNull.Value) return decimal.Zero;
      if (v is decimal) return (decimal)v;
      // true gives 1 and false gives 0.
      if (v is bool) return (bool)v ? 1m : 0m;
      string s = v as string;
      if (s != null)
      {
        decimal d;
        // Spaces and thousands separators are removed: " 1,234 " gives 1234. NumberStyles.Any also
        // accepts "(5)" as -5, and text that still fails gives 0.
        s = s.Trim().Replace(",", "");
        return decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : decimal.Zero;
      }
      try
      {
        // Other types such as int or double are converted; one that cannot be, such as DateTime,
        // gives 0.
        return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
      }
      catch (Exception)
      {
        return decimal.Zero;
      }
    }
  }

  /// <summary>
  /// 項目のリスト。L[row] で読み書きする。リストは名前（キー）ごとに DataManager が保持し、
  /// 保持していなければプログラムが行から作るコード付きのリスト（Codes）、それも無ければ ListManager のマスタから作る。
  /// </summary>
  public class ListAccessor
  {
    private readonly DataManager _dm;
    private readonly string _name;

    internal ListAccessor(DataManager dm, string name)
    {
      _dm = dm;
      _name = name;
    }

    public string[,] this[DataRow row]
    {
      get
      {
        // A list stored on the manager wins over both fallbacks.
        string[,] list = _dm.GetList(_name);
        if (list != null) return list;
        list = Codes(row);
        if (list != null) return list;
        // ListName, when set, may map the key to another master list name for this row; an empty
        // result uses the key itself.
        string name = ListManager.ListName == null ? "" : ListManager.ListName(_dm, _name, row);
        return ListManager.GetList(_dm, string.IsNullOrEmpty(name) ? _name : name, "");
      }
      // Goes through SetList, which can throw for a fixed master list and marks the data modified.
      set { _dm.SetList(_name, value); }
    }

    /// <summary>プログラムが行から作るコード付きのリスト（ListManager.CodeList）。作らない項目は null。</summary>
    public string[,] Codes(DataRow row)
    {
      // CodeList is optional; when it is unset, no generated list is made.
      return ListManager.CodeList == null ? null : ListManager.CodeList(_dm, _name, row);
    }
  }
}
