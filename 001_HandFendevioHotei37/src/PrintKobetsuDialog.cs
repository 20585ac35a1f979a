/*
 * Print dialog that takes a prepared HandDocument, lets the user pick the output kinds (flag 1 and
 * flag 4) and a page range, and then prints to the chosen printer. Document and ID must be set
 * before the form loads, because the Load handler reads both to set up the check boxes, range box
 * and tabs. The overridden OnPrintOut turns the check boxes into TargetFlags, applies the page
 * range to the document's printer settings and prints. For ID "GENHYO_20" it rebuilds the draw
 * list from DataManager through SetDrawGENHYO, trims it for the chosen pages, and afterwards puts
 * back a list holding only the flag-1 set. The two Leave handlers keep the start and end numbers
 * in order and within MaxPageNo.
 */
namespace Hand.Fendevio.Hotei37
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Hand.Fendevio.Lambda;
    using Hand.Fendevio.Lambda.Print;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;

    public class PrintKobetsuDialog : HandPrintDialogBase
    {
        /// <summary>
        /// Page to print when "current page" is chosen; OnPrintOut copies it into FromPage/ToPage,
        /// and for GENHYO_20 with both flags it selects which entries are removed (1 versus any
        /// other value).
        /// </summary>
        private int currentPageNo;
        /// <summary>
        /// Set only through the Document setter, which builds a new HandDocument; OnPrintOut
        /// clears, rebuilds and trims this instance's DrawClassList.
        /// </summary>
        private HandDocument printDocument = null;
        private IContainer components = null;
        private UltraGroupBox groupBoxRange;
        private HandNumericEditor editorMaxNo;
        private HandNumericEditor editorMinNo;
        private UltraLabel labelStart;
        private UltraLabel labelEnd;
        private RadioButton radioButtonRange;
        private RadioButton radioButtonPage;
        private RadioButton radioButtonAll;
        private UltraGroupBox groupBoxTarget;
        private UltraCheckEditor checkBoxHikae;
        private UltraCheckEditor checkBoxTeishutsu;
        /// <summary>
        /// Report kind read by the Load switch and by OnPrintOut; the value "GENHYO_20" turns on
        /// the rebuild-and-trim path.
        /// </summary>
        private string id = null;
        /// <summary>
        /// View index, used both to select the row passed to PrintClass.SetSelectedItems and to
        /// look up the KSYAIN1 row in OnPrintOut.
        /// </summary>
        private int rowIndex;

        /// <summary>
        /// 現在のページ番号
        /// </summary>
        public int CurrentPageNo
        {
            get { return this.currentPageNo; }
            set { this.currentPageNo = value; }
        }

        /// <summary>
        /// 印刷ドキュメント
        /// </summary>
        public HandDocument Document
        {
            get { return this.printDocument; }
            set
            {
                // Builds a new HandDocument from the given one's draw-class entries and document
                // name; no other property of value is carried over here, and a null value throws
                // when its list is read.
                this.printDocument = new HandDocument();
                foreach (DrawClass drawclass in value.DrawClassList)
                {
                    this.printDocument.DrawClassList.Add((DrawClass)drawclass);
                }
                this.printDocument.DocumentName = value.DocumentName;
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return this.id; }
            set { this.id = value; }
        }


        /// <summary>
        /// 印刷対象（1:提出用 4:控用）
        /// </summary>
        private int Target
        {
            // Bit flags: 1 when the submission box is checked, 4 when the copy box is checked, so
            // both give 5 and neither gives 0, which makes OnPrintOut return -2 without printing.
            get { return (this.checkBoxTeishutsu.Checked ? 1 : 0) | (this.checkBoxHikae.Checked ? 4 : 0); }
        }


        /// <summary>
        /// ビューインデックス
        /// </summary>
        public int RowIndex
        {
            // Write-only; it must be set before printing a GENHYO_20 report, since SetDrawGENHYO
            // and the KSYAIN1 lookup both read it.
            set { this.rowIndex = value; }
        }

        /// <summary>
        /// Starts in printer mode, and the help button is hidden even though the designer code also
        /// sets it invisible.
        /// </summary>
        public PrintKobetsuDialog()
        {
            this.InitializeComponent();
            this.PrintMode = PrintMode.プリンタ;

            // 印刷設定ボタンを非表示
            this.buttonHelp.Hide();
        }

        /// <summary>
        /// The size is set before the base setup runs and then reapplied through Utility together
        /// with the minimum size of 693 by 470.
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            this.Size = new System.Drawing.Size(780, 580);
            base.BeforeLoadFormSetting();
            Utility.FormMinimumSizeChange(this, new Size(693, 470));
            Utility.FormSizeChange(this, new Size(780, 580));
        }
        

        // ウインドウロード
        private void PrintKobetsuDialog_Load(object sender, EventArgs e)
        {
            // ヘッダーフッター設定
            HoteiUtility.SetHeaderFooter(this.HeaderFooter);

            // タイトル
            this.Text = string.Format("印刷[{0}]", this.Document.DocumentName);

            // 対象
            DrawClass drawclass = (DrawClass)this.Document.DrawClassList[0];
            // The submission box is both enabled and checked from the first draw class, so Target
            // starts at 1 when that class allows submission output and at 0 otherwise;
            // DrawClassList[0] throws if the list is empty.
            this.checkBoxTeishutsu.Enabled = this.checkBoxTeishutsu.Checked = drawclass.Target.提出用;
            // The copy box is only enabled here and never pre-checked, so the user must opt in to
            // flag 4.
            this.checkBoxHikae.Enabled = drawclass.Target.控用;

            // 最大ページ数
            this.editorMaxNo.Value = this.Document.MaxPageNo;
            // A one-page document keeps the range box disabled with the designer's default
            // "current page" choice; OnPrintOut also skips all range handling when MaxPageNo is 1
            // or less.
            this.groupBoxRange.Enabled = (this.Document.MaxPageNo > 1); // 現在のページ/ページ指定の有効化

            // Each branch sets captions and the visibility of tabs 2 and 3; branches that hide
            // groupBoxTarget still leave Target reading the check-box states set above.
            switch (this.ID)
            {
                case "DATLST":
                case "LOGLST":
                    this.groupBoxTarget.Visible = false;
                    this.tabPrint.Tabs[2].Visible = false;	//【行交互】タブ
                    this.tabPrint.Tabs[3].Visible = false;	//【複数罫線中括弧】タブ
                    break;
                case "GHOTEI":
                case "GHOTEI_2":
				case "GHOTEI_3":    // 【18-0001】 2018年度版(鹿児島県対応)
				case "GHOTEI_4":    // 【20-0001】 2020年度版
                    this.checkBoxTeishutsu.Text = "カラー(提出用)";
                    this.checkBoxHikae.Text = "白黒(控用)";
                    this.tabPrint.Tabs[2].Visible = true;	//【行交互】タブ
                    this.tabPrint.Tabs[3].Visible = true;	//【複数罫線中括弧】タブ
                    break;
                case "GENHYO_20":   // 【13-0003】 2013年度診療報酬改定対応
                    this.checkBoxTeishutsu.Text = "カラー";
                    this.checkBoxHikae.Text = "白黒";
                    this.tabPrint.Tabs[2].Visible = true;	//【行交互】タブ
                    this.tabPrint.Tabs[3].Visible = false;	//【複数罫線中括弧】タブ
                    break;

                // The configured summary print style picks between the two-choice colour/mono
                // layout (style 0) and the single mono option with the target box hidden.
                case "SOKATU":
                    if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SokatuPrintStyle == 0)
                    {
                        this.checkBoxTeishutsu.Text = "カラー";
                        this.checkBoxHikae.Text = "白黒";
                        this.tabPrint.Tabs[2].Visible = true;   //【行交互】タブ
                        this.tabPrint.Tabs[3].Visible = false;  //【複数罫線中括弧】タブ
                    }
                    else
                    {
                        // With the target box and copy box hidden, only the submission box's state
                        // from the first draw class can reach Target, so output is flag 1 or
                        // nothing.
                        this.groupBoxTarget.Visible = false;
                        this.checkBoxTeishutsu.Text = "白黒";
                        this.checkBoxHikae.Visible = false;
                        this.tabPrint.Tabs[2].Visible = true;   //【行交互】タブ
                        this.tabPrint.Tabs[3].Visible = false;  //【複数罫線中括弧】タブ
                    }
                    break;

                // Any other ID gets the same single-option layout as the non-zero SOKATU style.
                default:
                    this.groupBoxTarget.Visible = false;
                    this.checkBoxTeishutsu.Text = "白黒";
                    this.checkBoxHikae.Visible = false;
                    this.tabPrint.Tabs[2].Visible = true;	//【行交互】タブ
                    this.tabPrint.Tabs[3].Visible = false;	//【複数罫線中括弧】タブ
                    break;
            }

            // Tooltips follow the global setting read when the form loads.
            this.ultraToolTipManagerBase.Enabled = ConfigManager.GetInstance().Setting.IsTooltipShow;
        }

        // 印刷範囲の変更
        private void radioButtonRange_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both check and uncheck, so the editors and labels are
            // enabled only while "page range" is the selected option.
            this.editorMaxNo.Enabled = this.editorMinNo.Enabled = this.labelEnd.Enabled = this.labelStart.Enabled = ((RadioButton)sender).Checked;
        }

        /// <summary>
        /// Returns -2 when no output kind is checked, -1 when the document reports an abort, and 0
        /// after a finished print; any exception is passed on after cleanup.
        /// </summary>
        protected override int OnPrintOut()
        {
            int result = this.Target;
            if (!result.Equals(0))
            {
                // 帳票設定
                if (this.ID == "GENHYO_20")
                {   // 【13-0003】 2013年度診療報酬改定対応
                    // 作り直す
                    this.Document.DrawClassList.Clear();
                    // SetDrawGENHYO appends, so with Target 5 the list holds the flag-1 set
                    // followed by the flag-4 set; the index-based removals below depend on this
                    // order.
                    if ((this.Target & 1) != 0)
                        this.SetDrawGENHYO(1);
                    if ((this.Target & 4) != 0)
                        this.SetDrawGENHYO(4);
                }
                else
                {
                    foreach (DrawClass drawclass in this.Document.DrawClassList)
                    {
                        // For other reports the existing entries are kept, and each gets the
                        // combined flag value, for example 5 when both boxes are checked.
                        drawclass.TargetFlags = this.Target;
                    }
                }

                try
                {
                    // The printer choice is copied into the document before any page range is
                    // written, because the later FromPage/ToPage lines write into
                    // Document.PrinterSettings.
                    this.Document.PrinterSettings = this.Printer.PrinterSettings;	// プリンタ
                    this.Document.PrintableRect = this.Printer.PrintableRect;
                    if (this.Document.MaxPageNo > 1)
                    {
                        if (this.ID == "GENHYO_20")
                        {
                            if (this.radioButtonPage.Checked)
                            {   // 現在のページ
                                // With both kinds selected, a page number cannot pick one page of
                                // each set, so the whole document is printed and unwanted entries
                                // are removed instead.
                                if (this.Target == 5)
                                {   // 提出用/控用
                                    this.Document.DefaultPageSettings.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;

                                    // 呼出した行
                                    DB.KSYAIN1Row ksyainRow = this.DataManager.T.Tables["KSYAIN1"].Select(string.Format("VIEWIDX = {0}", this.rowIndex))[0] as DB.KSYAIN1Row;
                                    // 提出用が選択できないページを削るため
                                    if ((this.DataManager.T.Tables["KOBETU6"].Select(string.Format("VIEWIDX = {0}", ksyainRow.C1))[0] as DB.KOBETU6Row).C1062 == 0)
                                    {
                                        // Trimming runs only when C1062 of the matching KOBETU6
                                        // row is 0; otherwise all entries print. Both
                                        // Select(...)[0] calls throw when no row matches.
                                        if (this.CurrentPageNo == 1)
                                        {   // 外来診療報酬明細書

                                            // 提出用の2枚目と控用の1枚目を削る
                                            this.Document.DrawClassList.RemoveAt(3);
                                            // The higher index is removed first so the lower index
                                            // still points at the intended entry; for example,
                                            // from four entries 0 to 3, removing 3 then 1 leaves
                                            // the original 0 and 2. Fewer than four entries makes
                                            // RemoveAt throw, which the catch below handles.
                                            this.Document.DrawClassList.RemoveAt(1);
                                        }
                                        else
                                        {   // 入院診療報酬明細書

                                            // 提出用の1枚目と控用の2枚目を削る
                                            this.Document.DrawClassList.RemoveAt(2);
                                            this.Document.DrawClassList.RemoveAt(0);
                                        }
                                    }
                                }
                                else
                                {   // 提出用のみ/控用のみ
                                    // A single kind needs no trimming: the printer range is
                                    // limited to the current page.
                                    this.Document.DefaultPageSettings.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
                                    this.Document.PrinterSettings.FromPage = this.CurrentPageNo;
                                    this.Document.PrinterSettings.ToPage = this.CurrentPageNo;
                                }
                            }
                            else if (this.radioButtonRange.Checked)
                            {   // ページ指定
                                // Calling the Leave handlers directly applies their clamping even
                                // if the editors never lost focus, for example start 5 and end 3
                                // becomes 3 to 3.
                                this.editorMinNo_Leave(this.editorMinNo, null);
                                this.editorMaxNo_Leave(this.editorMaxNo, null);

                                // 未検査エラー対応
                                int value;
                                // If the text parses to 0, the start is forced to 1 and the end is
                                // then set to the start, so "0" to "0" becomes 1 to 1.
                                if (int.TryParse(this.editorMinNo.Text, out value))
                                {
                                    if (value == 0)
                                    {
                                        this.editorMinNo.Value = 1;
                                    }
                                }
                                if(int.TryParse(this.editorMaxNo.Text, out value))
                                {
                                    if (value == 0)
                                    {
                                        this.editorMaxNo.Value = this.editorMinNo.Value;
                                    }
                                }
                                // Only the exact ranges 1 to 1 and 2 to 2 trim entries; any other
                                // range with both kinds, such as 1 to 2, prints every entry.
                                if (this.Target == 5)
                                {   // 提出用/控用
                                    this.Document.DefaultPageSettings.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;

                                    // 提出用が選択できないページを削るため
                                    if (Convert.ToInt32(this.editorMinNo.Value) == 1 && Convert.ToInt32(this.editorMaxNo.Value) == 1)
                                    {

                                        // 提出用の2枚目と控用の1枚目を削る
                                        this.Document.DrawClassList.RemoveAt(3);
                                        this.Document.DrawClassList.RemoveAt(1);
                                    }
                                    else if (Convert.ToInt32(this.editorMinNo.Value) == 2 && Convert.ToInt32(this.editorMaxNo.Value) == 2)
                                    {

                                        // 提出用の1枚目と控用の2枚目を削る
                                        this.Document.DrawClassList.RemoveAt(2);
                                        this.Document.DrawClassList.RemoveAt(0);
                                    }
                                }
                                else
                                {   // 提出用のみ/控用のみ
                                    // For a single kind the clamped editor values go straight into
                                    // FromPage and ToPage, for example 2 to 2 for a two-page
                                    // document.
                                    this.Document.PrinterSettings.FromPage = Convert.ToInt32(this.editorMinNo.Value);
                                    this.Document.PrinterSettings.ToPage = Convert.ToInt32(this.editorMaxNo.Value);
                                    this.Document.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
                                }
                            }
                            else
                            {   // すべてのページ
                                this.Document.DefaultPageSettings.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                            }
                        }
                        else
                        {
                            // Non-GENHYO reports use only the printer page range and keep all draw
                            // entries.
                            if (this.radioButtonPage.Checked)
                            {   // 現在のページ
                                this.Document.DefaultPageSettings.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
                                this.Document.PrinterSettings.FromPage = this.CurrentPageNo;
                                this.Document.PrinterSettings.ToPage = this.CurrentPageNo;
                            }
                            else if (this.radioButtonRange.Checked)
                            {   // ページ指定
                                // Same clamping and zero handling as the GENHYO_20 range branch
                                // before the values are read.
                                this.editorMinNo_Leave(this.editorMinNo, null);
                                this.editorMaxNo_Leave(this.editorMaxNo, null);

                                // 未検査エラー対応
                                int value;
                                if (int.TryParse(this.editorMinNo.Text, out value))
                                {
                                    if (value == 0)
                                    {
                                        this.editorMinNo.Value = 1;
                                    }
                                }
                                if (int.TryParse(this.editorMaxNo.Text, out value))
                                {
                                    if (value == 0)
                                    {
                                        this.editorMaxNo.Value = this.editorMinNo.Value;
                                    }
                                }
                                this.Document.PrinterSettings.FromPage = Convert.ToInt32(this.editorMinNo.Value);
                                this.Document.PrinterSettings.ToPage = Convert.ToInt32(this.editorMaxNo.Value);
                                this.Document.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
                            }
                            else
                            {   // すべてのページ
                                this.Document.DefaultPageSettings.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                            }
                        }
                    }

                    // 印刷
                    this.Document.Print();

                    // After a successful print the list is rebuilt with the flag-1 set only, the
                    // same state the catch block restores.
                    if (this.ID == "GENHYO_20")
                    {   // 【13-0003】 2013年度診療報酬改定対応
                        // 作り直す
                        this.Document.DrawClassList.Clear();
                        this.SetDrawGENHYO(1);
                    }

                    // A finished call to Print still returns -1 when IsAbort is set.
                    result = this.Document.IsAbort ? -1 : 0;
                }
                catch
                {
                    // An open printing progress dialog is closed before the exception is passed
                    // on.
                    if (this.Document.PrintingDlg != null)
                        this.Document.PrintingDlg.Close();

                    // 帳票設定戻す
                    if (this.ID == "GENHYO_20")
                    {   // 【13-0003】 2013年度診療報酬改定対応
                        // The list is reset to the flag-1 set so that trimmed or doubled entries
                        // do not remain after a failure.
                        this.Document.DrawClassList.Clear();
                        this.SetDrawGENHYO(1);
                    }

                    // A bare throw keeps the original exception and stack for the caller.
                    throw;
                }
            }
            else
            {
                return -2;
            }
            return result;
        }

        /// <summary>
        /// Loads a fresh PrintClass for this ID from DataManager, selects the row at rowIndex,
        /// stamps every draw class with the single flag target_ (1 or 4) and appends them, so
        /// calling it once per flag builds the two sets in call order.
        /// </summary>
        private void SetDrawGENHYO(int target_)
        {
            // 診療報酬明細書改定対応
            PrintClass printclass = PrintHotei.Load(this.ID, this.DataManager, true, false, false);
            printclass.SetSelectedItems(this.rowIndex);
            // 印刷対象のセット
            foreach (DrawClass drawClass in printclass.DrawClasses)
            {
                drawClass.TargetFlags = target_;
            }
            this.Document.DrawClassList.AddRange(printclass.DrawClasses);
        }

        private void buttonPrintOut_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// 開始番号のフォーカス消失を監視し、終了番号を超えていたら終了番号に置き換えます。
        /// </summary>
        private void editorMinNo_Leave(object sender, EventArgs e)
        {
            // Pulls the start number down to the end number, for example start 7 and end 4 becomes
            // start 4; the end is left unchanged.
            if (Convert.ToInt32(this.editorMinNo.Value) > Convert.ToInt32(this.editorMaxNo.Value))
            {
                this.editorMinNo.Value = this.editorMaxNo.Value;
            }
        }

        /// <summary>
        /// 終了番号のフォーカス消失を監視し、
        /// 開始番号を終了番号が下回っていたら開始番号に置き換える
        /// 終了番号を最大値以上であれば最大値に置きかえる
        /// </summary>
        private void editorMaxNo_Leave(object sender, EventArgs e)
        {
            // Raises the end to the start when it is below it, and only otherwise caps it at
            // MaxPageNo, for example end 9 becomes 2 for a two-page document.
            if (Convert.ToInt32(this.editorMinNo.Value) > Convert.ToInt32(this.editorMaxNo.Value))
            {
                this.editorMaxNo.Value = this.editorMinNo.Value;
            }
            else if (Convert.ToInt32(this.editorMaxNo.Value) > this.Document.MaxPageNo)
                this.editorMaxNo.Value = this.Document.MaxPageNo;
        }

        /// <summary>
        /// Enter moves focus to the next tab-stop control and wraps around; only Shift exactly,
        /// with no other modifier, moves backward.
        /// </summary>
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bool forward = (e.Modifiers == Keys.Shift) ? false : true;
                this.SelectNextControl(this.ActiveControl, forward, true, true, true);
                // Marking the key as handled keeps Enter from reaching the focused control or the
                // form's default handling.
                e.Handled = true;
            }
        }
        /// <summary>
        /// 使用されているリソースに対してクリーンアップを行います。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container before the base class disposes the form.
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("入力のある全ての帳票を選択します", Infragistics.Win.ToolTipImage.Default, "全選択", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("ヘルプを表示します", Infragistics.Win.ToolTipImage.Default, "ヘルプ", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("入力のある控用の帳票を選択します", Infragistics.Win.ToolTipImage.Default, "控用選択", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo4 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("入力のある提出用の帳票を選択します", Infragistics.Win.ToolTipImage.Default, "提出用選択", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo6 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("使用するプリンタを選択してください", Infragistics.Win.ToolTipImage.Default, "使用するプリンタ", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo5 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("印字位置調整を行います\r\n印刷した時に印字位置がずれてしまう場合にご使用ください", Infragistics.Win.ToolTipImage.Default, "印字位置調整", Infragistics.Win.DefaultableBoolean.True);
            this.groupBoxRange = new Infragistics.Win.Misc.UltraGroupBox();
            this.editorMaxNo = new Hand.Fendevio.Lambda.Print.HandNumericEditor();
            this.editorMinNo = new Hand.Fendevio.Lambda.Print.HandNumericEditor();
            this.labelStart = new Infragistics.Win.Misc.UltraLabel();
            this.labelEnd = new Infragistics.Win.Misc.UltraLabel();
            this.radioButtonRange = new System.Windows.Forms.RadioButton();
            this.radioButtonPage = new System.Windows.Forms.RadioButton();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.groupBoxTarget = new Infragistics.Win.Misc.UltraGroupBox();
            this.checkBoxHikae = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxTeishutsu = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrint)).BeginInit();
            this.tabPrint.SuspendLayout();
            this.tabPagePrint.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCopies)).BeginInit();
            this.panelPrinter.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRange)).BeginInit();
            this.groupBoxRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editorMaxNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editorMinNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxTarget)).BeginInit();
            this.groupBoxTarget.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxHikae)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxTeishutsu)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPrint
            // 
            this.tabPrint.Size = new System.Drawing.Size(764, 491);
            this.tabPrint.TabPageMargins.ForceSerialization = true;
            // 
            // tabPagePrint
            // 
            this.tabPagePrint.Size = new System.Drawing.Size(622, 489);
            // 
            // buttonPrintOut
            // 
            this.buttonPrintOut.Click += new System.EventHandler(this.buttonPrintOut_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBoxRange);
            this.panel3.Controls.Add(this.groupBoxTarget);
            this.panel3.Size = new System.Drawing.Size(618, 290);
            // 
            // buttonAllSelect
            // 
            ultraToolTipInfo2.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo2.ToolTipText = "入力のある全ての帳票を選択します";
            ultraToolTipInfo2.ToolTipTitle = "全選択";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonAllSelect, ultraToolTipInfo2);
            // 
            // buttonHelp
            // 
            ultraToolTipInfo1.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo1.ToolTipText = "ヘルプを表示します";
            ultraToolTipInfo1.ToolTipTitle = "ヘルプ";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHelp, ultraToolTipInfo1);
            this.buttonHelp.Visible = false;
            // 
            // HeaderFooter
            // 
            this.HeaderFooter.Size = new System.Drawing.Size(622, 489);
            // 
            // buttonHikaeSelect
            // 
            ultraToolTipInfo3.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo3.ToolTipText = "入力のある控用の帳票を選択します";
            ultraToolTipInfo3.ToolTipTitle = "控用選択";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHikaeSelect, ultraToolTipInfo3);
            // 
            // buttonTeishutsuSelect
            // 
            ultraToolTipInfo4.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo4.ToolTipText = "入力のある提出用の帳票を選択します";
            ultraToolTipInfo4.ToolTipTitle = "提出用選択";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonTeishutsuSelect, ultraToolTipInfo4);
            // 
            // comboBoxPrinters
            // 
            this.comboBoxPrinters.Size = new System.Drawing.Size(331, 28);
            ultraToolTipInfo6.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo6.ToolTipText = "使用するプリンタを選択してください";
            ultraToolTipInfo6.ToolTipTitle = "使用するプリンタ";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.comboBoxPrinters, ultraToolTipInfo6);
            // 
            // buttonAdjust
            // 
            ultraToolTipInfo5.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo5.ToolTipText = "印字位置調整を行います\r\n印刷した時に印字位置がずれてしまう場合にご使用ください";
            ultraToolTipInfo5.ToolTipTitle = "印字位置調整";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonAdjust, ultraToolTipInfo5);
            // 
            // groupBoxRange
            // 
            this.groupBoxRange.Controls.Add(this.editorMaxNo);
            this.groupBoxRange.Controls.Add(this.editorMinNo);
            this.groupBoxRange.Controls.Add(this.labelStart);
            this.groupBoxRange.Controls.Add(this.labelEnd);
            this.groupBoxRange.Controls.Add(this.radioButtonRange);
            this.groupBoxRange.Controls.Add(this.radioButtonPage);
            this.groupBoxRange.Controls.Add(this.radioButtonAll);
            this.groupBoxRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRange.Location = new System.Drawing.Point(0, 0);
            this.groupBoxRange.Name = "groupBoxRange";
            this.groupBoxRange.Size = new System.Drawing.Size(449, 290);
            this.groupBoxRange.TabIndex = 0;
            this.groupBoxRange.Text = "印刷範囲";
            this.groupBoxRange.UseAppStyling = false;
            // 
            // editorMaxNo
            // 
            this.editorMaxNo.AlwaysInEditMode = true;
            this.editorMaxNo.Enabled = false;
            this.editorMaxNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.editorMaxNo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.editorMaxNo.Location = new System.Drawing.Point(304, 129);
            this.editorMaxNo.MaskInput = "nnnn";
            this.editorMaxNo.MaxValue = 9999;
            this.editorMaxNo.MinValue = 1;
            this.editorMaxNo.Name = "editorMaxNo";
            this.editorMaxNo.PromptChar = ' ';
            this.editorMaxNo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.editorMaxNo.Size = new System.Drawing.Size(48, 24);
            this.editorMaxNo.TabIndex = 8;
            this.editorMaxNo.UseAppStyling = false;
            this.editorMaxNo.Value = 1;
            this.editorMaxNo.Leave += new System.EventHandler(this.editorMaxNo_Leave);
            // 
            // editorMinNo
            // 
            this.editorMinNo.AlwaysInEditMode = true;
            this.editorMinNo.Enabled = false;
            this.editorMinNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.editorMinNo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.editorMinNo.Location = new System.Drawing.Point(175, 129);
            this.editorMinNo.MaskInput = "nnnn";
            this.editorMinNo.MaxValue = 9999;
            this.editorMinNo.MinValue = 1;
            this.editorMinNo.Name = "editorMinNo";
            this.editorMinNo.PromptChar = ' ';
            this.editorMinNo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.editorMinNo.Size = new System.Drawing.Size(48, 24);
            this.editorMinNo.TabIndex = 7;
            this.editorMinNo.UseAppStyling = false;
            this.editorMinNo.Value = 1;
            this.editorMinNo.Leave += new System.EventHandler(this.editorMinNo_Leave);
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Enabled = false;
            this.labelStart.Location = new System.Drawing.Point(127, 133);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(45, 22);
            this.labelStart.TabIndex = 3;
            this.labelStart.Text = "開始：";
            this.labelStart.UseAppStyling = false;
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Enabled = false;
            this.labelEnd.Location = new System.Drawing.Point(238, 133);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(63, 22);
            this.labelEnd.TabIndex = 5;
            this.labelEnd.Text = "～ 終了：";
            this.labelEnd.UseAppStyling = false;
            // 
            // radioButtonRange
            // 
            this.radioButtonRange.AutoSize = true;
            this.radioButtonRange.Location = new System.Drawing.Point(10, 131);
            this.radioButtonRange.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonRange.Name = "radioButtonRange";
            this.radioButtonRange.Size = new System.Drawing.Size(113, 24);
            this.radioButtonRange.TabIndex = 2;
            this.radioButtonRange.Text = "ページ指定(&G)";
            this.radioButtonRange.UseVisualStyleBackColor = true;
            this.radioButtonRange.CheckedChanged += new System.EventHandler(this.radioButtonRange_CheckedChanged);
            this.radioButtonRange.KeyDown += new System.Windows.Forms.KeyEventHandler(Control_KeyDown);
            // 
            // radioButtonPage
            // 
            this.radioButtonPage.AutoSize = true;
            this.radioButtonPage.Checked = true;
            this.radioButtonPage.Location = new System.Drawing.Point(10, 85);
            this.radioButtonPage.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonPage.Name = "radioButtonPage";
            this.radioButtonPage.Size = new System.Drawing.Size(126, 24);
            this.radioButtonPage.TabIndex = 1;
            this.radioButtonPage.TabStop = true;
            this.radioButtonPage.Text = "現在のページ(&U)";
            this.radioButtonPage.UseVisualStyleBackColor = true;
            this.radioButtonPage.KeyDown += new System.Windows.Forms.KeyEventHandler(Control_KeyDown);
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Location = new System.Drawing.Point(10, 38);
            this.radioButtonAll.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(139, 24);
            this.radioButtonAll.TabIndex = 0;
            this.radioButtonAll.Text = "すべてのページ(&A)";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            this.radioButtonAll.KeyDown += new System.Windows.Forms.KeyEventHandler(Control_KeyDown);
            // 
            // groupBoxTarget
            // 
            this.groupBoxTarget.Controls.Add(this.checkBoxHikae);
            this.groupBoxTarget.Controls.Add(this.checkBoxTeishutsu);
            this.groupBoxTarget.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxTarget.Location = new System.Drawing.Point(449, 0);
            this.groupBoxTarget.Name = "groupBoxTarget";
            this.groupBoxTarget.Size = new System.Drawing.Size(169, 290);
            this.groupBoxTarget.TabIndex = 1;
            this.groupBoxTarget.Text = "印刷対象";
            this.groupBoxTarget.UseAppStyling = false;
            // 
            // checkBoxHikae
            // 
            this.checkBoxHikae.Enabled = false;
            this.checkBoxHikae.Location = new System.Drawing.Point(30, 131);
            this.checkBoxHikae.Name = "checkBoxHikae";
            this.checkBoxHikae.Size = new System.Drawing.Size(120, 20);
            this.checkBoxHikae.TabIndex = 1;
            this.checkBoxHikae.Text = "控　用";
            this.checkBoxHikae.UseAppStyling = false;
            this.checkBoxHikae.KeyDown += new System.Windows.Forms.KeyEventHandler(Control_KeyDown);
            // 
            // checkBoxTeishutsu
            // 
            this.checkBoxTeishutsu.Location = new System.Drawing.Point(30, 38);
            this.checkBoxTeishutsu.Name = "checkBoxTeishutsu";
            this.checkBoxTeishutsu.Size = new System.Drawing.Size(120, 20);
            this.checkBoxTeishutsu.TabIndex = 0;
            this.checkBoxTeishutsu.Text = "提出用";
            this.checkBoxTeishutsu.UseAppStyling = false;
            this.checkBoxTeishutsu.KeyDown += new System.Windows.Forms.KeyEventHandler(Control_KeyDown);
            // 
            // PrintKobetsuDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(764, 541);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.MinimumSize = new System.Drawing.Size(693, 470);
            this.Name = "PrintKobetsuDialog";
            this.Load += new System.EventHandler(this.PrintKobetsuDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrint)).EndInit();
            this.tabPrint.ResumeLayout(false);
            this.tabPagePrint.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCopies)).EndInit();
            this.panelPrinter.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRange)).EndInit();
            this.groupBoxRange.ResumeLayout(false);
            this.groupBoxRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editorMaxNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editorMinNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxTarget)).EndInit();
            this.groupBoxTarget.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxHikae)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxTeishutsu)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
