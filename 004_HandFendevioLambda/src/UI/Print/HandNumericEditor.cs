using Infragistics.Win.UltraWinEditors;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>
    /// 印刷ダイアログの数値入力（余白・部数など）。
    /// </summary>
    public class HandNumericEditor : UltraNumericEditor
    {
    }
}
