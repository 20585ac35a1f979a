/*
 * Clears and checks the per-record number IDs kept in the form's data manager, alongside a few
 * form helpers. ClearMynumberID is the shared step: DeleteMyNumberIDFromLambda calls it for every
 * local/server ID column pair in the basic info and eight tables, with data manager events
 * switched off. CheckNewMyNumberId reports whether any filled source field still lacks its server
 * ID. The other members build a date string, prompt to save before a year-end data import, commit
 * the active cell before a report opens, and dispose the form.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using Hand.Shinsei;
using Hand.Denshi;
using Hand.Fendevio;
using Hand.Fendevio.Report;
using Hand.Fendevio.Joumon;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.DataManagers;


namespace Hand.Fendevio.Hotei37
{
    public partial class FormMain : FormMainBase
    {
        #region 基本情報
        /// <summary>
        /// 元号と年月日の文字分を結合する
        /// </summary>
        /// <param name="gengo_">元号</param>
        /// <param name="year_">年</param>
        /// <param name="month_">月</param>
        /// <param name="day_">日</param>
        /// <returns>結合した文字列（未入力の場合は空文字）</returns>
        string ConvertTaishokuDateString(string gengo_, int year_, int month_, int day_)
        {
            // Each number is padded to at least two digits, so era "R" with 5, 4, 1 gives
            // "R05年04月01日". A year of 100 or more prints in full.
            string data = string.Format("{0}{1:D2}年{2:D2}月{3:D2}日", gengo_, year_, month_, day_);
            // Only an empty era with all-zero parts gives this text, so that case becomes an empty
            // string. A non-empty era with zero parts keeps its zeros.
            if (data == "00年00月00日") data = "";

            return data;
        }
        #endregion

        /// <summary>
        /// マイナンバーIDを削除する
        /// </summary>
        public override void DeleteMyNumberIDFromLambda(bool IsLocalDel)
        {
            // Event raising stays off while the many fields below change, and is turned back on at
            // the end of the method.
            _dataManager.InvokeEvent = false;

            //申告者（法人番号登録済）
            ClearMynumberID(null, "KKIHON_T_3_1_1", "KKIHON_T_3_1_2", IsLocalDel);
            // A null row makes ClearMynumberID read and delete these basic-info fields through the
            // data manager by name instead of through a table row.
            ClearMynumberID(null, "KKIHON_T_3_1_3", "KKIHON_T_3_1_4", IsLocalDel);

            //社員データ
            foreach (DataRow row in _dataManager.T.Tables["KSYAIN1"].Rows)
            {
                // BeginEdit and EndEdit group both column pairs of the row into one edit.
                row.BeginEdit();
                ClearMynumberID(row, "C34", "C35", IsLocalDel);
                ClearMynumberID(row, "C36", "C37", IsLocalDel);
                row.EndEdit();
            }

            //家族データ
            foreach (DataRow row in _dataManager.T.Tables["KOBETU2"].Rows)
            {
                row.BeginEdit();
                ClearMynumberID(row, "C1502", "C1505", IsLocalDel);
                ClearMynumberID(row, "C1506", "C1507", IsLocalDel);
                for (int idx = 0; idx < 10; idx++)
                {
                    // The ten repeated family slots sit 20 columns apart. Index 0 gives
                    // C1522/C1524 and C1525/C1526, and index 9 gives C1702/C1704 and C1705/C1706.
                    ClearMynumberID(row, string.Format("C{0}", idx * 20 + 1522), string.Format("C{0}", idx * 20 + 1524), IsLocalDel);
                    ClearMynumberID(row, string.Format("C{0}", idx * 20 + 1525), string.Format("C{0}", idx * 20 + 1526), IsLocalDel);
                }
                row.EndEdit();
            }

            //生命保険情報データ
            foreach (DataRow row in _dataManager.T.Tables["KOBETU7"].Rows)
            {
                row.BeginEdit();
                for (int idx = 0; idx < 8; idx++)
                {
                    // There are eight pairs whose local columns step by 4 and whose server columns
                    // are consecutive. Index 0 gives C1350/C1420, and index 7 gives C1378/C1427.
                    ClearMynumberID(row, string.Format("C{0}", 1350 + 4 * idx), string.Format("C{0}", 1420 + idx), IsLocalDel);
                }
                for (int idx = 0; idx < 12; idx++)
                {
                    // There are twelve more pairs whose local columns step by 2. Index 0 gives
                    // C1380/C1428, and index 11 gives C1402/C1439.
                    ClearMynumberID(row, string.Format("C{0}", 1380 + 2 * idx), string.Format("C{0}", 1428 + idx), IsLocalDel);
                }
                row.EndEdit();
            }

            //退職所得
            foreach (DataRow row in _dataManager.T.Tables["TAISYK1"].Rows)
            {
                row.BeginEdit();
                ClearMynumberID(row, "C102", "C103", IsLocalDel);
                ClearMynumberID(row, "C181", "C182", IsLocalDel);
                row.EndEdit();
            }

            //従来所得
            foreach (DataRow row in _dataManager.T.Tables["KJUKYU1"].Rows)
            {
                row.BeginEdit();
                ClearMynumberID(row, "C21", "C22", IsLocalDel);
                ClearMynumberID(row, "C23", "C24", IsLocalDel);
                row.EndEdit();
            }

            //扶養控除
            foreach (DataRow row in _dataManager.T.Tables["KFUDOU1"].Rows)
            {
                row.BeginEdit();
                ClearMynumberID(row, "C17", "C18", IsLocalDel);
                ClearMynumberID(row, "C19", "C20", IsLocalDel);
                row.EndEdit();
            }

            //変動
            foreach (DataRow row in _dataManager.T.Tables["HIKYJU1"].Rows)
            {
                row.BeginEdit();
                ClearMynumberID(row, "C85", "C86", IsLocalDel);
                ClearMynumberID(row, "C185", "C186", IsLocalDel);

                row.EndEdit();
            }

            //変動受給者
            foreach (DataRow row in _dataManager.T.Tables["HIFUDO1"].Rows)
            {
                row.BeginEdit();
                ClearMynumberID(row, "C76", "C77", IsLocalDel);
                ClearMynumberID(row, "C176", "C177", IsLocalDel);
                row.EndEdit();
            }

            //配当
            foreach (DataRow row in _dataManager.T.Tables["HAITOU1"].Rows)
            {
                row.BeginEdit();
                ClearMynumberID(row, "C47", "C48", IsLocalDel);
                ClearMynumberID(row, "C149", "C150", IsLocalDel);
                row.EndEdit();
            }

            _dataManager.InvokeEvent = true;
        }

        /// <summary>
        /// マイナンバーIDローカル、サーバー情報を削除
        /// </summary>
        /// <param name="row_">対象行（nullの場合は基本情報）</param>
        /// <param name="localIDField_">ローカルIDの項目</param>
        /// <param name="cloudIDField_">サーバーIDの項目</param>
        /// <param name="isLocalDel_">ローカルマイナンバー削除フラグ</param>
        private void ClearMynumberID(DataRow row_, string localIDField_, string cloudIDField_, bool isLocalDel_)
        {
            // NUMBER1 in the cipher data holds mynumber_id_cloud values. It decides whether the
            // local ID may be removed.
            DataTable PNo = _dataManager.CipherD.T.Tables["NUMBER1"];

            if (row_ != null)
            {
                if (isLocalDel_)
                {
                    // The local ID is cleared only when no NUMBER1 row carries this non-empty
                    // server ID. Single quotes are doubled for the filter syntax. An empty server
                    // ID matches no row, so its local ID is cleared.
                    if (PNo.Select(string.Format("mynumber_id_cloud <> '' AND mynumber_id_cloud = '{0}'", row_[cloudIDField_].ToString().Replace("'", "''"))).Length < 1)
                    {
                        row_[localIDField_] = "";
                    }
                }
                // The server ID is cleared whether or not local deletion was requested.
                row_[cloudIDField_] = "";
            }
            else
            {
                if (isLocalDel_)
                {
                    // Same test as for rows, but the value comes from the data manager, and a null
                    // value counts as empty.
                    if (PNo.Select(string.Format("mynumber_id_cloud <> '' AND mynumber_id_cloud = '{0}'", (_dataManager[cloudIDField_].S ?? "").Replace("'", "''"))).Length < 1)
                    {
                        _dataManager.DeleteValue(localIDField_);
                    }
                }

                _dataManager.DeleteValue(cloudIDField_);
            }
        }

        /// <summary>
        /// 法人番号、名寄用ID取得漏れチェック
        /// </summary>
        /// <returns>取得漏れがあればtrue</returns>
        public override bool CheckNewMyNumberId()
        {
            // Checks run in a fixed order and return true at the first gap. Here the gap is
            // X_TYOSYUGIMUSYANM filled while KKIHON_T_3_1_2 is empty.
            if (_dataManager["X_TYOSYUGIMUSYANM"].S != "" && _dataManager["KKIHON_T_3_1_2"].S == "") return true;
            //社員データ
            foreach (DataRow dr in _dataManager.T.Tables["KSYAIN1"].Select("C14 <> '' AND C35 = ''"))
            {
                // Returning on the first selected row turns each loop into an "any row matches"
                // test.
                return true;
            }
            //家族データ
            var whereQ = "(C421 <> '' AND C1505 = '')";
            for (int idx = 0; idx < 10; idx++)
            {
                // This builds eleven OR'd conditions, C421/C1505 plus ten slots: index 0 gives
                // C441/C1524, and index 9 gives C621/C1704. The server columns are the same ones
                // the delete loop clears.
                whereQ += string.Format(" OR (C{0} <> '' AND C{1} = '')", idx * 20 + 441, idx * 20 + 1524);
            }
            foreach (DataRow dr in _dataManager.T.Tables["KOBETU2"].Select(whereQ))
            {
                return true;
            }
            //退職所得
            foreach (DataRow dr in _dataManager.T.Tables["TAISYK1"].Select("C19 <> '' AND C103 = ''"))
            {
                return true;
            }
            //従来所得
            foreach (DataRow dr in _dataManager.T.Tables["KJUKYU1"].Select("C15 <> '' AND C22 = ''"))
            {
                return true;
            }
            //扶養控除
            foreach (DataRow dr in _dataManager.T.Tables["KFUDOU1"].Select("C16 <> '' AND C18 = ''"))
            {
                return true;
            }
            //変動
            foreach (DataRow dr in _dataManager.T.Tables["HIKYJU1"].Select("C15 <> '' AND C86 = ''"))
            {
                return true;
            }
            //配当
            foreach (DataRow dr in _dataManager.T.Tables["HAITOU1"].Select("C15 <> '' AND C48 = ''"))
            {
                return true;
            }

            return false;
        }
        #region データ取込
        /// <summary>
        /// 年調データ取込前に、変更中のデータを保存するか確認する
        /// </summary>
        /// <returns>取込を続行する場合はtrue</returns>
        bool SaveBeforeNenchoDataImport(System.Windows.Forms.IWin32Window owner)
        {
            //現在開いているデータファイルが変更しているかどうかを確認
            var frm = owner as FormMain;
            // The prompt appears only when there are unsaved changes. Otherwise the import goes
            // ahead.
            if (frm._dataManager.Modified)
            {
                // Detail display is forced on for the HOTEI145 prompt, and the earlier setting is
                // restored right after.
                bool detail = frm.messageManagerKobetu.IsDetailMessageDisp;
                frm.messageManagerKobetu.IsDetailMessageDisp = true;
                string returnData = frm.messageManagerKobetu.MessageShow("HOTEI145");
                frm.messageManagerKobetu.IsDetailMessageDisp = detail;
                //Yesが押されたらデータ保存処理を入れる
                if (returnData == "Yes")
                {
                    // A failed save cancels the import, and any answer other than "Yes" cancels it
                    // as well.
                    if (frm.SaveProc(false) == false) return false;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        #endregion 

        /// <summary>
        /// Before a report opens, this hook commits a pending cell edit so the report reads the
        /// current value.
        /// </summary>
        protected override void BeforeTyouhyouShow(string tableKey_)
        {
            // Without an active MDI child there is no edit to commit.
            if (this.ActiveMdiChild == null) return;
            FormMDIBase frm = this.ActiveMdiChild as FormMDIBase;

            //確認表の場合
            if (tableKey_ == "KOBETU_NENTYO" && frm.GetActiveFldNo() == "X_NENBUN")
            {
                // This runs only for KOBETU_NENTYO while X_NENBUN is the active field.
                frm.Row.ExecuteLeaveCellEx(); 
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is released only on an explicit dispose, and base
            // disposal follows in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
