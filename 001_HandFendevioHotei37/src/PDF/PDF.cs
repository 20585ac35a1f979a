namespace Hand.Fendevio.Hotei37.PDF
{
    /// <summary>
    /// 水平テキストの配置を指定します。
    /// </summary>
    internal enum TextHorizontalAlignment
    {
        /// <summary>
        /// テキストは左に配置されます。
        /// </summary>
        Left,

        /// <summary>
        /// テキストは中央に配置されます。
        /// </summary>
        Center,

        /// <summary>
        /// テキストは右に配置されます。
        /// </summary>
        Right,

        /// <summary>
        /// テキストの両端をあわせます。余白はスペースキーによって調整されま
        /// す。
        /// </summary>
        Justify
    }

    /// <summary>
    /// 垂直テキストの配置を指定します。
    /// </summary>
    internal enum TextVerticalAlignment
    {
        /// <summary>
        /// テキストは上に配置されます。
        /// </summary>
        Top,

        /// <summary>
        /// テキストは中央に配置されます。
        /// </summary>
        Middle,

        /// <summary>
        /// テキストは下に配置されます。
        /// </summary>
        Bottom,

        /// <summary>
        /// テキストの上下をあわせます。余白はスペースキーによって調整されま
        /// す。
        /// </summary>
        Justify
    }

}
