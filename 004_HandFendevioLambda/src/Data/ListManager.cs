/*
 * Holds the selection list master and the menu data as typed DataSets, and hands lists to callers.
 * The master is built on first access to Master by reading every embedded resource whose name ends
 * in .ListData.xml from the loaded assemblies, and is then cached for the process. GetList prefers
 * a list already held in the data and falls back to the master. SelectDataRow adds unknown list
 * names to the master while the program runs. MenuManager appends rows from one menu table to
 * another, widening the target schema first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;

namespace Hand.Fendevio.Lambda
{
  /// <summary>
  /// 選択リストのマスタ。LISTTABLE に1リスト1行（NAME, CAN_ADD=利用者が書き換えられるか）、
  /// LISTITEM にリストの行（NAME, IDX, CODE, TEXT）を持つ。
  /// </summary>
  public class LISTDB : DataSet
  {
    public LISTDB()
    {
      DataSetName = "LISTDB";
      LISTTABLE = new LISTTABLEDataTable();
      Tables.Add(LISTTABLE);
      LISTITEM = new DataTable("LISTITEM");
      // The defaults fill in values that a new row leaves unset, so the string and int casts in
      // the typed accessors get a value of the right type.
      LISTITEM.Columns.Add("NAME", typeof(string)).DefaultValue = "";
      LISTITEM.Columns.Add("IDX", typeof(int)).DefaultValue = 0;
      LISTITEM.Columns.Add("CODE", typeof(string)).DefaultValue = "";
      LISTITEM.Columns.Add("TEXT", typeof(string)).DefaultValue = "";
      Tables.Add(LISTITEM);
    }

    public LISTTABLEDataTable LISTTABLE { get; private set; }

    public DataTable LISTITEM { get; private set; }

    public class LISTTABLEDataTable : DataTable
    {
      public LISTTABLEDataTable() : base("LISTTABLE")
      {
        Columns.Add("NAME", typeof(string)).DefaultValue = "";
        Columns.Add("CAN_ADD", typeof(bool)).DefaultValue = false;
      }

      /// <summary>
      /// Together with NewRowFromBuilder, this makes the table create LISTTABLERow objects, so rows
      /// from Select and NewRow can be cast to the typed row.
      /// </summary>
      protected override Type GetRowType()
      {
        return typeof(LISTTABLERow);
      }

      protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
      {
        return new LISTTABLERow(builder);
      }

      /// <summary>
      /// Needed so that Clone and Copy of this table produce the typed table and not a plain
      /// DataTable.
      /// </summary>
      protected override DataTable CreateInstance()
      {
        return new LISTTABLEDataTable();
      }

      public LISTTABLERow NewLISTTABLERow()
      {
        return (LISTTABLERow)NewRow();
      }
    }

    public class LISTTABLERow : DataRow
    {
      protected internal LISTTABLERow(DataRowBuilder builder) : base(builder)
      {
      }

      public string NAME
      {
        get { return (string)this["NAME"]; }
        set { this["NAME"] = value; }
      }

      /// <summary>利用者がリストを書き換えられるか</summary>
      public bool CAN_ADD
      {
        get { return (bool)this["CAN_ADD"]; }
        set { this["CAN_ADD"] = value; }
      }
    }
  }

  /// <summary>
  /// 選択リストの取得。データに保持されたリスト（D[名前].L）を優先し、なければマスタ（LISTDB）から作る。
  /// マスタはプログラムの埋め込みリソース "*.ListData.xml"（LISTDB の XML）から読む。
  /// 先頭２行はレイアウト用の空行（IDX 0, 1）。
  /// </summary>
  public static class ListManager
  {
    private static LISTDB _master;

    /// <summary>項目（キー）と行から使うリストの名前を返すプログラム側の処理。空ならその項目の名前のリスト</summary>
    public static Func<DataManager, string, DataRow, string> ListName;

    /// <summary>
    /// 項目（キー）と行からプログラムが作るリスト（[i,0]=表示する名称, [i,1]=保存するコード、先頭２行は空行）。
    /// 作らない項目は null（名前のリストを使う）。
    /// </summary>
    public static Func<DataManager, string, DataRow, string[,]> CodeList;

    /// <summary>リストのマスタ</summary>
    public static LISTDB Master
    {
      get
      {
        // The master is created and loaded only on the first access; later calls return the same
        // instance, including any rows added by SelectDataRow.
        if (_master == null)
        {
          _master = new LISTDB();
          LoadMaster(_master);
        }
        return _master;
      }
    }

    private static void LoadMaster(LISTDB db)
    {
      // 読み込み済みのアセンブリ（プログラム本体を含む）から探す
      foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
      {
        // Dynamic assemblies are skipped because they do not support GetManifestResourceNames.
        if (asm.IsDynamic) continue;
        foreach (string name in asm.GetManifestResourceNames())
        {
          if (!name.EndsWith(".ListData.xml", StringComparison.OrdinalIgnoreCase)) continue;
          using (Stream s = asm.GetManifestResourceStream(name))
          {
            // Every matching resource is read into the same DataSet, so lists from several
            // assemblies add up. IgnoreSchema keeps the tables defined in the constructor and
            // drops XML that does not fit them.
            db.ReadXml(s, XmlReadMode.IgnoreSchema);
          }
        }
      }
    }

    /// <summary>リスト（[i,0]=コード, [i,1]=名称）。filter はマスタの LISTITEM への条件式。</summary>
    public static string[,] GetList(DataManager D, string listKey, string filter)
    {
      if (D != null)
      {
        string[,] list = D.GetList(listKey);
        // The array is cloned so a caller can change the returned array without changing the list
        // held in the data.
        if (list != null) return (string[,])list.Clone();
      }
      return GetMasterList(listKey, filter);
    }

    internal static string[,] GetMasterList(string listKey, string filter)
    {
      // Single quotes are doubled so that a name containing one stays inside the string literal of
      // the Select expression. The filter is appended unchanged and must be a valid expression on
      // the LISTITEM columns.
      string where = "NAME = '" + listKey.Replace("'", "''") + "'";
      if (!string.IsNullOrEmpty(filter)) where += " AND (" + filter + ")";
      // Rows come back sorted by IDX. An unknown name yields an empty array of 0 by 2, not null.
      DataRow[] rows = Master.LISTITEM.Select(where, "IDX");
      string[,] result = new string[rows.Length, 2];
      for (int i = 0; i < rows.Length; i++)
      {
        result[i, 0] = rows[i]["CODE"].ToString();
        result[i, 1] = rows[i]["TEXT"].ToString();
      }
      return result;
    }

    /// <summary>リストの定義行。マスタにない名前は、利用者が書き換えられるリストとして追加する。</summary>
    public static LISTDB.LISTTABLERow SelectDataRow(string listName, string filter)
    {
      LISTDB.LISTTABLERow row = FindDataRow(listName, filter);
      if (row == null)
      {
        row = Master.LISTTABLE.NewLISTTABLERow();
        row.NAME = listName;
        // A name that is not found is added as a list the user can edit; the new row exists only
        // in the cached master.
        row.CAN_ADD = true;
        Master.LISTTABLE.Rows.Add(row);
      }
      return row;
    }

    internal static LISTDB.LISTTABLERow FindDataRow(string listName, string filter = "")
    {
      string where = "NAME = '" + listName.Replace("'", "''") + "'";
      if (!string.IsNullOrEmpty(filter)) where += " AND (" + filter + ")";
      // When several rows share the name, the first row returned by Select is used.
      DataRow[] rows = Master.LISTTABLE.Select(where);
      return rows.Length > 0 ? (LISTDB.LISTTABLERow)rows[0] : null;
    }
  }

  /// <summary>
  /// メニューのデータ（表 MainMenu: ID=フォーム, KUBUN=区分, NAME=表示名, VISIBLE=表示するか）。
  /// プログラムの MenuData.xml を ReadXml で読む。
  /// </summary>
  public class MainMenuDataSet : DataSet
  {
    public MainMenuDataSet()
    {
      DataSetName = "MainMenuDataSet";
      DataTable t = new DataTable("MainMenu");
      t.Columns.Add("ID", typeof(string)).DefaultValue = "";
      t.Columns.Add("KUBUN", typeof(string)).DefaultValue = "";
      t.Columns.Add("NAME", typeof(string)).DefaultValue = "";
      t.Columns.Add("VISIBLE", typeof(bool)).DefaultValue = false;
      Tables.Add(t);
    }
  }

  /// <summary>メニューのデータ操作</summary>
  public static class MenuManager
  {
    /// <summary>src の行を dst に追加する。dst にない列は dst に追加する。</summary>
    public static void AddMenuData(DataTable src, DataTable dst)
    {
      foreach (DataColumn c in src.Columns)
      {
        if (!dst.Columns.Contains(c.ColumnName))
        {
          // An added column takes the source column's type. A column that already exists in dst
          // keeps its own type, and the DataTable converts values when they are assigned.
          dst.Columns.Add(c.ColumnName, c.DataType);
        }
      }
      foreach (DataRow r in src.Rows)
      {
        // Deleted rows are skipped because reading their current values throws.
        if (r.RowState == DataRowState.Deleted) continue;
        DataRow n = dst.NewRow();
        foreach (DataColumn c in src.Columns)
        {
          n[c.ColumnName] = r[c];
        }
        dst.Rows.Add(n);
      }
    }
  }
}
