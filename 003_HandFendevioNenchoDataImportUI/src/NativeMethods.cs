 namespace Hand.Fendevio.NenchoDataImport.UI {

    /// <summary>
    /// Windowsメッセージ定数クラス
    /// </summary>
    public class NativeMethods {

        /// <summary>
        /// Windowsメッセージ(システムコマンド)
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;

        /// <summary>
        ///  フォームを閉じる
        /// </summary>
        public const long SC_CLOSE = 0xF060L;
    }
}
