namespace Hand.Fendevio.NenchoDataImport.UI.FendevioCommon2
{
    /// <summary>
    /// プロダクトタイプ
    /// </summary>
    public enum ProductType
    {
        /// <summary>非該当</summary>
        ptNone,
        /// <summary>Z法帳簿法人</summary>
        ptHojin,
        /// <summary>Z内訳書法人</summary>
        ptUchiwake,
        /// <summary>Z事業所得</summary>
        ptShotoku,
        /// <summary>Z相続財産管理</summary>
        ptSozoku,
        /// <summary>Z法定調書合計表</summary>
        ptHotei,
        /// <summary>Z消費税</summary>
        ptShohi,
        /// <summary>ZEQ_原価</summary>
        ptGenka,
        /// <summary>管理ツール</summary>
        ptAdminTool
    };

    /// <summary>
    /// ファイルシステムのエラーコードの定義
    /// </summary>
    public enum FileSystemError
    {
        /// <summary>問題なし</summary>
        問題なし = 0,
        /// <summary>ドライブの準備ができていない</summary>
        ドライブの準備ができていません = 1,
        /// <summary>フォルダが存在しない</summary>
        フォルダが存在しません = 2,
        /// <summary>IOエラーでフォルダの読込ができない</summary>
        IOエラーでフォルダの読込ができません = 4,
        /// <summary>アクセス権エラーでフォルダの読込ができない</summary>
        アクセス権エラーでフォルダの読込ができません = 8,
        /// <summary>IOエラーでファイルの作成ができない</summary>
        IOエラーでファイルの作成ができません = 16,
        /// <summary>アクセス権エラーでファイルの作成ができない</summary>
        アクセス権エラーでファイルの作成ができません = 32,
        /// <summary>IOエラーでフォルダの作成ができない</summary>
        IOエラーでフォルダの作成ができません = 64,
        /// <summary>アクセス権エラーでフォルダの作成ができない</summary>
        アクセス権エラーでフォルダの作成ができません = 128,
        /// <summary>保存先の空き容量が不足しています</summary>
        保存先の空き容量が不足しています = 999
    };

    /// <summary>
    ///  MessageBoxEXのアイコンの種類を指定します
    /// </summary>
    public enum MessageIconType
    {
        /// <summary>
        ///  「エラー」アイコン
        /// </summary>
        エラー,
        /// <summary>
        ///  「警告」アイコン
        /// </summary>
        警告,
        /// <summary>
        ///  「情報」アイコン
        /// </summary>
        情報,
        /// <summary>
        ///  「疑問符」アイコン
        /// </summary>
        疑問符
    }


    /// <summary>
    ///  MessageBoxEXのフォームの種類を指定します
    /// </summary>
    public enum MessageFormType
    {
        /// <summary>
        ///  標準的なパターンです
        /// </summary>
        デフォルト,
        /// <summary>
        ///  バツボタンを使用不可にします
        /// </summary>
        バツボタン無
    }

    /// <summary>
    /// Tells which path raised an exception, so handling can differ between a manual save and the
    /// auto-save queue.
    /// </summary>
    public enum ExceptionSituation
    {
        /// <summary>
        /// 保存処理が実行された場合の例外処理
        /// </summary>
        Save,
        /// <summary>
        /// 自動保存Queueから実行された場合の例外処理
        /// </summary>
        AutoSave
    }

}
