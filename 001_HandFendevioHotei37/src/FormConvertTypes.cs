namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// ヘルプを表示する画面の種類（HoteiHelp.HelpMain の type_）。
    /// </summary>
    public enum MainFormType
    {
        /// <summary>通常の画面・ダイアログ</summary>
        通常画面 = 0,
    }

    /// <summary>
    /// データの繰越で、同じデータのうちより新しいものがあるかを調べる項目（FormConvert.BeforeCheckHotei のメッセージの並び順）。
    /// </summary>
    public enum NengetuCheckType
    {
        版 = 0,
        提出区分 = 1,
        最終更新日時 = 2,
    }
}
