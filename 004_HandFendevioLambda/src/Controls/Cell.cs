/*
 * Cell and FixedCell place input cells and heading text on a grid, and GetBounds turns grid units
 * into pixels. CellConverter turns either type into a string of "Name=value" parts split by ';'
 * and back again, using reflection and each property type's own TypeConverter. Format writes only
 * the properties that differ from a freshly constructed instance, but always writes FieldName and
 * Location. Parse starts from a new instance and sets only the named properties, so any property
 * left out keeps its constructor default. FixedCellConverter changes nothing but the type that
 * Parse creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 入力セルの定義。Location と Size は升目の単位（横 UnitWidth、縦 UnitHeight ピクセル）。
    /// .resx には CellConverter の文字列（"FieldName=…;Location=x,y;Size=w,h;…"）で書く。
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(CellConverter))]
    public class Cell
    {
        /// <summary>升目1つの幅（ピクセル）</summary>
        public const int UnitWidth = 8;
        /// <summary>升目1つの高さ（ピクセル）</summary>
        public const int UnitHeight = 20;

        /// <summary>
        /// These defaults are part of the string format: Format leaves out any value equal to them,
        /// and Parse gives them to every property the string does not name, so changing one changes
        /// how existing strings read.
        /// </summary>
        public Cell()
        {
            this.FieldName = "";
            // The default size is 10 columns by 1 row, which is 80 by 20 pixels.
            this.Size = new Size(10, 1);
            this.ValueType = ValueType.STRING;
            this.Attribute = FieldAttribute.Input;
            this.MoveNext = "";
            this.MovePrev = "";
            this.MoveUp = "";
            this.MoveDown = "";
            this.MoveLeft = "";
            this.MoveRight = "";
            this.Control = "";
        }

        /// <summary>データのキー（KSYAIN_D_1_C11, KKIHON_T_1_1_8 …）</summary>
        public string FieldName { get; set; }
        /// <summary>升目の位置（列, 行）</summary>
        public Point Location { get; set; }
        /// <summary>升目の大きさ（列数, 行数）</summary>
        public Size Size { get; set; }
        public ValueType ValueType { get; set; }
        /// <summary>文字列はバイト数（半角1・全角2）、数値は整数部の桁数。0は無制限。</summary>
        public int MaxInt { get; set; }
        /// <summary>数値の小数部の桁数</summary>
        public int MaxDec { get; set; }
        /// <summary>数値を桁区切りなしで表示する（番号など）</summary>
        public bool StringNum { get; set; }
        /// <summary>複数行の文字列</summary>
        public bool MultiLine { get; set; }
        /// <summary>Input（または Enable / Selection）のセルだけ入力できる</summary>
        public FieldAttribute Attribute { get; set; }
        public string MoveNext { get; set; }
        public string MovePrev { get; set; }
        public string MoveUp { get; set; }
        public string MoveDown { get; set; }
        public string MoveLeft { get; set; }
        public string MoveRight { get; set; }
        public CellControl ControlType { get; set; }
        /// <summary>入力に使う la* コントロールの Name（空なら ControlType の最初のもの）</summary>
        public string Control { get; set; }

        /// <summary>数値セルか</summary>
        public bool IsNumeric
        {
            // Any value other than STRING counts as numeric, Integer included, and so do the NUM
            // aliases that share its value.
            get { return this.ValueType != ValueType.STRING; }
        }

        /// <summary>入力できるセルか</summary>
        public bool IsInputCell
        {
            get
            {
                return this.Attribute == FieldAttribute.Input || this.Attribute == FieldAttribute.Enable || this.Attribute == FieldAttribute.Selection;
            }
        }

        /// <summary>升目の位置・大きさをピクセルで返す</summary>
        public Rectangle GetBounds(int lineOffset_)
        {
            // Only rows are shifted by lineOffset_, not columns. Example: Location (3,2), Size
            // (10,1) and lineOffset_ 1 give Rectangle(24, 60, 80, 20).
            return new Rectangle(this.Location.X * UnitWidth, (this.Location.Y + lineOffset_) * UnitHeight, this.Size.Width * UnitWidth, this.Size.Height * UnitHeight);
        }

        public override string ToString()
        {
            // Gives the same text that the converter writes into .resx.
            return CellConverter.Format(this);
        }
    }

    /// <summary>
    /// 固定セル（見出しの文字）。
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(FixedCellConverter))]
    public class FixedCell
    {
        public FixedCell()
        {
            this.Text = "";
            this.Size = new Size(10, 1);
            this.ForeColor = LaColorIndex.BROWN;
        }

        /// <summary>升目の位置（列, 行）</summary>
        public Point Location { get; set; }
        /// <summary>升目の大きさ（列数, 行数）</summary>
        public Size Size { get; set; }
        public string Text { get; set; }
        public LaColorIndex ForeColor { get; set; }

        public Rectangle GetBounds(int lineOffset_)
        {
            // Uses the same arithmetic as Cell.GetBounds and Cell's unit constants, so fixed cells
            // and input cells line up on one grid.
            return new Rectangle(this.Location.X * Cell.UnitWidth, (this.Location.Y + lineOffset_) * Cell.UnitHeight, this.Size.Width * Cell.UnitWidth, this.Size.Height * Cell.UnitHeight);
        }

        public override string ToString()
        {
            return CellConverter.Format(this);
        }
    }

    /// <summary>
    /// Cell / FixedCell と文字列 "Name=値;Name=値…" の変換（.resx 用）。
    /// 値の中の ';' は ";;" と書く。名前はプロパティ名、値はそのプロパティ型の TypeConverter の書式（Point は "x, y"）。
    /// </summary>
    public class CellConverter : TypeConverter
    {
        /// <summary>変換先の型</summary>
        protected virtual Type TargetType
        {
            get { return typeof(Cell); }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only string is handled here; any other source type is left to the base converter.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // One converter handles both types here, because Format works on whatever runtime type
            // it is given.
            if (destinationType == typeof(string) && (value is Cell || value is FixedCell))
            {
                return Format(value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s = value as string;
            if (s == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            // TargetType is the only thing that decides which class gets built, which is how
            // FixedCellConverter reuses this method.
            return Parse(this.TargetType, s);
        }

        public static object Parse(Type type_, string s_)
        {
            // The type needs a public parameterless constructor; that constructor's values stay
            // for every property the string does not name.
            object obj = Activator.CreateInstance(type_);
            foreach (string part in Split(s_))
            {
                int eq = part.IndexOf('=');
                // A part with no '=', or whose '=' comes first and leaves the name empty, is
                // skipped without error. An empty part made by a leading ';' is one example.
                if (eq <= 0)
                {
                    continue;
                }
                string name = part.Substring(0, eq).Trim();
                // Only the name is trimmed. The value is everything after the first '=', so it may
                // contain further '=' characters and keeps any spaces.
                string val = part.Substring(eq + 1);
                PropertyInfo pi = type_.GetProperty(name);
                if (pi == null || !pi.CanWrite)
                {
                    // An unknown name, or a read-only one such as IsNumeric, throws instead of
                    // being ignored. Name lookup is case-sensitive, so "fieldname" also throws.
                    throw new FormatException(type_.Name + ": unknown property " + name);
                }
                // The value is converted with the invariant culture, so "3, 2" reads as a Point in
                // any locale. Conversion errors from the property's converter are passed on to the
                // caller.
                pi.SetValue(obj, TypeDescriptor.GetConverter(pi.PropertyType).ConvertFromInvariantString(val), null);
            }
            return obj;
        }

        public static string Format(object obj_)
        {
            // A default instance of the same runtime type is the baseline for deciding which
            // values to leave out.
            object def = Activator.CreateInstance(obj_.GetType());
            StringBuilder sb = new StringBuilder();
            foreach (PropertyInfo pi in obj_.GetType().GetProperties())
            {
                // Read-only properties such as IsNumeric and IsInputCell, and indexers, are
                // skipped because Parse could not set them back.
                if (!pi.CanWrite || pi.GetIndexParameters().Length != 0)
                {
                    continue;
                }
                object v = pi.GetValue(obj_, null);
                // FieldName and Location are written even at their defaults, so every string for a
                // Cell names its field and position. FixedCell has no FieldName, so only its
                // Location is always written.
                if (object.Equals(v, pi.GetValue(def, null)) && pi.Name != "FieldName" && pi.Name != "Location")
                {
                    continue;
                }
                if (sb.Length > 0)
                {
                    sb.Append(';');
                }
                // Each ';' inside a value is doubled so that Split can tell it from a separator.
                // For example, the text "a;b" is written as "a;;b".
                sb.Append(pi.Name).Append('=').Append(TypeDescriptor.GetConverter(pi.PropertyType).ConvertToInvariantString(v).Replace(";", ";;"));
            }
            return sb.ToString();
        }

        private static System.Collections.Generic.IEnumerable<string> Split(string s_)
        {
            StringBuilder cur = new StringBuilder();
            // A doubled ';' adds one literal ';' and skips the second character; a single ';' ends
            // the current part.
            for (int i = 0; i < s_.Length; i++)
            {
                if (s_[i] == ';')
                {
                    // Example: "Text=a;;b;Size=2, 1" splits into "Text=a;b" and "Size=2, 1".
                    if (i + 1 < s_.Length && s_[i + 1] == ';')
                    {
                        cur.Append(';');
                        i++;
                        continue;
                    }
                    yield return cur.ToString();
                    cur.Length = 0;
                    continue;
                }
                cur.Append(s_[i]);
            }
            // A trailing ';' does not produce an empty final part.
            if (cur.Length > 0)
            {
                yield return cur.ToString();
            }
        }
    }

    /// <summary>
    /// FixedCell と文字列の変換（書式は CellConverter と同じ）。
    /// </summary>
    public class FixedCellConverter : CellConverter
    {
        protected override Type TargetType
        {
            // Only Parse needs this override; Format and ConvertTo already accept FixedCell.
            get { return typeof(FixedCell); }
        }
    }
}
