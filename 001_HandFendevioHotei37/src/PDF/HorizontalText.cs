///////////////////////////////////////////////////////////////////////////////////////////////////
//
// システム名    : 法定調書サンプル
// ファイル名    : HorizontalText.cs
// バージョン    : 1.0.0
// 概要          : 横方向に文字を並べます
//
///////////////////////////////////////////////////////////////////////////////////////////////////

namespace Hand.Fendevio.Hotei37.PDF
{
    using Hand.Base;
    using Hand.Util;
    using PdfSharp.Drawing;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// 横方向に文字を並べます
    /// </summary>
    internal class HorizontalText
    {
        /// <summary>
        /// 指定した矩形内に横方向に文字を並べます
        /// </summary>
        public static void DrawString(XGraphics gfx, string[] texts,
                             XFont xFont, XBrush xBrush, XRect xRect, TextHorizontalAlignment horizontalAlignment, TextVerticalAlignment verticalAlignment,
                             bool isWordBreak, double rotate,bool isOcr)
        {
            // When word breaking is requested, the single input string is wrapped greedily into
            // lines no wider than xRect.Width. Each text item is appended to the current line
            // unless that would overflow it, in which case a '\n' is emitted first. The rest of
            // the method then treats the result as ordinary multi-line text.
            if (isWordBreak)
            {
                // Word breaking is only accepted for left-aligned text with a positive width,
                // exactly one string and no embedded newline. Any other combination throws instead
                // of wrapping.
                if (xRect.Width <= 0 || horizontalAlignment != TextHorizontalAlignment.Left || texts.Length != 1 || texts[0].IndexOf('\n') >= 0)
                {
                    throw new ArgumentException("isWordBreak は 'True' に設定されていますが、無効です。");
                }
                var builder = new StringBuilder();
                var line = new StringBuilder();
                foreach (TextItem textItem in GetTextItems(texts[0], xFont, horizontalAlignment))
                {
                    // The candidate width is the current line plus the next item, so an item that
                    // would cross the right edge starts a new line. For example, with width 50 and
                    // a line already 45 wide, a 10-wide item moves to the next line.
                    if (MeasureString(gfx, $"{line}{textItem.Text}", xFont).Width > xRect.Width)
                    {
                        builder.Append('\n');
                        line.Length = 0;
                    }
                    line.Append(textItem.Text);
                    builder.Append(textItem.Text);
                }
                texts = builder.ToString().Split('\n');
                // Left alignment never reads the width, so it can be cleared once the lines are
                // fixed.
                xRect.Width = 0;
                if (verticalAlignment == TextVerticalAlignment.Justify)
                {
                    // Wrapped lines are stacked from the top with no extra spacing instead of
                    // being spread over the rectangle's height.
                    verticalAlignment = TextVerticalAlignment.Top;
                }
            }
            double lineHeight = gfx.GetLineHeight(xFont);
            double y = xRect.Y;
            switch (verticalAlignment)
            {
                case TextVerticalAlignment.Top:
                    y += 0;
                    break;
                case TextVerticalAlignment.Bottom:
                    // Bottom and Middle offset the whole block of lines, whose height is
                    // lineHeight times the line count. With height 100, lineHeight 20 and 3 lines,
                    // Bottom starts 40 down and Middle 20 down.
                    y += xRect.Height - lineHeight * texts.Length;
                    break;
                case TextVerticalAlignment.Middle:
                    y += (xRect.Height - lineHeight * texts.Length) / 2;
                    break;
                case TextVerticalAlignment.Justify:
                    y += 0;
                    break;
            }
            // Under vertical Justify the spare height is shared between the gaps between lines.
            // With height 100, lineHeight 20 and 3 lines, each of the 2 gaps gets (100 - 60) / 2 =
            // 20.
            double lineSpacing = (verticalAlignment != TextVerticalAlignment.Justify) ? 0 : (xRect.Height - lineHeight * texts.Length) / (texts.Length - 1);

            // Rotation is applied to the whole block by moving the origin to the block's top-left
            // and rotating about it, then drawing at 0,0. Horizontally justified text is excluded
            // here because DrawStringJustify rotates each item on its own.
            if (rotate != 0 && horizontalAlignment != TextHorizontalAlignment.Justify)
            {
                XGraphicsState state = gfx.Save();
                try
                {
                    // アンチエイリアシングを適用するために行列から拡大率を取得
                    double scaleX = gfx.Transform.M11;
                    double scaleY = gfx.Transform.M22;
                    // XGraphics.DrawString は変換行列の影響を受けず、左上角が 0, 0 になるため
                    // スケールを掛けた値を各引数に指定することとする
                    gfx.TranslateTransform(xRect.X * scaleX, y * scaleY, XMatrixOrder.Prepend);
                    gfx.RotateTransform(rotate, XMatrixOrder.Prepend);
                    DrawStringInternal(gfx, texts, xFont, xBrush, new XRect(0, 0, xRect.Width, xRect.Height), horizontalAlignment, rotate, lineSpacing,isOcr);
                }
                finally
                {
                    // Restoring the saved state undoes the translate and rotate, so later drawing
                    // on gfx is not affected.
                    gfx.Restore(state);
                }
            }
            else
            {
                DrawStringInternal(gfx, texts, xFont, xBrush, new XRect(xRect.X, y, xRect.Width, xRect.Height), horizontalAlignment,rotate, lineSpacing, isOcr);
            }
        }

        /// <summary>
        /// Pairs a piece of text with the font used both to draw it and to measure it. The font may
        /// be a substitute chosen in GetTextItems.
        /// </summary>
        private class TextItem
        {
            public TextItem(string textElement, XFont xFont)
            {
                this.Text = textElement;
                this.XFont = xFont;
            }

            public string Text { get; }

            public XFont XFont { get; }
        }

        /// <summary>
        /// Draws a single line of numeric text character by character, so each digit, sign and
        /// point is placed at its own measured width. Under Justify the spare width is spread
        /// between the characters.
        /// </summary>
        public static void DrawNumberString(XGraphics gfx, string text,
                                    XFont xFont, XBrush xBrush, XRect xRect, TextHorizontalAlignment horizontalAlignment, TextVerticalAlignment verticalAlignment ,bool isOcr)
        {
            double lineHeight = gfx.GetLineHeight(xFont);

            double y = xRect.Y;
            switch (verticalAlignment)
            {
                case TextVerticalAlignment.Top:
                    y += 0;
                    break;
                case TextVerticalAlignment.Bottom:
                    y += xRect.Height - lineHeight;
                    break;
                case TextVerticalAlignment.Middle:
                    y += (xRect.Height - lineHeight) / 2;
                    break;
                case TextVerticalAlignment.Justify:
                    y += 0;
                    break;
                default:
                    // 既定値用の処理は不要のため処理なし
                    break;
            }
            string ocrText;
            // With OCR and Justify, full-width digits are turned into ASCII digits by offset from
            // '０'. For example '３' becomes '0' + 3 = '3'. The replacement is one character for
            // one, so text.Length still matches ocrText.
            if (isOcr && horizontalAlignment == TextHorizontalAlignment.Justify)
            {
                ocrText = Regex.Replace(text, "[０-９]", m =>{return ((char)(('0' + ((int)m.Value[0] - (int)'０')))).ToString(); });
            } else
            {
                ocrText = text;
            }
                XSize measure = MeasureString(gfx, ocrText, xFont);

            double x = xRect.X;
            double incremental = 0;
            switch (horizontalAlignment)
            {
                case TextHorizontalAlignment.Center:
                    x += (xRect.Width - measure.Width) / 2;
                    break;

                case TextHorizontalAlignment.Right:
                    x += xRect.Width - measure.Width;
                    break;
                case TextHorizontalAlignment.Justify:
                    // The spare width is divided over the gaps between characters. With width 100,
                    // text width 60 and 5 characters, each character is followed by 10 extra.
                    incremental = (xRect.Width - MeasureString(gfx, ocrText, xFont).Width) / (text.Length - 1);
                    break;

                case TextHorizontalAlignment.Left:
                default:
                    // 既定値用の処理は不要のため処理なし
                    break;
            }
            
            foreach (char ch in ocrText)
            {
                string textItem = ch.ToString();
                // A minus sign is drawn as '△' in a font of half the size. The advance still uses
                // the width of '-' in the original font, so the following characters keep their
                // spacing.
                if (textItem == "-")
                {
                    string minus = "△";
                    XFont hanFont = PdfSharpCompat.CreateFont(xFont.FontFamily.Name, xFont.Size / 2, xFont.Style, xFont.PdfOptions,2);
                    gfx.DrawStringEx(minus, hanFont, xBrush, x, y, XStringFormats.TopLeft);

                } else
                {
                    gfx.DrawStringEx(textItem, xFont, xBrush, x, y, XStringFormats.TopLeft);
                }
                x += MeasureString(gfx, textItem, xFont).Width + incremental;
               
            }
         
        }

        /// <summary>
        /// Splits text into drawable items. Characters below space are dropped unless justifying,
        /// and surrogate pairs stay together. Runs of digits, '.' and '-' are merged into one item
        /// unless everything after the first character is ASCII or half-width kana, in which case
        /// every character is its own item. For example, "計123円" gives 計, "123", 円.
        /// </summary>
        private static List<TextItem> GetTextItems(string text, XFont xFont, TextHorizontalAlignment horizontalAlignment)
        {
            bool isOneByteString = Regex.IsMatch(text, @"^.[\x00-\x7F\uFF61-\uFF9F]+$");
            var list = new List<TextItem>();
            var builder = new StringBuilder();
            TextItem textItem;
            XFont han = null;
            for (int i = 0; i < text.Length; i++)
            {
                if (horizontalAlignment != TextHorizontalAlignment.Justify && text[i] < ' ')
                {
                    continue;
                }
                string nextText = GetNextTextElement(text, ref i, horizontalAlignment);
                // フォントにグリフがない文字は代替フォントで描画
                han = xFont;
                // A two-unit element (a surrogate pair) that has no glyph in the font is given a
                // substitute font chosen by the font family name. Other family names keep the
                // original font.
                if (nextText.Length == 2 && xFont.CharCodeToGlyphIndex(nextText[0], nextText[1]) == 0)
                {
                    switch (xFont.FontFamily.Name)
                    {
                        case "ＭＳ Ｐ明朝":
                        case "ＭＳ Ｐゴシック":
                            han = PdfSharpCompat.CreateFont("PMingLiU-ExtB", xFont.Size, xFont.Style, xFont.PdfOptions, 1 / xFont.HorizontalScaling);
                            break;
                        case "ＭＳ 明朝":
                        case "ＭＳ ゴシック":
                            han = PdfSharpCompat.CreateFont("MingLiU-ExtB", xFont.Size, xFont.Style, xFont.PdfOptions, 1 / xFont.HorizontalScaling);
                            break;
                    }
                }
                if (!isOneByteString)
                {
                    // A numeric character is held back in the builder so that consecutive ones
                    // become a single item. A following non-numeric character first flushes the
                    // run.
                    if (Regex.IsMatch(nextText, "^[0-9.-]$"))
                    {
                        builder.Append(nextText);
                        continue;
                    }
                    if (builder.Length > 0)
                    {
                        textItem = new TextItem(builder.ToString(), xFont);
                        list.Add(textItem);
                        builder.Length = 0;
                    }
                }
                textItem = new TextItem(nextText, han);
                list.Add(textItem);
            }
            // A numeric run at the very end of the text is flushed here after the loop.
            if (builder.Length > 0)
            {
                textItem = new TextItem(builder.ToString(), han);
                list.Add(textItem);
            }
            return list;
        }

        /// <summary>
        /// Returns the text element at index as a string. A high surrogate followed by a low
        /// surrogate is returned as a pair and index is moved past the low half, which the caller's
        /// loop relies on. Under Justify each UTF-16 unit is returned alone.
        /// </summary>
        private static string GetNextTextElement(string text, ref int index, TextHorizontalAlignment horizontalAlignment)
        {
            return
                horizontalAlignment != TextHorizontalAlignment.Justify &&
                char.IsHighSurrogate(text[index]) && index + 1 < text.Length && char.IsLowSurrogate(text[index + 1]) ?
                    $"{text[index]}{text[++index]}" :
                    $"{text[index]}";
        }

        /// <summary>
        /// Draws each line in turn, moving down by lineHeight plus lineSpacing after each line. The
        /// x, width and alignment are the same for all lines.
        /// </summary>
        private static void DrawStringInternal(XGraphics gfx, string[] texts,
                                      XFont xFont, XBrush xBrush, XRect xRect, TextHorizontalAlignment horizontalAlignment,
                                      double rotate, double lineSpacing, bool isOcr)
        {
            double lineHeight = gfx.GetLineHeight(xFont);
            double y = xRect.Y;
            foreach (string text in texts)
            {
                if (horizontalAlignment != TextHorizontalAlignment.Justify && text.IndexOf('\n') >= 0)
                {
                    // Embedded newlines draw sub-lines with no extra spacing. The outer y then
                    // moves down past every sub-line that was drawn.
                    double yy = y;
                    string[] internalTexts = text.Split('\n');
                    foreach (string internalText in internalTexts)
                    {
                        DrawLine(gfx, internalText, xFont, xBrush, xRect.X, yy, xRect.Width, horizontalAlignment, rotate, isOcr);
                        yy += lineHeight;
                    }
                    // Stepping back one lineHeight here means the shared step below lands just
                    // after the last sub-line.
                    y = yy - lineHeight;
                }
                else
                {
                    DrawLine(gfx, text, xFont, xBrush, xRect.X, y, xRect.Width, horizontalAlignment, rotate, isOcr);
                }
                y += lineHeight + lineSpacing;
            }
        }

        private static void DrawLine(XGraphics gfx, string text,
                            XFont xFont, XBrush xBrush, double x, double y, double width, TextHorizontalAlignment horizontalAlignment, double rotate, bool isOcr)
        {
            // Trailing ASCII and full-width spaces are trimmed except for Justify, where every
            // character is laid out, spaces included.
            string trimText = (horizontalAlignment != TextHorizontalAlignment.Justify) ? text.TrimEnd(' ', '　') : text;
            if (isOcr && horizontalAlignment == TextHorizontalAlignment.Justify)
            {
                trimText = Regex.Replace(trimText, "[０-９]", m => { return ((char)(('0' + ((int)m.Value[0] - (int)'０')))).ToString(); });
            }

            // ここで分割してます
            List<TextItem> textItems = GetTextItems(trimText, xFont, horizontalAlignment);
            // A line that is empty after trimming and control-character removal draws nothing, and
            // the alignment helpers below are never called with an empty list.
            if (textItems.Count == 0)
            {
                return;
            }
            switch (horizontalAlignment)
            {
                case TextHorizontalAlignment.Right:
                    DrawStringRight(gfx, textItems, xBrush, x, y, width);
                    break;
                case TextHorizontalAlignment.Center:
                    DrawStringCenter(gfx, textItems, xBrush, x, y, width);
                    break;
                case TextHorizontalAlignment.Justify:
                    // Justify is given the untrimmed original text, which it matches against its
                    // numeric patterns to choose the gap count.
                    DrawStringJustify(gfx, text, textItems, xBrush, x, y, width, rotate);
                    break;
                default:
                    DrawStringLeft(gfx, textItems, xBrush, x, y);
                    break;
            }
        }

        /// <summary>
        /// Draws the items one after another from x. Each item advances by its own measured width
        /// in its own font.
        /// </summary>
        private static void DrawStringLeft(XGraphics gfx, List<TextItem> textItems,
                                  XBrush xBrush, double x, double y)
        {
            double offset = 0;
            foreach (TextItem textItem in textItems)
            {
                DrawTextItem(gfx, textItem, xBrush, x + offset, y);
                offset += MeasureString(gfx, textItem.Text, textItem.XFont).Width;
            }
        }

        private static void DrawStringCenter(XGraphics gfx, List<TextItem> textItems,
                                    XBrush xBrush, double x, double y, double width)
        {
            // The total width is the sum of all item widths. The last item is measured directly
            // rather than with MeasureString, and the start is then shifted by half the leftover
            // width. With width 100 and text width 40, drawing starts at x + 30.
            double measureWidth = 0;
            for (int i = 0; i < textItems.Count - 1; i++)
            {
                TextItem textItem = textItems[i];
                measureWidth += MeasureString(gfx, textItem.Text, textItem.XFont).Width;
            }
            TextItem lastTextItem = textItems[textItems.Count - 1];
            measureWidth += gfx.MeasureStringEx(lastTextItem.Text, lastTextItem.XFont).Width;

            DrawStringLeft(gfx, textItems, xBrush, x + (width - measureWidth) / 2, y);
        }

        private static void DrawStringRight(XGraphics gfx, List<TextItem> textItems,
                                   XBrush xBrush, double x, double y, double width)
        {
            // Measured like DrawStringCenter, but the whole leftover width goes before the text,
            // so its right edge lands on x + width.
            double measureWidth = 0;
            for (int i = 0; i < textItems.Count - 1; i++)
            {
                TextItem textItem = textItems[i];
                measureWidth += MeasureString(gfx, textItem.Text, textItem.XFont).Width;
            }
            TextItem lastTextItem = textItems[textItems.Count - 1];
            measureWidth += gfx.MeasureStringEx(lastTextItem.Text, lastTextItem.XFont).Width;

            DrawStringLeft(gfx, textItems, xBrush, x + width - measureWidth, y);
        }

        private static void DrawStringJustify(XGraphics gfx, string text, List<TextItem> textItems,
                                     XBrush xBrush, double x, double y, double width, double rotate)
        {
            // The width is measured with spaces swapped for visible characters, so that spaces
            // take up a fixed width in the layout.
            double measureWidth = 0;
            foreach (TextItem textItem in textItems)
            {
                measureWidth += MeasureString(gfx, GetTextForMeasurementInJustify(textItem.Text), textItem.XFont).Width;
            }
            int interval = textItems.Count;
            // The text is a non-ASCII first character, then non-numeric characters, then a
            // trailing number. The number's width is removed from both the available width and the
            // text width, and the gap count drops by one. The characters before the number spread
            // over the reduced width, and the number follows after one more gap.
            if (Regex.IsMatch(text, @"^[^\x00-\x7F\uFF61-\uFF9F][^0-9.-]+[0-9.-]+$"))
            {
                int lastIndex = textItems.Count - 1;
                double lastWidth = MeasureString(gfx, GetTextForMeasurementInJustify(textItems[lastIndex].Text), textItems[lastIndex].XFont).Width;
                width -= lastWidth;
                measureWidth -= lastWidth;
                interval--;
            }
            else if (Regex.IsMatch(text, @"^[0-9.-]{2,}[^0-9.-]+$"))
            {
                // For text that starts with two or more numeric characters, an extra gap is
                // counted. For items "12" and 円 in width 100 with text width 40, the gap is 60 / 2
                // = 30, which leaves 30 unused at the right.
                interval++;
            }

            // In the plain case the spare width is spread over count - 1 gaps. With width 100,
            // text width 40 and 4 items, each gap is 20.
            double incremental = (width - measureWidth) / (interval - 1);
            double offset = x;
            foreach (TextItem textItem in textItems)
            {
                // With rotation, each item is rotated about its own top-left corner, so the
                // spacing stays horizontal while the glyphs turn.
                if (rotate != 0)
                {
                    XGraphicsState state = gfx.Save();
                    try
                    {
                        // アンチエイリアシングを適用するために行列から拡大率を取得
                        double scaleX = gfx.Transform.M11;
                        double scaleY = gfx.Transform.M22;
                        // XGraphics.DrawString は変換行列の影響を受けず、左上角が 0, 0 になるため
                        // スケールを掛けた値を各引数に指定することとする
                        gfx.TranslateTransform(offset * scaleX, y * scaleY, XMatrixOrder.Prepend);
                        gfx.RotateTransform(rotate, XMatrixOrder.Prepend);
                        DrawTextItem(gfx, textItem, xBrush, 0, 0);
                    }
                    finally
                    {
                        gfx.Restore(state);
                    }
                }
                else
                {
                    DrawTextItem(gfx, textItem, xBrush, offset, y);
                }
                // The advance uses the same space-substituted measurement as the total above, so
                // the items fill exactly the width that was computed.
                offset += MeasureString(gfx, GetTextForMeasurementInJustify(textItem.Text), textItem.XFont).Width + incremental;
            }
        }

        private static void DrawTextItem(XGraphics gfx, TextItem textItem,
                                XBrush xBrush, double x, double y)
        {
            // Numeric items are drawn one character at a time at cumulative measured widths. For
            // example, "1.5" places '.' after the width of '1', and '5' after the widths of both.
            if (Regex.IsMatch(textItem.Text, "^[0-9.-]+$"))
            {
                // 数字のみの場合は符号・小数点込みで等幅とな泣く、数値の桁ごとに描画
                double width = 0;
                foreach (char ch in textItem.Text)
                {
                    string str = ch.ToString();
                    gfx.DrawStringEx(str, textItem.XFont, xBrush, x + width, y, XStringFormats.TopLeft);
                    width += MeasureString(gfx, str, textItem.XFont).Width;
                }
            }
            else
            {
                gfx.DrawStringEx(textItem.Text, textItem.XFont, xBrush, x, y, XStringFormats.TopLeft);
            }
        }

        /// <summary>
        /// Measures s with a period appended and then subtracts the period's own width. Trailing
        /// spaces in s are then followed by a visible character and count toward the width. For
        /// example, "A " measures as width("A .") minus width(".").
        /// </summary>
        private static XSize MeasureString(XGraphics gfx, string s, XFont xFont)
        {
            var size = gfx.MeasureStringEx(s + ".", xFont);
            size.Width -= gfx.MeasureStringEx(".", xFont).Width;
            return size;
        }

        private static string GetTextForMeasurementInJustify(string text)
        {
            // Spaces are measured as '(' and full-width spaces as '＠', so whitespace is given a
            // width during justified layout. The text that is drawn keeps its real spaces.
            return text.Replace('　', '＠').Replace(' ', '(');
        }
    }
}
