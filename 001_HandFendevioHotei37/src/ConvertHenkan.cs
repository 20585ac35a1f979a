/*
 * Adjusts loaded data when converting between XML and the native form. Execute stamps the edition,
 * version and status items, then runs the steps in a fixed order: Henkan1 resets and re-derives
 * columns of KOBETU2, KSITYO1 and TAISYK1, Henkan2 makes sure TAISYK1 has a row, and two print
 * items are set to 1. ProcessAfterCalculate is a separate entry point that runs two KOBETU checks
 * after automatic calculation and forces a recalculation when either reports a change.
 */
using System.Data;

using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 変換処理
	/// </summary>
	public class ConvertHenkan
	{
		/// <summary>
		/// ネイティブ⇔ＸＭＬ変換実行
		/// </summary>
		/// <param name="isHenkan_">true:XML→ネイティブ ／ false:ネイティブ→XML</param>
		public static void Execute(DataManager D, bool isHenkan_)
		{
			try
			{
				// X_Version is read before the next lines overwrite it, so Henkan1 receives the
				// value from before this conversion.
				string x_Version = D["X_Version"].S;
				D["X_Nendo"].SS = D.Edition.ToString();
				D["X_Ban"].SS = D.Ban.ToString();
				D["X_Version"].SS = D.Version.ToString();
				D["X_STATUS"].SS = DataStatusType.Temp.ToString();

				// 事前処理
				PreHenkan(D, isHenkan_);

				// 変換処理
				Henkan1(D, x_Version, isHenkan_);
				Henkan2(D);
				Henkan3(D);

				// 別枠処理
				PostHenkan(D, isHenkan_);

				D[HoteiUtility.PRINT35].I = 1;
				D[HoteiUtility.PRINT36].I = 1;
			}
			catch
			{
				throw;
			}
		}

		// 事前処理
		private static void PreHenkan(DataManager D, bool isHenkan_)
		{
		}

		// 別枠処理
		private static void PostHenkan(DataManager D, bool isHenkan_)
		{
		}

		/// <summary>
		/// 変換処理１
		/// </summary>
		/// <param name="isHenkan_">true:XML→ネイティブ ／ false:ネイティブ→XML</param>
		private static void Henkan1(DataManager D, string X_Version_, bool isHenkan_)
		{
			int x_NENBUN = D["X_NENBUN"].I;
			foreach (DataRow r in D.T.Tables["KOBETU2"].Rows)
			{
				DB.KOBETU2Row ko2 = (DB.KOBETU2Row)r;
				ko2.BeginEdit();

				// On these ten columns, C448 to C628 in steps of 20, an A_ value of 1 becomes 2
				// and the column's text is cleared.
				ko2.C1924 = 0;

				if (ko2.A_C448 == 1)
				{
					ko2.A_C448 = 2;
					ko2.C448 = "";
				}

				if (ko2.A_C468 == 1)
				{
					ko2.A_C468 = 2;
					ko2.C468 = "";
				}

				if (ko2.A_C488 == 1)
				{
					ko2.A_C488 = 2;
					ko2.C488 = "";
				}

				if (ko2.A_C508 == 1)
				{
					ko2.A_C508 = 2;
					ko2.C508 = "";
				}

				if (ko2.A_C528 == 1)
				{
					ko2.A_C528 = 2;
					ko2.C528 = "";
				}

				if (ko2.A_C548 == 1)
				{
					ko2.A_C548 = 2;
					ko2.C548 = "";
				}

				if (ko2.A_C568 == 1)
				{
					ko2.A_C568 = 2;
					ko2.C568 = "";
				}

				if (ko2.A_C588 == 1)
				{
					ko2.A_C588 = 2;
					ko2.C588 = "";
				}

				if (ko2.A_C608 == 1)
				{
					ko2.A_C608 = 2;
					ko2.C608 = "";
				}

				if (ko2.A_C628 == 1) {
					ko2.A_C628 = 2;
					ko2.C628 = "";
				}

				ko2.EndEdit();
			}

			foreach (DataRow r in D.T.Tables["KSITYO1"].Rows)
			{
				DB.KSITYO1Row kms1 = (DB.KSITYO1Row)r;
				kms1.BeginEdit();
				// These attribute changes apply only when isHenkan_ is false. If C45 is 0, only
				// attributes at 3 move to 4; any other C45 sets all six to 4.
				if (!isHenkan_) {
					if (kms1.C45 == 0)
					{
						if (kms1.A_C22 == 3) {
							kms1.A_C22 = 4;
						}
						if (kms1.A_C23 == 3) {
							kms1.A_C23 = 4;
						}
						if (kms1.A_C24 == 3) {
							kms1.A_C24 = 4;
						}
						if (kms1.A_C28 == 3) {
							kms1.A_C28 = 4;
						}
						if (kms1.A_C29 == 3) {
							kms1.A_C29 = 4;
						}
						if (kms1.A_C30 == 3) {
							kms1.A_C30 = 4;
						}
					}
					else
					{
						kms1.A_C22 = 4;
						kms1.A_C23 = 4;
						kms1.A_C24 = 4;
						kms1.A_C28 = 4;
						kms1.A_C29 = 4;
						kms1.A_C30 = 4;
					}
				}
				// This runs in both directions. It refreshes C74 from C53, and CalculateTNONYU
				// later copies C74 into the monthly C{nn}16 columns.
				kms1.C74 = kms1.C53;
				kms1.A_C53 = 4;
				kms1.EndEdit();
			}

			foreach (DataRow r in D.T.Tables["TAISYK1"].Rows)
			{
				DB.TAISYK1Row ks1 = (DB.TAISYK1Row)r;
				ks1.BeginEdit();
				// With X_NENBUN = 5: C12 = 6 and C70 = 4 give C310 = 5, C12 = 2 and C70 = 4 give
				// 6, and C12 = 0 gives 0. CalculateTSYKEI counts only rows whose C310 equals
				// X_NENBUN.
				if (ks1.C12 != 0) {
					ks1.C310 = (ks1.C12 >= ks1.C70) ? x_NENBUN : (x_NENBUN + 1);
				} else {
					ks1.C310 = 0;
				}
				ks1.C311 = 0;
				if (x_NENBUN > 7)
				{
					ks1.A_C20 = 1;
				}
				ks1.C312 = 0;

				// An A_C80 of 2 becomes 3 when C80 has text and 4 when it is empty. Other A_C80
				// values are left unchanged.
				if (ks1.A_C80 == 2) {
					if (ks1.C80 != "") {
						ks1.A_C80 = 3;
					} else {
						ks1.A_C80 = 4;
					}
				}
				ks1.EndEdit();
			}
			D["GHFUDO_T_1_1_6"].I = 1;
		}

		/// <summary>
		/// 変換処理２
		/// </summary>
		private static void Henkan2(DataManager D) {
			try
			{
				// This row is created after Henkan1 has run, so it gets the defaults from
				// Table_TAISYK_0 but none of Henkan1's TAISYK1 adjustments.
				if (D.T.Tables["TAISYK1"].Rows.Count == 0)
				{
					D.CreateInitDBRows("TAISYK1", 1);
					Table_TAISYK_0.DefaultValueSetProc(D);
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 変換処理３
		/// </summary>
		private static void Henkan3(DataManager D) {

		}

		/// <summary>
		/// 自動計算後の個別画面まとめてチェック処理（item_changeの最後に）
		/// </summary>
		internal static void ProcessAfterCalculate(DataManager D, FendevioCommon2.IDialogProgress dialog, FendevioCommon2.MessageManager messageMan)
		{

			DataRow[] row2 = D.T.Tables["KOBETU2"].Select("", "VIEWIDX");
			DataRow[] row5 = D.T.Tables["KOBETU5"].Select("", "VIEWIDX");
			DataRow[] row8 = D.T.Tables["KOBETU8"].Select("", "VIEWIDX");

			bool hasUpdate = false;

			// 過不足個別のチェック
			if (Table_KOBETU.InputKafuCheckExecute(row2, row5, D, false)) { hasUpdate = true; }

			// 禁止行為個別のチェック
			if (Table_KOBETU.InputKinroCheckExecute(row2, row5, D, false)) { hasUpdate = true; }

			// 自動計算
			if (hasUpdate) { D.ForcedInvokeCalculate(); }

		}
	}
}
