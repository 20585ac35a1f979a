/*
 * Fills the print tab with seven list tabs, each holding a grid whose columns follow the CELL_
 * constants, and lists one catalogue category's forms in a given grid on request. The
 * copy-selection buttons toggle checkboxes on the selected tab's grid. Range buttons raise
 * onRangeButtonClick so a subclass can edit the range selections held in RangeItems. When
 * printing, every grid on every tab is scanned, and each checked row becomes a PrintClass. Its
 * draw classes are appended to one HandDocument, which is then printed and disposed. Subclasses
 * decide through the virtual members which forms appear, which have ranges and how print classes
 * are built.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// 白紙印刷ダイアログの基本クラス。印刷タブの panel3 に帳票一覧のタブ tabPrintList（tabPage1～7、各ページに
  /// handDataGridView1～7）を置く。一覧は帳票情報（FORMINFO）の分類ごとに SetHandGridView で作る。
  /// 列: [0]カラー [1]様式 [2]帳票名 [3]提出用 [4]入力用 [5]控用 [6]範囲指定 [7]別紙 [8]ID。
  /// 範囲指定の選択は RangeItems[ID]（派生クラスが IsRange で作る）に持ち、印刷で PrintClass に渡す。
  /// </summary>
  public class HandPrintHakushiDialog : HandPrintDialogBase
  {
    /// <summary>列の番号</summary>
    protected const int CELL_COLOR = 0;
    protected const int CELL_NUMBER = 1;
    protected const int CELL_TITLE = 2;
    protected const int CELL_TEISHUTSU = 3;
    protected const int CELL_NYURYOKU = 4;
    protected const int CELL_HIKAE = 5;
    protected const int CELL_RANGE = 6;
    protected const int CELL_BESSHI = 7;
    /// <summary>
    /// These indexes must match the column order added in InitGrid, because every cell lookup in
    /// this class goes through them.
    /// </summary>
    protected const int CELL_ID = 8;

    /// <summary>範囲指定ボタンが押されたとき（帳票ID、見出し）</summary>
    public delegate void RangeButtonClick(string id_, string title_);

    /// <summary>範囲指定ボタンが押されたとき</summary>
    public event RangeButtonClick onRangeButtonClick;

    protected Panel panel4;
    protected UltraTabControl tabPrintList;
    protected UltraTabPageControl tabPage1;
    protected UltraTabPageControl tabPage2;
    protected UltraTabPageControl tabPage3;
    protected UltraTabPageControl tabPage4;
    protected UltraTabPageControl tabPage5;
    protected UltraTabPageControl tabPage6;
    protected UltraTabPageControl tabPage7;
    protected HandDataGridView handDataGridView1;
    protected HandDataGridView handDataGridView2;
    protected HandDataGridView handDataGridView3;
    protected HandDataGridView handDataGridView4;
    protected HandDataGridView handDataGridView5;
    protected HandDataGridView handDataGridView6;
    protected HandDataGridView handDataGridView7;

    /// <summary>帳票ID → 範囲指定の対象のテーブル名</summary>
    protected Hashtable DBTableName = new Hashtable();

    /// <summary>帳票ID → 範囲指定の選択（bool[]、派生クラスによっては独自の型）</summary>
    protected Hashtable RangeItems = new Hashtable();

    public HandPrintHakushiDialog()
    {
      this.panel4 = new Panel();
      this.tabPrintList = new UltraTabControl();
      // Pages and grids are made in arrays so the loop below can wire them, then copied into the
      // named fields that subclasses use.
      UltraTabPageControl[] pages = new UltraTabPageControl[7];
      HandDataGridView[] grids = new HandDataGridView[7];
      for (int i = 0; i < 7; i++)
      {
        pages[i] = new UltraTabPageControl();
        grids[i] = new HandDataGridView();
      }
      this.tabPage1 = pages[0]; this.tabPage2 = pages[1]; this.tabPage3 = pages[2]; this.tabPage4 = pages[3];
      this.tabPage5 = pages[4]; this.tabPage6 = pages[5]; this.tabPage7 = pages[6];
      this.handDataGridView1 = grids[0]; this.handDataGridView2 = grids[1]; this.handDataGridView3 = grids[2];
      this.handDataGridView4 = grids[3]; this.handDataGridView5 = grids[4]; this.handDataGridView6 = grids[5];
      this.handDataGridView7 = grids[6];

      ((ISupportInitialize)this.tabPrintList).BeginInit();
      this.tabPrintList.SuspendLayout();
      this.panel3.SuspendLayout();
      this.SuspendLayout();

      UltraTab[] tabs = new UltraTab[7];
      for (int i = 0; i < 7; i++)
      {
        // Each grid gets its columns and click handler here, so all seven share
        // handDataGridView_CellContentClick and its lastClick guard.
        InitGrid(grids[i], "handDataGridView" + (i + 1));
        pages[i].Controls.Add(grids[i]);
        pages[i].Name = "tabPage" + (i + 1);
        pages[i].Size = new Size(616, 333);
        this.tabPrintList.Controls.Add(pages[i]);
        tabs[i] = new UltraTab { TabPage = pages[i], Text = "タブ" + (i + 1) };
      }
      this.tabPrintList.Tabs.AddRange(tabs);
      this.tabPrintList.Dock = DockStyle.Fill;
      this.tabPrintList.Name = "tabPrintList";
      this.tabPrintList.Size = new Size(618, 372);
      this.tabPrintList.TabIndex = 0;

      this.panel4.Dock = DockStyle.Bottom;
      this.panel4.Name = "panel4";
      this.panel4.Size = new Size(618, 28);

      // Because docking works from the last added control, panel4 takes the bottom edge of panel3
      // and tabPrintList fills the rest.
      this.panel3.Controls.Add(this.tabPrintList);
      this.panel3.Controls.Add(this.panel4);

      // The base class creates these buttons without click handlers. Their behaviour is defined
      // here and acts on the selected tab.
      this.buttonAllSelect.Click += new EventHandler(this.buttonAllSelect_Click);
      this.buttonTeishutsuSelect.Click += new EventHandler(this.buttonTeishutsuSelect_Click);
      this.buttonHikaeSelect.Click += new EventHandler(this.buttonHikaeSelect_Click);

      this.Text = "白紙印刷";
      this.tabPrintList.ResumeLayout(false);
      ((ISupportInitialize)this.tabPrintList).EndInit();
      this.panel3.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>帳票一覧のグリッドの列を作る</summary>
    protected void InitGrid(HandDataGridView grid_, string name_)
    {
      grid_.AllowUserToAddRows = false;
      grid_.AllowUserToDeleteRows = false;
      grid_.AllowUserToResizeRows = false;
      grid_.RowHeadersVisible = false;
      grid_.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      grid_.Dock = DockStyle.Fill;
      grid_.Name = name_;
      grid_.RowTemplate.Height = 25;
      grid_.ShowCellToolTips = false;
      // Column order defines the indexes: ColumnColor is 0 and ColumnID is 8, matching CELL_COLOR
      // through CELL_ID. Colour, form number, input copy, range and separate-sheet columns start
      // hidden. SetHandGridView shows the number and range columns when a row needs them.
      grid_.Columns.AddRange(new DataGridViewColumn[] {
        new DataGridViewDisableCheckBoxColumn { HeaderText = "　カラー", Name = "ColumnColor", Visible = false, Width = 70 },
        new DataGridViewTextBoxColumn { HeaderText = "様式", Name = "ColumnNumber", ReadOnly = true, Visible = false, Width = 150 },
        new DataGridViewTextBoxColumn { HeaderText = "帳票名", Name = "ColumnTitle", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill },
        new DataGridViewDisableCheckBoxColumn { HeaderText = "提出用", Name = "ColumnTeishutsu", Resizable = DataGridViewTriState.False, Width = 70 },
        new DataGridViewDisableCheckBoxColumn { HeaderText = "入力用", Name = "ColumnNyuryoku", Resizable = DataGridViewTriState.False, Visible = false, Width = 70 },
        new DataGridViewDisableCheckBoxColumn { HeaderText = "控　用", Name = "ColumnHikae", Resizable = DataGridViewTriState.False, Width = 70 },
        new DataGridViewDisableButtonColumn { HeaderText = "選　択", Name = "ColumnRange", Resizable = DataGridViewTriState.False, Text = "範囲指定", UseColumnTextForButtonValue = true, Visible = false, Width = 80 },
        new DataGridViewDisableCheckBoxColumn { HeaderText = "別　紙", Name = "ColumnBesshi", Resizable = DataGridViewTriState.False, Visible = false, Width = 70 },
        new DataGridViewTextBoxColumn { HeaderText = "ID", Name = "ColumnID", Visible = false } });
      grid_.CellContentClick += new DataGridViewCellEventHandler(this.handDataGridView_CellContentClick);
    }

    #region 派生クラスが決めること

    /// <summary>帳票一覧に載せる帳票か（form_ は帳票情報の分類）</summary>
    protected virtual bool IsID(string ID_, string form_)
    {
      return true;
    }

    /// <summary>範囲指定のある帳票か。あれば DBTableName・RangeItems を作って true を返す。</summary>
    protected virtual bool IsRange(string ID_)
    {
      return false;
    }

    /// <summary>帳票の印刷クラスを作る</summary>
    protected virtual PrintClass LoadPrintClass(string ID_)
    {
      return null;
    }

    /// <summary>範囲指定の選択を印刷クラスに渡す</summary>
    protected virtual void SetSelectedItems(PrintClass Pc_, string ID_)
    {
      // The direct cast throws if the stored value is not a bool[]. A subclass that stores another
      // type has to override this; IsPrintHantei uses an as-cast, so it treats such a value as
      // null and returns true.
      Pc_.SetSelectedItems((bool[])this.RangeItems[ID_]);
    }

    /// <summary>印刷するものがあるか（範囲指定が空、またはひとつでも選ばれている）</summary>
    protected virtual bool IsPrintHantei(string ID_)
    {
      bool[] items = this.RangeItems[ID_] as bool[];
      if (items == null || items.Length == 0)
      {
        return true;
      }
      // Example: {false, true, false} prints, while {false, false} makes GetPrintOutDocument skip
      // the form.
      return Array.IndexOf(items, true) >= 0;
    }

    /// <summary>全選択ボタンで選ぶ帳票か（入力のある帳票）</summary>
    protected virtual bool onSelectAll(DataManager dm_, string CellID_)
    {
      // SelectCurrent calls this once per row and candidate column, passing the row's form ID.
      return FendevioShared37.FendevioShared.IsSelect(dm_, CellID_);
    }

    /// <summary>チェックされたセル（提出用・入力用・控用）から印刷する部数のフラグ（1=提出用、2=入力用、4=控用）を足す</summary>
    protected virtual void HoteiPrintHantei(DataGridViewRow _row, DataGridViewCell _cell, ref int _targetflags)
    {
      // Only the three copy columns contribute; any other column index leaves the flags unchanged.
      // Bits are OR-ed, so counting a column twice changes nothing.
      switch (_cell.ColumnIndex)
      {
        case CELL_TEISHUTSU: _targetflags |= (int)Targets.提出用; break;
        case CELL_NYURYOKU: _targetflags |= 2; break;
        case CELL_HIKAE: _targetflags |= (int)Targets.控用; break;
      }
    }

    #endregion

    #region 帳票一覧

    /// <summary>
    /// 帳票情報（FORMINFO）のうち分類 form_ の帳票を grid_ に並べる。IsID が false の帳票は除く。
    /// 帳票情報の Teishutsu が true の帳票は提出用・控用を、false の帳票は印刷（提出用の列）だけを選べる。
    /// 範囲指定のある帳票（IsRange）は範囲指定ボタンを出す。
    /// </summary>
    protected void SetHandGridView(HandDataGridView grid_, string form_)
    {
      // Row height scales with vertical DPI: at 96 dpi it stays 25, and at 144 dpi 25 × 1.5 = 37.5
      // truncates to 37.
      using (Graphics g = Graphics.FromHwnd(this.Handle))
      {
        grid_.RowTemplate.Height = (int)(25 * g.DpiY / 96f);
      }
      // A null or empty catalogue leaves the grid without rows.
      string xml = new DrawClass().LoadLibrary("FORMINFO", PRINTDATADLL, "XML");
      if (string.IsNullOrEmpty(xml))
      {
        return;
      }
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xml);
      // FORM elements are matched at any depth. The category is the element's namespace URI, so
      // only elements whose namespace equals form_ and that have an ID child are listed.
      foreach (XmlElement form in doc.DocumentElement.GetElementsByTagName("FORM"))
      {
        if (form.NamespaceURI != form_ || form["ID"] == null)
        {
          continue;
        }
        // The ID is trimmed so surrounding whitespace in the XML does not affect IsID, IsRange,
        // RangeItems or LoadPrintClass.
        string id = form["ID"].InnerText.Trim();
        if (!IsID(id, form_))
        {
          continue;
        }
        bool teishutsu = GetFlag(form, "Teishutsu");
        DataGridViewRow row = grid_.Rows[grid_.Rows.Add()];
        string number = form["FormNumber"] == null ? "" : form["FormNumber"].InnerText;
        row.Cells[CELL_NUMBER].Value = number;
        // The form-number column stays hidden unless at least one listed form has a non-empty
        // number.
        if (number.Length > 0)
        {
          grid_.Columns[CELL_NUMBER].Visible = true;
        }
        row.Cells[CELL_TITLE].Value = form["Title"] == null ? "" : form["Title"].InnerText;
        // Every checkbox starts unchecked because SetCell writes false. The flag only decides
        // whether the cell is enabled and shown.
        SetCell(row, CELL_COLOR, GetFlag(form, "Color"));
        SetCell(row, CELL_TEISHUTSU, true);
        SetCell(row, CELL_NYURYOKU, GetFlag(form, "Nyuryoku"));
        SetCell(row, CELL_HIKAE, teishutsu);
        SetCell(row, CELL_BESSHI, GetFlag(form, "Besshi"));
        row.Cells[CELL_ID].Value = id;

        // IsRange runs once per listed row, and this is where subclasses fill DBTableName and
        // RangeItems for that form.
        bool range = IsRange(id);
        DataGridViewDisableButtonCell button = (DataGridViewDisableButtonCell)row.Cells[CELL_RANGE];
        button.EnabledCell = range;
        button.VisibleCell = range;
        if (range)
        {
          // The range column is shown as soon as one row in the grid has a range. Rows without one
          // keep a hidden, disabled button cell.
          grid_.Columns[CELL_RANGE].Visible = true;
        }
      }
    }

    private static bool GetFlag(XmlElement form_, string name_)
    {
      bool value;
      // True only when the child element exists and its trimmed text parses as a boolean true. "
      // True " gives true; "1", "yes" or a missing element give false.
      return form_[name_] != null && bool.TryParse(form_[name_].InnerText.Trim(), out value) && value;
    }

    private static void SetCell(DataGridViewRow row_, int cellNo_, bool enabled_)
    {
      DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell)row_.Cells[cellNo_];
      // EnabledCell and VisibleCell together decide whether IsUsable treats the cell as a live
      // checkbox.
      cell.Value = false;
      cell.EnabledCell = enabled_;
      cell.VisibleCell = enabled_;
    }

    /// <summary>直前に処理したクリック（同じグリッドにこのハンドラが重ねて登録されていても1回だけ処理する）</summary>
    private DataGridViewCellEventArgs lastClick;

    /// <summary>帳票一覧の範囲指定ボタン・チェックボックスが押されたとき</summary>
    protected void handDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      // Clicks on a header row or column arrive with index -1 and are ignored.
      if (e.RowIndex < 0 || e.ColumnIndex < 0 || ReferenceEquals(e, this.lastClick))
      {
        return;
      }
      this.lastClick = e;
      DataGridView grid = (DataGridView)sender;
      DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
      if (cell is DataGridViewCheckBoxCell)
      {
        // チェックをすぐ値に反映する
        grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        return;
      }
      DataGridViewDisableButtonCell button = cell as DataGridViewDisableButtonCell;
      // The event is raised only for a button that SetHandGridView enabled and showed, and only if
      // a handler is attached.
      if (button == null || !button.EnabledCell || !button.VisibleCell || onRangeButtonClick == null)
      {
        return;
      }
      DataGridViewRow row = grid.Rows[e.RowIndex];
      string id = Convert.ToString(row.Cells[CELL_ID].Value);
      // The title joins form number and name with a space and trims it. A form without a number
      // gives just its name: "" and "X" give "X".
      string title = string.Format("{0} {1}", Convert.ToString(row.Cells[CELL_NUMBER].Value), Convert.ToString(row.Cells[CELL_TITLE].Value)).Trim();
      // The finally block restores the cursor even if the handler throws.
      this.Cursor = Cursors.WaitCursor;
      try
      {
        onRangeButtonClick(id, title);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>帳票一覧で Tab キーを押したとき：セルではなく次（Shift+Tab は前）のコントロールへ移る</summary>
    protected void handDataGridView_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Tab)
      {
        // Moves forward unless the modifiers are exactly Shift. Setting Handled stops the grid
        // from moving between its own cells.
        SelectNextControl((Control)sender, !e.Modifiers.Equals(Keys.Shift), true, true, true);
        e.Handled = true;
      }
    }

    /// <summary>帳票一覧のグリッド（tabPrintList のページにあるもの、タブの並び順）</summary>
    protected HandDataGridView[] GetGridViews()
    {
      ArrayList list = new ArrayList();
      // All tabs are walked, hidden or not, so grids on hidden tabs still take part in printing
      // and in clearing ticks.
      foreach (UltraTab tab in this.tabPrintList.Tabs)
      {
        if (tab.TabPage == null)
        {
          continue;
        }
        foreach (Control c in tab.TabPage.Controls)
        {
          if (c is HandDataGridView)
          {
            list.Add(c);
          }
        }
      }
      // A page holding several grids contributes each of them, in control order within the page.
      return (HandDataGridView[])list.ToArray(typeof(HandDataGridView));
    }

    /// <summary>選択中のタブのグリッド</summary>
    private HandDataGridView GetCurrentGridView()
    {
      UltraTab tab = this.tabPrintList.SelectedTab;
      if (tab == null || tab.TabPage == null)
      {
        return null;
      }
      // Only the first grid found on the selected page is used.
      foreach (Control c in tab.TabPage.Controls)
      {
        if (c is HandDataGridView)
        {
          return (HandDataGridView)c;
        }
      }
      return null;
    }

    /// <summary>使えるチェックボックスか</summary>
    private static bool IsUsable(DataGridViewRow row_, int cellNo_)
    {
      DataGridViewDisableCheckBoxCell cell = row_.Cells[cellNo_] as DataGridViewDisableCheckBoxCell;
      // A cell is usable only if it is a disable-checkbox cell, visible in its row and column, and
      // enabled and shown by SetHandGridView.
      return cell != null && row_.Visible && cell.Visible && cell.VisibleCell && cell.EnabledCell;
    }

    private static bool IsChecked(DataGridViewRow row_, int cellNo_)
    {
      // A null or non-bool value counts as unchecked.
      return IsUsable(row_, cellNo_) && row_.Cells[cellNo_].Value is bool && (bool)row_.Cells[cellNo_].Value;
    }

    /// <summary>選択中のタブの入力のある帳票の cellNos_ の列を選ぶ（全部選ばれていれば外す）</summary>
    private void SelectCurrent(params int[] cellNos_)
    {
      HandDataGridView grid = GetCurrentGridView();
      if (grid == null)
      {
        return;
      }
      // Pending edits are ended first so a checkbox ticked just before the button is counted with
      // its new value.
      grid.EndEdit();
      bool allChecked = true;
      ArrayList targets = new ArrayList();
      foreach (DataGridViewRow row in grid.Rows)
      {
        foreach (int cellNo in cellNos_)
        {
          // A cell becomes a target only if it is usable and onSelectAll accepts the row's ID for
          // the current DataManager.
          if (IsUsable(row, cellNo) && onSelectAll(this.DataManager, Convert.ToString(row.Cells[CELL_ID].Value)))
          {
            targets.Add(row.Cells[cellNo]);
            allChecked &= IsChecked(row, cellNo);
          }
        }
      }
      // If any target is unchecked, all targets become checked; only when every target is already
      // checked are they all cleared. Example: three targets with two checked become three
      // checked, and a second click clears all three. With no targets nothing changes.
      foreach (DataGridViewCell cell in targets)
      {
        cell.Value = !allChecked;
      }
    }

    private void buttonAllSelect_Click(object sender, EventArgs e)
    {
      // Both copy columns are handled together, so one unchecked cell in either column checks
      // every target in both.
      SelectCurrent(CELL_TEISHUTSU, CELL_HIKAE);
    }

    private void buttonTeishutsuSelect_Click(object sender, EventArgs e)
    {
      SelectCurrent(CELL_TEISHUTSU);
    }

    private void buttonHikaeSelect_Click(object sender, EventArgs e)
    {
      SelectCurrent(CELL_HIKAE);
    }

    #endregion

    #region 印刷

    /// <summary>
    /// チェックされた帳票の印刷クラスを作り、ひとつの文書にまとめる。
    /// 行ごとに、チェックされた列から部数のフラグ（HoteiPrintHantei）を作り、範囲指定のある帳票は
    /// 何も選ばれていなければ除き（IsPrintHantei）、選択を渡す（SetSelectedItems）。
    /// 帳票ID に "_C" を含む帳票（カラー用）とカラーの列がチェックされた帳票はカラーで印刷する。
    /// </summary>
    protected HandDocument GetPrintOutDocument()
    {
      HandDocument doc = new HandDocument();
      doc.PrintMode = this.PrintMode;
      foreach (HandDataGridView grid in GetGridViews())
      {
        // Ends edits on every grid so ticks still in edit mode are counted.
        grid.EndEdit();
        foreach (DataGridViewRow row in grid.Rows)
        {
          // Hidden rows and rows with fewer than nine cells are skipped.
          if (!row.Visible || row.Cells.Count <= CELL_ID)
          {
            continue;
          }
          int targetFlags = 0;
          // Each ticked copy column adds its flag through the overridable HoteiPrintHantei. A row
          // with no flags set is skipped.
          foreach (int cellNo in new int[] { CELL_TEISHUTSU, CELL_NYURYOKU, CELL_HIKAE })
          {
            if (IsChecked(row, cellNo))
            {
              HoteiPrintHantei(row, row.Cells[cellNo], ref targetFlags);
            }
          }
          if (targetFlags == 0)
          {
            continue;
          }
          string id = Convert.ToString(row.Cells[CELL_ID].Value);
          // Range handling depends only on the key being present. A range form whose selection is
          // all false is skipped before its print class is built.
          bool hasRange = this.RangeItems.ContainsKey(id);
          if (hasRange && !IsPrintHantei(id))
          {
            continue;
          }
          PrintClass pc = LoadPrintClass(id);
          // Forms that LoadPrintClass cannot build (null, as in the base) and print classes
          // without draw classes are skipped without a message.
          if (pc == null)
          {
            continue;
          }
          if (hasRange)
          {
            SetSelectedItems(pc, id);
          }
          if (pc.DrawClasses.Count == 0)
          {
            continue;
          }
          pc.TargetFlags = targetFlags;
          ((DrawClass)pc.DrawClasses[0]).IsColor = id.IndexOf("_C", StringComparison.Ordinal) >= 0 || IsChecked(row, CELL_COLOR);
          // Draw classes are appended in tab order, then row order, which is the order they reach
          // the document.
          doc.DrawClassList.AddRange(pc.DrawClasses);
        }
      }
      return doc;
    }

    /// <summary>印刷する。0 正常、-1 中止、-2 印刷する対象がない。</summary>
    protected override int OnPrintOut()
    {
      int ret = -2;
      // The document is built outside the try but disposed in finally on every return path,
      // including the early -2 return.
      HandDocument doc = GetPrintOutDocument();
      try
      {
        if (doc.DrawClassList.Count == 0)
        {
          return ret;
        }
        doc.DocumentName = this.Text;
        // Settings and printable area come from the PrinterManager that the combo box keeps
        // current. The base click handler has already set its paper size.
        doc.PrinterSettings = this.Printer.PrinterSettings;
        doc.PrintableRect = this.Printer.PrintableRect;
        doc.Print();
        // An aborted print gives -1, which the base click handler treats as neither success nor
        // nothing-to-print.
        ret = doc.IsAbort ? -1 : 0;
        // Ticks are cleared only after a successful print when IsCheckOff is set. Only usable copy
        // cells are cleared, so colour ticks remain.
        if (ret == 0 && this.IsCheckOff)
        {
          foreach (HandDataGridView grid in GetGridViews())
          {
            foreach (DataGridViewRow row in grid.Rows)
            {
              foreach (int cellNo in new int[] { CELL_TEISHUTSU, CELL_NYURYOKU, CELL_HIKAE })
              {
                if (IsUsable(row, cellNo))
                {
                  row.Cells[cellNo].Value = false;
                }
              }
            }
          }
        }
      }
      finally
      {
        doc.Dispose();
      }
      return ret;
    }

    #endregion
  }
}
