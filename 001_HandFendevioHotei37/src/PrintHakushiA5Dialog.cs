/*
 * Lists the forms described by a layout XML held in a print-data library and lets the user tick
 * them, narrow each one to chosen records, and print them together as a single A5 job. While the
 * grid is filled, IsRange, IsRangeFirst and IsRangeFirst_Other seed three maps keyed by form ID:
 * RangeItems (record selection), dicPrintRangeDetailSetting (sort options) and dicIdRowIndex (grid
 * row). The colour and layout radio buttons rewrite the ID held in a row's hidden ID column to a
 * _C, _M or SOKATU_3 variant. They also copy range state between those keys, so a selection made
 * under one ID still applies under the other. Before printing, MessageShowCautionPrint runs the
 * main form's per-form checks. OnPrintOut then prints the document that GetPrintOutDocument builds
 * from the ticked rows. The grid must be filled in Load before any handler reads dicIdRowIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.MyNumberAPI;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Hotei37.Print;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using System.Xml;

namespace Hand.Fendevio.Hotei37
{
    public partial class PrintHakushiA5Dialog : HandPrintDialogBase
    {
        //ID（名称）
        private const int CELL_NUMBER = 0;
        /// <summary>
        /// These indexes follow the order of the columns added in InitializeComponent: number,
        /// title, checkbox, range button, ID. The ID column is last, so Cells.Count - 1 and CELL_ID
        /// name the same cell.
        /// </summary>
        private const int CELL_TITLE = 1;
        private const int CELL_TEISYUTSU = 2;
        private const int CELL_RANGE = 3;
        private const int CELL_ID= 4;

        /// <summary>
        /// Maps a form ID to the data table whose record count sets the length of its selection
        /// array. IsRange fills it with Add, so each ID can be registered only once.
        /// </summary>
        private Hashtable DBTableName = new Hashtable();

        /// <summary>
        /// A value is a bool[] with one flag per record, except for GENHYO_18 when KKIHON_T_1_1_7
        /// is nonzero, where it is a RangeData of parallel lists. Alias keys can refer to the same
        /// object as their _C key.
        /// </summary>
        private Hashtable RangeItems = new Hashtable(); // 範囲指定用のオブジェクトが入る

        /// <summary>
        // 印刷用詳細設定
        /// </summary>
        private Dictionary<string, PrintRangeDetailSetting> dicPrintRangeDetailSetting = new Dictionary<string, PrintRangeDetailSetting>();

        /// <summary>
        /// 帳票IDとRowIndexの対照表
        /// </summary>
        private Dictionary<string, int> dicIdRowIndex = new Dictionary<string, int>();

        public PrintHakushiA5Dialog()
        {
            InitializeComponent();

            //フォーム用初期化
            buttonHikaeSelect.Anchor =
            buttonTeishutsuSelect.Anchor =
            buttonAllSelect.Anchor =
            buttonPrintOut.Anchor =
            buttonClose.Anchor =  AnchorStyles.Top |  AnchorStyles.Right;
            // OnPrintOut sets A5 on the document again, so both the dialog and the job use this
            // mode.
            PrintMode = PrintMode.A5;

            var psdFileName = Path.Combine(Application.StartupPath, "whiteA5.psd");
            // If whiteA5.psd in the startup folder is missing or empty, the printer's default
            // paper becomes the first A5 size the printer reports. If the printer lists no A5
            // size, or the file exists and is not empty, the paper setting is left unchanged.
            if (!File.Exists(psdFileName) || new FileInfo(psdFileName).Length == 0)
            {
                //A5用紙を使用する
                var paperKind = PaperKind.A5;
                foreach (PaperSize paperSize in Printer.PrinterSettings.PaperSizes)
                {
                    if (paperSize.Kind == paperKind)
                    {
                        Printer.PrinterSettings.DefaultPageSettings.PaperSize = paperSize;
                        break;
                    }
                }
            }
            // SetHandGridView loads the FORMINFO resource from this library during Load, so the
            // value must be set before then.
            PRINTDATADLL = "HoteiPrn37.dll";
            SetTooltipEnable(ConfigManager.GetInstance().Setting.IsTooltipShow);
        }

        /// <summary>
        /// Sets a minimum of 830x650 and a first size of 900x690. Both are larger than the 775x580
        /// minimum set in the designer.
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            base.BeforeLoadFormSetting();
            //最小値
            Utility.FormMinimumSizeChange(this, new Size(830, 650));
            //最初に表示する大きさ（実際にはresxで保存された大きさが優先される）            
            Utility.FormSizeChange(this, new Size(900, 690));
        }

        /// <summary>
        /// The order here matters. SetHandGridView fills dicIdRowIndex and RangeItems, and the
        /// three Change calls at the end index into them. Those calls sync the hidden ID column
        /// with whichever colour and layout options the loaded settings have selected.
        /// </summary>
        private void PrintHakushiA5Dialog_Load(object sender, EventArgs e)
        {
            //HeaderFooter.Footer 印刷
            HoteiUtility.SetHeaderFooter(HeaderFooter);

            comboBoxPrinters.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            injiControl1.SetteiLoad(DataManager);

            //Gridに様式情報を設定        
            SetHandGridView(handDataGridView1, "源泉徴収票");
            
            // The checkbox column keeps its cells but shows no header text.
            handDataGridView1.Columns[CELL_TEISYUTSU].HeaderText = "";
            //給与支払報告書タブを非表示
            tabPrint.Tabs[3].Visible = false;
            ultraToolTipManagerBase.Enabled = ConfigManager.GetInstance().Setting.IsTooltipShow;

            //EventHandler 源泉徴収ハ゛ー
            injiControl1.injiSetteiSokatsu.radioButtonJUNANAGOU_1.CheckedChanged += new EventHandler(this.radioButtonJUNANAGOU_CheckedChanged);
            // Each of the four colour buttons in the settings control refreshes the colour name
            // shown next to the print-colour options.
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_1.CheckedChanged += new EventHandler(this.radioButtonColor_CheckedChanged);
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_2.CheckedChanged += new EventHandler(this.radioButtonColor_CheckedChanged);
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_3.CheckedChanged += new EventHandler(this.radioButtonColor_CheckedChanged);
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_4.CheckedChanged += new EventHandler(this.radioButtonColor_CheckedChanged);
            // Run once by hand here, because the loaded settings do not raise CheckedChanged for
            // options that were already set before the handlers were attached.
            ChangeGenhyoColorID();
            ChangeGenhyoColorLabel();
            ChangeSokatuID();
            
        }

        /// <summary>
        /// Adds one grid row for each FORM element whose namespace equals form_ and whose ID passes
        /// IsID. Each row is filled from its FormNumber, Title and Teishutsu child nodes.
        /// </summary>
        private void SetHandGridView(HandDataGridView grid_, string form_)
        {
            //↓↓Dpicheckを記述
            float dy = Graphics.FromHwnd(this.Handle).DpiX;

            // Scales the 25-pixel row height by the horizontal DPI. For example, at 144 dpi the
            // height is 25 * 144 / 96 = 37.5, truncated to 37.
            grid_.RowTemplate.Height = (int)(25 * dy / 96f);

            //レイアウト情報を取得
            string sRtn = new DrawClass().LoadLibrary("FORMINFO", PRINTDATADLL, "XML").Replace("\r\n", "");
            try
            {
                // Drops anything after the closing root tag so LoadXml receives one document. Line
                // breaks were removed earlier. If the tag is absent, the substring or LoadXml
                // throws and the catch shows the message.
                sRtn = sRtn.Substring(0, sRtn.IndexOf("</帳票情報>") + "</帳票情報>".Length);
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(sRtn);
                XmlNodeList xnodelist = xmldoc.DocumentElement.GetElementsByTagName("FORM");

                //nodeの解析
                int count = 0;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    // The match is on the element's namespace URI, so form_ must equal the
                    // namespace string used by the FORM elements.
                    if (xnodelist[i].NamespaceURI.Equals(form_))
                    {
                        string id = xnodelist[i]["ID"].FirstChild.Value;
                        if (IsID(id, form_) == false) continue; //出力対象のIDのみ

                        // Rows.Add returns the new row's index, which is kept under the ID. A
                        // duplicate ID makes dicIdRowIndex.Add throw after the row has already
                        // been added.
                        count = grid_.Rows.Add();
                        DataGridViewRow row = grid_.Rows[grid_.Rows.Count - 1];

                        // The FormNumber column is unhidden as soon as any row has a number, and
                        // stays hidden otherwise.
                        if (xnodelist[i]["FormNumber"].FirstChild != null)
                        {
                            row.Cells[CELL_NUMBER].Value = xnodelist[i]["FormNumber"].FirstChild.Value;
                            grid_.Columns[CELL_NUMBER].Visible = true;       //表示列の設定　様式 
                        }
                        if (xnodelist[i]["Title"].FirstChild != null)
                        {
                            row.Cells[CELL_TITLE].Value = xnodelist[i]["Title"].FirstChild.Value;
                        }
                        ((DataGridViewDisableCheckBoxCell)row.Cells[CELL_TEISYUTSU]).EnabledCell = bool.Parse(xnodelist[i]["Teishutsu"].FirstChild.Value);
                        ((DataGridViewDisableCheckBoxCell)row.Cells[CELL_TEISYUTSU]).VisibleCell = bool.Parse(xnodelist[i]["Teishutsu"].FirstChild.Value);
                        // The hidden ID column is what later code reads to decide what to print.
                        // The radio-button handlers overwrite it with variant IDs.
                        row.Cells[CELL_ID].Value = id;
                        dicIdRowIndex.Add(id,  count);

                        // IsRange also registers the table name, the initial selection and the
                        // detail setting as side effects. The button cell is enabled and visible
                        // only for IDs it knows, and the range column appears once any row has a
                        // button.
                        bool bRange = IsRange(id);
                        ((DataGridViewDisableButtonCell)row.Cells[CELL_RANGE]).EnabledCell = bRange;
                        ((DataGridViewDisableButtonCell)row.Cells[3]).VisibleCell = bRange;
                        if (bRange == true)
                        {
                            grid_.Columns[CELL_RANGE].Visible = true;      //表示列の設定　範囲指定                       
                        }
                    }
                }

                //色変関連
                RangeItems["GENHYO_17_M"] = RangeItems["GENHYO_17_C"];
                // IsID admits only GENHYO_17_C and SOKATU_1_C among these, so the _M and SOKATU_3
                // keys have no rows of their own. They share the same range object, detail setting
                // and row index as the _C entry, so switching the ID keeps the selection. If
                // either _C form was not loaded, the dictionary lookups throw and the catch
                // reports it.
                RangeItems["SOKATU_1_M"] = RangeItems["SOKATU_1_C"];
                RangeItems["SOKATU_3"] = RangeItems["SOKATU_1_C"];
                dicPrintRangeDetailSetting["GENHYO_17_M"] = dicPrintRangeDetailSetting["GENHYO_17_C"];
                dicPrintRangeDetailSetting["SOKATU_1_M"] = dicPrintRangeDetailSetting["SOKATU_1_C"];
                dicPrintRangeDetailSetting["SOKATU_3"] = dicPrintRangeDetailSetting["SOKATU_1_C"];
                dicIdRowIndex.Add("GENHYO_17_M", dicIdRowIndex["GENHYO_17_C"]);
                dicIdRowIndex.Add("SOKATU_1_M", dicIdRowIndex["SOKATU_1_C"]);
                dicIdRowIndex.Add("SOKATU_3", dicIdRowIndex["SOKATU_1_C"]);
            }
            catch (Exception ex)
            {
                // Any parse or lookup failure ends here. Rows added before the failure stay in the
                // grid.
                MessageBox.Show(ex.Message, "源泉徴収票／総括表・A5印刷", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fires when JUNANAGOU_1 is either checked or unchecked. ChangeSokatuID first rewrites the
        /// row's ID, then the range state of the key that was active is copied to the key that is
        /// now active. For example, checking JUNANAGOU_1 with colour selected gives SOKATU_1_C
        /// whatever SOKATU_3 held.
        /// </summary>
        private void radioButtonJUNANAGOU_CheckedChanged(object sender, EventArgs e)
        {
            ChangeSokatuID();
            try
            {
                if (injiControl1.injiSetteiSokatsu.radioButtonJUNANAGOU_1.Checked)
                {
                    if (radioButtonGenhyoColor1.Checked)
                    {
                        RangeItems["SOKATU_1_C"] = RangeItems["SOKATU_3"];
                        dicPrintRangeDetailSetting["SOKATU_1_C"] = dicPrintRangeDetailSetting["SOKATU_3"];
                    }
                    else
                    {
                        RangeItems["SOKATU_1_M"] = RangeItems["SOKATU_3"];
                        dicPrintRangeDetailSetting["SOKATU_1_M"] = dicPrintRangeDetailSetting["SOKATU_3"];
                    }
                }
                else
                {
                    if (radioButtonGenhyoColor1.Checked)
                    {
                        RangeItems["SOKATU_3"] = RangeItems["SOKATU_1_C"];
                        dicPrintRangeDetailSetting["SOKATU_3"] = dicPrintRangeDetailSetting["SOKATU_1_C"];
                    }
                    else
                    {
                        RangeItems["SOKATU_3"] = RangeItems["SOKATU_1_M"];
                        dicPrintRangeDetailSetting["SOKATU_3"] = dicPrintRangeDetailSetting["SOKATU_1_M"];
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes SokatuPrintStyle 0 or 1 into the shared configuration and sets the ID of the
        /// single SOKATU row. That row is found through the index stored under SOKATU_1_C. Any
        /// exception, such as a missing index entry, is ignored.
        /// </summary>
        private void ChangeSokatuID()
        {
            try
            {
                if (injiControl1.injiSetteiSokatsu.radioButtonJUNANAGOU_1.Checked)
                {
					// JUNANAGOU_1 selects style 0, and the ID then depends on the colour choice.
					// Any other layout selects style 1 with SOKATU_3 whatever the colour.
					ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SokatuPrintStyle = 0;
                    if (radioButtonGenhyoColor1.Checked)
                    {
                        handDataGridView1[CELL_ID, dicIdRowIndex["SOKATU_1_C"]].Value = "SOKATU_1_C";
                    }
                    else
                    {
                        handDataGridView1[CELL_ID, dicIdRowIndex["SOKATU_1_C"]].Value = "SOKATU_1_M";
                    }
                }
                else
                {
					ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SokatuPrintStyle = 1;
                    handDataGridView1[CELL_ID, dicIdRowIndex["SOKATU_1_C"]].Value = "SOKATU_3";
                }
            }
            catch { }

        }

        /// <summary>
        /// フォームが最初から表示された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintHakushiA5Dialog_Shown(object sender, EventArgs e)
        {
            // Hidden again here as well as in the designer.
            buttonAdjust.Visible = false;

            // Each column width is scaled by DPI once, when the form is first shown. For example,
            // the 70-pixel checkbox column becomes 70 * 120 / 96 = 87 at 120 dpi. Shown fires once
            // per form, so the widths do not grow a second time.
            try
            {
                //↓↓Dpicheckを記述
                float dy = Graphics.FromHwnd(this.Handle).DpiX;
                //選択項目の列幅を拡げる
                foreach (DataGridViewColumn column_ in handDataGridView1.Columns)
                {
                    column_.Width = (int)(column_.Width * dy / 96f);
                }
                handDataGridView1.Focus();

                //源泉徴収ハ゛ータブへ
                injiControl1.ChangeTab(InjiControl.InjiTabKey.源泉徴収票);

                // Resets the cursor once setup is done. Any failure above is swallowed, leaving
                // the grid unfocused or the widths unscaled.
                this.Cursor = Cursors.Default;
            }
            catch { }
        }

        /// <summary>
        /// Shared by the four colour buttons of the settings control.
        /// </summary>
        private void radioButtonColor_CheckedChanged(object sender, EventArgs e)
        {
            ChangeGenhyoColorLabel();
        }

        private void ChangeGenhyoColorLabel()
        {
            try
            {
                // Shows the text returned by GetGenhyoColor. If that call fails, the previous text
                // stays.
                ultraLabelColor.Text = injiControl1.injiSetteiGenhyo.GetGenhyoColor();
            }
            catch { }
        }


        /// <summary>
        /// 印刷出力可能なIDか確認
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="form_"></param>
        /// <returns></returns>
        private bool IsID(string ID_, string form_)
        {
            // Only these four IDs are printable, and any form_ other than "源泉徴収票" yields false for
            // every ID.
            if (form_ == "源泉徴収票")
            {
                if (ID_ == "GENHYO_17_C" || ID_ == "GENHYO_18" || ID_ == "GENHYO_19" || ID_ == "SOKATU_1_C")
                {
                    return true;
                }
                return false;
            }
            return false;

        }

        /// <summary>
        /// 範囲指定用のオブジェクト入れる
        /// </summary>
        /// <param name="ID_"></param>
        /// <returns></returns>
        private bool IsRange(string ID_)
        {
            // For a known ID, this registers the KSYAIN1 or KSITYO1 table, builds the initial
            // selection and stores a detail setting, then returns true. Unknown IDs return false
            // without touching any map. Each ID may pass through here only once, because
            // DBTableName.Add and RangeItems.Add throw on duplicates.
            switch (ID_)
            {
                case "GENHYO_17_C":
                case "GENHYO_17_M":
                case "GENHYO_18":
                case "GENHYO_19":
                    DBTableName.Add(ID_, "KSYAIN1");
                    break;
                case "SOKATU_1_C":
                case "SOKATU_1_M":
                case "SOKATU_3":
                    DBTableName.Add(ID_, "KSITYO1");
                    break;
                default:
                    // 未対応の帳票？
                    return false;
            }

            // Only GENHYO_18 with KKIHON_T_1_1_7 nonzero uses the list-based RangeData, and every
            // other case uses bool[]. The same test is repeated in IsPrintHantei,
            // MessageShowCautionPrint, RangeButtonClick and SetSelectedItems. All copies must stay
            // identical, or the casts there fail.
            if (DataManager["KKIHON_T_1_1_7"].I == 0 || ID_ != "GENHYO_18")
            {
                IsRangeFirst(ID_);
            }
            else
            {
                IsRangeFirst_Other(ID_);
            }

            // Only these IDs get a PrintRangeDetailSetting. The others are stored as null, which
            // makes LoadPrintClass fall back to no sorting.
            if (ID_ == "GENHYO_17_C" || ID_ == "GENHYO_17_M" || ID_ == "GENHYO_19")
            {
                dicPrintRangeDetailSetting[ID_] = new PrintRangeDetailSetting(DataManager, ID_);
            }
            else
            {
                dicPrintRangeDetailSetting[ID_] = null;
            }
            return true;
        }

        /// <summary>
        /// 印刷可能なデータ有りを設定
        /// </summary>
        /// <param name="ID_"></param>
        private void IsRangeFirst(string ID_)
        {
            bool[] bRange;

            DataRow[] row;
            // The length comes from the record count of the registered table. Each branch then
            // reads row[i] for every index, so the sorted row array must hold at least that many
            // rows.
            bRange = new bool[PrintUtility.RecordCount(DataManager.T.Tables[DBTableName[ID_].ToString()], "")];
            switch (ID_)
            {
                case "GENHYO_17_C":
                case "GENHYO_17_M":
                    row = HoteiUtility.GetSortKOBETU(DataManager, "6");
                    if (DataManager["KKIHON_T_1_1_7"].I == 0)
                    {
                        for (int i = 0, iMax = bRange.Length; i < iMax; i++)
                        {
                            // For each sorted row, this finds the KSYAIN1 row whose C1 equals its
                            // VIEWIDX; [0] throws if there is none. A record is selected when C22
                            // is empty and C1066 or C1088 is nonzero. For example, C22 "", C1066 0
                            // and C1088 500 gives true.
                            DB.KSYAIN1Row dr_ = (DB.KSYAIN1Row)DataManager.T.Tables["KSYAIN1"].Select("C1 = " + row[i]["VIEWIDX"].ToString())[0];
                            bRange[i] = string.IsNullOrEmpty(dr_.C22) && ((decimal)row[i]["C1066"] != 0 || (decimal)row[i]["C1088"] != 0);
                        }
                    }
                    else
                    {
                        for (int i = 0, iMax = bRange.Length; i < iMax; i++)
                        {
                            DB.KSYAIN1Row dr_ = (DB.KSYAIN1Row)DataManager.T.Tables["KSYAIN1"].Select("C1 = " + row[i]["VIEWIDX"].ToString())[0];
                            // With KKIHON_T_1_1_7 nonzero, a record needs an empty C22 and C1052
                            // equal to 1.
                            bRange[i] = string.IsNullOrEmpty(dr_.C22) && (byte)row[i]["C1052"] == 1;
                        }
                    }
                    break;
                case "GENHYO_18":
                    row = HoteiUtility.GetSortKOBETU(DataManager, "6");
                    for (int i = 0; i < bRange.Length; i++)
                    {
                        // For GENHYO_18 there is no KSYAIN1 lookup. A record is selected when
                        // C1062 is 0 and either amount is nonzero.
                        bRange[i] = (byte)row[i]["C1062"] == 0 && ((decimal)row[i]["C1066"] != 0 || (decimal)row[i]["C1088"] != 0);
                    }
                    break;
                case "GENHYO_19":
                    row = HoteiUtility.GetSortKOBETU(DataManager, "6");
                    if (DataManager["KKIHON_T_1_1_7"].I == 0)
                    {
                        for (int i = 0, iMax = bRange.Length; i < iMax; i++)
                        {
                            // Same amount test as GENHYO_17 but without the C22 condition.
                            bRange[i] = ((decimal)row[i]["C1066"] != 0 || (decimal)row[i]["C1088"] != 0);
                        }
                    }
                    else
                    {
                        for (int i = 0, iMax = bRange.Length; i < iMax; i++)
                        {
                            bRange[i] = (byte)row[i]["C1052"] == 1;
                        }
                    }
                    break;
                case "SOKATU_1_C":
                case "SOKATU_1_M":
                case "SOKATU_3":
                    // Summary rows are sorted by VIEWIDX, and IsDefaultSelectSokatu decides each
                    // flag.
                    row = DataManager.T.Tables[DBTableName[ID_].ToString()].Select("", "VIEWIDX");
                    for (int i = 0; i < bRange.Length; i++)
                    {
                        bRange[i] = IsDefaultSelectSokatu(DataManager, row[i]);
                    }
                    break;
                default:
                    // 未対応の帳票？
                    for (int i = 0; i < bRange.Length; i++)
                    {
                        bRange[i] = true;
                    }
                    break;
            }

            // Every path reaches this Add, so RangeItems holds a bool[] for the ID from here on.
            RangeItems.Add(ID_, bRange);
        }

        private void IsRangeFirst_Other(string ID_)
        {
            // Fills parallel lists in which one record can produce two entries. Each list index
            // describes one print entry: a flag, its VIEWIDX and the text passed as TargetTeisei.
            DataRow[] row = null;
            HoteiPrintHakushiDialog.RangeData rangeData;
            rangeData = new HoteiPrintHakushiDialog.RangeData();
            List<int> ViewIDX = new List<int>();
            List<bool> bRange = new List<bool>();
            List<string> selectTeisei = new List<string>();

            string keyVIEWIDX = "VIEWIDX";
            String selectField = string.Empty;
            String printField = string.Empty;
            String vModuField = string.Empty;
            string dataSelect = string.Empty;
            string vModuSelect = string.Empty;

            try
            {
                if (ID_ == "GENHYO_18")
                {
                    row = HoteiUtility.GetSortKOBETU(DataManager, "6");
                    // C1051 picks how many entries a record produces. C1050 gives the first
                    // entry's text, and the value from KOBETU7 is used for the second.
                    selectField = "C1051";
                    printField = "C1050";
                    vModuField = string.Empty;
                }

                foreach (DataRow r_ in row)
                {
                    dataSelect = r_[printField].ToString();
                    if (ID_ == "GENHYO_18")
                    {
                        vModuSelect = IsGenhyo_1(DataManager, r_[keyVIEWIDX].ToString());
                    }
                    else
                    {
                        vModuSelect = r_[vModuField].ToString();
                    }
                    // 0 adds one unselected entry with C1050. 1 adds two selected entries, one
                    // with C1050 and one with the KOBETU7 value. 2 adds one selected entry with
                    // C1050, and 3 one selected entry with the KOBETU7 value. Other values add
                    // nothing. For example, records with C1051 of 1 and 3 give three selected
                    // entries with ViewIDX [a, a, b].
                    switch ((byte)r_[selectField])
                    {
                        case 0:
                            bRange.Add(false);
                            ViewIDX.Add((int)r_[keyVIEWIDX]);
                            selectTeisei.Add(dataSelect);
                            break;
                        case 1:
                            bRange.Add(true);
                            ViewIDX.Add((int)r_[keyVIEWIDX]);
                            selectTeisei.Add(dataSelect);
                            bRange.Add(true);
                            ViewIDX.Add((int)r_[keyVIEWIDX]);
                            selectTeisei.Add(vModuSelect);
                            break;
                        case 2:
                            bRange.Add(true);
                            ViewIDX.Add((int)r_[keyVIEWIDX]);
                            selectTeisei.Add(dataSelect);
                            break;
                        case 3:
                            bRange.Add(true);
                            ViewIDX.Add((int)r_[keyVIEWIDX]);
                            selectTeisei.Add(vModuSelect);
                            break;
                    }
                }
                // All three lists grow together, so they always have the same length.
                rangeData.IsSelect = bRange;
                rangeData.TargetTeisei = selectTeisei;
                rangeData.ViewIDX = ViewIDX;
                RangeItems.Add(ID_, rangeData);
            }
            catch (Exception e)
            {
                // If this fails, RangeItems gets no entry for the ID and the message is shown.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Returns C1200 of the first KOBETU7 row with that VIEWIDX. It returns an empty string
        /// when there is no such row or the select fails.
        /// </summary>
        private string IsGenhyo_1(DataManager dm_, string VIEWIDX_)
        {
            try
            {
                DataRow[] rows;
                rows = dm_.T.Tables["KOBETU7"].Select("VIEWIDX = " + VIEWIDX_);
                if (rows.Length != 0)
                {
                    return rows[0]["C1200"].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            catch { }

            return string.Empty;
        }

        /// <summary>
        /// Only summary rows with an empty C18 can be preselected. When KKIHON_T_1_1_7 is 0 all
        /// such rows are selected. When it is 1, a row is selected if any KSYAIN1 row whose C19
        /// equals this row's C11 has a KOBETU6 row with the same VIEWIDX and a nonzero C1052. Any
        /// other value, or any error, gives false.
        /// </summary>
        private bool IsDefaultSelectSokatu(DataManager dm_, DataRow row_)
        {
            DataRow[] rows = null;
            try
            {
                if (row_["C18"].ToString() == "")
                {
                    if (dm_["KKIHON_T_1_1_7"].I == 1)
                    {
                        // Single quotes are doubled so C11 stays inside the filter's string
                        // literal.
                        rows = dm_.T.Tables["KSYAIN1"].Select("C19 = '" + row_["C11"].ToString().Replace("'", "''") + "'");     //部署コード
                        if (rows.Length != 0)
                        {
                            foreach (DataRow r_ in rows)
                            {
                                if (dm_.T.Tables["KOBETU6"].Select("VIEWIDX = " + r_["C1"].ToString() + " AND C1052 <> 0 ").Length != 0)                             //選択
                                {
                                    return true;
                                }

                            }
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns true when any entry is selected, and also when the list is empty. For example,
        /// [false, false] gives false, [] gives true and [false, true] gives true.
        /// </summary>
        private bool IsPrintHantei(string ID_)
        {
            bool IsHanntei = false;
            if (DataManager["KKIHON_T_1_1_7"].I == 0 || ID_ != "GENHYO_18")
            {
                IsHanntei = ((bool[])RangeItems[ID_]).Length == 0;
                foreach (bool b in (bool[])RangeItems[ID_])
                {
                    if (b == true)
                    {
                        IsHanntei = true;
                        break;
                    }
                }
            }
            else
            {
                IsHanntei = ((HoteiPrintHakushiDialog.RangeData)RangeItems[ID_]).IsSelect.Count == 0;
                foreach (bool b in ((HoteiPrintHakushiDialog.RangeData)RangeItems[ID_]).IsSelect)
                {
                    if (b == true)
                    {
                        IsHanntei = true;
                        break;
                    }
                }
            }
            return IsHanntei;
        }


        /// <summary>
        /// Returning true lets printing go ahead. It does so at once, without any checks, when
        /// there is no main form or its pre-print check returns false. The three DataManager lists
        /// are cleared because the main form's per-form checks fill them, and they drive the
        /// dialogs at the end.
        /// </summary>
        protected override bool MessageShowCautionPrint()
        {
            if (formMainBase == null || !formMainBase.MessageShowCautionPrePrint()) return true;

            DataManager.myHash.Clear();
            DataManager.ListAuthorityErr.Clear();
            DataManager.ListNotExistMynumber.Clear();
            foreach (DataGridViewRow row in handDataGridView1.Rows)
            {
                if (row.Visible && row.Cells[CELL_TEISYUTSU].GetType() == typeof(DataGridViewDisableCheckBoxCell))
                {
                    var buCheckCell = (DataGridViewDisableCheckBoxCell)row.Cells[CELL_TEISYUTSU];
                    if (buCheckCell.Visible && buCheckCell.EnabledCell && buCheckCell.Value != null && (bool)buCheckCell.Value)
                    {
                        // The last cell is the ID column, which holds the variant ID currently in
                        // force.
                        var formID = row.Cells[row.Cells.Count - 1].Value.ToString();
                        // A form that has a range entry is skipped when nothing in it is selected.
                        // A form with no entry gets a null range.
                        if (!RangeItems.ContainsKey(formID) || IsPrintHantei(formID))
                        {
                            bool[] range;
                            string[] teishutsuType = null;
                            if (DataManager["KKIHON_T_1_1_7"].I == 0 || formID != "GENHYO_18")
                            {
                                range = (bool[])RangeItems[formID];
                            }
                            else
                            {
                                range = ((HoteiPrintHakushiDialog.RangeData)RangeItems[formID]).IsSelect.ToArray();
                                teishutsuType = ((HoteiPrintHakushiDialog.RangeData)RangeItems[formID]).TargetTeisei.ToArray();
                            }

                            var result = formMainBase.MessageShowCautionPrint(formID, row.Cells[CELL_TITLE].Value.ToString(), range, teishutsuType);
                            // An empty result moves on to the next row. With X_Cloud 0, the first
                            // nonempty result decides, and only the four listed codes allow
                            // printing. With X_Cloud 1, M187Cancel or M221No cancels, and any
                            // other nonempty result stops the loop and goes on to the dialogs
                            // below.
                            if (result != "")
                            {
                                if (DataManager["X_Cloud"].I == 0)
                                {
                                    return (result == "M160Yes" || result == "M168Yes" || result == "M219Yes" || result == "M219No");
                                }
                                else if (DataManager["X_Cloud"].I == 1)
                                {
                                    if (result == "M187Cancel" || result == "M221No")
                                    {
                                        return false;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Each list, when it is not empty, opens a dialog. Any answer other than Yes cancels
            // printing.
            if (DataManager["X_Cloud"].I == 1)
            {
                //MyNo認証エラーメッセージ
                if (DataManager.ListAuthorityErr.Count > 0)
                {
                    using (DialogMyNumberErr dlg = new DialogMyNumberErr(DataManager, authorityType.Any))
                    {
                        dlg.MessageMan = MessageMan;
                        if (dlg.ShowDialog() != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                }

                //マイナンバー実在チェックメッセージ
                if (DataManager.ListNotExistMynumber.Count > 0)
                {
                    using (DialogMyNumberErr dlg2 = new DialogMyNumberErr(DataManager, authorityType.NotExist))
                    {
                        dlg2.MessageMan = MessageMan;
                        if (dlg2.ShowDialog() != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Clicks on the header row are ignored. Only enabled range-button cells open the range
        /// dialog, and the wait cursor is reset even if it throws.
        /// </summary>
        private void handDataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            HandDataGridView grid = (HandDataGridView)sender;

            if (grid.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewDisableButtonCell))
            {
                if (((DataGridViewDisableButtonCell)grid.Rows[e.RowIndex].Cells[e.ColumnIndex]).EnabledCell)
                {
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        // The ID comes from column 4 and the title joins columns 0 and 1 with a
                        // space, so "A" and "B" give "A B".
                        string ID = (string)((DataGridViewTextBoxCell)grid.Rows[e.RowIndex].Cells[4]).Value;
                        string title = string.Format("{0} {1}",
                                        (string)((DataGridViewTextBoxCell)grid.Rows[e.RowIndex].Cells[0]).Value,
                                        (string)((DataGridViewTextBoxCell)grid.Rows[e.RowIndex].Cells[1]).Value);
                       
                        RangeButtonClick(ID, title);
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the range dialog that matches the stored type and, on OK, replaces the entry under
        /// ID_ with the dialog's result. Keys that shared the old object are brought back in line
        /// by the copy steps in the radio-button handlers when the active ID changes. ID_ must be a
        /// key in dicPrintRangeDetailSetting, or the indexer throws.
        /// </summary>
        private void RangeButtonClick(string ID_, string title_)
        {
            if (DataManager["KKIHON_T_1_1_7"].I == 0 || ID_ != "GENHYO_18")
            {
                using (HoteiPrintRangeDialog2 f = new HoteiPrintRangeDialog2(DataManager,
                                                       ID_,
                                                       title_, PrintAction.PrintToPrinter,
                                                       dicPrintRangeDetailSetting[ID_]))
                {
                    f.RangeItems = (bool[])RangeItems[ID_];
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        RangeItems[ID_] = f.RangeItems;
                    }
                }
            }
            else
            {
                using (HoteiPrintRangeDialogTeisei f = new HoteiPrintRangeDialogTeisei(DataManager,
                                                       ID_,
                                                       title_, PrintAction.PrintToPrinter,
                                                       dicPrintRangeDetailSetting[ID_]))
                {
                    f.RangeData = (HoteiPrintHakushiDialog.RangeData)RangeItems[ID_];
                    // The dialog receives both the whole RangeData and a flag array copied from
                    // its IsSelect list.
                    f.RangeItems = f.RangeData.IsSelect.ToArray();
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        RangeItems[ID_] = f.RangeData;
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 on success, -1 when the job was aborted, and -2 when no draw class was
        /// collected. The document is disposed even when Print throws, and the exception still
        /// propagates.
        /// </summary>
        protected override int OnPrintOut()
        {
            int ret = -2; //印刷失敗
            HandDocument doc = GetPrintOutDocument(handDataGridView1);
            doc.PrintMode = PrintMode.A5;

            try
            {
                if (doc.DrawClassList.Count > 0)
                {
                    doc.DocumentName = "源泉徴収票／総括表・A5印刷";
                    doc.PrinterSettings.PrinterName = Printer.PrinterName;
                    // The name is set first, then the whole settings object is replaced with the
                    // one the dialog's printer holds.
                    doc.PrinterSettings = Printer.PrinterSettings;
                    doc.PrintableRect = Printer.PrintableRect;
                    doc.Print();
                    ret = doc.IsAbort ? -1 : 0;
                    // After a print that was not aborted, with IsCheckOff set, every enabled and
                    // visible checkbox is cleared and the grid's Tag is reset.
                    if (ret != -1 && IsCheckOff)
                    {
                        //プリントチェックボックスをOFFにする
                        foreach (DataGridViewRow row in handDataGridView1.Rows)
                            SetChecked(row, CELL_TEISYUTSU, false);
                        handDataGridView1.Tag = null;
                    }
                }
            }
            finally
            {
                doc.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Hidden or disabled checkbox cells keep their value.
        /// </summary>
        private void SetChecked(DataGridViewRow row_, int cellNo_, bool checked_)
        {
            if (row_.Cells[cellNo_].GetType() == typeof(DataGridViewDisableCheckBoxCell))
            {
                if (((DataGridViewDisableCheckBoxCell)row_.Cells[cellNo_]).VisibleCell &&
                    ((DataGridViewDisableCheckBoxCell)row_.Cells[cellNo_]).EnabledCell)
                {
                    row_.Cells[cellNo_].Value = checked_;
                }
            }
        }


        /// <summary>
        /// Every visible row with a ticked, enabled checkbox becomes one PrintClass, and its draw
        /// classes are appended in grid order.
        /// </summary>
        private HandDocument GetPrintOutDocument(HandDataGridView GridView_)
        {
            HandDocument ret = new HandDocument();

            foreach (DataGridViewRow row in GridView_.Rows)
            {
                if (row.Visible && row.Cells[CELL_TEISYUTSU].GetType() == typeof(DataGridViewDisableCheckBoxCell))
                {
                    var cell = (DataGridViewDisableCheckBoxCell)row.Cells[CELL_TEISYUTSU];

                    if (cell.Visible && cell.EnabledCell && cell.Value != null && (bool)cell.Value)
                    {
                        //印刷する時の帳票の状態
                        int teishutsuFlag = 0;
                        //カラーであることを示すフラグを立てる
                        bool bColorFlag = false;
                        var id = row.Cells[CELL_ID].Value.ToString();
                        //フラグ作成
                        if (id == "SOKATU_3" || id.IndexOf("_M") != -1)
                        {
                            // SOKATU_3 and any ID containing "_M" get flag 4 without colour, and
                            // everything else gets flag 1 with colour. For example, GENHYO_17_M
                            // gives 4 and no colour, while GENHYO_18 gives 1 and colour.
                            teishutsuFlag |= 4;
                        }
                        else
                        {
                            teishutsuFlag |= 1;
                            bColorFlag = true;
                        }
                        if (teishutsuFlag != 0)
                        {
                            // A form with a range entry is printed only if IsPrintHantei allows
                            // it, and with its selection applied. A form without an entry is
                            // printed without any selection being set.
                            if (RangeItems.ContainsKey(id))
                            {
                                if (IsPrintHantei(id))
                                {
                                    // The colour flag is set only on the first draw class of the
                                    // loaded PrintClass.
                                    var pc_ = LoadPrintClass(id);
                                    SetSelectedItems(pc_, id);
                                    pc_.TargetFlags = teishutsuFlag;

                                    //提出用と送付用で色が異なる
                                    ((DrawClass)pc_.DrawClasses[0]).IsColor = bColorFlag;
                                    //印刷する全ての帳票(DrawClass)のリストを作成する
                                    ret.DrawClassList.AddRange(pc_.DrawClasses);
                                }
                            }
                            else
                            {
                                var pc_ = LoadPrintClass(id);
                                pc_.TargetFlags = teishutsuFlag;

                                //提出用と送付用で色が異なる
                                ((DrawClass)pc_.DrawClasses[0]).IsColor = bColorFlag;
                                //印刷する全ての帳票(DrawClass)のリストを作成する
                                ret.DrawClassList.AddRange(pc_.DrawClasses);
                            }
                        }
                    }
                }
            }
            return ret;
        }

        protected override void SaveInjiSettei()
        {
            injiControl1.SetteiSave(DataManager);
        }

        /// <summary>
        /// Uses the two sort options from the detail setting when one is stored. If it is null or
        /// missing, both are false.
        /// </summary>
        private PrintClass LoadPrintClass(string ID_)
        {
            PrintRangeDetailSetting detail;
            if (dicPrintRangeDetailSetting.TryGetValue(ID_, out detail))
            {
                if (detail != null)
                {
                    return PrintHotei.Load(ID_, this.DataManager, false, detail.IsSortSyozoku, detail.IsSortSityo);
                }
            }
            return PrintHotei.Load(ID_, this.DataManager, false, false, false);
        }

        private void buttonHelp_Click_1(object sender, EventArgs e)
        {
            // ヘルプを表示する
            HoteiHelp.HelpMain(this.Name, 0, 1);
        }

        private void PrintHakushiA5Dialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes with OK as the result, and F1 opens the same help as the help button.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    //フォームを閉じる
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
                case Keys.F1:
                    //ヘルプを表示する
                    HoteiHelp.HelpMain(this.Name, 0, 1);
                    break;
            }
        }

        /// <summary>
        /// Saves the settings control's values. SaveInjiSettei and SavePrintSettings save the same
        /// way.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            injiControl1.SetteiSave(DataManager);
        }

        private void handDataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab is handled here and marked handled, so the grid does not use it to move between
            // cells. Modifiers equals Shift only when Shift is the sole modifier, so
            // Ctrl+Shift+Tab moves forward.
            if (e.KeyCode == Keys.Tab)
            {
                //Tabキーで次（Shift+Tabで前）のコントロールへ移動する
                if (e.Modifiers.Equals(Keys.Shift))
                {
                    SelectNextControl((Control)sender, false, true, true, true);
                }
                else
                {
                    SelectNextControl((Control)sender, true, true, true, true);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// 渡された用紙の大きさより適切と思われる用紙の大きさを選択して返す
        /// 渡された用紙サイズがプリンタでサポートされていない場合に使用する
        /// </summary>
        /// <param name="paperSize_">用紙の大きさ</param>
        /// <param name="printer_">プリンタ</param>
        /// <returns></returns>
        protected override PaperSize GetPrinterPaperSize(PaperSize paperSize_, PrinterManager printer_)
        {
            //A5用紙用の用紙サイズをセットする
            var InitializePaperSize = PaperKind.A5;
            //プリンタの用紙サイズを検索
            foreach (PaperSize ps in printer_.PrinterSettings.PaperSizes)
            {
                //見つかった場合
                if (ps.Kind == InitializePaperSize) return ps;
            }
            // The first A5 size the printer reports is returned whatever paperSize_ was.
            // paperSize_ is returned only when the printer lists no A5 size.
            return paperSize_;
        }

        /// <summary>
        /// 印字設定を保存する
        /// </summary>
        protected override void SavePrintSettings()
        {
            injiControl1.SetteiSave(DataManager);
        }

        /// <summary>
        /// Attached only to the colour button, but CheckedChanged fires on both check and uncheck,
        /// so one handler covers both directions. ChangeSokatuID has already set the ID. The SOKATU
        /// range is copied from the previous colour key to the new one only under JUNANAGOU_1.
        /// Under the other layout, both colours use SOKATU_3.
        /// </summary>
        private void radioButtonGenhyoColor1_CheckedChanged(object sender, EventArgs e)
        {
            ChangeGenhyoColorID();
            ChangeSokatuID();
            try
            {
                if (injiControl1.injiSetteiSokatsu.radioButtonJUNANAGOU_1.Checked)
                {
                    if (radioButtonGenhyoColor1.Checked)
                    {
                        handDataGridView1[CELL_ID, dicIdRowIndex["SOKATU_1_C"]].Value = "SOKATU_1_C";
                        RangeItems["SOKATU_1_C"] = RangeItems["SOKATU_1_M"];
                        dicPrintRangeDetailSetting["SOKATU_1_C"] = dicPrintRangeDetailSetting["SOKATU_1_M"];
                    }
                    else
                    {
                        handDataGridView1[CELL_ID, dicIdRowIndex["SOKATU_1_C"]].Value = "SOKATU_1_M";
                        RangeItems["SOKATU_1_M"] = RangeItems["SOKATU_1_C"];
                        dicPrintRangeDetailSetting["SOKATU_1_M"] = dicPrintRangeDetailSetting["SOKATU_1_C"];
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The newly active key takes the range object and detail setting of the previous key. At
        /// Load both keys still share one object, so the copy changes nothing. Failures, such as a
        /// missing row index, are ignored.
        /// </summary>
        private void ChangeGenhyoColorID()
        {
            try
            {
                if (radioButtonGenhyoColor1.Checked)
                {
                    handDataGridView1[CELL_ID, dicIdRowIndex["GENHYO_17_C"]].Value = "GENHYO_17_C";
                    RangeItems["GENHYO_17_C"] = RangeItems["GENHYO_17_M"];
                    dicPrintRangeDetailSetting["GENHYO_17_C"] = dicPrintRangeDetailSetting["GENHYO_17_M"];
                }
                else
                {
                    handDataGridView1[CELL_ID, dicIdRowIndex["GENHYO_17_C"]].Value = "GENHYO_17_M";
                    RangeItems["GENHYO_17_M"] = RangeItems["GENHYO_17_C"];
                    dicPrintRangeDetailSetting["GENHYO_17_M"] = dicPrintRangeDetailSetting["GENHYO_17_C"];
                }
            }
            catch { }
        }

        /// <summary>
        /// Passes the flag array, or for the list case the flags, VIEWIDX values and texts. It uses
        /// the same type test as IsRange.
        /// </summary>
        private void SetSelectedItems(PrintClass Pc_, string ID_)
        {
            if (DataManager["KKIHON_T_1_1_7"].I == 0 || ID_ != "GENHYO_18" )
            {
                Pc_.SetSelectedItems((bool[])RangeItems[ID_]);
            }
            else
            {
                HoteiPrintHakushiDialog.RangeData range;
                range = (HoteiPrintHakushiDialog.RangeData)RangeItems[ID_];
                Pc_.SetSelectedItems(range.IsSelect, range.ViewIDX, range.TargetTeisei);
            }
        }
    }
}
