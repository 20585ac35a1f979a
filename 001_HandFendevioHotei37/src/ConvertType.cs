/*
 * Lists four conversion kinds with explicit values 0 to 3, so each keeps its number if reordered.
 */
using Infragistics.Win.UltraWinGrid;


namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 変換処理タイプ。
    /// 処理をまとめたクラスから関しより表示メッセージを変更するために使用する。
    /// </summary>
    public enum ConvertType
    {
        変換 = 0,
        繰越 = 1,
        旧繰越 = 2,
        訂正 = 3
    };
}
