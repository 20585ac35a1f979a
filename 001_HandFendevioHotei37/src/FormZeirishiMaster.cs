/*
 * Resets the tax accountant fields of a new data set, so a new file starts with no accountant
 * entered.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 税理士の情報。
    /// </summary>
    public partial class FormZeirishiMaster : FormDialogBaseHotei
    {
        /// <summary>税理士の項目（X_ZEIRISHI*）</summary>
        private static readonly string[] ZEIRISHI_FIELDS = new string[]
        {
            "X_ZEIRISHINM", "X_ZEIRISHIKATAGAKI", "X_ZEIRISHITYOKUSETUZYUNIN", "X_ZEIRISHIJIMUSYONM",
            "X_ZEIRISHINumber", "X_ZEIRISHITELtel1", "X_ZEIRISHITELtel2", "X_ZEIRISHITELtel3",
        };

        /// <summary>
        /// 新しいデータの税理士の項目を既定（税理士の記載なし：空欄）にする。
        /// </summary>
        public static void DefaultZeirishiSet(DataManager D)
        {
            foreach (string field in ZEIRISHI_FIELDS)
            {
                // All eight names in ZEIRISHI_FIELDS are treated the same way: each is set to the
                // empty string through SS.
                D[field].SS = "";
            }
        }
    }
}
