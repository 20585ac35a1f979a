/*
 * Builds the confirmation list of personal numbers shown by this dialog and hands it to the print
 * preview. MakeDataSet adds a CFMLST table to the given data set and walks eight grids in a fixed
 * order. It writes one row per grid row, labelled with its section and numbered by a single
 * running display index. After each row, MakeDataSet_Teisei may append a second row for a number
 * that a correction made void. MynumberCfmListPreview previews the table named CFMLST from the
 * data set it receives, which is the name MakeDataSet creates; GetTableName maps grid names to the
 * same section labels, and Dispose releases the designer components.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.FendevioCipher;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.MyNumberInput;


namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 個人番号一覧表ダイアログ（帳票対応版）
    /// </summary>
    public partial class MyNumberInputDialogHotei2 : FormMyNumberBase 
    {
        /// <summary>
        /// 一覧表を作る
        /// </summary>
        /// <param name="dataSet_">一覧表データセット</param>
        override protected void MakeDataSet(DataSet dataSet_)
        {
            // Any failure while building the list, including a duplicate CFMLST table name from
            // Tables.Add, is rethrown as a LambdaException with the original as its inner
            // exception.
            try
            {
                // The table is attached to the data set before it is filled, so if a later step
                // throws, the partly filled table stays in dataSet_. The name must match the one
                // MynumberCfmListPreview passes to Preview.
                DataTable dt = dataSet_.Tables.Add("CFMLST");

                // Display order of the list; it runs across all sections and does not restart for
                // each grid.
                dt.Columns.Add("VIEWIDX", typeof(int)); // 画面一覧表インデックス
                dt.Columns.Add("Target", typeof(string)); // 対象
                dt.Columns.Add("No", typeof(string));         // No
                dt.Columns.Add("Name", typeof(string));        // 氏名
                dt.Columns.Add("FuyoName", typeof(string));    // 扶養氏名
                dt.Columns.Add("Zokugara", typeof(string));    // 続柄
                dt.Columns.Add("Mynumber", typeof(string));    // 個人番号
                dt.Columns.Add("Year", typeof(string));    // 年 20250626 add
                dt.Columns.Add("Month", typeof(string));    // 月 20250626 add
                dt.Columns.Add("Day", typeof(string));    // 日 20250626 add

                // Holds 未登録 for an empty number, the grid's Bikou value otherwise, or 無効分 for a
                // voided pre-correction number.
                dt.Columns.Add("Error", typeof(string));     // エラー内容

                // Starts at 1 and is passed by reference into MakeDataSet_Teisei, so a voided row
                // takes the index right after its source row: if the first basic row has one,
                // those rows get 1 and 2 and the next grid row gets 3.
                int viewIndex = 1;
                // 基本情報
                foreach(UltraDataRow ultraRow in mynumberGrid3.Uds.Rows)
                {
                    DataRow row = dt.NewRow();

                    row["VIEWIDX"] = viewIndex++;
                    row["Target"] = "基本情報";
                    // The basic-information section sets no No, FuyoName or Zokugara, so those
                    // columns stay DBNull for these rows.
                    row["Name"] = ultraRow["shimei"];
                    row["Mynumber"] = ultraRow["Number"];
                    //20250626 add
                    SetDeleteDate(ultraRow["DeleteDay"].ToString(), ref row);

                    // A number whose text is empty counts as 未登録; otherwise the remark from the
                    // grid is shown as it is, which may itself be empty.
                    row["Error"] = ultraRow["Number"].ToString()=="" ? "未登録" : ultraRow["Bikou"];

                    // The row is added before the voided-row check so that any voided row follows
                    // it in the table.
                    dt.Rows.Add(row);

                    // 無効行も表示しておく対応
                    MakeDataSet_Teisei(dt, ultraRow, ref viewIndex, row);
                }
                //社員情報
                foreach (UltraDataRow ultraRow in mynumberGrid1.Uds.Rows)
                {
                    DataRow row = dt.NewRow();

                    row["VIEWIDX"] = viewIndex++;
                    row["Target"] = "社員情報";
                    row["No"] = ultraRow["No"];
                    row["Name"] = ultraRow["shimei"];
                    // Employee rows are the only ones that fill the dependant name and
                    // relationship; every other section leaves those columns empty.
                    row["FuyoName"] = ultraRow["shimei2"];
                    row["Zokugara"] = ultraRow["zokugara"];
                    row["Mynumber"] = ultraRow["Number"];
                    //20250626 add
                    SetDeleteDate(ultraRow["DeleteDay"].ToString(), ref row);

                    row["Error"] = ultraRow["Number"].ToString() == "" ? "未登録" : ultraRow["Bikou"];

                    dt.Rows.Add(row);
                    // 無効行も表示しておく対応
                    MakeDataSet_Teisei(dt, ultraRow, ref viewIndex, row);
                }
                //退職所得
                foreach (UltraDataRow ultraRow in mynumberGrid4.Uds.Rows)
                {
                    // From here on each section fills No, Name and Mynumber but no dependant
                    // columns, following the same pattern as the employee section.
                    DataRow row = dt.NewRow();

                    row["VIEWIDX"] = viewIndex++;
                    row["Target"] = "退職所得";
                    row["No"] = ultraRow["No"];
                    row["Name"] = ultraRow["shimei"];
                    row["Mynumber"] = ultraRow["Number"];
                    //20250626 add
                    SetDeleteDate(ultraRow["DeleteDay"].ToString(), ref row);

                    row["Error"] = ultraRow["Number"].ToString() == "" ? "未登録" : ultraRow["Bikou"];

                    dt.Rows.Add(row);
                    // 無効行も表示しておく対応
                    MakeDataSet_Teisei(dt, ultraRow, ref viewIndex, row);
                }
                //報酬料金等
                foreach (UltraDataRow ultraRow in mynumberGrid5.Uds.Rows)
                {
                    DataRow row = dt.NewRow();

                    row["VIEWIDX"] = viewIndex++;
                    row["Target"] = "報酬料金等";
                    row["No"] = ultraRow["No"];
                    row["Name"] = ultraRow["shimei"];
                    row["Mynumber"] = ultraRow["Number"];
                    //20250626 add
                    SetDeleteDate(ultraRow["DeleteDay"].ToString(), ref row);

                    row["Error"] = ultraRow["Number"].ToString() == "" ? "未登録" : ultraRow["Bikou"];

                    dt.Rows.Add(row);
                    // 無効行も表示しておく対応
                    MakeDataSet_Teisei(dt, ultraRow, ref viewIndex, row);
                }
                //不動産
                foreach (UltraDataRow ultraRow in mynumberGrid6.Uds.Rows)
                {
                    DataRow row = dt.NewRow();

                    row["VIEWIDX"] = viewIndex++;
                    row["Target"] = "不動産";
                    row["No"] = ultraRow["No"];
                    row["Name"] = ultraRow["shimei"];
                    row["Mynumber"] = ultraRow["Number"];
                    //20250626 add
                    SetDeleteDate(ultraRow["DeleteDay"].ToString(), ref row);

                    row["Error"] = ultraRow["Number"].ToString() == "" ? "未登録" : ultraRow["Bikou"];

                    dt.Rows.Add(row);
                    // 無効行も表示しておく対応
                    MakeDataSet_Teisei(dt, ultraRow, ref viewIndex, row);
                }
                //非居住者（給与等）
                foreach (UltraDataRow ultraRow in mynumberGrid7.Uds.Rows)
                {
                    DataRow row = dt.NewRow();

                    row["VIEWIDX"] = viewIndex++;
                    row["Target"] = "非居住者（給与等）";
                    row["No"] = ultraRow["No"];
                    row["Name"] = ultraRow["shimei"];
                    row["Mynumber"] = ultraRow["Number"];
                    //20250626 add
                    SetDeleteDate(ultraRow["DeleteDay"].ToString(), ref row);

                    row["Error"] = ultraRow["Number"].ToString() == "" ? "未登録" : ultraRow["Bikou"];

                    dt.Rows.Add(row);
                    // 無効行も表示しておく対応
                    MakeDataSet_Teisei(dt, ultraRow, ref viewIndex, row);
                }
                //非居住者（使用料）
                foreach (UltraDataRow ultraRow in mynumberGrid8.Uds.Rows)
                {
                    DataRow row = dt.NewRow();

                    row["VIEWIDX"] = viewIndex++;
                    row["Target"] = "非居住者（使用料）";
                    row["No"] = ultraRow["No"];
                    row["Name"] = ultraRow["shimei"];
                    row["Mynumber"] = ultraRow["Number"];
                    //20250626 add
                    SetDeleteDate(ultraRow["DeleteDay"].ToString(), ref row);

                    row["Error"] = ultraRow["Number"].ToString() == "" ? "未登録" : ultraRow["Bikou"];

                    dt.Rows.Add(row);
                    // 無効行も表示しておく対応
                    MakeDataSet_Teisei(dt, ultraRow, ref viewIndex, row);
                }
                //配当等
                foreach (UltraDataRow ultraRow in mynumberGrid2.Uds.Rows)
                {
                    // 配当等 comes from mynumberGrid2 yet is listed last, after the non-resident
                    // sections, so the grid number does not give the list order.
                    DataRow row = dt.NewRow();

                    row["VIEWIDX"] = viewIndex++;
                    row["Target"] = "配当等";
                    row["No"] = ultraRow["No"];
                    row["Name"] = ultraRow["shimei"];
                    row["Mynumber"] = ultraRow["Number"];
                    //20250626 add
                    SetDeleteDate(ultraRow["DeleteDay"].ToString(), ref row);

                    row["Error"] = ultraRow["Number"].ToString() == "" ? "未登録" : ultraRow["Bikou"];

                    dt.Rows.Add(row);
                    // 無効行も表示しておく対応
                    MakeDataSet_Teisei(dt, ultraRow, ref viewIndex, row);
                }


            }
            catch (Exception e)
            {
                // The caller sees only LambdaException, with the original error kept as the inner
                // exception.
                throw new LambdaException("一覧データ作成中エラー",e);
            }

        }

        /// <summary>
        /// 訂正対応
        /// </summary>
        /// <param name="table_"></param>
        /// <param name="ultraRow_"></param>
        /// <param name="row_">画面用一覧データ</param>
        private void MakeDataSet_Teisei(DataTable table_,UltraDataRow ultraRow_, ref int viewIndex_, DataRow row_)
        {
            // 訂正元キーが存在し、Key ? teiseiSrcKeyが一致し、teiseiSrcKey ≠ teiseiKeyならば無効データ
            if (ultraRow_["teiseiSrcKey"].ToString() != ""
                && ultraRow_["teiseiSrcKey"].ToString() == ultraRow_["Key"].ToString()
                && ultraRow_["teiseiSrcKey"].ToString() != ultraRow_["teiseiKey"].ToString())
            {
                // Reached only when teiseiSrcKey is non-empty, equals Key and differs from
                // teiseiKey; for example Key A, teiseiSrcKey A, teiseiKey B adds a row, while
                // teiseiKey A or an empty teiseiSrcKey adds none.
                DataRow newRow = table_.NewRow();
                // Takes the next shared index and advances the caller's counter, which keeps all
                // later rows after this one.
                newRow["VIEWIDX"] = viewIndex_++;
                // Section, names and relationship are copied from the row just built, so columns
                // that row left DBNull stay DBNull; No is not copied and stays empty.
                newRow["Target"] = row_["Target"];
                newRow["Name"] = row_["Name"];
                newRow["FuyoName"] = row_["FuyoName"];
                newRow["Zokugara"] = row_["Zokugara"];
                // Shows the number that applied before the correction, not the current one held in
                // the grid.
                newRow["Mynumber"] = ultraRow_["teiseiNumber"]; // 訂正前

                newRow["Error"] = "無効分";

                table_.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// 一覧をプレビューする
        /// </summary>
        /// <param name="dataSet_">一覧表データセット</param>
        override protected void  MynumberCfmListPreview(DataSet dataSet_)
        {
            try
            {
                // The print object works from the passed data set and this form's message handler.
                PrintHotei print = new PrintHotei(dataSet_, MessageMan);

                print.DataManager = D;

                print.IsInjiSetteiButton = true;

                // CFMLST must be the table built by MakeDataSet; the other two arguments are
                // passed as fixed values.
                print.Preview("CFMLST", -1, null);
            }
            catch (Exception e)
            {
                // Failures during preview are wrapped the same way as in MakeDataSet.
                throw new LambdaException("一覧表プレビューエラー",e);
            }
        }

        /// <summary>
        /// Returns the section label for a grid name, matching the Target text MakeDataSet writes
        /// for that grid; any other name, including null, yields an empty string.
        /// </summary>
        private string GetTableName(string gridName_)
        {
            switch (gridName_)
            {
                case "mynumberGrid3":
                    return "基本情報";
                case "mynumberGrid1":
                    return "社員情報";
                case "mynumberGrid4":
                    return "退職所得";
                case "mynumberGrid5":
                    return "報酬料金等";
                case "mynumberGrid6":
                    return "不動産";
                case "mynumberGrid7":
                    return "非居住者（給与等）";
                case "mynumberGrid8":
                    return "非居住者（使用料）";
                case "mynumberGrid2":
                    return "配当等";
            }

            return "";
        }

        /// <summary>
        /// リソースのクリーンアップ
        /// </summary>
        override protected void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not on the finalizer
            // path, and only if any were created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always forwards to the base form so that its own resources are released.
            base.Dispose(disposing);
        }


    }
}
