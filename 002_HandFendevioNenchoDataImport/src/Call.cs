/*
 * Validates the data set and year, runs the Save event, then opens the import dialog and hands it
 * the three public NenchoDataImport routines as callbacks. MakeSyainList builds the employee list
 * by matching KSYAIN1 rows against "*pass.zip" files in a folder. LoadSyainData then reads each
 * selected employee's zip on a BackgroundWorker. ImportSyainData writes the accepted employees
 * through KariDataImport. The List<SyainData> and the DataSet are the shared state, and each
 * SyainData's Status, ZipFileName and EManager carry results from one stage to the next.
 * LoadSyainData only picks entries whose ZipFileName is set, and only MakeSyainList sets it, so
 * the list has to be built first.
 */
namespace Hand.Fendevio.NenchoDataImport
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Hand.Fendevio.NenchoDataImport.UI;
    using Microsoft.VisualBasic;

    /// <summary> 呼び出し元クラス </summary>
    public class Call
    {
        /// <summary>
        /// Gets the owner window; if it returns false, Execute stops before the import dialog is
        /// created.
        /// </summary>
        public delegate bool SaveEventHandler(IWin32Window owner);
        /// <summary>
        /// Execute raises this only after Check passes, and the dialog opens only if the handler
        /// returns true.
        /// </summary>
        public event SaveEventHandler Save;

        /// <summary> チェック
        /// </summary>
        /// <param name="T_">データセットデータ</param>
        /// <param name="nenbun_">年分</param>
        /// <returns>処理結果</returns>
        private bool Check(DataSet T_, int nenbun_)
        {
            // Starts true, and each later check runs only while it is still true, so at most one
            // message is shown per call.
            var result = true;

            try
            {
                // The dialog is created only to reach its MessageMan and is never shown here.
                using (var dialog = new FormNenchoDataImport())
                {
                    // フォルダ名比較（全半角大文字小文字区別なし）
                    try
                    {
                        // The return value is ignored; the call only tests whether NameCompare
                        // throws, and if it does, the exception text is shown as I005 and the
                        // other checks are skipped.
                        NenchoDataImport.NameCompare("A", "Ａ");
                    }
                    catch (Exception e)
                    {
                        dialog.MessageMan.MessageShow("I005", new string[] { e.Message });
                        result = false;
                    }

                    // 年分のチェック
                    if (result && nenbun_ != 7)
                    {
                        // Detail display is turned off just for this message and the previous
                        // setting is put back, so the shared MessageMan is left as it was.
                        var wkIsDetailMessageDisp = dialog.MessageMan.IsDetailMessageDisp;
                        dialog.MessageMan.IsDetailMessageDisp = false;
                        dialog.MessageMan.MessageShow("I003", new[] { "令和７年改訂版", "令和７年分" });
                        dialog.MessageMan.IsDetailMessageDisp = wkIsDetailMessageDisp;

                        result = false;
                    }

                    // IDが登録されている社員がいるかのチェック
                    if (result && T_.Tables["KSYAIN1"].Select("C42 <> ''").Length == 0)
                    {
                        var wkIsDetailMessageDisp = dialog.MessageMan.IsDetailMessageDisp;
                        dialog.MessageMan.IsDetailMessageDisp = false;
                        dialog.MessageMan.MessageShow("I004");
                        dialog.MessageMan.IsDetailMessageDisp = wkIsDetailMessageDisp;
                        result = false;
                    }
                }
            }
            catch
            {
                // Any exception, for example from a missing KSYAIN1 table, returns false without a
                // message.
                return false;
            }

            return result;
        }

        /// <summary>実行する</summary>
        public bool Execute(IWin32Window owner, DataSet T_, int nenbun_, bool isTooltipEnable_, int textEncoding_, string pdfName_)
        {
            if (!this.Check(T_, nenbun_))
            {
                return false;
            }

            // Check shows its own messages; a false from Save also ends Execute with false.
            if (!this.Save(owner))
            {
                return false;
            }

            var result = false;

            try
            {
                using (var dialog = new FormNenchoDataImport(T_, nenbun_, NenchoDataImport.MakeSyainList, NenchoDataImport.LoadSyainData, NenchoDataImport.ImportSyainData, isTooltipEnable_, textEncoding_, pdfName_))
                {
                    // Only an OK result returns true; any other result, or an exception while
                    // creating or showing the dialog, returns false.
                    if (dialog.ShowDialog(owner) == DialogResult.OK)
                    {
                        result = true;
                    }
                }
            }
            catch
            {
                return false;
            }

            return result;
        }
    }

    /// <summary>
    /// 準備
    /// </summary>
    public static class NenchoDataImport
    {
        /// <summary>取込不可の判定（年調区分・改正前制度）</summary>
        private static void TorikomiFukHantei(DataSet dataSet, UI.SyainData syainData)
        {
            try
            {
                // Looks up KOBETU2 by the employee's C1 value against VIEWIDX, and only the first
                // match is used; with no match, Status is left unchanged.
                DataRow[] drDatas = dataSet.Tables["KOBETU2"].Select($"VIEWIDX = {syainData.C1}", "VIEWIDX");

                if (drDatas.Length != 0)
                {
                    // C401 is converted to NenchoKubun by its numeric value.
                    syainData.NenchoKbn = (UI.SyainData.NenchoKubun)Enum.ToObject(typeof(UI.SyainData.NenchoKubun), drDatas[0]["C401"]);

                    // The unboxing cast needs the column to hold a byte; otherwise the exception
                    // is swallowed and Status stays as it was.
                    syainData.KaiseiMaeSeido = (byte)drDatas[0]["C1924"] == 1 ? true : false;

                    // ①取込みするかどうかで｢年調区分｣または「年調1→2法施行前」が「年調1法」ではない
                    // ②「年調区分1をした場合」
                    if (syainData.NenchoKbn != UI.SyainData.NenchoKubun.甲欄 || syainData.KaiseiMaeSeido)
                    {
                        syainData.Status = UI.SyainData.SyainListStatus.取込不可;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>従その２ファイルパスの取得</summary>
        private static string GetJutaruFilePath(FileInfo[] fileInfos, string id)
        {
            // File names are compared exactly, case included. The first match wins and an empty
            // string means none; for Id "A01", "jutaru_A01_pass.zip" or "jutaru_A01_nopass.zip"
            // matches.
            try
            {
                foreach (var fileInfo in fileInfos)
                {
                    if (fileInfo.Name == $"jutaru_{id}_pass.zip"    // 従その２ファイルが取込パスワードあり
                        || fileInfo.Name == $"jutaru_{id}_nopass.zip")  // 従その２ファイルが取込パスワードなし
                    {
                        return fileInfo.FullName;
                    }
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>個別ファイル情報の取得(取込パスワードありを優先する)</summary>
        private static FileInfo GetFileInfoZipfile(FileInfo[] fileInfos, UI.SyainData syainData)
        {
            // Holds a found "_pass" file that cannot be used because no password is registered, so
            // it can still be returned if no "_nopass" file exists.
            FileInfo ret = null;

            try
            {
                // ファイル存在チェック優先順位　①と②が無ければ未登録
                foreach (var fileInfo in fileInfos)
                {
                    if (fileInfo.Name == $"{syainData.Id}_pass.zip")    // ①源泉徴収簿カードファイル取込パスワードあり
                    {
                        if (!string.IsNullOrEmpty(syainData.Pass)) // 取込パスワードあり
                        {
                            syainData.Status = UI.SyainData.SyainListStatus.取込可;

                            return fileInfo;
                        }
                        else      // 取込パスワードなし
                        {
                            syainData.Status = UI.SyainData.SyainListStatus.取込不可;
                            ret = fileInfo;
                            break;
                        }
                    }
                }

                // Reached when no pass file exists or its password is missing; a nopass file
                // overrides the 取込不可 set above.
                foreach (var fileInfo in fileInfos)
                {
                    if (fileInfo.Name == $"{syainData.Id}_nopass.zip")  // ②源泉徴収簿カードファイル取込パスワードなし
                    {
                        syainData.Status = UI.SyainData.SyainListStatus.取込可;
                        return fileInfo;
                    }
                }
            }
            catch
            {
            }

            // Null means neither file exists, and Status is left untouched here.
            return ret;
        }

        /// <summary>取込み対象者一覧の作成</summary>
        public static void MakeSyainList(string folderPath_, List<UI.SyainData> syainList, DataSet T)
        {
            // Cleared first so the caller's list holds only this run, and cleared again before
            // rethrowing on failure.
            syainList.Clear();

            try
            {
                var di = new DirectoryInfo(folderPath_);
                // The pattern also matches "_nopass.zip" and "jutaru_" files, since all of them
                // end in "pass.zip".
                FileInfo[] fileInfos = di.GetFiles("*pass.zip");

                // 社員テーブルの社員の取込み判定
                foreach (DataRow drSyain in T.Tables["KSYAIN1"].Select("", "VIEWIDX"))
                {
                    var syainData = new UI.SyainData();

                    syainData.Viewidx = (int)drSyain["VIEWIDX"];
                    syainData.C1 = (int)drSyain["C1"];
                    syainData.No = drSyain["C11"].ToString();
                    syainData.IsExistSyainTable = true;
                    syainData.Kana = drSyain["C13"].ToString();
                    syainData.Name = drSyain["C14"].ToString();

                    syainData.Id = drSyain["C42"].ToString();
                    syainData.Pass = drSyain["C43"].ToString();
                    syainData.BeforeImportDt = drSyain["C44"].ToString();
                    syainData.Fuyo.BeforeTeisyutsuDate = drSyain["C45"].ToString();
                    syainData.Kiso.BeforeTeisyutsuDate = drSyain["C46"].ToString();
                    syainData.Haigusha.BeforeTeisyutsuDate = drSyain["C47"].ToString();
                    syainData.Shotoku.BeforeTeisyutsuDate = drSyain["C48"].ToString();
                    syainData.Hoken.BeforeTeisyutsuDate = drSyain["C49"].ToString();
                    syainData.Jutaku.BeforeTeisyutsuDate = drSyain["C50"].ToString();
                    syainData.Tokutei.BeforeTeisyutsuDate = String.Empty;
                    syainData.Tokutei.BeforeTeisyutsuDate = drSyain["C57"].ToString();
                    // 取込不可の判定
                    TorikomiFukHantei(T, syainData);

                    // 取込不可の方は下記処理をしない
                    if (syainData.Status != UI.SyainData.SyainListStatus.取込不可)
                    {

                        if (syainData.Id == "")
                        {
                            // ID値が無い方
                            syainData.Status = UI.SyainData.SyainListStatus.データなし;
                        }
                        else
                        {

                            FileInfo fileInfoZipFileName = GetFileInfoZipfile(fileInfos, syainData);
                            // When a pass file exists but no password is registered, a file is
                            // still returned: ZipFileName is set even though Status is 取込不可.
                            if (fileInfoZipFileName == null) // ZIPファイルのエラーチェック
                            {
                                syainData.Status = UI.SyainData.SyainListStatus.データなし;
                                syainData.EManager.SetErr(ErrManager.FormType.All, ErrManager.ErrType.NotZipFile);
                            }
                            else
                            {
                                syainData.ZipFileName = fileInfoZipFileName.FullName;
                            }

                            // 従その２取込み判定
                            syainData.JutaruFuyoZipFileName = GetJutaruFilePath(fileInfos, syainData.Id);
                        }


                    }

                    syainList.Add(syainData);
                }

                // 社員テーブルがない社員の取込み判定

                foreach (FileInfo fileInfo in fileInfos)
                {
                    // Only names of 1 to 20 letters or digits before "_pass" or "_nopass" match.
                    // "jutaru_A01_pass.zip" fails because of its second underscore, and
                    // "B7_nopass.zip" gives the Id "B7".
                    if (Regex.IsMatch(fileInfo.Name, @"^[0-9a-zA-Z]{1,20}_(pass|nopass)\.zip$"))
                    {
                        int idx = fileInfo.Name.IndexOf('_');
                        if (idx != -1)
                        {
                            string wkId = fileInfo.Name.Substring(0, idx);

                            // 社員テーブルのIDと比較
                            bool flag = false;
                            // This also searches entries added earlier in this loop, so an Id that
                            // has both a pass and a nopass file is added only once.
                            foreach (UI.SyainData syainData in syainList)
                            {
                                if (syainData.Id == wkId)
                                {
                                    flag = true;
                                    break;
                                }
                            }

                            // 社員テーブルにない社員の対応
                            if (!flag)
                            {
                                UI.SyainData syainData = new UI.SyainData();
                                syainData.Id = wkId;
                                syainData.IsExistSyainTable = false;
                                // These entries get no ZipFileName, so LoadSyainData never reads
                                // them.
                                syainData.Status = UI.SyainData.SyainListStatus.取込不可;    // 「社員データが見つからない」
                                syainList.Add(syainData);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                syainList.Clear();
                throw;
            }
        }

        /// <summary>源泉徴収票作成データ取込..サブルーチン</summary>
        public static void LoadSyainData(object sender, DoWorkEventArgs e)
        {
            // The argument is expected to be an object array holding the employee list and then
            // the DataSet.
            var workerArg = e.Argument as object[];
            // Works on a copy of only the selected entries that have a zip path; the SyainData
            // objects themselves are shared and updated in place.
            var syainList = (workerArg[0] as List<UI.SyainData>).Where(t => t.Selected && !string.IsNullOrEmpty(t.ZipFileName)).ToList();
            var dataSet = (DataSet)workerArg[1];
            var worker = (BackgroundWorker)sender;

            // Built once for the run, so the same importer handles every employee.
            var nenChoXMLImport = new NenchoXMLImport(7, dataSet);

            var syainCount = syainList.Count();
            var syainNo = 0;
            foreach (var syainData in syainList)
            {
                // Progress is reported before each employee, with a zero-based index and the
                // total, for example 0, 1 and 2 of 3.
                worker.ReportProgress(
                    syainNo,
                    new object[]
                    {
                        syainData,
                        syainNo,
                        syainCount
                    });

                // キャンセルボタン押下の場合は、処理を終了する。
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }

                // 源泉徴収簿カード、(従その１) 、従その２、その３作成データ
                syainData.ClearUserControl3();
                // 源徴表面・裏面ＰＤＦ
                syainData.ClearUserControl4();
                syainData.Data.Clear();
                syainData.EManager.ErrClear();

                try
                {
                    // Opened with the employee's Id and password and disposed after each employee,
                    // so one bad file does not stop the loop.
                    using (var nenChoZipFile = new NenchoZipFile(syainData.ZipFileName, syainData.Id, syainData.Pass))
                    {
                        // エラーメッセージの表示は、メインスレッドで行わせる。
                        nenChoXMLImport.Execute(syainData, nenChoZipFile);
                    }
                }
                catch (Exception ex)
                {
                    // On failure, any partial errors and all seven form results are reset before
                    // one error type is recorded.
                    syainData.EManager.ErrClear();

                    syainData.Fuyo.XMLResult = UI.Cyohyo.NenchoDataResult.Nothing;
                    syainData.Kiso.XMLResult = UI.Cyohyo.NenchoDataResult.Nothing;
                    syainData.Haigusha.XMLResult = UI.Cyohyo.NenchoDataResult.Nothing;
                    syainData.Shotoku.XMLResult = UI.Cyohyo.NenchoDataResult.Nothing;
                    syainData.Hoken.XMLResult = UI.Cyohyo.NenchoDataResult.Nothing;
                    syainData.Jutaku.XMLResult = UI.Cyohyo.NenchoDataResult.Nothing;
                    syainData.Tokutei.XMLResult = UI.Cyohyo.NenchoDataResult.Nothing;

                    // A missing file means no data, while a wrong password or any other failure
                    // marks the employee not importable.
                    if (ex is FileNotFoundException || ex is DirectoryNotFoundException)
                    {
                        syainData.Status = UI.SyainData.SyainListStatus.データなし;
                        syainData.EManager.SetErr(ErrManager.FormType.All, ErrManager.ErrType.NotZipFile);
                    }
                    else if (ex is Ionic.Zip.BadPasswordException)
                    {
                        syainData.Status = UI.SyainData.SyainListStatus.取込不可;
                        syainData.EManager.SetErr(ErrManager.FormType.All, ErrManager.ErrType.MismatchPassword);
                    }
                    else
                    {
                        syainData.Status = UI.SyainData.SyainListStatus.取込不可;
                        syainData.EManager.SetErr(ErrManager.FormType.All, ErrManager.ErrType.BreakZipFile);
                    }
                }

                syainNo++;
            }
        }

        /// <summary>源泉徴収票作成データ取込サブルーチン</summary>
        public static void ImportSyainData(object sender, DoWorkEventArgs e)
        {
            var workerArg = e.Argument as object[];
            // Only employees whose DataAcceptJudge accepts the data are written.
            var syainList = (workerArg[0] as List<UI.SyainData>).Where(u => u.DataAcceptJudge.IsDataAccept).ToList();
            var dataSet = (DataSet)workerArg[1];
            var worker = (BackgroundWorker)sender;

            // Taken once before the loop, so every employee written in this run gets the same
            // timestamp text.
            var wkNow = DateTime.Now;
            string wkSysDt = wkNow.ToString("yyyy/MM/dd HH:mm:ss");

            try
            {
                var kariDataImport = new KariDataImport(dataSet);
                int syainCount = syainList.Count();
                int syainNo = 0;
                foreach (var syainData in syainList)
                {
                    worker.ReportProgress(
                        syainNo,
                        new object[] 
                        { 
                            syainData,
                            syainNo,
                            syainCount
                        });
                        // An exception here stops the loop: employees already processed stay
                        // written and the rest are skipped.
                        kariDataImport.Execute(syainData, wkSysDt);

                    syainNo++;
                }
            }
            catch
            {
                // The result is set to false before rethrowing, and true is set only after every
                // employee is done.
                e.Result = false;
                throw;
            }

            e.Result = true;
        }

        /// <summary>
        /// 全角大文字小文字区別なしのフォルダ名比較
        /// </summary>
        public static bool NameCompare(string name1_, string name2_)
        {
            string wk1 = name1_;
            string wk2 = name2_;

            // ■半角スペース全角スペースは比較しない
            wk1 = wk1.Replace(" ", "").Replace("　", "");
            wk2 = wk2.Replace(" ", "").Replace("　", "");

            // ■大文字小文字区別しない
            string wk3 = wk1.ToLower();
            wk2 = wk2.ToLower();

            // ■半角全角区別しない
            string wk4 = Strings.StrConv(wk3, VbStrConv.Wide, 1041);
            wk2 = Strings.StrConv(wk2, VbStrConv.Wide, 1041);

            return wk4 == wk2;
        }
    }
}
