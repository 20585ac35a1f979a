/*
 * Moves name and number data between the per-form grids and delimited text files, running each job
 * inside a DialogProgress1 whose _method delegate does the work and whose DialogResult becomes the
 * method's bool result. CSVDataOutput writes one file, while CSVDataOutputMatome loops over a map
 * of file names to form kinds and asks about overwriting each existing file until "all yes" is
 * chosen. CSVDataInput works in two steps, each in its own dialog: it parses the file into a
 * DataTable, then hands that table to the grid. All three pick the text encoding the same way:
 * UTF-8 when the configured TextEncoding is 1, otherwise Shift_JIS. Exceptions are turned into
 * message codes through LambdaException.JudgmentException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 外国人・個人番号入力ダイアログ
    /// </summary>
    public partial class MyNumberInputDialogHotei2 : Hand.Fendevio.Lambda.MyNumberInput.FormMyNumberBase
    {
        /// <summary>
        /// CSV出力時の報告用
        /// </summary>
        private class UnityMynumberInfo
        {
            /// <summary>
            /// Holds one report entry's location as strings: table name, source view index, key,
            /// sub key and field number.
            /// </summary>
            public string TableName { get; set; }
            public string SrcViewIdx { get; set; }
            public string Key { get; set; }
            public string SubKey { get; set; }
            public string FieldNo { get; set; }
        }

        /// <summary>
        /// CSVを出力する
        /// </summary>
        public bool CSVDataOutput(string fileName, CSVTyohyo csvTyohyo, bool isCSV, ref string message, bool _isOutPut)
        {
            // The work goes into the dialog's _method delegate before ShowDialog, and the delegate
            // reports success or failure only through dialog.DialogResult, which the method
            // returns at the end.
            using (var dialog = new Lambda.DialogProgress1(""))
            {
                dialog._method = delegate(object e)
                {
                    try
                    {
                        // Starting at "Yes" means a file that does not exist yet is written
                        // without any prompt.
                        var result = "Yes";
                        dialog.SetFileName(System.IO.Path.GetFileName(fileName));
                        if (System.IO.File.Exists(fileName))
                        {
                            try
                            {
                                // Asks whether to overwrite the existing file; if showing the
                                // prompt throws, the exception is swallowed, result stays "Yes"
                                // and the file is overwritten.
                                result = dialog.MessageShow(messageManagerKobetu, "HOTEI049", "\"" + System.IO.Path.GetFileName(fileName) + "\"", System.IO.Path.GetDirectoryName(fileName));
                            }
                            catch { }
                        }

                        // Any answer other than a yes skips writing, yet DialogResult is still set
                        // to OK, so declining to overwrite also returns true.
                        if (result == "Yes" || result == "Yes024" || result == "AllYes024")
                        {
                            //出力用バッファに入れる
                            var sb = new global::System.Text.StringBuilder();
                            string[] args = null;

                            // Every enum member gets the same field list { "shimei", "Number" },
                            // and only the header text differs: 社員情報 and 退職所得 use 個人番号, the other
                            // five use 法人(個人)番号.
                            switch (csvTyohyo)
                            {
                                case CSVTyohyo.社員情報:
                                    sb.Append("氏名,個人番号");
                                    args = new[] { "shimei", "Number" };
                                    break;
                                case CSVTyohyo.退職所得:
                                    sb.Append("氏名,個人番号");
                                    args = new[] { "shimei", "Number" };
                                    break;
                                case CSVTyohyo.報酬料金等:
                                case CSVTyohyo.不動産:
                                case CSVTyohyo.非居住者_給与等:
                                case CSVTyohyo.非居住者_使用料:
                                case CSVTyohyo.配当等:
                                    sb.Append("氏名,法人(個人)番号");
                                    args = new[] { "shimei", "Number" };
                                    break;
                            }

                            // The line break follows the header, so the grid's rows begin on the
                            // second line of the file.
                            sb.Append(global::System.Environment.NewLine);

                            var grid = GetGrid(csvTyohyo);
                            grid.IsCSV = isCSV;
                            // The grid appends its rows to sb and returns whether the buffer
                            // should be written; the dialog is passed so the grid can drive the
                            // progress display.
                            if (grid.OutPutExecute(args, ref sb, dialog))
                            {
                                if (!string.IsNullOrEmpty(sb.ToString()))
                                {
                                    //ファイルに書き出す
                                    using (var sw = new global::System.IO.StreamWriter(fileName, false,
                                        Lambda.ConfigManager.GetInstance().Setting.TextEncoding == 1
                                            ? global::System.Text.Encoding.UTF8
                                            : global::System.Text.Encoding.GetEncoding("Shift_JIS")))
                                    {
                                        // The writer was opened with append false, so an existing
                                        // file is truncated and replaced by the buffer.
                                        sw.Write(sb);
                                        _isOutPut = true;
                                    }
                                }
                            }
                            // The bar is forced to 100 after the write step, whether or not the
                            // grid produced output.
                            dialog.SetPosition(100);
                        }
                        dialog.DialogResult = DialogResult.OK;
                    }
                    catch (global::System.Exception ex)
                    {
                        // HOTEI022 is the fallback for any exception that JudgmentException does
                        // not classify as M17 to M20.
                        var eMsg = "HOTEI022";
                        var le = new Hand.Fendevio.MahoujinCommon2.LambdaException("", ex);
                        var judgmentException = le.JudgmentException();
                        switch (judgmentException)
                        {
                            case "M17":
                                eMsg = "HOTEI018";
                                break;
                            case "M18":
                                eMsg = "HOTEI019";
                                break;
                            case "M19":
                                eMsg = "HOTEI020";
                                break;
                            case "M20":
                                eMsg = "HOTEI021";
                                break;
                        }
                        //詳細メッセージがなしでは、なぞ過ぎる。
                        messageManagerKobetu.IsDetailMessageDisp = true;
                        dialog.MessageShow(messageManagerKobetu, eMsg, ex.Message, le.GetExceptionDetailString());
                        // The detail flag is reset right after the message so later messages from
                        // the same manager show no details.
                        messageManagerKobetu.IsDetailMessageDisp = false;
                        // Cancel makes the method return false after ShowDialog.
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                };
                dialog.ShowDialog();
                return dialog.DialogResult == DialogResult.OK;
            }
        }

        /// <summary>
        /// CSV出力（まとめ）
        /// </summary>
        public bool CSVDataOutputMatome(string dir, Dictionary<string, CSVTyohyo> dic, ref string message,  bool isCSV_, bool IsEmptyNumber_, List<string> list)
        {
            using (var dialog = new Lambda.DialogProgress1(""))
            {
                // _result is declared outside the loop so an "AllYes024" answer carries over and
                // suppresses the prompt for every later file.
                var _result = "";
                dialog._method = delegate(object e)
                {
                    try
                    {
                        var i = 0;
                        foreach (var d in dic)
                        {
                            // Unless "all yes" was chosen, each file starts from "Yes024", so a
                            // file that does not exist is written without asking.
                            if (_result != "AllYes024" )
                            {
                                _result = "Yes024";
                            }

                            var fileName = global::System.IO.Path.Combine(dir, d.Key);
                            // The current path is stored in _errFileName so the catch block can
                            // find the file that was being written when an error occurred.
                            _errFileName = fileName;

                            dialog.SetFileName(d.Key);

                            if (global::System.IO.File.Exists(fileName))
                            {
                                try
                                {
                                    if (_result != "AllYes024")
                                    {
                                        // The prompt is shown only for existing files; if showing
                                        // it throws, _result keeps "Yes024" and the file is
                                        // overwritten.
                                        _result = dialog.MessageShow(messageManagerKobetu, "HOTEI049", "\"" + d.Key + "\"", dir);
                                    }
                                }
                                catch { }
                            }

                            // "Yes024" and "AllYes024" write the file, and "No024" skips just this
                            // file and moves on. Any other answer sets "Cancel024" and leaves the
                            // loop, so the files after it are not written.
                            if (_result == "Yes024" || _result == "AllYes024")
                            {
                                //出力用バッファに入れる
                                var sb = new global::System.Text.StringBuilder();
                                string[] args = null;

                                //ヘッダー行の追加 
                                switch (d.Value)
                                {
                                    case CSVTyohyo.社員情報:
                                        sb.Append("氏名,個人番号");
                                        args = new[] { "shimei", "Number" };
                                        break;
                                    case CSVTyohyo.退職所得:
                                        sb.Append("氏名,個人番号");
                                        args = new[] { "shimei", "Number" };
                                        break;
                                    case CSVTyohyo.報酬料金等:
                                    case CSVTyohyo.不動産:
                                    case CSVTyohyo.非居住者_給与等:
                                    case CSVTyohyo.非居住者_使用料:
                                    case CSVTyohyo.配当等:
                                        sb.Append("氏名,法人(個人)番号");
                                        args = new[] { "shimei", "Number" };
                                        break;
                                }

                                sb.Append(global::System.Environment.NewLine);
                                
                                // A grid is looked up per entry, so each file in the map can use a
                                // different form's grid.
                                var grid = GetGrid(d.Value);
                                grid.IsCSV = isCSV_;
                                // This call passes IsEmptyNumber_ instead of the dialog, unlike
                                // the single-file export.
                                if (grid.OutPutExecute(args, ref sb, IsEmptyNumber_))
                                {
                                    if (!string.IsNullOrEmpty(sb.ToString()))
                                    {
                                        //ファイルに書き出す
                                        using (var sw = new global::System.IO.StreamWriter(fileName, false,
                                            Lambda.ConfigManager.GetInstance().Setting.TextEncoding == 1
                                                ? global::System.Text.Encoding.UTF8
                                                : global::System.Text.Encoding.GetEncoding("Shift_JIS")))
                                        {
                                            sw.Write(sb);
                                            // Only names of files that were actually written are
                                            // added, so after the loop the list holds the names of
                                            // those files.
                                            list.Add(d.Key);
                                        }
                                    }
                                }
                            }
                            else if (_result != "No024")
                            {
                                //中止する
                                _result = "Cancel024";
                                break;
                            }
                            i++;
                            // Integer progress: with 3 files the bar moves to 33 after the first
                            // and 66 after the second, and the last step is skipped so the 100 set
                            // below is not repeated.
                            if (i != dic.Count)
                            {
                                dialog.SetPosition(i * 100 / dic.Count);
                            }
                        }
                        // After a cancel the bar stays at its last position, but DialogResult is
                        // still set to OK, so the method returns true.
                        if (_result != "Cancel024")
                        {
                            dialog.SetPosition(100);
                        }
                        dialog.DialogResult = DialogResult.OK;
                    }
                    catch (global::System.Exception ex)
                    {
                        var eMsg = "HOTEI022";
                        var le = new Hand.Fendevio.MahoujinCommon2.LambdaException("", ex);
                        var judgmentException = le.JudgmentException();
                        switch (judgmentException)
                        {
                            case "M17":
                                eMsg = "HOTEI018";
                                break;
                            case "M18":
                                eMsg = "HOTEI019";
                                break;
                            case "M19":
                                eMsg = "HOTEI020";
                                break;
                            case "M20":
                                eMsg = "HOTEI021";
                                // For M20, a zero-length file left at _errFileName is deleted and
                                // its name is dropped from list. FileInfo.Name is only the
                                // file-name part, so this matches keys that have no directory in
                                // them.
                                try
                                {
                                    var fi = new global::System.IO.FileInfo(_errFileName);
                                    if (fi.Exists && fi.Length == 0)
                                    {
                                        // Errors during this cleanup are swallowed so the error
                                        // message below is still shown.
                                        fi.Delete();
                                    }
                                    if (list.Contains(fi.Name))
                                    {
                                        list.Remove(fi.Name);
                                    }
                                }
                                catch
                                {
                                }
                                break;
                        }
                        //詳細メッセージがなしでは、なぞ過ぎる。
                        messageManagerKobetu.IsDetailMessageDisp = true;
                        dialog.MessageShow(messageManagerKobetu, eMsg, ex.Message, le.GetExceptionDetailString());
                        messageManagerKobetu.IsDetailMessageDisp = false;
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                };
                dialog.ShowDialog();
                return dialog.DialogResult == DialogResult.OK;
            }
        }

        /// <summary>
        /// CSV入力
        /// </summary>
        public bool CSVDataInput(bool isCSV, string fileName, CSVTyohyo csvTyohyo, bool _isInPut)
        {
            //結果格納用
            System.Data.DataTable _csvTable = new System.Data.DataTable();
            Hand.Fendevio.Lambda.MyNumberInput.MynumberGrid _grid = null;
            //手持ち用のファイル入力
            using (var _inputFileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                using (var dialog0 = new Lambda.DialogProgress1(""))
                {
                    dialog0._method = delegate (object sender)
                    {
                        try
                        {
                            // TextFieldParser splits the lines into fields and handles quoted
                            // fields, using the same encoding rule as the export.
                            using (var parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(_inputFileStream, Hand.Fendevio.Lambda.ConfigManager.GetInstance().Setting.TextEncoding == 1 ? global::System.Text.Encoding.UTF8 : global::System.Text.Encoding.GetEncoding("Shift_JIS")))
                            {
                                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                                // Turning trimming off keeps leading and trailing spaces in field
                                // values exactly as they are in the file.
                                parser.TrimWhiteSpace = false;
                                // isCSV chooses a comma or a tab as the one delimiter.
                                parser.SetDelimiters(new[] { isCSV ? "," : "\t" });

                                _grid = GetGrid(csvTyohyo);
                                _grid.IsCSV = isCSV;

                                // SetCSVTable fills _csvTable from the parser; the flag is true
                                // only for 社員情報 and 退職所得, the two forms whose export header uses
                                // 個人番号.
                                SetCSVTable(_csvTable, parser, _grid, csvTyohyo == CSVTyohyo.社員情報 || csvTyohyo == CSVTyohyo.退職所得, dialog0);
                                dialog0.DialogResult = DialogResult.OK;
                            }
                        }
                        catch (global::System.Exception ex)
                        {
                            try
                            {
                                dialog0.DialogResult = DialogResult.Cancel;
                                // If showing the error through the dialog throws, the fallback
                                // shows it through messageManagerKobetu directly and closes the
                                // dialog.
                                dialog0.MessageShow(messageManagerKobetu, "HOTEI041", "Err1: ", ex.Message);
                            }
                            catch
                            {
                                this.messageManagerKobetu.MessageShow("HOTEI041", "Err1: ", ex.Message);
                                dialog0.Close();
                            }
                        }
                    };
                    dialog0.ShowDialog();
                    // A failed parse returns false before the second dialog, so the grid never
                    // sees a partly filled table.
                    if (dialog0.DialogResult != DialogResult.OK) { return false; }
                }


                using (var dialog = new Lambda.DialogProgress1(""))
                {
                    dialog._method = delegate (object e)
                    {
                        try
                        {
                            // The grid is fetched again inside the second delegate rather than
                            // reusing the one from the parsing step.
                            _grid = GetGrid(csvTyohyo);
                            _grid.IsCSV = isCSV;
                            // The grid receives the table, its row count, the enum member's name
                            // as text and the file path. The bar is set to 100 only when this
                            // returns true, but DialogResult is OK either way.
                            if (_grid.InPutExecute(_csvTable, dialog, _csvTable.Rows.Count, csvTyohyo.ToString(), fileName))
                            {
                                dialog.SetPosition(100);
                            }
                            dialog.DialogResult = DialogResult.OK;
                            _isInPut = true;
                        }
                        catch (global::System.Exception ex)
                        {
                            try
                            {
                                // Cancel is set before the message is shown, so the method returns
                                // false even if showing the message fails.
                                dialog.DialogResult = DialogResult.Cancel;
                                dialog.MessageShow(messageManagerKobetu, "HOTEI041", "Err1: ", ex.Message);
                            }
                            catch
                            {
                                this.messageManagerKobetu.MessageShow("HOTEI041", "Err1: ", ex.Message);
                                dialog.Close();
                            }
                        }
                    };
                    dialog.ShowDialog();
                    // The result reflects only the second step, because a failed first step has
                    // already returned false.
                    return dialog.DialogResult == DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// CSVに、出力に使われる帳票を指定してください
        /// </summary>
        public enum CSVTyohyo
        {
            /// <summary>
            /// Each member selects a grid through GetGrid and a header on export; on import its
            /// name is passed as text to InPutExecute, so renaming a member changes that argument.
            /// </summary>
            社員情報 = 0,
            退職所得 = 1,
            報酬料金等 = 2,
            不動産 = 3,
            非居住者_給与等 = 4,
            非居住者_使用料 = 5,
            配当等 = 6,
        }
    }
}
