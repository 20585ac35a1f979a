namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 法定調書の定数
    /// </summary>
    public static class HoteiConst
    {
        /// <summary>
        /// 支払調書の組み方（印字設定 PrintOption.Hitokumi の値）。DrawPage.HitokumiType と同じ値。
        /// </summary>
        public enum HITOKUMI
        {
            /// <summary>用紙1枚に1件</summary>
            NONPRINTONE = 0,
            /// <summary>用紙1枚に2件（3枚1組）</summary>
            TWOTHREEPRINT = 1,
            /// <summary>用紙1枚に4件（2枚1組）</summary>
            FOURTWOPRINT = 2,
        }
    }
}
