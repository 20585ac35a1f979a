namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// 文字コード区分（本体から受け取る int の値）
    /// </summary>
    internal static class TextEncoding
    {
        /// <summary>Shift_JIS</summary>
        public const int ShiftJIS = 0;
        /// <summary>UTF-8</summary>
        public const int UTF8 = 1;
    }
}
