/*
 * Builds the print dialog for the legal-record summary sheets: on Load it lists the four GHOTEI
 * sheets with titles read from the FORMINFO XML, pre-checks some of them and restores the saved
 * OCR font. OnPrintOut saves the chosen font to PrinterConfig, then loads each checked sheet
 * through PrintHotei.Load once for every chosen copy type and collects all pages into one
 * HandDocument. Submission copies go through ToOcrSheet, which strips ruled lines, shapes and
 * empty headings and swaps OCR fields to the chosen font. Copies for keeping print the full form
 * in monochrome. The formIDs list and the list box items are filled together on Load, so
 * SelectedIDs only works after Load has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// OCR印刷。法定調書合計表（GHOTEI の各葉）を、提出用は税務署の OCR 用紙に（データの項目だけを OCR 書体で）、
    /// 控用は白紙に様式ごと印刷します。OCR 書体は PrinterConfig（プリンタ）の OcrFontName に保存し、
    /// PrintGHOTEI はその書体に合わせて法人番号の位置を調整します。
    /// </summary>
    public class PrintOCRDialog : HandPrintDialogBase
    {
        /// <summary>OCR 書体の候補（PrintGHOTEI が位置を調整する書体）</summary>
        private static readonly string[] OCR_FONTS = { "OCRB", "OCR-B 申告書【＋,－】", "ＭＳ ゴシック" };

        /// <summary>合計表の葉（帳票ID）</summary>
        private static readonly string[] FORM_IDS = { "GHOTEI", "GHOTEI_2", "GHOTEI_3", "GHOTEI_4" };

        /// <summary>マイナンバーの注意に使う帳票ID</summary>
        protected const string CAUTION_ID = "GHOTEI_OCR";

        protected CheckedListBox listBoxForms;
        protected CheckBox checkBoxTeishutsu;
        protected CheckBox checkBoxHikae;
        protected ComboBox comboBoxOcrFont;
        /// <summary>
        /// Parallel to listBoxForms.Items: entry i is the form ID shown at list position i.
        /// </summary>
        private readonly List<string> formIDs = new List<string>();

        public PrintOCRDialog()
        {
            InitializeComponent();
            this.Load += new EventHandler(this.PrintOCRDialog_Load);
            // These three buttons only set the two copy-type check boxes; they do not change which
            // sheets are checked.
            this.buttonAllSelect.Click += (s, e) => { this.checkBoxTeishutsu.Checked = this.checkBoxHikae.Checked = true; };
            this.buttonTeishutsuSelect.Click += (s, e) => { this.checkBoxTeishutsu.Checked = true; this.checkBoxHikae.Checked = false; };
            this.buttonHikaeSelect.Click += (s, e) => { this.checkBoxTeishutsu.Checked = false; this.checkBoxHikae.Checked = true; };
        }

        /// <summary>画面の題名</summary>
        protected virtual string Title
        {
            get { return "OCR印刷"; }
        }

        /// <summary>印刷する部数（1:提出用 4:控用）</summary>
        protected int Target
        {
            // Bit mask read by OnPrintOut against Targets.提出用 and Targets.控用; both boxes checked
            // gives 5, neither gives 0, which OnPrintOut rejects.
            get { return (this.checkBoxTeishutsu.Checked ? 1 : 0) | (this.checkBoxHikae.Checked ? 4 : 0); }
        }

        /// <summary>
        /// 最初から選んでおく葉か。1枚目はいつも、2枚目からはその葉に記入があるとき（HoteiUtility.Gokei_Check）。
        /// </summary>
        protected virtual bool IsDefaultSelect(string id_)
        {
            if (id_ == "GHOTEI")
            {
                return true;
            }
            int page;
            // The page number is the last character of the ID, so "GHOTEI_3" gives 3 and
            // Gokei_Check receives "2"; if the character is not a digit, page stays 0 and "-1" is
            // passed.
            int.TryParse(id_.Substring(id_.Length - 1, 1), out page);
            return HoteiUtility.Gokei_Check((page - 1).ToString(), "GHOTEI", DataManager);
        }

        private void PrintOCRDialog_Load(object sender, EventArgs e)
        {
            this.Text = this.Title;
            HoteiUtility.SetHeaderFooter(this.HeaderFooter);
            // The dictionary may be empty when FORMINFO is missing or unreadable; every sheet then
            // shows the fixed fallback title.
            Dictionary<string, string> titles = ReadTitles();
            this.listBoxForms.Items.Clear();
            this.formIDs.Clear();
            for (int i = 0; i < FORM_IDS.Length; i++)
            {
                string title;
                if (!titles.TryGetValue(FORM_IDS[i], out title))
                {
                    title = "法定調書合計表";
                }
                this.formIDs.Add(FORM_IDS[i]);
                // Shows, for example, the title followed by "（2枚目）" for the second sheet; the
                // check state comes from IsDefaultSelect.
                this.listBoxForms.Items.Add(string.Format("{0}（{1}枚目）", title, i + 1), IsDefaultSelect(FORM_IDS[i]));
            }
            string font = this.Config.OcrFontName;
            // A saved font that is not one of OCR_FONTS, including an empty one, gives IndexOf -1,
            // so the first entry is selected.
            this.comboBoxOcrFont.SelectedIndex = Math.Max(0, Array.IndexOf(OCR_FONTS, font));
        }

        private PrinterConfig config;

        /// <summary>プリンタの設定（OCR 書体）。DrawClass.Config と同じ保存先。</summary>
        protected PrinterConfig Config
        {
            get
            {
                // Created once per dialog, so the instance read in Load is the same one that
                // OnPrintOut changes and saves.
                if (this.config == null)
                {
                    this.config = new PrinterConfig(PrintMode.プリンタ);
                }
                return this.config;
            }
        }

        /// <summary>帳票情報（FORMINFO）の表題</summary>
        private Dictionary<string, string> ReadTitles()
        {
            Dictionary<string, string> titles = new Dictionary<string, string>();
            try
            {
                // An empty or null result leaves the dictionary empty rather than raising an
                // error.
                string xml = new DrawClass().LoadLibrary("FORMINFO", PRINTDATADLL, "XML");
                if (string.IsNullOrEmpty(xml))
                {
                    return titles;
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                foreach (XmlNode form in doc.DocumentElement.ChildNodes)
                {
                    // ID and Title are looked up as child elements in the form's own namespace;
                    // forms lacking either are skipped, and a repeated ID keeps the last title.
                    XmlNode id = form["ID", form.NamespaceURI];
                    XmlNode title = form["Title", form.NamespaceURI];
                    if (id != null && title != null)
                    {
                        titles[id.InnerText] = title.InnerText;
                    }
                }
            }
            catch (Exception)
            {
                // 帳票情報が読めないときは既定の表題
            }
            return titles;
        }

        /// <summary>選ばれている葉の帳票ID</summary>
        protected List<string> SelectedIDs()
        {
            List<string> ids = new List<string>();
            for (int i = 0; i < this.listBoxForms.Items.Count; i++)
            {
                if (this.listBoxForms.GetItemChecked(i))
                {
                    // Index i maps to formIDs[i] because Load adds to both collections in the same
                    // order.
                    ids.Add(this.formIDs[i]);
                }
            }
            return ids;
        }

        protected override bool MessageShowCautionPrint()
        {
            // Returns true, letting printing go on without the caution, when there is no main
            // form, the pre-print caution returns false, or no sheet is checked.
            if (formMainBase == null || !formMainBase.MessageShowCautionPrePrint() || SelectedIDs().Count == 0)
            {
                return true;
            }
            // These collections are emptied before every caution, so entries left from an earlier
            // run are not carried into this one.
            DataManager.myHash.Clear();
            DataManager.ListAuthorityErr.Clear();
            DataManager.ListNotExistMynumber.Clear();
            string result = formMainBase.MessageShowCautionPrint(CAUTION_ID, this.Title, null, this.TeiseiKubun);
            // Printing stops only when the caution returns exactly "M160No"; any other result,
            // including null, continues.
            return result != "M160No";
        }

        /// <summary>印刷の注意に渡す訂正区分（通常分はなし）</summary>
        protected virtual string[] TeiseiKubun
        {
            get { return null; }
        }

        /// <summary>
        /// 選ばれた葉と部数を印刷する。0 正常、-1 中止、-2 葉か部数が選ばれていない。
        /// </summary>
        protected override int OnPrintOut()
        {
            List<string> ids = SelectedIDs();
            int target = this.Target;
            if (ids.Count == 0 || target == 0)
            {
                return -2;
            }

            // OCR 書体を保存する（印字クラスの Config が読む）
            this.Config.OcrFontName = (string)this.comboBoxOcrFont.SelectedItem;
            // Saving here also means the next time the dialog opens, Load preselects this font.
            this.Config.Save();

            // Pages are added in sheet order, with the submission copy before the copy for keeping
            // for each sheet; GHOTEI and GHOTEI_2 with both copy types give GHOTEI submission,
            // GHOTEI copy, GHOTEI_2 submission, GHOTEI_2 copy.
            HandDocument document = new HandDocument { PrintMode = this.PrintMode, DocumentName = this.Title };
            foreach (string id in ids)
            {
                // 提出用: OCR 用紙にデータだけ
                if ((target & (int)Targets.提出用) != 0)
                {
                    // Each copy type loads its own PrintClass because ToOcrSheet replaces
                    // DrawItems on the DrawClass objects; a shared load would strip the form from
                    // the copy for keeping as well.
                    PrintClass pc = PrintHotei.Load(id, DataManager, false);
                    pc.TargetFlags = (int)Targets.提出用;
                    foreach (DrawClass dc in pc.DrawClasses)
                    {
                        ToOcrSheet(dc, this.Config.OcrFontName);
                    }
                    document.DrawClassList.AddRange(pc.DrawClasses);
                }
                // 控用: 白紙に様式ごと
                if ((target & (int)Targets.控用) != 0)
                {
                    PrintClass pc = PrintHotei.Load(id, DataManager, false);
                    pc.TargetFlags = (int)Targets.控用;
                    foreach (DrawClass dc in pc.DrawClasses)
                    {
                        dc.IsColor = false;
                    }
                    document.DrawClassList.AddRange(pc.DrawClasses);
                }
            }

            document.PrinterSettings = this.Printer.PrinterSettings;
            document.PrintableRect = this.Printer.PrintableRect;
            document.Print();
            // A print aborted inside HandDocument is reported as -1; a finished print is reported
            // as 0.
            return document.IsAbort ? -1 : 0;
        }

        /// <summary>
        /// OCR 用紙（様式が印刷済み）向けにする: 罫線・図形と、データのない見出しを外し、OCR の項目を OCR 書体にして、
        /// 提出用でもモノクロで印刷する。
        /// </summary>
        public static void ToOcrSheet(DrawClass dc_, string ocrFontName_)
        {
            // Monochrome is forced even on the submission copy.
            dc_.IsColor = false;
            List<string> items = new List<string>();
            // Each entry is a serialized draw record; OutRecClass parses it so its code, condition
            // and font can be checked.
            foreach (string s in dc_.DrawItems)
            {
                OutRecClass item = new OutRecClass(s);
                // Ruled lines and every shape kind are dropped, because the OCR paper already
                // carries the printed form.
                switch (item.Code)
                {
                    case DrawCode.LINE:
                    case DrawCode.ZUKEI:
                    case DrawCode.ELLIPSE:
                    case DrawCode.ARC:
                    case DrawCode.POLYGON:
                        continue;
                }
                // Text with no backing data and no print condition is a fixed heading already on
                // the paper, so it is dropped.
                if (item.IsTextCode && item.Jyoken.実体なし && !item.Jyoken.条件あり)
                {
                    continue;
                }
                if (item.IsOCRFont && item.Font != null)
                {
                    // Only the font family changes; size, style and unit are kept, so the text
                    // keeps the same dimensions in the new family.
                    item.Font = new Font(ocrFontName_, item.Font.Size, item.Font.Style, item.Font.Unit);
                    // A changed record is serialized again with ToString; records that were not
                    // changed are kept as their original strings.
                    items.Add(item.ToString());
                    continue;
                }
                items.Add(s);
            }
            // The filtered list replaces the DrawClass's items in place.
            dc_.DrawItems = items;
        }

        /// <summary>
        /// The copy-type check boxes start with submission on and keep off. The font box is a
        /// drop-down list filled from OCR_FONTS, so the cast of SelectedItem in OnPrintOut always
        /// receives one of those names.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxForms = new CheckedListBox();
            this.checkBoxTeishutsu = new CheckBox();
            this.checkBoxHikae = new CheckBox();
            this.comboBoxOcrFont = new ComboBox();
            this.SuspendLayout();

            Label labelForms = new Label { Text = "印刷する合計表", Location = new Point(8, 8), AutoSize = true };
            this.listBoxForms.Name = "listBoxForms";
            this.listBoxForms.CheckOnClick = true;
            this.listBoxForms.Location = new Point(8, 30);
            this.listBoxForms.Size = new Size(600, 110);

            this.checkBoxTeishutsu.Name = "checkBoxTeishutsu";
            this.checkBoxTeishutsu.Text = "提出用（OCR用紙）";
            this.checkBoxTeishutsu.AutoSize = true;
            this.checkBoxTeishutsu.Checked = true;
            this.checkBoxTeishutsu.Location = new Point(8, 150);
            this.checkBoxHikae.Name = "checkBoxHikae";
            this.checkBoxHikae.Text = "控用（白紙）";
            this.checkBoxHikae.AutoSize = true;
            this.checkBoxHikae.Location = new Point(220, 150);

            Label labelFont = new Label { Text = "OCR書体", Location = new Point(8, 186), AutoSize = true };
            this.comboBoxOcrFont.Name = "comboBoxOcrFont";
            this.comboBoxOcrFont.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOcrFont.Items.AddRange(OCR_FONTS);
            this.comboBoxOcrFont.Location = new Point(90, 182);
            this.comboBoxOcrFont.Size = new Size(300, 26);

            this.panel3.Controls.Add(labelForms);
            this.panel3.Controls.Add(this.listBoxForms);
            this.panel3.Controls.Add(this.checkBoxTeishutsu);
            this.panel3.Controls.Add(this.checkBoxHikae);
            this.panel3.Controls.Add(labelFont);
            this.panel3.Controls.Add(this.comboBoxOcrFont);
            this.Name = "PrintOCRDialog";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// OCR印刷（訂正分）。提出区分が訂正（KKIHON_T_1_1_7 が 0 以外）のデータの法定調書合計表を印刷します。
    /// 訂正分の合計表は訂正のある欄だけを記入するので、2枚目からの葉は記入のあるときだけ選びます（1枚目はいつも）。
    /// </summary>
    public class PrintOCRDialogTeisei : PrintOCRDialog
    {
        protected override string Title
        {
            get { return "OCR印刷（訂正分）"; }
        }

        protected override string[] TeiseiKubun
        {
            get { return new string[] { HoteiUtility.区分.訂正.ToString() }; }
        }
    }
}
