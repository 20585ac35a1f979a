/*
 * Prints or previews a list of DrawClass parts as one document of sequentially numbered pages.
 * BuildPages expands each class into one PageRef per chosen copy type and page, and SelectedPages
 * cuts that list to the printer settings' range. OnBeginPrint fixes the page list for the run,
 * OnQueryPageSettings applies each page's paper, and OnPrintPage sets up the graphics and calls
 * DrawClass.DrawPage, advancing pageIndex. On Mono, printer output is split by Print into separate
 * jobs wherever paper size or orientation changes, passing each job's pages through jobPages. A
 * cancel dialog shown during printer output sets IsAbort, which stops both page output and further
 * jobs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// 帳票の印刷ドキュメント。DrawClassList の印字クラスを順に、選ばれた部数（TargetFlags と
  /// レイアウトの Target の両方にある 提出用→控用）ごとに 1～MaxPageNo ページ印刷する。
  /// PrinterSettings.PrintRange（AllPages / SomePages / CurrentPage）と FromPage・ToPage を通しのページ番号で守る。
  /// </summary>
  public class HandDocument : PrintDocument
  {
    /// <summary>通しの1ページ</summary>
    private struct PageRef
    {
      public DrawClass Draw;
      public int Target;
      public int PageNo;
    }

    /// <summary>
    /// Page list for the current run, set in OnBeginPrint and consumed in order by OnPrintPage
    /// through pageIndex.
    /// </summary>
    private List<PageRef> pages = new List<PageRef>();
    private int pageIndex;
    private bool isPreview;

    public HandDocument()
    {
      DrawClassList = new ArrayList();
      // Defaults to printer output; HandPreviewDialog switches the document to Preview when it is
      // attached.
      PrintMode = PrintMode.プリンタ;
    }

    /// <summary>印字クラス（DrawClass）の並び</summary>
    public ArrayList DrawClassList { get; private set; }

    public PrintMode PrintMode { get; set; }

    /// <summary>プリンタの印字可能範囲（1/100インチ）。空ならページ設定の PrintableArea。</summary>
    public RectangleF PrintableRect { get; set; }

    /// <summary>用紙の範囲（1/100インチ）</summary>
    public RectangleF PaperRect { get; set; }

    /// <summary>
    /// プリンタの設定。Mono の PrintDocument は PrinterSettings を替えても DefaultPageSettings.PrinterSettings を
    /// 元のままにするので、印刷範囲（DefaultPageSettings.PrinterSettings.PrintRange）がどちらに入っても同じ設定になるよう揃える。
    /// </summary>
    public new PrinterSettings PrinterSettings
    {
      get { return base.PrinterSettings; }
      set
      {
        base.PrinterSettings = value;
        // Assigns the same object to both places, so a print range written through either path is
        // seen by SelectedPages.
        DefaultPageSettings.PrinterSettings = base.PrinterSettings;
      }
    }

    /// <summary>印刷を中止したか</summary>
    public bool IsAbort { get; set; }

    /// <summary>印刷中の表示（プリンタへの印刷の間だけある）</summary>
    public Form PrintingDlg { get; set; }

    /// <summary>全ページ数（印字クラス×部数×ページ）。部数を選ぶ前（印刷の画面を開いたとき）はプレビューと同じページ数</summary>
    public int MaxPageNo
    {
      // Counted with unchosen copies treated as in preview, and rebuilt on every read, which
      // parses every class's layout again.
      get { return BuildPages(true).Count; }
    }

    private List<PageRef> BuildPages(bool unchosen_ = false)
    {
      List<PageRef> list = new List<PageRef>();
      foreach (DrawClass dc in DrawClassList)
      {
        int layoutTarget = dc.Target.Target;
        int flags = dc.TargetFlags;
        // Example: a layout Target of 5 (提出用 plus 控用) with no flags chosen shows only 提出用; a
        // layout holding only 控用 shows that. Outside preview and outside this count, a class with
        // flags 0 contributes no pages.
        if (flags == 0 && (PrintMode == PrintMode.Preview || unchosen_))
        {
          // 部数を選ぶ前のプレビューは提出用（レイアウトに提出用がなければ控用）を見せる
          flags = (layoutTarget & (int)Targets.提出用) != 0 ? (int)Targets.提出用 : layoutTarget;
        }
        // A copy type is used only when it is both chosen and present in the layout, and the pages
        // are grouped by copy type in the enum's value order.
        foreach (Targets t in Enum.GetValues(typeof(Targets)))
        {
          if ((flags & (int)t) == 0 || (layoutTarget & (int)t) == 0)
          {
            continue;
          }
          // Every selected copy yields at least one page even when MaxPageNo is 0. For example,
          // flags 5, layout 5 and MaxPageNo 2 give four pages: 提出用 p1, p2, then 控用 p1, p2.
          for (int p = 1; p <= Math.Max(1, dc.MaxPageNo); p++)
          {
            list.Add(new PageRef { Draw = dc, Target = (int)t, PageNo = p });
          }
        }
      }
      return list;
    }

    /// <summary>PrinterSettings.PrintRange（AllPages / SomePages / CurrentPage）で選ばれたページ</summary>
    private List<PageRef> SelectedPages()
    {
      // Page numbers count through the whole document. Example: with 10 pages and SomePages 3–20,
      // the range is clamped to 3–10 and GetRange(2, 8) is returned. CurrentPage uses FromPage
      // alone, and an empty range makes OnBeginPrint cancel.
      List<PageRef> all = BuildPages();
      int from = 1, to = all.Count;
      switch (PrinterSettings.PrintRange)
      {
        case PrintRange.SomePages:
          from = PrinterSettings.FromPage;
          to = PrinterSettings.ToPage;
          break;
        case PrintRange.CurrentPage:
          from = to = PrinterSettings.FromPage;
          break;
      }
      from = Math.Max(1, from);
      to = Math.Min(all.Count, to);
      return from <= to ? all.GetRange(from - 1, to - from + 1) : new List<PageRef>();
    }

    /// <summary>このジョブで印刷するページ（用紙ごとにジョブを分けるとき。null なら選ばれたページ全部）</summary>
    private List<PageRef> jobPages;

    /// <summary>
    /// 印刷する。Mono はジョブ全体を最初のページの用紙で出し、ページごとの用紙（QueryPageSettings）を使わないので、
    /// Mono でプリンタへ出すときは用紙（種類・向き）の変わるところでジョブを分ける。
    /// </summary>
    public new void Print()
    {
      // Jobs are built only for Mono printer output. A page starts a new job when its paper kind
      // or orientation differs from the first page of the current job, so A4, A4, landscape A4
      // gives two jobs.
      List<List<PageRef>> jobs = new List<List<PageRef>>();
      if (IsMono && !(PrintController is PreviewPrintController))
      {
        foreach (PageRef page in SelectedPages())
        {
          DrawClass last = jobs.Count > 0 ? jobs[jobs.Count - 1][0].Draw : null;
          if (last == null || last.PaperKind != page.Draw.PaperKind || last.IsLandscape != page.Draw.IsLandscape)
          {
            jobs.Add(new List<PageRef>());
          }
          jobs[jobs.Count - 1].Add(page);
        }
      }
      // Outside Mono, in preview, or when only one paper is used, a single run prints with
      // jobPages null and the selection is taken in OnBeginPrint.
      if (jobs.Count < 2)
      {
        base.Print();
        return;
      }
      foreach (List<PageRef> job in jobs)
      {
        // OnBeginPrint picks up jobPages; clearing it in finally keeps a later ordinary print from
        // reusing a stale job. An abort ends the loop before the next job starts.
        jobPages = job;
        try
        {
          base.Print();
        }
        finally
        {
          jobPages = null;
        }
        if (IsAbort)
        {
          break;
        }
      }
    }

    protected override void OnBeginPrint(PrintEventArgs e)
    {
      base.OnBeginPrint(e);
      // Reset for every run, so each split job starts unaborted, while Print still checks IsAbort
      // after each job.
      IsAbort = false;
      // Mono はプレビューでも PrintAction を PrintToFile で渡すので、プレビューかは PrintController で見る
      isPreview = PrintController.IsPreview;
      // プレビューは印刷範囲によらず全ページ（プレビューから印刷した後、その範囲を持ったプリンタの設定で描き直される）
      pages = jobPages ?? (isPreview ? BuildPages() : SelectedPages());
      foreach (DrawClass dc in DrawClassList)
      {
        dc.PrintAction = isPreview ? PrintAction.PrintToPreview : e.PrintAction;
        // In a split job, only the classes printed in that job have their my-number flag reset, so
        // the flags set by earlier jobs survive for the other classes.
        if (jobPages == null || jobPages.Exists(p => p.Draw == dc))
        {
          dc.IsMyNumberWrite = false;
        }
      }
      pageIndex = 0;
      if (pages.Count == 0)
      {
        // With nothing to print, the run is cancelled before any page event.
        e.Cancel = true;
        return;
      }
      // 最初のページの用紙（Mono は QueryPageSettings の向きを最初のページに使わない）
      ApplyPage(DefaultPageSettings, pages[0].Draw);
      // The dialog is opened only for real printer output in an interactive session and when none
      // is open. OnEndPrint closes it, so each split job opens its own dialog.
      if (!isPreview && PrintingDlg == null && Environment.UserInteractive)
      {
        PrintingDlg = CreatePrintingDialog();
        PrintingDlg.Show();
      }
    }

    protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
    {
      base.OnQueryPageSettings(e);
      // Guards against page-settings queries after the last page of the list.
      if (pageIndex >= pages.Count)
      {
        return;
      }
      ApplyPage(e.PageSettings, pages[pageIndex].Draw);
    }

    /// <summary>
    /// Detects the Mono runtime by whether the type Mono.Runtime exists.
    /// </summary>
    private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

    private static void ApplyPage(PageSettings settings_, DrawClass dc_)
    {
      PaperSize size = FindPaperSize(settings_.PrinterSettings, dc_.PaperKind);
      // Landscape pages on Mono get a portrait paper with swapped dimensions. For example, A4 at
      // 827×1169 hundredths of an inch becomes 1169×827.
      if (IsMono && dc_.IsLandscape && size != null)
      {
        // Mono は Landscape を用紙の向きに反映しないため、縦横を入れ替えた用紙にする
        settings_.Landscape = false;
        settings_.PaperSize = new PaperSize(size.PaperName, size.Height, size.Width);
        return;
      }
      settings_.Landscape = dc_.IsLandscape;
      if (size != null)
      {
        settings_.PaperSize = size;
      }
    }

    /// <summary>用紙の種類に合う用紙（プリンタにないときは寸法で作る）</summary>
    private static PaperSize FindPaperSize(PrinterSettings settings_, PaperKind kind_)
    {
      try
      {
        // A printer that is not valid raises InvalidPrinterException; the method then falls back
        // to the size table.
        foreach (PaperSize ps in settings_.PaperSizes)
        {
          if (ps.Kind == kind_)
          {
            return ps;
          }
        }
      }
      catch (InvalidPrinterException)
      {
      }
      SizeF mm;
      switch (kind_)
      {
        case PaperKind.A3: mm = new SizeF(297, 420); break;
        case PaperKind.A5: mm = new SizeF(148, 210); break;
        case PaperKind.A6: mm = new SizeF(105, 148); break;
        case PaperKind.B4: mm = new SizeF(257, 364); break;
        case PaperKind.B5: mm = new SizeF(182, 257); break;
        case PaperKind.A4: mm = new SizeF(210, 297); break;
        default: return null;
      }
      // Millimetres are converted to hundredths of an inch by dividing by 0.254. For example, A4
      // 210×297 mm gives 827×1169. Kinds missing from the table return null, and ApplyPage then
      // only sets the orientation.
      return new PaperSize(kind_.ToString(), (int)Math.Round(mm.Width / 0.254f), (int)Math.Round(mm.Height / 0.254f));
    }

    protected override void OnPrintPage(PrintPageEventArgs e)
    {
      base.OnPrintPage(e);
      if (PrintingDlg != null)
      {
        // Lets the cancel button's click run between pages so IsAbort can be set.
        Application.DoEvents();
      }
      if (IsAbort || pageIndex >= pages.Count)
      {
        e.Cancel = IsAbort;
        e.HasMorePages = false;
        return;
      }
      // CurPageNo is set from the page's own number within its class, not from the document-wide
      // index.
      PageRef page = pages[pageIndex++];
      DrawClass dc = page.Draw;
      dc.CurPageNo = page.PageNo;
      RectangleF printable = PrintableRect.IsEmpty ? e.PageSettings.PrintableArea : PrintableRect;
      // Mono は印字可能範囲を返さない（空）ので、そのときは用紙全体にする
      dc.PrintableRect = printable.IsEmpty ? e.PageBounds : printable;

      Graphics g = e.Graphics;
      // 印刷はポイントで描く（Mono のプリンタは Display 単位のとき文字だけを 100/72 倍に描き、寄せの計算と合わない）
      g.PageUnit = isPreview ? GraphicsUnit.Display : GraphicsUnit.Point;
      // A factor of 0.72 converts hundredths of an inch to points. For example, a hard margin of
      // 25 moves the origin by 18 points.
      float unit = isPreview ? 1f : 0.72f; // 1/100インチ → PageUnit
      System.Drawing.Drawing2D.GraphicsState state = g.Save();
      try
      {
        // 原点を用紙の左上にする（プリンタでは印字できない余白の分ずれている）
        if (!isPreview && !OriginAtMargins)
        {
          g.TranslateTransform(-e.PageSettings.HardMarginX * unit, -e.PageSettings.HardMarginY * unit);
        }
        if (PrintMode == PrintMode.atena)
        {
          // あて名の位置調整（ミリ）
          PointF location = new PrinterConfig(PrintMode.atena).PageLocation;
          // The offset is given in millimetres. For example, 10 mm becomes about 39.4 hundredths
          // of an inch, which is about 28.3 points on a printer.
          g.TranslateTransform(location.X / 0.254f * unit, location.Y / 0.254f * unit);
        }
        dc.DrawPage(g, page.Target);
      }
      finally
      {
        // The graphics state is restored and CurPageNo is reset even if DrawPage throws.
        g.Restore(state);
        dc.CurPageNo = 1;
      }
      // More pages remain until pageIndex passes the end of this run's list.
      e.HasMorePages = pageIndex < pages.Count;
    }

    protected override void OnEndPrint(PrintEventArgs e)
    {
      base.OnEndPrint(e);
      foreach (DrawClass dc in DrawClassList)
      {
        // Every class is returned to page 1, including classes that printed no page in this run.
        dc.CurPageNo = 1;
      }
      if (PrintingDlg != null)
      {
        PrintingDlg.Close();
        PrintingDlg = null;
      }
    }

    /// <summary>印刷中の表示（中止ボタンで IsAbort）</summary>
    private Form CreatePrintingDialog()
    {
      Form form = new Form
      {
        Text = DocumentName,
        FormBorderStyle = FormBorderStyle.FixedDialog,
        StartPosition = FormStartPosition.CenterScreen,
        ClientSize = new Size(300, 90),
        ControlBox = false,
        ShowInTaskbar = false,
      };
      Label label = new Label { Text = "印刷しています...", Location = new Point(12, 15), AutoSize = true };
      Button cancel = new Button { Text = "中止", Location = new Point(110, 50), Size = new Size(80, 25) };
      // Only sets the flag; OnPrintPage reads it after DoEvents, and Print reads it between jobs.
      cancel.Click += (s, a) => { IsAbort = true; };
      form.Controls.Add(label);
      form.Controls.Add(cancel);
      return form;
    }
  }
}
