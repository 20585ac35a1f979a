/*
 * A preview window that shows a HandDocument in an UltraPrintPreviewControl, with a toolbar for
 * printing, two option buttons, paging, zoom and closing. Attaching a document switches it to
 * preview mode and subscribes to its EndPrint, so focus returns to the preview after the pages
 * have been generated. Paging and the page label read the document's MaxPageNo and the control's
 * zero-based StartPage, and Zoom turns off automatic zoom, starting from a scale matched to the
 * paper when auto zoom was on. Keyboard shortcuts for paging and closing go through OnKeyDown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win.Printing;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// 印刷プレビュー画面。上のツールバーに 印刷・オプション1・オプション2（派生クラスが表示と処理を決める）・
  /// 前／次のページ・拡大縮小・閉じる、その下に PreviewControl（HandDocument をプレビューする）。
  /// </summary>
  public class HandPreviewDialog : FormBase
  {
    private readonly ToolStrip toolStrip;
    private readonly ToolStripButton buttonPrev;
    private readonly ToolStripButton buttonNext;
    private readonly ToolStripLabel labelPage;
    private readonly ToolStripButton buttonZoomIn;
    private readonly ToolStripButton buttonZoomOut;
    private readonly ToolStripButton buttonClose;
    private HandDocument document;

    /// <summary>メイン画面（マイナンバー印字の注意の表示に使う）</summary>
    protected FormMainBase formMainBase;

    public HandPreviewDialog()
    {
      this.PreviewControl = new UltraPrintPreviewControl();
      this.ButtonPrintOut = new ToolStripButton("印刷(&P)") { ToolTipText = "印刷します" };
      // The option buttons start hidden and disabled; derived classes decide whether to show and
      // use them.
      this.ButtonPrintOption1 = new ToolStripButton("オプション1") { Visible = false, Enabled = false };
      this.ButtonPrintOption2 = new ToolStripButton("オプション2") { Visible = false, Enabled = false };
      this.buttonPrev = new ToolStripButton("前のページ") { ToolTipText = "前のページ" };
      this.buttonNext = new ToolStripButton("次のページ") { ToolTipText = "次のページ" };
      this.labelPage = new ToolStripLabel();
      this.buttonZoomIn = new ToolStripButton("拡大");
      this.buttonZoomOut = new ToolStripButton("縮小");
      this.buttonClose = new ToolStripButton("閉じる(&C)");
      // Mono の ToolStrip(ToolStripItem[]) はボタンを並べても描かないので、Items に足す
      this.toolStrip = new ToolStrip();
      this.toolStrip.Items.AddRange(new ToolStripItem[] {
        this.ButtonPrintOut, this.ButtonPrintOption1, this.ButtonPrintOption2, new ToolStripSeparator(),
        this.buttonPrev, this.labelPage, this.buttonNext, new ToolStripSeparator(),
        this.buttonZoomIn, this.buttonZoomOut, new ToolStripSeparator(), this.buttonClose });

      ((ISupportInitialize)this.PreviewControl).BeginInit();
      this.SuspendLayout();
      this.PreviewControl.Dock = DockStyle.Fill;
      this.PreviewControl.UseAntiAlias = true;
      // Keeps the page label and the paging buttons in step whenever the control's start page
      // changes, including changes made by the control itself.
      this.PreviewControl.StartPageChanged += (s, e) => UpdatePage();
      this.buttonPrev.Click += (s, e) => MovePage(-1);
      this.buttonNext.Click += (s, e) => MovePage(1);
      // The factors 1.25 and 0.8 are reciprocals, so zooming in and then out returns to the same
      // scale unless a limit clipped it.
      this.buttonZoomIn.Click += (s, e) => Zoom(1.25);
      this.buttonZoomOut.Click += (s, e) => Zoom(0.8);
      this.buttonClose.Click += (s, e) => this.Close();
      this.Controls.Add(this.PreviewControl);
      this.Controls.Add(this.toolStrip);
      this.ClientSize = new Size(764, 543);
      this.StartPosition = FormStartPosition.CenterParent;
      this.ShowInTaskbar = false;
      // Key preview lets OnKeyDown see PageUp, PageDown and Escape even while the preview control
      // has focus.
      this.KeyPreview = true;
      this.Text = "印刷プレビュー";
      ((ISupportInitialize)this.PreviewControl).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>プレビューする文書</summary>
    public HandDocument Document
    {
      get { return this.document; }
      set
      {
        this.document = value;
        if (value != null)
        {
          // Attaching the document sets PrintMode to Preview, so BuildPages shows 提出用 pages for
          // classes whose copies are not yet chosen.
          value.PrintMode = PrintMode.Preview;
          value.EndPrint += document_EndPrint;
          this.Text = string.Format("印刷プレビュー[{0}]", value.DocumentName);
        }
        // Before the handle exists, the control gets the document in OnLoad instead.
        if (this.IsHandleCreated)
        {
          this.PreviewControl.Document = value;
        }
      }
    }

    public UltraPrintPreviewControl PreviewControl { get; private set; }
    public ToolStripButton ButtonPrintOut { get; private set; }
    public ToolStripButton ButtonPrintOption1 { get; private set; }
    public ToolStripButton ButtonPrintOption2 { get; private set; }

    /// <summary>帳票ID</summary>
    public string ID { get; set; }

    /// <summary>表示中のページ（1始まり）</summary>
    public int CurrentPageNo
    {
      // The control's StartPage counts from 0, so 1 is added.
      get { return this.PreviewControl.StartPage + 1; }
    }

    /// <summary>印刷に使うプリンタ（プレビューの用紙もこれに合わせる）</summary>
    public PrinterManager Printer { get; set; }

    public FormMainBase FormMainBase
    {
      get { return this.formMainBase; }
      set { this.formMainBase = value; }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Assigned here as well, so a document set before the window was created is shown.
      this.PreviewControl.Document = this.document;
      UpdatePage();
      // Mono は表示前に並べたボタンの幅を文字に合わせないので、表示のときに並べ直す
      this.toolStrip.PerformLayout();
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
      switch (e.KeyCode)
      {
        case Keys.PageUp: MovePage(-1); e.Handled = true; break;
        case Keys.PageDown: MovePage(1); e.Handled = true; break;
        case Keys.Escape: this.Close(); e.Handled = true; break;
      }
    }

    /// <summary>ページを作り終えたら、キーがこの画面に来るようにプレビューにフォーカスを戻す（Mono はページを作る間の印刷中の表示にフォーカスを残す）</summary>
    private void document_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      if (this.IsHandleCreated && !this.IsDisposed)
      {
        // BeginInvoke defers the focus change until the print event has returned; the handle check
        // avoids posting to a window that is gone.
        this.BeginInvoke((MethodInvoker)(() => this.PreviewControl.Focus()));
      }
    }

    private void MovePage(int delta_)
    {
      // The new start page is clamped to 0 through max−1. For example, with 5 pages and StartPage
      // 4, a step of +1 stays at 4.
      int max = this.document != null ? this.document.MaxPageNo : 1;
      this.PreviewControl.StartPage = Math.Max(0, Math.Min(max - 1, this.PreviewControl.StartPage + delta_));
      UpdatePage();
    }

    private void Zoom(double factor_)
    {
      if (this.PreviewControl.AutoZoom && this.document != null)
      {
        // 初めの自動の倍率は Zoom に入らない（Mono は既定の 0.3 のまま）ので、見えている倍率から始める。
        // Mono は用紙の絵（PaperSize の大きさ）を幅いっぱいか高さの半分に収めて見せる
        PaperSize paper = this.document.DefaultPageSettings.PaperSize;
        // Example: a client area of 760×500 and A4 paper at 827×1169 give min(0.919, 0.214) =
        // 0.214 as the starting zoom.
        this.PreviewControl.Zoom = Math.Min((double)this.PreviewControl.ClientSize.Width / paper.Width, this.PreviewControl.ClientSize.Height / 2.0 / paper.Height);
      }
      this.PreviewControl.AutoZoom = false;
      // The zoom is kept between 0.1 and 4.0. For example, 0.214 × 1.25 gives about 0.267.
      this.PreviewControl.Zoom = Math.Max(0.1, Math.Min(4.0, this.PreviewControl.Zoom * factor_));
    }

    private void UpdatePage()
    {
      // MaxPageNo rebuilds the document's page list on every update, so newly chosen copies are
      // reflected in the page label and buttons.
      int max = this.document != null ? this.document.MaxPageNo : 1;
      this.labelPage.Text = string.Format("{0} / {1}", CurrentPageNo, max);
      this.buttonPrev.Enabled = CurrentPageNo > 1;
      this.buttonNext.Enabled = CurrentPageNo < max;
    }
  }
}
