/*
 * Converts one print element of a form layout between its object form and a one-line text record,
 * with all sizes in millimetres. The string constructor runs Parse, which splits the line with
 * Tokenize (keeping quotes), reads the code word, an optional x,y[,w,h] range, and then each
 * key=value pair or bare flag, removing quotes with Unquote. ToString writes the same shape back:
 * Add quotes and escapes values, Flag writes bare words, and Nums gives invariant round-trip
 * numbers. The small JyokenClass, TargetClass, OutFormatClass and PenClass hold the conditions,
 * copy bits, number format and line settings, and both directions read and write them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// 帳票の印字要素ひとつ（レイアウトの1行）。単位はミリ。
  /// 文字列形式（レイアウトファイルの1行と同じ）:
  ///   CODE x,y[,w,h] key=value ... flag ...
  ///   値に空白・引用符を含むときは "..." で囲む（\" \\ \n、\t は Text の要素の区切り）。
  /// キー: field 項目名 / text 文字 / font 書体,サイズ(mm)[,BIUS] または サイズだけ / align L|C|R|J / valign T|M|B|J /
  ///   stretch 横倍率 / target 1|4|5 / kobetsu 個別判定要素 / fmt 書式 / digits 固定桁数 / color #RRGGBB|#AARRGGBB /
  ///   size w,h / repeat n / rotate n / pos x,y;x,y... / pen 太さ[,線種] / angle x,y,w,h
  /// フラグ: cond 条件あり / nodata 実体なし / first 最初頁のみ / last 最終頁のみ / zeimu 税務署印字項目 / paren 丸括弧 /
  ///   zero ゼロ印刷 / calc 繰り返しで要素３を進める計算項目（field の後に書く） / minus / brush / ocr / movev / edge / vert / noprint /
  ///   fit 枠に収める（font・stretch を上限に、収まらない1行の値だけ行数・横倍率・文字を要るだけ変える）
  /// target を書かない行は提出用・控用の両方（5）。
  /// </summary>
  public class OutRecClass
  {
    /// <summary>既定の書体</summary>
    public const string DefaultFontName = "ＭＳ ゴシック";

    /// <summary>レイアウト行で target を省いたときの値（提出用＋控用）</summary>
    private const int DefaultLayoutTarget = (int)Targets.提出用 | (int)Targets.控用;

    /// <summary>
    /// Every reference member is filled here because ToString reads Position, Target, Jyoken,
    /// OutFormat, Pen and IsJustify without null checks. Target stays 0 here, unlike Parse, which
    /// first sets the layout default of 5.
    /// </summary>
    public OutRecClass()
    {
      Code = DrawCode.TEXT;
      Text = new string[] { "" };
      IsPrint = true;
      Font = new Font(DefaultFontName, 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter);
      Stretch = 1f;
      Jyoken = new JyokenClass();
      FieldName = new FieldNameClass("");
      OutFormat = new OutFormatClass();
      Color = Color.Black;
      Position = new StringFormat();
      Target = new TargetClass();
      Pen = new PenClass();
      Pos = new PointF[0];
      // Two slots: ToString and Parse use [0] for horizontal and [1] for vertical justification.
      IsJustify = new bool[2];
    }

    /// <summary>文字列形式（ToString の結果、またはレイアウトの1行）から作る</summary>
    public OutRecClass(string record_) : this()
    {
      // Parse starts from the constructor defaults, so any key the record leaves out keeps its
      // default value. Errors from Parse propagate to the caller.
      Parse(record_);
    }

    public DrawCode Code { get; set; }
    public string[] Text { get; set; }
    public bool IsPrint { get; set; }
    /// <summary>書体（GraphicsUnit.Millimeter）</summary>
    public Font Font { get; set; }
    /// <summary>印字範囲（ミリ）。図形では Location が始点。</summary>
    public RectangleF Range { get; set; }
    public JyokenClass Jyoken { get; set; }
    public FieldNameClass FieldName { get; set; }
    /// <summary>文字の横倍率（1 = 等倍）</summary>
    public float Stretch { get; set; }
    public OutFormatClass OutFormat { get; set; }
    public bool IsMinus { get; set; }
    public Color Color { get; set; }
    /// <summary>Alignment（横）・LineAlignment（縦）の寄せ</summary>
    public StringFormat Position { get; set; }
    /// <summary>図形の大きさ（線では終点までの差分）、繰り返しブロックでは1回ごとのずれ</summary>
    public SizeF Size { get; set; }
    /// <summary>文字の回転角（度）。繰り返しブロックでは計算項目の要素３に足す数</summary>
    public int Rotate { get; set; }
    /// <summary>多角形の頂点</summary>
    public PointF[] Pos { get; set; }
    public TargetClass Target { get; set; }
    public int Repeat { get; set; }
    /// <summary>図形を塗りつぶすか</summary>
    public bool IsBrush { get; set; }
    public PenClass Pen { get; set; }
    /// <summary>角丸の半径（X=左上 Height=右上 Width=右下 Y=左下）、円弧では Location が開始角・掃引角</summary>
    public RectangleF Angle { get; set; }
    /// <summary>[0] 横の均等割付、[1] 縦の均等割付</summary>
    public bool[] IsJustify { get; set; }
    public bool IsOCRFont { get; set; }
    /// <summary>線の繰り返しを縦方向に並べる</summary>
    public bool IsMoveV { get; set; }
    /// <summary>線の繰り返しで両端も引く</summary>
    public bool IsEdge { get; set; }
    /// <summary>縦書き</summary>
    public bool IsVert { get; set; }
    /// <summary>枠に収める（DrawClass.FitText）</summary>
    public bool IsFit { get; set; }

    /// <summary>文字を描くコードか</summary>
    public bool IsTextCode
    {
      get
      {
        // Only these seven codes count as text; shapes and the JSRT/JERT block markers return
        // false.
        switch (Code)
        {
          case DrawCode.TEXT:
          case DrawCode.NUMBER:
          case DrawCode.BARCODE:
          case DrawCode.MYNUMBER:
          case DrawCode.normalString:
          case DrawCode.fixedString:
          case DrawCode.String:
            return true;
          default:
            return false;
        }
      }
    }

    #region 文字列形式

    public override string ToString()
    {
      // Output order is fixed: code, range, key=value pairs, then bare flags. A key is written
      // only when it differs from the value the constructor or Parse would assume, so a parsed
      // line comes back compact.
      CultureInfo ci = CultureInfo.InvariantCulture;
      StringBuilder sb = new StringBuilder();
      sb.Append(Code.ToString());
      // Range is always written with all four numbers, even when they are zero, so Parse finds the
      // range token right after the code.
      sb.Append(' ').Append(Nums(Range.X, Range.Y, Range.Width, Range.Height));
      string field = FieldName == null ? "" : FieldName.ToString();
      if (field.Length > 0) Add(sb, "field", field);
      // A single empty element is the constructor default and is left out. Otherwise elements are
      // joined by tabs, which Add escapes; for example {"A","B"} becomes text="A\tB".
      if (Text != null && !(Text.Length == 1 && string.IsNullOrEmpty(Text[0])))
      {
        Add(sb, "text", string.Join("\t", Array.ConvertAll(Text, s => s ?? "")));
      }
      if (Font != null)
      {
        // OriginalFontName keeps the name as requested; when it is empty, the resolved family name
        // is used instead.
        string name = Font.OriginalFontName;
        if (string.IsNullOrEmpty(name)) name = Font.FontFamily.Name;
        string style = ((Font.Style & FontStyle.Bold) != 0 ? "B" : "") + ((Font.Style & FontStyle.Italic) != 0 ? "I" : "")
                     + ((Font.Style & FontStyle.Underline) != 0 ? "U" : "") + ((Font.Style & FontStyle.Strikeout) != 0 ? "S" : "");
        // The size is in millimetres because every Font here is built with
        // GraphicsUnit.Millimeter; "R" keeps the float exact for Parse.
        Add(sb, "font", name + "," + Font.Size.ToString("R", ci) + (style.Length > 0 ? "," + style : ""));
      }
      // J is written only when the alignment is Near, matching Parse, which sets Near together
      // with the justify flag.
      string align = Position.Alignment == StringAlignment.Center ? "C" : Position.Alignment == StringAlignment.Far ? "R" : IsJustify[0] ? "J" : "";
      if (align.Length > 0) Add(sb, "align", align);
      string valign = Position.LineAlignment == StringAlignment.Center ? "M" : Position.LineAlignment == StringAlignment.Far ? "B" : IsJustify[1] ? "J" : "";
      if (valign.Length > 0) Add(sb, "valign", valign);
      if (Stretch != 1f) Add(sb, "stretch", Stretch.ToString("R", ci));
      // Compared with 5 (提出用 | 控用), the value Parse assumes. A default-constructed element has 0,
      // so it writes target=0, which parses back as 0.
      if (Target.Target != DefaultLayoutTarget) Add(sb, "target", Target.Target.ToString(ci));
      if (!string.IsNullOrEmpty(Jyoken.個別判定要素)) Add(sb, "kobetsu", Jyoken.個別判定要素);
      if (!string.IsNullOrEmpty(OutFormat.FormatString)) Add(sb, "fmt", OutFormat.FormatString);
      if (OutFormat.固定桁数 != 0) Add(sb, "digits", OutFormat.固定桁数.ToString(ci));
      // Written as eight hex digits including alpha (opaque red gives #FFFF0000), so the alpha
      // survives the round trip.
      if (Color.ToArgb() != Color.Black.ToArgb()) Add(sb, "color", "#" + Color.ToArgb().ToString("X8"));
      // SizeF.IsEmpty is true only when both width and height are zero.
      if (!Size.IsEmpty) Add(sb, "size", Nums(Size.Width, Size.Height));
      if (Repeat != 0) Add(sb, "repeat", Repeat.ToString(ci));
      if (Rotate != 0) Add(sb, "rotate", Rotate.ToString(ci));
      if (Pos != null && Pos.Length > 0)
      {
        Add(sb, "pos", string.Join(";", Array.ConvertAll(Pos, p => Nums(p.X, p.Y))));
      }
      // Written only when the width differs from 0.2 or a dash style is set; the dash style is
      // appended only when it is non-zero.
      if (Pen.太さ != PenClass.DefaultWidth || Pen.線種 != 0) Add(sb, "pen", Nums(Pen.太さ) + (Pen.線種 != 0 ? "," + Pen.線種.ToString(ci) : ""));
      if (!Angle.IsEmpty) Add(sb, "angle", Nums(Angle.X, Angle.Y, Angle.Width, Angle.Height));
      // Flags follow every key, so on parsing calc always comes after field and marks the
      // FieldName object built from it.
      Flag(sb, "calc", FieldName != null && FieldName._データ種類 == DataKind.計算);
      Flag(sb, "cond", Jyoken.条件あり);
      Flag(sb, "nodata", Jyoken.実体なし);
      Flag(sb, "first", Jyoken.最初頁のみ);
      Flag(sb, "last", Jyoken.最終頁のみ);
      Flag(sb, "zeimu", Jyoken.税務署印字項目);
      Flag(sb, "paren", Jyoken.丸括弧);
      Flag(sb, "zero", Jyoken.ゼロ印刷);
      Flag(sb, "minus", IsMinus);
      Flag(sb, "brush", IsBrush);
      Flag(sb, "ocr", IsOCRFont);
      Flag(sb, "movev", IsMoveV);
      Flag(sb, "edge", IsEdge);
      Flag(sb, "vert", IsVert);
      // Inverted: the flag marks elements that are not printed.
      Flag(sb, "noprint", !IsPrint);
      Flag(sb, "fit", IsFit);
      return sb.ToString();
    }

    private void Parse(string record_)
    {
      // Null is treated as an empty line, which yields no tokens and the exception below.
      List<string> tokens = Tokenize(record_ ?? "");
      if (tokens.Count == 0)
      {
        throw new FormatException("印字要素が空です。");
      }
      // Matched case-insensitively; a word that names no DrawCode makes Enum.Parse throw
      // ArgumentException.
      Code = (DrawCode)Enum.Parse(typeof(DrawCode), tokens[0], true);
      // Set before the keys are read, so a line without target gets 5 (提出用 | 控用), while an
      // explicit target overrides it.
      Target.Target = DefaultLayoutTarget;
      int start = 1;
      // The second token counts as a range only if it has no '=' and starts like a number.
      // Otherwise the range stays empty and keys start at token 1.
      if (tokens.Count > 1 && tokens[1].IndexOf('=') < 0 && tokens[1].Length > 0 && (char.IsDigit(tokens[1][0]) || tokens[1][0] == '-' || tokens[1][0] == '.'))
      {
        float[] r = ParseNums(tokens[1]);
        // Missing parts become zero; for example "10,20" gives a rectangle at (10,20) with width
        // and height 0.
        Range = new RectangleF(r[0], r.Length > 1 ? r[1] : 0, r.Length > 2 ? r[2] : 0, r.Length > 3 ? r[3] : 0);
        start = 2;
      }
      for (int i = start; i < tokens.Count; i++)
      {
        string token = tokens[i];
        int eq = token.IndexOf('=');
        // Keys match case-insensitively. The value is everything after the first '=', so a value
        // may itself contain '='. Bare flags get an empty value.
        string key = (eq < 0 ? token : token.Substring(0, eq)).ToLowerInvariant();
        string value = eq < 0 ? "" : Unquote(token.Substring(eq + 1));
        switch (key)
        {
          case "field": FieldName = new FieldNameClass(value); break;
          case "text": Text = value.Split('\t'); break;
          case "font": Font = ParseFont(value); break;
          case "align":
            switch (value.ToUpperInvariant())
            {
              case "C": Position.Alignment = StringAlignment.Center; break;
              case "R": Position.Alignment = StringAlignment.Far; break;
              // Justify draws from the near edge and records the mode in IsJustify. An unknown
              // letter falls back to Near without an error.
              case "J": Position.Alignment = StringAlignment.Near; IsJustify[0] = true; break;
              default: Position.Alignment = StringAlignment.Near; break;
            }
            break;
          case "valign":
            switch (value.ToUpperInvariant())
            {
              case "M": Position.LineAlignment = StringAlignment.Center; break;
              case "B": Position.LineAlignment = StringAlignment.Far; break;
              case "J": Position.LineAlignment = StringAlignment.Near; IsJustify[1] = true; break;
              default: Position.LineAlignment = StringAlignment.Near; break;
            }
            break;
          case "stretch": Stretch = float.Parse(value, CultureInfo.InvariantCulture); break;
          case "target": Target.Target = int.Parse(value, CultureInfo.InvariantCulture); break;
          case "kobetsu": Jyoken.個別判定要素 = value; break;
          case "fmt": OutFormat.FormatString = value; break;
          case "digits": OutFormat.固定桁数 = int.Parse(value, CultureInfo.InvariantCulture); break;
          case "color":
            // Six or fewer hex digits are read as RGB and forced opaque: #FF0000 gives 0x00FF0000
            // | 0xFF000000, opaque red. Eight digits keep the given alpha.
            string hex = value.TrimStart('#');
            int argb = int.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            Color = Color.FromArgb(hex.Length <= 6 ? (int)(0xFF000000 | (uint)argb) : argb);
            break;
          case "size":
            float[] s = ParseNums(value);
            Size = new SizeF(s[0], s.Length > 1 ? s[1] : 0);
            break;
          case "repeat": Repeat = int.Parse(value, CultureInfo.InvariantCulture); break;
          case "rotate": Rotate = int.Parse(value, CultureInfo.InvariantCulture); break;
          case "pos":
            // Points are separated by ';' and empty entries are skipped, so a trailing ';' is
            // harmless; a point without y gets y = 0.
            string[] points = value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            Pos = new PointF[points.Length];
            for (int j = 0; j < points.Length; j++)
            {
              float[] p = ParseNums(points[j]);
              Pos[j] = new PointF(p[0], p.Length > 1 ? p[1] : 0);
            }
            break;
          case "pen":
            float[] pen = ParseNums(value);
            Pen.太さ = pen[0];
            // The dash style is read as a float and truncated to int.
            Pen.線種 = pen.Length > 1 ? (int)pen[1] : 0;
            break;
          case "angle":
            float[] a = ParseNums(value);
            Angle = new RectangleF(a[0], a.Length > 1 ? a[1] : 0, a.Length > 2 ? a[2] : 0, a.Length > 3 ? a[3] : 0);
            break;
          // Changes the FieldName already present, so a later field key would replace it and drop
          // the calc mark; this is why calc must come after field.
          case "calc": FieldName._データ種類 = DataKind.計算; break;
          case "cond": Jyoken.条件あり = true; break;
          case "nodata": Jyoken.実体なし = true; break;
          case "first": Jyoken.最初頁のみ = true; break;
          case "last": Jyoken.最終頁のみ = true; break;
          case "zeimu": Jyoken.税務署印字項目 = true; break;
          case "paren": Jyoken.丸括弧 = true; break;
          case "zero": Jyoken.ゼロ印刷 = true; break;
          case "minus": IsMinus = true; break;
          case "brush": IsBrush = true; break;
          case "ocr": IsOCRFont = true; break;
          case "movev": IsMoveV = true; break;
          case "edge": IsEdge = true; break;
          case "vert": IsVert = true; break;
          case "noprint": IsPrint = false; break;
          case "fit": IsFit = true; break;
          default:
            // Any unknown key rejects the whole record, and the message quotes the original line.
            throw new FormatException(string.Format("印字要素のキー {0} は使えません: {1}", key, record_));
        }
      }
    }

    /// <summary>
    /// The first part decides the form. A number means size only, with the default face: "4.2,BU"
    /// is 4.2 mm, bold and underlined. Otherwise the first part is the face name, followed by an
    /// optional size that defaults to 3.5 mm.
    /// </summary>
    private static Font ParseFont(string value_)
    {
      string[] parts = value_.Split(',');
      string name = DefaultFontName;
      float size;
      int idx = 0;
      if (!float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out size))
      {
        name = parts[0];
        idx = 1;
        size = parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : 3.5f;
      }
      FontStyle style = FontStyle.Regular;
      if (parts.Length > idx + 1)
      {
        // The style letters B, I, U and S may appear in any order and case; other letters are
        // ignored.
        string st = parts[idx + 1].ToUpperInvariant();
        if (st.IndexOf('B') >= 0) style |= FontStyle.Bold;
        if (st.IndexOf('I') >= 0) style |= FontStyle.Italic;
        if (st.IndexOf('U') >= 0) style |= FontStyle.Underline;
        if (st.IndexOf('S') >= 0) style |= FontStyle.Strikeout;
      }
      return new Font(name, size, style, GraphicsUnit.Millimeter);
    }

    private static string Nums(params float[] values_)
    {
      // Invariant culture and "R" give a dot decimal and a text that parses back to the same
      // float.
      return string.Join(",", Array.ConvertAll(values_, v => v.ToString("R", CultureInfo.InvariantCulture)));
    }

    private static float[] ParseNums(string value_)
    {
      // Each comma-separated part is trimmed and must be a number; an empty part makes float.Parse
      // throw FormatException.
      return Array.ConvertAll(value_.Split(','), s => float.Parse(s.Trim(), CultureInfo.InvariantCulture));
    }

    private static void Flag(StringBuilder sb_, string key_, bool on_)
    {
      if (on_) sb_.Append(' ').Append(key_);
    }

    private static void Add(StringBuilder sb_, string key_, string value_)
    {
      sb_.Append(' ').Append(key_).Append('=');
      // Empty values are quoted so that key="" still forms a token. Whitespace, quotes and
      // backslashes also force quoting, because Tokenize splits on spaces and tabs and treats
      // quotes and backslashes specially.
      bool quote = value_.Length == 0;
      foreach (char c in value_)
      {
        if (char.IsWhiteSpace(c) || c == '"' || c == '\\') { quote = true; break; }
      }
      if (!quote)
      {
        sb_.Append(value_);
        return;
      }
      sb_.Append('"');
      foreach (char c in value_)
      {
        switch (c)
        {
          // These escapes mirror Unquote: \" and \\ for the special characters, and \n, \r and \t
          // for control characters.
          case '"': sb_.Append("\\\""); break;
          case '\\': sb_.Append("\\\\"); break;
          case '\n': sb_.Append("\\n"); break;
          case '\r': sb_.Append("\\r"); break;
          case '\t': sb_.Append("\\t"); break;
          default: sb_.Append(c); break;
        }
      }
      sb_.Append('"');
    }

    /// <summary>空白で区切る。"..." の中の空白は区切りにしない（引用符と \ はそのまま残す）。</summary>
    private static List<string> Tokenize(string line_)
    {
      // Inside quotes, a backslash takes the next character as it is, so \" does not end the
      // quote. Quotes and backslashes are kept for Unquote to remove. A quote may start in the
      // middle of a token, so key="a b" stays one token.
      List<string> tokens = new List<string>();
      StringBuilder cur = new StringBuilder();
      bool inQuote = false;
      for (int i = 0; i < line_.Length; i++)
      {
        char c = line_[i];
        if (inQuote)
        {
          cur.Append(c);
          if (c == '\\' && i + 1 < line_.Length)
          {
            cur.Append(line_[++i]);
          }
          else if (c == '"')
          {
            inQuote = false;
          }
        }
        else if (c == '"')
        {
          inQuote = true;
          cur.Append(c);
        }
        else if (c == ' ' || c == '\t')
        {
          // Runs of spaces or tabs produce no empty tokens.
          if (cur.Length > 0) { tokens.Add(cur.ToString()); cur.Length = 0; }
        }
        else
        {
          cur.Append(c);
        }
      }
      // An unclosed quote runs to the end of the line and forms the last token.
      if (cur.Length > 0) tokens.Add(cur.ToString());
      return tokens;
    }

    private static string Unquote(string value_)
    {
      // Only a value that both starts and ends with a quote is unescaped; anything else, including
      // a bare word, is returned unchanged.
      if (value_.Length < 2 || value_[0] != '"' || value_[value_.Length - 1] != '"')
      {
        return value_;
      }
      StringBuilder sb = new StringBuilder();
      for (int i = 1; i < value_.Length - 1; i++)
      {
        char c = value_[i];
        // A backslash just before the closing quote has nothing to escape and is kept literally.
        if (c == '\\' && i + 1 < value_.Length - 1)
        {
          char n = value_[++i];
          // \n, \r and \t become control characters; any other escaped character, such as a quote
          // or backslash, is kept as itself.
          sb.Append(n == 'n' ? '\n' : n == 'r' ? '\r' : n == 't' ? '\t' : n);
        }
        else
        {
          sb.Append(c);
        }
      }
      return sb.ToString();
    }

    #endregion
  }

  /// <summary>印字条件</summary>
  public class JyokenClass
  {
    public JyokenClass()
    {
      // Starts empty so that ToString's IsNullOrEmpty check leaves kobetsu out.
      個別判定要素 = "";
    }

    /// <summary>帳票ごとの判定に使う語（';' 区切り。例 "２枚１組;支払者"）</summary>
    public string 個別判定要素 { get; set; }
    /// <summary>データを読まない項目（見出しなど）</summary>
    public bool 実体なし { get; set; }
    /// <summary>onJudgeJyoken で判定する項目</summary>
    public bool 条件あり { get; set; }
    public bool 最初頁のみ { get; set; }
    public bool 最終頁のみ { get; set; }
    /// <summary>税務署用（IsZeimu）のときだけ印字する項目</summary>
    public bool 税務署印字項目 { get; set; }
    /// <summary>数値を ( ) で囲む</summary>
    public bool 丸括弧 { get; set; }
    /// <summary>0 も印字する</summary>
    public bool ゼロ印刷 { get; set; }
  }

  /// <summary>印字要素の対象部数（ビット 1=提出用、4=控用）</summary>
  public class TargetClass
  {
    public int Target { get; set; }

    public bool 提出用
    {
      get { return (Target & (int)Targets.提出用) != 0; }
      // Each setter changes only its own bit; for example Target 5 with 控用 = false becomes 1.
      set { Target = value ? Target | (int)Targets.提出用 : Target & ~(int)Targets.提出用; }
    }

    public bool 控用
    {
      get { return (Target & (int)Targets.控用) != 0; }
      set { Target = value ? Target | (int)Targets.控用 : Target & ~(int)Targets.控用; }
    }
  }

  /// <summary>数値の書式</summary>
  public class OutFormatClass
  {
    public OutFormatClass()
    {
      FormatString = "";
    }

    /// <summary>string.Format の書式（例 "{0:#,0}"）</summary>
    public string FormatString { get; set; }
    /// <summary>固定の桁数（0 = 指定なし）</summary>
    public int 固定桁数 { get; set; }
  }

  /// <summary>線の太さ（ミリ）と線種（System.Drawing.Drawing2D.DashStyle の値）</summary>
  public class PenClass
  {
    /// <summary>
    /// ToString leaves pen out at this width, relying on the constructor to restore it when the
    /// record is parsed.
    /// </summary>
    public const float DefaultWidth = 0.2f;

    public PenClass()
    {
      太さ = DefaultWidth;
    }

    public float 太さ { get; set; }
    public int 線種 { get; set; }
  }
}
