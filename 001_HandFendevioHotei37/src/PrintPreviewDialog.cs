/*
 * Shows a print preview whose print button opens a separate PrintKobetsuDialog instead of printing
 * directly, and adds two buttons: one for subtotal settings and one for print settings. On load it
 * records the current print settings for the report ID in injiSetteiArray. After the print-setting
 * form is accepted, CheckModifiedMynumberInjiSettei compares the new settings with that record and
 * passes the result to formMainBase.MessageShowCautionPrintPreview. It then replaces the record
 * with the current values. Rebuilding the preview clears Document.DrawClassList, refills it from
 * PrintHotei.Load and invalidates PreviewControl. The "CFMLST" ID takes its own path, keeping its
 * choices in an InjiSetteiItemCFMLST and rebuilding from the first draw class's data set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Win.Misc;

using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.MyNumber;
using System.ComponentModel;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.WindowsControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Hand.Fendevio.Log;
using Hand.Fendevio.Cipher;
using Infragistics.Shared;

namespace Hand.Fendevio.Hotei37
{
	/*****************************************************************************
	 *
	 * プレビューします
	 * 印刷処理、Excel出力処理の重複を防止するため、プレビュー画面に近い画面を作り
	 * F11、F12キーを押させ、印刷、EXCEL出力の無限ループを防止しています。
	 * 
	 *****************************************************************************/
	public class PrintPreviewDialog : HandPreviewDialog
	{
		//データ
		private DataManager	dataManager;
		/// <summary>
		/// Shared with the setting forms and PrintHotei.Load. It must be set before the dialog
		/// loads, because the Load handler reads it for every ID except "CFMLST".
		/// </summary>
		public DataManager DataManager
		{
			get { return this.dataManager; }
			set { this.dataManager = value; }
		}
        /// <summary>
        /// Write-only. It shows and enables the subtotal button together so its visible and enabled
        /// state stay in step.
        /// </summary>
        public bool Option1
        {
            set
            {
                this.ButtonPrintOption1.Visible = value;
                this.ButtonPrintOption1.Enabled = value;
            }
        }
        /// <summary>
        /// Write-only. It shows and enables the print-setting button together, like Option1.
        /// </summary>
        public bool Option2
        {
            set
            {
                this.ButtonPrintOption2.Visible = value;
                this.ButtonPrintOption2.Enabled = value;
            }
        }

		private int camelRowIndex;	//CAMELから受け取ったインデックス
		/// <summary>
		/// Passed on as PrintKobetsuDialog.RowIndex, to MessageShowCautionPrintPreview, and to
		/// SetSelectedItems when the document is rebuilt for some IDs.
		/// </summary>
		public int IsRowIndex
		{
			set { this.camelRowIndex = value; }
			get { return this.camelRowIndex; }
		}

        /// <summary>
        /// Created in the Load handler only for IDs other than "CFMLST", and filled only for IDs
        /// starting with "SHUYOU". A false value means the key's setting was 2 at load and has not
        /// yet moved off 2.
        /// </summary>
        private Dictionary<string, bool> fuyoKojoInjiMnDic;
        /// <summary>
        /// Its length depends on the ID: empty, 1, 2 or 5 elements. In the 5-element layout, index
        /// 2 holds the hitokumi value in force when the array was taken. See GetInjiSettei.
        /// </summary>
        private int[] injiSetteiArray;      // 個人番号印字設定時の入力画面の印字設定の初期値

        /// <summary>
        /// Kept for the life of the dialog, so each CFMLST settings form opens with the choices
        /// returned by the previous one.
        /// </summary>
        private InjiSetteiItemCFMLST injiItem = new InjiSetteiItemCFMLST();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The Load handler is wired in InitializeComponent. The click handlers and button captions
        /// are set here, after the designer code has run.
        /// </summary>
        public PrintPreviewDialog()
		{
			InitializeComponent();

			//印刷ボタンをXlsボタンへ変更
			this.ButtonPrintOut.Click += new EventHandler(ButtonPrintOut_Click);

			//オプションボタンを変更
			this.ButtonPrintOption1.Click += new EventHandler(ButtonPrintOption1_Click);
			this.ButtonPrintOption1.ToolTipText = "小計の設定をします";
			this.ButtonPrintOption1.Text = "小計の設定(&L)";

			this.ButtonPrintOption2.Click += new EventHandler(ButtonPrintOption2_Click);
			this.ButtonPrintOption2.ToolTipText = "印字設定をします";
			this.ButtonPrintOption2.Text = "印字設定(&Q)";
		}

		/// <summary>
		/// The document is rebuilt and repainted only when the subtotal form returns OK. On cancel
		/// the current pages stay as they are.
		/// </summary>
		void ButtonPrintOption1_Click(object sender, EventArgs e)
		{
			bool ans = false;
			using (FormSubTotalSettei fss = new FormSubTotalSettei(this.DataManager))
			{
				ans = fss.ShowDialog() == DialogResult.OK;
			}

			if (ans)
			{
				this.PrintDocumentRefresh();

				this.PreviewControl.InvalidatePreview();
			}
		}

		void ButtonPrintOption2_Click(object sender, EventArgs e)
        {
			bool ans = false;

            // "CFMLST" goes to the else branch, which uses its own settings form and rebuild.
            if (this.ID != "CFMLST")
            {
                using (FormPrintSetting form = new FormPrintSetting(this.DataManager, this.ID))
                {
                    ans = (form.ShowDialog() == DialogResult.OK);
                }

                if (ans)
                {
                    // Uses the same prefix test as the Load handler, so the dictionary lookups
                    // below find the keys that handler added.
                    if (this.ID.StartsWith("SHUYOU"))
                    {
                        // The caches are cleared at most once per key: the first time the value
                        // moves off 2 after the dialog opened. Example: PRINT13 is 2 at load, so
                        // the flag is false. The user sets it to 1, the caches are cleared and the
                        // flag becomes true, so later changes do not clear them again.
                        if (!(this.fuyoKojoInjiMnDic[HoteiUtility.PRINT13]) && (this.DataManager[HoteiUtility.PRINT13].I != 2))    // 個人番号印字設定が変更された場合
                        {
                            this.DataManager.myHash.Clear();
                            this.DataManager.ListAuthorityErr.Clear();
                            this.DataManager.ListNotExistMynumber.Clear();
                            this.fuyoKojoInjiMnDic[HoteiUtility.PRINT13] = true;
                        }

                        if (!(this.fuyoKojoInjiMnDic[HoteiUtility.PRINT14]) && (this.DataManager[HoteiUtility.PRINT14].I != 2))    // 個人番号印字設定が変更された場合
                        {
                            this.DataManager.myHash.Clear();
                            this.DataManager.ListAuthorityErr.Clear();
                            this.DataManager.ListNotExistMynumber.Clear();
                            this.fuyoKojoInjiMnDic[HoteiUtility.PRINT14] = true;
                        }
                    }

                    // The change check runs as an argument before the call. It also replaces
                    // injiSetteiArray through ref, so it must run once for each accepted change.
                    // If the caution returns false, the dialog closes without repainting.
                    if (!formMainBase.MessageShowCautionPrintPreview(this.ID, ((System.Drawing.Printing.PrintDocument)this.Document).DocumentName, this.IsRowIndex, false, CheckModifiedMynumberInjiSettei(this.ID, ref this.injiSetteiArray)))
                    {
                        this.Close();
                        return;
                    }

                    // Only these IDs get their draw classes rebuilt. Other IDs are just repainted
                    // with their existing pages.
                    if (new List<string> { "KGENBO", "KGENBO_3", "SHUYOU", "SOKATU", "SOKATU_1", "SOKATU_2", "SOKATU_3", "KSYAIN", "GOTRAN", "TUKIRN", "NENNRN", "NENNTU", "TAISRN", "HOUSRN", "SIYORN", "YUZRRN", "ASENRN", "HKYJRN", "HITORN", "HKSIRN" }.Contains(this.ID))
                    {
                        this.PrintDocumentRefresh();
                    }

                    this.PreviewControl.InvalidatePreview();
                }
            }
			else
            {
                // The four fields below are copied back even when the form is cancelled, so
                // injiItem always takes the form's final values.
                using (FormPrintSettingCFMLST f7Print = new FormPrintSettingCFMLST(injiItem, this.dataManager))
                {
                    ans = (f7Print.ShowDialog() == DialogResult.OK);
 
                    injiItem.InjiTarget = f7Print.InjiItem.InjiTarget;
                    injiItem.IsDuplicateError = f7Print.InjiItem.IsDuplicateError;
                    injiItem.IsNumberError = f7Print.InjiItem.IsNumberError;
                    injiItem.IsPrintMynumber = f7Print.InjiItem.IsPrintMynumber;
                }

                if (ans)
                {
                    // 再作成する
                    DataSet firstPrintSets = ((DrawClass)Document.DrawClassList[0]).DataSetManager.Copy();
                    // The list is cleared only after its first entry's data set has been copied
                    // above. That copy reads index 0, so the list must not be empty when the form
                    // is accepted.
                    Document.DrawClassList.Clear();

                    // This overload builds the pages from the copied data set and the CFMLST print
                    // choices, instead of from DataManager alone.
                    PrintClass printClass = PrintHotei.Load(this.ID, firstPrintSets, this.DataManager, injiItem);
                    Document.DrawClassList.AddRange(printClass.DrawClasses);

                    this.PreviewControl.InvalidatePreview();
                }
			}
		}

		/// <summary>
		/// For "CFMLST" only the button caption changes. Every other ID gets its settings recorded
		/// here, so the first change check has a baseline.
		/// </summary>
		void PrintPreviewDialog_Load(object sender, EventArgs e)
        {
            if (this.ID == "CFMLST")
            {
                this.ButtonPrintOption2.ToolTipText = "印刷の設定をします";
                this.ButtonPrintOption2.Text = "印刷の設定(&L)";
            }
            else
            {
                fuyoKojoInjiMnDic = new Dictionary<string,bool>();

                if (this.ID.StartsWith("SHUYOU"))
                {
                    // Stored as "not 2", so a setting already off 2 at load never triggers the
                    // cache clearing in ButtonPrintOption2_Click.
                    fuyoKojoInjiMnDic.Add(HoteiUtility.PRINT13, !(this.DataManager[HoteiUtility.PRINT13].I == 2));
                    fuyoKojoInjiMnDic.Add(HoteiUtility.PRINT14, !(this.DataManager[HoteiUtility.PRINT14].I == 2));
                }

                this.injiSetteiArray = GetInjiSettei(this.ID);
            }
		}

		/// <summary>
		/// EXCEL出力します
		/// 印刷、EXCEL出力は、プレビュー画面のサイズらしきものを使い
		/// プレビュー画面で呼ばれた時は、再度プレビュー表示され、表示が不正になったり、
		/// EXCEL出力が無限ループになる不具合がありました。
		/// 不具合対応のため、プレビュー画面に近い画面を作り、F11、F12キーを押させ
		/// 無限ループを防止しています。
		/// </summary>
		void ButtonPrintOut_Click(object sender, EventArgs e)
		{
			// The button stays disabled while the modal dialog is open, and the finally block
			// turns it back on even if an exception is caught.
			this.Cursor = Cursors.WaitCursor;
			this.ButtonPrintOut.Enabled = false;

			try
			{
				using (PrintKobetsuDialog pd = new PrintKobetsuDialog())
				{
					pd.ID = this.ID;
					pd.Document = this.Document;
					pd.DataManager = this.DataManager;
					pd.MessageMan = this.MessageMan;
					pd.CurrentPageNo = this.CurrentPageNo;
					pd.RowIndex = this.IsRowIndex;

					// Printer settings are copied only when the user confirms and the chosen
					// printer name passes IsValid. Otherwise the preview keeps its current
					// printer.
					if ((pd.ShowDialog() == DialogResult.OK) && pd.Printer.IsValid(pd.Printer.PrinterName))
					{
						this.Printer = pd.Printer;
						((System.Drawing.Printing.PrintDocument)this.Document).PrinterSettings = pd.Printer.PrinterSettings;
						// The printable rectangle is copied together with the printer settings so
						// the repainted preview uses the new page layout.
						this.Document.PrintableRect = pd.Printer.PrintableRect;

						this.PreviewControl.InvalidatePreview();
					}
				}
			}
			catch
			{
                //印刷処理中にExcelを閉じられた時等に発生
                this.MessageMan.MessageShow("M64");
			}
			finally
			{
				this.ButtonPrintOut.Enabled = true;
				this.Cursor = Cursors.Default;
			}
		}

        /// <summary>
        /// Discards all current pages and loads them again from DataManager for the same ID.
        /// </summary>
        private void PrintDocumentRefresh()
        {
            this.Document.DrawClassList.Clear();

            PrintClass p = PrintHotei.Load(this.ID, this.DataManager, true, false, false);

            // This is an exact match, so unlike the "SHUYOU" prefix test, only the plain "SHUYOU"
            // ID gets the row selection.
            if (new List<string> { "KGENBO", "KGENBO_3", "SHUYOU", "SOKATU", "SOKATU_1", "SOKATU_2", "SOKATU_3" }.Contains(this.ID))
            {
                p.SetSelectedItems(this.IsRowIndex);
            }

            this.Document.DrawClassList.AddRange(p.DrawClasses);
        }

        /// <summary>
        /// Returns whether the tracked settings differ from injiSettei_, then always replaces
        /// injiSettei_ with the current values. The next call therefore compares against this
        /// call's state.
        /// </summary>
        private bool CheckModifiedMynumberInjiSettei(string id_, ref int[] injiSettei_)
        {
            bool isChanged;

            switch (id_)
            {
                case "DATLST":
                case "LOGLST":
                    isChanged = false;
                    break;

                case "SHUYOU":
                case "SKISOH":
                    // Index 0 holds PRINT13 and index 1 holds PRINT14, matching the array
                    // GetInjiSettei builds for these IDs.
                    isChanged = this.DataManager[HoteiUtility.PRINT13].I != injiSettei_[0] || this.DataManager[HoteiUtility.PRINT14].I != injiSettei_[1];
                    break;

                case "SHOKEN":
                    isChanged = this.DataManager[HoteiUtility.PRINT13].I != injiSettei_[0];
                    break;

                case "HOUSYU":
                case "HOUSYU_1":
                case "SIYORY":
                case "SIYORY_1":
                case "YZRIUK":
                case "YZRIUK_1":
                case "ASSENN":
                case "ASSENN_1":
                case "HIKYJU":
                case "HIKYJU_1":
                case "HIFUDO":
                case "HIFUDO_1":
                case "HAITOU":
                case "HAITOU_1":
                    // Read from the config on every call, so it can differ from the value stored
                    // at index 2 of the record. That sends the comparison into the else branch.
                    int hitokumi = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi;

                    // With the same hitokumi, the setting tied to it (PRINT15, 16 or 17), plus
                    // PRINT18, PRINT21 and PRINT22, are compared one by one with indices 0, 1, 3
                    // and 4.
                    if (hitokumi == injiSettei_[2])
                    {
                        switch (hitokumi)
                        {
                            case 0:
                                isChanged = (this.DataManager[HoteiUtility.PRINT15].I != injiSettei_[0]) || (this.DataManager[HoteiUtility.PRINT18].I != injiSettei_[1]) || (this.DataManager[HoteiUtility.PRINT21].I != injiSettei_[3]) || (this.DataManager[HoteiUtility.PRINT22].I != injiSettei_[4]);
                                break;

                            case 1:
                                isChanged = (this.DataManager[HoteiUtility.PRINT16].I != injiSettei_[0]) || (this.DataManager[HoteiUtility.PRINT18].I != injiSettei_[1]) || (this.DataManager[HoteiUtility.PRINT21].I != injiSettei_[3]) || (this.DataManager[HoteiUtility.PRINT22].I != injiSettei_[4]);
                                break;

                            case 2:
                                isChanged = (this.DataManager[HoteiUtility.PRINT17].I != injiSettei_[0]) || (this.DataManager[HoteiUtility.PRINT18].I != injiSettei_[1]) || (this.DataManager[HoteiUtility.PRINT21].I != injiSettei_[3]) || (this.DataManager[HoteiUtility.PRINT22].I != injiSettei_[4]);
                                break;

                            default:
                                isChanged = false;
                                break;
                        }
                    }
                    else
                    {
                        // True when the old record differed from the fixed value set for the old
                        // hitokumi: index 0 not 4, 2 or 1 for hitokumi 0, 1 or 2, or any of
                        // indices 1, 3 or 4 not 0.
                        bool mynumberInjiSetteiModifiedFlg;

                        switch(injiSettei_[2])
                        {
                            case 0:
                                mynumberInjiSetteiModifiedFlg = (injiSettei_[0] != 4) || (injiSettei_[1] != 0) || (injiSettei_[3] != 0) || (injiSettei_[4] != 0);
                                break;

                            case 1:
                                mynumberInjiSetteiModifiedFlg = (injiSettei_[0] != 2) || (injiSettei_[1] != 0) || (injiSettei_[3] != 0) || (injiSettei_[4] != 0);
                                break;

                            case 2:
                                mynumberInjiSetteiModifiedFlg = (injiSettei_[0] != 1) || (injiSettei_[1] != 0) || (injiSettei_[3] != 0) || (injiSettei_[4] != 0);
                                break;

                            default:
                                mynumberInjiSetteiModifiedFlg = false;
                                break;
                        }

                        // A change is reported only when the old record matched its fixed values
                        // and the new settings do not. Example: the old record is {4,0,0,0,0} with
                        // hitokumi 0, and hitokumi is now 1. If PRINT16 is 3, the result is true;
                        // if PRINT16 is 2 and the others are 0, it is false.
                        switch(hitokumi)
                        {
                            case 0:
                                isChanged = ((this.DataManager[HoteiUtility.PRINT15].I != 4) || (this.DataManager[HoteiUtility.PRINT18].I != 0) || (this.DataManager[HoteiUtility.PRINT21].I != 0) || (this.DataManager[HoteiUtility.PRINT22].I != 0)) && !mynumberInjiSetteiModifiedFlg;
                                break;

                            case 1:
                                isChanged = ((this.DataManager[HoteiUtility.PRINT16].I != 2) || (this.DataManager[HoteiUtility.PRINT18].I != 0) || (this.DataManager[HoteiUtility.PRINT21].I != 0) || (this.DataManager[HoteiUtility.PRINT22].I != 0)) && !mynumberInjiSetteiModifiedFlg;
                                break;

                            case 2:
                                isChanged = ((this.DataManager[HoteiUtility.PRINT17].I != 1) || (this.DataManager[HoteiUtility.PRINT18].I != 0) || (this.DataManager[HoteiUtility.PRINT21].I != 0) || (this.DataManager[HoteiUtility.PRINT22].I != 0)) && !mynumberInjiSetteiModifiedFlg;
                                break;

                            default:
                                isChanged = mynumberInjiSetteiModifiedFlg;
                                break;
                        }
                    }
                    break;

                // Every other ID tracks only PRINT12, stored at index 0.
                default:  // 個人番号印字性設定
                    isChanged = this.DataManager[HoteiUtility.PRINT12].I != injiSettei_[0];
                    break;
            }

            // Taken after the comparison, so the record passed in is read before it is replaced.
            injiSettei_ = GetInjiSettei(this.ID);

            return isChanged;
        }

        /// <summary>
        /// Builds the record that CheckModifiedMynumberInjiSettei compares against, using the same
        /// ID groups and index positions that method reads.
        /// </summary>
        private int[] GetInjiSettei(string id_)
        {
            switch (id_)
            {
                case "DATLST":
                case "LOGLST":
                    // An empty array is safe here because the check sets false for these IDs
                    // without reading the array.
                    return new int[] {} ;
                case "SHUYOU":
                case "SKISOH":
                    return new int[] { this.DataManager[HoteiUtility.PRINT13].I, this.DataManager[HoteiUtility.PRINT14].I };
                case "SHOKEN":
                    return new int[] { this.DataManager[HoteiUtility.PRINT13].I };
                case "HOUSYU":
                case "HOUSYU_1":
                case "SIYORY":
                case "SIYORY_1":
                case "YZRIUK":
                case "YZRIUK_1":
                case "ASSENN":
                case "ASSENN_1":
                case "HIKYJU":
                case "HIKYJU_1":
                case "HIFUDO":
                case "HIFUDO_1":
                case "HAITOU":
                case "HAITOU_1":
                    // Stored at index 2, so a later check can tell that the config's hitokumi has
                    // changed since this record was taken.
                    int hitokumi = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi;

                    switch(hitokumi)
                    {
                        case 0:
                        return new int[] { this.DataManager[HoteiUtility.PRINT15].I, this.DataManager[HoteiUtility.PRINT18].I, hitokumi, this.DataManager[HoteiUtility.PRINT21].I, this.DataManager[HoteiUtility.PRINT22].I };

                        case 1:
                        return new int[] { this.DataManager[HoteiUtility.PRINT16].I, this.DataManager[HoteiUtility.PRINT18].I, hitokumi, this.DataManager[HoteiUtility.PRINT21].I, this.DataManager[HoteiUtility.PRINT22].I };

                        case 2:
                        return new int[] { this.DataManager[HoteiUtility.PRINT17].I, this.DataManager[HoteiUtility.PRINT18].I, hitokumi, this.DataManager[HoteiUtility.PRINT21].I, this.DataManager[HoteiUtility.PRINT22].I };

                        // Returns null when hitokumi is outside 0 to 2.
                        default: return null;
                    }
                default:
                    return new int[] { this.DataManager[HoteiUtility.PRINT12].I };
            }
        }

        /// <summary>
        /// Disposes the designer container before the base class releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a single-page preview with immediate scrolling and a top-most window, and wires the
        /// Load handler. That handler relies on ID and DataManager already being set.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.PreviewControl)).BeginInit();
            this.SuspendLayout();
            // 
            // PreviewControl
            // 
            this.PreviewControl.Settings.Columns = 1;
            this.PreviewControl.Settings.Rows = 1;
            this.PreviewControl.Settings.ScrollMode = Infragistics.Win.UltraWinScrollBar.ScrollMode.Immediate;
            this.PreviewControl.Size = new System.Drawing.Size(561, 449);
            // 
            // PrintPreviewDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(764, 543);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "PrintPreviewDialog";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PrintPreviewDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PreviewControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
