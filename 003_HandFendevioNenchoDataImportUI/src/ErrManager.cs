/*
 * Collects the import errors for one run as (form type, error type) rows in a DataTable and turns
 * them into text. SetErr appends rows, duplicates included. IsErr, GetErrCount and IsSetErr query
 * those rows, and ErrClear empties the table. GetErrMsg sorts the rows by form and then by error,
 * and builds dialog text with one heading per form. GetErrDetail yields one ErrorDetail per row
 * for CSV output. Both go through GetFormName and the two detail switches, which return an empty
 * string for values they do not list.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Hand.Fendevio.NenchoDataImport.UI {
	/// <summary>
	/// エラーの管理を行う
	/// </summary>
	public class ErrManager {
		/// <summary>
		/// エラー種別
		/// </summary>
		public enum ErrType {
			/// <summary>
			/// none has no case in the detail switches, so a row recorded with it gets an empty
			/// detail text.
			/// </summary>
			none = -1,
			/// <summary>
			/// 取込可能な申告書データがありません。
			/// </summary>
			NotZipFile = 0,
			/// <summary>
			/// パスワードが一致しないため、zipファイルを展開できません。
			/// </summary>
			MismatchPassword = 1,
			/// <summary>
			/// ファイルが壊れている又はアクセス権限がないため、zipファイルを展開できません。
			/// </summary>
			BreakZipFile = 2,
			/// <summary>
			/// 取込可能な申告書データがありません。
			/// </summary>
			NotFile = 4,
			/// <summary>
			/// xmlデータが壊れているため、取り込むことができません。
			/// </summary>
			BreakFile = 5,
			/// <summary>
			/// 令和７年分の年調ソフトから出力されたデータでない
			/// </summary>
			MismatchVer=6,
			/// <summary>
			/// 氏名 or 生年月日不一致時のメッセージ
			/// </summary>
			MismatchPersonalInfo = 7,
			/// <summary>
			/// 社員情報の「取込用ID」と申告書の取込用ＩＤ 不一致時
			/// </summary>
			MismatchPersonalInfoID = 8,
			/// <summary>
			/// 社員情報の「氏名及びフリガナ」と申告書の「氏名及びフリガナ」 不一致時
			/// </summary>
			MismatchPersonalInfoName = 9,
			/// <summary>
			/// 社員情報の「生年月日」と申告書の「生年月日」 不一致時
			/// </summary>
			MismatchPersonalInfoDate = 10,
			/// <summary>
			/// 扶養控除申告のデータ取込不可
			/// </summary>
			MismatchCombinationFuyo = 11,
			/// <summary>
			/// 基礎控除申告のデータ取込不可
			/// </summary>
			MismatchCombinationKiso = 12,
			/// <summary>
			/// 所得金額調整控除申告書のデータを取り込むことができません。
			/// </summary>
			FamilySlotFull = 13,
			/// <summary>
			/// 確定版の年調ソフトから出力されたデータでない
			/// </summary>
			ProtoTypeVer=14,
			/// <summary>
			/// 申告書データが令和７年分のデータでない
			/// </summary>
			MismatchTargetNendo = 15,
			/// <summary>
			/// 住宅借入金等特別控除額が999,999円を超えています。
			/// </summary>
			JyutakuKoujyoOver = 16,
			/// <summary>
			/// 特定親族特別控除の申請オーバー
			/// </summary>
			TokuteiAllOver = 17,
		}

		/// <summary>
		/// 申告書の種別
		/// </summary>
		public enum FormType {
			/// <summary>
			/// All is 0, the lowest value, so after sorting by FormType the form-independent errors
			/// (password, broken zip, no data, wrong year) come before any per-form group in
			/// GetErrMsg and GetErrDetail.
			/// </summary>
			All = 0,
			FuyoKoujyo = 1,
			KisoKoujyo = 2,
			HaigushaKoujyo = 3,
			TokuteiKoujyo = 4,
			ShotokuKoujyo = 5,
			HokenryoKoujyo = 6,
			Jutaku = 7,
			JutaruFuyo = 8,
		}

		//エラー管理用テーブル
		private DataTable ErrTable = new DataTable();

		/// <summary>
		/// エラー用テーブルを作成し、初期化する（列を作成して、ErrClearメソッド呼び出し）
		/// </summary>
		public ErrManager() {
			//列を作成
			ErrTable.Columns.Clear();
			// Both columns hold the enum values as int. GetErrMsg and GetErrDetail cast them back
			// with (int), and their Select sort strings name these columns, so renaming or
			// retyping a column breaks both methods.
			ErrTable.Columns.Add("FormType", typeof(int));
			ErrTable.Columns.Add("ErrType", typeof(int));
			//初期化
			ErrClear();
		}

		//フォーム名の取得
		private String GetFormName(int formType_) {
			string strRet = "";

			// TokuteiKoujyo is 4 but is listed last. All and any unlisted value fall through and
			// return an empty string, which is the form name GetErrDetail gives to All rows.
			switch ((FormType)Enum.ToObject(typeof(FormType), formType_)) {
			case FormType.FuyoKoujyo:
				strRet = "扶養控除申告書";
				break;
			case FormType.KisoKoujyo:
				strRet = "基礎控除申告書";
				break;
			case FormType.HaigushaKoujyo:
				strRet = "配偶者控除申告書";
				break;
			case FormType.ShotokuKoujyo:
				strRet = "所得金額調整控除申告書";
				break;
			case FormType.HokenryoKoujyo:
				strRet = "保険料控除申告書";
				break;
			case FormType.Jutaku:
				strRet = "住宅借入金特別控除申告書";
				break;
			case FormType.JutaruFuyo:
				strRet = "従たる扶養控除申告書";
				break;
			case FormType.TokuteiKoujyo:
				strRet = "特定親族特別控除申告書";
				break;
			}
			return strRet;
		}

		/// <summary>
		/// エラー詳細の取得
		/// </summary>
		private String GetErrDetailDialog(int errType_) {
			string strRet = "";

			// Dialog wording: the notes after ※ for Kiso, FamilySlotFull, ProtoTypeVer and
			// TokuteiAllOver start on a new line, whereas GetErrDetailCsv joins them into one
			// line. An unlisted value returns an empty string.
			switch ((ErrType)Enum.ToObject(typeof(FormType), errType_)) {
			case ErrType.NotZipFile:
			case ErrType.NotFile:
				strRet = " 取込可能な申告書データがありません。";
				break;
			case ErrType.BreakFile:
				strRet = "xmlデータが壊れているため、取り込むことができません。";
				break;
			case ErrType.MismatchVer:
				strRet = "令和７年分の年調ソフトから出力されたデータでないため、取り込むことができません。";
				break;
			case ErrType.MismatchPersonalInfo:
				strRet = "取込用IDや氏名、フリガナ、生年月日が社員情報に登録されている情報と異なります。";
				break;
			case ErrType.MismatchPersonalInfoID:
				strRet = "「取込用ID」が社員情報に登録されている情報と異なります。";
				break;
			case ErrType.MismatchPersonalInfoName:
				strRet = "「氏名及びフリガナ」が社員情報に登録されている情報と異なります。";
				break;
			case ErrType.MismatchPersonalInfoDate:
				strRet = "「生年月日」が社員情報に登録されている情報と異なります。";
				break;
			case ErrType.MismatchCombinationFuyo:
				strRet = "取込可能な扶養控除申告書のデータがないため、データを取り込むことができません。" ;
				break;
			case ErrType.MismatchCombinationKiso:
				strRet = "取込可能な基礎控除申告書のデータがないため、データを取り込むことができません。" + Environment.NewLine 
					   + "※魔法陣では、配偶者控除の計算に基礎控除申告書の値を用いているため、基礎控除申告書のデータが必要です。";
				break;
			case ErrType.BreakZipFile:
				strRet = "ファイルが壊れている又はアクセス権限がないため、zipファイルを展開できません。";
				break;
			case ErrType.MismatchPassword:
				strRet = "パスワードが一致しないため、zipファイルを展開できません。";
				break;
			case ErrType.FamilySlotFull:
				strRet = "要件該当者の情報を登録することができないため、所得金額調整控除申告書のデータを取り込むことができません。" + Environment.NewLine
					 + "※魔法陣では、所得金額調整控除の適用にあたり、家族情報に要件該当者の情報を登録する必要がありますが、家族情報に空きがないため、要件該当者を登録することができません。";
				break;
			case ErrType.ProtoTypeVer:
				strRet = "取込データが対象外のバージョンです。" + Environment.NewLine + 
					" 　　※確定版の年調ソフトから出力されたデータではないため、取り込むことができません。" ;
				break;
			case ErrType.MismatchTargetNendo:
				strRet = "zipファイル内の申告書データは令和７年分のデータではありません。";
				break;
			case ErrType.JyutakuKoujyoOver:
				strRet = "住宅借入金等特別控除額が取込可能な金額（999,999円）を超えているため、データを取り込むことができません。";
				break;
			case ErrType.TokuteiAllOver:
				strRet = "特定親族特別控除の対象となる特定親族の情報を登録することができないため、特定親族特別控除申告書のデータを取り込むことができません。" + Environment.NewLine
				    + "※魔法陣では、特定親族特別控除の適用にあたり、家族情報に特定親族の情報を登録する必要がありますが、家族情報に空きがないため、特定親族を登録することができません。";
				break;
				
			}
			return strRet;
		}

		/// <summary>
		/// エラー詳細CSV用の取得
		/// </summary>
		private String GetErrDetailCsv(int errType_) {
			string strRet = "";

			// Same cases as the dialog switch, but each text is a single line without
			// Environment.NewLine, and the Fuyo and Kiso texts name which form cannot be imported.
			switch ((ErrType)Enum.ToObject(typeof(FormType), errType_)) {
			case ErrType.NotZipFile:
			case ErrType.NotFile:
				strRet = "取込可能な申告書データがありません。";
				break;
			case ErrType.BreakFile:
				strRet = "xmlデータが壊れているため、取り込むことができません。";
				break;
			case ErrType.MismatchVer:
				strRet = "令和７年分の年調ソフトから出力されたデータでないため、取り込むことができません。";
				break;
			case ErrType.MismatchPersonalInfo:
				strRet = "取込用IDや氏名、フリガナ、生年月日が社員情報に登録されている情報と異なります。";
				break;
			case ErrType.MismatchPersonalInfoID:
				strRet = "「取込用ID」が社員情報に登録されている情報と異なります。";
				break;
			case ErrType.MismatchPersonalInfoName:
				strRet = "「氏名及びフリガナ」が社員情報に登録されている情報と異なります。";
				break;
			case ErrType.MismatchPersonalInfoDate:
				strRet = "「生年月日」が社員情報に登録されている情報と異なります。";
				break;
			case ErrType.MismatchCombinationFuyo:
				strRet = "取込可能な扶養控除申告書のデータがないため、この申告書のデータを取り込むことができません。";
				break;
			case ErrType.MismatchCombinationKiso:
				strRet = "取込可能な基礎控除申告書のデータがないため、配偶者控除申告書のデータを取り込むことができません。"
					    + "※魔法陣では、配偶者控除の計算に基礎控除申告書の値を用いているため、基礎控除申告書のデータが必要です。";
				break;
			case ErrType.BreakZipFile:
				strRet = "ファイルが壊れている又はアクセス権限がないため、zipファイルを展開できません。";
				break;
			case ErrType.MismatchPassword:
				strRet = "パスワードが一致しないため、zipファイルを展開できません。";
				break;
			case ErrType.FamilySlotFull:
				strRet = "要件該当者の情報を登録することができないため、所得金額調整控除申告書のデータを取り込むことができません。"
					+ "※魔法陣では、所得金額調整控除の適用にあたり、家族情報に要件該当者の情報を登録する必要がありますが、家族情報に空きがないため、要件該当者を登録することができません。";
				break;
			case ErrType.ProtoTypeVer:
				strRet = "取込データが対象外のバージョンです。" +
					"※確定版の年調ソフトから出力されたデータではないため、取り込むことができません。" ;
				break;
			case ErrType.MismatchTargetNendo:
				strRet = "zipファイル内の申告書データは令和７年分のデータではありません。";
				break;
			case ErrType.JyutakuKoujyoOver:
				strRet = "住宅借入金等特別控除額が取込可能な金額（999,999円）を超えているため、データを取り込むことができません。";
				break;
			case ErrType.TokuteiAllOver:
				strRet = "特定親族特別控除の対象となる特定親族の情報を登録することができないため、特定親族特別控除申告書のデータを取り込むことができません。"
					+ "※魔法陣では、特定親族特別控除の適用にあたり、家族情報に特定親族の情報を登録する必要がありますが、家族情報に空きがないため、特定親族を登録することができません。";
				break;
			}
			return strRet;
		}

		#region 公開メソッド

		/// <summary>
		/// エラー管理用テーブルを初期化する
		/// </summary>
		public void ErrClear() {
			// Removes the rows but keeps the columns, so SetErr can be called again right away;
			// the constructor relies on this after adding the columns.
			ErrTable.Rows.Clear();
		}

		/// <summary>
		/// エラーテーブルにエラー情報が登録されていればture,なければfalseを返す
		/// </summary>
		public bool IsErr() {
			return (ErrTable.Rows.Count > 0);
		}

		/// <summary>
		/// 登録されているエラー件数の数を返す
		/// </summary>
		public int GetErrCount() {
			return ErrTable.Rows.Count;
		}

		/// <summary>
		/// エラーテーブルに指定のエラー情報が登録されていればture,なければfalseを返す
		/// </summary>
		public bool IsSetErr(ErrType errType_) {
			// Linear scan that returns at the first matching row. The form type is ignored, so an
			// error of this type on any form counts.
			foreach (DataRow rw in ErrTable.Rows) {
				if ((ErrType)rw["ErrType"] == errType_) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// エラー情報を登録する
		/// </summary>
		public void SetErr(FormType formType_, ErrType errType_) {
			// No duplicate check: calling twice with the same pair adds two rows, and both then
			// show in each output.
			DataRow row = ErrTable.NewRow();
			row["FormType"] = (int)formType_;
			row["ErrType"] = (int)errType_;
			ErrTable.Rows.Add(row);
		}

		/// <summary>
		/// 取込のエラー表示文を返す(ダイアログ表示用)
		/// </summary>
		public String GetErrMsg() {
			string strRet = "";
			// -1 matches no FormType, so the first per-form row always opens a heading.
			int formType = -1;

			// Any exception ends the loop and returns the text built so far, so the caller gets a
			// partial message rather than an error.
			try {
				// Sorting by FormType and then ErrType keeps each form's rows together, which the
				// heading logic relies on. Example: rows (Fuyo, 11), (All, 1), (Fuyo, 7) come out
				// as (All, 1), (Fuyo, 7), (Fuyo, 11). That gives the password heading and its
				// detail, a blank line, then 【扶養控除申告書】 with two bullet lines.
				foreach (DataRow row in ErrTable.Select("", "FormType, ErrType")) {
					if ((int)row["FormType"] == (int)FormType.All) {
						if (strRet != "") { strRet += Environment.NewLine + Environment.NewLine; }
						// Only these five form-independent errors get a heading and a detail; the
						// continue skips any other ErrType recorded under All.
						switch ((ErrType)Enum.ToObject(typeof(FormType), (int)row["ErrType"])) {
						case ErrType.MismatchPassword:
							strRet += "【ファイル展開不可（パスワード不一致）】";
							break;
						case ErrType.BreakZipFile:
							strRet += "【ファイル展開不可（ファイル破損）】";
							break;
						case ErrType.NotFile:
							strRet += "【取込可能なデータなし】";
							break;
						case ErrType.NotZipFile:
							strRet += "【取込可能なデータなし】";
							break;
						case ErrType.MismatchTargetNendo:
							strRet += "【当年分のデータなし】";
							break;
						default:
							continue;
						}
						strRet = strRet
							   + Environment.NewLine + "・"
							   + GetErrDetailDialog((int)row["ErrType"]);
					} else {
						// A heading is written only when the form type changes from the previous
						// row; later rows of the same form add just a bullet line.
						if (formType != (int)row["FormType"]) {
							formType = (int)row["FormType"];
							if (strRet != "") { strRet += Environment.NewLine + Environment.NewLine; }
							strRet = strRet + "【"
								  + GetFormName((int)formType)
								  + "】";
						}
						strRet = strRet + Environment.NewLine + "・"
							  + GetErrDetailDialog((int)row["ErrType"]);
					}
				}
			} catch {
			}

			return strRet;
		}

		/// <summary>
		/// エラーCSV内容のリスト化
		/// </summary>
		public List<ErrorDetail> GetErrDetail() {
			var errorDetailList = new List<ErrorDetail>();
			try {
				// One entry per row, in the same sorted order. All rows get an empty form name
				// from GetFormName, and an exception returns the entries added before it.
				foreach (DataRow row in ErrTable.Select("", "FormType,ErrType")) {
					errorDetailList.Add(new ErrorDetail(GetErrDetailCsv((int)row["ErrType"]), GetFormName((int)row["FormType"])));
				}
			} catch {
			}
			return errorDetailList;
		}
		#endregion

}

	/// <summary>
	/// エラー詳細CSVの内容
	/// </summary>
	public class ErrorDetail {
		/// <summary>
		/// Both fields are set only in the constructor and are exposed read-only.
		/// </summary>
		private string errorMessage;
		private string formName;

		/// <summary>
		/// エラーメッセージ
		/// </summary>
		public string ErrorMessage { get { return errorMessage; } }
		/// <summary>
		/// フォーム名
		/// </summary>
		public string FormName { get { return formName; } }

		/// <summary>
		/// エラー詳細を作成
		/// </summary>
		/// <param name="errorMessage_">エラーメッセージ</param>
		/// <param name="formName_">フォーム名</param>
		public ErrorDetail(string errorMessage_, string formName_) {
			errorMessage = errorMessage_;
			formName = formName_;
		}
	}
}
