/*
 * Renders form layouts into a PDF file with PdfSharp. Output walks each DrawClass and each target
 * flag set in both of its masks, adding pages sized from the paper kind until OnMorePage returns
 * false, then applies optional password encryption and saves. For each page, DrawPage stamps a 見本
 * watermark and then runs the layout items in order. It expands JSRT/JERT repeat blocks by
 * shifting positions and row numbers, and passes each printable item through the DrawClass data
 * and condition callbacks before DrawItem draws it. A GDI+ Graphics scaled to millimetres sits
 * beside the PDF graphics and is used to measure text for line wrapping.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.MahoujinCommon2;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Security;

namespace Hand.Fendevio.Hotei37.PDF {
    /// <summary>
    /// The only field is the form list; loop counters, row numbers and offsets are locals of
    /// DrawPage, so only what the DrawClass objects themselves keep carries from one page to the
    /// next.
    /// </summary>
    public class ToPdf {
        /// <summary>
        /// PDF化するフォームを取得または設定します
        /// </summary>
        private readonly List<DrawClass> _drawClasses;

        /// <summary>
        /// ToPdf のスタティック コンストラクター
        /// </summary>
        static ToPdf() {
            // GlobalFontSettings is process-wide, so this resolver serves every PdfSharp font
            // lookup in the process, and it is set before any ToPdf instance can be created.
            GlobalFontSettings.FontResolver = new FontResolver();
        }

        /// <summary>
        /// ToPdf コンストラクター
        /// </summary>
        public ToPdf(List<DrawClass> drawClasses) {
            // The list reference is stored as given, so items added to or removed from it before
            // Output runs are reflected in the document.
            _drawClasses = drawClasses;
        }

        /// <exception cref="System.ArgumentException">password</exception>
        public void Output(string filePath, PdfDocumentSecurityLevel securityLevel, string password = "") {
            // Any level other than None needs a non-empty password; null and "" are both rejected
            // before any page is built.
            if (securityLevel != PdfDocumentSecurityLevel.None && string.IsNullOrEmpty(password)) {
                throw (new ArgumentException("暗号化する際はパスワードを設定してください。"));
            }

            // The using block disposes the document even when a page or the save throws, so a
            // failed export leaves no open document.
            using (PdfDocument document = new PdfDocument()) {
                foreach (DrawClass drawClass in this._drawClasses) {
                    // Enum.GetValues yields the values in ascending order, which fixes the page
                    // order per form. A flag produces pages only when its bit is set in both
                    // TargetFlags and Target.Target; with TargetFlags holding 1 and 2 but
                    // Target.Target only 1, only flag 1 gets pages.
                    foreach (Targets targetFlag in System.Enum.GetValues(typeof(Targets))) {
                        if ((drawClass.TargetFlags & (int) targetFlag) != 0 &&
                            (drawClass.Target.Target & (int) targetFlag) != 0) {
                            // The do-while adds at least one page per matching flag and keeps
                            // adding pages as long as OnMorePage returns true.
                            do {
                                PdfPage newPage = document.AddPage();
                                SizeF paper = GetPaperSize(drawClass.PaperKind);
                                // GetPaperSize returns portrait millimetres, so landscape swaps
                                // the sides; A4 landscape becomes 297 mm wide and 210 mm high.
                                newPage.Width = XUnit.FromMillimeter(drawClass.IsLandscape ? paper.Height : paper.Width);
                                newPage.Height = XUnit.FromMillimeter(drawClass.IsLandscape ? paper.Width : paper.Height);

                                // The flag is passed on so DrawPage can hide items not meant for
                                // this target and decide whether colours are kept.
                                DrawPage(newPage, drawClass, (int) targetFlag);
                            } while (drawClass.OnMorePage());
                        }
                    }
                }

                if (securityLevel != PdfDocumentSecurityLevel.None) {
                    // Encrypted40Bit maps to the 40-bit scheme; every other level that is not None
                    // maps to 128 bits.
                    document.SecurityHandler.SetEncryption(securityLevel == PdfDocumentSecurityLevel.Encrypted40Bit ? PdfDefaultEncryption.V2With40Bits : PdfDefaultEncryption.V2With128Bits);
                    document.SecuritySettings.UserPassword = password;
                }

                // Save writes the file before Close, and both run inside the using block.
                document.Save(filePath);
                document.Close();
            }
        }

        /// <exception cref="System.ArgumentOutOfRangeException">pageSize</exception>
        private Size GetPagePixelSize(PaperKind pageSize, PageOrientation orientation) {
            SizeF paper = GetPaperSize(pageSize);
            int width = (int) paper.Width, height = (int) paper.Height;
            if (orientation == PageOrientation.Landscape) {
                int temp = width;
                width = height;
                height = temp;
            }
            // The DPI comes from a Graphics for the process's main window, so the pixel size
            // depends on the display settings at run time.
            Graphics g = Graphics.FromHwnd(Process.GetCurrentProcess().MainWindowHandle);

            // Millimetres become pixels through DPI / 25.4; A4 portrait at 96 DPI gives 210 × 96 /
            // 25.4 = 793.7 → 793 and 297 × 96 / 25.4 = 1122.5 → 1122. Flooring keeps the bitmap no
            // larger than the paper.
            return new Size((int) Math.Floor(width * g.DpiX / 25.4), (int) Math.Floor(height * g.DpiY / 25.4));
        }

        /// <summary>
        /// 用紙の大きさ（縦向き、ミリ）
        /// </summary>
        private static SizeF GetPaperSize(PaperKind pageSize) {
            int width, height;
            // Only these six kinds are known; any other PaperKind throws, which stops both Output
            // and DrawPage for that form. B4, for example, is 257 × 364 mm.
            switch (pageSize) {
            case PaperKind.A3:
                width = 297;
                height = 420;
                break;
            case PaperKind.A4:
                width = 210;
                height = 297;
                break;
            case PaperKind.A5:
                width = 148;
                height = 210;
                break;
            case PaperKind.A6:
                width = 105;
                height = 148;
                break;
            case PaperKind.B4:
                width = 257;
                height = 364;
                break;
            case PaperKind.B5:
                width = 182;
                height = 257;
                break;
            default:
                throw (new ArgumentOutOfRangeException("pageSize"));
            }
            return new SizeF(width, height);
        }

        public void DrawPage(PdfPage page, DrawClass drawClass, int targetFlag) {
            // Colours are kept only for a colour form on target flag 1; for every other target
            // DrawItem turns coloured items black.
            bool isColor = drawClass.IsColorForm && targetFlag == 1;
            Size pageSize = GetPagePixelSize(drawClass.PaperKind, drawClass.IsLandscape ? PageOrientation.Landscape : PageOrientation.Portrait);
            // The bitmap never reaches the PDF; it only backs the Graphics whose MeasureString
            // calls DrawString uses to find where text must wrap.
            using (Bitmap bitmap = new Bitmap(pageSize.Width, pageSize.Height)) {
                using (Graphics g = Graphics.FromImage(bitmap)) {
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;
                    // ミリ単位で測る（Mono の PageUnit=Millimeter は測った大きさをピクセルで返すため、拡大の変換とワールド単位の書体で測る）
                    g.ScaleTransform(g.DpiX / 25.4f, g.DpiY / 25.4f);

                    using (XGraphics gfx = XGraphics.FromPdfPage(page)) {
                        OutRecClass drawItem = new OutRecClass();
                        drawItem.Code = DrawCode.TEXT;
                        // The watermark font shrinks with the paper: 50 mm on A5, 30 mm on A6 and
                        // 80 mm on every other kind.
                        switch (drawClass.PaperKind) {
                        case PaperKind.A5:
                            drawItem.Font = new Font("ＭＳ Ｐゴシック", 50f, GraphicsUnit.Millimeter);
                            break;
                        case PaperKind.A6:
                            drawItem.Font = new Font("ＭＳ Ｐゴシック", 30f, GraphicsUnit.Millimeter);
                            break;
                        default:
                            drawItem.Font = new Font("ＭＳ Ｐゴシック", 80f, GraphicsUnit.Millimeter);
                            break;
                        }
                        // The pixel size is turned back into millimetres so the watermark box
                        // covers the page; flooring makes it slightly smaller, e.g. A4 at 96 DPI
                        // gives 793 / 96 × 25.4 ≈ 209.8 mm.
                        drawItem.Range = new RectangleF(drawItem.Range.X, drawItem.Range.Y, pageSize.Width / g.DpiX * 25.4f, pageSize.Height / g.DpiY * 25.4f);
                        drawItem.Position.Alignment |= StringAlignment.Center;
                        drawItem.Position.LineAlignment |= StringAlignment.Center;
                        // An alpha of 96 out of 255 draws the watermark at roughly 38 % opacity so
                        // the form stays readable underneath.
                        drawItem.Color = Color.FromArgb(96, 160, 32, 32);
                        drawItem.Text[0] = "見本";
                        // isColor is passed as true so the reddish watermark keeps its colour on
                        // monochrome targets instead of being forced to black; the injiColor
                        // callback can still change it.
                        DrawItem(gfx, g, drawItem, drawClass.onInjiColor, true);

                        // The row counter starts at the value supplied by onDataRowNo, or 0 when
                        // no delegate is set; a repeat block that outputs rows adds its page
                        // offset to it.
                        int dataRowCounter = drawClass.onDataRowNo?.Invoke() ?? 0;
                        int returnIndex = -1;
                        int roopCounter = 0;
                        int rotate = 0;
                        SizeF moveValue = SizeF.Empty;
                        bool isRowOutPut = false;

                        // The index is advanced inside every branch, and JERT can move it back to
                        // the block start, so the loop has no increment of its own.
                        for (int i = 0; i < drawClass.DrawItems.Count;) {
                            OutRecClass item = new OutRecClass(drawClass.DrawItems[i]);
                            if ((item.Target.Target & targetFlag) == 0) {
                                item.IsPrint = false;
                            }

                            switch (item.Code) {
                            case DrawCode.JSRT:
                                drawClass.TableName = item.FieldName.タグ名;
                                // A zero counter means this JSRT opens a new block: it remembers
                                // where to jump back to, takes the pass count from Repeat and
                                // clears the per-pass shifts.
                                if (roopCounter == 0) {
                                    returnIndex = i;
                                    roopCounter = item.Repeat;
                                    rotate = 0;
                                    moveValue = SizeF.Empty;
                                    int repeat;
                                    // When 要素１ does not parse, TryParse leaves repeat at 0 and the
                                    // row offset comes from the page number alone.
                                    int.TryParse(item.FieldName.要素１, out repeat);
                                    isRowOutPut = !string.IsNullOrEmpty(item.FieldName.タグ名);
                                    if (isRowOutPut) {
                                        // The first row of this page skips the rows of earlier
                                        // pages. Starting from 0 with 要素１ "1", Repeat 10 and page
                                        // 3, the counter becomes 1 + 2 × 10 = 21, so the passes
                                        // read rows 20 to 29.
                                        dataRowCounter += repeat + (drawClass.CurPageNo - 1) * item.Repeat;
                                    }
                                } else {
                                    // On later passes, rotate and the offset grow by one step
                                    // each. With Size (0, 5), the third pass is shifted 10 mm down
                                    // and rotate holds 2 × Rotate.
                                    rotate += item.Rotate;
                                    moveValue += item.Size;
                                    if (isRowOutPut) {
                                        dataRowCounter++;
                                    }
                                }
                                i++;
                                break;
                            case DrawCode.JERT:
                                // JERT counts down the passes; while passes remain it jumps back
                                // to the JSRT index, whose else branch then advances the shifts
                                // and the row counter.
                                if (--roopCounter > 0) {
                                    i = returnIndex;
                                } else {
                                    if (isRowOutPut) {
                                        // Once the block ends, a row-outputting block clears the
                                        // counter, so items after the block read row 0.
                                        dataRowCounter = 0;
                                    }
                                    i++;
                                }
                                break;
                            default:
                                // Items inside a block are moved by the offset built up so far; on
                                // the first pass the offset is still empty, so they stay where the
                                // layout puts them.
                                if (roopCounter > 0) {
                                    // 座標などの変更
                                    if (item.Code == DrawCode.POLYGON) {
                                        for (int j = 0; j < item.Pos.Length; j++) {
                                            item.Pos[j].X += moveValue.Width;
                                            item.Pos[j].Y += moveValue.Height;
                                        }
                                    } else {
                                        // 印字項目が計算が必要な項目かどうかを確認する
                                        if (item.FieldName._データ種類 == DataKind.計算) {
                                            int addValue;
                                            // For calculated items, a positive 要素３ is increased by
                                            // rotate. With 要素３ "3" and Rotate 1, the third pass
                                            // writes "5"; values that do not parse or are 0 or
                                            // less stay unchanged.
                                            int.TryParse(item.FieldName.要素３, out addValue);
                                            if (addValue > 0) {
                                                item.FieldName.要素３ = string.Format("{0}", addValue + rotate);
                                            }
                                        }
                                        // Only the location moves; the width and height of the
                                        // item stay as laid out.
                                        item.Range = new RectangleF(item.Range.X + moveValue.Width, item.Range.Y + moveValue.Height, item.Range.Width, item.Range.Height);
                                    }
                                }
                                if ((item.Target.Target & targetFlag) == 0) {
                                    item.IsPrint = false;
                                }
                                if (item.IsPrint) {
                                    // 選択条件を取得していない項目は、該当条件のデータを取得
                                    if (!string.IsNullOrEmpty(item.FieldName.ToString()) && !item.Jyoken.実体なし) {
                                        // The row index is the counter minus one, clamped at zero;
                                        // counters of 0 and 1 both read row 0.
                                        drawClass.OnDataManager(ref item, dataRowCounter > 0 ? dataRowCounter - 1 : 0);
                                    }

                                    // 条件がある項目は条件判定実行
                                    if (item.Jyoken.条件あり && item.IsPrint) {
                                        // Conditions are judged after the data fetch, on the same
                                        // row index, and only while the item is still printable.
                                        drawClass.onJudgeJyoken?.Invoke(ref item, drawClass.DataManager, dataRowCounter > 0 ? dataRowCounter - 1 : 0);
                                    }

                                    // 最初ページ判定項目か
                                    if (item.Jyoken.最初頁のみ && drawClass.CurPageNo != 1) {
                                        item.IsPrint = false;
                                    }

                                    // 最終ページ判定項目か
                                    if (item.Jyoken.最終頁のみ && drawClass.CurPageNo != drawClass.MaxPageNo) {
                                        item.IsPrint = false;
                                    }

                                    // 納品受領印を印字しないフォームか
                                    if (item.Jyoken.税務署印字項目 && drawClass.IsZeimu) {
                                        item.IsPrint = false;
                                    }

                                    // テストの時は印字ログを印字しないフォームか
                                    if (item.Jyoken.個別判定要素.IndexOf("テスト印刷") != -1) {
                                        item.IsPrint = false;
                                    }

                                    // データ種類によって編集処理を行う。
                                    drawClass.onProcessData?.Invoke(ref item);

                                    // 印刷データを編集する。
                                    drawClass.OnEditData(ref item);

                                    // マイナンバーのログファイルを書き出す処理
                                    if (item.Code == DrawCode.MYNUMBER && !drawClass.IsMyNumberWrite) {
                                        switch (drawClass.DataManager?.Product) {
                                        case ProductType.CFM:
                                        case ProductType.KRKT:
                                            // For CFM and KRKT products the form ID "CFMLST" is
                                            // enough on its own; otherwise onGetMynumber and a
                                            // NUMBER1 table in CipherD are both needed, which is
                                            // the rule used for every other product.
                                            if (drawClass.ID == "CFMLST" || (drawClass.onGetMynumber != null && drawClass.DataManager.CipherD != null && drawClass.DataManager.CipherD.T.Tables["NUMBER1"] != null)) {
                                                drawClass.IsMyNumberWrite = drawClass.onMyNumberPrintLogFlgSet(ref item, dataRowCounter > 0 ? dataRowCounter - 1 : 0);
                                            }
                                            break;
                                        default:
                                            if (drawClass.onGetMynumber != null && drawClass.DataManager?.CipherD != null && drawClass.DataManager.CipherD.T.Tables["NUMBER1"] != null) {
                                                drawClass.IsMyNumberWrite = drawClass.onMyNumberPrintLogFlgSet(ref item, dataRowCounter > 0 ? dataRowCounter - 1 : 0);
                                            }
                                            break;
                                        }
                                    }

                                    // PDF化描画メイン処理
                                    DrawItem(gfx, g, item, drawClass.onInjiColor, isColor);
                                }
                                i++;
                                break;
                            }
                        }
                    }
                }
            }
        }

        public void DrawItem(XGraphics gfx, Graphics g, OutRecClass drawItem, DrawClass.InjiColor injiColor, bool isColor) {
            // The check is repeated here because DrawPage also calls this method for the watermark
            // without checking IsPrint.
            if (!drawItem.IsPrint) {
                return;
            }
            int repeat = drawItem.Repeat;
            // The step between copies comes from the item's full range and its own size, so the
            // copies spread evenly across the range.
            SizeF moveValue = GetMoveValue(drawItem.Code, drawItem.IsMoveV, drawItem.Range, drawItem.Size, repeat);
            RectangleF range = new RectangleF(drawItem.Range.X, drawItem.Range.Y, drawItem.Range.Width, drawItem.Range.Height);

            // Repeated lines divide the range into repeat gaps. With width 100, Size width 0 and
            // repeat 4, the step is 100 / 4 = 25: IsEdge draws five lines at 0, 25, 50, 75 and
            // 100, and otherwise three inner lines at 25, 50 and 75.
            if (drawItem.Code == DrawCode.LINE && repeat > 1) {
                if (drawItem.IsEdge) {
                    repeat++;
                } else {
                    repeat--;
                    range.X += moveValue.Width;
                    range.Y += moveValue.Height;
                }
            }

            if (injiColor != null) {
                // The callback gets the item by reference and can replace its colour before the
                // pen and brush are built.
                injiColor(ref drawItem);
            }

            XColor color;
            // On monochrome targets, any colour that is neither white nor a grey (R = G = B)
            // becomes black with its alpha kept: red (200, 0, 0) turns black while grey (128, 128,
            // 128) stays grey.
            if (isColor == false && drawItem.Color.ToArgb() != System.Drawing.Color.White.ToArgb() && !(drawItem.Color.R == drawItem.Color.G && drawItem.Color.G == drawItem.Color.B && drawItem.Color.B == drawItem.Color.R)) {
                color = new XColor {
                    R = 0x00,
                    G = 0x00,
                    B = 0x00,
                    A = drawItem.Color.A / 255f
                };
            } else {
                color = new XColor {
                    R = drawItem.Color.R,
                    G = drawItem.Color.G,
                    B = drawItem.Color.B,
                    A = drawItem.Color.A / 255f
                };
            }

            // The line width is stored in millimetres and converted like every other coordinate.
            double width = ConvertToEm(drawItem.Pen.太さ);
            // The dash style is cast by its integer value, so the 線種 numbering must match
            // XDashStyle one to one.
            XPen xPen = new XPen(color, width) { DashStyle = (XDashStyle) Enum.ToObject(typeof (XDashStyle), (int) drawItem.Pen.線種) };

            // レイアウトで repeat を省いた項目（0）は１回描く（印刷エンジンと同じ）
            if (repeat < 1) {
                repeat = 1;
            }
            // After each copy the start point moves by one step; with one copy the step is zero.
            for (int i = 0; i < repeat; i++) {
                switch (drawItem.Code) {
                case DrawCode.LINE:
                    DrawLine(gfx, xPen, range.Location, drawItem.Size);
                    break;
                case DrawCode.ZUKEI:
                    DrawRectangle(gfx, xPen, range.Location, drawItem.Size, drawItem.Angle, drawItem.IsBrush);
                    break;
                case DrawCode.ELLIPSE:
                    DrawEllipse(gfx, xPen, range.Location, drawItem.Size, drawItem.IsBrush);
                    break;
                case DrawCode.ARC:
                    DrawArc(gfx, xPen, range.Location, drawItem.Size, drawItem.Angle.Location);
                    break;
                case DrawCode.POLYGON:
                    DrawTriangle(gfx, xPen, drawItem.Pos, drawItem.IsBrush);
                    break;
                case DrawCode.MYNUMBER:
                case DrawCode.TEXT:
                case DrawCode.NUMBER:
                case DrawCode.BARCODE:
                    DrawString(gfx, g, color, range, drawItem);
                    break;
                }
                range.X += moveValue.Width;
                range.Y += moveValue.Height;
            }
        }

        /// <summary>
        /// For non-line items the range minus one item's size is split into repeat − 1 gaps: three
        /// boxes 10 wide in a range 60 wide step (60 − 10) / 2 = 25, so the last box ends at 60.
        /// Lines add one gap first, and a repeat of 1 or less gives no movement.
        /// </summary>
        private SizeF GetMoveValue(DrawCode code, bool isVertical, RectangleF range, SizeF size, int repeat) {
            if (repeat > 1) {
                if (code == DrawCode.LINE) {
                    repeat++;
                }
                if (!isVertical) {
                    return new SizeF((range.Width - size.Width) / (repeat - 1), 0);
                } else {
                    return new SizeF(0, (range.Height - size.Height) / (repeat - 1));
                }
            } else {
                return new SizeF(0, 0);
            }
        }

        private void DrawString(XGraphics gfx, Graphics g, XColor xColor, RectangleF range, OutRecClass drawItem) {
            string fontName = drawItem.Font.FontFamily.Name;
            bool isVert = drawItem.IsVert;
            // The font size is in millimetres and goes through the same conversion as coordinates;
            // the style is cast by integer value onto XFontStyleEx.
            double emSize = ConvertToEm(drawItem.Font.Size);
            XFontStyleEx style = (XFontStyleEx) Enum.ToObject(typeof (XFontStyleEx), (int) drawItem.Font.Style);
            double stretch = drawItem.Stretch;
            XFont xFont = PdfSharpCompat.CreateFont(fontName, emSize, style, null, stretch, isVert);

            XBrush xBrush = new XSolidBrush(xColor);

            TextHorizontalAlignment hAlignment;
            // Near alignment becomes Left, or Justify when IsJustify[0] is set, so horizontal
            // justification is only possible for left-aligned items.
            switch (drawItem.Position.Alignment) {
            case StringAlignment.Center:
                hAlignment = TextHorizontalAlignment.Center;
                break;
            case StringAlignment.Far:
                hAlignment = TextHorizontalAlignment.Right;
                break;
            default:
                hAlignment = drawItem.IsJustify[0] ? TextHorizontalAlignment.Justify : TextHorizontalAlignment.Left;
                break;
            }

            TextVerticalAlignment vAlignment;
            switch (drawItem.Position.LineAlignment) {
            case StringAlignment.Center:
                vAlignment = TextVerticalAlignment.Middle;
                break;
            case StringAlignment.Far:
                vAlignment = TextVerticalAlignment.Bottom;
                break;
            default:
                // Vertical justification also needs a positive frame height; a zero-height frame
                // falls back to Top.
                vAlignment = drawItem.IsJustify[1] && range.Height > 0 ? TextVerticalAlignment.Justify : TextVerticalAlignment.Top;
                break;
            }

            // The start is pulled left by the font size divided by 20.9, in millimetres, before
            // conversion, so larger fonts move further left.
            double x = ConvertToEm(range.X - drawItem.Font.Size / 20.9);
            double y = ConvertToEm(range.Y);
            // The OCRB font is nudged right by 4 % and down by 10 % of its converted size.
            if (xFont.FontFamily.Name == "OCRB") {
                x += (xFont.Size * 4.0) / 100.0;
                y += (xFont.Size * 10.0) / 100.0;
            }

            double width = ConvertToEm(range.Width);
            double height = ConvertToEm(range.Height);
            XRect rect = new XRect(x, y, width, height);

            string[] text = drawItem.Text;
            // The measuring font uses World units so that, under the millimetre scale on g, sizes
            // come back in millimetres to match range.
            Font measureFont = new Font(drawItem.Font.FontFamily, drawItem.Font.Size, drawItem.Font.Style, GraphicsUnit.World);
            if (isVert) {
                // Vertical text is re-wrapped only when the frame has a height, is not vertically
                // justified and the item is not rotated; otherwise the lines go to VerticalText
                // unchanged.
                if (rect.Height > 0.0 && vAlignment != TextVerticalAlignment.Justify && drawItem.Rotate == 0) {
                    StringFormat f = new StringFormat(StringFormatFlags.DirectionVertical);
                    // The measured width of a single space is the width of one column; a string
                    // measured wider than that has spilled into a second column within range.Size.
                    SizeF size = g.MeasureString(" ", measureFont, range.Size, f);
                    double frameSize = Math.Ceiling(size.Width);
                    StringBuilder builder = new StringBuilder();
                    for (int i = 0; i < text.Length; i++) {
                        string[] lineChar = text[i].Split('\n');
                        foreach (string ch in lineChar) {
                            int moveSize = 0;
                            // Each line grows one character at a time from moveSize. When a prefix
                            // of two or more characters overflows, everything before the last
                            // character is emitted as a column and measuring restarts there: if a
                            // column holds three characters, "ABCD" overflows, "ABC" is emitted
                            // and the next column starts at "D".
                            for (int j = ch.Length - 1; j >= 0; j--) {
                                string str = ch.Substring(moveSize, ch.Length - j - moveSize);
                                SizeF textSize = g.MeasureString(str, measureFont, range.Size, f);
                                if (Math.Floor(textSize.Width) > frameSize && ch.Length - j - 1 > moveSize) {
                                    builder.Append(ch.Substring(moveSize, ch.Length - j - 1 - moveSize) + '\n');
                                    moveSize = ch.Length - j - 1;
                                    j++;
                                }
                            }
                            builder.Append(ch.Substring(moveSize, ch.Length - moveSize) + '\n');
                        }
                    }
                    // Every piece was appended with a trailing newline, so the last one is dropped
                    // before splitting; the wrapped lines of all entries end up in one array.
                    builder.Remove(builder.Length - 1, 1);
                    text = builder.ToString().Split('\n');
                }
                VerticalText.DrawString(gfx, text, xFont, xBrush, rect, hAlignment, vAlignment);
            } else {
                switch (drawItem.Code) {
                case DrawCode.NUMBER:
                case DrawCode.BARCODE:
                    // 数字を印字する枠は、通常であれば左詰めだが枠を超える場合は..で表現する

                    // マイナス符号を付与する場合は、符号を連結させる
                    string value = text[0];
                    // Numeric and barcode items use only the first text entry; the minus sign is
                    // added before the parentheses, giving "(-5)".
                    if (drawItem.IsMinus) {
                        value = "-" + value;
                    }

                    // 丸括弧を付与する項目かどうか。但し、両端そろえは丸括弧は付与しない
                    if (drawItem.Jyoken.丸括弧 && hAlignment != TextHorizontalAlignment.Justify) {
                        value = "(" + value + ")";
                    }

                    HorizontalText.DrawNumberString(gfx, value, xFont, xBrush, rect, hAlignment, vAlignment, drawItem.IsOCRFont);
                    break;
                default:
                    bool isOverlapText = false;

                    // A single-line, left-aligned item bound to a field tag, with a non-zero
                    // width, is not wrapped; it is passed on with the overlap flag so
                    // HorizontalText decides how it fits.
                    if (!string.IsNullOrEmpty(drawItem.FieldName.タグ名) && rect.Width != 0 && hAlignment == TextHorizontalAlignment.Left && text.Length == 1 && text[0].IndexOf('\n') == -1) {
                        isOverlapText = true;
                    } else if (rect.Width > 0 && (hAlignment == TextHorizontalAlignment.Left || hAlignment == TextHorizontalAlignment.Center) && drawItem.Rotate == 0) {
                        SizeF textSize = g.MeasureString(" ", measureFont, range.Size);
                        // One space's measured height is one line; MeasureString wraps inside
                        // range.Size, so a prefix too wide for the frame measures taller and marks
                        // the break point, in the same character-by-character way as the vertical
                        // case.
                        double frameSize = Math.Ceiling(textSize.Height);

                        // With vertical justification, each entry keeps its own slot and holds its
                        // wrapped lines joined by newlines; otherwise all entries are flattened
                        // into one array of lines.
                        if (vAlignment == TextVerticalAlignment.Justify) {
                            for (int i = 0; i < text.Length; i++) {
                                StringBuilder builder = new StringBuilder();
                                string[] asd = text[i].Split('\n');
                                foreach (string ch in asd) {
                                    int moveSize = 0;
                                    for (int j = ch.Length - 1; j >= 0; j--) {
                                        string str = ch.Substring(moveSize, ch.Length - j - moveSize);
                                        textSize = g.MeasureString(str, measureFont, range.Size);
                                        if (Math.Floor(textSize.Height) > frameSize && ch.Length - j - 1 > moveSize) {
                                            builder.Append(ch.Substring(moveSize, ch.Length - j - 1 - moveSize) + '\n');
                                            moveSize = ch.Length - j - 1;
                                            j++;
                                        }
                                    }
                                    builder.Append(ch.Substring(moveSize, ch.Length - moveSize) + '\n');
                                }
                                builder.Remove(builder.Length - 1, 1);
                                text[i] = builder.ToString();
                            }
                        } else {
                            StringBuilder builder = new StringBuilder();
                            string[] asd;
                            for (int i = 0; i < text.Length; i++) {
                                asd = text[i].Split('\n');
                                foreach (string ch in asd) {
                                    int moveSize = 0;
                                    for (int j = ch.Length - 1; j >= 0; j--) {
                                        string str = ch.Substring(moveSize, ch.Length - j - moveSize);
                                        textSize = g.MeasureString(str, measureFont, range.Size);
                                        if (Math.Floor(textSize.Height) > frameSize && ch.Length - j - 1 > moveSize) {
                                            builder.Append(ch.Substring(moveSize, ch.Length - j - 1 - moveSize) + '\n');
                                            moveSize = ch.Length - j - 1;
                                            j++;
                                        }
                                    }
                                    builder.Append(ch.Substring(moveSize, ch.Length - moveSize) + '\n');
                                }
                            }
                            builder.Remove(builder.Length - 1, 1);
                            text = builder.ToString().Split('\n');
                        }
                    }

                    // 丸括弧を付与する項目かどうか
                    if (drawItem.Jyoken.丸括弧 && text.Length >= 1) {
                        if (vAlignment == TextVerticalAlignment.Justify) {
                            for (int i = 0; i < text.Length; i++) {
                                text[i] = "(" + text[i] + ")";
                            }
                        } else {
                            text[0] = "(" + text[0];
                            text[text.Length - 1] = text[text.Length - 1] + ")";
                        }

                    }

                    HorizontalText.DrawString(gfx, text, xFont, xBrush, rect, hAlignment, vAlignment, isOverlapText, drawItem.Rotate, drawItem.IsOCRFont);
                    break;
                }
            }
        }

        /// <summary>
        /// Filled shapes are drawn with a zero-width pen in the same colour, outlined shapes with a
        /// transparent brush. By where the arcs are drawn, radius.X shapes the top-left corner,
        /// radius.Height the top-right, radius.Width the bottom-right and radius.Y the bottom-left.
        /// If the two bottom radii sum to more than the height, both left corners become height /
        /// 2; if the two right radii do, both right corners do. Height 10 with radii 8 and 8 gives
        /// 5. The path runs clockwise, adding each quarter arc only for a non-zero radius and each
        /// straight edge only when the side is longer than the radii beside it.
        /// </summary>
        private void DrawRectangle(XGraphics gfx, XPen xPen, PointF location, SizeF size, RectangleF radius, bool isFill) {
            XPen pen;
            XBrush brush;
            if (isFill) {
                pen = new XPen(xPen.Color, 0);
                brush = new XSolidBrush(xPen.Color);
            } else {
                pen = xPen;
                brush = XBrushes.Transparent;
            }

            double x = ConvertToEm(location.X);
            double y = ConvertToEm(location.Y);
            double width = ConvertToEm(size.Width);
            double height = ConvertToEm(size.Height);

            double tl_radiusX = ConvertToEm(radius.X);
            double tl_radiusY = ConvertToEm(radius.Y);

            double tr_radiusX = ConvertToEm(radius.Width);
            double br_radiusX = ConvertToEm(radius.Height);

            if (height < tl_radiusY + tr_radiusX) {
                tl_radiusX = tl_radiusY = height / 2;
            }

            if (height < br_radiusX + tr_radiusX) {
                br_radiusX = tr_radiusX = height / 2;
            }

            XGraphicsPath drawPath = new XGraphicsPath();
            drawPath.StartFigure();

            if (tl_radiusX != 0) {
                drawPath.AddArc(x, y, tl_radiusX * 2, tl_radiusX * 2, 180, 90);
            }
            if (width > tl_radiusX + br_radiusX) {
                drawPath.AddLine(x + tl_radiusX, y, x + width - tl_radiusX - br_radiusX, y);
            }

            // top right corner
            if (br_radiusX != 0) {
                drawPath.AddArc(x + width - br_radiusX * 2, y, br_radiusX * 2, br_radiusX * 2, 270, 90);
            }
            if (height > br_radiusX + tr_radiusX) {
                drawPath.AddLine(x + width, y + br_radiusX, x + width, y + height - tr_radiusX);
            }

            // bottom right corner
            if (tr_radiusX != 0) {
                drawPath.AddArc(x + width - tr_radiusX * 2, y + height - tr_radiusX * 2, tr_radiusX * 2, tr_radiusX * 2, 0, 90);
            }
            if (width > tr_radiusX + tl_radiusY) {
                drawPath.AddLine(x + width - tl_radiusY - tr_radiusX, y + height, x + tl_radiusY, y + height);
            }

            // bottom left corner
            if (tl_radiusY != 0) {
                drawPath.AddArc(x, y + height - tl_radiusY * 2, tl_radiusY * 2, tl_radiusY * 2, 90, 90);
            }
            if (height > tl_radiusY + tl_radiusX) {
                drawPath.AddLine(x, y + height - tl_radiusY, x, y + tl_radiusX);
            }

            drawPath.CloseFigure();

            gfx.DrawPath(pen, brush, drawPath);
        }

        /// <summary>
        /// The size is treated as an offset from the start point, so negative values draw lines up
        /// or to the left and both non-zero draws a diagonal.
        /// </summary>
        private void DrawLine(XGraphics gfx, XPen xPen, PointF location, SizeF size) {
            double x = ConvertToEm(location.X);
            double y = ConvertToEm(location.Y);
            double width = ConvertToEm(size.Width);
            double height = ConvertToEm(size.Height);
            gfx.DrawLine(xPen, x, y, x + width, y + height);
        }

        /// <summary>
        /// The location and size give the bounding box of the ellipse; a fill uses a zero-width pen
        /// in the pen colour, as for rectangles.
        /// </summary>
        private void DrawEllipse(XGraphics gfx, XPen xPen, PointF location, SizeF size, bool isFill) {
            XPen pen;
            XBrush brush;
            if (isFill) {
                pen = new XPen(xPen.Color, 0);
                brush = new XSolidBrush(xPen.Color);
            } else {
                pen = xPen;
                brush = XBrushes.Transparent;
            }

            double x = ConvertToEm(location.X);
            double y = ConvertToEm(location.Y);
            double width = ConvertToEm(size.Width);
            double height = ConvertToEm(size.Height);
            gfx.DrawEllipse(pen, brush, x, y, width, height);
        }

        /// <summary>
        /// angle.X is the start angle and angle.Y the sweep, both in degrees as XGraphics.DrawArc
        /// expects, across the ellipse bounded by location and size.
        /// </summary>
        private void DrawArc(XGraphics gfx, XPen xPen, PointF location, SizeF size, PointF angle) {
            double x = ConvertToEm(location.X);
            double y = ConvertToEm(location.Y);
            double width = ConvertToEm(size.Width);
            double height = ConvertToEm(size.Height);
            gfx.DrawArc(xPen, x, y, width, height, angle.X, angle.Y);
        }

        /// <summary>
        /// Every point in the array becomes a vertex, so any number of points is drawn as one
        /// closed polygon; the winding fill mode also fills areas where the outline crosses itself.
        /// </summary>
        private void DrawTriangle(XGraphics gfx, XPen xPen, PointF[] vertex, bool isFill) {
            XPen pen;
            XBrush brush;
            if (isFill) {
                pen = new XPen(xPen.Color, 0);
                brush = new XSolidBrush(xPen.Color);
            } else {
                pen = xPen;
                brush = XBrushes.Transparent;
            }

            var xPoints = new XPoint[vertex.Length];
            for (int i = 0; i < xPoints.Length; i++) {
                xPoints[i] = new XPoint(ConvertToEm(vertex[i].X), ConvertToEm(vertex[i].Y));
            }
            gfx.DrawPolygon(pen, brush, xPoints, XFillMode.Winding);
        }

        /// <summary>
        /// ミリ単位をEMに変換する
        /// </summary>
        private static double ConvertToEm(double millimeter) {
            // Millimetres are divided by a fixed factor to get XGraphics coordinates; 10 mm
            // becomes about 28.45.
            return millimeter / 0.3514598035146;
        }
    }
}
