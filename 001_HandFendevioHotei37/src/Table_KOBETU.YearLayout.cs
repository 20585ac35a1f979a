/*
 * Adjusts the row layouts of this form by adding or removing cells and changing how input moves
 * between them, based on values in D and on the current data row. For part 2, when KKIHON_T_1_1_19
 * is not 1, it drops the cells in the lower-right area of the chosen row list and changes where
 * C724 moves to. For part 6, RegisterTargetItemsKOBETU6 records the prefecture and municipality
 * number cells for one tab in fields, and SwapKOBETU6 uses those fields, so it must run after
 * registration. For part 8, RegisterMultiInputCells fills multiInputCells, which
 * MultiInputCheckStr searches. OnKeyDown adds End and Right key moves for certain fields before
 * the base handling runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Hand.Fendevio.Lambda.Controls;
using System.Drawing;
using Hand.Fendevio.MyNumber2n;
using DenshiMaster;
using Infragistics.Win.UltraWinGrid;
using Hand.Fendevio.SchemaCheck;
using Hand.Fendevio.Sinkoku;
using System.Xml.Linq;

namespace Hand.Fendevio.Hotei37
{
    public partial class Table_KOBETU : FormMDIBaseHotei, IHoteiGamen2
    {
        #region 情報(2)
        /// <summary>
        /// 増減なしの場合、年(前年)⇔年(当年)を入れ替える（2-3にて使用）
        /// </summary>
        private void SwapKOBETU2()
        {
            try
            {
                // A value of 1 leaves the layout untouched; any other value removes the cells and
                // changes the moves below.
                if (base.D["KKIHON_T_1_1_19"].I != 1)
                {
                    // 増減無の場合
                    RowList rowList;
                    // X_NENBUN decides the row list: 7 gives rowList2_0, and 8 gives rowList2_3.
                    if (D["X_NENBUN"].I <= 7)
                    {
                        rowList = this.rowList2_0;
                    }
                    else
                    {
                        rowList = this.rowList2_3;
                    }
                    // Walks backwards so RemoveAt only shifts items that were already checked; a
                    // forward loop would skip the item after each removal.
                    for (int i = rowList.MeisaiFixedCells.Count - 1; i >= 0; --i)
                    {
                        FixedCell fc = rowList.MeisaiFixedCells[i];
                        // Both bounds must hold: (41,11) is removed, but (40,20) and (50,10) are
                        // kept.
                        if (fc.Location.X >= 41 && fc.Location.Y >= 11)
                        {
                            // 年(前年)の文字列を削除
                            rowList.MeisaiFixedCells.RemoveAt(i);
                        }
                    }
                    // Same area test as for the fixed cells, so labels and input cells in that
                    // area go together.
                    for (int i = rowList.MeisaiCells.Count - 1; i >= 0; --i)
                    {
                        Cell c = rowList.MeisaiCells[i];
                        if (c.Location.X >= 41 && c.Location.Y >= 11)
                        {
                            // 年(前年)の文字列を削除
                            rowList.MeisaiCells.RemoveAt(i);
                        }
                        else if (c.FieldName == "KOBETU_D_2_C724")
                        {
                            // 移動先を変更する
                            c.MoveNext = "";
                            c.MoveDown = "KOBETU_D_2_C411";
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 給与支払報告書(6)、源泉徴収票(6)
        /// <summary>
        /// 年に応じて変更すべき項目を登録しておく（6）
        /// </summary>
        /// <param name="tabKey">タブの種類</param>
        private void RegisterTargetItemsKOBETU6(KobetuTabKey tabKey)
        {
            #region tabKey分岐
            // New tabs match fixed cells on row 3 and correction tabs on row 8, always at columns
            // 59 and 41; all four tabs use the same two field names.
            List<Point> pointKOBETU6 = null;        // 源泉｢支払を受ける者｣欄のfixedCell位置情報
            List<string> cellNamesKOBETU6 = null;   // 源泉｢支払を受ける者｣欄のcell位置情報
            switch (tabKey)
            {
                case KobetuTabKey.源泉徴収票_新規: // 新規作成(暦年分)
                    // rowListKOBETU6 is a field, so the chosen list stays available to SwapKOBETU6
                    // and SwapMoveFieldNoKOBETU6 after this method returns.
                    rowListKOBETU6 = this.rowList6_0_1; // 源泉徴収票(新規)作成データ
                    pointKOBETU6 = new List<Point>(){
                        new Point(59,3),
                        new Point(41,3),
                    };
                    cellNamesKOBETU6 = new List<string>(){
                        "KOBETU_D_6_C1310", // 10：都道府県番号
                        "KOBETU_D_6_C1316", // 11：市町村番号
                    };
                    break;
                case KobetuTabKey.源泉徴収票_新規_eLTax: // 新規作成(eLtax・暦年分)
                    rowListKOBETU6 = this.rowList6_1_1; // 源泉徴収票(新規・eLtax)作成データ
                    pointKOBETU6 = new List<Point>(){
                        new Point(59,3),
                        new Point(41,3),
                    };
                    cellNamesKOBETU6 = new List<string>(){
                        "KOBETU_D_6_C1310", // 10：都道府県番号
                        "KOBETU_D_6_C1316", // 11：市町村番号
                    };
                    break;
                case KobetuTabKey.源泉徴収票_訂正: // 訂正作成(暦年分)
                    rowListKOBETU6 = this.rowList6_2_1; // 源泉徴収票(訂正)作成データ
                    pointKOBETU6 = new List<Point>(){
                        new Point(59,8),
                        new Point(41,8),
                    };
                    cellNamesKOBETU6 = new List<string>(){
                        "KOBETU_D_6_C1310", // 10：都道府県番号
                        "KOBETU_D_6_C1316", // 11：市町村番号
                    };
                    break;
                case KobetuTabKey.源泉徴収票_訂正_eLTax: // 訂正作成(eLtax・暦年分)
                    rowListKOBETU6 = this.rowList6_3_1; // 源泉徴収票(訂正eLtax)作成データ
                    pointKOBETU6 = new List<Point>(){
                        new Point(59,8),
                        new Point(41,8),
                    };
                    cellNamesKOBETU6 = new List<string>(){
                        "KOBETU_D_6_C1310", // 10：都道府県番号
                        "KOBETU_D_6_C1316", // 11：市町村番号
                    };
                    break;
            }
            #endregion

            #region 項目行に対応している項目を登録する
            if (this.rowListKOBETU6 != null)
            {
                // The lists are built again on each call, so registering a second time replaces
                // the earlier set instead of adding to it.
                this.fixedCellsKOBETU6 = new List<FixedCell>();
                foreach (FixedCell fc in this.rowListKOBETU6.MeisaiFixedCells)
                {
                    // Location is compared by Point equality; for a new tab, a fixed cell at
                    // (59,3) matches and one at (59,4) does not.
                    if (pointKOBETU6.IndexOf(fc.Location) >= 0) // 非表示対象のFixedCellなら
                    {
                        this.fixedCellsKOBETU6.Add(fc);
                    }
                    else if (fc.Text == "KOBETU_D_6_C1311")
                    {
                        this.fixedCellKOBETU6_C1311 = fc; // C1311の表示用
                    }
                }
                this.cellsKOBETU6 = new List<Cell>();
                foreach (Cell c in this.rowListKOBETU6.MeisaiCells)
                {
                    // Input cells are matched by FieldName, not by position, unlike the fixed
                    // cells above.
                    if (cellNamesKOBETU6.IndexOf(c.FieldName) >= 0)
                    {
                        this.cellsKOBETU6.Add(c);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 年に応じて変更すべき項目をスイッチする（6）
        /// </summary>
        /// <param name="row">"KOBETU_6"テーブルの行データ</param>
        private void SwapKOBETU6(DataRow row)
        {
            // The value is unboxed as byte, so C1061 must hold a byte; another boxed type throws
            // InvalidCastException. The value 1 shows the number cells, and any other value hides
            // them.
            if ((byte)row["C1061"] == 1) // 支払区分が控除なし給与
            {
                // 都道府県及び市区町村番号を表示する
                AddMeisaiItems(this.rowListKOBETU6, this.fixedCellsKOBETU6, this.cellsKOBETU6);
                // Move targets are rewired after the lists change, so moves point only at cells
                // that are actually present.
                SwapMoveFieldNoKOBETU6(true);
            }
            else // 支払区分がそれ以外
            {
                // 都道府県及び市区町村番号を表示しない
                RemoveMeisaiItems(this.rowListKOBETU6, this.fixedCellsKOBETU6, this.cellsKOBETU6);
                SwapMoveFieldNoKOBETU6(false);
            }
            // Null when registration found no fixed cell with Text "KOBETU_D_6_C1311".
            if (this.fixedCellKOBETU6_C1311 != null)
            {
                // This overwrites the Text that was used to find the cell, so a later
                // RegisterTargetItemsKOBETU6 call on the same list will not match it again by
                // text.
                this.fixedCellKOBETU6_C1311.Text = row["C1311"].ToString();
            }
        }
        
        /// <summary>
        /// 控除なし給与の場合、各種フィールドの移動先を変更する
        /// </summary>
        /// <param name="isShowC1310">都道府県及び市町村番号を表示するならtrue</param>
        private void SwapMoveFieldNoKOBETU6(bool isShowC1310)
        {
            if (this.rowListKOBETU6 == null)
            {
                return;
            }
            // When shown, C1310 and C1316 are placed between C1063 and C1064 in the Next/Prev
            // order, and C1068/C1069 move Up to C1310. The hidden branch links C1063 and C1064
            // directly and also sets C1070/C1071, which this branch leaves as they are.
            if (isShowC1310)
            {
                // 都道府県及び市町村番号利用の場合
                foreach (Cell c in this.rowListKOBETU6.MeisaiCells)
                {
                    // 以下を変更
                    switch (c.FieldName)
                    {
                        case "KOBETU_D_6_C1063":
                            c.MoveNext = "KOBETU_D_6_C1316"; break;
                        case "KOBETU_D_6_C1064":
                            c.MovePrev = "KOBETU_D_6_C1310"; break;
                        case "KOBETU_D_6_C1068":
                            c.MoveUp = "KOBETU_D_6_C1310"; break;
                        case "KOBETU_D_6_C1069":
                            c.MoveUp = "KOBETU_D_6_C1310"; break;
                        default: break;
                    }
                }
            }
            else
            {
                // 都道府県及び市町村番号利用ではない場合
                foreach (Cell c in this.rowListKOBETU6.MeisaiCells)
                {
                    // 以下を変更
                    switch (c.FieldName)
                    {
                        case "KOBETU_D_6_C1063":
                            c.MoveNext = "KOBETU_D_6_C1064"; break;
                        case "KOBETU_D_6_C1064":
                            c.MovePrev = "KOBETU_D_6_C1063"; break;
                        case "KOBETU_D_6_C1068":
                            c.MoveUp = "KOBETU_D_6_C1063"; break;
                        case "KOBETU_D_6_C1069":
                            c.MoveUp = "KOBETU_D_6_C1063"; break;
                        case "KOBETU_D_6_C1070":
                            c.MoveNext = "KOBETU_D_6_C1071"; break;
                        case "KOBETU_D_6_C1071":
                            c.MovePrev = "KOBETU_D_6_C1070"; break;
                        default: break;
                    }
                }
            }
        }

        /// <summary>
        /// 指定したFixedCellのリストと指定したCell（入力項目）のリストを指定した行に加える
        /// </summary>
        /// <param name="rowList">行項目</param>
        /// <param name="fixedCells">加えたいFixedCell項目</param>
        /// <param name="cells">加えたいCell項目</param>
        private void AddMeisaiItems(RowList rowList, List<FixedCell> fixedCells, List<Cell> cells)
        {
            // A null in any argument makes the call do nothing, for example before registration
            // has run.
            if (rowList == null || fixedCells == null || cells == null)
            {
                return;
            }
            foreach (FixedCell fc in fixedCells)
            {
                // The IndexOf check lets repeated SwapKOBETU6 calls run without adding duplicates.
                // Items are appended at the end, so they may not return to their earlier
                // positions.
                if (rowList.MeisaiFixedCells.IndexOf(fc) < 0)
                {
                    rowList.MeisaiFixedCells.Add(fc);
                }
            }
            foreach (Cell c in cells)
            {
                if (rowList.MeisaiCells.IndexOf(c) < 0)
                {
                    rowList.MeisaiCells.Add(c);
                }
            }
        }

        /// <summary>
        /// 指定したFixedCellのリストと指定したCell（入力項目）のリストを指定した行から削除する
        /// </summary>
        /// <param name="rowList">行項目</param>
        /// <param name="fixedCells">削除したいFixedCell項目</param>
        /// <param name="cells">削除したいCell項目</param>
        private void RemoveMeisaiItems(RowList rowList, List<FixedCell> fixedCells, List<Cell> cells)
        {
            if (rowList == null || fixedCells == null || cells == null)
            {
                return;
            }
            foreach (FixedCell fc in fixedCells)
            {
                // Removes one occurrence of each item; items already missing are skipped, so
                // removing twice in a row is harmless.
                int i = rowList.MeisaiFixedCells.IndexOf(fc);
                if (i >= 0)
                {
                    rowList.MeisaiFixedCells.RemoveAt(i);
                }
            }
            foreach (Cell c in cells)
            {
                int i = rowList.MeisaiCells.IndexOf(c);
                if (i >= 0)
                {
                    rowList.MeisaiCells.RemoveAt(i);
                }
            }
        }
        #endregion

        #region 扶養親族等の数(8)
        /// <summary>
        /// ダイアログに入力値を戻す必要がある欄の登録
        /// </summary>
        private void RegisterMultiInputCells()
        {
            // Returns early while D is not yet set, because the row list choice below reads
            // X_NENBUN.
            if (base.D == null)
            {
                return;
            }
            // 対象のセルをリストに登録（入力チェックで利用する）
            RowList rowList = (base.D["X_NENBUN"].I <= 7) ? this.rowList8_0 : this.rowList8_4;
            // rowList8_0 is used when X_NENBUN is at most 7, and rowList8_4 otherwise.
            foreach (Cell c in rowList.MeisaiCells)
            {
                switch (c.FieldName)
                {
                    case "KOBETU_D_8_C1915":case "KOBETU_D_8_C1941":
                        // multiInputCells is not cleared here, so calling this more than once adds
                        // the same cells again; MultiInputCheckStr stops at the first match, so
                        // its result stays the same.
                        this.multiInputCells.Add(c);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 入力値が変更された場合の桁合わせを行う
        /// </summary>
        /// <param name="fieldName">フィールド名</param>
        /// <param name="text">入力値</param>
        public string MultiInputCheckStr(string fieldName, string text)
        {
            // Linear search by field name; a field that is not registered gets its text back
            // unchanged, with no digit adjustment.
            foreach (Cell c in this.multiInputCells)
            {
                if (c.FieldName == fieldName)
                {
                    // The formatting is done by a new Row instance, which receives the registered
                    // Cell so it can apply that cell's settings.
                    return new Row().MultiInputCheckStr(c, text);
                }
            }
            return text;
        }
        #endregion

        /// <summary>
        /// キー押下時の移動制御
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.End: // 対象の欄ではセルを抜ける処理を行う
                    {
                        // Only the eleven C1961…C2161 fields react to End; for any other field,
                        // End goes straight to the base handler.
                        string fieldName = base.GetActiveFldNo();
                        switch (fieldName)
                        {
                            case "KOBETU_D_2_C1961": case "KOBETU_D_2_C1981":case "KOBETU_D_2_C2001":case "KOBETU_D_2_C2021":case "KOBETU_D_2_C2041":
                            case "KOBETU_D_2_C2061": case "KOBETU_D_2_C2081":case "KOBETU_D_2_C2101":case "KOBETU_D_2_C2121":case "KOBETU_D_2_C2141":
                            case "KOBETU_D_2_C2161":
                                // Uses the same X_NENBUN split as the rest of this form: 7 or less
                                // uses rowList2_1, otherwise rowList2_4.
                                if (base.D["X_NENBUN"].I <= 7)
                                {
                                    this.rowList2_1.ExecuteLeaveCell(false);
                                }
                                else
                                {
                                    this.rowList2_4.ExecuteLeaveCell(false); 
                                }
                                break;
                        }
                    }
                    break;
                case Keys.Right:
                    {
                        #region 扶養親族等の数(8)
                        switch (base.GetActiveFldNo())
                        {
                            case "KOBETU_D_8_C1941": // C1935が「○」かつC1904が1千万円超の場合に移動する
                                // The as-cast gives null when the active row is not a KOBETU8Row,
                                // and the null check then skips the move.
                                DB.KOBETU8Row kobetu8Row = base.GetActiveRow() as DB.KOBETU8Row;
                                // All three conditions must hold; C1904 equal to exactly
                                // 10,000,000 does not move, but 10,000,001 does.
                                if (kobetu8Row != null && kobetu8Row.C1935 == "○" && kobetu8Row.C1904 > 10000000)
                                {
                                    base.MoveFieldNo("KOBETU_D_8_C1947");
                                }
                                break;
                            default:
                                break;
                        }
                        #endregion
                    }
                    break;
            }
            // The base handler always runs afterwards for every key, including End and Right after
            // a custom move, so its own key processing still applies.
            base.OnKeyDown(e);
        }
    }
}
