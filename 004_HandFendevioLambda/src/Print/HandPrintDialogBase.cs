/*
 * Builds a print dialog on a tab control. The first page holds a printer list, copy-selection
 * buttons and an empty fill panel for subclasses. The second page holds the header/footer editor,
 * and the last two pages start hidden. On load the installed printers are listed and one is
 * selected, which copies its name into the shared PrinterManager. The print button runs
 * overridable hooks in a fixed order: caution check, paper size, print-setting save and the print
 * itself, then settings save and an OK result only on success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// 印刷画面の基本クラス。タブ tabPrint: [0] 印刷（tabPagePrint: プリンタ・部数・panel3 に派生クラスの内容）、
  /// [1] ヘッダ／フッタ、[2] 行交互、[3] 複数罫線中括弧（[2][3] は派生クラスが表示する）。
  /// 印刷ボタンで MessageShowCautionPrint → OnPrintOut（0 正常、-1 中止、-2 対象なし）。
  /// </summary>
  public class HandPrintDialogBase : FormDialogBase
  {
    protected UltraTabControl tabPrint;
    protected UltraTabPageControl tabPagePrint;
    protected UltraGroupBox groupBoxCopies;
    protected Panel panel2;
    protected Panel panel3;
    protected Panel panelPrinter;
    protected ComboBox comboBoxPrinters;
    protected HandHeaderFooter HeaderFooter;
    protected UltraButton buttonHelp;
    protected UltraButton buttonPrintOut;
    protected UltraButton buttonClose;
    protected UltraButton buttonAdjust;
    protected UltraButton buttonAllSelect;
    protected UltraButton buttonTeishutsuSelect;
    protected UltraButton buttonHikaeSelect;

    /// <summary>メイン画面（印刷の注意の表示に使う）</summary>
    protected FormMainBase formMainBase;

    /// <summary>
    /// Shared with subclasses through the Printer property: the combo box writes the chosen name
    /// into it, and the print button reads its PrinterSettings.
    /// </summary>
    private PrinterManager printer = new PrinterManager();

    public HandPrintDialogBase()
    {
      // Defaults for subclasses, which can replace them through the properties before the dialog
      // is shown.
      PRINTDATADLL = "HoteiPrn37.dll";
      PrintMode = PrintMode.プリンタ;

      this.tabPrint = new UltraTabControl();
      this.tabPagePrint = new UltraTabPageControl();
      UltraTabPageControl pageHeader = new UltraTabPageControl();
      UltraTabPageControl pageLine = new UltraTabPageControl();
      UltraTabPageControl pageBrace = new UltraTabPageControl();
      this.panelPrinter = new Panel();
      this.comboBoxPrinters = new ComboBox();
      this.buttonAdjust = new UltraButton();
      this.groupBoxCopies = new UltraGroupBox();
      this.panel2 = new Panel();
      this.panel3 = new Panel();
      this.buttonAllSelect = new UltraButton();
      this.buttonTeishutsuSelect = new UltraButton();
      this.buttonHikaeSelect = new UltraButton();
      this.HeaderFooter = new HandHeaderFooter();
      this.buttonHelp = new UltraButton();
      this.buttonPrintOut = new UltraButton();
      this.buttonClose = new UltraButton();

      ((ISupportInitialize)this.tabPrint).BeginInit();
      ((ISupportInitialize)this.groupBoxCopies).BeginInit();
      // Layout stays suspended while all controls are built and docked. It resumes at the end of
      // the constructor, after the EndInit calls, which run in the reverse order of BeginInit.
      this.SuspendLayout();

      // プリンタ
      Label labelPrinter = new Label { Text = "プリンタ", Location = new Point(8, 10), AutoSize = true };
      this.comboBoxPrinters.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxPrinters.Location = new Point(90, 6);
      this.comboBoxPrinters.Size = new Size(380, 26);
      // Every selection change, including the one LoadPrinters makes, copies the printer name into
      // the PrinterManager, so the manager follows the list with no other code.
      this.comboBoxPrinters.SelectedIndexChanged += (s, e) => { this.printer.PrinterName = this.comboBoxPrinters.Text; };
      this.buttonAdjust.Text = "調整(&A)";
      this.buttonAdjust.Location = new Point(480, 5);
      this.buttonAdjust.Size = new Size(90, 28);
      this.panelPrinter.Controls.Add(labelPrinter);
      this.panelPrinter.Controls.Add(this.comboBoxPrinters);
      this.panelPrinter.Controls.Add(this.buttonAdjust);
      this.panelPrinter.Dock = DockStyle.Top;
      this.panelPrinter.Size = new Size(618, 40);

      // 部数（選択ボタン）
      this.groupBoxCopies.Text = "印刷する部数";
      this.groupBoxCopies.Dock = DockStyle.Top;
      this.groupBoxCopies.Size = new Size(618, 56);
      this.buttonAllSelect.Text = "すべて選択";
      this.buttonAllSelect.Location = new Point(8, 20);
      this.buttonAllSelect.Size = new Size(110, 28);
      this.buttonTeishutsuSelect.Text = "提出用";
      this.buttonTeishutsuSelect.Location = new Point(124, 20);
      this.buttonTeishutsuSelect.Size = new Size(90, 28);
      this.buttonHikaeSelect.Text = "控用";
      this.buttonHikaeSelect.Location = new Point(220, 20);
      this.buttonHikaeSelect.Size = new Size(90, 28);
      this.groupBoxCopies.Controls.Add(this.buttonAllSelect);
      this.groupBoxCopies.Controls.Add(this.buttonTeishutsuSelect);
      this.groupBoxCopies.Controls.Add(this.buttonHikaeSelect);

      // 派生クラスの内容
      this.panel3.Dock = DockStyle.Fill;
      this.panel3.Size = new Size(618, 400);

      // 下のボタン
      this.buttonHelp.Text = "ヘルプ(&H)";
      this.buttonHelp.Size = new Size(100, 30);
      this.buttonHelp.Location = new Point(8, 8);
      this.buttonPrintOut.Text = "印刷(&P)";
      this.buttonPrintOut.Size = new Size(100, 30);
      this.buttonPrintOut.Location = new Point(400, 8);
      this.buttonPrintOut.Click += new EventHandler(this.buttonPrintOut_Click);
      this.buttonClose.Text = "閉じる(&C)";
      this.buttonClose.Size = new Size(100, 30);
      this.buttonClose.Location = new Point(508, 8);
      this.buttonClose.Click += (s, e) => this.Close();
      this.panel2.Controls.Add(this.buttonHelp);
      this.panel2.Controls.Add(this.buttonPrintOut);
      this.panel2.Controls.Add(this.buttonClose);
      this.panel2.Dock = DockStyle.Bottom;
      this.panel2.Size = new Size(618, 46);

      // Docked controls are laid out from the last added to the first. panelPrinter therefore
      // takes the top edge, groupBoxCopies sits below it, and panel3, added first, fills only what
      // is left.
      this.tabPagePrint.Controls.Add(this.panel3);
      this.tabPagePrint.Controls.Add(this.groupBoxCopies);
      this.tabPagePrint.Controls.Add(this.panelPrinter);
      this.HeaderFooter.Dock = DockStyle.Fill;
      pageHeader.Controls.Add(this.HeaderFooter);

      this.tabPrint.Controls.Add(this.tabPagePrint);
      this.tabPrint.Controls.Add(pageHeader);
      this.tabPrint.Controls.Add(pageLine);
      this.tabPrint.Controls.Add(pageBrace);
      // Tabs 2 and 3 start hidden, so a subclass only needs to show the tab and fill its page.
      this.tabPrint.Tabs.AddRange(new UltraTab[] {
        new UltraTab { TabPage = this.tabPagePrint, Text = "印刷" },
        new UltraTab { TabPage = pageHeader, Text = "ヘッダ／フッタ" },
        new UltraTab { TabPage = pageLine, Text = "行交互", Visible = false },
        new UltraTab { TabPage = pageBrace, Text = "複数罫線中括弧", Visible = false } });
      this.tabPrint.Dock = DockStyle.Fill;
      this.tabPrint.Size = new Size(622, 489);

      // tabPrint is added before panel2 for the same docking reason, so it fills the space left
      // after panel2 takes the bottom edge.
      this.Controls.Add(this.tabPrint);
      this.Controls.Add(this.panel2);
      this.ClientSize = new Size(622, 535);
      this.Text = "印刷";
      ((ISupportInitialize)this.groupBoxCopies).EndInit();
      ((ISupportInitialize)this.tabPrint).EndInit();
      this.ResumeLayout(false);
    }

    #region プロパティ

    /// <summary>選ばれているプリンタ</summary>
    public PrinterManager Printer
    {
      get { return this.printer; }
      // A null value is replaced by a fresh manager so the print button can always read
      // PrinterSettings. This setter does not change the combo box selection.
      set { this.printer = value ?? new PrinterManager(); }
    }

    public PrintMode PrintMode { get; set; }

    public DataManager DataManager { get; set; }

    public FormMainBase FormMainBase
    {
      get { return this.formMainBase; }
      set { this.formMainBase = value; }
    }

    /// <summary>帳票データ DLL の名前</summary>
    public string PRINTDATADLL { get; set; }

    /// <summary>印刷の後で選択を外すか</summary>
    public bool IsCheckOff { get; set; }

    #endregion

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Printers are listed on load rather than in the constructor, so a Printer assigned after
      // construction but before showing is the one preselected.
      LoadPrinters();
    }

    /// <summary>インストールされているプリンタを並べ、既定のプリンタを選ぶ</summary>
    private void LoadPrinters()
    {
      this.comboBoxPrinters.Items.Clear();
      // The name is read here because setting SelectedIndex below raises SelectedIndexChanged,
      // which overwrites PrinterName.
      string current = this.printer.PrinterName;
      foreach (string name in PrinterSettings.InstalledPrinters)
      {
        this.comboBoxPrinters.Items.Add(name);
      }
      int index = this.comboBoxPrinters.Items.IndexOf(current);
      // If the current name is not installed, the first printer is chosen. With no printers the
      // index stays -1 and nothing is selected.
      if (index < 0 && this.comboBoxPrinters.Items.Count > 0) index = 0;
      if (index >= 0) this.comboBoxPrinters.SelectedIndex = index;
      // With no installed printers the print button is disabled, so printing cannot start without
      // a selected printer.
      this.buttonPrintOut.Enabled = this.comboBoxPrinters.Items.Count > 0;
    }

    private void buttonPrintOut_Click(object sender, EventArgs e)
    {
      // The caution hook runs before the cursor and button change, so declining it leaves the
      // dialog untouched.
      if (!MessageShowCautionPrint())
      {
        return;
      }
      this.Cursor = Cursors.WaitCursor;
      // The button is disabled during printing so a second click cannot start another run. The
      // finally block restores the button and the cursor even when a hook throws.
      this.buttonPrintOut.Enabled = false;
      int result;
      try
      {
        PrinterSettings settings = this.printer.PrinterSettings;
        // The default page paper size is replaced by whatever the subclass picks, and the default
        // hook returns it unchanged. This runs before SaveInjiSettei and OnPrintOut, so both see
        // the chosen size.
        settings.DefaultPageSettings.PaperSize = GetPrinterPaperSize(settings.DefaultPageSettings.PaperSize, this.printer);
        SaveInjiSettei();
        result = OnPrintOut();
      }
      finally
      {
        this.buttonPrintOut.Enabled = true;
        this.Cursor = Cursors.Default;
      }
      // -2 means nothing was selected: a message is shown and the dialog stays open. -1
      // (cancelled) matches neither check, so the dialog stays open without saving.
      if (result == -2)
      {
        this.DataManager.MessageManKobetu.MessageShow("HOTEI066");
        return;
      }
      if (result == 0)
      {
        // Settings are saved only after a successful print. Setting DialogResult then closes the
        // dialog when it was shown modally.
        SavePrintSettings();
        this.DialogResult = DialogResult.OK;
      }
    }

    /// <summary>印刷する。0 正常、-1 中止、-2 印刷する対象がない。</summary>
    protected virtual int OnPrintOut()
    {
      // The base has nothing to print, so a dialog without an override always takes the -2 path.
      return -2;
    }

    /// <summary>印刷の前の注意。false なら印刷しない。</summary>
    protected virtual bool MessageShowCautionPrint()
    {
      return true;
    }

    /// <summary>印字設定の保存</summary>
    protected virtual void SaveInjiSettei()
    {
    }

    /// <summary>印刷設定の保存</summary>
    protected virtual void SavePrintSettings()
    {
    }

    /// <summary>印刷に使う用紙（派生クラスが帳票に合わせて選ぶ）</summary>
    protected virtual PaperSize GetPrinterPaperSize(PaperSize paperSize_, PrinterManager printer_)
    {
      // Returning the argument keeps the printer's current default paper size.
      return paperSize_;
    }
  }

  /// <summary>
  /// ヘッダ／フッタの文字の設定。ボタンで区分・年度・名前・日付・時刻の差し込み記号を入れる（1=ヘッダ、2=フッタ）。
  /// </summary>
  public class HandHeaderFooter : UserControl
  {
    public TextBox textBoxHeader = new TextBox();
    public TextBox textBoxFooter = new TextBox();
    public Button buttonKubun1 = new Button();
    public Button buttonNendo1 = new Button();
    public Button buttonName1 = new Button();
    public Button buttonDate1 = new Button();
    public Button buttonTime1 = new Button();
    public Button buttonKubun2 = new Button();
    public Button buttonNendo2 = new Button();
    public Button buttonName2 = new Button();
    public Button buttonDate2 = new Button();
    public Button buttonTime2 = new Button();

    public HandHeaderFooter()
    {
      this.SuspendLayout();
      // The header row starts at y=10 and the footer row at y=110. Each row's buttons sit 34
      // pixels below its text box.
      AddRow("ヘッダ", 10, this.textBoxHeader, this.buttonKubun1, this.buttonNendo1, this.buttonName1, this.buttonDate1, this.buttonTime1);
      AddRow("フッタ", 110, this.textBoxFooter, this.buttonKubun2, this.buttonNendo2, this.buttonName2, this.buttonDate2, this.buttonTime2);
      this.Size = new Size(600, 220);
      this.ResumeLayout(false);
    }

    private void AddRow(string caption_, int top_, TextBox box_, params Button[] buttons_)
    {
      this.Controls.Add(new Label { Text = caption_, Location = new Point(10, top_ + 4), AutoSize = true });
      box_.Location = new Point(80, top_);
      box_.Size = new Size(500, 26);
      this.Controls.Add(box_);
      // captions and marks are parallel arrays: button i gets caption i and inserts mark i, so at
      // most five buttons can be passed.
      string[] captions = { "区分", "年度", "名前", "日付", "時刻" };
      string[] marks = { "&[区分]", "&[年度]", "&[名前]", "&[日付]", "&[時刻]" };
      for (int i = 0; i < buttons_.Length; i++)
      {
        // The mark is copied into a per-iteration local because the lambda would otherwise capture
        // the single loop variable i. By click time i would be the button count, which indexes
        // past the array.
        string mark = marks[i];
        buttons_[i].Text = captions[i];
        // Buttons step 100 pixels from x=80. The fifth (i=4) starts at 480 and ends at 572, inside
        // the text box, which ends at 580.
        buttons_[i].Location = new Point(80 + i * 100, top_ + 34);
        buttons_[i].Size = new Size(92, 28);
        // SelectedText replaces the current selection, or inserts at the caret when nothing is
        // selected. Focus returns to the box so typing continues there.
        buttons_[i].Click += (s, e) => { box_.SelectedText = mark; box_.Focus(); };
        this.Controls.Add(buttons_[i]);
      }
    }
  }
}
