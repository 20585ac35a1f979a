///////////////////////////////////////////////////////////////////////////////////////////////////
//
// ファイル名    : PdfSharpCompat.cs
// 概要          : PDFsharp 6.2.4 にない、フォントの横倍率（HorizontalScaling）と縦書き（IsVertical）、
//                 GetLineHeight・CharCodeToGlyphIndex を補います。
//                 横倍率は拡大縮小の変換で、縦書きは文字を１字ずつ下へ並べて描画します。
//
///////////////////////////////////////////////////////////////////////////////////////////////////

using System.Globalization;
using System.Runtime.CompilerServices;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Hand.Fendevio.Hotei37.PDF
{
    /// <summary>
    /// PDF の暗号化レベル（PDFsharp 6 で無くなった列挙体）
    /// </summary>
    public enum PdfDocumentSecurityLevel
    {
        None,
        Encrypted40Bit,
        Encrypted128Bit
    }

    /// <summary>
    /// XFont・XGraphics に横倍率と縦書きを加えます。
    /// </summary>
    internal static class PdfSharpCompat
    {
        /// <summary>
        /// Extra per-font settings that XFont itself does not carry.
        /// </summary>
        private class FontExtra
        {
            public double HorizontalScaling = 1.0;
            public bool IsVertical;
        }

        /// <summary>
        /// Entries are keyed on the XFont instance and can be collected together with the font, so
        /// equal fonts created separately do not share settings.
        /// </summary>
        private static readonly ConditionalWeakTable<XFont, FontExtra> extras = new ConditionalWeakTable<XFont, FontExtra>();

        private static FontExtra Extra(XFont font)
        {
            // A font seen for the first time gets the defaults (scaling 1.0, horizontal), so the
            // getters also work for fonts made with plain new XFont.
            return extras.GetValue(font, f => new FontExtra());
        }

        /// <summary>
        /// 横倍率・縦書きつきのフォントを作ります。
        /// </summary>
        public static XFont CreateFont(string familyName, double emSize, XFontStyleEx style, XPdfFontOptions pdfOptions, double horizontalScaling, bool isVertical = false)
        {
            // A null pdfOptions falls back to Unicode encoding.
            XFont font = new XFont(familyName, emSize, style, pdfOptions ?? new XPdfFontOptions(PdfFontEncoding.Unicode));
            FontExtra extra = Extra(font);
            // Zero or negative scaling becomes 1.0: 0.5 halves the width, while -1 draws at normal
            // width.
            extra.HorizontalScaling = horizontalScaling > 0 ? horizontalScaling : 1.0;
            extra.IsVertical = isVertical;
            return font;
        }

        /// <summary>
        /// These extension members read and write the side table, so callers can use
        /// HorizontalScaling, IsVertical and CharCodeToGlyphIndex as if they were members of XFont.
        /// </summary>
        extension(XFont font)
        {
            /// <summary>横倍率（1 が等倍）</summary>
            public double HorizontalScaling
            {
                get { return Extra(font).HorizontalScaling; }
                set { Extra(font).HorizontalScaling = value; }
            }

            /// <summary>縦書きのフォントか</summary>
            public bool IsVertical
            {
                get { return Extra(font).IsVertical; }
                set { Extra(font).IsVertical = value; }
            }

            /// <summary>
            /// 文字（サロゲートペア）のグリフ番号を返します。フォントにない文字は 0 です。
            /// </summary>
            public int CharCodeToGlyphIndex(char high, char low)
            {
                // When high and low do not form a surrogate pair, only high is looked up.
                int codePoint = char.IsSurrogatePair(high, low) ? char.ConvertToUtf32(high, low) : high;
                // The lookup goes through FontResolver by family name, so the result is the glyph
                // in the face that GetFaceName picks for that family.
                return FontResolver.GetGlyphIndex(font.FontFamily.Name, codePoint);
            }
        }

        extension(XGraphics gfx)
        {
            /// <summary>行の高さ</summary>
            public double GetLineHeight(XFont font)
            {
                // The graphics object is not used; the height comes from the font alone.
                return font.GetHeight();
            }
        }

        /// <summary>
        /// 横倍率・縦書きを反映して文字列を描画します。
        /// 縦書きは x を列の中心、y を TopLeft の上端として、文字を１字ずつ下へ並べます。
        /// </summary>
        public static void DrawStringEx(this XGraphics gfx, string s, XFont font, XBrush brush, double x, double y, XStringFormat format)
        {
            double scaling = font.HorizontalScaling;
            if (font.IsVertical)
            {
                double emSize = font.Size;
                // TopLeft の横書きと同じく、上端からアセント分下げた位置を１字目の上端にする
                double top = y + font.GetHeight() * font.CellAscent / font.CellSpace;
                // Text elements keep surrogate pairs and combining marks together in one cell.
                TextElementEnumerator e = StringInfo.GetTextElementEnumerator(s);
                while (e.MoveNext())
                {
                    string ch = e.GetTextElement();
                    // The unscaled width is used to centre the character across the column.
                    double width = gfx.MeasureString(ch, font).Width;
                    XGraphicsState state = gfx.Save();
                    try
                    {
                        // The origin moves to the centre of the current em cell, so the rotation
                        // and the shift below turn about that point.
                        gfx.TranslateTransform(x, top + emSize / 2);
                        if (RotatedInVertical.IndexOf(ch) >= 0)
                        {
                            // 長音・括弧などは９０度回して縦書きの字形にする
                            gfx.RotateTransform(90);
                        }
                        else if (RaisedInVertical.IndexOf(ch) >= 0)
                        {
                            // 句読点は右上へ寄せる
                            gfx.TranslateTransform(emSize * 0.6, -emSize * 0.6);
                        }
                        // Scaling is applied after the rotation, so a rotated character is
                        // narrowed along the column rather than across it.
                        gfx.ScaleTransform(scaling, 1);
                        // Drawing at (-width/2, -emSize/2) with TopLeft centres the glyph box on
                        // the cell origin.
                        gfx.DrawString(ch, font, brush, -width / 2, -emSize / 2, XStringFormats.TopLeft);
                    }
                    finally
                    {
                        // Restoring the state undoes this character's transforms before the next
                        // character is drawn.
                        gfx.Restore(state);
                    }
                    // Each character moves down one em, whatever its width.
                    top += emSize;
                }
            }
            else if (scaling == 1.0)
            {
                // Without scaling no transform is needed, and the caller's format applies as it
                // is.
                gfx.DrawString(s, font, brush, x, y, format);
            }
            else
            {
                XGraphicsState state = gfx.Save();
                try
                {
                    // Translating first makes the scale stretch away from (x, y), so the anchor
                    // stays fixed: scaling 0.5 at x=100 keeps the text at 100 with half its width.
                    gfx.TranslateTransform(x, y);
                    gfx.ScaleTransform(scaling, 1);
                    gfx.DrawString(s, font, brush, 0, 0, format);
                }
                finally
                {
                    gfx.Restore(state);
                }
            }
        }

        /// <summary>
        /// 横倍率・縦書きを反映して文字列の大きさを測ります。
        /// 縦書きは幅が列の幅、高さが字数×全角の送りです。
        /// </summary>
        public static XSize MeasureStringEx(this XGraphics gfx, string s, XFont font)
        {
            double scaling = font.HorizontalScaling;
            if (font.IsVertical)
            {
                // Counts text elements to match the one-em step per element in DrawStringEx, so 3
                // characters at size 10 give a height of 30.
                int count = new StringInfo(s).LengthInTextElements;
                // The width is the line height times the scaling, not a measured glyph width.
                return new XSize(font.GetHeight() * scaling, font.Size * count);
            }
            XSize size = gfx.MeasureString(s, font);
            // Only the width is scaled; the height is the font's own.
            size.Width *= scaling;
            return size;
        }

        /// <summary>縦書きで９０度回す文字</summary>
        private const string RotatedInVertical = "ー－～〜―…‥（）「」『』【】〔〕〈〉《》［］｛｝＝→←(),-=[]{}<>~";

        /// <summary>縦書きで右上へ寄せる文字</summary>
        private const string RaisedInVertical = "、。，．";
    }
}
