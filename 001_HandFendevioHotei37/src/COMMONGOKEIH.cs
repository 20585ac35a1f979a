/*
 * Works out once, when the object is built, which submitter fields of a summary sheet get printed.
 * It reads print settings, where 0 means print, and checks whether some data fields are blank. The
 * constructor calls Hantei right after the base constructor, so the flags are set before any
 * derived constructor body runs.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 合計表（GHOTEI・GHAITO・GHFUDO・GHKYJU）の印字クラスの共通部分。
    /// 提出者欄の代表者・税理士の各項目を印字するかを、印字設定（合計表タブ: HoteiUtility.SetUserData が保存する
    /// PRINT2/PRINT5/PRINT7/PRINT8/PRINT20、0=印字する 1=印字しない）とデータの有無から判定します。
    /// 判定はレイアウトの「DrawClass初期設定」の項目で派生クラスが Hantei() を呼んだ時に行います。
    /// </summary>
    public class COMMONGOKEIH : DrawClass
    {
        /// <summary>代表者氏名を印字するか</summary>
        protected bool IsDaihyoushaPrint;

        /// <summary>代表者氏名のフリガナを印字するか</summary>
        protected bool IsDaihyoushaKanaPrint;

        /// <summary>税理士（肩書・氏名・直接受任）を印字するか</summary>
        protected bool isZeirishiPrint;

        /// <summary>税理士事務所名を印字するか（印字する設定で、事務所名があるとき）</summary>
        protected bool isZeirishiJimushoPrint;

        /// <summary>税理士の電話番号を印字するか</summary>
        protected bool isZeirishiTelPrint;

        /// <summary>年分を印字しないか（データに年分がないとき）</summary>
        protected bool IsNenbun;

        public COMMONGOKEIH(string id_, string printdll_, DataManager dm_)
            : base(id_, printdll_, dm_)
        {
            Hantei();
        }

        /// <summary>
        /// 印字設定とデータから、提出者欄の各項目を印字するかを判定します。
        /// </summary>
        protected void Hantei()
        {
            DataManager dm = this.DataManager;
            // With no data manager the flags are left unchanged, so on the first call they all
            // stay false.
            if (dm == null)
            {
                return;
            }
            this.IsDaihyoushaKanaPrint = dm[HoteiUtility.PRINT2].I == 0;
            this.IsDaihyoushaPrint = dm[HoteiUtility.PRINT5].I == 0;
            this.isZeirishiPrint = dm[HoteiUtility.PRINT7].I == 0;
            // The office name counts as present only if Trim leaves text, so a name of only spaces
            // stops it from printing even when the setting says print.
            this.isZeirishiJimushoPrint = dm[HoteiUtility.PRINT8].I == 0 && dm["X_ZEIRISHIJIMUSYONM"].S.Trim() != string.Empty;
            this.isZeirishiTelPrint = dm[HoteiUtility.PRINT20].I == 0;
            // This flag has the opposite sense to the others: it is true when the year field is
            // blank.
            this.IsNenbun = dm["X_NENBUN"].S.Trim() == string.Empty;
        }
    }
}
