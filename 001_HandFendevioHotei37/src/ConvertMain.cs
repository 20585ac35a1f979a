/*
 * Entry points for converting the data held in a DataManager. New_Henkan and Kurikoshi both call
 * ConvertHenkan.Execute, and Kurikoshi then calls ConvertKurikoshi. DenshiTeisei sets the status,
 * runs ConvertTeisei and then clears an outdated field, showing a one-time warning. Open upgrades
 * a loaded file: MatchingVersion first moves an old dataset into the new one when old tables
 * exist, then applies steps gated by FileEdition and FileVersion (menu reload, field deletion,
 * table rebuild, value remapping). The static _IsShowTeiseiMsg flag is shared across calls, so the
 * HOTEI088 warning appears once until a caller resets it through IsShowTeiseiMsg.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Data;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;
using System.Linq;

///***********************************************
///
///	変換クラスソース
///
///***********************************************

namespace Hand.Fendevio.Hotei37
{
	/// --------------------------------------------------------------------------------
	/// <summary>
	///		変換クラス</summary>
	/// --------------------------------------------------------------------------------
	static public class ConvertMain
	{
        ///==============================================================================
        /// <summary>
        /// 入力から変換に切り替わったら出力する警告メッセージを入力から変換時に行うかどうかを示す値を設定/取得します。</summary>
        /// <value>
        /// 入力から変換に切り替わったら出力する警告メッセージを入力から変換時に行うかどうかを示す値</value>
        ///==============================================================================
        private static bool _IsShowTeiseiMsg;

		/// --------------------------------------------------------------------------------
		/// <summary>
		///		変換簡略化情報の作成処理</summary>
		/// <param name="D">
		///		Dataset＋α</param>
		/// --------------------------------------------------------------------------------
		public static void New_Henkan(DataManager D)
		{
			// Passes true, where Kurikoshi passes false; what the flag selects is decided inside
			// ConvertHenkan.Execute.
			ConvertHenkan.Execute(D, true);
		}

		//-------------------------------------------------------------------------------
		/// <summary>
		///		変換簡略化情報繰越</summary>
		/// <param name="D">
		///		Dataset＋α</param>
		//-------------------------------------------------------------------------------
		public static void Kurikoshi(DataManager D)
		{
			// X_Ban and X_Version are read before ConvertHenkan.Execute runs, so ConvertKurikoshi
			// receives the values as they were on entry even if Execute changes those fields.
			try
			{
                // ***2021.11.18
                string X_Ban = D["X_Ban"].S;
                string X_Version = D["X_Version"].S;

				// The conversion info is built only when X_Ban is empty; otherwise only the
				// carry-over step runs.
				if (D["X_Ban"].S == "")
				{
					// 変換簡略化情報ヘッダー / 変換簡略化情報 / 変換簡略化情報2 作成
					ConvertHenkan.Execute(D, false);
				}

				// ***2021.11.18
				// 繰越先の経年取込内容を作成
				ConvertKurikoshi.Execute(D, X_Ban, X_Version);
			}
			catch
			{
				// The catch rethrows the exception unchanged and does no cleanup; the same holds
				// for the other catch-rethrow blocks in this class.
				throw;
			}
		}

		/// <summary>
		/// Order matters: the status is reset to SUCCESS first, then ConvertTeisei runs, and only
		/// then is the outdated DKIHON_T_1_1_4 value cleared.
		/// </summary>
		public static void DenshiTeisei(DataManager D)
		{
			// 変換処理開始時以外はSUCCESSにしておく。BeforeLoadProcにて必要なチェックを行い、ERRORかWARNINGを立てることになる
			D["X_STATUS"].SS = DataStatusType.SUCCESS.ToString();

			//現状対応が疑問なため、指摘例外情報の有無欄は空白に変更する（現状対応として妥当と思われるため、例外措置として採用する）
			ConvertTeisei.Teisei(D);

			//KOBETU6/KOBETUの対象学年を変更を共通処理化に伴い、循環処理に変更
			KobetuSyoriTeisei(D);
		}

		///==============================================================================
		/// <summary>
		/// 入力から変換に切り替わったら出力する警告メッセージを入力から変換時に行うかどうかを示す値を設定/取得します。</summary>
		/// <value>
		/// 入力から変換に切り替わったら出力する警告メッセージを入力から変換時に行うかどうかを示す値</value>
		///==============================================================================
		public static bool IsShowTeiseiMsg
		{
			// This write-only setter is the only way to change the flag from outside. Setting it
			// to false lets the HOTEI088 warning show again on the next conversion that finds
			// DKIHON_T_1_1_4 filled.
			set { _IsShowTeiseiMsg = value; }
		}


        /// --------------------------------------------------------------------------------
        /// <summary>
        ///		古いバージョンの指定を新しいバージョンに合わせる
        ///		入力時に処理する</summary>
        /// <param name="D">
        ///		Dataset＋α</param>
        /// --------------------------------------------------------------------------------
        private static void KobetuSyoriTeisei(DataManager D)
		{
			// Acts only when DKIHON_T_1_1_4 holds a value. The field is emptied either way, so a
			// second call on the same data does nothing.
			if (D["DKIHON_T_1_1_4"].S != String.Empty)
			{
				if (!_IsShowTeiseiMsg)
				{
					// 細目メッセージ出力をオンにして出力
					Boolean IsDetailMessageDisp;
					// The current detail-display setting is saved, forced on so the message
					// appears with details, and restored right after the message is shown.
					IsDetailMessageDisp = D.MessageManKobetu.IsDetailMessageDisp;
					D.MessageManKobetu.IsDetailMessageDisp = true;
					D.ProgressDialog2.MessageShow(D.MessageManKobetu, "HOTEI088", null);
					D.MessageManKobetu.IsDetailMessageDisp = IsDetailMessageDisp;
					// The flag is set after the first message, so later conversions skip the
					// message but still clear the field.
					_IsShowTeiseiMsg = true;
				}
				D["DKIHON_T_1_1_4"].SS = String.Empty;
			}
		}

        /// --------------------------------------------------------------------------------
        /// <summary>
        ///		内容に不整合がある場合は整合のとれたプログラム側に合わせる</summary>
		/// <param name="D">
		///		Dataset＋α</param>
		/// --------------------------------------------------------------------------------
		public static void Open(DataManager D)
		{
			// Open only delegates to MatchingVersion, which holds all version upgrade logic.
			try
			{
				MatchingVersion(D);
			}
			catch
			{
				throw;
			}
		}

        ////--------------------------------------------------------------------------------
        /// <summary>
        ///		説明　変換呼出処理前</summary>
        /// <param name="dataManager_">
        ///		ファイル保持用のデータクラス</param>
        //--------------------------------------------------------------------------------
        public static void BeforeLoadProc(DataManager dataManager_)
        {

        }
        ////--------------------------------------------------------------------------------
        /// <summary>
        /// 個人情報用の行を新たに作成して、C1の値を返す</summary>
        ////--------------------------------------------------------------------------------
        private static Int32 KFUDOUCreateNewRow(DataManager D_)
        {
            try
            {
                DataRow NewRow;

                // C1 comes from HoteiUtility.GetUnUsedNo over the KFUDOU1 rows sorted by C1.
                Int32 NewC1 = HoteiUtility.GetUnUsedNo(D_.T.Tables["KFUDOU1"].Select("", "C1"), "C1");
                //ViewIDXの値を指定
                Int32 NewViewIDX = D_.T.Tables["KFUDOU1"].Rows.Count == 0 ? 1 : (Int32)D_.T.Tables["KFUDOU1"].Compute("Max(VIEWIDX)", null) + 1;

                // VIEWIDX is one past the current maximum, or 1 on an empty table. For example,
                // rows with VIEWIDX 1, 2 and 5 give 6, so the new row sorts last.
                NewRow = D_.T.Tables["KFUDOU1"].NewRow();
                NewRow.BeginEdit();
                NewRow["VIEWIDX"] = NewViewIDX;
                NewRow["C1"] = NewC1;
                NewRow.EndEdit();

                // The row is filled between BeginEdit and EndEdit and is added to the table only
                // afterwards; the new C1 is returned so callers can refer to the row.
                D_.T.Tables["KFUDOU1"].Rows.Add(NewRow);
                return NewC1;
            }
            catch
            {
                throw;
            }
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        ///		住所・氏名が同じ行のC1を返す。無い場合-1を返す</summary>
        //--------------------------------------------------------------------------------
        private static Int32 GetC1_KFUDOU(DataManager D_, string address_, string shimei_)
        {
            Int32 C1 = -1;
            foreach (DataRow r in D_.T.Tables["KFUDOU1"].Rows)
            {
                // Both sides have half-width and full-width spaces removed before comparing, so an
                // address or name typed with a full-width space matches one typed with a
                // half-width space or none.
                if (r["C14"].ToString().Replace(" ", "").Replace("　", "") == address_.Replace(" ", "").Replace("　", "") &&
                    r["C16"].ToString().Replace(" ", "").Replace("　", "") == shimei_.Replace(" ", "").Replace("　", ""))
                {
                    // The first matching row wins; with no match or an empty table the result
                    // stays -1.
                    C1 = (Int32)r["C1"];
                    break;
                }
            }
            return C1;
        }

        /// --------------------------------------------------------------------------------
        /// <summary>
        ///     古い情報DBを新しい情報DBに変換する</summary>
        /// <param name="D">
        ///		Dataset＋α</param>
        /// --------------------------------------------------------------------------------
        private static void MatchingVersion(DataManager D)
        {
            // The version checks below are separate ifs, not else-ifs, so one file can pass
            // through several steps. A 2024 file runs all of them. A 2025 file at version 0.0007
            // runs the menu reload (below 1.0) and the last block (below 0.0009), but skips the
            // rebuild (not below 0.0005).
            try
            {
                // DB移行処理後の新規#進処理 
                if (D.OldT.Tables.Count > 0)
                {
                    // Relations on the old dataset are cleared before the data is moved into the
                    // new DB.
                    D.OldT.Relations.Clear();

                    // 新DBへの移行
                    MoveToNewDB(D);
                }

                if (D.FileEdition == "2024" ||
                    (D.FileEdition == "2025" && Convert.ToDouble(D.FileVersion) < Convert.ToDouble("1.0")))
                {
                    MenuControl(D);

                    if (D.FileEdition == "2024")
                    {
                        // These fields are deleted only for the 2024 edition; 2025 files below 1.0
                        // get the menu reload alone.
                        D.DeleteField("KZKIHO_T_1_1_11");
                        D.DeleteField("KAKUJI_T_1_1_1");
                        D.DeleteField("KAKUJI_T_1_1_2");
                        D.DeleteField("KAKUJI_T_1_1_3");
                        D.DeleteField("KAKUJI_T_1_1_4");
                        D.DeleteField("KAKUJI_T_1_1_5");
                        D.DeleteField("KAKUJI_T_1_1_6");
                        D.DeleteField("KAKUJI_T_1_1_7");
                        D.DeleteField("KAKUJI_T_1_1_8");
                        D.DeleteField("KAKUJI_T_1_1_9");
                        D.DeleteField("KAKUJI_T_1_1_10");
                        D.DeleteField("KAKUJI_T_1_1_11");
                        D.DeleteField("KAKUJI_T_1_1_12");
                        D.DeleteField("KAKUJI_T_1_1_13");
                        D.DeleteField("KAKUJI_T_1_2_1");
                        D.DeleteField("KAKUJI_T_1_2_2");
                        D.DeleteField("KAKUJI_T_1_2_3");
                        D.DeleteField("KAKUJI_T_1_2_4");
                        D.DeleteField("KAKUJI_T_1_2_5");
                        D.DeleteField("KAKUJI_T_1_2_6");
                        D.DeleteField("KAKUJI_T_1_2_7");
                        D.DeleteField("KAKUJI_T_1_2_8");
                        D.DeleteField("KAKUJI_T_1_2_9");
                        D.DeleteField("KAKUJI_T_1_2_10");
                        D.DeleteField("KAKUJI_T_1_2_11");
                        D.DeleteField("KAKUJI_T_1_2_12");
                        D.DeleteField("KAKUJI_T_1_2_13");
                        D.DeleteField("KAKUJI_T_0_0_CALC");
                    }
                }

                if (D.FileEdition == "2024" ||
                    (D.FileEdition == "2025" && Convert.ToDouble(D.FileVersion) < 0.0005))
                {
                    // 【通常処理】2024.04.02
                    try
                    {
                        // Events stay off during the rebuild and are turned back on in finally
                        // even if something fails. Any exception in this block is passed on to
                        // the caller.
                        D.InvokeEvent = false;

                        // T集計表2
                        int ti_tsykei1 = D.T.Tables.IndexOf("TSYKEI1");

                        // T集計別行番号表2
                        int ti_tnonyu1 = D.T.Tables.IndexOf("TNONYU1");

                        // T集計表2の行座標
                        int tsykei1_line = 0;

                        // T集計表2・T集計別行番号表2
                        D.T.Tables[ti_tsykei1].Clear();
                        // Both tables are emptied, so any earlier contents are replaced by rows
                        // derived from KSITYO1.
                        D.T.Tables[ti_tnonyu1].Clear();

                        // K実施方法シート
                        DataRow[] jissisiteitbl = (DataRow[])(D.T.Tables["KSITYO1"].Select("", "VIEWIDX"));
                        // One row pair is made per KSITYO1 row, in VIEWIDX order. The row at index
                        // tsykei1_line is written right after CreateInitDBRows is called with
                        // tsykei1_line + 1, so that call is relied on to make the row exist. For
                        // example, three KSITYO1 rows give rows 0 to 2 in both tables, each with
                        // C2 set to that KSITYO1 row's C1.
                        foreach (DB.KSITYO1Row jisiti_r in jissisiteitbl)
                        {
                            // T集計表2に追加
                            D.CreateInitDBRows(ti_tsykei1, tsykei1_line + 1);
                            ((DB.TSYKEI1Row)(D.T.Tables[ti_tsykei1].Rows[tsykei1_line])).C2 = jisiti_r.C1;

                            // T集計別行番号表2に追加
                            D.CreateInitDBRows(ti_tnonyu1, tsykei1_line + 1);
                            ((DB.TNONYU1Row)(D.T.Tables[ti_tnonyu1].Rows[tsykei1_line])).C2 = jisiti_r.C1;

                            // 行を進める
                            tsykei1_line++;
                        }

                        // Recalculation is forced here because events are switched off while the
                        // rows are written.
                        D.ForcedInvokeCalculate("TSYKEI");
                        D.ForcedInvokeCalculate("TNONYU");
                    }
                    finally
                    {
                        D.InvokeEvent = true;
                    }
                }

                if (D.FileEdition == "2024" ||
                    (D.FileEdition == "2025" && Convert.ToDouble(D.FileVersion) < 0.0009))
                {
                    // 指摘対応、ユーザー環境チェック対応で該当セルが存在する環境でエラーになるのを避ける
                    D.DeleteField("laButton1");
                    // The six laButton fields are deleted so that files which still contain those
                    // cells convert without error.
                    D.DeleteField("laButton2");
                    D.DeleteField("laButton3");
                    D.DeleteField("laButton4");
                    D.DeleteField("laButton5");
                    D.DeleteField("laButton6");

                    // 指摘対応、入力のKOBETU8の出力B追加部分の値を変換時に修正
                    DataRow[] kobetu8tbl = (DataRow[])(D.T.Tables["KOBETU8"].Select());
                    // In every KOBETU8 row, each of the ten A_C2xx1 columns holding 2 is set to 1;
                    // other values are left unchanged.
                    foreach (DB.KOBETU8Row kobetu8_r in kobetu8tbl)
                    {
                        if (kobetu8_r.A_C2001 == 2)
                        {
                            kobetu8_r.A_C2001 = 1;
                        }

                        if (kobetu8_r.A_C2021 == 2)
                        {
                            kobetu8_r.A_C2021 = 1;
                        }

                        if (kobetu8_r.A_C2041 == 2)
                        {
                            kobetu8_r.A_C2041 = 1;
                        }

                        if (kobetu8_r.A_C2061 == 2)
                        {
                            kobetu8_r.A_C2061 = 1;
                        }

                        if (kobetu8_r.A_C2081 == 2)
                        {
                            kobetu8_r.A_C2081 = 1;
                        }

                        if (kobetu8_r.A_C2101 == 2)
                        {
                            kobetu8_r.A_C2101 = 1;
                        }

                        if (kobetu8_r.A_C2121 == 2)
                        {
                            kobetu8_r.A_C2121 = 1;
                        }

                        if (kobetu8_r.A_C2141 == 2)
                        {
                            kobetu8_r.A_C2141 = 1;
                        }

                        if (kobetu8_r.A_C2161 == 2)
                        {
                            kobetu8_r.A_C2161 = 1;
                        }

                        if (kobetu8_r.A_C2181 == 2)
                        {
                            kobetu8_r.A_C2181 = 1;
                        }
                    }

                    // 指摘対応、入力のTAISYK1の値を変換時に修正(1⇒2)
                    DataRow[] taisyk1 = D.T.Tables["TAISYK1"].Select("", "VIEWIDX");
                    {
                        // In every TAISYK1 row, A_C35, A_C45 and A_C55 holding 1 become 2. Each
                        // row is changed on its own, so the VIEWIDX order does not affect the
                        // result.
                        for (int i = 0; i < taisyk1.Length; i++)
                        {
                            DB.TAISYK1Row row = (DB.TAISYK1Row)taisyk1[i];

                            if (row.A_C35 == 1)
                            {
                                row.A_C35 = 2;
                            }
                            if (row.A_C45 == 1)
                            {
                                row.A_C45 = 2;
                            }
                            if (row.A_C55 == 1)
                            {
                                row.A_C55 = 2;
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// --------------------------------------------------------------------------------
        /// <summary>
        ///     メニューデータを読み込み直す</summary>
        /// <param name="D">
        ///		Dataset＋α</param>
        /// --------------------------------------------------------------------------------
        private static void MenuControl(DataManager D)
        {
            try
            {
                // The menu is rebuilt from the MenuData.xml resource embedded in this assembly and
                // read as UTF-8. If the resource is missing, GetManifestResourceStream returns
                // null and the StreamReader constructor throws.
                MainMenuDataSet data = new MainMenuDataSet();
                data.Clear();

                // メニュー用XMLファイルをロード
                Assembly assm = Assembly.GetExecutingAssembly();

                System.IO.StreamReader strReader = new System.IO.StreamReader(assm.GetManifestResourceStream(
                                                                              "Hand.Fendevio.Hotei37.MenuData.xml"),
                                                                              System.Text.Encoding.GetEncoding("UTF-8"));

                data.ReadXml(strReader);

                // MainMenu is cleared first, so the reloaded entries replace the stored menu
                // rather than being added to it.
                D.T.Tables["MainMenu"].Clear();
                MenuManager.AddMenuData(data.Tables["MainMenu"], D.T.Tables["MainMenu"]);

            }
            catch
            {
                throw;
            }
        }

        ////--------------------------------------------------------------------------------
        /// <summary>
        ///		新しいDBへのデータ出し入れ </summary>
        /// <param name="D">
        ///		Dataset＋α</param>
        ////--------------------------------------------------------------------------------
        private static void MoveToNewDB(DataManager D)
        {
            try
            {
				// D.T is cleared before the migration, so the new dataset holds only what
				// Utility.MoveToNewDB copies in.
				D.T.Clear();
				if (!Utility.MoveToNewDB(D, null, true))
                {
                    // A false result from the migration becomes a LambdaException, which stops
                    // Open before any version step runs.
                    throw (new LambdaException("MoveToNewDB : DB移行失敗"));
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
