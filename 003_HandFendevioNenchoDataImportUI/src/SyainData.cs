using Hand.Fendevio.NenchoDataImport;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI {
	/// <summary>
	/// 社員情報クラス
	/// </summary>
	public class SyainData {
		/// <summary>
		/// 社員選択フラグ
		/// </summary>
		public bool Selected;

		/// <summary>
		/// View順
		/// </summary>
		public int Viewidx;

		/// <summary>
		/// 年調コード
		/// </summary>
		public int C1;

		/// <summary>
		/// 社員情報テーブル存在フラグ
		/// </summary>
		public bool IsExistSyainTable;

		/// <summary>
		/// 改正前制度フラグ
		/// </summary>
		public bool KaiseiMaeSeido;

		/// <summary>
		/// すべて取込フラグ(社員一覧の確認ボタンのみ指定箇所にて使用)
		/// </summary>
		public bool IsImportAll;

		/// <summary>
		/// 社員一覧の取込ステータス
		/// </summary>
		public SyainListStatus Status;

		/// <summary>
		/// 年調データ確認済み判別
		/// true:すべて確認済み false:未確認のフォームが存在する
		/// </summary>
		public bool IsConfirmedAll() {
			// An employee whose status is 取込不可 or データなし is never counted as confirmed, whatever
			// the forms say.
			if ((Status == SyainListStatus.取込不可) || (Status == SyainListStatus.データなし)) {
				return false;
			}			
			// The Kiso, Haigusha, Shotoku and Tokutei checks run only when Fuyo is imported.
			// Otherwise those forms are ignored here.
			if (Fuyo.IsImport) {
				if (Fuyo.IsConfirmed != Infragistics.Win.DefaultableBoolean.True) {
					return false;
				}
				// An unconfirmed Kiso form blocks only when its result is OK or CAUTION. An NG or
				// Nothing result needs no confirmation.
				if (Kiso.IsConfirmed != Infragistics.Win.DefaultableBoolean.True) {
					if (Kiso.XMLResult == Cyohyo.NenchoDataResult.OK || Kiso.XMLResult == Cyohyo.NenchoDataResult.CAUTION) {
						return false;
					}
				}
				if (Haigusha.IsConfirmed != Infragistics.Win.DefaultableBoolean.True) {
					if (Haigusha.XMLResult == Cyohyo.NenchoDataResult.OK || Haigusha.XMLResult == Cyohyo.NenchoDataResult.CAUTION) {
						// Haigusha needs confirming only while Kiso is OK. With any other Kiso
						// result, an unconfirmed Haigusha does not block.
						if (Kiso.XMLResult == Cyohyo.NenchoDataResult.OK) {
							return false;
						}
					}
				}
				if (Shotoku.IsConfirmed != Infragistics.Win.DefaultableBoolean.True) {
					if (Shotoku.XMLResult == Cyohyo.NenchoDataResult.OK || Shotoku.XMLResult == Cyohyo.NenchoDataResult.CAUTION) {
						return false;
					}
				}
				if (Tokutei.IsConfirmed != Infragistics.Win.DefaultableBoolean.True) {
					// Tokutei blocks only on an OK result. For the other forms, CAUTION also
					// blocks.
					if (Tokutei.XMLResult == Cyohyo.NenchoDataResult.OK) {
						return false;
					}
				}
			}
			if (Hoken.IsImport && Hoken.IsConfirmed != Infragistics.Win.DefaultableBoolean.True) {
				return false;
			}
			if (Jutaku.IsImport && Jutaku.IsConfirmed != Infragistics.Win.DefaultableBoolean.True) {
				return false;
			}
			// With none of the three main forms imported there is nothing to confirm, so the
			// result is false.
			if (!Fuyo.IsImport && !Hoken.IsImport && !Jutaku.IsImport) {//一つも取り込められない
				return false;
			}
			return true;
		}

		/// <summary>
		/// 年調申告書データ結果クラスのステータスを許可に設定
		/// </summary>
		public void ClearUserControl3()
		{
			// Every result is reset to OK. Cyohyo.IsImport refuses true while the result is
			// anything else, so this must run before ClearUserControl4.
			this.Fuyo.XMLResult =this.Kiso.XMLResult = this.Haigusha.XMLResult = this.Shotoku.XMLResult 
			= this.Hoken.XMLResult =  this.Jutaku.XMLResult = this.Tokutei.XMLResult =  Cyohyo.NenchoDataResult.OK;
		}


		/// <summary>
		/// 年調申告書の確認状態と取込状態を初期化
		/// </summary>
		public void ClearUserControl4()
		{
			// If ClearUserControl3 has not run first, IsImport stays false for every form whose
			// result is not OK.
			this.Fuyo.IsConfirmed = Infragistics.Win.DefaultableBoolean.False;
			this.Fuyo.IsImport = true;
			this.Kiso.IsConfirmed = Infragistics.Win.DefaultableBoolean.False;
			this.Kiso.IsImport = true;
			this.Haigusha.IsConfirmed = Infragistics.Win.DefaultableBoolean.False;
			this.Haigusha.IsImport = true;
			this.Shotoku.IsConfirmed = Infragistics.Win.DefaultableBoolean.False;
			this.Shotoku.IsImport = true;
			this.Hoken.IsConfirmed = Infragistics.Win.DefaultableBoolean.False;
			this.Hoken.IsImport = true;
			this.Jutaku.IsConfirmed = Infragistics.Win.DefaultableBoolean.False;
			this.Jutaku.IsImport = true;
			this.Tokutei.IsConfirmed = Infragistics.Win.DefaultableBoolean.False;
			this.Tokutei.IsImport = true;
		}

		/// <summary>
		/// 年調区分の表示名を取得する
		/// </summary>
		/// <returns>年調区分の表示名</returns>
		public string GetNenchoKbnDisplayName() {
			// Reads the FieldDisplay name on the enum field. For なし that name is empty.
			var attrs = (FieldDisplayAttribute[])NenchoKbn.GetType().GetField(this.NenchoKbn.ToString()).GetCustomAttributes(typeof(FieldDisplayAttribute), false);
			if(attrs == null && attrs.Length == 0) {
				return this.NenchoKbn.ToString();
			} else {
				return attrs[0].Name;
			}
		}

		/// <summary>
		/// 社員番号
		/// </summary>
		public string No = "";
		/// <summary>
		/// 社員名
		/// </summary>
		public string Name = "";
		/// <summary>
		/// 社員カナ名
		/// </summary>
		public string Kana = "";
		/// <summary>
		/// 年調区分
		/// </summary>
		public NenchoKubun NenchoKbn = NenchoKubun.なし;
		/// <summary>
		/// ログインID
		/// </summary>
		public string Id = "";
		/// <summary>
		/// zipファイルを解凍する際に使うパスワード
		/// </summary>
		public string Pass = "";
		/// <summary>
		/// zipファイル名
		/// </summary>
		public string ZipFileName = "";
		/// <summary>
		/// 従たる扶養控除申告書のzipファイル名
		/// </summary>
		public string JutaruFuyoZipFileName = "";
		/// <summary>
		///  該当する扶養親族がいない場合のメッセージ
		/// </summary>
		public List<string> ExcessFamily = new List<string>();
		/// <summary>
		///  該当する事前振込用扶養親族がいない場合のメッセージ
		/// </summary>
		public List<string> ExcessSeverancePayFamily = new List<string>();
		/// <summary>
		///  特定控除対象扶養親族エラー
		/// </summary>
		public List<string> TokuteiOverMeisai = new List<string>();
		/// <summary>
		///  (エラーメッセージ単独エラーの内容を保持する)
		/// </summary>
		public List<TokuteiExcess> tokuteiExcesses = new List<TokuteiExcess>();
		/// <summary>
		///  rowごとのエラーメッセージを保持
		/// </summary>
		public Dictionary<string,string> ExcessString = new Dictionary<string, string>();
		/// <summary>
		///  該当する扶養親族が見つからないもの
		/// </summary>
		public List<string> NotFoundFuyo = new List<string>();
		/// <summary>
		///  明細が多すぎるもの
		/// </summary>
		public List<string> ExcessMeisai = new List<string>();
		/// <summary>
		///  保険料控除のログ
		/// </summary>
		public List<string> HokenMeisaiLog = new List<string>();
		/// <summary>
		/// 扶養控除のクラス
		/// </summary>
		public Cyohyo Fuyo = new Cyohyo();
		/// <summary>
		/// 基礎控除のクラス
		/// </summary>
		public Cyohyo Kiso = new Cyohyo();
		/// <summary>
		/// 配偶者控除のクラス
		/// </summary>
		public Cyohyo Haigusha = new Cyohyo();
		/// <summary>
		/// 所得金額調整控除のクラス
		/// </summary>
		public Cyohyo Shotoku = new Cyohyo();
		/// <summary>
		/// 保険料控除のクラス
		/// </summary>
		public Cyohyo Hoken = new Cyohyo();
		/// <summary>
		/// 住宅取得等特別のクラス
		/// </summary>
		public Cyohyo Jutaku = new Cyohyo();
		/// <summary>
		/// 特定親族特別のクラス
		/// </summary>
		public Cyohyo Tokutei = new Cyohyo();
		/// <summary>
		/// エラー関係のクラスのインスタンス
		/// </summary>
		public ErrManager EManager = new ErrManager();
		/// <summary>
		/// 初回取込日時
		/// </summary>
		public string BeforeImportDt = "";

		/// <summary>
		/// XMLのタグとValueのデータが入るDictionary
		/// </summary>
		public Dictionary<string, string> Data = new Dictionary<string, string>();

		/// <summary>
		/// データ受入れ可否のクラス
		/// </summary>
		public DataAcceptJudgement DataAcceptJudge = new DataAcceptJudgement();

		/// <summary>
		/// 年調区分
		/// </summary>
		public enum NenchoKubun
		{
			/// <summary>
			/// The FieldDisplay Name is the text GetNenchoKbnDisplayName returns for each value.
			/// </summary>
			[FieldDisplay(Name = "")]
			なし = -1,
			[FieldDisplay(Name = "甲欄")]
			甲欄 = 0,
			[FieldDisplay(Name = "甲欄(年調なし)")]
			甲欄_年調なし = 1,
			[FieldDisplay(Name = "乙欄")]
			乙欄 = 2,
			[FieldDisplay(Name = "丙欄")]
			丙欄 = 3
		}

		/// <summary>
		/// 社員一覧の取込ステータス
		/// </summary>
		public enum SyainListStatus
		{
			/// <summary>
			/// IsConfirmedAll treats 取込不可 and データなし as never confirmed.
			/// </summary>
			取込可 = 0,
			取込不可 = 1,
			データなし = 2,
			一部取込不可 = 3,
		}
	}

	/// <summary>
	/// 社員情報のデータ受入れ可否クラス
	/// </summary>
	public class DataAcceptJudgement {
		/// <summary>
		/// 総合判定
		/// </summary>
		public bool IsDataAccept;
		/// <summary>
		/// 扶養控除申告書のデータ受入れ可否
		/// </summary>
		public bool IsFuyoAccept;
		/// <summary>
		/// 基礎控除申告書のデータ受入れ可否
		/// </summary>
		public bool IsKisoAccept;
		/// <summary>
		/// 配偶者控除申告書のデータ受入れ可否
		/// </summary>
		public bool IsHaigushaAccept;
		/// <summary>
		/// 所得金額調整控除申告書のデータ受入れ可否
		/// </summary>
		public bool IsShotokuAccept;
		/// <summary>
		/// 保険料控除申告書のデータ受入れ可否
		/// </summary>
		public bool IsHokenAccept;
		/// <summary>
		/// 住宅借入金等特別控除申告書のデータ受入れ可否
		/// </summary>
		public bool IsJutakuAccept;
		/// <summary>
		/// 特定親族特別控除申告書のデータ受入れ可否
		/// </summary>
		public bool IsTokuteiAccept;
		/// <summary>
		/// 判定をすべて初期化
		/// </summary>
		public void Clear() {
			// Every judgement goes back to not accepted.
			IsDataAccept = false;
			IsFuyoAccept = false;
			IsKisoAccept = false;
			IsHaigushaAccept = false;
			IsShotokuAccept = false;
			IsHokenAccept = false;
			IsJutakuAccept = false;
			IsTokuteiAccept = false;
		}
	}
}
