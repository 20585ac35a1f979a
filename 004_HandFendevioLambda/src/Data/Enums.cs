/*
 * Defines the value sets for field attributes, data status and row edit operations, plus a holder
 * of flags for the row edit buttons. Several enum members share one underlying number, so code
 * that casts or compares the number treats those aliases as the same value.
 */
using System;

namespace Hand.Fendevio.Lambda
{
  /// <summary>
  /// 項目の属性（データ区分）。明細の A_Cnnn 列（byte）と単一項目の .A に入る値。
  /// 0:未設定（計算対象）、1:入力可/計算、2:対象外（使用不可）、3:上書き（手入力値を保持）、4:計算+上書き可。
  /// 同じ値に複数の名前がある（画面側と計算側で呼び方が違うため）。
  /// </summary>
  public enum FieldAttribute : byte
  {
    /// <summary>
    /// Since names share values, ToString on a value yields only one of its names, so store and
    /// compare the byte rather than the name.
    /// </summary>
    Normal = 0,
    Number = 0,
    Enable = 1,
    Input = 1,
    Indicator = 1,
    r = 1,
    Disable = 2,
    Protect = 2,
    ф = 2,
    s = 3,
    Selection = 4,
    Derived = 4,
  }

  /// <summary>データの状態（X_STATUS に文字列で保存される）</summary>
  public enum DataStatusType
  {
    Normal,
    Temp,
    SUCCESS,
    WARNING,
    ERROR,
    Lock,
  }

  /// <summary>DataManager.DBRowEdit の操作。大文字小文字違いは同じ操作。</summary>
  public enum DBEditType
  {
    Delete = 0,
    DELETE = 0,
    delete = 0,
    ViewUp = 1,
    MOVE_UP = 1,
    up = 1,
    ViewDown = 2,
    MOVE_DOWN = 2,
    down = 2,
  }

  /// <summary>明細の行操作ボタン（行追加・削除・上下移動・複写）の可否</summary>
  public class RowEditState
  {
    public bool IsLength { get; set; }
    public bool IsTop { get; set; }
    public bool IsBottom { get; set; }
    public bool IsCopy { get; set; }
    public bool IsDelete { get; set; }
    public bool IsInsert { get; set; }
  }
}
