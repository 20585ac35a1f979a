/*
 * Enumerations used by cells and screens: cell value types, kinds of detail section, colours for
 * calculated and fixed cells, and the kinds of input control. Aliases in ValueType share a number,
 * so any of the listed spellings reads as the same value.
 */
namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// セルの値の型。画面ごとに綴りが違うので、同じ意味の名前は同じ値にしている。
    /// </summary>
    public enum ValueType
    {
        /// <summary>文字列</summary>
        STRING = 0,
        /// <summary>
        /// Because the aliases equal STRING or NUM, checks such as Cell.IsNumeric see no difference
        /// between the spellings.
        /// </summary>
        String = STRING,
        /// <summary>数値（MaxInt桁の整数部、MaxDec桁の小数部）</summary>
        NUM = 1,
        Num = NUM,
        Number = NUM,
        Numeric = NUM,
        /// <summary>整数のみ</summary>
        Integer = 2,
    }

    /// <summary>
    /// 明細の種類。
    /// </summary>
    public enum MeisaiType
    {
        Normal,
        header,
        入力モード,
        DinamicRow,
        ROWIKKATUINPUT_FIXEDLIST,
        GROUPING,
        TableGrid,
        Horizontal,
    }

    /// <summary>
    /// 計算セル・固定セルの色。
    /// </summary>
    public enum LaColorIndex
    {
        BLUE,
        LIGHTBLUE,
        GRAY,
        BROWN,
        Green,
    }

    /// <summary>
    /// セルの入力に使うコントロールの種類。
    /// </summary>
    public enum CellControl
    {
        TextBox,
        ComboBox,
        CheckBox,
        RadioGroup,
    }
}
