/*
 * Draws one or more strings as vertical columns on a PDFsharp XGraphics surface, with each entry
 * of the texts array becoming a column and the columns placed left to right inside a rectangle.
 * DrawString picks the first column's x and the gap between columns from the horizontal alignment.
 * DrawStringInternal then splits entries on newlines into sub-columns and hands each column to
 * DrawLine. DrawLine breaks a column into items with GetTextItems and stacks them top, middle,
 * bottom or justified. DrawTextItem draws each item, turning half-width runs 90 degrees and
 * keeping other characters upright, and returns how far the next item moves down.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Hand.Fendevio.Hotei37.PDF;
using PdfSharp.Drawing;

namespace Hand.Fendevio.Hotei37.PDF
{
    /// <summary>
    /// 縦書きの文字列を描画するメソッドを提供します。
    /// </summary>
    class VerticalText
    {
        /// <summary>
        /// Holds one drawable unit from GetTextItems: a single character, a surrogate pair, or a
        /// run of digits, '.' and '-'.
        /// </summary>
        class TextItem
        {
            public TextItem(string textElement)
            {
                Text = textElement;
            }
            public string Text { get; }
        }

        /// <summary>
        /// 文字列を行描画します。
        /// </summary>
        /// <param name="texts">標示する文字列。</param>
        /// <param name="horizontalAlignment">水平方向のテキスト配置。</param>
        /// <param name="verticalAlignment">垂直方向のテキスト配置。</param>
        public static void DrawString(PdfSharp.Drawing.XGraphics gfx, string[] texts, XFont xFont, XBrush xBrush,
            XRect xRect, TextHorizontalAlignment horizontalAlignment, TextVerticalAlignment verticalAlignment)
        {
            // The width of one space sets the column pitch; it comes from MeasureString, so the
            // lone space is measured with a period after it.
            var measureSpace = MeasureString(gfx, " ", xFont).Width;
            double x, lineSpacing;
            switch (horizontalAlignment)
            {
                case TextHorizontalAlignment.Right:
                    // Right: the block of texts.Length columns, each one space wide, ends at the
                    // rectangle's right edge. For example, width 100, space 5 and three columns
                    // give 85, plus a small font-size offset that differs when the column is also
                    // justified vertically.
                    x = xRect.Width - measureSpace * texts.Length + (verticalAlignment == TextVerticalAlignment.Justify ? xFont.Size * 0.18 * xFont.HorizontalScaling : xFont.Size * 0.04 * xFont.HorizontalScaling);
                    lineSpacing = 0;
                    break;
                case TextHorizontalAlignment.Center:
                    // Center: the start is half of the same leftover width, for example (100 - 15)
                    // / 2 = 42.5, plus a font-size offset.
                    x = (xRect.Width - measureSpace * texts.Length) / 2 + (verticalAlignment == TextVerticalAlignment.Justify ? xFont.Size * 0.01 + xFont.Size * 0.06 * xFont.HorizontalScaling : xFont.Size * 0.02 + xFont.Size * 0.08 * xFont.HorizontalScaling);
                    lineSpacing = 0;
                    break;
                case TextHorizontalAlignment.Justify:
                    x = xFont.Size * 0.16 * xFont.HorizontalScaling;
                    // Spreads the leftover width over the gaps between columns: width 100, space 5
                    // and three columns give (100 - 15) / 2 = 42.5 extra between each pair.
                    lineSpacing = (xRect.Width - measureSpace * texts.Length) / (texts.Length - 1);
                    break;
                default:
                    // For Left and any other value, only the half-space shift below uses this
                    // scaled width; DrawStringInternal remeasures its own unscaled pitch.
                    measureSpace *= xFont.HorizontalScaling;
                    x = verticalAlignment == TextVerticalAlignment.Justify ? -xFont.Size * 0.28 + xFont.Size * 0.25 / xFont.HorizontalScaling : xFont.Size * 0.04 + xFont.Size * 0.12 / xFont.HorizontalScaling;
                    lineSpacing = 0;
                    break;
            }
            // Moves the start right by half a space and into the rectangle's coordinates; the
            // rectangle's X then carries this value to DrawStringInternal.
            x += xRect.X + measureSpace / 2;
            xRect.X = x;
            // Raises the top by 0.926 of the font's line height before drawing; DrawTextItem later
            // adds its own downward offsets.
            xRect.Y -= xFont.GetHeight() * 0.926;
            if (verticalAlignment == TextVerticalAlignment.Justify && xRect.Height > 0)
            {
                // Vertical Justify gets a slightly shorter span; this is skipped when the height
                // is zero or negative.
                xRect.Height -= xFont.GetHeight() * 0.12;
            }
            DrawStringInternal(gfx, texts, xFont, xBrush, xRect, verticalAlignment, lineSpacing);
        }

        private static void DrawStringInternal(PdfSharp.Drawing.XGraphics gfx, string[] texts, XFont xFont, XBrush xBrush,
            XRect xRect, TextVerticalAlignment verticalAlignment, double lineSpacing)
        {
            // The pitch between columns and between newline sub-columns is the unscaled space
            // width, measured again here.
            var measureSpace = MeasureString(gfx, " ", xFont).Width;
            double x = xRect.X;
            foreach (var text in texts)
            {
                // Only non-Justify columns honour '\n'. In Justify a newline stays in the text and
                // becomes an item of its own, because control characters are not skipped there.
                if (verticalAlignment != TextVerticalAlignment.Justify && text.IndexOf('\n') >= 0)
                {
                    double y = x;
                    foreach (var lip in text.Split('\n'))
                    {
                        DrawLine(gfx, lip, xFont, xBrush, y, xRect.Y, xRect.Height, verticalAlignment);
                        y += measureSpace;
                    }
                    // Example: x 10, space 5 and "AB\nCD\nEF" draw sub-columns at 10, 15 and 20; y
                    // ends at 25, and x is set back to 20, the last sub-column drawn.
                    x = y - measureSpace;
                }
                else
                {
                    DrawLine(gfx, text, xFont, xBrush, x, xRect.Y, xRect.Height, verticalAlignment);
                }
                // Each entry of texts advances past every sub-column it drew.
                x += measureSpace + lineSpacing;
            }
        }

        private static List<TextItem> GetTextItems(string text, TextVerticalAlignment verticalAlignment)
        {
            // Justify only treats a value as a single leading character followed by a digit run,
            // such as a mark and an amount, when the text matches this pattern. Only two items are
            // built then: the first character and the whole digit run.
            var isJustify = verticalAlignment == TextVerticalAlignment.Justify && Regex.IsMatch(text, "^.[0-9.-]+$");
            var textItems = new List<TextItem>();
            var tne = new StringBuilder();
            // In that case only indexes 0 and 1 are visited, so a value like "¥1234" yields the items
            // "¥" and "1234".
            var length = isJustify ? 2 : text.Length;
            TextItem textItem;
            for (var index = 0; index < length; index++)
            {
                // Outside Justify, control characters below U+0020 are dropped before they can
                // form items.
                if (verticalAlignment != TextVerticalAlignment.Justify && text[index] < 0x20) continue;
                // In the two-item case, index 1 takes the rest of the string at once. Otherwise
                // GetNextTextElement may also move index past the second half of a surrogate pair.
                var textElement = isJustify && index == 1 ? text.Substring(1) : GetNextTextElement(text, ref index, verticalAlignment);
                if (!isJustify)
                {
                    // Digits, '.' and '-' are gathered into one run so a number is drawn as a
                    // single item; for example, "第12回" becomes "第", "12" and "回". This grouping
                    // also runs for Justify text that did not match the two-item pattern.
                    if (Regex.IsMatch(textElement, "^[0-9.-]$"))
                    {
                        tne.Append(textElement);
                        continue;
                    }
                    if (tne.Length > 0)
                    {
                        textItem = new TextItem(tne.ToString());
                        textItems.Add(textItem);
                        tne.Length = 0;
                    }
                }
                textItem = new TextItem(textElement);
                textItems.Add(textItem);
            }
            // Flushes a digit run that ends the string.
            if (tne.Length > 0)
            {
                textItem = new TextItem(tne.ToString());
                textItems.Add(textItem);
            }
            return textItems;
        }

        private static string GetNextTextElement(string text, ref int index, TextVerticalAlignment verticalAlignment)
        {
            string textElement;
            // Outside Justify, a high surrogate followed by a low surrogate is returned as one
            // element, and index moves onto the low half so the caller's loop increment skips it.
            // A lone surrogate is returned by itself.
            if (verticalAlignment != TextVerticalAlignment.Justify && char.IsHighSurrogate(text[index]) && index + 1 < text.Length && char.IsLowSurrogate(text[index + 1]))
            {
                textElement = $"{text[index]}{text[++index]}";
            }
            else
            {
                textElement = $"{text[index]}";
            }
            return textElement;
        }

        private static void DrawLine(PdfSharp.Drawing.XGraphics gfx, string text, XFont xFont, XBrush xBrush, double x, double y, double height,
            TextVerticalAlignment verticalAlignment)
        {
            // Trailing half-width and full-width (U+3000) spaces are removed outside Justify, so
            // they take no room in the stack. An all-space text yields no items, and nothing is
            // drawn.
            var trimText = verticalAlignment == TextVerticalAlignment.Justify ? text : text.TrimEnd(' ', '　');
            var textItems = GetTextItems(trimText, verticalAlignment);
            if (textItems.Count == 0) return;

            switch (verticalAlignment)
            {
                case TextVerticalAlignment.Bottom:
                    DrawStringBottom(gfx, textItems, xFont, xBrush, x, y, height);
                    break;
                case TextVerticalAlignment.Middle:
                    DrawStringMiddle(gfx, textItems, xFont, xBrush, x, y, height);
                    break;
                case TextVerticalAlignment.Justify:
                    DrawStringJustify(gfx, text, textItems, xFont, xBrush, x, y, height);
                    break;
                default:
                    DrawStringTop(gfx, textItems, xFont, xBrush, x, y);
                    break;
            }
        }

        private static void DrawStringTop(PdfSharp.Drawing.XGraphics gfx, List<TextItem> textItems, XFont xFont, XBrush xBrush, double x, double y)
        {
            // Items are stacked downward, each one moved by the advances DrawTextItem returned for
            // the items before it.
            var txtY = 0.0;
            foreach (var textItem in textItems)
            {
                txtY += DrawTextItem(gfx, textItem, xFont, xBrush, x, y + txtY);
            }
        }

        private static void DrawStringMiddle(PdfSharp.Drawing.XGraphics gfx, List<TextItem> textItems, XFont xFont, XBrush xBrush, double x,
            double y, double height)
        {
            // DrawLine returns before this on an empty list, so the last-item lookup always has an
            // element.
            var txtHeight = 0.0;
            for (var index = 0; index < (textItems.Count - 1); index++)
            {
                var textItem = textItems[index];
                txtHeight += MeasureString(gfx, textItem.Text, xFont).Height;
            }
            var last = textItems[textItems.Count - 1];
            txtHeight += gfx.MeasureStringEx(last.Text, xFont).Height;
            // The stack starts halfway into the unused span, raised by 0.17 of the font size;
            // height 100, total 40 and size 10 start at y + 30 - 1.7.
            DrawStringTop(gfx, textItems, xFont, xBrush, x, y + (height - txtHeight) / 2 - xFont.Size * 0.17);
        }

        private static void DrawStringBottom(PdfSharp.Drawing.XGraphics gfx, List<TextItem> textItems, XFont xFont, XBrush xBrush, double x,
            double y, double height)
        {
            // The total is the same as in DrawStringMiddle, the last item measured directly with
            // MeasureStringEx.
            var txtHeight = 0.0;
            for (var index = 0; index < (textItems.Count - 1); index++)
            {
                var textItem = textItems[index];
                txtHeight += MeasureString(gfx, textItem.Text, xFont).Height;
            }
            var last = textItems[textItems.Count - 1];
            txtHeight += gfx.MeasureStringEx(last.Text, xFont).Height;
            // The stack is placed to end at the bottom of the span, lifted by 0.15 of the font
            // size; for example, y + 100 - 40 - 1.5.
            DrawStringTop(gfx, textItems, xFont, xBrush, x, y + height - txtHeight - xFont.Size * 0.15);
        }

        private static void DrawStringJustify(PdfSharp.Drawing.XGraphics gfx, string text, List<TextItem> textItems, XFont xFont, XBrush xBrush,
            double x, double y, double height)
        {
            // The reference height is a run of full-width '＠' characters, one per item, so each
            // item is treated as one full-width cell.
            var txtHeight = MeasureString(gfx, "＠".PadLeft(textItems.Count, '＠'), xFont, true).Height;
            // The leftover span is shared among the gaps between items: height 100, reference 40
            // and three items give (100 - 40) / 2 = 30 between cells.
            var lineSpacing = (height - txtHeight) / (textItems.Count - 1);
            var txtY = y;
            foreach (var textItem in textItems)
            {
                // Each cell advances by the value DrawTextItem returns in Justify mode plus the
                // shared gap.
                txtY += DrawTextItem(gfx, textItem, xFont, xBrush, x, txtY, true) + lineSpacing;
            }
        }

        private static double DrawTextItem(PdfSharp.Drawing.XGraphics gfx, TextItem textItem, XFont xFont, XBrush xBrush, double x, double y, bool isJustify = false)
        {
            // Items made only of printable ASCII (space through '~') or half-width katakana are
            // drawn turned 90 degrees; anything else is drawn upright.
            if (new Regex("^[ -~｡-ﾟ]+$").IsMatch(textItem.Text))
            {
                var xFont90 = PdfSharpCompat.CreateFont(xFont.FontFamily.Name, xFont.Size, xFont.Style, xFont.PdfOptions, xFont.HorizontalScaling);
                // Restore in the finally block undoes the transform changes below, so the rotation
                // does not reach later drawing even if a draw call throws.
                var state = gfx.Save();

                try
                {
                    var localX = x + xFont90.Size * .5;
                    var localY = y + xFont90.Size * .89 * xFont90.HorizontalScaling;
                    // The translation is scaled by the current transform's M11 and M22 and
                    // prepended. The 90-degree rotation then makes the local x axis run down the
                    // page, so widths measured along x become vertical advances.
                    gfx.TranslateTransform(localX * gfx.Transform.M11, localY * gfx.Transform.M22, XMatrixOrder.Prepend);
                    gfx.RotateTransform(90, XMatrixOrder.Prepend);
                    double dx;
                    if (isJustify)
                    {
                        // In Justify the item fills one cell as long as a full-width '＠' is wide,
                        // and that width is the returned advance whatever the item's own length.
                        var size = MeasureString(gfx, "＠", xFont90, isJustify);
                        dx = size.Width;       // 高さ。
                        if (Regex.IsMatch(textItem.Text, "^[0-9.-]+$"))
                        {
                            var xp = dx;
                            // Digits are placed right-aligned backwards from the cell's far end,
                            // last character first, so the number ends at the bottom of its cell.
                            for (var index = textItem.Text.Length - 1; index >= 0; index--)
                            {
                                var measureString = textItem.Text.Substring(index, 1);
                                gfx.DrawStringEx(measureString, xFont90, xBrush, xp, 0, XStringFormats.TopRight);
                                size = MeasureString(gfx, measureString, xFont90, isJustify);
                                xp -= size.Width;
                            }
                        }
                        else
                        {
                            size = MeasureString(gfx, textItem.Text, xFont90, isJustify);
                            var length = size.Width;
                            // Other rotated text is placed so that its end lines up with the
                            // cell's far end.
                            gfx.DrawStringEx(textItem.Text, xFont90, xBrush, dx - length, 0, XStringFormats.TopLeft);
                        }
                    }
                    else
                    {
                        dx = 0;
                        // Outside Justify, each character is drawn and measured separately, and
                        // the summed widths are the vertical advance returned.
                        foreach (var t in textItem.Text)
                        {
                            var str = t.ToString();
                            gfx.DrawStringEx(str, xFont90, xBrush, dx, 0, XStringFormats.TopLeft);
                            var size = MeasureString(gfx, str, xFont90, isJustify);
                            dx += size.Width;
                        }
                    }
                    return dx;
                }
                finally
                {
                    gfx.Restore(state);
                }
            }
            else
            {
                double drawY;
                if (isJustify)
                {
                    var measure = MeasureString(gfx, "＠", xFont, isJustify);
                    var height = measure.Height;
                    drawY = y;
                    // Unless the item contains an opening bracket, it sits at the bottom of the
                    // '＠' cell: its start moves down by the cell height minus its own height.
                    if (!Regex.IsMatch(textItem.Text, "[「『【《〔〈]"))
                    {
                        measure = MeasureString(gfx, textItem.Text, xFont, isJustify);
                        drawY += height - measure.Height;
                    }
                    gfx.DrawStringEx(textItem.Text, xFont, xBrush, x, drawY, XStringFormats.TopLeft);
                    return height;
                }
                drawY = y;
                // Outside Justify, an item with an opening bracket is raised by its own height.
                // Either way, the advance is the item's measured height.
                if (Regex.IsMatch(textItem.Text, "[「『【《〔〈]"))
                {
                    var measure = MeasureString(gfx, textItem.Text, xFont, isJustify);
                    drawY -= measure.Height;
                }
                gfx.DrawStringEx(textItem.Text, xFont, xBrush, x, drawY, XStringFormats.TopLeft);
                var xsize = MeasureString(gfx, textItem.Text, xFont, isJustify);
                return xsize.Height;
            }
        }

        private static XSize MeasureString(PdfSharp.Drawing.XGraphics gfx, string s, XFont xFont, bool isJustify = false)
        {
            // A period is appended, and a lone period's extent is subtracted along the writing
            // direction (height for a vertical font, width otherwise). Spaces at the end of s are
            // thus measured with a character after them; the other dimension is that of s plus the
            // period.
            var s2 = $"{s}.";
            var measure = gfx.MeasureStringEx(s2, xFont);
            if (xFont.IsVertical)
            {
                measure.Height = measure.Height - gfx.MeasureStringEx(".", xFont).Height;
            }
            else
            {
                measure.Width = measure.Width - gfx.MeasureStringEx(".", xFont).Width;
            }
            return measure;
        }
    }
}
