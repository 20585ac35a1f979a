/*
 * Validates rows that a TextImportManager has already split into columns, then writes them into
 * the application's data tables. It covers employees, municipalities, recipients, real-estate
 * rows, salary or bonus figures and per-payment tax rows. Execute runs the Check method for the
 * import type, and each Check fills a critical and an alert ReadErrorMessageBuilder inside a
 * progress dialog. Critical errors stop the import, and alerts ask the user first. Otherwise Load
 * calls SetTextDataToDataRow for each row, which finds or creates target rows through GetDBRows
 * and converts values with InputCheck against the form cells the Check step built. The static
 * ImportData separately parses a CSV or tab file into a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.FendevioCommon2;
using DenshiMaster2;
using ValueType = Hand.Fendevio.Lambda.Controls.ValueType;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// One instance serves one import run. The error builders, the cached form objects and the
    /// importTable reference are fields, so a Check method and Load must run on the same instance
    /// in that order, which Execute does.
    /// </summary>
    public class ImportClass
    {
        #region メンバー変数

        /// <summary>
        /// Set only by the constructor. Every table lookup and write in the import goes through it,
        /// as do the message manager shared by both error builders and the keyed setting that
        /// decides whether mapping indexes 27 and 28 are handled.
        /// </summary>
        private DataManager D = null;
        /// <summary>
        /// Copied from the manager once at construction. Execute and Checkjukyu branch on this
        /// copy, while Load, GetDBRows and SetTextDataToDataRow read ImportManager.ImportType again
        /// each time.
        /// </summary>
        private TextImportManager.InputType InputType;

        private TextImportManager ImportManager;
        /// <summary>
        /// The manager's single data table, used by every type except salary and bonus, which read
        /// ImportManager.ImportDataSet one file at a time. CheckSyain writes an empty string into
        /// cells whose import ID or password it rejects, so Load later stores empty values for
        /// them.
        /// </summary>
        private DataTable importTable;      // 読込データテーブル

        // 入力エラー検査用
        private ReadErrorMessageBuilder errMsgCritical;
        /// <summary>
        /// Errors accumulate in these builders for the whole run. Anything in errMsgCritical blocks
        /// the import, while errMsgAlert entries only ask the user. Most Check methods test
        /// errMsgCritical.ErrorExists() before their alert checks, so after the first critical
        /// error is recorded, no alert checks run on any later column or row.
        /// </summary>
        private ReadErrorMessageBuilder errMsgAlert;

        // マスタ項目取得用変数
        private FormMDIBase _formMDI = null;
        /// <summary>
        /// Both form fields are created at the start of a Check worker and used only for their cell
        /// definitions through GetCell. SetTextDataToDataRow reads them again during Load, so Load
        /// needs a preceding Check for the same import type. CheckSyain and CheckKyuyo set both
        /// fields; CheckSityo, Checkjukyu and CheckGotran set only _formMDI.
        /// </summary>
        private FormMDIBase _formMDI2 = null;
        #region 元データのエラーステータス
        /// <summary>
        /// Critical error ids. Each member's position is the int passed to AddErrorMessage, so
        /// inserting or reordering members changes the ids sent to the message builder and the
        /// messages shown.
        /// </summary>
        private enum ErrID_Critical
        {
            /// <summary>
            /// Value 0. GetDateErrID and GetDate2ErrID also return 0 for an unrecognised format,
            /// which is this same id.
            /// </summary>
            文字数_桁数_の超過,
            データ型変換エラー,
            /// <summary>
            /// 不正な日付1 to 不正な日付4 correspond to date formats 0 to 3 in GetDateErrID.
            /// </summary>
            不正な日付1,
            不正な日付2,

            不正な日付3,
            不正な日付4,
            /// <summary>
            /// CheckKyuyo raises 社員の未登録 in number mode with the number and the name, and 社員の未登録2 in
            /// name-only mode with the name alone.
            /// </summary>
            社員の未登録,
            社員の未登録2,

            /// <summary>
            /// Raised by CheckKyuyo when a key repeats within one salary or bonus file, in both key
            /// modes.
            /// </summary>
            複数の給与データ,
            市町村データの重複,
            社員データの重複,
            受給者データの重複,

            社員データの重複2,
            受給者の未登録,
            /// <summary>
            /// 不正な日付5 and 不正な日付6 correspond to month-day formats 0 and 1 in GetDate2ErrID.
            /// </summary>
            不正な日付5,
            不正な日付6,

            /// <summary>
            /// Raised by CheckGotran when mapping index 9 holds text other than the two accepted
            /// words.
            /// </summary>
            未払区分の読込不可,
        }

        /// <summary>
        /// Alert ids, numbered by position in the same way. The first two names repeat those of
        /// ErrID_Critical with the same values, and checkInputVal picks the enum from its
        /// isCritical_ argument.
        /// </summary>
        private enum ErrID_Alert
        {
            文字数_桁数_の超過,
            データ型変換エラー,
            /// <summary>
            /// Raised in CheckSyain when a code in mapping index 17 matches no KSITYO1 row by C11.
            /// </summary>
            提出市町村の未登録,
            /// <summary>
            /// Raised when CheckDateSub rejects an employee's mapping index 25 or 26.
            /// </summary>
            対象外の日付の入力,

            /// <summary>
            /// Used only for the combined postal field when the pattern's Yubin setting is 1. Other
            /// settings report 文字数_桁数_の超過 with a width of 7 or 8.
            /// </summary>
            不正な郵便番号の形式,
            /// <summary>
            /// 取込用ID_CSV重複, 取込用ID_登録済重複 and 取込用ID形式不正 all come from mapping index 27 in CheckSyain.
            /// Each one also blanks the offending cell in importTable.
            /// </summary>
            取込用ID_CSV重複,
            取込用ID_登録済重複,
            取込用ID形式不正,

            /// <summary>
            /// Comes from mapping index 28. Empty cells pass; other values need a length of 6 to 20
            /// and a false result from Utility.IsAlphameric.
            /// </summary>
            取込用パスワード形式不正,
            /// <summary>
            /// 区分の読込不可 and 納付書区分コードの読込不可 come from the list lookups for mapping indexes 2 and 4 in
            /// CheckGotran.
            /// </summary>
            区分の読込不可,
            納付書区分コードの読込不可,
        }

        #endregion

        #region 和暦設定

        /// <summary>
        /// 西暦統一移行起点年月日
        /// 発給開始
        /// </summary>
        private const int M_START = 19000000;

        /// <summary>
        /// 大正 起点年月日
        /// 発給開始
        /// </summary>
        private const int T_START = 19120730;

        /// <summary>
        /// 昭和 起点年月日
        /// 発給開始
        /// </summary>
        private const int S_START = 19261225;

        /// <summary>
        /// 平成 起点年月日
        /// 発給開始
        /// </summary>
        private const int H_START = 19890108;

        /// <summary>
        /// 令和 起点年月日
        /// 発給開始
        /// </summary>
        private const int R_START = 20190501;

        /// <summary>
        /// 西暦表記に統一移行後に
        /// 使用する場合がある起点年月日
        /// </summary>
        private const int R_END = 21009999;

        #endregion
        #endregion

        #region コンストラクタ

        /// <summary>
        /// Captures the manager's type and table reference at construction, and the Check methods
        /// use these copies. Both builders are given the same D.MessageManKobetu, so both report
        /// through one message manager.
        /// </summary>
        public ImportClass(TextImportManager importManager_, DataManager D_)
        {
            D = D_;
            ImportManager = importManager_;
            InputType = ImportManager.ImportType;
            importTable = importManager_.ImportTable;
            errMsgCritical = new ReadErrorMessageBuilder(D.MessageManKobetu);
            errMsgAlert = new ReadErrorMessageBuilder(D.MessageManKobetu);
        }

        #endregion
        #region インポートチェック
        /// <summary>
        /// テキストファイルインポートチェック
        /// </summary>
        public bool Execute()
        {
            // Set to false when a critical error exists or when the user declines the alert
            // prompt. The bool returned by Load is not folded into it.
            bool isCompleted = true;
            try
            {
                // An import type with no case here runs no check, so with both builders empty it
                // goes straight to Load.
                switch (InputType)
                {
                    case TextImportManager.InputType.社員情報:
                        CheckSyain();
                        break;
                    case TextImportManager.InputType.市町村情報:
                        CheckSityo();
                        break;
                    case TextImportManager.InputType.受給者情報:
                        Checkjukyu();
                        break;
                    // The real-estate type shares Checkjukyu, which picks the KFUDOU form and its
                    // cells from InputType.
                    case TextImportManager.InputType.不動産情報:					//受給者と同じ処理
                        Checkjukyu();
                        break;
                    // Salary and bonus share one check that walks every file table in
                    // ImportManager.ImportDataSet.
                    case TextImportManager.InputType.給与データ:
                    case TextImportManager.InputType.賞与データ:
                        CheckKyuyo();
                        break;
                    case TextImportManager.InputType.支払毎入力:
                        CheckGotran();
                        break;
                }

                // Critical errors are tested first, so the alert prompt never appears while a
                // critical error exists, and nothing is loaded in that case.
                if (errMsgCritical.ErrorExists())
                {
                    // 重大データ入力エラー
                    errMsgCritical.MessageShowCritical();
                    isCompleted = false;
                }
                else if (errMsgAlert.ErrorExists())
                {
                    // 軽微データ入力エラー
                    if (errMsgAlert.MessageShowAlert() != "Yes")
                    {
                        // インポートを取り消し
                        isCompleted = false;
                    }
                    else
                    {
                        // The user accepted the alerts. Rows are written with values that failed
                        // only alert checks, each passed through InputCheck, and with the ID or
                        // password cells that CheckSyain blanked.
                        Load();
                    }
                }
                else
                {
                    Load();
                }
            }
            catch
            {
                // Each Check worker catches its own exceptions and shows them, so those never
                // arrive here. The run then goes on to the error test with whatever was recorded
                // before the failure. Only exceptions raised outside the workers are rethrown
                // unchanged.
                throw;
            }

            return isCompleted;
        }
        #endregion

        #region チェック処理
        /// <summary>
        /// ◆社員個人情報インポートチェック（２ページ分入力）
        /// （処理１）テキストファイル内容チェック
        /// </summary>
        private void CheckSyain()
        {
            // The progress dialog is given the checking loop as its Worker. The loop sets
            // DialogResult to OK when every row is done, or shows the exception and sets Cancel.
            // All the Check methods and Load use this same arrangement.
            using (DialogProgress1 _dialog = new DialogProgress1())
            {
                _dialog.Text = "テキストファイルの検査中";
                _dialog.SetFileName(string.Empty);
                _dialog.SetCopySize(string.Empty);

                // 中止ボタン非表示
                _dialog.SetCancelButtonVisible(false);

                // Worker body. It builds the form definitions, then for each data row checks the
                // key for duplicates and checks each mapped column, adding to the two builders.
                _dialog.Worker = new ParameterizedThreadStart((s) =>
                {
                    try
                    {
                        // メンバーフォーム
                        _formMDI = new Table_KSYAIN();
                        // RowList is cleared and rebuilt from the form's controls before GetCell
                        // is used, so the cells returned below come from this fresh setup rather
                        // than from an earlier run.
                        _formMDI.RowList.Clear();
                        _formMDI.RowSetting(_formMDI.Controls);

                        // The KOBETU form supplies the cells for mapping indexes 21 to 24. The
                        // same cell names are used again in SetTextDataToDataRow.
                        _formMDI2 = new Table_KOBETU();
                        _formMDI2.RowList.Clear();
                        _formMDI2.RowSetting(_formMDI2.Controls);
                        // A scratch cell for columns that have no form cell, such as indexes 14 to
                        // 16. A new instance is created each time so the limits never carry over.
                        Cell _cell = new Cell();

                        // Each MappingItem pairs an item number (Index) with a source column
                        // (ColumnIndex). The switches below dispatch on Index turned into text.
                        MappingItems mappingItems = ImportManager.ImportPatern.MappingData;
                        MappingItem mapItem;

                        string input = string.Empty;
                        string input1 = string.Empty;

                        // Reset for every row so that the combined name (indexes 2 and 3) and the
                        // combined kana (5 and 6) are checked once per row, even when both halves
                        // are mapped.
                        bool KN1checkOn = false;
                        bool JU1Checkon = false;

                        // Row key parts. Besides the duplicate test, the registered-ID test for
                        // index 27 reads them, relying on this row's key having been built first.
                        string iK1 = "";
                        string iK2 = "";
                        //社員番号・ID読込CSV同一キーチェック用
                        Dictionary<string, object> keyDicCSV = new Dictionary<string, object>();
                        //社員番号・ID読込DB内登録済同一キーチェック用
                        Dictionary<string, object> keyDicDB = new Dictionary<string, object>();
                        //個人番号照合
                        List<string> KojinBangoCSV = new List<string>();
                        // Read once before the loop. Indexes 27 and 28 are checked only when it is
                        // 0, which matches SetTextDataToDataRow, where C42 and C43 are written
                        // only in that case.
                        int iKS = D["KKIHON_T_1_1_21"].I;// 採番管理フラグ

                        // Header rows before StartRowIndex are skipped and, when IsGokeiRow is
                        // set, so is the last row. Load applies the same two rules, so the rows
                        // checked and the rows loaded are the same.
                        for (int iRow = 0; iRow < importTable.Rows.Count; iRow++)
                        {
                            KN1checkOn = false;
                            JU1Checkon = false;
                            if (iRow != 0)
                            {
                                // Percentage of rows done. With 50 rows, row 25 shows 25 * 100 /
                                // 50 = 50. Row 0 does not move the bar.
                                _dialog.SetPosition(iRow * 100 / importTable.Rows.Count);
                            }
                            if (iRow < ImportManager.ImportPatern.StartRowIndex)
                            {
                                continue;
                            }

                            if (ImportManager.ImportPatern.IsGokeiRow && iRow == importTable.Rows.Count - 1)
                            {
                                // 合計行を取り込まない場合は最終行を飛ばす
                                continue;
                            }

                            //重複社員チェック
                            iK1 = importTable.Rows[iRow][ImportManager.Key1Index].ToString().Trim().Replace(",", "");
                            // In number mode, iK1 becomes the trimmed number without commas (blank
                            // becomes "0"), then "_", then the Key2 text plus the Key3 text when
                            // Key3Index is not -1. For example, "1,234", "山田" and "太郎" give
                            // "1234_山田太郎". In the other mode iK1 stays the trimmed Key1 text, and
                            // iK2 is Key1 plus Key2.
                            if (ImportManager.SamePersonJudge == TextImportManager.SamePersonJudgeType.社員番号)
                            {
                                if (iK1 == string.Empty)
                                {
                                    iK1 = "0";
                                }
                                iK2 = importTable.Rows[iRow][ImportManager.Key2Index].ToString() + (ImportManager.Key3Index != -1 ? importTable.Rows[iRow][ImportManager.Key3Index].ToString() : "");

                                iK1 = iK1 + "_" + iK2;
                            }
                            else
                            {
                                iK2 = importTable.Rows[iRow][ImportManager.Key1Index].ToString() + (ImportManager.Key2Index != -1 ? importTable.Rows[iRow][ImportManager.Key2Index].ToString() : "");
                            }
                            // The first occurrence of a key goes into keyDicCSV. The second adds
                            // one critical error and puts the key into keyDicDB, so third and
                            // later occurrences add nothing more: a key that appears three times
                            // yields a single message.
                            if (keyDicCSV.ContainsKey(iK1))
                            {
                                if (!keyDicDB.ContainsKey(iK1))
                                {
                                    // Number mode reports the raw number and the name part.
                                    // Name-only mode reports the combined name text alone, under a
                                    // separate id.
                                    if (ImportManager.SamePersonJudge == TextImportManager.SamePersonJudgeType.社員番号)
                                    {
                                        errMsgCritical.AddErrorMessage
                                                    ((int)ErrID_Critical.社員データの重複,
                                                    ImportManager.FileName,
                                                    new string[][]
                                                            { new string[]{
                                                                importTable.Rows[iRow][ImportManager.Key1Index].ToString().Trim(),
                                                                iK2}
                                                            },
                                                    true);

                                    }
                                    else
                                    {
                                        errMsgCritical.AddErrorMessage
                                                    ((int)ErrID_Critical.社員データの重複2,
                                                    ImportManager.FileName,
                                                    new string[][]
                                                        { new string[]{
                                                                iK2}
                                                            },
                                                    true);
                                    }
                                    // Remembers that this key has already been reported.
                                    keyDicDB.Add(iK1, null);
                                }
                            }
                            else
                            {
                                keyDicCSV.Add(iK1, null);
                            }

                            // Column loop. input is the cell under this mapping's ColumnIndex, and
                            // input1 is the item's display name from GetItemMei, which appears in
                            // every message for the column.
                            for (int iCol = 0; iCol < mappingItems.Items.Count; iCol++)
                            {
                                mapItem = (MappingItem)mappingItems.Items[iCol];

                                input = importTable.Rows[iRow][mapItem.ColumnIndex].ToString();
                                input1 = ImportManager.GetItemMei(mapItem.Index.ToString());
                                // First pass, with critical checks only: the number (0), the name
                                // (1), the combined name (2 and 3) and the three date items (10,
                                // 25 and 26).
                                switch (mapItem.Index.ToString())
                                {
                                    case "0":
                                        checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgCritical, true, _formMDI.GetCell("KSYAIN_D_1_C11"));
                                        break;
                                    case "1":
                                        checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgCritical, true, _formMDI.GetCell("KSYAIN_D_1_C14"));
                                        break;
                                    case "2":
                                    case "3":
                                        if (KN1checkOn)
                                        {
                                            break;
                                        }
                                        string a = "";
                                        // A GetColumnIndex result of 0 is treated as not mapped,
                                        // so each name half is appended only when present. Both
                                        // halves are then checked as one string against the C14
                                        // cell, under the label checkInputVal maps to "氏名".
                                        if (ImportManager.GetColumnIndex(2) != 0)
                                        {
                                            a = importTable.Rows[iRow][ImportManager.GetColumnIndex(2)].ToString();
                                        }
                                        if (ImportManager.GetColumnIndex(3) != 0)
                                        {
                                            a += importTable.Rows[iRow][ImportManager.GetColumnIndex(3)].ToString();
                                        }
                                        checkInputVal(a, input1, ImportManager.FileName, iRow, errMsgCritical, true, _formMDI.GetCell("KSYAIN_D_1_C14"));
                                        KN1checkOn = true;
                                        break;
                                    case "10":
                                        // Index 10 gets the full CheckDate, including the era
                                        // test. Indexes 25 and 26 pass true, which skips that test
                                        // here; their era limits come from CheckDateSub in the
                                        // alert pass. The error id follows the pattern's date
                                        // format.
                                        if (!CheckDate(input, false))
                                        {
                                            errMsgCritical.AddErrorMessage(GetDateErrID()
                                                , ImportManager.FileName
                                                , new string[][] { new string[] { input1, iRow.ToString() } }
                                                , true);
                                        }
                                        break;
                                    case "25":
                                        if (!CheckDate(input, true))
                                        {
                                            errMsgCritical.AddErrorMessage(GetDateErrID()
                                                , ImportManager.FileName
                                                , new string[][] { new string[] { input1, iRow.ToString() } }
                                                , true);
                                        }
                                        break;
                                    case "26":
                                        if (!CheckDate(input, true))
                                        {
                                            errMsgCritical.AddErrorMessage(GetDateErrID()
                                                , ImportManager.FileName
                                                , new string[][] { new string[] { input1, iRow.ToString() } }
                                                , true);
                                        }
                                        break;
                                }


                                // Alert pass. It is skipped for every column once any critical
                                // error has been recorded anywhere in the run, including in
                                // earlier rows.
                                if (!errMsgCritical.ErrorExists())
                                {
                                    switch (mapItem.Index.ToString())
                                    {
                                        case "4":
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KSYAIN_D_1_C13"));
                                            break;
                                        case "5":
                                        case "6":
                                            // continue leaves the switch and moves on to the next
                                            // mapping item, so the kana pair is checked only once
                                            // per row.
                                            if (JU1Checkon)
                                                continue;
                                            string a1 = "";
                                            if (ImportManager.GetColumnIndex(5) != 0)
                                            {
                                                a1 = importTable.Rows[iRow][ImportManager.GetColumnIndex(5)].ToString();
                                            }
                                            if (ImportManager.GetColumnIndex(6) != 0)
                                            {
                                                a1 += importTable.Rows[iRow][ImportManager.GetColumnIndex(6)].ToString();
                                            }
                                            checkInputVal(a1, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KSYAIN_D_1_C13"));
                                            JU1Checkon = true;
                                            break;
                                        case "7":
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KSYAIN_D_1_C12"));
                                            break;
                                        case "8":
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KSYAIN_D_1_C15"));
                                            break;
                                        case "9":
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KSYAIN_D_1_C20"));
                                            break;
                                        case "11":
                                            // Index 11 is the first postal part, passed as front_
                                            // with an empty end_. The message shows 3 as the
                                            // allowed width.
                                            if (CheckYubin(input, string.Empty))
                                            {
                                            }
                                            else
                                            {
                                                errMsgAlert.AddErrorMessage((int)ErrID_Alert.文字数_桁数_の超過
                                                    , ImportManager.FileName
                                                    , new string[][] { new string[] { input1, iRow.ToString(), "3" } }
                                                    , false);
                                                break;
                                            }
                                            break;
                                        case "12":
                                            // Index 12 is the second part, passed as end_. Only
                                            // pattern 2 examines end_. Under patterns 0 and 1 an
                                            // empty front_ makes CheckYubin return true, so this
                                            // check cannot fail there.
                                            if (CheckYubin(string.Empty, input))
                                            {
                                            }
                                            else
                                            {
                                                errMsgAlert.AddErrorMessage((int)ErrID_Alert.文字数_桁数_の超過
                                                    , ImportManager.FileName
                                                    , new string[][] { new string[] { input1, iRow.ToString(), "4" } }
                                                    , false);
                                                break;
                                            }
                                            break;
                                        case "13":
                                            // Index 13 is the whole postal code. Pattern 1 reports
                                            // a format error; otherwise the width error shows 7
                                            // for pattern 0 and 8 for any other pattern.
                                            if (CheckYubin(input, string.Empty))
                                            {
                                            }
                                            else
                                            {
                                                if (ImportManager.ImportPatern.Yubin == 1)
                                                {
                                                    errMsgAlert.AddErrorMessage((int)ErrID_Alert.不正な郵便番号の形式
                                                       , ImportManager.FileName
                                                       , new string[][] { new string[] { input1, iRow.ToString() } }
                                                       , false);
                                                }
                                                else
                                                {
                                                    errMsgAlert.AddErrorMessage((int)ErrID_Alert.文字数_桁数_の超過
                                                       , ImportManager.FileName
                                                       , new string[][]
                                                        {
                                                            new string[]{
                                                                input1,
                                                                iRow.ToString(),
                                                                (ImportManager.ImportPatern.Yubin == 0 ? "7" : "8")},
                                                        }
                                                       , false);
                                                }
                                                break;
                                            }
                                            break;
                                        case "14":
                                        case "15":
                                            // Indexes 14 and 15 are the two lines of one address
                                            // field. Each is checked as a string cell of at most
                                            // 40 width units, the same limit SetTextDataToDataRow
                                            // uses before joining them into C18.
                                            _cell = new Cell();
                                            _cell.ValueType = ValueType.STRING;
                                            _cell.MaxInt = 40;

                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _cell);
                                            break;
                                        case "16":
                                            // Index 16 is the multi-line form of that field. Line
                                            // breaks become single spaces before the 80-unit
                                            // check, so "A\r\nB" is checked as "A B". Load joins
                                            // it the same way before storing it in C18.
                                            input = input.Replace(Environment.NewLine, "\n");
                                            string[] casyu = input.Split('\n');
                                            string muljp = "";
                                            foreach (var value in casyu)
                                            {
                                                muljp = muljp == "" ? value : muljp + " " + value;
                                            }
                                            _cell = new Cell();
                                            _cell.ValueType = ValueType.STRING;
                                            _cell.MaxInt = 80;

                                            checkInputVal(muljp, input1, ImportManager.FileName, iRow, errMsgAlert, false, _cell);
                                            break;
                                        case "17":

                                            // Passing true makes checkInputVal use the critical id
                                            // and flag, although the entry goes into the alert
                                            // builder.
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, true, _formMDI.GetCell("KSYAIN_D_1_C19"));

                                            if (input != string.Empty)
                                            {
                                                // Single quotes are doubled because the code sits
                                                // inside a quoted literal of the Select filter. A
                                                // code with no matching KSITYO1 row is an alert
                                                // only; Load later stores C19 as empty and C2 as 0
                                                // for it.
                                                if (D.T.Tables["KSITYO1"].Select("C11='" + input.Replace("'", "''") + "'").Length == 0)
                                                {
                                                    errMsgAlert.AddErrorMessage((int)ErrID_Alert.提出市町村の未登録
                                                        , ImportManager.FileName
                                                        , new string[][] { new string[] { input } }
                                                        , false);

                                                }
                                            }
                                            break;
                                        case "18":

                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KSYAIN_D_1_C23"));
                                            break;

                                        case "19":
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KSYAIN_D_1_C39"));
                                            break;
                                        case "20":
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KSYAIN_D_1_C40"));
                                            break;

                                        case "21":
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI2.GetCell("KOBETU_D_2_C401"));
                                            break;
                                        case "22":
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI2.GetCell("KOBETU_D_2_C720"));
                                            break;
                                        case "23":
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI2.GetCell("KOBETU_D_2_C407"));
                                            break;
                                        case "24":
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI2.GetCell("KOBETU_D_2_C408"));
                                            break;
                                        case "25":
                                            if (!CheckDateSub(input, false))
                                            {
                                                errMsgAlert.AddErrorMessage((int)ErrID_Alert.対象外の日付の入力
                                                    , ImportManager.FileName
                                                    , new string[][] { new string[] { input1, iRow.ToString() } }
                                                    , false);
                                            }
                                            break;
                                        case "26":
                                            if (!CheckDateSub(input, true))
                                            {
                                                errMsgAlert.AddErrorMessage((int)ErrID_Alert.対象外の日付の入力
                                                    , ImportManager.FileName
                                                    , new string[][] { new string[] { input1, iRow.ToString() } }
                                                    , false);
                                            }
                                            break;
                                        case "27":
                                            // Index 27 is handled only while the setting in iKS is
                                            // 0, and empty cells are skipped.
                                            if (iKS == 0)
                                            {
                                                if (!string.IsNullOrEmpty(input))
                                                {
                                                    // Scans every row of importTable for the same text;
                                                    // the row's own index always matches and is excluded
                                                    // by i != iRow. Example: rows 3 and 5 both hold
                                                    // "abc". Row 3 finds row 5, blanks its own cell,
                                                    // reports, and adds "abc" to KojinBangoCSV. Row 5
                                                    // then matches at the first row scanned because the
                                                    // list holds "abc", blanks its cell and reports.
                                                    // Each duplicate row gets one message.
                                                    for (int i = 0; i < importTable.Rows.Count; i++)
                                                    {
                                                        if (KojinBangoCSV.Contains(input) || input == importTable.Rows[i][mapItem.ColumnIndex].ToString())
                                                        {
                                                            if (i != iRow)
                                                            {
                                                                //同一ならデータをクリア
                                                                importTable.Rows[iRow][mapItem.ColumnIndex] = "";

                                                                errMsgAlert.AddErrorMessage((int)ErrID_Alert.取込用ID_CSV重複
                                                                    , ImportManager.FileName
                                                                    , new string[][]
                                                                        { new string[]{
                                                                        input, iRow.ToString()}
                                                                            },
                                                                    false);

                                                                // 重複エラーは一回のみにする
                                                                if (KojinBangoCSV.Contains(input))
                                                                {
                                                                    break;
                                                                }

                                                                KojinBangoCSV.Add(input);
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    // DBチェック
                                                    string filter = ImportManager.SamePersonJudge == TextImportManager.SamePersonJudgeType.氏名のみ
                                                        ? "C42='" + input.Replace("'", "''") + "' AND C14<>'" + iK2.Replace("'", "''") + "'"
                                                        : "C42='" + input.Replace("'", "''") + "' AND (C11<>" + iK1.Substring(0, iK1.IndexOf('_')) + " OR C14<>'" + iK2.Replace("'", "''") + "')";
                                                    // The filter above still uses input, which keeps the
                                                    // original text after the cell was blanked. In
                                                    // name-only mode, a KSYAIN1 row with the same C42
                                                    // but a different C14 conflicts. Otherwise a row
                                                    // with the same C42 conflicts when its C11 differs
                                                    // from the number before "_" in iK1 or its C14
                                                    // differs from iK2.
                                                    if (D.T.Tables["KSYAIN1"].Select(filter).Length != 0)
                                                    {
                                                        // 登録済と重複した場合はデータをクリア
                                                        importTable.Rows[iRow][mapItem.ColumnIndex] = "";

                                                        errMsgAlert.AddErrorMessage((int)ErrID_Alert.取込用ID_登録済重複
                                                            , ImportManager.FileName
                                                            , new string[][] { new string[] { input, iRow.ToString() } }
                                                            , false);
                                                    }
                                                    // 20文字以内・英数チェック
                                                    if (input.Length > 20 || Hand.Fendevio.Lambda.Utility.IsAlphameric(input))
                                                    {
                                                        // Reached when the text is longer than 20 characters
                                                        // or Utility.IsAlphameric returns true for it. The
                                                        // duplicate, registered and format checks are
                                                        // independent, so one value can add up to three
                                                        // messages.
                                                        importTable.Rows[iRow][mapItem.ColumnIndex] = "";

                                                        // 入力文字不正
                                                        errMsgAlert.AddErrorMessage((int)ErrID_Alert.取込用ID形式不正
                                                            , ImportManager.FileName
                                                            , new string[][] { new string[] { input, iRow.ToString() } }
                                                            , false);
                                                    }
                                                }
                                            }

                                            break;
                                        case "28":
                                            // Index 28 follows the same iKS and empty-cell rules
                                            // as index 27, then requires a length of 6 to 20
                                            // characters and a false result from
                                            // Utility.IsAlphameric. Rejected cells are blanked.
                                            if (iKS == 0)
                                            {
                                                if (!string.IsNullOrEmpty(input))
                                                {
                                                    // 半角６～20英数チェック
                                                    if (input.Length < 6 || input.Length > 20 || Hand.Fendevio.Lambda.Utility.IsAlphameric(input))
                                                    {
                                                        importTable.Rows[iRow][mapItem.ColumnIndex] = "";

                                                        // 入力文字不正
                                                        errMsgAlert.AddErrorMessage((int)ErrID_Alert.取込用パスワード形式不正
                                                            , ImportManager.FileName
                                                            , new string[][] { new string[] { input, iRow.ToString() } }
                                                            , false);
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Reached only after every row has been checked. An exception lands in the
                        // catch below instead, leaving the builders with the errors found so far.
                        _dialog.SetPosition(100);
                        _dialog.DialogResult = DialogResult.OK;
                    }
                    catch (Exception exc)
                    {
                        // The detail display is switched on just for this message and switched off
                        // again afterwards.
                        LambdaException le = new LambdaException(String.Empty, exc);
                        D.MessageManKobetu.IsDetailMessageDisp = true;
                        _dialog.MessageShow(D.MessageManKobetu, "HOTEI032"
                                        , new string[] { exc.Message, le.GetExceptionDetailString() });
                        D.MessageManKobetu.IsDetailMessageDisp = false;
                        _dialog.DialogResult = DialogResult.Cancel;
                    }
                });
                _dialog.ShowDialog();
            }
        }

        /// <summary>
        /// ◆市町村部数情報インポートチェック（１ページ分入力）
        /// （処理１）テキストファイル内容チェック
        /// </summary>
        private void CheckSityo()
        {
            // Same dialog and worker arrangement as CheckSyain, with the KSITYO form supplying the
            // cell limits.
            using (DialogProgress1 _dialog = new DialogProgress1())
            {
                _dialog.Text = "テキストファイルの検査中";
                _dialog.SetFileName(string.Empty);
                _dialog.SetCopySize(string.Empty);

                // 中止ボタン非表示
                _dialog.SetCancelButtonVisible(false);

                _dialog.Worker = new ParameterizedThreadStart((s) =>
                {
                    try
                    {
                        // メンバーフォーム
                        _formMDI = new Table_KSITYO_0();
                        _formMDI.RowList.Clear();
                        _formMDI.RowSetting(_formMDI.Controls);

                        //解析結果部分
                        MappingItems mappingItems = ImportManager.ImportPatern.MappingData;
                        MappingItem mapItem;

                        Cell _cell = new Cell();
                        string input = string.Empty;
                        string input1 = string.Empty;
                        // Key1 text taken as it is, without trimming, so " 011" and "011" count as
                        // different codes here.
                        String key = "";		// 行データをチェックするため
                        var keyDicCSV = new Dictionary<string, object>();
                        var keyDicDB = new Dictionary<string, object>();

                        for (int iRow = 0; iRow < importTable.Rows.Count; iRow++)
                        {
                            if (iRow != 0)
                            {
                                _dialog.SetPosition(iRow * 100 / importTable.Rows.Count);
                            }
                            if (iRow < ImportManager.ImportPatern.StartRowIndex)
                            {
                                continue;
                            }
                            if (ImportManager.ImportPatern.IsGokeiRow && iRow == importTable.Rows.Count - 1)
                            {
                                // 合計行を取り込まない場合は最終行を飛ばす
                                continue;
                            }

                            key = importTable.Rows[iRow][ImportManager.Key1Index].ToString();
                            // Same one-message-per-duplicated-key scheme as CheckSyain.
                            if (keyDicCSV.ContainsKey(key))
                            {
                                if (!keyDicDB.ContainsKey(key))
                                {
                                    errMsgCritical.AddErrorMessage((int)ErrID_Critical.市町村データの重複
                                                , ImportManager.FileName
                                                , new string[][]
                                                    { new string[]{
                                                            importTable.Rows[iRow][ImportManager.Key1Index].ToString()}
                                                        },
                                                true);
                                    keyDicDB.Add(key, null);
                                }
                            }
                            else
                            {
                                keyDicCSV.Add(key, null);
                            }

                            for (int iCol = 0; iCol < mappingItems.Items.Count; iCol++)
                            {
                                mapItem = (MappingItem)mappingItems.Items[iCol];

                                input = importTable.Rows[iRow][mapItem.ColumnIndex].ToString();
                                input1 = ImportManager.GetItemMei(mapItem.Index.ToString());
                                // Index 0 is the only critical column. It is checked against
                                // KSITYO_D_1_C11 before the alert pass, so a bad code blocks all
                                // later alert checks.
                                if (mapItem.Index.ToString() == "0")
                                {
                                    checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgCritical, true, _formMDI.GetCell("KSITYO_D_1_C11"));
                                }

                                // Alert pass, skipped once any critical error exists in the run.
                                if (!errMsgCritical.ErrorExists())
                                {
                                    switch (mapItem.Index.ToString())
                                    {
                                        case "1":
                                            // Index 1 uses the critical id and flag inside the
                                            // alert builder.
                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, true, _formMDI.GetCell("KSITYO_D_1_C74"));
                                            break;
                                        case "2":
                                            // Indexes 2, 3 and 4 follow the same postal rules as
                                            // CheckSyain's indexes 11, 12 and 13, including the
                                            // message widths 3, 4 and 7 or 8.
                                            if (CheckYubin(input, string.Empty))
                                            {
                                                break;

                                            }
                                            else
                                            {
                                                errMsgAlert.AddErrorMessage((int)ErrID_Alert.文字数_桁数_の超過
                                                    , ImportManager.FileName
                                                    , new string[][] { new string[] { input1, iRow.ToString(), "3" } }
                                                    , false);

                                            }
                                            break;
                                        case "3":
                                            if (CheckYubin(string.Empty, input))
                                            {
                                                break;

                                            }
                                            else
                                            {
                                                errMsgAlert.AddErrorMessage((int)ErrID_Alert.文字数_桁数_の超過
                                                    , ImportManager.FileName
                                                    , new string[][] { new string[] { input1, iRow.ToString(), "4" } }
                                                    , false);

                                            }
                                            break;
                                        case "4":
                                            if (CheckYubin(input, string.Empty))
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                if (ImportManager.ImportPatern.Yubin == 1)
                                                {
                                                    errMsgAlert.AddErrorMessage((int)ErrID_Alert.不正な郵便番号の形式
                                                        , ImportManager.FileName
                                                        , new string[][] { new string[] { input1, iRow.ToString() } }
                                                        , false);
                                                }
                                                else
                                                {
                                                    errMsgAlert.AddErrorMessage((int)ErrID_Alert.文字数_桁数_の超過
                                                        , ImportManager.FileName
                                                        , new string[][]
                                                            { new string[]{
                                                                input1,
                                                                    iRow.ToString(),
                                                                    (ImportManager.ImportPatern.Yubin == 0 ? "7" : "8")
                                                                    }
                                                            },
                                                        false);
                                                }
                                                break;
                                            }
                                        case "5":
                                        case "6":
                                            // Indexes 5 and 6 are two lines of 30 units each,
                                            // matching the 30-unit cells SetTextDataToDataRow uses
                                            // before merging them into C14.
                                            _cell = new Cell();
                                            _cell.ValueType = ValueType.STRING;
                                            _cell.MaxInt = 30;

                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _cell);
                                            break;
                                        case "7":
                                            // Indexes 7 and 8 are two lines of 40 units each,
                                            // later merged into C15, and checked with the critical
                                            // id inside the alert builder.
                                            _cell = new Cell();
                                            _cell.ValueType = ValueType.STRING;
                                            _cell.MaxInt = 40;

                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, true, _cell);
                                            break;
                                        case "8":
                                            _cell = new Cell();
                                            _cell.ValueType = ValueType.STRING;
                                            _cell.MaxInt = 40;

                                            checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, true, _cell);
                                            break;
                                        case "9":
                                            // Index 9 joins its lines with spaces and allows 80
                                            // units. Load stores the joined text in C15, where
                                            // indexes 7 and 8 may then replace single lines.
                                            input = input.Replace(Environment.NewLine, "\n");
                                            string[] casyu = input.Split('\n');
                                            string muljp = "";
                                            foreach (var value in casyu)
                                            {
                                                muljp = muljp == "" ? value : muljp + " " + value;
                                            }

                                            _cell = new Cell();
                                            _cell.ValueType = ValueType.STRING;
                                            _cell.MaxInt = 80;

                                            checkInputVal(muljp, input1, ImportManager.FileName, iRow, errMsgAlert, true, _cell);
                                            break;
                                    }
                                }
                            }
                        }
                        _dialog.SetPosition(100);
                        _dialog.DialogResult = DialogResult.OK;
                    }
                    catch (Exception exc)
                    {
                        LambdaException le = new LambdaException(String.Empty, exc);
                        D.MessageManKobetu.IsDetailMessageDisp = true;
                        _dialog.MessageShow(D.MessageManKobetu, "HOTEI032"
                                        , new string[] { exc.Message, le.GetExceptionDetailString() });
                        D.MessageManKobetu.IsDetailMessageDisp = false;
                        _dialog.DialogResult = DialogResult.Cancel;
                    }
                });
                _dialog.ShowDialog();
            }
        }

        /// <summary>
        /// ◆給与・賞与情報
        /// （処理１）テキストファイル内容チェック
        /// </summary>
        private void CheckKyuyo()
        {
            // Checks salary or bonus rows file by file. It looks for repeats inside one file,
            // checks that the person exists in KSYAIN1, and checks the numeric limits of the
            // KMESAI cells.
            using (DialogProgress1 _dialog = new DialogProgress1())
            {
                _dialog.Text = "テキストファイルの検査中";
                _dialog.SetFileName(string.Empty);
                _dialog.SetCopySize(string.Empty);

                // 中止ボタン非表示
                _dialog.SetCancelButtonVisible(false);

                _dialog.Worker = new ParameterizedThreadStart((s) =>
                {
                    try
                    {
                        // メンバーフォーム
                        _formMDI = new Table_KSYAIN();
                        _formMDI.RowList.Clear();
                        _formMDI.RowSetting(_formMDI.Controls);

                        // The KMESAI form supplies the C13xx cells. SetTextDataToDataRow reuses
                        // these same cells for every column group, whether the data goes to C13xx,
                        // C26xx or another group.
                        _formMDI2 = new Table_KMESAI();
                        _formMDI2.RowList.Clear();
                        _formMDI2.RowSetting(_formMDI2.Controls);

                        //解析結果部分
                        MappingItems mappingItems = ImportManager.ImportPatern.MappingData;
                        MappingItem mapItem;
                        DataTable table = new DataTable();

                        Cell _cell = new Cell();
                        string input = string.Empty;
                        string input1 = string.Empty;
                        int startRow = 0;

                        string key = string.Empty;
                        string key1 = string.Empty;
                        string key2 = string.Empty;
                        string file = string.Empty;
                        Dictionary<string, object> keyDicCSV = new Dictionary<string, object>();
                        Dictionary<string, object> keyDicDB = new Dictionary<string, object>();

                        // One pass per file. FilesIndex, ImportDataSet.Tables and FileNames are
                        // read at the same position, so the three must stay in step.
                        for (int iCols = 0; iCols < ImportManager.FilesIndex.Count; iCols++)
                        {
                            int FilesIndex = ImportManager.FilesIndex[iCols];

                            table = ImportManager.ImportDataSet.Tables[iCols];
                            file = Path.GetFileName(ImportManager.FileNames[iCols]);

                            // 2以上のファイルを読み込んだ場合でもファイル毎に進捗を計算する
                            startRow = 100 * (iCols + 1) / ImportManager.FilesIndex.Count;
                            // The duplicate sets are renewed for each file, so the same person
                            // appearing in two files is not reported; only repeats inside one file
                            // are.
                            keyDicCSV = new Dictionary<string, object>();
                            keyDicDB = new Dictionary<string, object>();

                            for (int iRow = 0; iRow < table.Rows.Count; iRow++)
                            {

                                if (iRow != 0)
                                {
                                    // Progress for a file scales up to startRow, which is 100 *
                                    // (file position + 1) / file count. With two files the first
                                    // tops out at 50 and the second at 100, and each starts again
                                    // from 0. Row 100 of 200 in the second file shows 100 / 200 *
                                    // 100 = 50.
                                    _dialog.SetPosition((int)((Decimal)iRow / table.Rows.Count * startRow));
                                }
                                if (iRow < ImportManager.ImportPatern.StartRowIndex)
                                {
                                    continue;
                                }
                                if (ImportManager.ImportPatern.IsGokeiRow && iRow == table.Rows.Count - 1)
                                {
                                    // 合計行を取り込まない場合は最終行を飛ばす
                                    continue;
                                }

                                // The number key is trimmed, commas are removed, and a blank
                                // becomes "0". In number mode, "_" and the raw Key2 text follow;
                                // otherwise the key is the Key1 text alone.
                                key1 = table.Rows[iRow][ImportManager.Key1Index].ToString().Trim().Replace(",", "");

                                if (ImportManager.SamePersonJudge == TextImportManager.SamePersonJudgeType.社員番号)
                                {
                                    if (key1 == string.Empty)
                                    {
                                        key1 = "0";
                                    }
                                    key2 = table.Rows[iRow][ImportManager.Key2Index].ToString();
                                    key = key1 + "_" + key2;
                                }
                                else
                                {
                                    key = key1;
                                }

                                // Same duplicate scheme as CheckSyain. Both message forms use
                                // 複数の給与データ, with or without the second key.
                                if (keyDicCSV.ContainsKey(key))
                                {
                                    if (!keyDicDB.ContainsKey(key))
                                    {
                                        if (ImportManager.SamePersonJudge == TextImportManager.SamePersonJudgeType.社員番号)
                                        {
                                            errMsgCritical.AddErrorMessage((int)ErrID_Critical.複数の給与データ
                                                        , file
                                                        , new string[][]
                                                            { new string[]{
                                                                    table.Rows[iRow][ImportManager.Key1Index].ToString().Trim(),
                                                                    table.Rows[iRow][ImportManager.Key2Index].ToString()}
                                                                },
                                                        true);
                                        }
                                        else
                                        {
                                            errMsgCritical.AddErrorMessage((int)ErrID_Critical.複数の給与データ
                                                        , file
                                                        , new string[][]
                                                            { new string[]{
                                                                    table.Rows[iRow][ImportManager.Key1Index].ToString().Trim()}
                                                                },
                                                        true);
                                        }
                                        keyDicDB.Add(key, null);
                                    }
                                }
                                else
                                {
                                    keyDicCSV.Add(key, null);
                                }

                                // 	KSYAIN1に同一個人が存在しなければエラー
                                if (ImportManager.SamePersonJudge == TextImportManager.SamePersonJudgeType.社員番号)
                                {
                                    // KCS is the text before "_" and KJG the text after it, that
                                    // is, the raw Key2 text.
                                    string KCS = key.Substring(0, key.IndexOf('_'));
                                    string KJG = key.Substring(key.IndexOf('_') + 1);

                                    int iC = 0;
                                    // KCS goes into the filter unquoted. Text that is not a number
                                    // makes Select throw, the catch leaves iC at 0, and the row is
                                    // reported as unregistered.
                                    try
                                    {
                                        // C11,C14複合主キーの確認
                                        foreach (DataRow row in D.T.Tables["KSYAIN1"].Select("C11=" + KCS))
                                        {
                                            if (row["C14"].ToString().Replace(" ", "").Replace("　", "") == KJG.Replace(" ", "").Replace("　", ""))
                                            {
                                                iC += 1;
                                                break;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        iC = 0;
                                    }
                                    if (iC == 0)
                                    {
                                        errMsgCritical.AddErrorMessage((int)ErrID_Critical.社員の未登録
                                            , file
                                            , new string[][]
                                            { new string[]
                                            {
                                            KCS,
                                            KJG
                                            }
                                            }
                                            , true);
                                    }
                                }
                                else
                                {
                                    // Name-only mode: any KSYAIN1 row whose C14 equals the key
                                    // after spaces are removed counts. An exception during the
                                    // scan is ignored, and the row is then reported as
                                    // unregistered.
                                    bool diffFlag = false;

                                    try
                                    {
                                        foreach (DataRow row in D.T.Tables["KSYAIN1"].Select("", "VIEWIDX"))
                                        {
                                            // 同氏名
                                            if (((DB.KSYAIN1Row)row).C14.ToString().Replace(" ", "").Replace("　", "") == key.Replace(" ", "").Replace("　", ""))
                                            {
                                                diffFlag = true;
                                                break;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    if (!diffFlag)
                                    {
                                        errMsgCritical.AddErrorMessage((int)ErrID_Critical.社員の未登録2
                                                    , file
                                                    , new string[][]
                                                        { new string[]{
                                                                key}
                                                            },
                                                    true);
                                    }
                                }

                                for (int iCol = 0; iCol < mappingItems.Items.Count; iCol++)
                                {
                                    mapItem = (MappingItem)mappingItems.Items[iCol];

                                    input = table.Rows[iRow][mapItem.ColumnIndex].ToString();
                                    input1 = ImportManager.GetItemMei(mapItem.Index.ToString());
                                    // Column checks run only while no critical error exists, which
                                    // also covers the unregistered or duplicate errors just
                                    // recorded for this row.
                                    if (!errMsgCritical.ErrorExists())
                                    {
                                        switch (mapItem.Index)
                                        {
                                            case 2:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1301"));
                                                break;
                                            case 3:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1302"));
                                                break;
                                            case 5:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1304"));
                                                break;
                                            case 6:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1319"));
                                                break;
                                            case 7:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1305"));
                                                break;
                                            case 8:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1306"));
                                                break;
                                            case 9:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1307"));
                                                break;
                                            case 12:
                                                // Index 12 applies only to bonus data: a number with
                                                // at most 2 integer digits and 3 decimals, such as
                                                // 12.345. For salary nothing is checked here, and
                                                // Load stores 0.
                                                if (ImportManager.ImportType == TextImportManager.InputType.賞与データ)
                                                {
                                                    _cell = new Cell();
                                                    _cell.ValueType = ValueType.NUM;
                                                    _cell.MaxInt = 2;
                                                    _cell.MaxDec = 3;
                                                    checkInputVal(input, input1, file, iRow, errMsgAlert, false, _cell);
                                                }
                                                break;
                                            case 13:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1311"));
                                                break;
                                            case 14:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1312"));
                                                break;
                                            case 15:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1313"));
                                                break;
                                            case 18:
                                                checkInputVal(input, input1, file, iRow, errMsgAlert, false, _formMDI2.GetCell("KMESAI_D_1_C1316"));
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        _dialog.SetPosition(100);
                        _dialog.DialogResult = DialogResult.OK;
                    }
                    catch (Exception exc)
                    {
                        LambdaException le = new LambdaException(String.Empty, exc);
                        D.MessageManKobetu.IsDetailMessageDisp = true;
                        _dialog.MessageShow(D.MessageManKobetu, "HOTEI032"
                                        , new string[] { exc.Message, le.GetExceptionDetailString() });
                        D.MessageManKobetu.IsDetailMessageDisp = false;
                        _dialog.DialogResult = DialogResult.Cancel;
                    }
                });
                _dialog.ShowDialog();
            }
        }

        /// <summary>
        /// ◆受給者情報・不動産賃借人情報インポートチェック（１ページ分入力）
        /// （処理１）テキストファイル内容チェック
        /// </summary>
        private void Checkjukyu()
        {
            // Checks recipient or real-estate rows against the KJUKYU or KFUDOU form cells, chosen
            // by InputType.
            using (DialogProgress1 _dialog = new DialogProgress1())
            {
                _dialog.Text = "テキストファイルの検査中";
                _dialog.SetFileName(string.Empty);
                _dialog.SetCopySize(string.Empty);

                // 中止ボタン非表示
                _dialog.SetCancelButtonVisible(false);

                _dialog.Worker = new ParameterizedThreadStart((s) =>
                {
                    try
                    {
                        // メンバーフォーム
                        if (InputType == TextImportManager.InputType.受給者情報)
                        {
                            _formMDI = new Table_KJUKYU();
                        }
                        else
                        {
                            _formMDI = new Table_KFUDOU();
                        }
                        _formMDI.RowList.Clear();
                        _formMDI.RowSetting(_formMDI.Controls);

                        //解析結果部分
                        MappingItems mappingItems = ImportManager.ImportPatern.MappingData;
                        MappingItem mapItem;

                        Cell _cell = new Cell();
                        string input = string.Empty;
                        string input1 = string.Empty;
                        string key = string.Empty;		// 行データをチェックするため
                        // jk1 and jk2 record that address halves 5 and 6 are mapped. jk11 and jk12
                        // hold their texts with trailing spaces removed, for the combined check
                        // after the column loop.
                        bool jk1 = false;
                        bool jk2 = false;

                        string jk11 = string.Empty;
                        string jk12 = string.Empty;
                        var keyDicCSV = new Dictionary<string, object>();
                        var keyDicDB = new Dictionary<string, object>();

                        for (int iRow = 0; iRow < importTable.Rows.Count; iRow++)
                        {
                            if (iRow != 0)
                            {
                                _dialog.SetPosition(iRow * 100 / importTable.Rows.Count);
                            }
                            if (iRow < ImportManager.ImportPatern.StartRowIndex)
                            {
                                continue;
                            }
                            if (ImportManager.ImportPatern.IsGokeiRow && iRow == importTable.Rows.Count - 1)
                            {
                                // 合計行を取り込まない場合は最終行を飛ばす
                                continue;
                            }

                            // Key1 text, untrimmed. A repeat within the file is a critical error,
                            // reported once per key.
                            key = importTable.Rows[iRow][ImportManager.Key1Index].ToString();
                            if (keyDicCSV.ContainsKey(key))
                            {
                                if (!keyDicDB.ContainsKey(key))
                                {

                                    errMsgCritical.AddErrorMessage((int)ErrID_Critical.受給者データの重複
                                                , ImportManager.FileName
                                                , new string[][]
                                                    { new string[]{
                                                            importTable.Rows[iRow][ImportManager.Key1Index].ToString()}
                                                        },
                                                true);
                                    keyDicDB.Add(key, null);
                                }
                            }
                            else
                            {
                                keyDicCSV.Add(key, null);
                            }

                            for (int iCol = 0; iCol < mappingItems.Items.Count; iCol++)
                            {
                                mapItem = (MappingItem)mappingItems.Items[iCol];

                                input = importTable.Rows[iRow][mapItem.ColumnIndex].ToString();
                                input1 = ImportManager.GetItemMei(mapItem.Index.ToString());
                                // Index 8 is checked before the alert pass with the critical flag:
                                // against C15 for recipients and C16 for real-estate. This is the
                                // value GetDBRows later uses to find an existing row.
                                if (mapItem.Index.ToString() == "8")
                                {
                                    if (InputType == TextImportManager.InputType.受給者情報)
                                    {
                                        checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgCritical, true, _formMDI.GetCell("KJUKYU_D_1_C15"));
                                    }
                                    else
                                    {
                                        checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgCritical, true, _formMDI.GetCell("KFUDOU_D_1_C16"));
                                    }
                                }

                                if (!errMsgCritical.ErrorExists())
                                {
                                    switch (mapItem.Index.ToString())
                                    {
                                        // Indexes 5 and 6 are only collected here and checked
                                        // together after the loop.
                                        case "5":
                                            jk1 = true;
                                            jk11 = input.TrimEnd();
                                            break;
                                        case "6":
                                            jk2 = true;
                                            jk12 = input.TrimEnd();
                                            break;
                                        case "4":
                                            // Index 4 joins its lines with spaces and allows 80
                                            // units, the same joining Load uses for C14.
                                            input = input.Replace(Environment.NewLine, "\n");
                                            string[] casyu = input.Split('\n');
                                            string muljp = "";
                                            foreach (var value in casyu)
                                            {
                                                muljp = muljp == "" ? value : muljp + " " + value;
                                            }
                                            _cell = new Cell();
                                            _cell.ValueType = ValueType.STRING;
                                            _cell.MaxInt = 80;

                                            checkInputVal(muljp, input1, ImportManager.FileName, iRow, errMsgAlert, false, _cell);
                                            break;
                                        case "0":
                                            if (InputType == TextImportManager.InputType.受給者情報)
                                            {
                                                checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KJUKYU_D_1_C11"));
                                            }
                                            else
                                            {
                                                checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KFUDOU_D_1_C11"));
                                            }
                                            break;
                                        case "1":
                                            // Indexes 1, 2 and 3 follow CheckSyain's postal rules
                                            // for indexes 11, 12 and 13.
                                            if (CheckYubin(input, string.Empty))
                                            {
                                                break;

                                            }
                                            else
                                            {
                                                errMsgAlert.AddErrorMessage((int)ErrID_Alert.文字数_桁数_の超過
                                                    , ImportManager.FileName
                                                    , new string[][] { new string[] { input1, iRow.ToString(), "3" } }
                                                    , false);
                                            }
                                            break;
                                        case "2":
                                            if (CheckYubin(string.Empty, input))
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                errMsgAlert.AddErrorMessage((int)ErrID_Alert.文字数_桁数_の超過
                                                    , ImportManager.FileName
                                                    , new string[][] { new string[] { input1, iRow.ToString(), "4" } }
                                                    , false);

                                            }
                                            break;
                                        case "3":
                                            if (CheckYubin(input, string.Empty))
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                if (ImportManager.ImportPatern.Yubin == 1)
                                                {
                                                    errMsgAlert.AddErrorMessage((int)ErrID_Alert.不正な郵便番号の形式
                                                        , ImportManager.FileName
                                                        , new string[][] { new string[] { input1, iRow.ToString() } }
                                                        , false);
                                                }
                                                else
                                                {
                                                    errMsgAlert.AddErrorMessage((int)ErrID_Alert.文字数_桁数_の超過
                                                        , ImportManager.FileName
                                                        , new string[][]
                                                            { new string[]{
                                                                input1,
                                                                    iRow.ToString(),
                                                                    (ImportManager.ImportPatern.Yubin == 0 ? "7" : "8")
                                                                    }
                                                            },
                                                        false);
                                                }
                                                break;
                                            }
                                        case "7":
                                            if (InputType == TextImportManager.InputType.受給者情報)
                                            {
                                                checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KJUKYU_D_1_C20"));
                                            }
                                            else
                                            {
                                                checkInputVal(input, input1, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("KFUDOU_D_1_C15"));
                                            }
                                            break;
                                    }
                                }
                            }
                            // The two halves are joined without a separator and checked against 80
                            // units. The label "住所" replaces the item name in the message, and the
                            // critical id is used inside the alert builder.
                            if (jk1 | jk2)
                            {
                                _cell = new Cell();
                                _cell.ValueType = ValueType.STRING;
                                _cell.MaxInt = 80;

                                checkInputVal(jk11 != string.Empty ? jk11 + jk12 : jk11 + jk12, "住所", ImportManager.FileName, iRow, errMsgAlert, true, _cell);
                            }
                        }
                        _dialog.SetPosition(100);
                        _dialog.DialogResult = DialogResult.OK;
                    }
                    catch (Exception exc)
                    {
                        LambdaException le = new LambdaException(String.Empty, exc);
                        D.MessageManKobetu.IsDetailMessageDisp = true;
                        _dialog.MessageShow(D.MessageManKobetu, "HOTEI032"
                                        , new string[] { exc.Message, le.GetExceptionDetailString() });
                        D.MessageManKobetu.IsDetailMessageDisp = false;
                        _dialog.DialogResult = DialogResult.Cancel;
                    }
                });
                _dialog.ShowDialog();
            }
        }

        /// <summary>
        /// ◆支払毎納税情報インポートチェック（１ページ分入力）
        /// （処理１）テキストファイル内容チェック
        /// </summary>
        private void CheckGotran()
        {
            // Checks per-payment rows. The month-day, recipient existence and unpaid flag are
            // critical. The category and the document code are looked up in lists, and the
            // remaining columns are limit-checked.
            using (DialogProgress1 _dialog = new DialogProgress1())
            {
                _dialog.Text = "テキストファイルの検査中";
                _dialog.SetFileName(string.Empty);
                _dialog.SetCopySize(string.Empty);

                // 中止ボタン非表示
                _dialog.SetCancelButtonVisible(false);

                _dialog.Worker = new ParameterizedThreadStart((s) =>
                {
                    try
                    {
                        // メンバーフォーム
                        _formMDI = new Table_GOTRAN_0();
                        _formMDI.RowList.Clear();
                        _formMDI.RowSetting(_formMDI.Controls);

                        //解析結果部分
                        MappingItems mappingItems = ImportManager.ImportPatern.MappingData;
                        MappingItem mapItem;

                        String input = string.Empty;
                        String itemMei = "";
                        String KK = "";
                        bool KJ3Check = false;

                        // KJ3Check is true when mapping index 2 is present at all. Without it,
                        // index 4 is never checked.
                        foreach (MappingItem mi in ImportManager.ImportPatern.MappingData.Items)
                        {
                            if (mi.Index == 2)
                            {
                                KJ3Check = true;
                                break;
                            }
                        }

                        for (int iRow = 0; iRow < importTable.Rows.Count; iRow++)
                        {
                            if (iRow != 0)
                            {
                                _dialog.SetPosition(iRow * 100 / importTable.Rows.Count);
                            }
                            if (iRow < ImportManager.ImportPatern.StartRowIndex)
                            {
                                continue;
                            }
                            if (ImportManager.ImportPatern.IsGokeiRow && iRow == importTable.Rows.Count - 1)
                            {
                                // 合計行を取り込まない場合は最終行を飛ばす
                                continue;
                            }
                            // KK carries this row's accepted category from index 2 to index 4, so
                            // it is cleared for each row. Index 2 must come before index 4 in the
                            // mapping order; otherwise KK is still empty when index 4 arrives, and
                            // that check is skipped.
                            KK = "";
                            for (int iCol = 0; iCol < mappingItems.Items.Count; iCol++)
                            {
                                mapItem = (MappingItem)mappingItems.Items[iCol];

                                input = importTable.Rows[iRow][mapItem.ColumnIndex].ToString();
                                itemMei = ImportManager.GetItemMei(mapItem.Index.ToString());
                                switch (mapItem.Index)
                                {
                                    case 0:
                                        // Index 0 uses CheckDate2, with the error id chosen by the
                                        // pattern's Date2 setting.
                                        if (!CheckDate2(input))
                                        {
                                            errMsgCritical.AddErrorMessage(GetDate2ErrID()
                                                , ImportManager.FileName
                                                , new string[][] { new string[] { itemMei, iRow.ToString() } }, true);
                                        }
                                        break;
                                    case 1:
                                        bool checkFlag = false;
                                        // Only KJUKYU1 rows with a non-empty C15 are scanned, in
                                        // VIEWIDX order, and the match ignores half- and
                                        // full-width spaces.
                                        foreach (DataRow r in D.T.Tables["KJUKYU1"].Select("C15 <> ''", "VIEWIDX"))
                                        {
                                            if (((DB.KJUKYU1Row)r).C15.Replace(" ", "").Replace("　", "") == input.Replace(" ", "").Replace("　", ""))
                                            {
                                                checkFlag = true;
                                                break;
                                            }
                                        }
                                        if (!checkFlag)
                                        {
                                            errMsgCritical.AddErrorMessage((int)ErrID_Critical.受給者の未登録
                                                , ImportManager.FileName
                                                , new string[][] { new string[] { itemMei, input } }, true);
                                        }
                                        break;
                                    case 9 ://未払区分
                                        // Empty is allowed. Any other text must be exactly 当年未払 or
                                        // 前年未払; Load stores the text as read in C311.
                                        if (!string.IsNullOrEmpty(input))
                                        {
                                            if (input != "当年未払" && input != "前年未払")
                                            {
                                                errMsgCritical.AddErrorMessage
                                                    ((int)ErrID_Critical.未払区分の読込不可
                                                        , ImportManager.FileName
                                                        , new string[][] { new string[] { itemMei, iRow.ToString() } }
                                                        , true);
                                            }
                                        }
                                        break;
                                }


                                // Alert pass, skipped once a critical error exists anywhere in the
                                // run.
                                if (!errMsgCritical.ErrorExists())
                                {
                                    string[,] vals;
                                    var checkFlag = false;

                                    switch (mapItem.Index)
                                    {
                                        case 2:
                                            // A failed limit check leaves KK empty, which also
                                            // skips index 4 for this row.
                                            if (!checkInputVal(input, itemMei, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("GOTRAN_D_1_C304")))
                                            {
                                                break;
                                            }
                                            // 存在チェック
                                            vals = ListManager.GetList(D, "GOTRAN_D_1_C304", "");
                                            // The list is searched from position 2. Each entry's
                                            // first character is compared with the input made
                                            // full-width: "3" becomes "３" and matches an entry
                                            // starting with "３". Input longer than one character
                                            // becomes "" and never matches.
                                            for (var i = 2; i < vals.GetLength(0); i++)
                                            {
                                                if (!string.IsNullOrEmpty(vals[i, 0]))
                                                {
                                                    // 入力が最初の文字と比較
                                                    if (vals[i, 0].Substring(0, 1) == GetFullNumber(input))
                                                    {
                                                        checkFlag = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            // KK keeps the raw input. Index 4 turns it back into a
                                            // half-width digit for its list name.
                                            if (checkFlag)
                                            {
                                                KK = input;
                                            }
                                            else
                                            {
                                                errMsgAlert.AddErrorMessage((int)ErrID_Alert.区分の読込不可
                                                    , ImportManager.FileName
                                                    , new string[][] { new string[] { itemMei, iRow.ToString() } }
                                                    , false);
                                            }

                                            break;
                                        case 3:
                                            checkInputVal(input, itemMei, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("GOTRAN_D_1_C305"));
                                            break;
                                        case 4://納付書区分
                                            // Skipped when index 2 is not mapped, when this row
                                            // has no accepted category, or when the limit check
                                            // fails.
                                            if (!KJ3Check) break;
                                            if (string.IsNullOrEmpty(KK)) break;
                                            if (!checkInputVal(input, itemMei, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("GOTRAN_D_1_C306"))) break;

                                            // A single character is padded, so "5" becomes "05",
                                            // to compare with the first two characters of each
                                            // list entry.
                                            if (input.Length == 1)
                                            {
                                                input = "0" + input;
                                            }
                                            // The list name is built from the category digit: KK
                                            // "３" or "3" gives "CODE_3GO_LIST".
                                            vals = ListManager.GetList(D, "CODE_" + GetHalfNumber(KK) + "GO_LIST", "");
                                            for (int i = 2; i < vals.GetLength(0); i++)
                                            {
                                                if (!string.IsNullOrEmpty(vals[i, 0]))
                                                {
                                                    // 入力が最初の文字と比較
                                                    if (vals[i, 0].Substring(0, 2) == input)
                                                    {
                                                        checkFlag = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (!checkFlag)
                                            {
                                                // For category ２ no error is recorded when no code
                                                // matches.
                                                if (GetFullNumber(KK) != "２")
                                                {
                                                    errMsgAlert.AddErrorMessage((int)ErrID_Alert.納付書区分コードの読込不可
                                                        , ImportManager.FileName
                                                        , new string[][] { new string[] { itemMei, iRow.ToString() } }
                                                        , false);
                                                }
                                            }
                                            break;
                                        case 5:
                                            checkInputVal(input, itemMei, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("GOTRAN_D_1_C307"));
                                            break;
                                        case 6:
                                            checkInputVal(input, itemMei, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("GOTRAN_D_1_C308"));
                                            break;
                                        case 7:
                                            checkInputVal(input, itemMei, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("GOTRAN_D_1_C309"));
                                            break;
                                        case 8:
                                            checkInputVal(input, itemMei, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("GOTRAN_D_1_C310"));
                                            break;
                                        case 10:
                                            checkInputVal(input, itemMei, ImportManager.FileName, iRow, errMsgAlert, false, _formMDI.GetCell("GOTRAN_D_1_C313"));
                                            break;
                                    }
                                }
                            }
                        }
                        _dialog.SetPosition(100);
                        _dialog.DialogResult = DialogResult.OK;
                    }
                    catch (Exception exc)
                    {
                        LambdaException le = new LambdaException(String.Empty, exc);
                        D.MessageManKobetu.IsDetailMessageDisp = true;
                        _dialog.MessageShow(D.MessageManKobetu, "HOTEI032"
                                        , new string[] { exc.Message, le.GetExceptionDetailString() });
                        D.MessageManKobetu.IsDetailMessageDisp = false;
                        _dialog.DialogResult = DialogResult.Cancel;
                    }
                });
                _dialog.ShowDialog();
            }

        }
        #endregion
        #region 読込処理本体・共通処理



        /// <summary>
        /// ◆テキストファイルデータの読込処理本体
        /// データをデータベースの該当項目に読み込む
        /// </summary>
        private bool Load()
        {

            // False only when an exception escapes the worker loop or the dialog. Exceptions in
            // single rows are swallowed below and do not change it.
            bool isEnd = true;
            // Switched off for the whole load. The finally block sets it back to true whether or
            // not loading succeeds, and CreateNewDataRow switches it off again after the calls
            // that create rows.
            D.InvokeEvent = false;
            try
            {
                using (DialogProgress1 _dialog = new DialogProgress1())
                {
                    _dialog.Text = "テキストファイルを読込中";
                    _dialog.SetFileName(string.Empty);
                    _dialog.SetCopySize(string.Empty);

                    // 中止ボタン非表示
                    _dialog.SetCancelButtonVisible(false);

                    _dialog.Worker = new ParameterizedThreadStart((s) =>
                    {
                        try
                        {
                            // Salary and bonus: every file table is loaded, and each file's value
                            // from FilesIndex selects the column group written by
                            // SetTextDataToDataRow.
                            if (ImportManager.ImportType == TextImportManager.InputType.給与データ ||
                                    ImportManager.ImportType == TextImportManager.InputType.賞与データ)
                            {
                                DataTable table = new DataTable();
                                int filesIndex = 0;
                                int startRow = 0;

                                for (int iCols = 0; iCols < ImportManager.FilesIndex.Count; iCols++)
                                {
                                    filesIndex = ImportManager.FilesIndex[iCols];
                                    table = ImportManager.ImportDataSet.Tables[iCols];
                                    string FileName = Path.GetFileName(ImportManager.FileNames[iCols]);
                                    // Same progress scaling as CheckKyuyo, but capped at 90 so the
                                    // remaining part of the bar covers recalculation.
                                    startRow = 90 * (iCols + 1) / ImportManager.FilesIndex.Count;
                                    for (int iRow = 0; iRow < table.Rows.Count; iRow++)
                                    {
                                        if (iRow != 0)
                                        {
                                            _dialog.SetPosition((int)((Decimal)iRow / table.Rows.Count * startRow));
                                        }
                                        // These skip rules are the same as in the Check methods,
                                        // so exactly the checked rows are written.
                                        if (iRow < ImportManager.ImportPatern.StartRowIndex)
                                        {
                                            continue;
                                        }
                                        if (ImportManager.ImportPatern.IsGokeiRow && iRow == table.Rows.Count - 1)
                                        {
                                            // 合計行を取り込まない場合は最終行を飛ばす
                                            continue;
                                        }

                                        // A row that throws is skipped silently. An example is a
                                        // salary row whose person GetDBRows cannot find, which
                                        // leaves the employee row null.
                                        try
                                        {
                                            SetTextDataToDataRow(table.Rows[iRow], filesIndex);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // 以前から受給者情報ではKJUKYU1（親テーブル）とKHOUSYU1（子テーブル）に
                                // 空行が作られていたため増え方がおかしくなっていた。
                                // SetTextDataToDataRow前に親テーブルの空行を削除してしまい、
                                // 要求通りの増え方になるようにした

                                DeleteInitialEmptyRow();

                                // Progress here runs to 90 by share of rows: with 200 rows, row
                                // 100 shows 45.
                                for (int iRow = 0; iRow < importTable.Rows.Count; iRow++)
                                {
                                    if (iRow != 0)
                                    {
                                        _dialog.SetPosition(iRow * 90 / importTable.Rows.Count);
                                    }
                                    if (iRow < ImportManager.ImportPatern.StartRowIndex)
                                    {
                                        continue;
                                    }
                                    if (ImportManager.ImportPatern.IsGokeiRow &&
                                        iRow == importTable.Rows.Count - 1)
                                    {
                                        // 合計行を取り込まない場合は最終行を飛ばす
                                        continue;
                                    }

                                    // A failing row is ignored and the remaining rows still load.
                                    try
                                    {
                                        SetTextDataToDataRow(importTable.Rows[iRow]);
                                    }
                                    catch
                                    {
                                    }
                                }
                                // 支払毎納税情報の入力行が表示行数に達したら一行分増やしておく
                                if (ImportManager.ImportType == TextImportManager.InputType.支払毎入力)
                                {
                                    // Counts GOTRAN1 rows that Table_GOTRAN_0.IsGOTRANEmptyRow
                                    // does not treat as empty.
                                    int gotranRowCount = 0;
                                    foreach (DataRow r in D.T.Tables["GOTRAN1"].Select("", "VIEWIDX"))
                                    {
                                        if (!Table_GOTRAN_0.IsGOTRANEmptyRow(r, D, true))
                                        {
                                            gotranRowCount++;
                                        }
                                    }

                                    Table_GOTRAN_0 GOTRAN = new Table_GOTRAN_0(D);
                                    // When the count reaches DesignRowCount, CreateNewDataRow adds
                                    // one plain GOTRAN1 row with VIEWIDX one past the current
                                    // count.
                                    if (gotranRowCount >= GOTRAN.rowList1.DesignRowCount)
                                    {
                                        CreateNewDataRow("GOTRAN1");
                                    }
                                }
                            }
                            // Recalculation runs once, after all rows are written, rather than for
                            // each row. The label is set before it starts.
                            _dialog.SetPosition(90);
                            _dialog.SetFileName("再計算中");
                            CalculateMain.AllExecute(D, new EventArgs());

                            _dialog.DialogResult = DialogResult.OK;
                        }
                        catch (Exception exc)
                        {
                            LambdaException le = new LambdaException(String.Empty, exc);
                            D.MessageManKobetu.IsDetailMessageDisp = true;
                            _dialog.MessageShow(D.MessageManKobetu, "HOTEI032"
                                            , new string[] { exc.Message, le.GetExceptionDetailString() });
                            D.MessageManKobetu.IsDetailMessageDisp = false;
                            _dialog.DialogResult = DialogResult.Cancel;
                            // Only a failure inside the worker reaches here, and it marks the load
                            // as failed.
                            isEnd = false;
                        }
                    });
                    _dialog.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                // Covers exceptions from creating or showing the dialog itself.
                LambdaException le = new LambdaException(String.Empty, exc);
                D.MessageManKobetu.IsDetailMessageDisp = true;
                D.MessageManKobetu.MessageShow("HOTEI032"
                    , new string[] { exc.Message, le.GetExceptionDetailString() });
                isEnd = false;
            }
            finally
            {

                D.InvokeEvent = true;
            }
            return isEnd;
        }

        /// <summary>
        /// ◆テキストファイルの行データから変更対象行の情報を集計して返す
        /// </summary>
        private object GetDBRows(DataRow row_)
        {
            // Returns a holder with the target row or rows for one text row, found by the type's
            // key or newly created. The caller casts it back according to the same import type.
            TextImportManager.InputType importType = ImportManager.ImportType;
            string check1, check2, check3;

            check1 = check2 = check3 = string.Empty;
            string where = string.Empty;
            DataRow[] drs = null;
            switch (importType)
            {
                case TextImportManager.InputType.市町村情報:
                    {
                        KSITYO_DataRows ks = new KSITYO_DataRows();
                        // Municipality: a KSITYO1 row whose C11 equals the Key1 text, quoted with
                        // single quotes doubled. The first match in VIEWIDX order is used, or a
                        // new row is created.
                        check1 = row_[ImportManager.Key1Index].ToString();
                        where = "C11='" + check1.Replace("'", "''") + "'";
                        drs = D.T.Tables["KSITYO1"].Select(where, "VIEWIDX");

                        if (drs.Length != 0)
                        {
                            // データベースを探して見つけたら該当行
                            ks.KSITYO1Row = (DB.KSITYO1Row)drs[0];
                        }
                        else
                        {
                            // DataRowの表示番号から新規行を作成する
                            ks.KSITYO1Row = (DB.KSITYO1Row)CreateNewDataRow("KSITYO1");
                        }
                        return ks;
                    }
                case TextImportManager.InputType.社員情報:
                    {
                        KSYAIN_DataRows ks = new KSYAIN_DataRows();
                        // Employee keys are built as in CheckSyain: the number trimmed and without
                        // commas, with a blank taken as "0".
                        check1 = row_[ImportManager.Key1Index].ToString().Trim().Replace(",", "");
                        check2 = (ImportManager.Key2Index != -1 ? row_[ImportManager.Key2Index].ToString() : "");
                        check3 = (ImportManager.Key3Index != -1 ? row_[ImportManager.Key3Index].ToString() : "");

                        if (check1 == String.Empty)
                        {
                            check1 = "0";
                        }
                        // Number mode filters C11 numerically. Name mode leaves the filter empty
                        // so all rows are scanned, and moves the Key1 text into check2. Both modes
                        // then compare C14 with check2 plus check3.
                        if (ImportManager.SamePersonJudge == TextImportManager.SamePersonJudgeType.社員番号)
                        {
                            // 社員番号をキーにする
                            where = "C11=" + check1;
                        }
                        else
                        {
                            // 氏名をキーにする
                            check2 = check1;
                        }

                        // With the number key, text that is not numeric makes Select throw, and
                        // Load then skips the row.
                        drs = D.T.Tables["KSYAIN1"].Select(where, "VIEWIDX");

                        if (drs != null && drs.Length != 0)
                        {
                            // データベースを探して見つけたら該当行

                            var isChange = false;

                            foreach (DataRow r in drs)
                            {
                                if (r["C14"].ToString().Replace(" ", "").Replace("　", "") == (check2 + check3).Replace(" ", "").Replace("　", ""))
                                {
                                    ks.KSYAIN1Row = (DB.KSYAIN1Row)r;
                                    isChange = true;
                                    break;
                                }
                            }

                            // A number whose rows all carry a different name creates a new
                            // employee row rather than changing an existing one.
                            if (!isChange)
                            {
                                // DataRowの表示番号から新規行を作成する
                                ks.KSYAIN1Row = (DB.KSYAIN1Row)CreateNewDataRow("KSYAIN1");
                            }
                        }
                        else
                        {
                            // DataRowの表示番号から新規行を作成する
                            ks.KSYAIN1Row = (DB.KSYAIN1Row)CreateNewDataRow("KSYAIN1");
                        }

                        where = "VIEWIDX=" + ks.KSYAIN1Row.C1;
                        // The KOBETU2 row with VIEWIDX equal to the employee's C1. When none
                        // exists, KOBETU2Row stays null.
                        drs = D.T.Tables["KOBETU2"].Select(where, "VIEWIDX");
                        if (drs.Length != 0)
                        {
                            // DBを探して見つけたら該当行
                            ks.KOBETU2Row = (DB.KOBETU2Row)drs[0];
                        }
                        return ks;
                    }
                case TextImportManager.InputType.給与データ:
                case TextImportManager.InputType.賞与データ:
                    {
                        KMESAI_DataRows ks = new KMESAI_DataRows();
                        // Salary and bonus use the same keys but never create an employee row.
                        // With no match, KSYAIN1Row stays null, the VIEWIDX lookup below throws,
                        // and Load skips the row.
                        check1 = row_[ImportManager.Key1Index].ToString().Trim().Replace(",", "");
                        check2 = (ImportManager.Key2Index != -1 ? row_[ImportManager.Key2Index].ToString() : "");
                        if (check1 == String.Empty)
                        {
                            check1 = "0";
                        }
                        if (ImportManager.SamePersonJudge == TextImportManager.SamePersonJudgeType.社員番号)
                        {
                            // 社員番号をキーにする
                            where = "C11=" + check1;

                        }
                        else
                        {
                            // 氏名をキーにする
                            check2 = check1;
                        }

                        drs = D.T.Tables["KSYAIN1"].Select(where, "VIEWIDX");

                        if (drs.Length != 0)
                        {
                            foreach (DataRow r in drs)
                            {
                                if (r["C14"].ToString().Replace(" ", "").Replace("　", "") == check2.Replace(" ", "").Replace("　", ""))
                                {
                                    ks.KSYAIN1Row = (DB.KSYAIN1Row)r;
                                    break;
                                }
                            }
                        }
                        where = "VIEWIDX=" + ks.KSYAIN1Row.C1;
                        // The KMESAI1 row tied to the employee by VIEWIDX = C1. It stays null when
                        // missing.
                        drs = D.T.Tables["KMESAI1"].Select(where, "VIEWIDX");
                        if (drs.Length != 0)
                        {
                            // DBを探して見つけたら該当行
                            ks.KMESAI1Row = (DB.KMESAI1Row)drs[0];
                        }

                        return ks;
                    }
                case TextImportManager.InputType.受給者情報:
                    {
                        KJUKYU_DataRows kj = new KJUKYU_DataRows();
                        // Recipient: the C15 of every KJUKYU1 row is compared with the Key1 text
                        // after removing spaces. No match creates a row.
                        check1 = row_[ImportManager.Key1Index].ToString();

                        drs = D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");
                        if (drs.Length != 0)
                        {
                            bool isChange = false;
                            foreach (DataRow r in drs)
                            {
                                if (r["C15"].ToString().Replace(" ", "").Replace("　", "") == check1.Replace(" ", "").Replace("　", ""))
                                {
                                    kj.KJUKYU1Row = (DB.KJUKYU1Row)r;
                                    isChange = true;
                                    break;
                                }
                            }

                            if (!isChange)
                            {
                                // DataRowの表示番号から新規行を作成する
                                kj.KJUKYU1Row = (DB.KJUKYU1Row)CreateNewDataRow("KJUKYU1"); ;
                            }
                        }
                        else
                        {
                            // DataRowの表示番号から新規行を作成する
                            kj.KJUKYU1Row = (DB.KJUKYU1Row)CreateNewDataRow("KJUKYU1"); ;
                        }

                        return kj;
                    }
                case TextImportManager.InputType.不動産情報:
                    {
                        KFUDOU_DataRows fu = new KFUDOU_DataRows();
                        // Real-estate uses C16 of KFUDOU1 in the same way.
                        check1 = row_[ImportManager.Key1Index].ToString();

                        drs = D.T.Tables["KFUDOU1"].Select("", "VIEWIDX");
                        if (drs.Length != 0)
                        {
                            bool isChange = false;
                            foreach (DataRow r in drs)
                            {
                                if (r["C16"].ToString().Replace(" ", "").Replace("　", "") == check1.Replace(" ", "").Replace("　", ""))
                                {
                                    fu.KFUDOU1Row = (DB.KFUDOU1Row)r;
                                    isChange = true;
                                    break;
                                }
                            }

                            if (!isChange)
                            {
                                fu.KFUDOU1Row = (DB.KFUDOU1Row)CreateNewDataRow("KFUDOU1"); ;
                            }
                        }
                        else
                        {
                            fu.KFUDOU1Row = (DB.KFUDOU1Row)CreateNewDataRow("KFUDOU1"); ;
                        }

                        return fu;
                    }
                case TextImportManager.InputType.支払毎入力:
                    GOTRAN_DataRows gr = new GOTRAN_DataRows();

                    // IsDeleteRecord clears GOTRAN1 once. Resetting the flag stops later rows and
                    // files from clearing what has already been imported.
                    if (ImportManager.IsDeleteRecord == true)
                    {
                        D.T.Tables["GOTRAN1"].Clear();
                        // 複数ファイル処理になった時に削除を一回に押さえる為にフラグを落としておく
                        ImportManager.IsDeleteRecord = false;
                    }

                    drs = D.T.Tables["GOTRAN1"].Select("", "VIEWIDX");
                    // An empty table is redrawn through Table_GOTRAN_0, and a row with VIEWIDX 1
                    // is then expected. If there is none, drs[0] throws and Load skips the row.
                    if (drs.Length == 0)
                    {
                        Table_GOTRAN_0 GOTRAN = new Table_GOTRAN_0(D);

                        GOTRAN.DBReDraw();
                        drs = D.T.Tables["GOTRAN1"].Select("VIEWIDX = 1");
                        gr.GOTRAN1Row = (DB.GOTRAN1Row)drs[0];
                    }
                    else
                    {

                        bool isChange = false;
                        // Otherwise the first row in VIEWIDX order that IsGOTRANEmptyRow reports
                        // as empty is reused. If none is empty, a new row is added.
                        foreach (DataRow r in drs)
                        {
                            if (Table_GOTRAN_0.IsGOTRANEmptyRow(r, D, true))
                            {
                                gr.GOTRAN1Row = (DB.GOTRAN1Row)r;
                                isChange = true;
                                break;
                            }
                        }

                        if (!isChange)
                        {
                            gr.GOTRAN1Row = (DB.GOTRAN1Row)CreateNewDataRow("GOTRAN1");
                        }
                    }

                    return gr;
                default:
                    // Unknown types get null, and SetTextDataToDataRow then writes nothing for
                    // them, since it has no case for them either.
                    return null;
            }
        }


        /// <summary>
        /// ◆テキストファイルの行データをデータベース行に代入
        /// </summary>
        private void SetTextDataToDataRow(DataRow row_)
        {
            // Position 0 selects the first column group for salary and bonus. The other types
            // ignore it.
            SetTextDataToDataRow(row_, 0);
        }

        /// <summary>
        /// Writes one text row into the rows GetDBRows returned, per import type, converting each
        /// value with InputCheck against a form cell or a scratch Cell. Every target row is edited
        /// between BeginEdit and EndEdit.
        /// </summary>
        private void SetTextDataToDataRow(DataRow row_, int index_)
        {
            try
            {
                Object DBrow = GetDBRows(row_);

                // 入力制御の仕組みを使いオーバーしている桁数を切り捨てする
                String inputText;
                Cell _cell = null;

                // マッピング情報群から処理対象の種別（設定情報番号と列番号）を取り出し
                MappingItems mappingItems = ImportManager.ImportPatern.MappingData;
                MappingItem mapItem;
                String input = "";
                // i1 to i3 receive date parts from GetDate and GetDate2. i1 also serves as the
                // loop counter in the municipality-code lookup and as the column-group number for
                // salary.
                int i1 = 0;
                int i2 = 0;
                int i3 = 0;

                switch (ImportManager.ImportType)
                {
                    #region 市町村項目設定
                    case TextImportManager.InputType.市町村情報:
                        {
                            // Municipality: the TS_ flags record which of the line items 5, 6, 7
                            // and 8 were mapped, so GetMultilineStr_ForSetTextDataProc replaces
                            // only those lines of C14 and C15.
                            bool TS_01 = false;
                            bool TS_02 = false;
                            bool TS_07 = false;
                            bool TS_08 = false;
                            string TS1 = string.Empty;
                            string TS2 = string.Empty;
                            string TS7 = string.Empty;
                            string TS8 = string.Empty;

                            DB.KSITYO1Row ks = ((KSITYO_DataRows)DBrow).KSITYO1Row;
                            ks.BeginEdit();
                            for (int i = 0; i < mappingItems.Items.Count; i++)
                            {
                                mapItem = (MappingItem)mappingItems.Items[i];

                                input = row_[mapItem.ColumnIndex].ToString();
                                switch (mapItem.Index.ToString())
                                {
                                    case "0":
                                        ks.C11 = InputCheck(input, _formMDI.GetCell("KSITYO_D_1_C11"));
                                        break;
                                    case "1":
                                        ks.C74 = InputCheck(input, _formMDI.GetCell("KSITYO_D_1_C74"));
                                        break;
                                    case "2":
                                        ks.C12 = InputCheck(input, _formMDI.GetCell("KSITYO_D_1_C12"));
                                        break;
                                    case "3":
                                        ks.C13 = InputCheck(input, _formMDI.GetCell("KSITYO_D_1_C13"));
                                        break;
                                    // Combined postal code. Pattern 0 splits by width with
                                    // GetYubinStr, so "1234567" gives C12 "123" and C13 "4567".
                                    // Other patterns split on "-" when CheckYubin accepts the
                                    // text, and clear both parts when it does not.
                                    case "4":
                                        if (ImportManager.ImportPatern.Yubin.ToString() == "0")
                                        {
                                            ks.C12 = InputCheck(GetYubinStr(input, true), _formMDI.GetCell("KSITYO_D_1_C12"));
                                            ks.C13 = InputCheck(GetYubinStr(input, false), _formMDI.GetCell("KSITYO_D_1_C13"));
                                        }
                                        else
                                        {
                                            if (CheckYubin(input, string.Empty))
                                            {
                                                string[] okuriYubin = input.Split('-');
                                                ks.C12 = InputCheck(okuriYubin[0], _formMDI.GetCell("KSITYO_D_1_C12"));
                                                ks.C13 = okuriYubin.Length > 1 ? InputCheck(okuriYubin[1], _formMDI.GetCell("KSITYO_D_1_C13")) : "";
                                            }
                                            else
                                            {
                                                ks.C12 = string.Empty;
                                                ks.C13 = string.Empty;
                                            }
                                        }
                                        break;
                                    // Lines of 30 units each, merged into C14 after the loop.
                                    case "5":
                                        TS_01 = true;
                                        _cell = new Cell();
                                        _cell.ValueType = ValueType.STRING;
                                        _cell.MaxInt = 30;
                                        TS1 = InputCheck(input, _cell);
                                        break;
                                    case "6":
                                        TS_02 = true;
                                        _cell = new Cell();
                                        _cell.ValueType = ValueType.STRING;
                                        _cell.MaxInt = 30;
                                        TS2 = InputCheck(input, _cell);
                                        break;
                                    case "7":
                                        TS_07 = true;
                                        _cell = new Cell();
                                        _cell.ValueType = ValueType.STRING;
                                        _cell.MaxInt = 40;
                                        TS7 = InputCheck(input, _cell);
                                        break;
                                    case "8":
                                        TS_08 = true;
                                        _cell = new Cell();
                                        _cell.ValueType = ValueType.STRING;
                                        _cell.MaxInt = 40;
                                        TS8 = InputCheck(input, _cell);
                                        break;
                                    // The lines are joined with spaces into C15. Items 7 and 8 may
                                    // then replace C15's first or second line below.
                                    case "9":
                                        input = input.Replace(Environment.NewLine, "\n");
                                        string[] casyu = input.Split('\n');
                                        string muljp = "";
                                        foreach (var value in casyu)
                                        {
                                            muljp = muljp == "" ? value : muljp + " " + value;
                                        }
                                        ks.C15 = InputCheck(muljp, _formMDI.GetCell("KSITYO_D_1_C15"));
                                        break;
                                }
                            }
                            //２つ以上の時、かつ行をまたいでいる時
                            if (TS_01 | TS_02)
                            {
                                // Keeps old lines the file did not supply. With C14 "A\r\nB" and
                                // only item 6 mapped as "Y", C14 becomes "A\r\nY".
                                ks.C14 = GetMultilineStr_ForSetTextDataProc(TS_01, TS_02, TS1, TS2, ks.C14);
                            }
                            if (TS_07 | TS_08)
                            {
                                ks.C15 = GetMultilineStr_ForSetTextDataProc(TS_07, TS_08, TS7, TS8, ks.C15);
                            }
                            ks.EndEdit();

                            break;
                        }
                    #endregion

                    #region 社員項目設定
                    case TextImportManager.InputType.社員情報:
                        {
                            bool TS_Check1 = false;
                            bool TS_Check2 = false;

                            bool TS_Check3 = false;
                            bool TS_Check4 = false;

                            string TS_TEXT1 = string.Empty;
                            string TS_TEXT2 = string.Empty;

                            // The employee row and its KOBETU2 row are edited together. ko is null
                            // when GetDBRows found no KOBETU2 row; BeginEdit then throws, and Load
                            // treats the row as skipped.
                            DB.KSYAIN1Row ks = ((KSYAIN_DataRows)DBrow).KSYAIN1Row;
                            DB.KOBETU2Row ko = ((KSYAIN_DataRows)DBrow).KOBETU2Row;
                            // Lookup from KSITYO1 C11 to C1, built on first need and reused for
                            // the rest of this call.
                            NameValueCollection name = null;
                            ks.BeginEdit();
                            ko.BeginEdit();
                            //共有者チェック
                            bool kyosyu = false;
                            for (int i = 0; i < mappingItems.Items.Count; i++)
                            {
                                mapItem = (MappingItem)mappingItems.Items[i];
                                input = row_[mapItem.ColumnIndex].ToString();
                                switch (mapItem.Index.ToString())
                                {
                                    case "0":
                                        // For a non-StringNum cell InputCheck turns a blank number
                                        // into "0", so Convert.ToDecimal gets a readable value.
                                        ks.C11 = Convert.ToDecimal(InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C11")));
                                        break;
                                    case "1":
                                        {
                                            // An existing name is kept: index 1 writes C14 only
                                            // when C14 is empty. That includes a name already set
                                            // by indexes 2 or 3 earlier in this row.
                                            if (!(string.IsNullOrEmpty(ks.C14)))
                                            {
                                                continue;
                                            }
                                        }
                                        ks.C14 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C14"));
                                        break;
                                    case "2":
                                        {
                                            // Indexes 2 and 3 build the full name once per row
                                            // from both halves, overwriting C14. A column index of
                                            // 0 counts as not mapped.
                                            if (TS_Check1) continue;
                                            if (ImportManager.GetColumnIndex(2) != 0)
                                            {
                                                input = row_[ImportManager.GetColumnIndex(2)].ToString();
                                            }
                                            if (ImportManager.GetColumnIndex(3) != 0)
                                            {
                                                input += row_[ImportManager.GetColumnIndex(3)].ToString();
                                            }
                                            ks.C14 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C14"));
                                            TS_Check1 = true;
                                        }
                                        break;
                                    case "3":
                                        {
                                            if (TS_Check1) continue;
                                            if (ImportManager.GetColumnIndex(2) != 0)
                                            {
                                                input = row_[ImportManager.GetColumnIndex(2)].ToString();
                                            }
                                            if (ImportManager.GetColumnIndex(3) != 0)
                                            {
                                                input += row_[ImportManager.GetColumnIndex(3)].ToString();
                                            }
                                            ks.C14 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C14"));
                                            TS_Check1 = true;
                                        }
                                        break;

                                    case "4":
                                        ks.C13 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C13"));
                                        break;

                                    case "5":
                                        {
                                            // Kana halves 5 and 6 are combined into C13 in the
                                            // same way.
                                            if (TS_Check2) continue;
                                            if (ImportManager.GetColumnIndex(5) != 0)
                                            {
                                                input = row_[ImportManager.GetColumnIndex(5)].ToString();
                                            }
                                            if (ImportManager.GetColumnIndex(6) != 0)
                                            {
                                                input += row_[ImportManager.GetColumnIndex(6)].ToString();
                                            }
                                            ks.C13 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C13"));
                                            TS_Check2 = true;
                                        }
                                        break;
                                    case "6":
                                        {
                                            if (TS_Check2) continue;
                                            if (ImportManager.GetColumnIndex(5) != 0)
                                            {
                                                input = row_[ImportManager.GetColumnIndex(5)].ToString();
                                            }
                                            if (ImportManager.GetColumnIndex(6) != 0)
                                            {
                                                input += row_[ImportManager.GetColumnIndex(6)].ToString();
                                            }
                                            ks.C13 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C13"));
                                            TS_Check2 = true;
                                        }
                                        break;

                                    case "7":
                                        ks.C12 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C12"));

                                        // After C12 is set, the two-dimensional array obtained
                                        // through L for this row has its first entry set to the
                                        // same value and is assigned back.
                                        String[,] T = D["KSYAIN_D_1_C12"].L[ks];
                                        if (T != null && T.Length > 0)
                                        {
                                            T[0, 0] = ks.C12;
                                        }
                                        D["KSYAIN_D_1_C12"].L[ks] = T;
                                        break;
                                    case "8":
                                        ks.C15 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C15"));
                                        break;
                                    case "9":
                                        {
                                            // Only "0" or "1" is stored; anything else becomes 0.
                                            if (input == "0" || input == "1")
                                            {
                                                ks.C20 = Convert.ToByte(input);
                                            }
                                            else
                                            {
                                                ks.C20 = 0;
                                            }
                                            break;
                                        }
                                    case "10":
                                        {
                                            inputText = string.Empty;
                                            i1 = 0;
                                            i2 = 0;
                                            i3 = 0;
                                            string Sn = input.Trim();
                                            // A blank or "0" leaves C55 empty and C56, C53 and C54
                                            // at 0. Otherwise GetDate fills the era, year, month
                                            // and day, converting western years only when
                                            // ConvertWareki is 1.
                                            if (Sn != string.Empty && Sn != "0")
                                            {
                                                GetDate(input, out inputText, out i1, out i2, out i3, ImportManager.ImportPatern.ConvertWareki == 1);
                                            }
                                            ks.C55 = inputText;
                                            ks.C56 = i1;
                                            ks.C53 = i2;
                                            ks.C54 = i3;
                                            break;
                                        }
                                    case "11":
                                        ks.C16 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C16"));
                                        break;
                                    case "12":
                                        ks.C17 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C17"));
                                        break;
                                    case "13":
                                        // Same combined postal handling as for municipalities,
                                        // written to C16 and C17.
                                        if (ImportManager.ImportPatern.Yubin.ToString() == "0")
                                        {
                                            ks.C16 = InputCheck(GetYubinStr(input, true), _formMDI.GetCell("KSYAIN_D_1_C16"));
                                            ks.C17 = InputCheck(GetYubinStr(input, false), _formMDI.GetCell("KSYAIN_D_1_C17"));
                                        }
                                        else
                                        {
                                            if (CheckYubin(input, string.Empty))
                                            {
                                                string[] okuriYubin = input.Split('-');
                                                ks.C16 = InputCheck(okuriYubin[0], _formMDI.GetCell("KSYAIN_D_1_C16"));
                                                ks.C17 = okuriYubin.Length > 1 ? InputCheck(okuriYubin[1], _formMDI.GetCell("KSYAIN_D_1_C17")) : "";
                                            }
                                            else
                                            {
                                                ks.C16 = string.Empty;
                                                ks.C17 = string.Empty;
                                            }
                                        }
                                        break;
                                    case "14":
                                        // Lines of C18, 40 units each, merged after the loop.
                                        TS_Check3 = true;
                                        _cell = new Cell();
                                        _cell.ValueType = ValueType.STRING;
                                        _cell.MaxInt = 40;
                                        TS_TEXT1 = InputCheck(input, _cell);
                                        break;
                                    case "15":
                                        TS_Check4 = true;
                                        _cell = new Cell();
                                        _cell.ValueType = ValueType.STRING;
                                        _cell.MaxInt = 40;
                                        TS_TEXT2 = InputCheck(input, _cell);
                                        break;
                                    case "16":
                                        // Index 16 replaces C18 as a whole, with its lines joined
                                        // by spaces. Indexes 14 and 15 may then replace single
                                        // lines.
                                        input = input.Replace(Environment.NewLine, "\n");
                                        string[] casyu = input.Split('\n');
                                        string muljp = "";
                                        foreach (var value in casyu)
                                        {
                                            muljp = muljp == "" ? value : muljp + " " + value;
                                        }
                                        ks.C18 = InputCheck(muljp, _formMDI.GetCell("KSYAIN_D_1_C18"));
                                        break;
                                    case "17":
                                        ks.C19 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C19"));
                                        if (ks.C19 != string.Empty)
                                        {
                                            // A code found on no KSITYO1 row, or on more than one,
                                            // clears C19 and sets C2 to 0. With exactly one, C2
                                            // takes that row's C1.
                                            if (name == null)
                                            {
                                                name = new NameValueCollection();
                                                var ks1s = (DB.KSITYO1Row[])D.T.Tables["KSITYO1"].Select("", "VIEWIDX");
                                                for (i1 = 0; i1 < ks1s.Length; i1++)
                                                {
                                                    DB.KSITYO1Row ks1 = ks1s[i1];
                                                    name.Add(ks1.C11, ks1.C1.ToString());
                                                }
                                            }
                                            string[] names = name.GetValues(ks.C19);
                                            // Example: two KSITYO1 rows with the same C11 make
                                            // GetValues return two entries, so the code is
                                            // dropped.
                                            if (names == null || names.Length > 1)
                                            {
                                                ks.C2 = 0;
                                                ks.C19 = string.Empty;
                                            }
                                            else
                                            {
                                                ks.C2 = Convert.ToInt32(name.GetValues(ks.C19)[0]);
                                            }
                                        }
                                        else
                                        {
                                            ks.C2 = 0;
                                        }
                                        break;
                                    case "18":
                                        {
                                            if (input == "0" || input == "1")
                                            {
                                                ks.C23 = Convert.ToByte(input);
                                            }
                                            else
                                            {
                                                ks.C23 = 0;
                                            }
                                            break;
                                        }
                                    case "19":
                                        {
                                            // C39 and C40 are stored as read. The continue stops a
                                            // later empty value from clearing kyosyu.
                                            ks.C39 = input;
                                            if (kyosyu)
                                            {
                                                continue;
                                            }
                                            kyosyu = !(string.IsNullOrEmpty(input));
                                            break;
                                        }
                                    case "20":
                                        {
                                            ks.C40 = input;
                                            if (kyosyu)
                                            {
                                                continue;
                                            }
                                            kyosyu = !(string.IsNullOrEmpty(input));
                                            break;
                                        }
                                    case "21":
                                        {
                                            // Only 0 to 3 are stored in C401; anything else
                                            // becomes 0.
                                            if (input == "0" || input == "1" || input == "2" || input == "3")
                                            {
                                                ko.C401 = Convert.ToByte(input);
                                            }
                                            else
                                            {
                                                ko.C401 = 0;
                                            }
                                        }
                                        break;
                                    case "22":
                                        {
                                            // One input drives two flags: "0" gives C720 1 and
                                            // C721 0, "1" gives the reverse, and anything else
                                            // sets both to 0.
                                            switch (input)
                                            {
                                                case "0":
                                                    ko.C720 = 1;
                                                    ko.C721 = 0;
                                                    break;
                                                case "1":
                                                    ko.C720 = 0;
                                                    ko.C721 = 1;
                                                    break;
                                                default:
                                                    ko.C720 = 0;
                                                    ko.C721 = 0;
                                                    break;
                                            }
                                        }
                                        break;
                                    case "23":
                                        {
                                            ko.C407 = InputCheck(input, _formMDI2.GetCell("KOBETU_D_2_C407"));
                                        }
                                        break;
                                    case "24":
                                        ko.C408 = InputCheck(input, _formMDI2.GetCell("KOBETU_D_2_C408"));
                                        break;

                                    case "25":
                                        {
                                            // A value that fails CheckDateSub leaves these columns
                                            // as the row had them, because break skips the
                                            // assignments; CheckSyain already reported such values
                                            // as alerts. Era conversion is always on for these two
                                            // dates.
                                            if (!CheckDateSub(input, false)) break;
                                            inputText = string.Empty;
                                            i1 = 0;
                                            i2 = 0;
                                            i3 = 0;
                                            string Sn = input.Trim();
                                            if (Sn != string.Empty && Sn != "0")
                                            {
                                                GetDate(input, out inputText, out i1, out i2, out i3, true);
                                            }
                                            ks.C32 = inputText;
                                            ks.C25 = i1;
                                            ks.C26 = i2;
                                            ks.C27 = i3;
                                            break;
                                        }
                                    case "26":
                                        {
                                            if (!CheckDateSub(input, true)) break;
                                            inputText = string.Empty;
                                            i1 = 0;
                                            i2 = 0;
                                            i3 = 0;
                                            string Sn = input.Trim();
                                            if (Sn != string.Empty && Sn != "0")
                                            {
                                                GetDate(input, out inputText, out i1, out i2, out i3, true);
                                            }
                                            ks.C33 = inputText;
                                            ks.C28 = i1;
                                            ks.C29 = i2;
                                            ks.C30 = i3;
                                            break;
                                        }
                                    case "27":
                                        {
                                            // Written only when the setting is 0, as in
                                            // CheckSyain. Cells blanked there arrive here empty.
                                            if (D["KKIHON_T_1_1_21"].I != 0) continue;
                                            ks.C42 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C42"));
                                            break;
                                        }
                                    case "28":
                                        {
                                            if (D["KKIHON_T_1_1_21"].I == 0)
                                            {
                                                ks.C43 = InputCheck(input, _formMDI.GetCell("KSYAIN_D_1_C43"));
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            break;
                                        }
                                }
                            }
                            //２つ以上の時、かつ行をまたいでいる時
                            if (TS_Check3 | TS_Check4)
                            {
                                // Replaces only the lines of C18 supplied by indexes 14 and 15.
                                ks.C18 = GetMultilineStr_ForSetTextDataProc(TS_Check3, TS_Check4, TS_TEXT1, TS_TEXT2, ks.C18);
                            }
                            // kyosyu is set when index 19 or 20 holds text. It forces C23 to 1,
                            // overriding whatever index 18 stored.
                            if (kyosyu)
                            {
                                ks.C23 = 1;
                            }
                            ks.EndEdit();
                            ko.EndEdit();
                        }
                        break;
                    #endregion

                    #region 給与項目設定
                    case TextImportManager.InputType.給与データ:
                    case TextImportManager.InputType.賞与データ:
                        {
                            String str_demo;
                            // Column group: salary starts at 13 and bonus at 26, plus the file's
                            // FilesIndex value. Salary with value 0 writes C1301 and so on, and
                            // bonus with value 1 writes C2701.
                            if (ImportManager.ImportType == TextImportManager.InputType.給与データ)
                            {
                                i1 = 13 + index_;
                                str_demo = i1.ToString();
                            }
                            else
                            {
                                i1 = 26 + index_;
                                str_demo = i1.ToString();
                            }
                            // Every target column name is this prefix plus a two-digit suffix.
                            String row_name = "C" + str_demo;

                            DB.KMESAI1Row km = ((KMESAI_DataRows)DBrow).KMESAI1Row;
                            km.BeginEdit();

                            for (int i = 0; i < mappingItems.Items.Count; i++)
                            {
                                mapItem = (MappingItem)mappingItems.Items[i];

                                input = row_[mapItem.ColumnIndex].ToString();

                                switch (mapItem.Index)
                                {
                                    case 2:
                                        // Every group uses the limits of the KMESAI_D_1_C13xx cell
                                        // with the same suffix.
                                        km[row_name + "01"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1301"));
                                        break;
                                    case 3:
                                        km[row_name + "02"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1302"));
                                        break;
                                    case 5:
                                        km[row_name + "04"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1304"));
                                        break;
                                    case 6:
                                        km[row_name + "19"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1319"));
                                        break;
                                    case 7:
                                        km[row_name + "05"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1305"));
                                        break;
                                    case 8:
                                        km[row_name + "06"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1306"));
                                        break;
                                    case 9:
                                        km[row_name + "07"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1307"));
                                        break;
                                    case 12:
                                        // Bonus takes a number with up to 2 integer and 3 decimal
                                        // digits; salary always writes 0.
                                        if (ImportManager.ImportType == TextImportManager.InputType.賞与データ)
                                        {
                                            _cell = new Cell();
                                            _cell.ValueType = ValueType.NUM;
                                            _cell.MaxInt = 2;
                                            _cell.MaxDec = 3;
                                            km[row_name + "10"] = InputCheck(input, _cell);
                                        }
                                        else
                                        {
                                            km[row_name + "10"] = 0;
                                        }
                                        break;
                                    case 13:
                                        km[row_name + "11"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1311"));
                                        break;
                                    case 14:
                                        km[row_name + "12"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1312"));
                                        break;
                                    case 15:
                                        km[row_name + "13"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1313"));
                                        break;
                                    case 18:
                                        km[row_name + "16"] = InputCheck(input, _formMDI2.GetCell("KMESAI_D_1_C1316"));
                                        break;
                                    default:
                                        {
                                            break;
                                        }
                                }
                            }
                            km.EndEdit();
                        }
                        break;
                    #endregion

                    #region ほうしゅ項目設定（受給者）
                    case TextImportManager.InputType.受給者情報:
                        {
                            bool TS_Check1 = false;
                            bool TS_Check2 = false;
                            string TS_TEXT1 = string.Empty;
                            string TS_TEXT2 = string.Empty;

                            // Recipient: the single KJUKYU1 row from GetDBRows, either matched or
                            // new.
                            DB.KJUKYU1Row kj = ((KJUKYU_DataRows)DBrow).KJUKYU1Row;
                            kj.BeginEdit();
                            for (int i = 0; i < mappingItems.Items.Count; i++)
                            {
                                mapItem = (MappingItem)mappingItems.Items[i];

                                input = row_[mapItem.ColumnIndex].ToString();
                                switch (mapItem.Index.ToString())
                                {
                                    case "0":
                                        // For non-StringNum cells InputCheck returns "0" for a
                                        // blank number, so the conversion gets a readable value.
                                        kj.C11 = Convert.ToDecimal(InputCheck(input, _formMDI.GetCell("KJUKYU_D_1_C11")));
                                        break;
                                    case "1":
                                        kj.C12 = InputCheck(input, _formMDI.GetCell("KJUKYU_D_1_C12"));
                                        break;
                                    case "2":
                                        kj.C13 = InputCheck(input, _formMDI.GetCell("KJUKYU_D_1_C13"));
                                        break;
                                    case "3":
                                        if (ImportManager.ImportPatern.Yubin.ToString() == "0")
                                        {
                                            kj.C12 = InputCheck(GetYubinStr(input, true), _formMDI.GetCell("KJUKYU_D_1_C12"));
                                            kj.C13 = InputCheck(GetYubinStr(input, false), _formMDI.GetCell("KJUKYU_D_1_C13"));
                                        }
                                        else
                                        {
                                            if (CheckYubin(input, string.Empty))
                                            {
                                                string[] okuriYubin = input.Split('-');
                                                kj.C12 = InputCheck(okuriYubin[0], _formMDI.GetCell("KJUKYU_D_1_C12"));
                                                kj.C13 = okuriYubin.Length > 1 ? InputCheck(okuriYubin[1], _formMDI.GetCell("KJUKYU_D_1_C13")) : "";
                                            }
                                            else
                                            {
                                                kj.C12 = string.Empty;
                                                kj.C13 = string.Empty;
                                            }
                                        }
                                        break;
                                    case "4":
                                        input = input.Replace(Environment.NewLine, "\n");
                                        string[] casyu = input.Split('\n');
                                        string muljp = "";
                                        foreach (var value in casyu)
                                        {
                                            muljp = muljp == "" ? value : muljp + " " + value;
                                        }
                                        kj.C14 = InputCheck(muljp, _formMDI.GetCell("KJUKYU_D_1_C14"));
                                        break;
                                    case "5":
                                        TS_Check1 = true;
                                        TS_TEXT1 = input.TrimEnd();
                                        break;
                                    case "6":
                                        TS_Check2 = true;
                                        TS_TEXT2 = input.TrimEnd();
                                        break;
                                    case "7":
                                        kj.C20 = InputCheck(input, _formMDI.GetCell("KJUKYU_D_1_C20"));
                                        break;

                                    case "8":
                                        {
                                            // C15 is the value GetDBRows matched on, so only a
                                            // newly created row, whose C15 is empty, receives it.
                                            if (string.IsNullOrEmpty(kj.C15))
                                            {
                                                kj.C15 = InputCheck(input, _formMDI.GetCell("KJUKYU_D_1_C15"));
                                            }
                                        }
                                        break;
                                }
                            }
                            // Address halves 5 and 6 are concatenated, limited to 80 units, and
                            // replace any C14 written by index 4.
                            if (TS_Check1 | TS_Check2)
                            {
                                _cell = new Cell();
                                _cell.ValueType = ValueType.STRING;
                                _cell.MaxInt = 80;
                                kj.C14 = InputCheck(TS_TEXT1 != string.Empty ? TS_TEXT1 + TS_TEXT2 : TS_TEXT1 + TS_TEXT2, _cell);
                            }
                            kj.EndEdit();
                        }
                        break;
                    #endregion

                    #region 不動産項目設定
                    case TextImportManager.InputType.不動産情報:
                        {
                            bool TS_Check1 = false;
                            bool TS_Check2 = false;
                            string TS_TEXT1 = string.Empty;
                            string TS_TEXT2 = string.Empty;
                            // Real-estate mirrors the recipient case on KFUDOU1, with C16 as the
                            // matching key and index 7 going to C15.
                            DB.KFUDOU1Row fu = ((KFUDOU_DataRows)DBrow).KFUDOU1Row;
                            fu.BeginEdit();
                            for (int i = 0; i < mappingItems.Items.Count; i++)
                            {
                                mapItem = (MappingItem)mappingItems.Items[i];

                                input = row_[mapItem.ColumnIndex].ToString();
                                switch (mapItem.Index.ToString())
                                {
                                    case "0":
                                        fu.C11 = Convert.ToDecimal(InputCheck(input, _formMDI.GetCell("KFUDOU_D_1_C11")));
                                        break;
                                    case "1":
                                        fu.C12 = InputCheck(input, _formMDI.GetCell("KFUDOU_D_1_C12"));
                                        break;
                                    case "2":
                                        fu.C13 = InputCheck(input, _formMDI.GetCell("KFUDOU_D_1_C13"));
                                        break;
                                    case "3":
                                        if (ImportManager.ImportPatern.Yubin.ToString() == "0")
                                        {
                                            fu.C12 = InputCheck(GetYubinStr(input, true), _formMDI.GetCell("KFUDOU_D_1_C12"));
                                            fu.C13 = InputCheck(GetYubinStr(input, false), _formMDI.GetCell("KFUDOU_D_1_C13"));
                                        }
                                        else
                                        {
                                            if (CheckYubin(input, string.Empty))
                                            {
                                                string[] okuriYubin = input.Split('-');
                                                fu.C12 = InputCheck(okuriYubin[0], _formMDI.GetCell("KFUDOU_D_1_C12"));
                                                fu.C13 = okuriYubin.Length > 1 ? InputCheck(okuriYubin[1], _formMDI.GetCell("KFUDOU_D_1_C13")) : "";
                                            }
                                            else
                                            {
                                                fu.C12 = string.Empty;
                                                fu.C13 = string.Empty;
                                            }
                                        }
                                        break;
                                    case "4":
                                        input = input.Replace(Environment.NewLine, "\n");
                                        string[] casyu = input.Split('\n');
                                        string muljp = "";
                                        foreach (var value in casyu)
                                        {
                                            muljp = muljp == "" ? value : muljp + " " + value;
                                        }
                                        fu.C14 = InputCheck(muljp, _formMDI.GetCell("KFUDOU_D_1_C14"));
                                        break;
                                    case "5":
                                        TS_Check1 = true;
                                        TS_TEXT1 = input.TrimEnd();
                                        break;
                                    case "6":
                                        TS_Check2 = true;
                                        TS_TEXT2 = input.TrimEnd();
                                        break;
                                    case "7":
                                        fu.C15 = InputCheck(input, _formMDI.GetCell("KFUDOU_D_1_C15"));
                                        break;
                                    case "8":
                                        {
                                            // Only a new row, whose C16 is still empty, receives
                                            // the key value.
                                            if (string.IsNullOrEmpty(fu.C16))
                                            {
                                                fu.C16 = InputCheck(input, _formMDI.GetCell("KFUDOU_D_1_C16"));
                                            }
                                        }
                                        break;
                                }
                            }
                            if (TS_Check1 | TS_Check2)
                            {
                                _cell = new Cell();
                                _cell.ValueType = ValueType.STRING;
                                _cell.MaxInt = 80;
                                fu.C14 = InputCheck(TS_TEXT1 != string.Empty ? TS_TEXT1 + TS_TEXT2 : TS_TEXT1 + TS_TEXT2, _cell);
                            }
                            fu.EndEdit();
                        }
                        break;
                    #endregion

                    #region 支払毎項目設定
                    case TextImportManager.InputType.支払毎入力:
                        {
                            // Per-payment data goes into the GOTRAN1 row that GetDBRows reused or
                            // created.
                            DB.GOTRAN1Row gr = ((GOTRAN_DataRows)DBrow).GOTRAN1Row;
                            gr.BeginEdit();

                            for (int i = 0; i < mappingItems.Items.Count; i++)
                            {
                                mapItem = (MappingItem)mappingItems.Items[i];

                                input = row_[mapItem.ColumnIndex].ToString();

                                switch (mapItem.Index)
                                {
                                    case 0:
                                        // Month and day from GetDate2 go to C301 and C302. A blank
                                        // or "0" stores 0 for both.
                                        i1 = 0;
                                        i2 = 0;
                                        i3 = 0;
                                        string Sn = input.Trim();
                                        if (Sn != string.Empty && Sn != "0")
                                        {
                                            GetDate2(input, out i2, out i3);
                                        }
                                        gr.C301 = i2;
                                        gr.C302 = i3;
                                        break;
                                    case 1:
                                        // The matched recipient's C1 and stored C15 are copied, so
                                        // spacing differences in the file do not reach C303. With
                                        // no match both stay unchanged.
                                        foreach (DataRow r in D.T.Tables["KJUKYU1"].Select("C15 <> ''", "VIEWIDX"))
                                        {
                                            DB.KJUKYU1Row kj = (DB.KJUKYU1Row)r;
                                            if (kj.C15.Replace(" ", "").Replace("　", "") == input.Replace(" ", "").Replace("　", ""))
                                            {
                                                gr.C1 = kj.C1;
                                                gr.C303 = kj.C15;
                                                break;
                                            }
                                        }
                                        break;
                                    case 2:
                                        {
                                            // 存在チェック
                                            var vals = ListManager.GetList(D, "GOTRAN_D_1_C304", "");
                                            // The stored value is the full list entry whose first
                                            // character equals the input made full-width, not the
                                            // input itself. With no match, C304 stays unchanged.
                                            for (var j = 2; j < vals.GetLength(0); j++)
                                            {
                                                if (!string.IsNullOrEmpty(vals[j, 0]))
                                                {
                                                    // 入力が最初の文字と比較
                                                    if (vals[j, 0].Substring(0, 1) == GetFullNumber(input))
                                                    {
                                                        gr.C304 = vals[j, 0];
                                                        break;
                                                    }
                                                }

                                            }
                                            break;
                                        }
                                    case 3:
                                        {
                                            gr.C305 = InputCheck(input, _formMDI.GetCell("GOTRAN_D_1_C305"));
                                            break;
                                        }
                                    case 4:
                                        {
                                            // Depends on C304 having been set by index 2 earlier
                                            // in this row or being already present. Its first
                                            // character gives the list name, and the padded input
                                            // must equal an entry's first two characters for C306
                                            // to be set.
                                            if (string.IsNullOrEmpty(gr.C304)) break;
                                            if (input.Length == 1)
                                            {
                                                input = "0" + input;
                                            }
                                            var vals = ListManager.GetList(D, "CODE_" + GetHalfNumber(gr.C304.Substring(0, 1)) + "GO_LIST", "");
                                            for (var j = 2; j < vals.GetLength(0); j++)
                                            {
                                                if (!string.IsNullOrEmpty(vals[j, 0]))
                                                {
                                                    // 入力が最初の文字と比較
                                                    if (vals[j, 0].Substring(0, 2) == input)
                                                    {
                                                        gr.C306 = vals[j, 0];
                                                        break;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case 5:
                                        {
                                            gr.C307 = InputCheck(input, _formMDI.GetCell("GOTRAN_D_1_C307"));
                                            break;
                                        }
                                    case 6:
                                        {
                                            gr.C308 = InputCheck(input, _formMDI.GetCell("GOTRAN_D_1_C308"));
                                            break;
                                        }
                                    case 7:
                                        {
                                            // A value decimal.Parse cannot read throws, and Load
                                            // then skips the row.
                                            gr.C309 = decimal.Parse(InputCheck(input, _formMDI.GetCell("GOTRAN_D_1_C309")));
                                            break;
                                        }
                                    case 8:
                                        {
                                            gr.C310 = decimal.Parse(InputCheck(input, _formMDI.GetCell("GOTRAN_D_1_C310")));
                                            break;
                                        }
                                    case 9:
                                        {
                                            gr.C311 = InputCheck(input, _formMDI.GetCell("GOTRAN_D_1_C311"));
                                            break;
                                        }
                                    case 10:
                                        {
                                            // Only 0 or 1 is allowed: a full-width "１" is read as
                                            // 1, and any other text as 0, before byte.Parse.
                                            if (input != "0" && input != "1")
                                            {
                                                if (input == "１")
                                                {
                                                    input = "1";
                                                }
                                                else
                                                {
                                                    input = "0";
                                                }
                                            }
                                            gr.C313 = byte.Parse(InputCheck(input, _formMDI.GetCell("GOTRAN_D_1_C313")));
                                            break;
                                        }
                                }
                            }
                            gr.EndEdit();
                        }
                        break;
                        #endregion
                }
            }
            catch
            {
                // Rethrown so that Load's per-row catch decides what happens to the row.
                throw;
            }
        }
        #endregion

        #region 共通処理
        /// <summary>
        /// 指定されたデータ行と初期行の値が一致するかどうかをチェックする
        /// </summary>
        private bool IsEmptyRow_CompareData(DataRow Row_, DataRow InitialRow_, string[] ExcludeColumn_)
        {
            // Compares only columns whose names start with 'C', skipping those in ExcludeColumn_,
            // by their ToString text. The first difference returns false. VIEWIDX is never
            // compared, and with C1 excluded, rows that differ only in C1 count as equal.
            for (int i = 0; i < Row_.Table.Columns.Count; i++)
            {
                var columnName = Row_.Table.Columns[i].ColumnName;
                if (columnName[0] == 'C')
                {
                    if (Array.IndexOf(ExcludeColumn_, columnName) < 0)
                    {
                        if (InitialRow_[columnName].ToString() != Row_[columnName].ToString())
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// ◆テキストファイルから取得した値を登録できる値に変える
        /// </summary>
        private string InputCheck(string text_, Cell cell_)
        {
            try
            {
                // Line breaks are normalised in two steps: CRLF becomes LF, then every LF becomes
                // CRLF, so "a\nb\r\nc" ends as "a\r\nb\r\nc". Trailing half- and full-width spaces
                // are then dropped.
                text_ = text_.Replace(Environment.NewLine, "\n");
                text_ = text_.Replace("\n", Environment.NewLine);
                text_ = text_.TrimEnd(new char[] { ' ', '　' });

                switch (cell_.ValueType)
                {
                    // Strings go through Row's multi-line or single-line limit routine, chosen by
                    // cell_.MultiLine.
                    case ValueType.STRING:
                        Row row = new Row();
                        if (cell_.MultiLine)
                        {//複数行
                            text_ = row.MultiInputCheckStr(cell_, text_);
                        }
                        else
                        {// 超過した分を切り捨てます
                            text_ = row.LimitInputCheckStr(cell_, text_);
                        }
                        break;
                    // Numbers and any other value type: commas are removed before and after
                    // Row.GetDisplayValue.
                    case ValueType.NUM:
                    default:
                        text_ = text_.Replace(",", string.Empty);
                        text_ = Hand.Fendevio.Lambda.Controls.Row.GetDisplayValue(cell_, text_);
                        text_ = text_.Replace(",", string.Empty);

                        // A StringNum cell loses a trailing point, so "12." becomes "12". Other
                        // cells turn an empty result into "0", which the Convert and Parse calls
                        // in SetTextDataToDataRow rely on.
                        if (cell_.StringNum)
                        {
                            if (text_.IndexOf(".") != -1 && text_.IndexOf(".") == text_.Length - 1)
                            {
                                text_ = text_.Substring(0, text_.Length - 1);
                            }
                        }
                        else if (text_ == string.Empty)
                        {
                            text_ = "0";
                        }

                        break;
                }

                return text_;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///  ◆元データの各行と読込んだ行データをつなげて返す
        /// </summary>
        /// <param name="upperRowTextExists_">
        /// 上行に値が入っていればtrue
        /// </param>
        /// <param name="lowerRowTextExists_">
        /// 下行に値が入っていればtrue
        /// </param>
        /// <param name="upperRowNewText_">
        /// 上行に設定する値
        /// </param>
        /// <param name="lowerRowNewText_">
        /// 下行に設定する値
        /// </param>
        /// <param name="oldData_">
        /// 元データ
        /// </param>
        private String GetMultilineStr_ForSetTextDataProc(bool upperRowTextExists_, bool lowerRowTextExists_
            , string upperRowNewText_, string lowerRowNewText_
            , String oldData_)
        {
            // Splits oldData_ on Environment.NewLine and rebuilds two lines. A flagged side takes
            // its new text, and an unflagged side keeps the old line or stays empty. Old lines
            // beyond the second are dropped.
            if (upperRowTextExists_ | lowerRowTextExists_)
            {
                string[] lines = oldData_.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                String resetText1 = string.Empty;
                String resetText2 = string.Empty;

                if (upperRowTextExists_)
                {
                    resetText1 = upperRowNewText_;
                }
                else
                {
                    resetText1 = lines.Length > 0 ? lines[0] : string.Empty;
                }

                if (lowerRowTextExists_)
                {
                    resetText2 = lowerRowNewText_;
                }
                else
                {
                    resetText2 = lines.Length > 1 ? lines[1] : string.Empty;
                }
                // The newline is added only when the second line is not empty, so an upper "X"
                // with an empty lower gives just "X".
                return resetText1 + (resetText2 != string.Empty ? Environment.NewLine + resetText2 : string.Empty);
            }
            return oldData_;
        }


        /// <summary>
        /// ◆初期状態のデータ行を作成
        /// </summary>
        private DataRow CreateInitDBRow(int tableIndex_)
        {
            try
            {
                DataTable table = D.T.Tables[tableIndex_];
                // A missing table gives null.
                if (table == null) { return null; }

                int Row_Count = table.Rows.Count;		// 新規データの登録行位置を調査
                DataRow row = table.NewRow();		// 新規データの作成
                // VIEWIDX is one past the current row count, so 3 rows give 4. No other column is
                // set here.
                row["VIEWIDX"] = Row_Count + 1;
                table.Rows.Add(row);						// データテーブルに行を追加
                return row;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// テーブルに新規行を作成する
        /// </summary>
        private DataRow CreateNewDataRow(string tableName_)
        {
            try
            {
                // Each table has its own way of adding a row. Unknown names return null.
                int tableIndex = D.T.Tables.IndexOf(tableName_);
                DataRow row = null;
                switch (tableName_)
                {
                    case "KSITYO1":
                        {
                            row = CreateInitDBRow(tableIndex);
                            // KSITYO1 gets a plain row, then Table_KSITYO_0.Saiban runs on the
                            // data.
                            Table_KSITYO_0.Saiban(D);
                        }
                        break;

                    case "KSYAIN1":
                        {
                            // 常時最大値＋１の行を作成する
                            int dataRowCount = D.T.Tables[tableIndex].Rows.Count + 1;
                            // HoteiUtility.CreateNewData is given the new row count. The new row
                            // is then taken as the last row in VIEWIDX order, so with 5 existing
                            // rows, position 5 of the sorted result is returned.
                            HoteiUtility.CreateNewData(D, dataRowCount, tableName_);
                            // Switched off again immediately after the creation call. Load's
                            // finally block sets it back to true.
                            D.InvokeEvent = false;
                            row = D.T.Tables[tableIndex].Select("", "VIEWIDX")[dataRowCount - 1];
                        }
                        break;

                    case "KJUKYU1":
                        {
                            int dataRowCount = D.T.Tables[tableIndex].Rows.Count + 1;
                            // With an empty table only the Table_KJUKYU constructor runs, and a
                            // first row is then expected to exist. With rows present,
                            // CreateNewData adds one. In both cases the row at position
                            // dataRowCount - 1 in VIEWIDX order is returned.
                            if (dataRowCount == 1)
                            {
                                new Table_KJUKYU(D);
                            }
                            else
                            {
                                new Table_KJUKYU(D).CreateNewData();
                            }

                            D.InvokeEvent = false;
                            row = D.T.Tables[tableIndex].Select("", "VIEWIDX")[dataRowCount - 1];
                        }
                        break;

                    case "KFUDOU1":
                        {
                            int dataRowCount = D.T.Tables[tableIndex].Rows.Count + 1;
                            // KFUDOU1 follows the KJUKYU1 rule with Table_KFUDOU.
                            if (dataRowCount == 1)
                            {
                                new Table_KFUDOU(D);
                            }
                            else
                            {
                                new Table_KFUDOU(D).CreateNewData();
                            }

                            D.InvokeEvent = false;
                            row = D.T.Tables[tableIndex].Select("", "VIEWIDX")[dataRowCount - 1];
                        }
                        break;

                    case "GOTRAN1":
                        {
                            // GOTRAN1 gets a plain row from CreateInitDBRow, with only VIEWIDX
                            // set.
                            row = CreateInitDBRow(tableIndex);
                        }
                        break;
                    default:
                        break;
                }
                return row;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ファイルから読み込んだときの初期状態の行（編集前行）を削除する
        /// </summary>
        private void DeleteInitialEmptyRow()
        {
            // Acts only when the target table holds exactly one row. A fresh reference row is
            // created and CalculateMain.AllExecute runs. If the existing row matches the reference
            // in every C column except C1, and its child rows match the reference's children, the
            // existing row and its children are removed. The reference row and its children are
            // always removed.
            DataTable initialTable = null;
            string[] excludeColumn;
            switch (ImportManager.ImportType)
            {
                case TextImportManager.InputType.受給者情報:
                    initialTable = D.T.Tables["KJUKYU1"];
                    // A table with zero or several rows is left alone.
                    if (initialTable.Rows.Count == 1)
                    {
                        //非空行データをもらう
                        DB.KJUKYU1Row row = (DB.KJUKYU1Row)initialTable.Rows[0];
                        //空行データを追加させる
                        DB.KJUKYU1Row initialRow = (DB.KJUKYU1Row)CreateNewDataRow("KJUKYU1");
                        //再計算の行をする
                        CalculateMain.AllExecute(D, new EventArgs());

                        // HOUSYU1 children are linked by VIEWIDX equal to the parent's C1.
                        string[] backupTable = new string[] { "HOUSYU1" };
                        var initialRowChild = new List<DataRow>();
                        // isEmpty starts true. The parent comparison that decides the outcome is
                        // the one after the child loop.
                        bool isEmpty = true;
                        excludeColumn = new string[] { "C1" };
                        if (IsEmptyRow_CompareData(row, initialRow, excludeColumn)) isEmpty = true;
                        if (isEmpty)
                        {
                            string filter1 = "VIEWIDX = " + row.C1;
                            string filter2 = "VIEWIDX = " + initialRow.C1;
                            foreach (string TABLE in backupTable)
                            {
                                DataTable workTable = D.T.Tables[TABLE];
                                // targetRow is the existing row's child and emptyTargetRow the
                                // reference row's child. The reference child is removed on every
                                // pass, and the code expects it to exist.
                                DataRow[] targetRow = workTable.Select(filter1, "");
                                DataRow[] emptyTargetRow = workTable.Select(filter2, "");
                                if (isEmpty)
                                {
                                    if (TABLE == "HOUSYU1")
                                        excludeColumn = new string[] { "C1" };
                                    else
                                        excludeColumn = new string[] { };

                                    // A missing child of the existing row counts as matching. A
                                    // differing child keeps the row.
                                    if (targetRow.Length > 0)
                                    {
                                        if (IsEmptyRow_CompareData(targetRow[0], emptyTargetRow[0], excludeColumn))
                                        {
                                            initialRowChild.Add(targetRow[0]);
                                        }
                                        else
                                        {
                                            isEmpty = false;
                                        }
                                    }
                                }
                                emptyTargetRow[0].Table.Rows.Remove(emptyTargetRow[0]);
                            }
                            // excludeColumn still holds the last child table's setting here, which
                            // is { "C1" } for HOUSYU1.
                            if (!IsEmptyRow_CompareData(row, initialRow, excludeColumn))
                            {
                                isEmpty = false;
                            }
                        }
                        // The reference row is always removed. The existing row goes too only when
                        // everything matched.
                        initialTable.Rows.Remove(initialRow);
                        if (isEmpty)
                        {
                            foreach (DataRow childRow in initialRowChild)
                            {
                                childRow.Table.Rows.Remove(childRow);
                            }
                            initialTable.Rows.Remove(row);
                        }
                    }
                    break;
                case TextImportManager.InputType.不動産情報:
                    initialTable = D.T.Tables["KFUDOU1"];
                    if (initialTable.Rows.Count == 1)
                    {
                        //非空行データをもらう
                        var row = (DB.KFUDOU1Row)initialTable.Rows[0];
                        //空行データを追加させる
                        var initialRow = (DB.KFUDOU1Row)CreateNewDataRow("KFUDOU1");
                        //再計算の行をする
                        CalculateMain.AllExecute(D, new EventArgs());

                        excludeColumn = new string[] { "C1" };
                        // KFUDOU1 and KSITYO1 have no child tables here, so only the two parent
                        // rows are compared.
                        if (IsEmptyRow_CompareData(row, initialRow, excludeColumn))
                        {
                            initialTable.Rows.Remove(row);
                        }
                        initialTable.Rows.Remove(initialRow);
                    }
                    break;
                case TextImportManager.InputType.市町村情報:
                    initialTable = D.T.Tables["KSITYO1"];
                    if (initialTable.Rows.Count == 1)
                    {
                        //非空行データをもらう
                        DB.KSITYO1Row row = (DB.KSITYO1Row)initialTable.Rows[0];
                        //空行データを追加させる
                        DB.KSITYO1Row initialRow = (DB.KSITYO1Row)CreateNewDataRow("KSITYO1");
                        //再計算の行をする
                        CalculateMain.AllExecute(D, new EventArgs());

                        excludeColumn = new string[] { "C1" };
                        if (IsEmptyRow_CompareData(row, initialRow, excludeColumn))
                        {
                            initialTable.Rows.Remove(row);
                        }
                        initialTable.Rows.Remove(initialRow);
                    }
                    break;
                case TextImportManager.InputType.社員情報:
                    initialTable = D.T.Tables["KSYAIN1"];
                    if (initialTable.Rows.Count == 1)
                    {
                        //非空行データをもらう
                        DB.KSYAIN1Row row = (DB.KSYAIN1Row)initialTable.Rows[0];
                        //空行データを追加させる
                        DB.KSYAIN1Row initialRow = (DB.KSYAIN1Row)CreateNewDataRow("KSYAIN1");
                        //再計算の行をする
                        CalculateMain.AllExecute(D, new EventArgs());

                        // Employee children are eight KOBETU tables and KMESAI1, all linked by
                        // VIEWIDX to C1. KOBETU1 and KMESAI1 ignore C1, and the others compare
                        // every C column.
                        string[] backupTable = new string[] { "KOBETU1", "KOBETU2", "KOBETU3", "KOBETU4", "KOBETU5", "KOBETU6", "KOBETU7", "KOBETU8", "KMESAI1" };
                        var KdataRow = new List<DataRow>();
                        bool isEmpty = true;
                        excludeColumn = new string[] { "C1" };
                        if (IsEmptyRow_CompareData(row, initialRow, excludeColumn)) isEmpty = true;
                        if (isEmpty)
                        {
                            string filter1 = "VIEWIDX = " + row.C1;
                            string filter2 = "VIEWIDX = " + initialRow.C1;
                            foreach (string TABLE in backupTable)
                            {
                                DataTable workTable = D.T.Tables[TABLE];
                                DataRow[] targetRow = workTable.Select(filter1, "");
                                DataRow[] emptyTargetRow = workTable.Select(filter2, "");
                                if (isEmpty)
                                {
                                    if (TABLE == "KMESAI1" || TABLE == "KOBETU1")
                                        excludeColumn = new string[] { "C1" };
                                    else
                                        excludeColumn = new string[] { };

                                    if (targetRow.Length > 0)
                                    {
                                        if (IsEmptyRow_CompareData(targetRow[0], emptyTargetRow[0], excludeColumn))
                                        {
                                            KdataRow.Add(targetRow[0]);
                                        }
                                        else
                                        {
                                            isEmpty = false;
                                        }
                                    }
                                }

                                emptyTargetRow[0].Table.Rows.Remove(emptyTargetRow[0]);
                            }
                            // excludeColumn is { "C1" } here, left by KMESAI1, the last table in
                            // the list.
                            if (!IsEmptyRow_CompareData(row, initialRow, excludeColumn))
                            {
                                isEmpty = false;
                            }
                        }
                        // Example: KSYAIN1 holds one untouched row. A reference row is added, both
                        // compare equal with their children, and both are removed, so the import
                        // starts from an empty table.
                        initialTable.Rows.Remove(initialRow);
                        if (isEmpty)
                        {
                            foreach (DataRow childRow in KdataRow)
                            {
                                childRow.Table.Rows.Remove(childRow);
                            }
                            initialTable.Rows.Remove(row);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// ◆入力制御の限度を超えるかチェックし、ＮＧだったらエラーを記録
        /// </summary>
        private bool checkInputVal(String text_, String columnName_, String fileName_, int rowNo_
                                        , ReadErrorMessageBuilder em_, bool isCritical_, Cell cell_)
        {

            // The split-name items are reported under one label, matching the combined value that
            // is checked for them.
            switch (columnName_)
            {
                case "氏名・姓":
                case "氏名・名":
                    columnName_ = "氏名";
                    break;
                case "氏名(カナ)・姓":
                case "氏名(カナ)・名":
                    columnName_ = "氏名(カナ)";
                    break;
                default:
                    break;
            }

            // 文字バリデーション
            bool isEnd = true;
            // Returns false after recording an error. It returns true when the value fits, and
            // also when the value type is neither STRING nor NUM.
            switch (cell_.ValueType)
            {
                case ValueType.STRING:
                    {
                        // Width counting: half-width characters count 1, others 2, and line breaks
                        // are not counted. With MaxInt 10, "山田太郎" is 8 and fits, while "山田太郎次郎" is
                        // 12 and fails.
                        int maxLen = cell_.MaxInt;
                        if (!isStrLengthOK(text_, maxLen))
                        {
                            //文字列が桁数を超えました。以下の箇所のデータを修正してください。
                            em_.AddErrorMessage
                                ((isCritical_ ? (int)ErrID_Critical.文字数_桁数_の超過 : (int)ErrID_Alert.文字数_桁数_の超過)
                                , fileName_
                                    , new string[][] { new string[]{
                                                columnName_.ToString(),
                                                rowNo_.ToString(),
                                                maxLen.ToString() } }
                                , isCritical_);
                            isEnd = false;
                        }
                    }
                    break;
                case ValueType.NUM:

                    // An empty number always passes.
                    if (text_ == String.Empty) return true;

                    // Integer cells: "-1,234" parses to -1234 and has 4 digits once the sign is
                    // ignored, so it fits MaxInt 4. Text that does not parse is a type error
                    // instead.
                    if (cell_.MaxDec == 0)
                    {
                        Int64 num;
                        if (isSeisu(text_, out num))
                        {
                            if (!isSeisuLengthOK(num, cell_.MaxInt))
                            {
                                //数値が桁数を超えました。以下の行の入力データを確認してください。
                                em_.AddErrorMessage
                                    ((isCritical_ ? (int)ErrID_Critical.文字数_桁数_の超過 : (int)ErrID_Alert.文字数_桁数_の超過)
                                        , fileName_
                                        , new string[][] { new string[]{
                                                columnName_.ToString(),
                                                rowNo_.ToString(),
                                                cell_.MaxInt.ToString() } }
                                        , isCritical_);
                                isEnd = false;
                            }
                            break;
                        }
                        else
                        {
                            //数値型に変換できません。以下の行の入力データを確認してください。
                            em_.AddErrorMessage
                                ((isCritical_ ? (int)ErrID_Critical.データ型変換エラー : (int)ErrID_Alert.データ型変換エラー)
                                    , fileName_
                                    , new string[][] { new string[]{
                                                columnName_.ToString(),
                                                rowNo_.ToString() } }
                                    , isCritical_);
                            isEnd = false;
                        }
                    }
                    else
                    {
                        // Decimal cells are parsed with NumberStyles.Any, then the integer and
                        // decimal digit counts are checked. The message shows the limit as
                        // "MaxInt.MaxDec", for example "2.3".
                        if (isSyosu(text_))
                        {
                            if (!isSyosuLengthOK(text_, cell_.MaxInt, cell_.MaxDec))
                            {
                                //数値が桁数を超えました。以下の行の入力データを確認してください。
                                em_.AddErrorMessage
                                    ((isCritical_ ? (int)ErrID_Critical.文字数_桁数_の超過 : (int)ErrID_Alert.文字数_桁数_の超過)
                                        , fileName_
                                        , new string[][] { new string[]{
                                                columnName_.ToString(),
                                                rowNo_.ToString(),
                                                cell_.MaxInt.ToString()+"."+cell_.MaxDec.ToString() } }
                                        , isCritical_);
                                isEnd = false;
                            }
                        }
                        else
                        {
                            //数値型に変換できません。以下の行の入力データを確認してください。
                            em_.AddErrorMessage
                                ((isCritical_ ? (int)ErrID_Critical.データ型変換エラー : (int)ErrID_Alert.データ型変換エラー)
                                    , fileName_
                                    , new string[][] { new string[]{
                                                columnName_.ToString(),
                                                rowNo_.ToString() } }
                                    , isCritical_);
                            isEnd = false;
                        }
                    }
                    break;
                default:
                    break;
            }

            return isEnd;
        }

        /// <summary>
        /// ◆郵便番号のチェック	※文字数のチェックはしません
        /// </summary>
        private bool CheckYubin(string front_, string end_)
        {
            // Returns true unless a rule of the active pattern fails or an exception occurs. A
            // pattern other than 0, 1 or 2 accepts everything. Only widths are checked, not
            // whether the characters are digits.
            bool isEnd = true;
            try
            {
                switch (ImportManager.ImportPatern.Yubin.ToString())
                {
                    case "0":
                        {
                            // Pattern 0, no separator: line breaks are removed, characters go to
                            // the front part while the running width stays within 3, and the rest
                            // goes to the back part, which must fit in 4. "1234567" passes;
                            // "12345678" fails with a back part of width 5.
                            front_ = front_.Replace("\r", "").Replace("\n", "");

                            String yubimFront = "";	// 郵便番号（前半）格納
                            String yubimBack = "";	// 郵便番号（後半）格納
                            int itemlen = 0;		// 順次文字列の数を数える
                            int nexlen = 0;			// １文字の幅数で使用

                            for (int i = 0; i < front_.Length; i++)
                            {
                                nexlen = Row.IsHalfWidth(front_[i].ToString()) ? 1 : 2;
                                if (itemlen + nexlen <= 3)
                                {
                                    yubimFront += front_[i].ToString();
                                    itemlen += nexlen;
                                    continue;
                                }
                                yubimBack += front_[i].ToString();
                                itemlen += nexlen;
                            }
                            if (isStrLengthOK(yubimFront, 3) == false) isEnd = false;
                            if (isStrLengthOK(yubimBack, 4) == false) isEnd = false;
                            break;

                        }
                    case "1":
                        {
                            // Pattern 1, with a hyphen: empty text passes. Otherwise the width
                            // must be at most 8, the text must split into exactly two parts on
                            // "-", and the parts may be at most 3 and 4 wide. Without a hyphen,
                            // nObj[1] throws and the catch returns false.
                            if (front_ != "")
                            {
                                if (isStrLengthOK(front_, 8) == false) isEnd = false;
                                if (front_.IndexOf("-") == -1) isEnd = false;
                                string[] nObj = front_.Split('-');
                                if (nObj.Length != 2) isEnd = false;

                                if (isStrLengthOK(nObj[0], 3) == false) isEnd = false;
                                if (isStrLengthOK(nObj[1], 4) == false) isEnd = false;
                            }
                            break;
                        }
                    case "2":
                        {
                            // Pattern 2, separate fields: front_ may be at most 3 and end_ at most
                            // 4 wide.
                            if (isStrLengthOK(front_, 3) == false) isEnd = false;
                            if (isStrLengthOK(end_, 4) == false) isEnd = false;
                            break;
                        }
                }
            }
            catch
            {
                isEnd = false;
            }
            return isEnd;
        }

        /// <summary>
        ///  ◆日付書式に応じた日付エラーIDを返す
        /// </summary>
        /// <returns></returns>
        private int GetDateErrID()
        {
            // 書式によってerrIDが違う
            switch (ImportManager.ImportPatern.Date.ToString())
            {
                // Date formats 0 to 3 map to 不正な日付1 to 不正な日付4.
                case "0":
                    return (int)ErrID_Critical.不正な日付1;
                case "1":
                    return (int)ErrID_Critical.不正な日付2;
                case "2":
                    return (int)ErrID_Critical.不正な日付3;
                case "3":
                    return (int)ErrID_Critical.不正な日付4;
                default:
                    return 0;
            }
        }

        /// <summary>
        ///  ◆月日書式に応じた日付エラーIDを返す
        /// </summary>
        /// <returns></returns>
        private int GetDate2ErrID()
        {
            // Month-day formats 0 and 1 map to 不正な日付5 and 不正な日付6.
            switch (ImportManager.ImportPatern.Date2)
            {
                case 0:
                    return (int)ErrID_Critical.不正な日付5;
                case 1:
                    return (int)ErrID_Critical.不正な日付6;
                default:
                    return 0;
            }
        }

        #region 和暦統一対応

        /// <summary>
        /// 与えられた日付に利用されている和暦が適切であるかを
        /// 判定する。
        /// </summary>
        /// <param name="date_">CSVから与えられる日付文字列</param>
        /// <param name="_isHeiseiOnly">元号・範囲のチェックを省略するか</param>
        /// <returns></returns>
        private bool CheckDate(string date_, bool _isHeiseiOnly)
        {
            // Format-specific syntax check for a full date. Blank and "0" pass. With _isHeiseiOnly
            // true, the era-name and range tests are skipped and only the digit structure is
            // checked. Any exception, such as a missing 年 or a non-numeric part, returns false.
            // Parts are checked by digit count, not by calendar range.
            string TS = "";
            string[] kugiriC;
            Int64 TC = 0;
            string inp_date = date_.Trim();

            if (inp_date == String.Empty)
            {
                return true;        // 年月日にブランクがあればチェックしない
            }
            if (inp_date == "0")
            {
                return true;        // 年月日に０があればチェックしない
            }

            try
            {
                // First an overall width limit per format: at most 16, exactly 8, at most 9 and at
                // most 10 for formats 0 to 3.
                switch (ImportManager.ImportPatern.Date.ToString())
                {
                    case "0":
                        if (isStrLengthOK(inp_date, 16) == false) return false;
                        break;
                    case "1":
                        if (isStrLengthOK2(inp_date, 8) == false) return false;
                        break;
                    case "2":
                        if (isStrLengthOK(inp_date, 9) == false) return false;
                        break;
                    case "3":
                        if (isStrLengthOK(inp_date, 10) == false) return false;
                        break;
                    default:
                        break;
                }

                switch (ImportManager.ImportPatern.Date.ToString())
                {
                    case "0":
                        {
                            // Format 0, kanji form such as "平成元年5月1日". The era name is the first
                            // two characters. The year between them and 年 is "元" or up to 2
                            // digits, the month before 月 is up to 2 digits, and a day is checked
                            // only when 日 appears.
                            if (!_isHeiseiOnly)
                            {
                                string 年西暦 = inp_date.Substring(0, 2);
                                if (年西暦 != "明治" && 年西暦 != "大正" && 年西暦 != "昭和" && 年西暦 != "平成" && 年西暦 != "令和") return false;
                            }
                            TS = inp_date.Substring(2, inp_date.IndexOf("年") - 2);
                            if (TS.Replace(",","").Replace("-","") != "元")
                            {
                                if (isSeisu(TS, out TC) == false) return false;
                                if (isSeisuLengthOK(TC, 2) == false) return false;
                            }
                            TS = inp_date.Substring(inp_date.IndexOf("年") + 1, inp_date.IndexOf("月") - (inp_date.IndexOf("年") + 1));
                            if (isSeisu(TS, out TC) == false) return false;
                            if (isSeisuLengthOK(TC, 2) == false) return false;
                            if (inp_date.IndexOf("日") > 0)
                            {
                                TS = inp_date.Substring(inp_date.IndexOf("月") + 1, inp_date.IndexOf("日") - (inp_date.IndexOf("月") + 1));
                                if (isSeisu(TS, out TC) == false) return false;
                                if (isSeisuLengthOK(TC, 2) == false) return false;
                            }
                            break;
                        }
                    case "1":
                        {
                            // Format 1, such as "平310430": 7 characters, made of one era character
                            // and six half-width digits, for a width of 8 in all.
                            if (inp_date.Length != 7) return false;

                            if (!_isHeiseiOnly)
                            {
                                string 年 = inp_date.Substring(0, 1);
                                if (年 != "明" && 年 != "大" && 年 != "昭" && 年 != "平" && 年 != "令") return false;
                            }

                            if (isStrLengthOK2(inp_date.Substring(1), 6) == false) return false;
                            if (isSeisu(inp_date.Substring(1), out TC) == false) return false;
                            break;
                        }
                    case "2":
                        {
                            // Format 2, such as "H31/4/30": three slash-separated parts, the first
                            // being an era letter plus a year, with a total width of at most 3.
                            kugiriC = inp_date.Split('/');
                            if (kugiriC.Length != 3) return false;

                            if (!_isHeiseiOnly)
                            {
                                string 年 = inp_date.Substring(0, 1);
                                if (年 != "M" && 年 != "T" && 年 != "S" && 年 != "H" && 年 != "R") return false;
                            }

                            if (isStrLengthOK(kugiriC[0], 3) == false) return false;
                            if (isSeisu(kugiriC[0].Substring(1), out TC) == false) return false;
                            if (isStrLengthOK(kugiriC[1], 2) == false) return false;
                            if (isSeisu(kugiriC[1], out TC) == false) return false;
                            if (isStrLengthOK(kugiriC[2], 2) == false) return false;
                            if (isSeisu(kugiriC[2], out TC) == false) return false;
                            break;
                        }
                    case "3":
                        {
                            // Format 3, western, such as "2019/4/30". The parts are packed as
                            // yyyymmdd with month and day padded to two digits, giving 20190430,
                            // which must lie between M_START and R_END. The year must be exactly 4
                            // width units.
                            kugiriC = inp_date.Split('/');
                            if (kugiriC.Length != 3) return false;

                            if (!_isHeiseiOnly)
                            {
                                string iic = kugiriC[0];
                                string pci = int.Parse(kugiriC[1]).ToString("D2");
                                string pca = int.Parse(kugiriC[2]).ToString("D2");
                                int keigen_nengotu = int.Parse(iic + pci + pca);
                                if (keigen_nengotu < M_START) return false;
                                if (keigen_nengotu > R_END) return false;
                            }

                            if (isStrLengthOK2(kugiriC[0], 4) == false) return false;
                            if (isSeisu(kugiriC[0], out TC) == false) return false;
                            if (isStrLengthOK(kugiriC[1], 2) == false) return false;
                            if (isSeisu(kugiriC[1], out TC) == false) return false;
                            if (isStrLengthOK(kugiriC[2], 2) == false) return false;
                            if (isSeisu(kugiriC[2], out TC) == false) return false;
                            break;
                        }
                    default:
                        break;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 与えられた日付に利用されている和暦が対象範囲内であるかを
        /// 判定する。
        /// </summary>
        /// <param name="date_">CSVから与えられる日付文字列</param>
        /// <param name="_IsTaisyoku">退職判定の場合はtrue（平成以降のみ許可）</param>
        /// <returns></returns>
        private bool CheckDateSub(string date_, bool _IsTaisyoku)
        {
            // Limits which era a date may use; format errors are left to CheckDate. With
            // _IsTaisyoku true only 平成 and 令和 pass, or for format 3 a yyyymmdd from H_START to
            // R_END: "1989/1/7" gives 19890107 and fails, while "1989/1/8" passes. With false, 昭和
            // is also allowed and format 3 starts at S_START. Unknown formats pass, and exceptions
            // fail.
            string inp_date = date_.Trim();
            if (inp_date == String.Empty)
            {
                return true;        // 年月日にブランクがあればチェックしない
            }
            if (inp_date == "0")
            {
                return true;        // 年月日に０があればチェックしない
            }
            try
            {
                if (_IsTaisyoku)
                {
                    switch (ImportManager.ImportPatern.Date.ToString())
                    {
                        case "0":
                            if (inp_date.Substring(0, 2) == "平成" || inp_date.Substring(0, 2) == "令和") break;
                            return false;
                        case "1":
                            if (inp_date.Substring(0, 1) == "平" || inp_date.Substring(0, 1) == "令") break;
                            return false;
                        case "2":
                            if (inp_date.Substring(0, 1) == "H" || inp_date.Substring(0, 1) == "R") break;
                            return false;
                        case "3":
                            string[] bat = inp_date.Split('/');
                            int nengotuki = int.Parse(bat[0] + int.Parse(bat[1]).ToString("D2") + int.Parse(bat[2]).ToString("D2"));
                            if (nengotuki < H_START) return false;
                            if (nengotuki > R_END) return false;
                            break;
                    }
                }
                else
                {
                    switch (ImportManager.ImportPatern.Date.ToString())
                    {
                        case "0":
                            if (inp_date.Substring(0, 2) == "昭和" || inp_date.Substring(0, 2) == "平成" || inp_date.Substring(0, 2) == "令和") break;
                            return false;
                        case "1":
                            if (inp_date.Substring(0, 1) == "昭" || inp_date.Substring(0, 1) == "平" || inp_date.Substring(0, 1) == "令") break;
                            return false;
                        case "2":
                            if (inp_date.Substring(0, 1) == "S" || inp_date.Substring(0, 1) == "H" || inp_date.Substring(0, 1) == "R") break;
                            return false;
                        case "3":
                            string[] bat = inp_date.Split('/');
                            int nengotuki = int.Parse(bat[0] + int.Parse(bat[1]).ToString("D2") + int.Parse(bat[2]).ToString("D2"));
                            if (nengotuki < S_START) return false;
                            if (nengotuki > R_END) return false;
                            break;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 与えられた月日が適切であるかを判定する。
        /// </summary>
        /// <param name="date_">CSVから与えられる日付文字列</param>
        /// <returns></returns>
        private bool CheckDate2(string date_)
        {
            // Month-day check used by CheckGotran for index 0. Blank and "0" pass, and any
            // exception fails.
            string TS = "";
            string[] kugiriC;
            Int64 TC = 0;
            string inp_date = date_.Trim();
            if (inp_date == String.Empty)
            {
                return true;        // 月日にブランクがあればチェックしない
            }
            if (inp_date == "0")
            {
                return true;        // 月日に０があればチェックしない
            }

            try
            {
                switch (ImportManager.ImportPatern.Date2)
                {
                    // Date2 0, such as "12月31日": width at most 8, the month before 月 up to 2
                    // digits, and the day after 月 (with 日 removed) up to 2 digits.
                    case 0:
                        {
                            if (isStrLengthOK(inp_date, 8) == false) return false;
                            TS = inp_date.Substring(0, inp_date.IndexOf("月"));
                            if (isSeisu(TS, out TC) == false) return false;
                            if (isSeisuLengthOK(TC, 2) == false) return false;
                            if (inp_date.IndexOf("日") > 0)
                            {
                                TS = inp_date.Substring(inp_date.IndexOf("月") + 1).Replace("日", "");
                                if (isSeisu(TS, out TC) == false) return false;
                                if (isSeisuLengthOK(TC, 2) == false) return false;
                            }
                            break;
                        }
                    // Any other Date2, such as "12/31": width at most 5, with exactly two parts,
                    // each at most 2 wide and parsable as an integer.
                    default:
                        {
                            if (isStrLengthOK(inp_date, 5) == false) return false;
                            kugiriC = inp_date.Split('/');
                            if (kugiriC.Length != 2) return false;
                            if (isStrLengthOK(kugiriC[0], 2) == false) return false;
                            if (isSeisu(kugiriC[0], out TC) == false) return false;
                            if (isStrLengthOK(kugiriC[1], 2) == false) return false;
                            if (isSeisu(kugiriC[1], out TC) == false) return false;
                            break;
                        }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 与えられた日付を元号・年・月・日に分解する（必要なら和暦に変換する）
        /// </summary>
        /// <param name="date_">CSVから与えられる日付文字列</param>
        /// out string 年号
        /// out int 年
        /// out int 月
        /// out int 日
        private void GetDate(string date_, out string nengo_, out int nen_, out int tuki_, out int hi_, bool convertWareki_)
        {
            // Splits a date already accepted by CheckDate into era character, year, month and day,
            // according to the date format. On any exception the values assigned so far are kept,
            // and the rest stay empty or 0.
            nengo_ = "";
            string[] kugiriE;
            int C = nen_ = tuki_ = hi_ = 0;
            try
            {
                switch (ImportManager.ImportPatern.Date.ToString())
                {
                    // The two-character era becomes one character, and year "元" becomes 1, so
                    // "平成元年5月1日" gives 平, 1, 5 and 1. Without 日 the day stays 0.
                    case "0":
                        switch (date_.Substring(0, 2))
                        {
                            case "明治":
                                nengo_ = "明";
                                break;
                            case "大正":
                                nengo_ = "大";
                                break;
                            case "昭和":
                                nengo_ = "昭";
                                break;
                            case "平成":
                                nengo_ = "平";
                                break;
                            case "令和":
                                nengo_ = "令";
                                break;
                        }

                        if (date_.Substring(2, date_.IndexOf("年") - 2) == "元")
                        {
                            nen_ = 1;
                        }
                        else
                        {
                            nen_ = Convert.ToInt32(date_.Substring(2, date_.IndexOf("年") - 2));
                        }

                        tuki_ = Convert.ToInt32(date_.Substring(date_.IndexOf("年") + 1, date_.IndexOf("月") - (date_.IndexOf("年") + 1)));
                        if (date_.IndexOf("日") > 0)
                        {
                            hi_ = Convert.ToInt32(date_.Substring(date_.IndexOf("月") + 1, date_.IndexOf("日") - (date_.IndexOf("月") + 1)));
                        }
                        break;
                    // Fixed positions: "平310430" gives 平, 31, 4 and 30.
                    case "1":
                        switch (date_.Substring(0, 1))
                        {
                            case "明":
                                nengo_ = "明";
                                break;
                            case "大":
                                nengo_ = "大";
                                break;
                            case "昭":
                                nengo_ = "昭";
                                break;
                            case "平":
                                nengo_ = "平";
                                break;
                            case "令":
                                nengo_ = "令";
                                break;
                        }
                        nen_ = Convert.ToInt32(date_.Substring(1, 2));
                        tuki_ = Convert.ToInt32(date_.Substring(3, 2));
                        hi_ = Convert.ToInt32(date_.Substring(5, 2));
                        break;
                    case "2":
                        // Letters map to era characters, so "H31/4/30" gives 平, 31, 4 and 30.
                        kugiriE = date_.Split('/');
                        switch (kugiriE[0].Substring(0, 1))
                        {
                            case "M":
                                nengo_ = "明";
                                break;
                            case "T":
                                nengo_ = "大";
                                break;
                            case "S":
                                nengo_ = "昭";
                                break;
                            case "H":
                                nengo_ = "平";
                                break;
                            case "R":
                                nengo_ = "令";
                                break;
                        }
                        nen_ = Convert.ToInt32(kugiriE[0].Substring(1));
                        tuki_ = Convert.ToInt32(kugiriE[1]);
                        hi_ = Convert.ToInt32(kugiriE[2]);
                        break;
                    case "3":
                        {
                            // ymd packs the date as yyyymmdd, and seireki takes the first four
                            // characters as the western year.
                            kugiriE = date_.Split('/');
                            string iu = kugiriE[0];
                            string ou = int.Parse(kugiriE[1]).ToString("D2");
                            string ie = int.Parse(kugiriE[2]).ToString("D2");
                            int ymd = int.Parse(iu + ou + ie);
                            int seireki = Convert.ToInt32(date_.Substring(0, 4));
                            // With conversion, the era is the constant range that contains ymd,
                            // and the year counts from that range's first western year: 2000 gives
                            // 平 and 2000 - 1989 + 1 = 12, and 2020 gives 令 and 2. The 明 branch
                            // counts from 1900 plus 33, so 1905 gives 38. Dates outside every
                            // range leave the era empty and the year 0.
                            if (convertWareki_)
                            {
                                if (M_START <= ymd && ymd < T_START)
                                {
                                    nengo_ = "明";
                                    C = seireki - int.Parse(M_START.ToString().Substring(0, 4)) + 33;
                                }
                                else if (T_START <= ymd && ymd < S_START)
                                {
                                    nengo_ = "大";
                                    C = seireki - int.Parse(T_START.ToString().Substring(0, 4)) + 1;
                                }
                                else if (S_START <= ymd && ymd < H_START)
                                {
                                    nengo_ = "昭";
                                    C = seireki - int.Parse(S_START.ToString().Substring(0, 4)) + 1;
                                }
                                else if (H_START <= ymd && ymd < R_START)
                                {
                                    nengo_ = "平";
                                    C = seireki - int.Parse(H_START.ToString().Substring(0, 4)) + 1;
                                }
                                else if (R_START <= ymd && ymd < R_END)
                                {
                                    nengo_ = "令";
                                    C = seireki - int.Parse(R_START.ToString().Substring(0, 4)) + 1;
                                }
                                nen_ = C;
                            }
                            else
                            {
                                nen_ = Convert.ToInt32(kugiriE[0]);
                            }

                            tuki_ = Convert.ToInt32(kugiriE[1]);
                            hi_ = Convert.ToInt32(kugiriE[2]);
                            break;
                        }
                    default:
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// 与えられた月日を月・日に分解する
        /// </summary>
        /// <param name="date_">CSVから与えられる日付文字列</param>
        /// out int 月
        /// out int 日
        private void GetDate2(string date_, out int tuki_, out int hi_)
        {
            string[] kugiriE;
            // Month and day according to Date2: "3月15日" and "3/15" both give 3 and 15. Other
            // formats and exceptions leave both at 0.
            hi_ = tuki_ = 0;

            try
            {
                switch (ImportManager.ImportPatern.Date2)
                {
                    case 0:
                        tuki_ = Convert.ToInt32(date_.Substring(0, date_.IndexOf("月")));
                        if (date_.IndexOf("日") > 0)
                        {
                            hi_ = Convert.ToInt32(date_.Substring(date_.IndexOf("月") + 1).Replace("日", ""));
                        }
                        break;
                    case 1:
                        kugiriE = date_.Split('/');
                        tuki_ = Convert.ToInt32(kugiriE[0]);
                        hi_ = Convert.ToInt32(kugiriE[1]);
                        break;
                    default:
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// ◆数字１文字を半角にして返す。数字以外は空文字を返す
        /// </summary>
        /// <param name="number_">入力対象数字列</param>
        private string GetHalfNumber(string number_)
        {
            // Works on exactly one character: "３" and "3" both give "3", while "12" or a letter
            // gives "".
            if (string.IsNullOrEmpty(number_)) return string.Empty;
            switch (number_)
            {
                case "0":
                case "０":
                    return "0";
                case "1":
                case "１":
                    return "1";
                case "2":
                case "２":
                    return "2";
                case "3":
                case "３":
                    return "3";
                case "4":
                case "４":
                    return "4";
                case "5":
                case "５":
                    return "5";
                case "6":
                case "６":
                    return "6";
                case "7":
                case "７":
                    return "7";
                case "8":
                case "８":
                    return "8";
                case "9":
                case "９":
                    return "9";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// ◆数字１文字を全角にして返す。数字以外は空文字を返す
        /// </summary>
        /// <param name="number_">入力対象数字列</param>
        private string GetFullNumber(string number_)
        {
            // The full-width counterpart: "3" gives "３", and anything longer than one digit gives
            // "".
            if (string.IsNullOrEmpty(number_)) return string.Empty;
            switch (number_)
            {
                case "0":
                case "０":
                    return "０";
                case "1":
                case "１":
                    return "１";
                case "2":
                case "２":
                    return "２";
                case "3":
                case "３":
                    return "３";
                case "4":
                case "４":
                    return "４";
                case "5":
                case "５":
                    return "５";
                case "6":
                case "６":
                    return "６";
                case "7":
                case "７":
                    return "７";
                case "8":
                case "８":
                    return "８";
                case "9":
                case "９":
                    return "９";
                default:
                    return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// ◆文字列の長さが指定値と一致するかのチェック
        /// 半角１バイト、全角２バイトで判断します
        /// </summary>
        /// <param name="val_"></param>
        /// <param name="maxlength_"></param>
        /// <returns></returns>
        private bool isStrLengthOK2(string val_, int maxlength_)
        {
            // Exact width match, with half-width counted 1 and others 2: "平310430" is 2 + 6 = 8.
            // Exceptions give false.
            bool blnRet = true;
            try
            {
                int itemlen = 0;
                for (int i = 0; i < val_.Length; i++)
                {
                    itemlen += Row.IsHalfWidth(val_[i].ToString()) ? 1 : 2;
                }
                if (itemlen != maxlength_) blnRet = false;
            }
            catch
            {
                blnRet = false;
            }
            return blnRet;
        }

        /// <summary>
        /// ◆郵便番号を取りだす処理
        /// </summary>
        private string GetYubinStr(string val_, bool _isFront)
        {
            // Width-based split of a postal code. Characters whose running width is at most 3 go
            // to the front, those up to 7 go to the back, and later ones are dropped. "1234567"
            // gives "123" and "4567", and an eighth character is ignored.
            String front = String.Empty; ;
            String back = String.Empty; ;
            int itemlen = 0;			// 順次文字列の数を数える
            try
            {
                for (int i = 0; i < val_.Length; i++)
                {
                    itemlen += Row.IsHalfWidth(val_[i].ToString()) ? 1 : 2;
                    if (itemlen <= 3)
                    {
                        front += val_[i].ToString();
                        continue;
                    }
                    if (itemlen <= 7)
                    {
                        back += val_[i].ToString();
                    }
                }
            }
            catch { }
            return _isFront ? front : back;
        }
        /// <summary>
        /// ◆文字列の長さのチェック
        /// 半角１バイト、全角２バイトで判断します
        /// </summary>
        /// <param name="val_"></param>
        /// <param name="maxlength_"></param>
        /// <returns></returns>
        private bool isStrLengthOK(string val_, int maxlength_)
        {
            // Upper width limit, with line breaks not counted. A limit of 0 skips the count, so
            // any text passes.
            string val2 = val_.Replace("\r", "").Replace("\n", "");
            try
            {
                int itemlen = 0;    // 順次文字列の数を数える
                if (maxlength_ > 0)
                {
                    for (int i = 0; i < val2.Length; i++)
                    {
                        itemlen += Row.IsHalfWidth(val2[i].ToString()) ? 1 : 2;
                    }
                }
                if (itemlen > maxlength_) return false;
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ◆整数型チェック
        /// </summary>
        /// <param name="val_"></param>
        /// <param name="intval_"></param>
        /// <returns></returns>
        private bool isSeisu(string val_, out Int64 intval_)
        {
            // Commas are removed before Int64.TryParse, so "1,234" gives 1234, while "1.5" and
            // blanks fail.
            return Int64.TryParse(val_.Replace(",", ""), out intval_);
        }

        /// <summary>
        /// ◆整数型長さチェック
        /// </summary>
        /// <param name="val_"></param>
        /// <param name="maxlength_"></param>
        /// <returns></returns>
        private bool isSeisuLengthOK(Int64 val_, int maxlength_)
        {
            // Counts the digits of the number's text without the minus sign: -1234 has 4.
            if (val_.ToString().Replace("-", "").ToString().Replace(",", "").ToString().Length <= maxlength_)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ◆小数型チェック
        /// </summary>
        /// <param name="val_"></param>
        /// <returns></returns>
        private bool isSyosu(string val_)
        {
            decimal SV;
            // Parsed with NumberStyles.Any under the current culture, so signs, group separators
            // and currency symbols are accepted.
            if (decimal.TryParse(val_, System.Globalization.NumberStyles.Any, null, out SV))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ◆小数型長さチェック
        /// </summary>
        /// <param name="val_"></param>
        /// <param name="maxInt_"></param>
        /// <param name="maxDec_"></param>
        /// <returns></returns>
        private bool isSyosuLengthOK(string val_, int maxInt_, int maxDec_)
        {
            // Integer digits are those before the point, with "-" and "," removed, and decimal
            // digits are those after it. "12.345" fits MaxInt 2 and MaxDec 3; "123.4" does not fit
            // MaxInt 2.
            string wStr = string.Empty;
            if (val_.IndexOf(".") >= 0)
            {
                wStr = val_.Substring(0, val_.IndexOf("."));
            }
            else
            {
                wStr = val_;
            }

            wStr = wStr.Replace("-", "").Replace(",", "");

            if (wStr.Length > maxInt_) return false;
            if (val_.Substring(val_.IndexOf(".") + 1).Length > maxDec_) return false;
            return true;
        }
        #endregion

        /// <summary>
        /// ◆テキストの読込
        /// </summary>
        /// <param name="fileName_">読込ファイル名</param>
        /// <param name="table_">読込先テーブル</param>
        /// <param name="isCSV_">CSVならtrue、タブ区切りならfalse</param>
        /// <param name="M_">メッセージ管理</param>
        /// <returns></returns>
        public static bool ImportData(string fileName_, DataTable table_
                                            , bool isCSV_, MessageManager M_)
        {
            // フォルダチェック
            FileSystemError fsError
                = FSManager.FolderCheck(Path.GetDirectoryName(fileName_));

            // Any of the lowest four bits set in the folder-check result stops the import. The
            // message is shown with details on, and the previous detail setting is restored.
            if (((int)fsError & 15) != 0)
            {
                // フォルダが正常でないので無視
                bool dispDetail = M_.IsDetailMessageDisp;
                M_.IsDetailMessageDisp = true;
                M_.MessageShow(
                    "HOTEI039",
                    new string[] { fileName_, FSManager.GetFileSystemErrorString(fsError) });
                M_.IsDetailMessageDisp = dispDetail;

                return false;
            }

            // A missing file shows the same message with its own reason and returns false.
            if (File.Exists(fileName_) == false)
            {
                // ファイルが存在しないので無視
                bool dispDetail = M_.IsDetailMessageDisp;
                M_.IsDetailMessageDisp = true;
                M_.MessageShow(
                    "HOTEI039",
                    new string[] { fileName_, "ファイルが存在しません" });
                M_.IsDetailMessageDisp = dispDetail;
                return false;
            }
            FileInfo file = new FileInfo(fileName_);
            // An empty file stops the import before any parsing.
            if (file.Length <= 0)
            {
                M_.MessageShow("HOTEI040", new string[] { fileName_, "ファイルが空（から）です。ファイルの内容を確認してください。" });
                return false;
            }
            // The extension must be .csv for CSV and .txt for tab-separated text, compared without
            // regard to case.
            if ((isCSV_ && string.Compare(file.Extension, ".csv", true) != 0)
                || (!isCSV_ && string.Compare(file.Extension, ".txt", true) != 0))
            {
                M_.MessageShow("HOTEI040", new string[] { fileName_, "指定されたエクセル（" + file.Extension + "）形式のファイルをインポートすることはできません。" });
                return false;
            }
            try
            {
                // Fields after the 300th in a record are dropped.
                int maxReadColumn = 300;	// 最大300列しか読込まない
                // UTF-8 when the TextEncoding setting is 1, otherwise Shift_JIS. The same encoding
                // is used for counting lines and for parsing.
                var encording = ConfigManager.GetInstance().Setting.TextEncoding == 1
                    ? System.Text.Encoding.UTF8 : System.Text.Encoding.GetEncoding("Shift_JIS");
                // Read only to get the line count that scales the progress bar.
                string[] inputFileStrings = File.ReadAllLines(fileName_, encording);

                bool _isEnd = false;
                // A separate stream feeds TextFieldParser, and the finally block closes it after
                // the dialog ends.
                using (FileStream _inputFileStream = new FileStream(fileName_, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        using (DialogProgress1 _dialog = new DialogProgress1())
                        {
                            _dialog.Text = "読込中";
                            _dialog.SetFileName(Environment.NewLine + "インポートファイル処理中(" + Path.GetFileName(fileName_) + ").....");
                            _dialog.SetCopySize(string.Empty);
                            _dialog.SetCancelButtonVisible(true);

                            _dialog.Worker = new ParameterizedThreadStart((s) =>
                            {
                                // ①テキストFile ⇒ DataTable（インポート専用フォーム）
                                try
                                {
                                    TextFieldParser parser = new TextFieldParser(_inputFileStream, encording);

                                    // フィールドが","で区切られているテキストファイルの場合は Delimited
                                    // フィールドが固定長のテキストファイルの場合は FixedWidth を指定する。
                                    parser.TextFieldType = FieldType.Delimited;
                                    // フィールド前後のスペースを削除しない
                                    parser.TrimWhiteSpace = false;
                                    // 区切り文字を指定する
                                    parser.SetDelimiters(new string[] { isCSV_ ? "," : "\t" });

                                    // Each record moves the bar by 100 / line count. A quoted
                                    // field spanning several lines makes one record from many
                                    // lines, so the bar can stay below 100 until the final
                                    // SetPosition(100).
                                    decimal dU = 100.0M / inputFileStrings.LongLength;
                                    decimal dX = 0.0M;
                                    int xi_ = 0;
                                    int xi2 = 0;
                                    // Staging table: 行番号 as Int32 plus 列1 to 列300, all strings.
                                    DataTable importTable = new DataTable();
                                    importTable.Columns.Add("行番号", typeof(Int32));
                                    for (int xB = 1; xB <= maxReadColumn; xB++)
                                    {
                                        importTable.Columns.Add("列" + xB, typeof(string));
                                    }

                                    Int32 rowNo = 0;
                                    while (!parser.EndOfData)
                                    {
                                        string[] tmp_array = parser.ReadFields();

                                        DataRow row1 = importTable.NewRow();
                                        row1.BeginEdit();
                                        // Row numbers are 1-based, in record order.
                                        row1[0] = rowNo + 1;
                                        // xi2 tracks the widest record, capped at 300. It decides
                                        // how many 列 columns table_ receives.
                                        if (xi2 < tmp_array.Length)
                                        {
                                            xi2 = tmp_array.Length;
                                        }
                                        if (xi2 >= maxReadColumn)
                                        {
                                            xi2 = maxReadColumn;
                                        }
                                        for (int xB = 0; xB < tmp_array.Length; xB++)
                                        {
                                            if (xB >= maxReadColumn) break;
                                            // Each field loses trailing whitespace and every tab
                                            // character. Leading spaces stay because
                                            // TrimWhiteSpace is off.
                                            row1[xB + 1] = tmp_array[xB].TrimEnd();
                                            row1[xB + 1] = row1[xB + 1].ToString().Replace("\t", "");
                                        }
                                        row1.EndEdit();
                                        importTable.Rows.Add(row1);

                                        rowNo++;

                                        dX = dX + dU;
                                        if (xi_ < decimal.Round(dX))
                                        {
                                            xi_ = (int)decimal.Round(dX);
                                            _dialog.SetPosition(xi_);
                                        }
                                    }


                                    // table_ receives 行番号 plus 列1 to 列xi2: if the widest record
                                    // had 12 fields, that is 列1 to 列12. table_ must not already
                                    // contain these names, because Columns.Add rejects duplicates.
                                    DataTable dtb = table_;
                                    dtb.Columns.Add("行番号", typeof(Int32));
                                    for (int xB = 1; xB <= xi2; xB++)
                                    {
                                        dtb.Columns.Add("列" + xB, typeof(string));
                                    }
                                    for (int xB = 0; xB < importTable.Rows.Count; xB++)
                                    {
                                        DataRow row1 = dtb.NewRow();
                                        dtb.Rows.Add(row1);
                                    }
                                    // One blank row is added per record, then values are copied by
                                    // column name in 行番号 order.
                                    DataRow[] rowArray = importTable.Select("", "行番号");
                                    for (int xB = 0; xB < dtb.Rows.Count; xB++)
                                    {
                                        for (int xj = 0; xj < dtb.Columns.Count; xj++)
                                        {
                                            if (xj == 0)
                                            {
                                                dtb.Rows[xB]["行番号"] = rowArray[xB]["行番号"];
                                            }
                                            else
                                            {
                                                dtb.Rows[xB]["列" + xj] = rowArray[xB]["列" + xj];
                                            }
                                        }
                                    }
                                    _dialog.SetPosition(100);
                                    _dialog.DialogResult = DialogResult.OK;
                                    _isEnd = true;
                                }
                                catch (Exception exc)
                                {
                                    // If showing the message through the dialog fails, it is shown
                                    // through M_ and the dialog is closed.
                                    try
                                    {
                                        _dialog.DialogResult = DialogResult.Cancel;
                                        _dialog.MessageShow(M_, "HOTEI041", new string[] { "Err1: ", exc.Message });
                                    }
                                    catch
                                    {
                                        M_.MessageShow("HOTEI041", new string[] { "Err1: ", exc.Message });
                                        _dialog.Close();
                                    }
                                }
                            });
                            _dialog.ShowDialog();
                        }
                    }
                    catch (Exception exc)
                    {
                        // Err2 and Err3 label failures around the dialog and before parsing, for
                        // example while reading the file.
                        M_.MessageShow("HOTEI041", new string[] { "Err2: ", exc.Message });
                    }
                    finally
                    {
                        _inputFileStream.Close();
                    }
                }
                // True only when the worker finished without an exception.
                return _isEnd;
            }
            catch (Exception exc)
            {
                M_.MessageShow("HOTEI041", new string[] { "Err3: ", exc.Message });
                return false;
            }
        }

        #region 変更対象行の保持クラス

        /// <summary>
        /// Holders that GetDBRows returns as object. SetTextDataToDataRow casts to the one matching
        /// the import type, so the two switches must agree on each type.
        /// </summary>
        private class KSITYO_DataRows
        {
            public DB.KSITYO1Row KSITYO1Row { get; set; }
        }

        /// <summary>
        /// KOBETU2Row is null when the employee has no KOBETU2 row with a matching VIEWIDX.
        /// </summary>
        private class KSYAIN_DataRows
        {
            public DB.KSYAIN1Row KSYAIN1Row { get; set; }
            public DB.KOBETU2Row KOBETU2Row { get; set; }
        }

        /// <summary>
        /// KSYAIN1Row is used only to find KMESAI1Row by VIEWIDX. SetTextDataToDataRow writes to
        /// KMESAI1Row alone.
        /// </summary>
        private class KMESAI_DataRows
        {
            public DB.KSYAIN1Row KSYAIN1Row { get; set; }
            public DB.KMESAI1Row KMESAI1Row { get; set; }
        }

        private class KJUKYU_DataRows
        {
            public DB.KJUKYU1Row KJUKYU1Row { get; set; }
        }

        private class KFUDOU_DataRows
        {
            public DB.KFUDOU1Row KFUDOU1Row { get; set; }
        }

        /// <summary>
        /// GetDBRows fills GOTRAN1Row with a reused empty row or a new one, never with a row that
        /// already holds data.
        /// </summary>
        private class GOTRAN_DataRows
        {
            public DB.GOTRAN1Row GOTRAN1Row { get; set; }
        }

        #endregion
    }
}
