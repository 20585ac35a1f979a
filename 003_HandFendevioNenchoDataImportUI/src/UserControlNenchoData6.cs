/*
 * Final step of the deduction-form import wizard: it shows a completion message and, on request,
 * writes a CSV report of the import result for each employee. ShowInitialPanel stores the employee
 * list, and the result button's click handler reads that list when it writes the report. For each
 * accepted employee and each form type that employee accepted, the handler writes either one "正常"
 * row or one "要確認" row per problem found. The Output*Result helpers build those rows from the
 * counters, logs and truncation records on SyainData. ShowInitialPanel must run before the button
 * is clicked: with a null list the loop throws, and the catch reports it as message M28.
 * IsExportResultCsv turns true only after a file has been written completely.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;

using Infragistics.Win.Misc;
using WinForms = System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// 年調申告書データ取込ユーザーコントロールです。
    /// </summary>
    internal class UserControlNenchoData6 : UserControlNenchoDataBase
    {
        /// <summary> 社員情報リストです。 </summary>
        private List<SyainData> syainList;

        /// <summary> 取込結果CSVを出力したかどうかを示す値です。 </summary>
        private bool isExportResultCsv = false;

        /// <summary> 必要なデザイナ変数です。 </summary>
        private IContainer components;

        /// <summary> メッセージ表示パネルです。 </summary>
        public WinForms.Panel panel1;

        /// <summary> 取込結果出力ボタンです。 </summary>
        private UltraButton ultraButtonResult;

        /// <summary> 完了メッセージラベルです。 </summary>
        private WinForms.Label label1;

        /// <summary>
        /// 取込結果CSVを出力したかどうかを示す値を取得します。
        /// </summary>
        public bool IsExportResultCsv
        {
            // Starts false and is set only by the click handler after a successful write, so
            // cancelling the dialog or a failed write leaves it unchanged.
            get { return this.isExportResultCsv; }
        }

        /// <summary>
        /// <see cref="UserControlNenchoData6"/>クラスの
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="form_"><see cref="FormNenchoDataImport"/>クラスのインスタンスです。</param>
        internal UserControlNenchoData6(FormNenchoDataImport form_) : base(form_)
        {
            // Must come first, because ultraButtonResult is created inside InitializeComponent and
            // SetTooltip on the next line needs the instance.
            this.InitializeComponent();
            this.SetTooltip(this.ultraButtonResult, "取込結果をCSVファイルで出力します。", "取込結果出力");
            this.SetTooltip(this.buttonClose      , "ダイアログを閉じます。"            , "終了");
        }

        /// <summary>
        /// ユーザーコントロールを初期化します。
        /// </summary>
        /// <param name="syainList_">取込対象の社員リストです。</param>
        internal void ShowInitialPanel(List<SyainData> syainList_)
        {
            // The list is kept by reference, not copied, and is only read when the result button
            // is clicked, so changes the caller makes to it afterwards show up in the CSV.
            this.syainList = syainList_;
        }

        /// <summary>
        /// 取込結果CSV出力ボタンの
        /// クリックイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの送信元です。</param>
        /// <param name="e">イベント データを格納している <see cref="EventArgs"/> クラスの
        /// インスタンスです。</param>
        private void UltraButtonResult_Click(object sender, EventArgs e)
        {
            // Starts empty so the error message in the catch has a value even when the failure
            // happens before the user picks a file.
            string csvFilePath = String.Empty;
            try
            {
                using (WinForms.SaveFileDialog dialog = new WinForms.SaveFileDialog())
                {
                    // The timestamp separates every part with underscores, so the default name has
                    // no colon, which Windows file names do not allow, and a second export gets a
                    // different name.
                    dialog.FileName = "控除申告書データ取込結果_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".csv";
                    // Personal is the user's Documents folder.
                    dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    dialog.Filter = "CSV(コンマ区切り)(*.csv)|*.csv|すべてのファイル(*.*)|*.*";

                    // On cancel nothing is written, no message is shown and the export flag stays
                    // as it was.
                    if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                    {
                        csvFilePath = dialog.FileName;
                        // The stream comes from the dialog itself, so the file the user chose is
                        // the one that is created or overwritten.
                        using (Stream stream = dialog.OpenFile())
                        {
                            // The encoding follows the form's setting: UTF-8 when TextEncoding is
                            // UTF8, otherwise Shift_JIS. Encoding.UTF8 makes the StreamWriter
                            // write a byte-order mark at the start of the file.
                            using (StreamWriter sw = new StreamWriter(stream, this.form.TextEncoding == TextEncoding.UTF8 ? Encoding.UTF8 : Encoding.GetEncoding("Shift_JIS")))
                            {
                                // The header has seven columns. "正常" rows fill only the first
                                // four, and "要確認" rows fill all seven, with the target-item column
                                // left as "" when there is no specific field.
                                sw.WriteLine("\"No.\",\"氏名\",\"取込データ\",\"取込結果\",\"対象項目\",\"処理内容\",\"取込データの入力内容\"");
                                foreach (SyainData syain in this.syainList)
                                {
                                    // Employees whose data was not accepted get no rows at all.
                                    // Each accepted employee then gets rows only for the forms
                                    // whose own Is*Accept flag is set, in the fixed order below.
                                    if (syain.DataAcceptJudge.IsDataAccept)
                                    {
                                        // Embedded double quotes are doubled under CSV quoting
                                        // rules, so a name such as A"B is written as "A""B".
                                        string name = syain.Name.Replace("\"", "\"\"");
                                        // 扶養控除申告書
                                        if (syain.DataAcceptJudge.IsFuyoAccept) { this.OutputFuyoResult(sw, syain); }
                                        // 基礎控除申告書
                                        if (syain.DataAcceptJudge.IsKisoAccept) { sw.WriteLine("\"" + syain.No + "\",\"" + name + "\",\"基礎控除申告書\",\"正常\""); }
                                        // 配偶者控除申告書
                                        if (syain.DataAcceptJudge.IsHaigushaAccept) { sw.WriteLine("\"" + syain.No + "\",\"" + name + "\",\"配偶者控除申告書\",\"正常\""); }
                                        // 特定親族特別控除申告書
                                        if (syain.DataAcceptJudge.IsTokuteiAccept) { this.OutputTokuteiResult(sw, syain); }
                                        // 所得金額調整控除申告書
                                        if (syain.DataAcceptJudge.IsShotokuAccept) { this.OutputShotokuResult(sw, syain); }
                                        // 保険料控除申告書
                                        if (syain.DataAcceptJudge.IsHokenAccept) { this.OutputHokenResult(sw, syain); }
                                        // 住宅借入金等特別控除申告書（住宅特別控除情報）
                                        if (syain.DataAcceptJudge.IsJutakuAccept) { sw.WriteLine("\"" + syain.No + "\",\"" + name + "\",\"住宅借入金特別控除申告書\",\"正常\""); }
                                    }
                                }
                            }
                        }
                        // This runs after both using blocks have closed, so the writer is flushed
                        // and the file closed before the path is reported and the flag is set.
                        this.form.MessageMan .MessageShow("M210", new String[] { Path.GetFileName(csvFilePath), csvFilePath });
                        this.isExportResultCsv = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends up here, whether from the dialog, from opening or writing the
                // file, from a null employee list, or from a duplicate key in one of the label
                // dictionaries. The file may be left partly written, and the flag is not set.
                this.form.MessageMan.MessageShow("M28", new String[] { csvFilePath, ex.Message });
            }
        }

        /// <summary>
        /// 扶養控除申告書の取込結果を出力します。
        /// </summary>
        /// <param name="sw_">出力先の<see cref="StreamWriter"/>クラスのインスタンスです。</param>
        /// <param name="syain_">社員データ情報です。</param>
        private void OutputFuyoResult(StreamWriter sw_, SyainData syain_)
        {
            // 必要情報の準備
            string name = syain_.Name.Replace("\"", "\"\"");
            // ・取込人数超過者がいるかどうか
            bool isExceedNin = syain_.ExcessFamily.Count > 0;
            // ・退職所得者数超過者がいるかどうか
            bool isExceedTailSyotokuNin = syain_.ExcessSeverancePayFamily.Count > 0;

            // ■ 扶養取込人数超過者がいる場合
            if (isExceedNin)
            {
                // One row per excess entry, with an empty target-item column. The entry text goes
                // into the last column as it stands.
                foreach (string meisai in syain_.ExcessFamily)
                {
                    sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"扶養控除申告書\",\"要確認\",\"\",\"扶養親族の取込人数超過のため未取込です。\",\"" + meisai + "\"");
                }
            }
            // Checked separately from the dependant-count excess, so an employee can get rows from
            // both lists.
            if (isExceedTailSyotokuNin)
            {
                foreach (string meisai in syain_.ExcessSeverancePayFamily)
                {
                    sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"扶養控除申告書\",\"要確認\",\"\",\"退職手当等を有する配偶者・扶養親族の取込人数超過のため未取込です。\",\"" + meisai + "\"");
                }
            }

            // ■ データを削除した人
            bool isSakujyo = false;
            // Each entry is a key into syain_.Data, and the value found there, not the key, is
            // written as the input content. Each such row reports family data that stays in place
            // even though it is absent from the import.
            foreach (string meisai in syain_.NotFoundFuyo)
            {
                isSakujyo = true;
                sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"扶養控除申告書\",\"要確認\",\"\",\"取込データには存在しませんが既存の家族情報は残したままにしています。ご確認ください。\",\"" + syain_.Data[meisai] + "\"");
            }

            // ■ 文字数超過の取込
            bool isExceedLength = false;

            // 文字数超過者情報辞書
            if (syain_.ExcessString != null && syain_.ExcessString.Count > 0)
            {
                // Maps ExcessString keys to readable labels for the target-item column. It is
                // built only when there is at least one truncation to report. Every key must be
                // unique, because a duplicate in Add throws and aborts the whole export through
                // the click handler's catch.
                Dictionary<string, string> excessList = new Dictionary<string, string>()
                {
                    { "KARI_KSYAIN_D_1_C18"       , "本人－住所" },
                    { "KARI_KOBETU_D_2_C407"      , "本人－世帯主の氏名" },
                    { "KARI_KOBETU_D_2_C408"      , "本人－あなたとの続柄" },
                    { "KARI_KOBETU_D_2_C421"      , "配偶者－氏名" },
                    { "KARI_KOBETU_D_2_C1503"     , "配偶者－フリガナ" },
                    { "KARI_KOBETU_D_2_C433"      , "配偶者－住所又は居所" },
                    { "KARI_KOBETU_D_2_C1501"     , "配偶者－生計を一にする事実" },
                    { "KARI_KOBETU_D_2_C434"      , "配偶者－異動月日及び事由" },
                };
                // Ten dependants, with each field's key advancing by 20 per dependant. For
                // example, i = 2 gives name C481 and furigana C1563, labelled 扶養親族3. The six
                // series differ in their remainder mod 20 (or lie in separate ranges), so they
                // never collide.
                for (int i = 0; i < 10; i++)
                {
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (441  + (20 * i))), string.Format("扶養親族{0}－氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (1523 + (20 * i))), string.Format("扶養親族{0}－フリガナ", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (442  + (20 * i))), string.Format("扶養親族{0}－続柄", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (453  + (20 * i))), string.Format("扶養親族{0}－住所又は居所", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (1521 + (20 * i))), string.Format("扶養親族{0}－生計を一にする事実", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (454  + (20 * i))), string.Format("扶養親族{0}－異動月日及び事由", i + 1));
                }
                // Four dependants claimed by another earner, with a stride of 30. For example, i =
                // 1 gives name C1772 and address C1779. The highest key produced is C1844, which
                // stays clear of the single keys C1901 to C1915 that follow.
                for (int i = 0; i < 4; i++)
                {
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (1742 + (30 * i))), string.Format("他の所得者が控除を受ける扶養親族{0}－氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (1741 + (30 * i))), string.Format("他の所得者が控除を受ける扶養親族{0}－フリガナ", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (1743 + (30 * i))), string.Format("他の所得者が控除を受ける扶養親族{0}－続柄", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (1749 + (30 * i))), string.Format("他の所得者が控除を受ける扶養親族{0}－住所又は居所", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (1750 + (30 * i))), string.Format("他の所得者が控除を受ける扶養親族{0}－《他の所得者》氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (1751 + (30 * i))), string.Format("他の所得者が控除を受ける扶養親族{0}－《他の所得者》続柄", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (1753 + (30 * i))), string.Format("他の所得者が控除を受ける扶養親族{0}－《他の所得者》住所又は居所", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_2_C{0}"  , (1754 + (30 * i))), string.Format("他の所得者が控除を受ける扶養親族{0}－異動月日及び事由", i + 1));
                }
                // Single keys for the severance-pay family member and for the employee's own
                // disability entry. They do not overlap the generated ranges.
                excessList.Add("KARI_KOBETU_D_2_C1902"            , "退職手当等を有する配偶者・扶養親族－氏名");
                excessList.Add("KARI_KOBETU_D_2_C1901"            , "退職手当等を有する配偶者・扶養親族－フリガナ");
                excessList.Add("KARI_KOBETU_D_2_C1903"            , "退職手当等を有する配偶者・扶養親族－続柄");
                excessList.Add("KARI_KOBETU_D_2_C1910"            , "退職手当等を有する配偶者・扶養親族－住所又は居所");
                excessList.Add("KARI_KOBETU_D_2_C1915"            , "退職手当等を有する配偶者・扶養親族－異動月日及び事由");
                excessList.Add("KARI_KOBETU_D_2_C635"             , "本人－障害者等の内容");
                excessList.Add("KARI_KOBETU_D_2_C636"             , "本人－異動月日及び事由");

                // Only keys listed in this table are reported here. Other ExcessString entries are
                // left for the other form helpers, which use their own tables.
                foreach (string field in excessList.Keys)
                {
                    if (syain_.ExcessString.ContainsKey(field))
                    {
                        isExceedLength = true;
                        sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"扶養控除申告書\",\"要確認\",\"" + excessList[field] + "\",\"文字数超過部分を削除しました。\",\"" + syain_.ExcessString[field] + "\"");
                    }
                }
            }

            // The plain "正常" row is written only when none of the four kinds of problem produced a
            // row, so a form never gets both a normal row and a check row.
            if (!isExceedLength && !isSakujyo && !isExceedNin && !isExceedTailSyotokuNin) { sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"扶養控除申告書\",\"正常\""); }
        }

        /// <summary>
        /// 特定親族特別控除申告書の取込結果を出力します。
        /// </summary>
        /// <param name="sw_">出力先の<see cref="StreamWriter"/>クラスのインスタンスです。</param>
        /// <param name="syain_">社員データ情報です。</param>
        private void OutputTokuteiResult(StreamWriter sw_, SyainData syain_)
        {
            // ■ 必要情報の準備
            string name = syain_.Name.Replace("\"", "\"\"");

            // ■ 取込人数超過明細
            foreach (string meisai in syain_.TokuteiOverMeisai)
            {
                // One row per dependant that was not imported because the count limit was
                // exceeded, with an empty target-item column.
                sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"特定親族特別控除申告書\",\"要確認\",\"\",\"特定親族の取込人数超過のため未取込です。\",\"" + meisai + "\"");
            }
            // ■ 文字数超過情報
            foreach (TokuteiExcess tok in syain_.tokuteiExcesses)
            {
                // For each truncated field, the name and text stored on the TokuteiExcess entry
                // are written directly, without a lookup table as the other helpers use.
                sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"特定親族特別控除申告書\",\"要確認\",\"" + tok.Name + "\",\"文字数超過部分を削除しました。\",\"" + tok.Text + "\"");
            }

            // The normal row depends directly on both lists being empty instead of on flags, so it
            // matches the two loops above exactly.
            if (syain_.TokuteiOverMeisai.Count == 0 && syain_.tokuteiExcesses.Count == 0) { sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"特定親族特別控除申告書\",\"正常\""); }
        }

        /// <summary>
        /// 所得金額調整控除申告書の取込結果を出力します。
        /// </summary>
        /// <param name="sw_">出力先の<see cref="StreamWriter"/>クラスのインスタンスです。</param>
        /// <param name="syain_">社員データ情報です。</param>
        private void OutputShotokuResult(StreamWriter sw_, SyainData syain_)
        {
            // ■ 必要情報の準備
            string name = syain_.Name.Replace("\"", "\"\"");

            // ■ 文字数超過者情報辞書
            bool isExceedLength = false;
            // The table holds only two keys from the D_8 group, and is built only when some
            // truncation exists.
            if (syain_.ExcessString != null && syain_.ExcessString.Count > 0)
            {
                Dictionary<string, string> excessList = new Dictionary<string, string>()
                {
                    { "KARI_KOBETU_D_8_C1940"     , "扶養親族等の氏名"                     },
                    { "KARI_KOBETU_D_8_C1938"     , "特別障害者に該当する事実"             }
                };

                foreach (string field in excessList.Keys)
                {
                    if (syain_.ExcessString.ContainsKey(field))
                    {
                        isExceedLength = true;
                        sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"所得金額調整控除申告書\",\"要確認\",\"" + excessList[field] + "\",\"文字数超過部分を削除しました。\",\"" + syain_.ExcessString[field] + "\"");
                    }
                }
            }
            // ■ 取込人数超過のテキスト
            bool isExceedNin = !String.IsNullOrEmpty(syain_.Data["KARI_KOBETU_D_8_C1955"]);
            // A count excess is detected by non-empty text in field C1955, and that same text is
            // written as the input content. An empty string or null there means no excess.
            if (isExceedNin) { sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"所得金額調整控除申告書\",\"要確認\",\"扶養親族等の氏名\",\"取込人数超過のため、要件該当者未取込\",\"" + syain_.Data["KARI_KOBETU_D_8_C1955"] + "\""); }

            // One normal row only when neither a truncation nor a count excess was reported.
            if (!isExceedLength && !isExceedNin)
            {
                sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"所得金額調整控除申告書\",\"正常\"");
            }
        }

        /// <summary>
        /// 保険料控除申告書の取込結果を出力します。
        /// </summary>
        /// <param name="sw_">出力先の<see cref="StreamWriter"/>クラスのインスタンスです。</param>
        /// <param name="syain_">社員データ情報です。</param>
        private void OutputHokenResult(StreamWriter sw_, SyainData syain_)
        {
            // 必要情報の準備
            string name = syain_.Name.Replace("\"", "\"\"");

            // ■ 文字数超過者情報辞書
            bool isExceedLength = false;
            // As in the other helpers, label keys must stay unique, because Add throws on a
            // duplicate and that aborts the export.
            if (syain_.ExcessString != null && syain_.ExcessString.Count > 0)
            {
                // Keys follow a stride of 10 per row. For general life insurance, row 1 is C801 to
                // C806, row 2 is C811 to C816 and row 3 is C821 to C826, while row 4 sits
                // separately at C1401 to C1406. Offset 3 is skipped in every group.
                Dictionary<string, string> excessList = new Dictionary<string, string>();
                // 生命保険料控除 - 一般の生命保険料
                for (int i = 0; i < 3; i++)
                {
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (801 + (10 * i))), string.Format("生命保険料控除－一般の生命保険料－{0}行目－保険会社等の名称", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (802 + (10 * i))), string.Format("生命保険料控除－一般の生命保険料－{0}行目－保険等の種類", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (804 + (10 * i))), string.Format("生命保険料控除－一般の生命保険料－{0}行目－契約者氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (805 + (10 * i))), string.Format("生命保険料控除－一般の生命保険料－{0}行目－受取人氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (806 + (10 * i))), string.Format("生命保険料控除－一般の生命保険料－{0}行目－続柄", i + 1));
                }
                excessList.Add("KARI_KOBETU_D_4_C1401", "生命保険料控除－一般の生命保険料－4行目－保険会社等の名称");
                excessList.Add("KARI_KOBETU_D_4_C1402", "生命保険料控除－一般の生命保険料－4行目－保険等の種類");
                excessList.Add("KARI_KOBETU_D_4_C1404", "生命保険料控除－一般の生命保険料－4行目－契約者氏名");
                excessList.Add("KARI_KOBETU_D_4_C1405", "生命保険料控除－一般の生命保険料－4行目－受取人氏名");
                excessList.Add("KARI_KOBETU_D_4_C1406", "生命保険料控除－一般の生命保険料－4行目－続柄");

                // 生命保険料控除 - 介護医療保険料
                for (int i = 0; i < 2; i++)
                {
                    // Long-term care rows 1 and 2 are C1411 to C1416 and C1421 to C1426, and row 3
                    // jumps to C1471 to C1476.
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (1411 + (10 * i))), string.Format("生命保険料控除－介護医療保険料－{0}行目－保険会社等の名称", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (1412 + (10 * i))), string.Format("生命保険料控除－介護医療保険料－{0}行目－保険等の種類", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (1414 + (10 * i))), string.Format("生命保険料控除－介護医療保険料－{0}行目－契約者氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (1415 + (10 * i))), string.Format("生命保険料控除－介護医療保険料－{0}行目－受取人氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (1416 + (10 * i))), string.Format("生命保険料控除－介護医療保険料－{0}行目－続柄", i + 1));
                }
                excessList.Add("KARI_KOBETU_D_4_C1471", "生命保険料控除－介護医療保険料－3行目－保険会社等の名称");
                excessList.Add("KARI_KOBETU_D_4_C1472", "生命保険料控除－介護医療保険料－3行目－保険等の種類");
                excessList.Add("KARI_KOBETU_D_4_C1474", "生命保険料控除－介護医療保険料－3行目－契約者氏名");
                excessList.Add("KARI_KOBETU_D_4_C1475", "生命保険料控除－介護医療保険料－3行目－受取人氏名");
                excessList.Add("KARI_KOBETU_D_4_C1476", "生命保険料控除－介護医療保険料－3行目－続柄");

                // 生命保険料控除 - 個人年金保険料
                for (int i = 0; i < 2; i++)
                {
                    // Private pension rows 1 and 2 are C831 and C841 based, and row 3 is at C1431
                    // to C1436, between the long-term care ranges without touching them.
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (831 + (10 * i))), string.Format("生命保険料控除－個人年金保険料－{0}行目－保険会社等の名称", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (832 + (10 * i))), string.Format("生命保険料控除－個人年金保険料－{0}行目－保険等の種類", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (834 + (10 * i))), string.Format("生命保険料控除－個人年金保険料－{0}行目－契約者氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (835 + (10 * i))), string.Format("生命保険料控除－個人年金保険料－{0}行目－受取人氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (836 + (10 * i))), string.Format("生命保険料控除－個人年金保険料－{0}行目－続柄", i + 1));
                }
                excessList.Add("KARI_KOBETU_D_4_C1431", "生命保険料控除－個人年金保険料－3行目－保険会社等の名称");
                excessList.Add("KARI_KOBETU_D_4_C1432", "生命保険料控除－個人年金保険料－3行目－保険等の種類");
                excessList.Add("KARI_KOBETU_D_4_C1434", "生命保険料控除－個人年金保険料－3行目－契約者氏名");
                excessList.Add("KARI_KOBETU_D_4_C1435", "生命保険料控除－個人年金保険料－3行目－受取人氏名");
                excessList.Add("KARI_KOBETU_D_4_C1436", "生命保険料控除－個人年金保険料－3行目－続柄");

                // 地震保険料控除
                for (int i = 0; i < 2; i++)
                {
                    // Two earthquake insurance rows, C871 and C881 based. Offset 5 here is the
                    // resident's name instead of the recipient's.
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (871 + (10 * i))), string.Format("地震保険料控除－{0}行目－保険会社等の名称", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (872 + (10 * i))), string.Format("地震保険料控除－{0}行目－保険等の種類", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (874 + (10 * i))), string.Format("地震保険料控除－{0}行目－契約者氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (875 + (10 * i))), string.Format("地震保険料控除－{0}行目－居住者等氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (876 + (10 * i))), string.Format("地震保険料控除－{0}行目－続柄", i + 1));
                }

                for (int i = 0; i < 3; i++)
                {
                    // Three social insurance rows, C901, C911 and C921 based, each with four
                    // consecutive fields.
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (901 + (10 * i))), string.Format("社会保険料控除－{0}行目－社会保険の種類", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (902 + (10 * i))), string.Format("社会保険料控除－{0}行目－支払先名称", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (903 + (10 * i))), string.Format("社会保険料控除－{0}行目－負担者氏名", i + 1));
                    excessList.Add(string.Format("KARI_KOBETU_D_4_C{0}", (904 + (10 * i))), string.Format("社会保険料控除－{0}行目－続柄", i + 1));
                }

                // Only keys in this table are reported. Each hit sets the flag that suppresses the
                // closing normal row.
                foreach (string field in excessList.Keys)
                {
                    if (syain_.ExcessString.ContainsKey(field))
                    {
                        isExceedLength = true;
                        sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"保険料控除申告書\",\"要確認\",\"" + excessList[field] + "\",\"文字数超過部分を削除しました。\",\"" + syain_.ExcessString[field] + "\"");
                    }
                }
            }

            // ■ 保険料控除明細枚数合算情報
            bool existHokenMeisai = false;
            // A null log is treated the same as an empty one.
            if (syain_.HokenMeisaiLog != null && syain_.HokenMeisaiLog.Count > 0)
            {
                existHokenMeisai = true;
                foreach (string text in syain_.HokenMeisaiLog)
                {
                    // These rows carry the result "正常" but leave the target-item and action
                    // columns empty (unquoted ,,), putting the log text in the seventh column.
                    sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"保険料控除申告書\",\"正常\",,,\"" + text + "\"");
                }
            }

            // The plain normal row is omitted when log rows were written, because those rows
            // already carry "正常" for this form.
            if (!isExceedLength && !existHokenMeisai) { sw_.WriteLine("\"" + syain_.No + "\",\"" + name + "\",\"保険料控除申告書\",\"正常\""); }
        }

        /// <summary>
        /// 使用しているすべてのリソースを
        /// 破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を設定し、それ以外の場合は false を設定する値です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The child controls and the base
            // resources are handled by the base Dispose call.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Called in every case, including when disposing is false, so the base class can
            // release its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new WinForms.Panel();
            this.label1 = new WinForms.Label();
            this.ultraButtonResult = new UltraButton();
            ((ISupportInitialize)(this.ultraGroupBoxButton)).BeginInit();
            this.ultraGroupBoxButton.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonClose
            //
            this.buttonClose.Text = "終了(&X)";
            //
            // buttonNext
            //
            this.buttonNext.Location = new Point(514, 10);
            this.buttonNext.Visible = false;
            //
            // buttonBack
            //
            this.buttonBack.Location = new Point(403, 10);
            this.buttonBack.Visible = false;
            //
            // ultraGroupBoxButton
            //
            this.ultraGroupBoxButton.Controls.Add(this.ultraButtonResult);
            this.ultraGroupBoxButton.Controls.SetChildIndex(this.buttonBack, 0);
            this.ultraGroupBoxButton.Controls.SetChildIndex(this.buttonNext, 0);
            this.ultraGroupBoxButton.Controls.SetChildIndex(this.buttonHelp, 0);
            this.ultraGroupBoxButton.Controls.SetChildIndex(this.buttonClose, 0);
            this.ultraGroupBoxButton.Controls.SetChildIndex(this.ultraButtonResult, 0);
            //
            // panel1
            //
            this.panel1.AutoScroll = true;
            this.panel1.BackgroundImageLayout = WinForms.ImageLayout.Center;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = WinForms.DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1008, 515);
            this.panel1.TabIndex = 0;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(40, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(724, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = "控除申告書データの取込が完了しました。\r\n今回の取込に関する確認事項や取込結果は、「取込結果出力」ボタンよりCSVファイルを出力し、確認を行ってください。";
            //
            // ultraButtonResult
            //
            this.ultraButtonResult.Anchor = WinForms.AnchorStyles.Top | WinForms.AnchorStyles.Right;
            this.ultraButtonResult.ImageSize = new Size(24, 24);
            this.ultraButtonResult.Location = new Point(736, 10);
            this.ultraButtonResult.Margin = new WinForms.Padding(3, 5, 3, 5);
            this.ultraButtonResult.Name = "ultraButtonResult";
            this.ultraButtonResult.Size = new Size(116, 30);
            this.ultraButtonResult.TabIndex = 4;
            this.ultraButtonResult.Text = "取込結果出力(&R)";
            this.ultraButtonResult.Click += new EventHandler(this.UltraButtonResult_Click);
            //
            // UserControlNenchoData6
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = WinForms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Name = "UserControlNenchoData6";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panelButton, 0);
            ((ISupportInitialize)(this.ultraGroupBoxButton)).EndInit();
            this.ultraGroupBoxButton.ResumeLayout(false);
            this.panelButton.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
