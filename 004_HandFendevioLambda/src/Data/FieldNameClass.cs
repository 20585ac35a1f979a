/*
 * Splits print field keys into a tag and three parts, so layout code can read or rewrite single
 * parts and rebuild the key. The constructor sorts each key once into a detail form, a single-item
 * form, or neither, and that kind never changes afterwards. Column, TableName and ToString all
 * branch on it. Keys of any other shape keep empty parts and come back unchanged.
 */
using System;
using System.Data;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>帳票項目のデータの種類</summary>
  public enum DataKind
  {
    /// <summary>データと結び付かない項目（空の名前）</summary>
    なし,
    /// <summary>DataManager / DataRows から値を読む項目</summary>
    データ,
    /// <summary>繰り返しの中で要素３に回転数を足して読む項目（レイアウトが設定する）</summary>
    計算,
  }

  /// <summary>
  /// 帳票項目の名前。キー文字列を要素に分ける。
  ///   TTTTTT_D_n_Cxxx   : タグ名=TTTTTT 要素１=n 要素２="C" 要素３=xxx Column=Cxxx
  ///   TTTTTT_T_a_b_c    : タグ名=TTTTTT 要素１=a 要素２=b 要素３=c
  ///   X_NAME / PRINT_xx / 空 : タグ名=""（要素も空）
  /// 要素を書き換えると ToString はそれに従ったキーを返す。
  /// </summary>
  public class FieldNameClass
  {
    private readonly string _name;
    private readonly string _kind;
    private string _要素３;

    public FieldNameClass(string name)
    {
      _name = name ?? "";
      タグ名 = "";
      要素１ = "";
      要素２ = "";
      _要素３ = "";
      _データ種類 = _name.Length == 0 ? DataKind.なし : DataKind.データ;
      // Example: "KMESAI_D_1_C1308" splits into four pieces, giving tag KMESAI, part one "1", part
      // two "C" and part three "1308". A fourth piece that does not start with C, or any other
      // count of underscores, leaves the kind unmatched.
      string[] parts = _name.Split('_');
      if (parts.Length == 4 && parts[1] == "D" && parts[3].StartsWith("C", StringComparison.Ordinal))
      {
        _kind = "D";
        タグ名 = parts[0];
        要素１ = parts[2];
        要素２ = "C";
        _要素３ = parts[3].Substring(1);
      }
      else if (parts.Length == 5 && parts[1] == "T")
      {
        _kind = "T";
        タグ名 = parts[0];
        要素１ = parts[2];
        要素２ = parts[3];
        _要素３ = parts[4];
      }
    }

    /// <summary>タグ（フォーム名）。X_ などタグのない名前や空の名前では ""。</summary>
    public string タグ名 { get; set; }

    /// <summary>明細: 行の組（DataRows の 1 始まりの番号）。単一: 1番目の数字。</summary>
    public string 要素１ { get; set; }

    /// <summary>明細: "C"。単一: 2番目の数字。</summary>
    public string 要素２ { get; set; }

    /// <summary>明細: 列番号（"C" を除く）。単一: 3番目の数字。</summary>
    public string 要素３
    {
      get { return _要素３; }
      // Null is stored as empty, so ToString and Column never concatenate null.
      set { _要素３ = value ?? ""; }
    }

    /// <summary>明細の列名（例 "C1308"）。単一項目では空。</summary>
    public string Column
    {
      get { return _kind == "D" ? 要素２ + 要素３ : ""; }
    }

    public DataKind _データ種類 { get; set; }

    /// <summary>テーブル名（明細のみ。例 "KMESAI1"）</summary>
    public string TableName
    {
      get { return _kind == "D" ? タグ名 + 要素１ : ""; }
    }

    public override string ToString()
    {
      switch (_kind)
      {
        case "D":
          return タグ名 + "_D_" + 要素１ + "_" + 要素２ + 要素３;
        case "T":
          return タグ名 + "_T_" + 要素１ + "_" + 要素２ + "_" + 要素３;
        default:
          // Unmatched keys return the original text, even after the part properties have been
          // changed.
          return _name;
      }
    }

    public static implicit operator string(FieldNameClass f)
    {
      return f == null ? null : f.ToString();
    }

    public static explicit operator FieldNameClass(string s)
    {
      return new FieldNameClass(s);
    }
  }

  /// <summary>帳票用のユーティリティ</summary>
  public static class PrintUtility
  {
    /// <summary>条件に合う行数（削除行を除く）</summary>
    public static int RecordCount(DataTable table, string filter)
    {
      if (table == null) return 0;
      // Select skips rows marked deleted, and a null filter becomes an empty one, which matches
      // every remaining row.
      return table.Select(filter ?? "").Length;
    }
  }
}
