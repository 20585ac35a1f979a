/*
 * Renders one page of a form layout onto a GDI+ Graphics in millimetres. DrawPage scales the
 * graphics to millimetres, then walks DrawItems like a small program: JSRT/JERT pairs mark repeat
 * blocks that jump back and shift on each pass. Every other record is shifted, filled with data
 * and filtered by PrepareItem, then drawn by DrawItem. Text goes through FitText, which shrinks
 * size and stretch, and then DrawText, which hands off to DrawLine, DrawLines or DrawBlock. All of
 * these measure with CharWidth and Wrap. Transforms are pushed with Save and undone with Restore
 * so they do not leak between items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// GDI+ での1ページの描画。座標はミリ。
  /// Mono（libgdiplus）は PageUnit=Millimeter のとき文字の位置と MeasureString を換算しないため、
  /// ページ単位は Pixel のまま ScaleTransform(dpi/25.4) でミリにし、書体は World 単位（サイズ=ミリ）で作る。
  /// </summary>
  public partial class DrawClass
  {
    /// <summary>
    /// 現在のページ（CurPageNo）を g に描く。targetFlag_ は印刷中の部数（1=提出用、4=控用）。
    /// g の原点は用紙の左上、単位は呼ぶ側の PageUnit のまま（この中でミリに直す）。
    /// </summary>
    internal void DrawPage(Graphics g_, int targetFlag_)
    {
      // Colour is kept only for a colour form printing the submission copy. Every other copy
      // reaches DrawItem as monochrome.
      bool isColor = IsColorForm && targetFlag_ == (int)Targets.提出用;
      // Restoring in finally undoes the millimetre scale and the render hints even if an item
      // throws, so the caller gets its Graphics back as given.
      GraphicsState state = g_.Save();
      try
      {
        // Example: with PageUnit Display the factor is 100/25.4 ≈ 3.94, so a 10 mm coordinate
        // becomes about 39.4 display units.
        float scaleX = MillimeterScale(g_, true);
        float scaleY = MillimeterScale(g_, false);
        g_.ScaleTransform(scaleX, scaleY);
        g_.SmoothingMode = SmoothingMode.AntiAlias;
        g_.TextRenderingHint = TextRenderingHint.AntiAlias;

        // The counter is 1-based. Zero means no row, and items read record counter-1, or 0 when
        // the counter is 0.
        int dataRowCounter = this.onDataRowNo != null ? this.onDataRowNo() : 0;
        int returnIndex = -1;
        int roopCounter = 0;
        int rotate = 0;
        SizeF moveValue = SizeF.Empty;
        bool isRowOutPut = false;

        // i is advanced inside each case rather than by the loop header, because JERT sets it back
        // to the JSRT index to replay the block.
        for (int i = 0; i < this.DrawItems.Count;)
        {
          OutRecClass item = new OutRecClass(this.DrawItems[i]);
          switch (item.Code)
          {
            case DrawCode.JSRT:
              // 繰り返しの始まり: 1回目は戻り先と回数を覚え、2回目からはずれを足す
              this.TableName = item.FieldName.タグ名;
              // A counter of 0 means this is the first pass of a block. Later passes arrive here
              // from JERT with the counter still positive.
              if (roopCounter == 0)
              {
                returnIndex = i;
                roopCounter = item.Repeat;
                rotate = 0;
                moveValue = SizeF.Empty;
                int start;
                // A non-numeric 要素１ leaves start at 0.
                int.TryParse(item.FieldName.要素１, out start);
                isRowOutPut = !string.IsNullOrEmpty(item.FieldName.タグ名);
                // Example: with Repeat 10, start 1, page 3 and a counter of 0, the counter becomes
                // 21. The first pass then reads record 20, and each later pass reads the next
                // record.
                if (isRowOutPut)
                {
                  // データ行に結び付くブロックは、前のページまでの行を飛ばす
                  dataRowCounter += start + (this.CurPageNo - 1) * item.Repeat;
                }
              }
              else
              {
                // Offsets accumulate, so on the nth pass every item in the block is moved by n-1
                // times the JSRT size and rotated by n-1 times its rotate value.
                rotate += item.Rotate;
                moveValue += item.Size;
                if (isRowOutPut)
                {
                  dataRowCounter++;
                }
              }
              i++;
              break;
            case DrawCode.JERT:
              // Because of the pre-decrement, a block with Repeat 3 jumps back twice and its body
              // is drawn three times. Repeat 1 falls through after a single pass.
              if (--roopCounter > 0)
              {
                i = returnIndex;
              }
              else
              {
                if (isRowOutPut)
                {
                  // After a data-bound block ends, items that follow fall back to record 0.
                  dataRowCounter = 0;
                }
                i++;
              }
              break;
            default:
              if (roopCounter > 0)
              {
                // On the first pass moveValue is empty and rotate is 0, so the item stays where
                // the layout puts it.
                ShiftInBlock(item, moveValue, rotate);
              }
              int recno = dataRowCounter > 0 ? dataRowCounter - 1 : 0;
              // PrepareItem fills in data and may turn IsPrint off. Only items it accepts are
              // drawn.
              if (PrepareItem(ref item, targetFlag_, recno))
              {
                DrawItem(g_, item, isColor);
              }
              i++;
              break;
          }
        }
      }
      finally
      {
        g_.Restore(state);
      }
    }

    /// <summary>ミリ → 今の PageUnit の単位の倍率</summary>
    private static float MillimeterScale(Graphics g_, bool x_)
    {
      // For other units the factor comes from the device DPI. For example, at 600 dpi one
      // millimetre is 600/25.4 ≈ 23.6 pixels.
      float dpi = x_ ? g_.DpiX : g_.DpiY;
      switch (g_.PageUnit)
      {
        case GraphicsUnit.Millimeter: return 1f;
        case GraphicsUnit.Inch: return 1f / 25.4f;
        case GraphicsUnit.Point: return 72f / 25.4f;
        case GraphicsUnit.Document: return 300f / 25.4f;
        case GraphicsUnit.Display: return 100f / 25.4f;
        default: return dpi / 25.4f;
      }
    }

    /// <summary>繰り返しブロックの2回目以降のずれ</summary>
    private static void ShiftInBlock(OutRecClass item_, SizeF moveValue_, int rotate_)
    {
      // Polygons carry their own points, so the offset is added to each point in the Pos array and
      // Range is left alone.
      if (item_.Code == DrawCode.POLYGON)
      {
        PointF[] pos = item_.Pos;
        for (int j = 0; j < pos.Length; j++)
        {
          pos[j].X += moveValue_.Width;
          pos[j].Y += moveValue_.Height;
        }
        return;
      }
      // For computed items, a positive number in 要素３ is advanced by the accumulated rotate: 5 with
      // rotate 2 becomes 7 on that pass. A value of 0 or a non-numeric value is left unchanged.
      if (item_.FieldName._データ種類 == DataKind.計算)
      {
        int addValue;
        int.TryParse(item_.FieldName.要素３, out addValue);
        if (addValue > 0)
        {
          item_.FieldName.要素３ = (addValue + rotate_).ToString();
        }
      }
      item_.Range = new RectangleF(item_.Range.X + moveValue_.Width, item_.Range.Y + moveValue_.Height, item_.Range.Width, item_.Range.Height);
    }

    /// <summary>
    /// 項目にデータを入れて、条件・ページ・部数で印字するかを決める。印字するとき true。
    /// </summary>
    private bool PrepareItem(ref OutRecClass item_, int targetFlag_, int recno_)
    {
      // Target is a bit mask of copies. An item whose mask shares no bit with the copy being
      // printed (1 or 4) is skipped before any data work.
      if ((item_.Target.Target & targetFlag_) == 0)
      {
        return false;
      }
      if (!item_.IsPrint)
      {
        return false;
      }
      // Data is fetched only for items bound to a field that are not marked as having no entity.
      if (!string.IsNullOrEmpty(item_.FieldName.ToString()) && !item_.Jyoken.実体なし)
      {
        OnDataManager(ref item_, recno_);
      }
      if (item_.Jyoken.条件あり && item_.IsPrint && this.onJudgeJyoken != null)
      {
        this.onJudgeJyoken(ref item_, this.DataManager, recno_);
      }
      // The page, tax-office and test-print checks come after the condition callback, so they
      // override what it set. onProcessData and OnEditData still run after them.
      if (item_.Jyoken.最初頁のみ && this.CurPageNo != 1)
      {
        item_.IsPrint = false;
      }
      if (item_.Jyoken.最終頁のみ && this.CurPageNo != this.MaxPageNo)
      {
        item_.IsPrint = false;
      }
      if (item_.Jyoken.税務署印字項目 && this.IsZeimu)
      {
        item_.IsPrint = false;
      }
      if (item_.Jyoken.個別判定要素.IndexOf("テスト印刷", StringComparison.Ordinal) != -1)
      {
        item_.IsPrint = false;
      }
      if (this.onProcessData != null)
      {
        this.onProcessData(ref item_);
      }
      OnEditData(ref item_);
      // The number-log callback runs only while IsMyNumberWrite is false. Once it returns true,
      // later MYNUMBER items skip it.
      if (item_.Code == DrawCode.MYNUMBER && !this.IsMyNumberWrite && this.onGetMynumber != null
          && this.DataManager != null && this.DataManager.CipherD != null && this.DataManager.CipherD.T.Tables["NUMBER1"] != null)
      {
        this.IsMyNumberWrite = onMyNumberPrintLogFlgSet(ref item_, recno_);
      }
      return item_.IsPrint;
    }

    #region 描画

    /// <summary>
    /// Draws one prepared item repeat times, moving by the GetMoveValue step each time. Lines get
    /// one more or one fewer copy depending on IsEdge.
    /// </summary>
    private void DrawItem(Graphics g_, OutRecClass item_, bool isColor_)
    {
      int repeat = item_.Repeat;
      SizeF move = GetMoveValue(item_.Code, item_.IsMoveV, item_.Range, item_.Size, repeat);
      RectangleF range = item_.Range;
      // Example: a LINE with Repeat 4 over a 30 mm range with zero-size lines gets a step of 30/4
      // = 7.5 mm. With edges it draws 5 lines at 0, 7.5, 15, 22.5 and 30. Without edges it draws 3
      // lines at 7.5, 15 and 22.5.
      if (item_.Code == DrawCode.LINE && repeat > 1)
      {
        // 両端ありは repeat+1 本、なしは内側の repeat-1 本
        if (item_.IsEdge)
        {
          repeat++;
        }
        else
        {
          repeat--;
          range.X += move.Width;
          range.Y += move.Height;
        }
      }
      // Fitting runs before drawing and may replace the item's font, stretch and text with wrapped
      // lines.
      if (item_.IsFit)
      {
        FitText(g_, item_);
      }
      if (this.onInjiColor != null)
      {
        this.onInjiColor(ref item_);
      }
      Color color = item_.Color;
      // 白黒では、白と灰色以外の色は黒にする
      if (!isColor_ && color.ToArgb() != Color.White.ToArgb() && !(color.R == color.G && color.G == color.B))
      {
        // Alpha is kept. For example, pure red (255,0,0) becomes black, while grey (128,128,128)
        // prints unchanged.
        color = Color.FromArgb(color.A, 0, 0, 0);
      }
      // A repeat of 0 or less still draws the item once.
      if (repeat < 1)
      {
        repeat = 1;
      }
      using (Pen pen = new Pen(color, item_.Pen.太さ))
      using (Brush brush = new SolidBrush(color))
      {
        // The line-type value is cast directly to DashStyle, so it has to hold a DashStyle number.
        pen.DashStyle = (DashStyle)item_.Pen.線種;
        for (int i = 0; i < repeat; i++)
        {
          switch (item_.Code)
          {
            case DrawCode.LINE:
              g_.DrawLine(pen, range.X, range.Y, range.X + item_.Size.Width, range.Y + item_.Size.Height);
              break;
            case DrawCode.ZUKEI:
              // For ZUKEI, Angle is read as four corner radii. For ARC, its X and Y are the start
              // and sweep angles.
              using (GraphicsPath path = RoundRect(range.Location, item_.Size, item_.Angle))
              {
                if (item_.IsBrush) g_.FillPath(brush, path); else g_.DrawPath(pen, path);
              }
              break;
            case DrawCode.ELLIPSE:
              if (item_.IsBrush) g_.FillEllipse(brush, range.X, range.Y, item_.Size.Width, item_.Size.Height);
              else g_.DrawEllipse(pen, range.X, range.Y, item_.Size.Width, item_.Size.Height);
              break;
            case DrawCode.ARC:
              g_.DrawArc(pen, range.X, range.Y, item_.Size.Width, item_.Size.Height, item_.Angle.X, item_.Angle.Y);
              break;
            case DrawCode.POLYGON:
              // A polygon with a single point is not drawn.
              if (item_.Pos.Length > 1)
              {
                if (item_.IsBrush) g_.FillPolygon(brush, item_.Pos, FillMode.Winding); else g_.DrawPolygon(pen, item_.Pos);
              }
              break;
            default:
              if (item_.IsTextCode)
              {
                DrawText(g_, brush, range, item_);
              }
              break;
          }
          // Every kind of item moves by the same step, so a repeated item becomes a row or column
          // of copies.
          range.X += move.Width;
          range.Y += move.Height;
        }
      }
    }

    /// <summary>
    /// Copies are spread from the start of the range to its end minus one item's size. For example,
    /// text with Repeat 3 in a 30 mm range with a 6 mm item steps (30-6)/2 = 12 mm. Lines divide by
    /// repeat instead, because they count gaps between repeat+1 positions.
    /// </summary>
    private static SizeF GetMoveValue(DrawCode code_, bool isVertical_, RectangleF range_, SizeF size_, int repeat_)
    {
      if (repeat_ <= 1)
      {
        return SizeF.Empty;
      }
      if (code_ == DrawCode.LINE)
      {
        repeat_++;
      }
      return isVertical_
        ? new SizeF(0, (range_.Height - size_.Height) / (repeat_ - 1))
        : new SizeF((range_.Width - size_.Width) / (repeat_ - 1), 0);
    }

    /// <summary>角丸四角形（半径 X=左上 Height=右上 Width=右下 Y=左下、0 は角）</summary>
    private static GraphicsPath RoundRect(PointF location_, SizeF size_, RectangleF radius_)
    {
      // Each radius is capped at half the shorter side so arcs on neighbouring corners cannot
      // overlap. For example, with w 20 and h 10, a requested radius of 8 becomes 5.
      float x = location_.X, y = location_.Y, w = size_.Width, h = size_.Height;
      float max = Math.Min(w, h) / 2;
      float tl = Math.Min(radius_.X, max), tr = Math.Min(radius_.Height, max), br = Math.Min(radius_.Width, max), bl = Math.Min(radius_.Y, max);
      GraphicsPath path = new GraphicsPath();
      // A corner with radius 0 gets no arc, and the straight edges meet at the corner point. The
      // outline runs clockwise, starting with the top-left arc at 180°.
      if (tl > 0) path.AddArc(x, y, tl * 2, tl * 2, 180, 90);
      path.AddLine(x + tl, y, x + w - tr, y);
      if (tr > 0) path.AddArc(x + w - tr * 2, y, tr * 2, tr * 2, 270, 90);
      path.AddLine(x + w, y + tr, x + w, y + h - br);
      if (br > 0) path.AddArc(x + w - br * 2, y + h - br * 2, br * 2, br * 2, 0, 90);
      path.AddLine(x + w - br, y + h, x + bl, y + h);
      if (bl > 0) path.AddArc(x, y + h - bl * 2, bl * 2, bl * 2, 90, 90);
      path.CloseFigure();
      return path;
    }

    /// <summary>文字の描画（横倍率・回転・寄せ・均等割付・縦書き・丸括弧・マイナス）</summary>
    private static void DrawText(Graphics g_, Brush brush_, RectangleF range_, OutRecClass item_)
    {
      string[] lines = item_.Text ?? new string[0];
      // Numbers and barcodes use only the first text line, and an empty value draws nothing. The
      // minus sign goes inside any parentheses, so 123 becomes (-123). Parentheses are skipped
      // when the text is horizontally justified.
      if (item_.Code == DrawCode.NUMBER || item_.Code == DrawCode.BARCODE)
      {
        string value = lines.Length > 0 ? lines[0] ?? "" : "";
        if (value.Length == 0)
        {
          return;
        }
        if (item_.IsMinus) value = "-" + value;
        if (item_.Jyoken.丸括弧 && !item_.IsJustify[0]) value = "(" + value + ")";
        lines = new string[] { value };
      }
      else if (item_.Jyoken.丸括弧 && lines.Length > 0)
      {
        // Cloning keeps the item's own Text array unchanged while parentheses are added to the
        // first and last lines.
        lines = (string[])lines.Clone();
        lines[0] = "(" + lines[0];
        lines[lines.Length - 1] = lines[lines.Length - 1] + ")";
      }
      string text = string.Join("\n", lines);
      if (text.Length == 0)
      {
        return;
      }

      Font mm = item_.Font;
      float stretch = item_.Stretch > 0 ? item_.Stretch : 1f;
      // fine enlarges the font so its size is at least FineSize units, and the 1/fine scale below
      // draws it back at the real size. For example, a 2.5 mm font is built at 40 units with fine
      // 16. Fonts of 40 or more get fine 1.
      float fine = Math.Max(1f, FineSize / mm.Size);
      using (Font font = new Font(mm.FontFamily, mm.Size * fine, mm.Style, GraphicsUnit.World))
      using (StringFormat format = new StringFormat(item_.Position))
      {
        format.FormatFlags |= StringFormatFlags.NoClip;
        if (item_.IsVert)
        {
          format.FormatFlags |= StringFormatFlags.DirectionVertical;
        }
        GraphicsState state = g_.Save();
        try
        {
          // 範囲の左上を原点にして、回転と横倍率をかける
          g_.TranslateTransform(range_.X, range_.Y);
          if (item_.Rotate != 0)
          {
            g_.RotateTransform(item_.Rotate);
          }
          // Transforms act on points in reverse order of these calls. Glyphs are scaled down by
          // fine, stretched horizontally, rotated, then moved to the range corner.
          g_.ScaleTransform(stretch, 1f);
          g_.ScaleTransform(1f / fine, 1f / fine);
          // Width is divided by stretch, and both sides are multiplied by fine, so after the
          // transforms the rectangle covers the original range.
          RectangleF rect = new RectangleF(0, 0, range_.Width / stretch * fine, range_.Height * fine);

          // IsJustify[1] is vertical justification and IsJustify[0] is horizontal. For example,
          // three lines in a rect 12 units high each get a 4-unit band.
          if (item_.IsJustify[1] && rect.Height > 0 && lines.Length > 1)
          {
            // 縦の均等割付: 行を高さいっぱいに並べる
            float step = rect.Height / lines.Length;
            for (int i = 0; i < lines.Length; i++)
            {
              DrawLine(g_, lines[i], font, brush_, new RectangleF(rect.X, rect.Y + step * i, rect.Width, step), format, item_.IsJustify[0], stretch);
            }
          }
          else if (lines.Length == 1 && text.IndexOf('\n') < 0)
          {
            DrawLine(g_, text, font, brush_, rect, format, item_.IsJustify[0], stretch);
          }
          else if ((stretch != 1f || item_.IsFit || Array.Exists(text.Split('\n'), string.IsNullOrWhiteSpace)) && !item_.IsVert)
          {
            // 空の行・空白だけの行があると、印刷の DrawString は一行目だけを枠の上にずらして描き、後の行を落とすので、これも1行ずつ置く
            DrawLines(g_, text, font, brush_, rect, format, stretch, !item_.IsFit);
          }
          else
          {
            DrawBlock(g_, text, font, brush_, rect, format);
          }
        }
        finally
        {
          g_.Restore(state);
        }
      }
    }

    /// <summary>
    /// 1行。横の均等割付は文字を幅いっぱいに配る。
    /// 横倍率のある行も1文字ずつ置く（libgdiplus は字形にだけ倍率をかけ、文字送りは倍率 1 のまま）。
    /// </summary>
    private static void DrawLine(Graphics g_, string text_, Font font_, Brush brush_, RectangleF rect_, StringFormat format_, bool justify_, float stretch_)
    {
      // Horizontal justification needs a positive width and at least two characters, because the
      // spare width is divided by length minus one.
      justify_ = justify_ && rect_.Width > 0 && text_.Length > 1;
      if (justify_ || (stretch_ != 1f && (format_.FormatFlags & StringFormatFlags.DirectionVertical) == 0))
      {
        using (StringFormat one = new StringFormat(format_))
        {
          one.Alignment = StringAlignment.Near;
          one.FormatFlags |= StringFormatFlags.NoWrap;
          float[] widths = new float[text_.Length];
          float total = 0;
          for (int i = 0; i < text_.Length; i++)
          {
            widths[i] = CharWidth(g_, text_[i].ToString(), font_) * stretch_;
            total += widths[i];
          }
          // Example: three characters 2 units wide in a 12-unit rect give a total of 6 and a gap
          // of (12-6)/2 = 3. They start at 0, 5 and 10, and the last one ends exactly at 12.
          float gap = justify_ ? (rect_.Width - total) / (text_.Length - 1) : 0;
          float x = rect_.X;
          if (!justify_ && format_.Alignment == StringAlignment.Center) x += (rect_.Width - total) / 2;
          else if (!justify_ && format_.Alignment == StringAlignment.Far) x += rect_.Width - total;
          for (int i = 0; i < text_.Length; i++)
          {
            // The zero-width rect makes DrawBlock treat x as an anchor with Near alignment, so
            // each character lands exactly at x and never wraps.
            DrawBlock(g_, text_[i].ToString(), font_, brush_, new RectangleF(x, rect_.Y, 0, rect_.Height), one);
            x += widths[i] + gap;
          }
        }
        return;
      }
      // This sets NoWrap on the caller's StringFormat object itself, so later draws that use the
      // same object do not wrap either.
      format_.FormatFlags |= StringFormatFlags.NoWrap;
      DrawBlock(g_, text_, font_, brush_, rect_, format_);
    }

    /// <summary>
    /// 複数行を LineStep の行送りで積み、縦の寄せで置く。各行は DrawLine で横倍率のとおり1文字ずつ送り、
    /// wrap_ のとき、枠の幅に入らない行は（NoWrap でなければ）折り返す（fit の行は FitText が折り返し済み）。
    /// </summary>
    private static void DrawLines(Graphics g_, string text_, Font font_, Brush brush_, RectangleF rect_, StringFormat format_, float stretch_, bool wrap_)
    {
      List<string> lines = new List<string>();
      foreach (string line in text_.Split('\n'))
      {
        // A line is kept whole when wrapping is off, the width is not positive, the format forbids
        // wrapping, or the line is empty.
        if (!wrap_ || rect_.Width <= 0 || (format_.FormatFlags & StringFormatFlags.NoWrap) != 0 || line.Length == 0)
        {
          lines.Add(line);
          continue;
        }
        float[] widths = new float[line.Length];
        for (int i = 0; i < line.Length; i++)
        {
          widths[i] = CharWidth(g_, line[i].ToString(), font_);
        }
        lines.AddRange(Wrap(line, widths, rect_.Width));
      }
      // Example: a 3 mm font steps 3.3 mm per line, so three lines need 9.9 mm. With Far alignment
      // in a 12 mm box they start 2.1 mm down.
      float step = font_.Size * LineStep;
      float top = rect_.Y;
      if (format_.LineAlignment == StringAlignment.Center) top += (rect_.Height - step * lines.Count) / 2;
      else if (format_.LineAlignment == StringAlignment.Far) top += rect_.Height - step * lines.Count;
      using (StringFormat one = new StringFormat(format_))
      {
        // Each line is centred in its own band one step high, so the block keeps the top position
        // worked out above.
        one.LineAlignment = StringAlignment.Center;
        for (int i = 0; i < lines.Count; i++)
        {
          DrawLine(g_, lines[i], font_, brush_, new RectangleF(rect_.X, top + step * i, rect_.Width, step), one, false, stretch_);
        }
      }
    }

    /// <summary>行ごとの文字の送り widths_ で、各行を1行 width_ までに折り返した行</summary>
    private static List<string> Wrap(string[] texts_, float[][] widths_, float width_)
    {
      List<string> lines = new List<string>();
      for (int i = 0; i < texts_.Length; i++)
      {
        lines.AddRange(Wrap(texts_[i], widths_[i], width_));
      }
      return lines;
    }

    /// <summary>文字の送り widths_ で、1行 width_ までに折り返した行（折り返した所の空白ひとつは行頭に置かない）</summary>
    private static List<string> Wrap(string text_, float[] widths_, float width_)
    {
      List<string> lines = new List<string>();
      int start = 0;
      float used = 0;
      for (int i = 0; i < text_.Length; i++)
      {
        // A break happens only after at least one character, so a character wider than the width
        // still gets a line of its own. The 1.0001 factor absorbs rounding when the text fills the
        // width exactly.
        if (i > start && used + widths_[i] > width_ * 1.0001f)
        {
          lines.Add(text_.Substring(start, i - start));
          start = i;
          used = 0;
          // Example: with "abc de", width 3 and characters 1 wide, the break falls on the space
          // and the lines are "abc" and "de". A space that is the last character is kept and
          // starts the final line.
          if (char.IsWhiteSpace(text_[i]) && i + 1 < text_.Length)
          {
            start = i + 1;
            continue;
          }
        }
        used += widths_[i];
      }
      lines.Add(text_.Substring(start));
      return lines;
    }

    /// <summary>複数行の行送り（文字の大きさの倍数）</summary>
    private const float LineStep = 1.1f;

    /// <summary>fit の項目を枠に収めるときの横倍率の下限</summary>
    private const float MinFitStretch = 0.8f;

    /// <summary>fit の項目を枠に収めるときの文字の大きさの下限（ミリ）</summary>
    private const float MinFitFont = 1f;

    /// <summary>
    /// fit の項目: 値の行（改行か印刷クラスで分けた行。ふつうは1行）がその書体・横倍率（レイアウトか印刷クラスの値）で枠の幅に収まらないか、
    /// 枠の高さに LineStep で入らないとき、各行を枠の高さに入る行数まで折り返し、それでも入らなければ横倍率を MinFitStretch まで、
    /// 次に文字を 0.1 ミリずつ小さくして、いちばん大きな文字で収める。
    /// MinFitFont・MinFitStretch でも収まらない値は、MinFitFont で高さに入る行数のまま横倍率を下げる。
    /// </summary>
    private static void FitText(Graphics g_, OutRecClass item_)
    {
      // Fitting is skipped for numbers, barcodes, and vertical, rotated or horizontally justified
      // text. It is also skipped for empty text and for a box with no width.
      if (!item_.IsTextCode || item_.Code == DrawCode.NUMBER || item_.Code == DrawCode.BARCODE || item_.IsVert || item_.Rotate != 0
          || item_.IsJustify[0] || item_.Range.Width <= 0 || item_.Text == null
          || string.Concat(item_.Text).Length == 0)
      {
        return;
      }
      bool paren = item_.Jyoken.丸括弧;
      string value = string.Join("\n", item_.Text);
      // Parentheses are measured as part of the text so the fitted lines leave room for them.
      string[] text = (paren ? "(" + value + ")" : value).Split('\n');
      Font font = item_.Font;
      float maxStretch = item_.Stretch > 0 ? item_.Stretch : 1f;
      float width = item_.Range.Width;
      float[][] em = new float[text.Length][];
      float widest = 0;
      // Each character is measured once at 100 units and divided by 100, giving its width per unit
      // of font size. A character measured at 60 becomes 0.6, so at 3 mm it takes 1.8 mm.
      using (Font measure = new Font(font.FontFamily, 100f, font.Style, GraphicsUnit.World))
      {
        for (int l = 0; l < text.Length; l++)
        {
          em[l] = new float[text[l].Length];
          float total = 0;
          for (int i = 0; i < text[l].Length; i++)
          {
            em[l][i] = CharWidth(g_, text[l][i].ToString(), measure) / 100f;
            total += em[l][i];
          }
          widest = Math.Max(widest, total);
        }
      }
      // Text that already fits both the width and the line count keeps its layout font, stretch
      // and lines.
      if (widest * font.Size * maxStretch <= width && text.Length <= LinesHeld(item_.Range.Height, font.Size))
      {
        return;
      }
      // Sizes step in tenths of a millimetre and stretch in whole percent. For example, a 3.04 mm
      // font gives maxTenth 31, which Math.Min caps back to 3.04, and stretch 1 runs from 100 down
      // to 80.
      int maxTenth = (int)Math.Ceiling(font.Size * 10 - 0.001f);
      int minTenth = (int)Math.Round(Math.Min(MinFitFont, font.Size) * 10);
      int maxPercent = (int)Math.Floor(maxStretch * 100 + 0.001f);
      int minPercent = (int)Math.Round(Math.Min(MinFitStretch, maxStretch) * 100);
      for (int tenth = maxTenth; tenth >= minTenth; tenth--)
      {
        float size = Math.Min(tenth / 10f, font.Size);
        int maxLines = LinesHeld(item_.Range.Height, size);
        for (int percent = maxPercent; percent >= minPercent; percent--)
        {
          // The box width is converted to font-size units for this size and stretch so it can be
          // compared with the em widths. The largest size is tried first, and for each size the
          // largest stretch.
          List<string> lines = Wrap(text, em, width / (size * percent / 100f));
          if (lines.Count <= maxLines)
          {
            SetFitted(item_, size, percent, lines, paren);
            return;
          }
        }
      }
      // If nothing fits down to the minimum size and stretch, the minimum size is kept and stretch
      // keeps dropping. At 2 percent the result is taken even if lines still overflow.
      float least = minTenth / 10f;
      int most = LinesHeld(item_.Range.Height, least);
      for (int percent = minPercent; percent > 1; percent--)
      {
        List<string> lines = Wrap(text, em, width / (least * percent / 100f));
        if (lines.Count <= most || percent == 2)
        {
          SetFitted(item_, least, percent, lines, paren);
          return;
        }
      }
    }

    /// <summary>高さ height_ に文字の大きさ size_ の行が LineStep で入る行数（1行は入るものとする）</summary>
    private static int LinesHeld(float height_, float size_)
    {
      // The 0.001 absorbs float error. For example, height 6.6 with size 3 gives 6.6/3.3 = 2
      // lines, and a box lower than one line still counts as 1.
      return Math.Max(1, (int)Math.Floor(height_ / (size_ * LineStep) + 0.001f));
    }

    /// <summary>FitText が決めた大きさ・横倍率・行を項目に入れる（丸括弧は DrawText が付け直す）</summary>
    private static void SetFitted(OutRecClass item_, float size_, int percent_, List<string> lines_, bool paren_)
    {
      if (paren_)
      {
        // Strips the first character of the first line and the last character of the last line,
        // which are the parentheses added before wrapping.
        lines_[0] = lines_[0].Substring(1);
        string last = lines_[lines_.Count - 1];
        lines_[lines_.Count - 1] = last.Substring(0, last.Length - 1);
      }
      // The new font keeps the family, style and unit of the layout font; only the size changes.
      item_.Font = new Font(item_.Font.FontFamily, size_, item_.Font.Style, item_.Font.Unit);
      item_.Stretch = percent_ / 100f;
      item_.Text = lines_.ToArray();
    }

    /// <summary>範囲に描く。幅も高さもない範囲は点を基準に寄せる。</summary>
    private static void DrawBlock(Graphics g_, string text_, Font font_, Brush brush_, RectangleF rect_, StringFormat format_)
    {
      // With a real rectangle, DrawString does the alignment and wrapping according to the format.
      if (rect_.Width > 0 && rect_.Height > 0)
      {
        g_.DrawString(text_, font_, brush_, rect_, format_);
        return;
      }
      // 幅か高さが 0: その向きは寄せの基準点として扱う
      SizeF size = g_.MeasureString(text_, font_, new PointF(0, 0), format_);
      float x = rect_.X, y = rect_.Y;
      if (rect_.Width > 0)
      {
        if (format_.Alignment == StringAlignment.Center) x += (rect_.Width - size.Width) / 2;
        else if (format_.Alignment == StringAlignment.Far) x += rect_.Width - size.Width;
      }
      else
      {
        // With zero width, x is an anchor: centred text straddles it and far-aligned text ends at
        // it.
        if (format_.Alignment == StringAlignment.Center) x -= size.Width / 2;
        else if (format_.Alignment == StringAlignment.Far) x -= size.Width;
      }
      // A zero height leaves y at the top edge whatever LineAlignment says.
      if (rect_.Height > 0)
      {
        if (format_.LineAlignment == StringAlignment.Center) y += (rect_.Height - size.Height) / 2;
        else if (format_.LineAlignment == StringAlignment.Far) y += rect_.Height - size.Height;
      }
      // The offsets are already applied, so the text is drawn at the point with Near alignment to
      // avoid aligning twice.
      using (StringFormat near = new StringFormat(format_))
      {
        near.Alignment = StringAlignment.Near;
        near.LineAlignment = StringAlignment.Near;
        g_.DrawString(text_, font_, brush_, new PointF(x, y), near);
      }
    }

    /// <summary>
    /// 文字は大きさがこの単位数になる細かさで描く（Mono の印刷は文字送りを描く単位で丸める）。
    /// 大きくすると cups-pdf の PDF から数字が読み取れなくなる（100 で読めない）。
    /// </summary>
    private const float FineSize = 40f;

    /// <summary>文字の送りを測る細かさ（描く単位のさらに 1/Fine）</summary>
    private const float Fine = 10f;

    /// <summary>1文字の送り。描く単位のさらに 1/Fine で測る（測った幅も単位で丸められる）。</summary>
    private static float CharWidth(Graphics g_, string ch_, Font font_)
    {
      // The font is built Fine times larger and the graphics scaled by 1/Fine, so rounding to
      // whole units applies to a width Fine times bigger; dividing by Fine brings it back.
      // GenericTypographic leaves out padding, and MeasureTrailingSpaces makes a lone space
      // measure its advance.
      using (Font fine = new Font(font_.FontFamily, font_.Size * Fine, font_.Style, GraphicsUnit.World))
      using (StringFormat f = new StringFormat(StringFormat.GenericTypographic))
      {
        f.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
        GraphicsState state = g_.Save();
        g_.ScaleTransform(1f / Fine, 1f / Fine);
        float width = g_.MeasureString(ch_, fine, new PointF(0, 0), f).Width / Fine;
        g_.Restore(state);
        return width;
      }
    }

    #endregion
  }
}
