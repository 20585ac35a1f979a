/*
 * Screen-name constants whose values equal their own identifiers, so nameof and the value agree.
 * Help pages are found by the part before '_'.
 */
namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 管理している画面の名前（ID_区分）。nameof(HoteiKanriData.T.KKIHON_KIHON) のように使う。
    /// </summary>
    public static class HoteiKanriData
    {
        public static class T
        {
            /// <summary>基本情報</summary>
            public const string KKIHON_KIHON = "KKIHON_KIHON";

            /// <summary>個別入力</summary>
            public const string KOBETU_NENTYO = "KOBETU_NENTYO";
        }
    }
}
