/*
 * Decides whether the print dialog's select-all includes a form, based on whether its detail table
 * has rows.
 */
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.FendevioShared37
{
  /// <summary>
  /// 印刷ダイアログの共通の判定。
  /// </summary>
  public static class FendevioShared
  {
    /// <summary>
    /// 全選択で選ぶ帳票か（入力のある帳票か）。帳票ID の「_」より前がデータのタグ（例 SIYORY_2 → SIYORY）で、
    /// 明細のテーブル（タグ＋"1"）があれば1行でもあるとき、明細を持たない帳票（基本情報・合計表など）は常に選ぶ。
    /// </summary>
    public static bool IsSelect(DataManager dm_, string CellID_)
    {
      // A null DataManager or an empty ID is never selected.
      if (dm_ == null || string.IsNullOrEmpty(CellID_))
      {
        return false;
      }
      // An ID without '_' uses the whole ID as the tag, so "KIHON" checks table "KIHON1".
      string tag = CellID_.Split('_')[0];
      DataTable table = dm_.T.Tables[tag + "1"];
      // Forms with no detail table count as selected.
      return table == null || table.Rows.Count > 0;
    }
  }
}
