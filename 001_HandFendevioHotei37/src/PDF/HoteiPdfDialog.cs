/*
 * Lets the user pick statutory report forms in a grid, narrow each form to chosen records, and
 * write one PDF per chosen record into a new folder under the export directory. On load,
 * SetHandGridView reads a form-info XML resource and adds a row for each accepted form ID. For
 * each such row, IsRange stores the ID's source table in DBTableName and a default flag array in
 * RangeItems, which the range button can later replace. The output button runs
 * MessageShowCautionPrint, then the folder check, then IsExistOutput, then OnPrintOut, which fills
 * DrawClassList and DrawMyNumberDictionary from the progress dialog's worker. WriteMyNumberLog
 * then reads those two collections to write log entries, with LogWrittenIDs holding the IDs
 * already logged in the run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using static Hand.Fendevio.Lambda.Print.HandDocument;
using Hand.Fendevio.Hotei37.PDF;
using Hand.Fendevio.FendevioCommon2;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;
using Infragistics.Win.UltraWinTabControl;
using Hand.Fendevio.Hotei37.Print;
using PdfSharp.Pdf.AcroForms;
using System.Xml;
using System.Xml.Schema;
using System.IO;

namespace Hand.Fendevio.Hotei37.PDF
{
	/// <summary>
	/// 法定調書のPDF出力ダイアログです。
	/// </summary>
	public class HoteiPdfDialog : FormBase
	{
		/// <summary>
		/// Result codes from OnPrintOut, read by buttonPrintOut_Click. OnPrintOut starts from
		/// PRINT_NONE and still returns it when no PDF is written. The click handler's switch has
		/// no case for PRINT_NONE, so that outcome shows no message.
		/// </summary>
		public const int PRINT_ABORT = -1;
		public const int PRINT_NONE = -2;
		public const int PRINT_NONEHANI = -3;

		public const int PRINT_CANCEL = -4;
		/// <summary>
		/// PRINT_OK is set once at least one PDF has been written, unless a later exception
		/// replaces it with PRINT_ABORT or PRINT_CANCEL.
		/// </summary>
		public const int PRINT_OK = 0;
		/// <summary>
		/// データマネージャ
		/// </summary>
		private DataManager DataManager = null;

		/// <summary>
		/// リストビューのカラム番号を定義しています
		/// </summary>
		private const int CELL_TITLE = 0;		// タイトルセル
		private const int CELL_TEISYUTSU = 1;		// 提出用印刷セル
		private const int CELL_RANGE = 2;			// 範囲指定セル
		/// <summary>
		/// The designer adds exactly four columns in this order, so CELL_ID is also the last cell
		/// of a row. That is why some methods read the ID through Cells.Count - 1 instead of
		/// CELL_ID.
		/// </summary>
		private const int CELL_ID = 3;				// 帳票IDセル
        /// <summary>
        /// Maps a form ID to the name used for its output subfolder and at the end of each PDF file
        /// name. It has an entry for each of the ten IDs that IsID can accept, so the lookups in
        /// OnPrintOut find a name for every listed row.
        /// </summary>
        readonly Dictionary<string, string> TyohyoName = new Dictionary<string, string>() 
            {
                { "GENHYO_15_PDF", "給与所得の源泉徴収票" },
                { "TAISYK_5", "退職所得の源泉徴収票" },
                { "TAISYK_9", "退職所得の源泉徴収票" },
                { "HOUSYU_2", "報酬等の支払調書" },
                { "SIYORY_2", "不動産の使用料等の支払調書" },
                { "YZRIUK_2", "不動産等の譲受けの対価の支払調書" },
                { "ASSENN_2", "不動産等のあっせん手数料の支払調書" },
                { "HIKYJU_2", "非居住者等の給与等の支払調書" },
                { "HIFUDO_2", "非居住者等の不動産の使用料等の支払調書" },
                { "HAITOU_2", "配当等の支払調書" }
            };

        //通常使用範囲
        private System.Collections.Hashtable RangeItems = new System.Collections.Hashtable();
        /// <summary>
        /// Form ID to the table whose rows OnPrintOut selects in VIEWIDX order. IsRange fills it
        /// with Add, which throws on a repeated key, so each ID must be registered only once per
        /// dialog instance.
        /// </summary>
        private Dictionary<String, String> DBTableName = new Dictionary<string, string>();
        /// <summary>
        /// Per-ID detail settings handed to the range dialog. IsRange stores an object for
        /// GENHYO_15_PDF and null for every other registered ID. OnPrintOut reads IsSortSyozoku
        /// from it to place salary PDFs in affiliation subfolders.
        /// </summary>
        private Dictionary<string, PrintRangeDetailSetting> dicPrintRangeDetailSetting = new Dictionary<string, PrintRangeDetailSetting>();
        /// <summary>
        /// Every DrawClass used for a PDF in the current run. LogWrite searches it for the
        /// DrawClass whose ID matches a page entry. buttonPrintOut_Click clears it before each run.
        /// </summary>
        private List<DrawClass> DrawClassList = new List<DrawClass>();

		/// <summary>
		/// 親画面のメニュー制御クラス
		/// </summary>
		private FormMainBase formMainBase = null;

        /// <summary>
        /// Form IDs already logged in the current run. LogWrite stops at an ID found here and also
        /// passes the list to CheckWriteMynumberLog.
        /// </summary>
        private List<string> LogWrittenIDs = new List<string>();

        /// <summary>
        /// One entry per written PDF, keyed by a page counter that starts at 0 and rises by one per
        /// file. WriteMyNumberLog walks the keys 0, 1, 2, ... and stops at the first missing key,
        /// so the keys must stay contiguous.
        /// </summary>
        protected Dictionary<int, DrawMyNumberCls> DrawMyNumberDictionary = new Dictionary<int, DrawMyNumberCls>();

        
		#region - コンストラクタ・デストラクタ -

		/// <summary>
		/// This constructor leaves DataManager and formMainBase null. The members that read
		/// DataManager, such as the loading, range and printing code, need the two-argument
		/// constructor.
		/// </summary>
		public HoteiPdfDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Takes the shared data manager and the parent main form. The parent form is used for the
		/// caution checks and the sign-in before printing.
		/// </summary>
		public HoteiPdfDialog(DataManager dataManager_, FormMainBase formMainBase_)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.DataManager = dataManager_;
			formMainBase = formMainBase_;

			// The message managers come from the data manager, so messages shown here share that
			// manager's settings, such as IsDetailMessageDisp.
			this.MessageMan = DataManager.MessageMan;

			this.MessageManKobetu = DataManager.MessageManKobetu;

			// ダイアログコンストラクタ内で共通のチップを追加
			this.SetTooltip(this.buttonFolderSelect, "出力先のフォルダを変更します", "フォルダ変更");
			this.SetTooltip(this.buttonHelp, "ヘルプを表示します", "ヘルプ");            
            
			// ツールチップ設定を確認
			this.SetTooltipEnable(ConfigManager.GetInstance().Setting.IsTooltipShow);
		}

        #endregion

        /// <summary>
        /// Runs the base step first, then applies a minimum size of 650x515 and a size of 790x600
        /// through the size helpers.
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            base.BeforeLoadFormSetting();
            Utility.FormMinimumSizeChange(this, new Size(650, 515));
            Utility.FormSizeChange(this, new Size(790, 600));
        }


        /// <summary>
        /// Loads the print settings into the settings tab and picks the export folder. It then
        /// builds the grid from four form groups in a fixed order. That order sets the row order,
        /// and so the order in which OnPrintOut writes the form folders.
        /// </summary>
        private void HoteiPdfDialog_Load(object sender, EventArgs e)
		{
			injiControl1.LoadConfig(DataManager);

            labelExportFolderPath.Text = ConfigManager.GetInstance().Setting.HoteiSetting.PdfExportDirectory;
            // The saved path is replaced when it is empty or when FolderCheck returns anything
            // other than NONE.
            if (labelExportFolderPath.Text.Length == 0
                || FSManager.FolderCheck(labelExportFolderPath.Text) != FileSystemError.NONE)
            {
                // Documentフォルダをデフォルトにする
                labelExportFolderPath.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }

            // 帳票一覧を表示
            SetHandGridView(handDataGridView, "源泉徴収票");
            SetHandGridView(handDataGridView, "法定調書");
            SetHandGridView(handDataGridView, "非居住者");
            SetHandGridView(handDataGridView, "配当");
            // Clears the header of the check box column at index 1, which the designer set to a
            // label.
            handDataGridView.Columns[1].HeaderText = "";

            foreach (DataGridViewRow row in handDataGridView.Rows)
            {
                // Strips four fixed suffixes from the titles taken from the XML, so a title such
                // as "X（PDF）" shows as "X". The stripped title is also the one passed to the range
                // dialog and shown in the progress dialog. This assumes every row got a title,
                // because ToString is called on the cell value.
                row.Cells[0].Value = row.Cells[0].Value.ToString().Replace("（PDF）", "").Replace("（A6印刷）", "").Replace("・・・A5印刷", "").Replace("・・・1枚に4人分", "");
            }
            // Applies the tooltip setting from the configuration to the tooltip manager.
            ultraToolTipManagerBase.Enabled = ConfigManager.GetInstance().Setting.IsTooltipShow;

        }

        /// <summary>
        /// 印刷対象帳票一覧の情報を帳票情報一覧から取得してリストビューにセットする
        /// </summary>
        private void SetHandGridView(HandDataGridView grid_, string form_)
        {
            //印刷対象帳票を取得する
            float dpiX = Graphics.FromHwnd(Handle).DpiX;
            // The row height scales with horizontal DPI. At 96 DPI it stays 25 px, and at 144 DPI
            // it becomes (int)(25 * 144 / 96) = 37 px.
            grid_.RowTemplate.Height = (int)(25f * dpiX / 96f);
            // Loads the form-info text from a resource in the print library and removes CRLF
            // pairs. The text is read again on each of the four calls made from Load.
            string result = new DrawClass().LoadLibrary("FORMINFO", "HoteiPrn37.dll", "XML").Replace("\r\n", "");

            try
            {
                // Cuts the text just after the closing 帳票情報 tag, so anything that follows it never
                // reaches LoadXml.
                result = result.Substring(0, result.IndexOf("</帳票情報>") + "</帳票情報>".Length);

                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(result);

                // Collects FORM elements from anywhere below the root. The group is chosen by
                // comparing each element's namespace URI with the group name passed in form_.
                XmlNodeList serviceList = xdoc.DocumentElement.GetElementsByTagName("FORM");

                for (int i = 0; i < serviceList.Count; i++)
                {
                    if (serviceList[i].NamespaceURI.Equals(form_))
                    {
                        // The text of the ID child selects the form. Any exception in this loop,
                        // such as a missing child element, ends the whole group and is shown by
                        // the catch below.
                        string id = serviceList[i]["ID"].FirstChild.Value;

                        // IsID decides whether the form gets a row, including the year-based
                        // choice between the two TAISYK forms.
                        if (IsID(id, form_))
                        {
                            // リストビューに表示する内容
                            grid_.Rows.Add();
                            // Rows.Add() appends a row built from RowTemplate. AllowUserToAddRows
                            // is off, so there is no placeholder row, and the last row is the one
                            // just added.
                            DataGridViewRow row = grid_.Rows[grid_.Rows.Count - 1];

                            // The title is set only when the Title element has content; otherwise
                            // the first cell stays null.
                            if (serviceList[i]["Title"].FirstChild != null)
                            {
                                row.Cells[0].Value = serviceList[i]["Title"].FirstChild.Value;
                            }
                            ((DataGridViewDisableCheckBoxCell)row.Cells[CELL_TEISYUTSU]).EnabledCell = bool.Parse(serviceList[i]["Teishutsu"].FirstChild.Value);
                            ((DataGridViewDisableCheckBoxCell)row.Cells[CELL_TEISYUTSU]).VisibleCell = bool.Parse(serviceList[i]["Teishutsu"].FirstChild.Value);
                            // The ID kept in the hidden last column is the key into RangeItems,
                            // DBTableName, TyohyoName and dicPrintRangeDetailSetting.
                            row.Cells[CELL_ID].Value = id;
                            // IsRange also registers the table name and the default record flags
                            // for this ID. Printing and the range button depend on that, so it
                            // must run for each row added here.
                            bool is_range = IsRange(id);
                            ((DataGridViewDisableButtonCell)row.Cells[CELL_RANGE]).EnabledCell = is_range;
                            ((DataGridViewDisableButtonCell)row.Cells[CELL_RANGE]).VisibleCell = is_range;

                            // The range column starts hidden in the designer. It becomes visible
                            // as soon as any form supports ranges, and nothing here hides it
                            // again.
                            if (is_range)
                            {
                                grid_.Columns[CELL_RANGE].Visible = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows added before the error stay in the grid; only the rest of this group is
                // lost.
                MessageBox.Show(ex.Message, "PDF出力", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// 指定したIDが出力対象の帳票か調べる
        /// </summary>
        private bool IsID(string ID_, string form_)
        {
            // Accepts the ten known IDs and rejects any other. The two TAISYK forms are chosen by
            // the X_NENBUN value: 7 or less keeps TAISYK_5, and 8 or more keeps TAISYK_9. So, for
            // example, a value of 7 lists only TAISYK_5.
            switch (ID_)
            {
                case "GENHYO_15_PDF":
                    return true;
                case "TAISYK_5":
                    return this.DataManager["X_NENBUN"].I <= 7;
                case "TAISYK_9":
                    return this.DataManager["X_NENBUN"].I > 7;
                case "HOUSYU_2":
                case "SIYORY_2":
                case "YZRIUK_2":
                case "ASSENN_2":
                case "HIKYJU_2":
                case "HIFUDO_2":
                case "HAITOU_2":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 帳票IDに対応するテーブルを登録し、範囲指定の初期状態を保持する
        /// </summary>
        private bool IsRange(string ID_)
        {
            // The first switch stores the source table for the ID in DBTableName. An unknown ID
            // returns false before anything is stored, which leaves its range button disabled and
            // hidden.
            switch (ID_)
            {
                case "GENHYO_15_PDF":
                    {
                        DBTableName.Add(ID_, "KSYAIN1");
                        break;
                    }
                case "TAISYK_5":
                case "TAISYK_9":
                    {
                        DBTableName.Add(ID_, "TAISYK1");
                        break;
                    }
                case "HOUSYU_2":
                    {
                        DBTableName.Add(ID_, "KJUKYU1");
                        break;
                    }
                case "SIYORY_2":
                    {
                        DBTableName.Add(ID_, "SIYORY1");
                        break;
                    }
                case "YZRIUK_2":
                    {
                        DBTableName.Add(ID_, "YZRIUK1");
                        break;
                    }
                case "ASSENN_2":
                    {
                        DBTableName.Add(ID_, "ASSENN1");
                        break;
                    }
                case "HIKYJU_2":
                    {
                        DBTableName.Add(ID_, "HIKYJU1");
                        break;
                    }
                case "HIFUDO_2":
                    {
                        DBTableName.Add(ID_, "HIFUDO1");
                        break;
                    }
                case "HAITOU_2":
                    {
                        DBTableName.Add(ID_, "HAITOU1");
                        break;
                    }
                default:
                    return false;
            }


            // 範囲指定対象者を印刷に使用するようにする

            // 帳票範囲の情報を取得
            List<bool> Hani = new List<bool>();

            // 給与所得の源泉徴収票
            switch (ID_)
            {
                // Builds one flag per row, in the order GetSortKOBETU returns rows. A person is
                // selected by default when the matching KSYAIN1 row has a non-empty C14 and either
                // C1066 or C1088 is non-zero.
                case "GENHYO_15_PDF":

                    foreach (DataRow row in HoteiUtility.GetSortKOBETU(this.DataManager, "6"))
                    {
                        // Finds the KSYAIN1 row whose C1 equals the sorted row's VIEWIDX. Indexing
                        // [0] throws if no such row exists.
                        DB.KSYAIN1Row ksyain1Row = (DB.KSYAIN1Row)this.DataManager.T.Tables["KSYAIN1"].Select(string.Format("C1 = {0}", row["VIEWIDX"]))[0];

                        if (!string.IsNullOrEmpty(ksyain1Row.C14) && ((decimal)row["C1066"] != 0 || (decimal)row["C1088"] != 0))
                        {
                            Hani.Add(true);
                        }
                        else
                        {
                            Hani.Add(false);
                        }
                    }
                    break;
                // 退職所得１
                // 以下の条件で範囲でＯＫ 「退職所得の受給に関する申告書」 「課税退職所得金額」
                case "TAISYK_5":
                    // Rows are taken in VIEWIDX order. A row is selected when C19 is non-empty and
                    // any of C31, C41 or C51 is non-zero; these come from 31 + 10 * i for i = 0 to
                    // 2.
                    foreach (DB.TAISYK1Row row in this.DataManager.T.Tables[DBTableName[ID_]].Select("", "VIEWIDX"))
                    {
                        bool is_range = false;
                        if (!string.IsNullOrEmpty(row.C19))
                        {
                            for (int i = 0; i <= 2; i++)
                            {
                                if ((decimal)row[string.Format("C{0}", 31 + 10 * i)] != 0)
                                {
                                    is_range = true;
                                    break;
                                }
                            }
                        }
                        Hani.Add(is_range);
                    }
                    break;
                // 退職所得２
                // 以下の条件で範囲でＯＫ 「退職所得の受給に関する申告書」 「課税退職所得金額」
                case "TAISYK_9":
                    foreach (DB.TAISYK1Row row in this.DataManager.T.Tables[DBTableName[ID_]].Select("", "VIEWIDX"))
                    {
                        bool is_range = false;
                        // Uses the same test as TAISYK_5 but also requires C311 to be 0. A row
                        // with C311 = 1 therefore starts unselected even when its amounts are
                        // non-zero.
                        if (!string.IsNullOrEmpty(row.C19) && (row.C311 == 0))
                        {
                            for (int i = 0; i <= 2; i++)
                            {
                                if ((decimal)row[string.Format("C{0}", 31 + 10 * i)] != 0)
                                {
                                    is_range = true;
                                    break;
                                }
                            }
                        }
                        Hani.Add(is_range);
                    }
                    break;
                // 報酬 料金等
                // 以下の条件で範囲でＯＫ 支払金額
                case "HOUSYU_2":
                    // Uses the order GetSortHOUSYU returns. A row is selected when C15 is
                    // non-empty and any of C115, C125, C135, C145, C155 or C165 is non-zero (i = 0
                    // to 5).
                    foreach (DataRow row in HoteiUtility.GetSortHOUSYU(this.DataManager))
                    {
                        bool is_range = false;
                        if (!string.IsNullOrEmpty(row["C15"].ToString()))
                        {
                            for (int i = 0; i <= 5; i++)
                            {
                                if ((decimal)row[string.Format("C{0}", 115 + 10 * i)] != 0)
                                {
                                    is_range = true;
                                    break;
                                }
                            }
                        }
                        Hani.Add(is_range);
                    }
                    break;

                // 不動産使用料
                // 以下の条件で範囲でＯＫ 支払金額
                case "SIYORY_2":
                    // A row is selected when C15 is non-empty and any of C25, C35, C45, C55 or C65
                    // is non-zero (i = 0 to 4).
                    foreach (DataRow row in this.DataManager.T.Tables[DBTableName[ID_]].Select("", "VIEWIDX"))
                    {
                        bool is_range = false;
                        if (!string.IsNullOrEmpty(row["C15"].ToString()))
                        {
                            for (int i = 0; i <= 4; i++)
                            {
                                if ((decimal)row[string.Format("C{0}", 25 + 10 * i)] != 0)
                                {
                                    is_range = true;
                                    break;
                                }
                            }
                        }
                        Hani.Add(is_range);
                    }
                    break;
                // 不動産の譲受け対価
                // 以下の条件で範囲でＯＫ 土地の取得価額、建物等の取得価額
                case "YZRIUK_2":
                    // The column step here is 20, not 10, so the columns checked are C30, C50 and
                    // C70 (i = 0 to 2).
                    foreach (DataRow row in this.DataManager.T.Tables[DBTableName[ID_]].Select("", "VIEWIDX"))
                    {
                        bool is_range = false;
                        if (!string.IsNullOrEmpty(row["C15"].ToString()))
                        {
                            for (int i = 0; i <= 2; i++)
                            {
                                if ((decimal)row[string.Format("C{0}", 30 + 20 * i)] != 0)
                                {
                                    is_range = true;
                                    break;
                                }
                            }
                        }
                        Hani.Add(is_range);
                    }
                    break;
                // 不動産あっせん手数料
                // 以下の条件で範囲でＯＫ 売主の数、買主の数
                case "ASSENN_2":
                    // A row is selected when C15 is non-empty and C26 or C36 is non-zero (i = 0 to
                    // 1).
                    foreach (DataRow row in this.DataManager.T.Tables[DBTableName[ID_]].Select("", "VIEWIDX"))
                    {
                        bool is_range = false;
                        if (!string.IsNullOrEmpty(row["C15"].ToString()))
                        {
                            for (int i = 0; i <= 1; i++)
                            {
                                if ((decimal)row[string.Format("C{0}", 26 + 10 * i)] != 0)
                                {
                                    is_range = true;
                                    break;
                                }
                            }
                        }
                        Hani.Add(is_range);
                    }
                    break;
                // A row is selected when C15 is non-empty and any of C25, C35, C45 or C55 is
                // non-zero (i = 0 to 3).
                case "HIKYJU_2":
                    foreach (DataRow row in this.DataManager.T.Tables[DBTableName[ID_]].Select("", "VIEWIDX"))
                    {
                        bool is_range = false;
                        if (!string.IsNullOrEmpty(row["C15"].ToString()))
                        {
                            for (int i = 0; i <= 3; i++)
                            {
                                if ((decimal)row[string.Format("C{0}", 25 + 10 * i)] != 0)
                                {
                                    is_range = true;
                                    break;
                                }
                            }
                        }
                        Hani.Add(is_range);
                    }
                    break;
                // A row is selected when C15 is non-empty and any of C26, C36, C46, C56 or C66 is
                // non-zero (i = 0 to 4).
                case "HIFUDO_2":
                    foreach (DataRow row in this.DataManager.T.Tables[DBTableName[ID_]].Select("", "VIEWIDX"))
                    {
                        bool is_range = false;
                        if (!string.IsNullOrEmpty(row["C15"].ToString()))
                        {
                            for (int i = 0; i <= 4; i++)
                            {
                                if ((decimal)row[string.Format("C{0}", 26 + 10 * i)] != 0)
                                {
                                    is_range = true;
                                    break;
                                }
                            }
                        }
                        Hani.Add(is_range);
                    }
                    break;
                // 配当、剰余金の分配及び基金利息
                // 以下の条件で範囲でＯＫ 配当金額等 
                case "HAITOU_2":
                    // A row is selected when C15 is non-empty and C27 alone is non-zero.
                    foreach (DataRow row in this.DataManager.T.Tables[DBTableName[ID_]].Select("", "VIEWIDX"))
                    {
                        bool is_range = false;
                        if (!string.IsNullOrEmpty(row["C15"].ToString()))
                        {
                            if ((decimal)row["C27"] != 0)
                            {
                                is_range = true;
                            }
                        }
                        Hani.Add(is_range);
                    }
                    break;
            }

            // 範囲情報を保持しておく
            this.RangeItems.Add(ID_, Hani.ToArray());

            // Only GENHYO_15_PDF gets a PrintRangeDetailSetting. Unlike the Add calls above, the
            // indexer overwrites any earlier value for the ID.
            if (ID_ == "GENHYO_15_PDF")
            {
                dicPrintRangeDetailSetting[ID_] = new PrintRangeDetailSetting(DataManager, ID_);
            }
            else
            {
                dicPrintRangeDetailSetting[ID_] = null;
            }

            // Returning true enables and shows this row's range button in SetHandGridView.
            return true;
        }

        /// <summary>
        /// Runs once the form is visible and makes the DPI column fix, tab choice, cursor reset and
        /// focus best-effort: any exception is swallowed.
        /// </summary>
        private void HoteiPdfDialog_Shown(object sender, EventArgs e)
        {
            try
            {
                // Column widths are scaled once by the DPI factor. At 144 DPI, for example, the 80
                // px range column becomes 120 px and the 70 px check box column becomes 105 px.
                float dpiX = Graphics.FromHwnd(Handle).DpiX;
                if (dpiX != 96)
                {
                    foreach (DataGridViewColumn column in handDataGridView.Columns)
                    {
                        column.Width = (int)(column.Width * dpiX / 96);
                    }
                }

                this.tabPrint.SelectedTab = this.tabPagePrint.Tab;

                this.Cursor = Cursors.Default;
                // The designer sets the form cursor to WaitCursor during construction and loading,
                // so it is reset here.
                Activate();

                // Selects the output button first and then gives focus to the grid, so the grid is
                // what the user lands on.
                this.buttonPrintOut.Select();
                this.handDataGridView.Focus();                
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on every close, including Escape and the Close button. It saves the print settings
        /// and the export folder to the configuration and sets DialogResult to OK.
        /// </summary>
        private void HoteiPdfDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			
			try 
			{
				this.SaveInjiSettei();

                ConfigManager.GetInstance().Setting.HoteiSetting.PdfExportDirectory = this.labelExportFolderPath.Text;

				this.DialogResult = DialogResult.OK;
			}
			catch
			{
				// A failed save only shows HOTEI182. e.Cancel is not set, so the form still
				// closes.
				this.MessageManKobetu.MessageShow("HOTEI182");
			}
		}

		/// <summary>
		/// マイナンバー印刷前の確認ダイアログを表示する
		/// </summary>
		/// <returns></returns>
        private bool MessageShowCautionPrint()
        {
            // The checks run only when a parent form exists and its pre-print caution returns
            // true. Otherwise the method returns true and printing goes on.
            if (this.formMainBase != null && this.formMainBase.MessageShowCautionPrePrint())
            {
                // Clears the data manager's hash and error lists before the per-form checks fill
                // them again.
                this.DataManager.myHash.Clear();
                this.DataManager.ListAuthorityErr.Clear();
                this.DataManager.ListNotExistMynumber.Clear();
                foreach (DataGridViewRow row in handDataGridView.Rows)
                {
                    bool is_print = false;

                    // A row counts only when its check box in CELL_TEISYUTSU is visible, enabled
                    // and checked.
                    foreach (DataGridViewCell c in row.Cells)
                    {
                        if (c.GetType() == typeof(DataGridViewDisableCheckBoxCell)
                            && ((DataGridViewDisableCheckBoxCell)c).VisibleCell == true
                            && ((DataGridViewDisableCheckBoxCell)c).EnabledCell == true
                            && c.Value != null
                            && (bool)c.Value == true
                            && c.ColumnIndex == CELL_TEISYUTSU)
                        {
                            is_print = true;
                            break;
                        }
                    }

                    if (!is_print)
                    {
                        continue;
                    }

                    // The ID is read from the last cell, which is CELL_ID.
                    string titleS = row.Cells[row.Cells.Count - 1].Value.ToString();
                    // A checked form is checked against the caution rules when it has no range
                    // array or has at least one selected record. When it has no array, null is
                    // passed as the range.
                    if (!RangeItems.ContainsKey(titleS) || IsPrintHantei(titleS))
                    {
                        bool[] range_array = (bool[])RangeItems[titleS];
                        string ret = MessageShowCautionPrint(titleS, row.Cells[0].Value.ToString(), range_array, (string[])null);

                        if (!ret.Equals(string.Empty))
                        {
                            // With X_Cloud 0, the first non-empty answer decides the result:
                            // Yes190 or No190 continue printing, and any other value stops it.
                            // With X_Cloud 1, Cancel190 or No190 stop printing, and any other
                            // non-empty answer leaves the row loop. An empty answer moves on to
                            // the next row.
                            if (DataManager["X_Cloud"].I == 0) return ret.Equals("Yes190") || ret.Equals("No190");
                            else if (DataManager["X_Cloud"].I == 1)
                            {
                                if (ret.Equals("Cancel190") || ret.Equals("No190")) return false;
                                else break;
                            }
                        }
                    }
                }
            }

            // Reaching here means no row gave an answer that stops printing.
            return true;
        }

        /// <summary>
        /// IDに紐づく範囲情報に選択されたものがあるかを返す
        /// </summary>
        private bool IsPrintHantei(string ID_)
        {
            // Returns true as soon as any flag in the ID's range array is set. Callers pass only
            // IDs that IsRange has registered, because the array is read without a key check.
            bool b = false;

            foreach (var item in (bool[])RangeItems[ID_])
            {
                if (item == true)
                {
                    b = true;
                    break;
                }
            }

            return b;
        }
		
        /// <summary>
        /// マイナンバー印刷前の確認ダイアログを表示する
        /// </summary>
        /// <returns></returns>
        private string MessageShowCautionPrint(string id_, string tyohyoN_, bool[] rangeItems_, string[] rangeItemsTeisei_ = null)
        {
            // Returns an empty string when no dialog is shown or after a sign-in followed by a
            // repeated check. Otherwise it returns No190 or Cancel190, and the caller above reacts
            // to these values.
            formMainBase.MenuType = menuType.KOZIN;
            string messageBtn = "";

            // The dialog appears only when all these hold: the ID is in the parent's caution list,
            // the parent's condition and mask checks pass, X_Cloud is 0, the GetPassword
            // comparison holds, and IsCautionMynumberPrint is still set.
            if (formMainBase.cautionIDList.Contains(id_) && this.formMainBase.MessageShowCautionJyoken(id_, tyohyoN_, false) && this.formMainBase.GetMynumberMaskIsPrint(id_) && this.DataManager["X_Cloud"].I == 0 && this.DataManager.CipherD.GetPassword() == "" && this.DataManager.IsCautionMynumberPrint)
            {
                // Forces detailed display for HOTEI190 and restores the previous setting right
                // after it.
                bool b = this.DataManager.MessageManKobetu.IsDetailMessageDisp;
                this.DataManager.MessageManKobetu.IsDetailMessageDisp = true;
                messageBtn = this.DataManager.MessageManKobetu.MessageShow("HOTEI190");
                this.DataManager.MessageManKobetu.IsDetailMessageDisp = b;
                // Ticking the dialog's check box clears IsCautionMynumberPrint. The condition
                // above then fails on later calls, so the dialog is not shown again while the flag
                // stays cleared.
                this.DataManager.IsCautionMynumberPrint = !this.DataManager.MessageManKobetu.MessageCheck;
                switch(messageBtn)
                {
                    case "Yes190":
                        // Yes190 asks for a cloud sign-in; a failed sign-in turns the answer into
                        // Cancel190.
                        bool isLogin = this.formMainBase.SignInCloud(FendevioCipher.ForgetPasswordType.窓口);
                        if (!isLogin) 
                        {
                            messageBtn = "Cancel190";
                        }
                        // When the link reports a login, the lists are cleared and the check runs
                        // again recursively. The recursive result is discarded and an empty string
                        // is returned, so the caller keeps going. This also replaces a Cancel190
                        // set just above.
                        if (this.DataManager.LinkD.IsLogin)
                        {
                            this.DataManager.myHash.Clear();
                            this.DataManager.ListAuthorityErr.Clear();
                            this.DataManager.ListNotExistMynumber.Clear();
                            formMainBase.MenuType = menuType.KOZIN;
                            MessageShowCautionPrint(id_, tyohyoN_, rangeItems_, rangeItemsTeisei_);
                            messageBtn = "";
                        }
                        break;
                    case "No190":
                        break;
                    // Any value other than Yes190 or No190 is treated as Cancel190.
                    default:
                        messageBtn = "Cancel190";
                        break;
                }
            }

            return messageBtn;
        }

		/// <summary>
		/// 印字設定を保存する
		/// </summary>
		private void SaveInjiSettei()
		{
			// Called before each output run and again when the form closes, so the settings tab's
			// values persist in both cases.
			this.injiControl1.SaveConfig(DataManager);
		}

        // 印刷実行
		private void buttonPrintOut_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // The whole form stays disabled during the run; the finally block enables it again
            // even after a caught exception.
            this.Enabled = false;//ユーザー入力操作を無効にする。

            // GaitouUmu is saved here, set to 0 for the run and restored in finally.
            // IsDetailMessageDisp is saved and restored the same way, because the messages below
            // change it.
            int gaitouUmu = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GaitouUmu;
            bool b = this.MessageManKobetu.IsDetailMessageDisp;
            try
            {
                // Settings are saved before any check, so they persist even when the run stops at
                // a check.
                SaveInjiSettei();

                //フォルダの形式を確認
                FileSystemError error_F = FSManager.FolderCheck(this.labelExportFolderPath.Text);

                // The order is the caution and sign-in step first, then the folder check result
                // taken above, then whether any record is selected. PDFs are written only when all
                // three pass.
                if (MessageShowCautionPrint())
                {
                    if (error_F != FileSystemError.NONE)
                    {
                        this.MessageManKobetu.MessageShow("HOTEI185");
                    }
                    else if ((IsExistOutput() == false))
                    {
                        this.MessageManKobetu.IsDetailMessageDisp = true;
                        this.MessageManKobetu.MessageShow("HOTEI179");
                    }
                    else
                    {
                        ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GaitouUmu = 0;

                        // Clears the state from the previous run, so logging sees only this run's
                        // DrawClasses and pages.
                        this.DrawClassList.Clear();
                        this.LogWrittenIDs.Clear();
                        this.DrawMyNumberDictionary.Clear();
                        string folderName = string.Empty;
                        int result = OnPrintOut(out folderName);
                        // The log is written whatever OnPrintOut returns, so pages written before
                        // a cancel or an error are still logged.
                        WriteMyNumberLog();
                        // PRINT_NONE has no case here, so a run that writes nothing shows no
                        // message.
                        switch (result)
                        {
                            case PRINT_OK:
                                this.MessageManKobetu.IsDetailMessageDisp = true;
                                // The success message receives the new folder's name and the
                                // export path.
                                this.MessageManKobetu.MessageShow("HOTEI181", folderName, labelExportFolderPath.Text);
                                break;
                            case PRINT_ABORT:
                                this.MessageManKobetu.IsDetailMessageDisp = true;
                                this.MessageManKobetu.MessageShow("HOTEI184");
                                break;
                            case PRINT_CANCEL:
                                this.MessageManKobetu.IsDetailMessageDisp = false;
                                this.MessageManKobetu.MessageShow("HOTEI183");
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Returning from the catch still runs the finally block, which restores the
                // settings and re-enables the form.
                this.MessageManKobetu.MessageShow("HOTEI184");
                return;
            }
            finally
            {
                this.MessageManKobetu.IsDetailMessageDisp = b;
                ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GaitouUmu = gaitouUmu;
                this.Enabled = true;//ユーザー入力操作を有効にする。
                this.Select();
                buttonClose.Select();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Groups consecutive pages by form ID and calls LogWrite once per group with its first and
        /// last page. For example, pages 0 to 2 of form A and 3 to 4 of form B give LogWrite(0,2)
        /// in the loop and LogWrite(3,4) from finally. An empty dictionary leads only to
        /// LogWrite(0,0), which finds no entry.
        /// </summary>
        public virtual void WriteMyNumberLog()
        {
            int i = 0;
            int start = 0;
            int end = 0;
            string formId = string.Empty;

            try
            {
                DrawMyNumberCls mynumberdcls;

                // Stops at the first missing key, which relies on pages being numbered 0, 1, 2,
                // ... with no gaps.
                while (DrawMyNumberDictionary.TryGetValue(i, out mynumberdcls))
                {
                    if (formId == string.Empty)
                    {
                        formId = mynumberdcls.ID;
                    }
                    else if (formId != mynumberdcls.ID)
                    {
                        // 帳票IDが変わります
                        LogWrite(start, end);

                        // A new group starts at the page where the ID changed.
                        start = i;
                        end = i;
                        formId = mynumberdcls.ID;
                    }
                    else if (formId == mynumberdcls.ID)
                    {
                        // 帳票IDが変わりません
                        end = i;
                    }
                    i++;
                }
            }
            catch
            {
            }
            finally
            {
                // The last group is written from finally, so it is logged even after an exception
                // in the loop.
                LogWrite(start, end);
            }
        }
        /// <summary>
        /// Writes at most one log entry per range, for the first page whose MyNumberWrite is set.
        /// If that page's ID is already logged, or CheckWriteMynumberLog declines it, the method
        /// returns and the rest of the range is not examined.
        /// </summary>
        private void LogWrite(int Start_, int End_)
        {
            try
            {
                DrawMyNumberCls mynumberdcls;

                for (int i = Start_; i <= End_; i++)
                {
                    if (DrawMyNumberDictionary.TryGetValue(i, out mynumberdcls) && mynumberdcls.MyNumberWrite)
                    {
                        DrawClass dcls = null;

                        // Linear search for the first DrawClass whose ID matches the page entry's
                        // ID.
                        for (int d = 0; d < DrawClassList.Count; d++)
                        {
                            dcls = DrawClassList[d];
                            if (dcls.ID == mynumberdcls.ID)
                            {
                                break;
                            }
                        }

                        if (LogWrittenIDs.Contains(mynumberdcls.ID) || !dcls.CheckWriteMynumberLog(mynumberdcls.ID, LogWrittenIDs))
                        {
                            return;
                        }

                        // The log parameters come from that DrawClass's data manager and from the
                        // document name recorded for the page.
                        string[] sParameterLogMessage = Utility.MyNumberLogDetailCommon(dcls.DataManager, mynumberdcls.DocumentName);

                        // マイナンバーログ
                        if (FendevioLog.FendevioLogControl.IsFendevioLogControl != null)
                        {
                            // Writes a print-type entry keyed by the X_DataID value. It is skipped
                            // when no log control instance exists.
                            FendevioLog.FendevioLogControl.IsFendevioLogControl.ExecWriteMLog_Print(FendevioLog.FendevioMyNumberLogType.MyNumbePrint, dcls.DataManager["X_DataID"].S, sParameterLogMessage);
                        }

                        // ログを記録したＩＤはリストに保持しておく
                        this.LogWrittenIDs.Add(mynumberdcls.ID);

                        // One entry per range: the ID has just been added to LogWrittenIDs, and
                        // the method ends here.
                        return;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// ページに対象帳票が存在するか調べる
        /// RangeItems項目分
        /// </summary>
        /// <returns></returns>
        private bool IsExistOutput()
        {
            // Returns true as soon as a checked, visible and enabled check box cell belongs to a
            // row whose range array has a set flag. Rows with no range array never count.
            foreach (DataGridViewRow row in handDataGridView.Rows)
            {
                foreach (DataGridViewCell c in row.Cells)
                {
                    if (c.GetType() == typeof(DataGridViewDisableCheckBoxCell)
                        && ((DataGridViewDisableCheckBoxCell)c).VisibleCell == true
                        && ((DataGridViewDisableCheckBoxCell)c).EnabledCell == true
                        && c.Value != null
                        && (bool)c.Value == true)
                    {
                        // The ID is read from the last cell, which is CELL_ID.
                        string title = row.Cells[row.Cells.Count - 1].Value.ToString();
                        if (RangeItems.ContainsKey(title))
                        {
                            bool[] Hanis = (bool[])RangeItems[title];
                            for (int h_i = 0, h_ie = Hanis.Length; h_i < h_ie; h_i++)
                            {
                                if (Hanis[h_i])
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

		// PDF出力
		private int OnPrintOut(out string folderName_)
		{
            // Counts the selected records first to scale the progress bar, then writes the PDFs
            // inside the progress dialog's worker. The worker sets ret and folderName through the
            // closure, and the method returns them after the dialog closes.
            int ret = PRINT_NONE;
            int pageCount = 0;
            int maxPageNo = 0;
            string folderName = "";
			try
			{
                // maxPageNo is the total of set flags over all checked forms. For example, 3
                // selected salary records plus 2 fee records give 5.
                foreach (DataGridViewRow row in this.handDataGridView.Rows)
                {
                    DataGridViewCell c = row.Cells[CELL_TEISYUTSU];
                    if (c.GetType() == typeof(DataGridViewDisableCheckBoxCell)
                        && ((DataGridViewDisableCheckBoxCell)c).VisibleCell == true
                        && ((DataGridViewDisableCheckBoxCell)c).EnabledCell == true
                        && c.Value != null
                        && (bool)c.Value == true)
                    {
                        string title = row.Cells[CELL_ID].Value.ToString();
                        if (RangeItems.ContainsKey(title))
                        {
                            bool[] Hanis = (bool[])RangeItems[title];
                            for ( int h_i = 0, h_ie = Hanis.Length; h_i<h_ie; h_i++)
                            {
                                if (Hanis[h_i])
                                {
                                    maxPageNo++;
                                }
                            }
                        }
                    }
                }

                // The using block disposes the progress dialog after ShowDialog returns.
                using (DialogProgress1 dialogProgress = new DialogProgress1())
                {
                    dialogProgress.Text = "出力中...";
                    dialogProgress.SetCopySize("");
                    dialogProgress.SetCancelButtonVisible(true);
                    dialogProgress.SetPosition(0);
                    dialogProgress.SetFileNameAlign(Infragistics.Win.HAlign.Center, Infragistics.Win.VAlign.Middle);


                    // The worker maps ThreadAbortException to PRINT_CANCEL and any other exception
                    // to PRINT_ABORT, and closes the dialog with Cancel in both cases. Files
                    // written before the exception stay on disk.
                    dialogProgress.Worker = (ex) =>
                    {

                        try
                        {
                            string folderPath = string.Empty;
                            // Builds a folder name from the sanitized X_TYOSYUGIMUSYANM value and
                            // the current time to the second, as name_yyyy_MM_dd_HH_mm_ss. If that
                            // folder already exists, the worker waits one second and builds a new
                            // name, so each run gets its own folder.
                            while (true)
                            {
                                folderName = string.Format("{0}_{1:yyyy_MM_dd_HH_mm_ss}",
                                    Utility.ValidateFileName(this.DataManager["X_TYOSYUGIMUSYANM"].S),
                                    DateTime.Now);
                                folderPath = Path.Combine(labelExportFolderPath.Text, folderName);
                                if (!Directory.Exists(folderPath))
                                {
                                    Directory.CreateDirectory(folderPath);
                                    break;
                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }

                            foreach (DataGridViewRow row in this.handDataGridView.Rows)
                            {
                                string titleS = row.Cells[CELL_ID].Value.ToString();

                                DataGridViewCell c = row.Cells[CELL_TEISYUTSU];
                                if (c.GetType() == typeof(DataGridViewDisableCheckBoxCell)
                                    && ((DataGridViewDisableCheckBoxCell)c).VisibleCell == true
                                    && ((DataGridViewDisableCheckBoxCell)c).EnabledCell == true
                                    && c.Value != null
                                    && (bool)c.Value == true)
                                {
                                    // Forms with no selected record are skipped entirely and get
                                    // no subfolder.
                                    if (this.IsPrintHantei(titleS))
                                    {
                                        // 出力対象ならば出力処理実行
                                        dialogProgress.SetFileName(row.Cells[CELL_TITLE].Value.ToString());

                                        // Each form gets one subfolder, named from TyohyoName,
                                        // below the run folder.
                                        string pdfFolderPath = Path.Combine(folderPath, TyohyoName[titleS]);
                                        if (!Directory.Exists(pdfFolderPath))
                                        {
                                            Directory.CreateDirectory(pdfFolderPath);
                                        }

                                        if (RangeItems.ContainsKey(titleS))
                                        {

                                            bool[] ha_nis = (bool[])RangeItems[titleS];

                                            // The rows are selected again in VIEWIDX order, and
                                            // flag h_i is paired with rows[h_i]. The flag array
                                            // must therefore match this selection in both length
                                            // and order.
                                            DataRow[] rows = this.DataManager.T.Tables[DBTableName[titleS]].Select("", "VIEWIDX");

                                            for (int h_i = 0, h_ie = ha_nis.Length; h_i < h_ie; h_i++)
                                            {
                                                if (ha_nis[h_i])
                                                {
                                                    #region 範囲指定のパラメータ指定

                                                    // A new PrintClass is made for each record and
                                                    // limited to that record's VIEWIDX, so each record
                                                    // produces its own PDF.
                                                    PrintClass pc = PrintHotei.Load(titleS, this.DataManager, false, false, false);

                                                    pc.SetSelectedItems(int.Parse(rows[h_i]["VIEWIDX"].ToString()));

                                                    pc.TargetFlags = 1;

                                                    ((DrawClass)pc.DrawClasses[0]).IsColor = false;

                                                    #endregion 範囲指定のパラメータ指定

                                                    // The DrawClasses are copied into a typed list,
                                                    // which is used both for the PDF conversion and,
                                                    // through DrawClassList, for logging.
                                                    List<DrawClass> dcLS = new List<DrawClass>(pc.DrawClasses.ToArray(typeof(DrawClass)) as DrawClass[]);

                                                    // Progress is set before each write from the number
                                                    // of records already written. With 4 records the
                                                    // positions are 0, 25, 50 and 75, then 100 after the
                                                    // loop.
                                                    ToPdf pdf = new ToPdf(dcLS);

                                                    // 進捗を更新する
                                                    dialogProgress.SetPosition((int)(((float)pageCount / (float)maxPageNo) * 100));

                                                    // ログ出力の為に印刷で使用したDrawClassのリストを保持しておく
                                                    this.DrawClassList.AddRange(dcLS);

                                                    PrintRangeDetailSetting dataPrintRangeDetailSetting;

                                                    // For the salary form, when IsSortSyozoku is set,
                                                    // each PDF goes into a subfolder under the form
                                                    // folder named from C12. A record with an empty C12
                                                    // goes under (所属なし).
                                                    if (titleS.IndexOf("GENHYO") != -1
                                                        && dicPrintRangeDetailSetting.TryGetValue(titleS, out dataPrintRangeDetailSetting)
                                                        && dataPrintRangeDetailSetting.IsSortSyozoku)
                                                    {
                                                        // 所属でソート出力
                                                        string syozokuC12 = rows[h_i]["C12"].ToString();
                                                        if (string.IsNullOrEmpty(syozokuC12))
                                                        {
                                                            syozokuC12 = "(所属なし)";
                                                        }
                                                        // The path is rebuilt from the form folder for each
                                                        // record, so one record's affiliation folder never
                                                        // nests inside another's.
                                                        pdfFolderPath = Path.Combine(folderPath, TyohyoName[titleS]);
                                                        pdfFolderPath = Path.Combine(pdfFolderPath, Utility.ValidateFileName(syozokuC12));
                                                        if (!Directory.Exists(pdfFolderPath))
                                                        {
                                                            Directory.CreateDirectory(pdfFolderPath);
                                                        }
                                                    }


                                                    string fileName = "";
                                                    // A non-zero C11 becomes a prefix such as "12_"; a
                                                    // zero C11 adds no prefix.
                                                    if ((decimal)rows[h_i]["C11"] != decimal.Zero)
                                                    {
                                                        fileName = string.Format("{0}_", rows[h_i]["C11"]);
                                                    }

                                                    // The salary form's file name is built as
                                                    // {C14}(令和{X_NENBUN}年分 {form name}), after any C11
                                                    // prefix.
                                                    if (titleS.IndexOf("GENHYO") != -1)
                                                    {
                                                        fileName += string.Format("{0}(令和{1}年分 {2})",
                                                                rows[h_i]["C14"],
                                                                DataManager["X_NENBUN"].I,
                                                                TyohyoName[titleS]);
                                                    }
                                                    else if (DBTableName[titleS] == "TAISYK1")
                                                    {
                                                        // Retirement forms use C19 as the name. The year is
                                                        // X_NENBUN, reduced by one when X_NENBUN is above 7
                                                        // and C311 is 1; for example, 8 with C311 = 1 gives
                                                        // 7.
                                                        int syoKcode = DataManager["X_NENBUN"].I;
                                                        if (syoKcode > 7 && ((DB.TAISYK1Row)rows[h_i]).C311 == 1)
                                                        {
                                                            syoKcode--;
                                                        }
                                                        fileName += string.Format("{0}(令和{1}年分 {2})",
                                                                rows[h_i]["C19"],
                                                                syoKcode,
                                                                TyohyoName[titleS]);
                                                    }
                                                    else
                                                    {
                                                        // All other forms use C15 as the name with the
                                                        // unchanged X_NENBUN year.
                                                        fileName += string.Format("{0}(令和{1}年分 {2})",
                                                                rows[h_i]["C15"],
                                                                DataManager["X_NENBUN"].I,
                                                                TyohyoName[titleS]);
                                                    }
                                                    // The full name is sanitized once more before the
                                                    // extension is added.
                                                    fileName = Utility.ValidateFileName(fileName);
                                                    string pdfPath = Path.Combine(pdfFolderPath, fileName + ".pdf");
                                                    int c_no = 1;
                                                    // Avoids overwriting an existing file by trying
                                                    // name.pdf, then name(1).pdf, name(2).pdf and so on
                                                    // until a free name is found.
                                                    while (File.Exists(pdfPath))
                                                    {
                                                        pdfPath = Path.Combine(pdfFolderPath, string.Format("{0}({1}).pdf", fileName, c_no));
                                                        c_no++;
                                                    }
                                                    // Each PDF is written with
                                                    // PdfDocumentSecurityLevel.None.
                                                    pdf.Output(pdfPath, PdfDocumentSecurityLevel.None, "");

                                                    // Records the page under key pageCount, using the
                                                    // ID, log document name, print action and write flag
                                                    // of the first DrawClass. WriteMyNumberLog then sees
                                                    // keys 0 to pageCount - 1 in the order the files
                                                    // were written.
                                                    this.DrawMyNumberDictionary.Add(pageCount, new DrawMyNumberCls(dcLS[0].ID, dcLS[0].DocumentNameForLog, dcLS[0].PrintAction, dcLS[0].IsMyNumberWrite));

                                                    pageCount++;

                                                    ret = PRINT_OK;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Reaching this line means every selected record was handled, so the
                            // bar is set to full.
                            dialogProgress.SetPosition(100);

                            dialogProgress.DialogResult = DialogResult.OK;
                        }
                        catch (System.Threading.ThreadAbortException)
                        {
                            dialogProgress.DialogResult = DialogResult.Cancel;
                            ret = PRINT_CANCEL;
                        }
                        catch (Exception)
                        {
                            dialogProgress.DialogResult = DialogResult.Cancel;
                            ret = PRINT_ABORT;
                        }
                    };

                    dialogProgress.ShowDialog();
                }

                // The check boxes are cleared only after a successful run. The range arrays are
                // kept for the next run.
                if (ret == PRINT_OK)
                {
                    foreach (DataGridViewRow row in this.handDataGridView.Rows)
                    {
                        this.SetChecked(row, CELL_TEISYUTSU, false);
                    }
                }

                this.handDataGridView.Tag = null;
			}
			catch 
			{
				// Covers failures outside the worker, such as the counting loop or the dialog
				// itself.
				ret = PRINT_ABORT;
			}
            // The folder name is returned whatever the result. It is empty if the worker failed
            // before naming a folder.
            folderName_ = folderName;

			return ret;
		}

        /// <summary>
        /// Changes only disable-check-box cells that are both visible and enabled, so hidden or
        /// disabled boxes keep their value.
        /// </summary>
        private void SetChecked(DataGridViewRow Row_, int CellNo_, bool Checked_)
        {
            if (Row_.Cells[CellNo_].GetType() == typeof(DataGridViewDisableCheckBoxCell)
                && ((DataGridViewDisableCheckBoxCell)Row_.Cells[CellNo_]).VisibleCell == true
                && ((DataGridViewDisableCheckBoxCell)Row_.Cells[CellNo_]).EnabledCell == true)
            {
                Row_.Cells[CellNo_].Value = Checked_;
            }
        }

        private void tabPrint_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // The output button is shown only while the output tab is selected.
            this.buttonPrintOut.Visible = this.tabPrint.SelectedTab == this.tabPagePrint.Tab;
        }
        
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            HoteiHelp.HelpMain(this.Name, 0, 1);
        }


        #region その他

        private void handDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }

            // The as-cast gives null for cells that are not buttons, so only the range column
            // reacts. Disabled buttons are ignored below.
            DataGridViewDisableButtonCell cell = handDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewDisableButtonCell;
            if (cell != null)
            {
                if (cell.EnabledCell)
                {
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        var titleS = (string)((DataGridViewTextBoxCell)handDataGridView.Rows[e.RowIndex].Cells[CELL_ID]).Value;
                        var title = (string)((DataGridViewTextBoxCell)handDataGridView.Rows[e.RowIndex].Cells[CELL_TITLE]).Value;
                        this.RangeButtonClick(titleS, title);
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the current flag array to the range dialog and keeps the dialog's array only when
        /// it closes with OK, so Cancel leaves the selection unchanged. The button is enabled only
        /// for IDs that IsRange registered, so the settings lookup finds an entry, which is null
        /// for forms other than the salary form.
        /// </summary>
        private void RangeButtonClick(string id_, string title_)
        {
            // 範囲指定をしたタイミングで範囲情報を上書きする
            using (Hand.Fendevio.Hotei37.Print.HoteiPrintRangeDialog2 hoteiPrintRangeDialog2 = new Hand.Fendevio.Hotei37.Print.HoteiPrintRangeDialog2(this.DataManager, id_, title_, System.Drawing.Printing.PrintAction.PrintToFile, dicPrintRangeDetailSetting[id_]))
            {
                // 保持している範囲情報をダイアログに引き渡す
                hoteiPrintRangeDialog2.RangeItems = (bool[])this.RangeItems[id_];
                if (hoteiPrintRangeDialog2.ShowDialog() == DialogResult.OK)
                {
                    this.RangeItems[id_] = hoteiPrintRangeDialog2.RangeItems;
                }
            }
        }

        /// <summary>
        /// フォルダ参照ボタンが押されたときのイベント
        /// </summary>
        private void buttonFolderSelect_Click(object sender, EventArgs e)
        {
            // Loops until the user picks a valid folder or cancels. An invalid pick shows HOTEI185
            // and reopens the dialog at the previous path.
            bool isOk = false;
            while (isOk == false)
            {
                // 出力先指定ダイアログ
                folderBrowserDialog1.SelectedPath = labelExportFolderPath.Text;

                if (this.folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // 入力フォルダ指定パスの保存
                        string folder = folderBrowserDialog1.SelectedPath;

                        // パスの検査
                        if (FSManager.FolderCheck(folder) != FileSystemError.NONE)
                        {
                            this.MessageManKobetu.MessageShow("HOTEI185");
                            continue;
                        }

                        // Paths longer than 100 characters are rejected with the same message.
                        if (folder.Length > 100)
                        {
                            this.MessageManKobetu.MessageShow("HOTEI185");
                            continue;
                        }

                        // フォルダ名のテキストボックスに設定する
                        labelExportFolderPath.Text = folder;
                        isOk = true;
                    }
                    catch (System.Exception)
                    {
                        // An exception also shows HOTEI185. isOk stays false, so the dialog opens
                        // again.
                        this.MessageManKobetu.MessageShow("HOTEI185");
                    }
                }
                else
                {
                    // キャンセル
                    isOk = true;
                }
            }
        }
        #endregion

        private void HoteiPdfDialog_KeyDown(object sender, KeyEventArgs e)
        {
            //Escapeキーが入力されたら、キャンセルボタンの処理として終了する
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the form with OK, the same result the Close button has.
                // FormClosing still saves the settings.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

                this.Close();
            }
            else if (e.KeyCode == Keys.F1)
            {
                // F1 opens the same help as the help button.
                HoteiHelp.HelpMain(this.Name, 0, 1);
            }
        }
        
        private void handDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Tab moves focus out of the grid instead of between its cells. Shift+Tab searches
                // backward starting from the grid's parent.
                if (e.Modifiers.Equals(Keys.Shift)) //SHIFT+TABの場合は前のコントロールを選択する
                {
                    this.SelectNextControl(((HandDataGridView)sender).Parent, false, true, true, true);
                }
                else  //TABの場合は次のコントロールを選択する
                {
                    this.SelectNextControl(((HandDataGridView)sender), true, true, true, true);
                }
                // Marking the key handled stops the grid's own Tab handling.
                e.Handled = true;
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components = null;
        protected Infragistics.Win.Misc.UltraButton buttonPrintOut;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabPrintList;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        protected Infragistics.Win.Misc.UltraButton buttonClose;
        private Infragistics.Win.Misc.UltraGroupBox groupBoxButtons;
        protected Infragistics.Win.Misc.UltraButton buttonHelp;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private InjiSetteiPdf injiControl1;
        private Infragistics.Win.Misc.UltraLabel labelTitle;
        protected Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPagePrint;
        protected System.Windows.Forms.Panel panel3;
        protected HandDataGridView handDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn26;
        private DataGridViewDisableButtonColumn dataGridViewDisableButtonColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        protected System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.Panel panelPrinterStatus;
        private System.Windows.Forms.Button buttonFolderSelect;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        protected Infragistics.Win.UltraWinTabControl.UltraTabControl tabPrint;
        private System.Windows.Forms.Label labelExportFolderPath;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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
        /// Designer layout: a tab control with tabs on the left holds the output tab, which has the
        /// folder group above the form grid, and the print settings tab. A bottom bar holds the
        /// help, output and close buttons. The grid's four columns are added in the order the CELL_
        /// constants assume, and the range column starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HoteiPdfDialog));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.tabPagePrint = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.handDataGridView = new HandDataGridView();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewDisableCheckBoxColumn26 = new DataGridViewDisableCheckBoxColumn();
            this.dataGridViewDisableButtonColumn7 = new DataGridViewDisableButtonColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panelPrinterStatus = new System.Windows.Forms.Panel();
            this.labelExportFolderPath = new System.Windows.Forms.Label();
            this.buttonFolderSelect = new System.Windows.Forms.Button();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.injiControl1 = new InjiSetteiPdf();
            this.labelTitle = new Infragistics.Win.Misc.UltraLabel();
            this.buttonPrintOut = new Infragistics.Win.Misc.UltraButton();
            this.buttonClose = new Infragistics.Win.Misc.UltraButton();
            this.tabPrintList = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.groupBoxButtons = new Infragistics.Win.Misc.UltraGroupBox();
            this.buttonHelp = new Infragistics.Win.Misc.UltraButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabPrint = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tabPagePrint.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.handDataGridView)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            this.panelPrinterStatus.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrintList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxButtons)).BeginInit();
            this.groupBoxButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrint)).BeginInit();
            this.tabPrint.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPagePrint
            // 
            this.tabPagePrint.Controls.Add(this.panel3);
            this.tabPagePrint.Controls.Add(this.panel2);
            this.tabPagePrint.Location = new System.Drawing.Point(74, 1);
            this.tabPagePrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPagePrint.Name = "tabPagePrint";
            this.tabPagePrint.Padding = new System.Windows.Forms.Padding(2);
            this.tabPagePrint.Size = new System.Drawing.Size(689, 509);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.handDataGridView);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(2, 123);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(685, 384);
            this.panel3.TabIndex = 1;
            // 
            // handDataGridView
            // 
            this.handDataGridView.AllowUserToAddRows = false;
            this.handDataGridView.AllowUserToDeleteRows = false;
            this.handDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.handDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.handDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.handDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewDisableCheckBoxColumn26,
            this.dataGridViewDisableButtonColumn7,
            this.dataGridViewTextBoxColumn21});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.handDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.handDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.handDataGridView.isHotei = false;
            this.handDataGridView.Location = new System.Drawing.Point(0, 0);
            this.handDataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.handDataGridView.Name = "handDataGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.handDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.handDataGridView.RowHeadersVisible = false;
            this.handDataGridView.RowTemplate.Height = 25;
            this.handDataGridView.ShowCellToolTips = false;
            this.handDataGridView.Size = new System.Drawing.Size(685, 384);
            this.handDataGridView.TabIndex = 1;
            this.handDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.handDataGridView_CellContentClick);
            this.handDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.handDataGridView_KeyDown);
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn20.HeaderText = "帳票名";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            // 
            // dataGridViewDisableCheckBoxColumn26
            // 
            this.dataGridViewDisableCheckBoxColumn26.HeaderText = "提出用";
            this.dataGridViewDisableCheckBoxColumn26.Name = "dataGridViewDisableCheckBoxColumn26";
            this.dataGridViewDisableCheckBoxColumn26.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn26.Width = 70;
            // 
            // dataGridViewDisableButtonColumn7
            // 
            this.dataGridViewDisableButtonColumn7.HeaderText = "選\u3000択";
            this.dataGridViewDisableButtonColumn7.Name = "dataGridViewDisableButtonColumn7";
            this.dataGridViewDisableButtonColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableButtonColumn7.Text = "範囲指定";
            this.dataGridViewDisableButtonColumn7.UseColumnTextForButtonValue = true;
            this.dataGridViewDisableButtonColumn7.Visible = false;
            this.dataGridViewDisableButtonColumn7.Width = 80;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.HeaderText = "ID";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.ultraGroupBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(2, 2);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panel2.Size = new System.Drawing.Size(685, 121);
            this.panel2.TabIndex = 0;
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.panelPrinterStatus);
            this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(80)))), ((int)(((byte)(230)))));
            this.ultraGroupBox2.HeaderAppearance = appearance1;
            this.ultraGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(685, 117);
            this.ultraGroupBox2.TabIndex = 0;
            this.ultraGroupBox2.Text = "出力先フォルダ";
            this.ultraGroupBox2.UseAppStyling = false;
            // 
            // panelPrinterStatus
            // 
            this.panelPrinterStatus.BackColor = System.Drawing.Color.Transparent;
            this.panelPrinterStatus.Controls.Add(this.labelExportFolderPath);
            this.panelPrinterStatus.Controls.Add(this.buttonFolderSelect);
            this.panelPrinterStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPrinterStatus.Location = new System.Drawing.Point(3, 24);
            this.panelPrinterStatus.Name = "panelPrinterStatus";
            this.panelPrinterStatus.Padding = new System.Windows.Forms.Padding(5, 2, 0, 0);
            this.panelPrinterStatus.Size = new System.Drawing.Size(679, 90);
            this.panelPrinterStatus.TabIndex = 7;
            // 
            // labelExportFolderPath
            // 
            this.labelExportFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExportFolderPath.Location = new System.Drawing.Point(175, 5);
            this.labelExportFolderPath.Name = "labelExportFolderPath";
            this.labelExportFolderPath.Size = new System.Drawing.Size(476, 80);
            this.labelExportFolderPath.TabIndex = 3;
            this.labelExportFolderPath.Text = resources.GetString("labelExportFolderPath.Text");
            this.labelExportFolderPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonFolderSelect
            // 
            this.buttonFolderSelect.Location = new System.Drawing.Point(27, 30);
            this.buttonFolderSelect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonFolderSelect.Name = "buttonFolderSelect";
            this.buttonFolderSelect.Size = new System.Drawing.Size(142, 30);
            this.buttonFolderSelect.TabIndex = 2;
            this.buttonFolderSelect.Text = "フォルダ変更(&F)";
            this.buttonFolderSelect.UseVisualStyleBackColor = true;
            this.buttonFolderSelect.Click += new System.EventHandler(this.buttonFolderSelect_Click);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.injiControl1);
            this.ultraTabPageControl1.Controls.Add(this.labelTitle);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(689, 509);
            // 
            // injiControl1
            // 
            this.injiControl1.AutoScroll = true;
            this.injiControl1.BackColor = System.Drawing.Color.White;
            this.injiControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.injiControl1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.injiControl1.Location = new System.Drawing.Point(0, 40);
            this.injiControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.injiControl1.Name = "injiControl1";
            this.injiControl1.Size = new System.Drawing.Size(689, 469);
            this.injiControl1.TabIndex = 6;
            // 
            // labelTitle
            // 
            appearance2.BackColor = System.Drawing.Color.Navy;
            appearance2.BackColor2 = System.Drawing.Color.White;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.FontData.BoldAsString = "True";
            appearance2.ForeColor = System.Drawing.Color.White;
            appearance2.TextVAlignAsString = "Middle";
            this.labelTitle.Appearance = appearance2;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Drawing.Size(4, 0);
            this.labelTitle.Size = new System.Drawing.Size(689, 40);
            this.labelTitle.TabIndex = 5;
            this.labelTitle.Text = "印字設定を行います";
            this.labelTitle.UseAppStyling = false;
            // 
            // buttonPrintOut
            // 
            this.buttonPrintOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrintOut.Location = new System.Drawing.Point(536, 10);
            this.buttonPrintOut.Margin = new System.Windows.Forms.Padding(5);
            this.buttonPrintOut.Name = "buttonPrintOut";
            this.buttonPrintOut.Size = new System.Drawing.Size(105, 30);
            this.buttonPrintOut.TabIndex = 3;
            this.buttonPrintOut.Text = "出力(&P)";
            this.buttonPrintOut.Click += new System.EventHandler(this.buttonPrintOut_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(651, 10);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(105, 30);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "閉じる(&C)";
            // 
            // tabPrintList
            // 
            this.tabPrintList.Location = new System.Drawing.Point(0, 0);
            this.tabPrintList.Name = "tabPrintList";
            this.tabPrintList.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.tabPrintList.Size = new System.Drawing.Size(200, 100);
            this.tabPrintList.TabIndex = 0;
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(1, 20);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(196, 77);
            // 
            // groupBoxButtons
            // 
            this.groupBoxButtons.Controls.Add(this.buttonHelp);
            this.groupBoxButtons.Controls.Add(this.buttonPrintOut);
            this.groupBoxButtons.Controls.Add(this.buttonClose);
            this.groupBoxButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxButtons.Location = new System.Drawing.Point(0, 511);
            this.groupBoxButtons.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.groupBoxButtons.Name = "groupBoxButtons";
            this.groupBoxButtons.Size = new System.Drawing.Size(764, 50);
            this.groupBoxButtons.TabIndex = 0;
            this.groupBoxButtons.UseAppStyling = false;
            // 
            // buttonHelp
            // 
            appearance3.ImageBackground = Hand.Fendevio.Hotei37.Properties.Resources.help2;
            this.buttonHelp.Appearance = appearance3;
            this.buttonHelp.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            appearance4.ImageBackground = Hand.Fendevio.Hotei37.Properties.Resources.helpHot;
            this.buttonHelp.HotTrackAppearance = appearance4;
            this.buttonHelp.Location = new System.Drawing.Point(12, 7);
            this.buttonHelp.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.ShapeImage = Hand.Fendevio.Hotei37.Properties.Resources.help2;
            this.buttonHelp.Size = new System.Drawing.Size(37, 37);
            this.buttonHelp.TabIndex = 5;
            this.buttonHelp.UseAppStyling = false;
            this.buttonHelp.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.buttonHelp.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.buttonHelp.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(689, 509);
            // 
            // tabPrint
            // 
            this.tabPrint.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabPrint.Controls.Add(this.tabPagePrint);
            this.tabPrint.Controls.Add(this.ultraTabPageControl1);
            this.tabPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrint.Location = new System.Drawing.Point(0, 0);
            this.tabPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPrint.Name = "tabPrint";
            this.tabPrint.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabPrint.Size = new System.Drawing.Size(764, 511);
            this.tabPrint.TabIndex = 1;
            this.tabPrint.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop;
            this.tabPrint.TabPadding = new System.Drawing.Size(5, 1);
            appearance5.BackColor = System.Drawing.Color.Navy;
            appearance5.FontData.BoldAsString = "True";
            appearance5.ForeColor = System.Drawing.Color.White;
            ultraTab1.ActiveAppearance = appearance5;
            ultraTab1.TabPage = this.tabPagePrint;
            ultraTab1.Text = "出力   ";
            appearance6.BackColor = System.Drawing.Color.Navy;
            appearance6.FontData.BoldAsString = "True";
            appearance6.ForeColor = System.Drawing.Color.White;
            ultraTab2.ActiveAppearance = appearance6;
            ultraTab2.TabPage = this.ultraTabPageControl1;
            ultraTab2.Text = "印字設定";
            this.tabPrint.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.tabPrint.TextOrientation = Infragistics.Win.UltraWinTabs.TextOrientation.Horizontal;
            this.tabPrint.UseAppStyling = false;
            this.tabPrint.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            this.tabPrint.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabPrint_SelectedTabChanged);
            // 
            // HoteiPdfDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(764, 561);
            this.Controls.Add(this.tabPrint);
            this.Controls.Add(this.groupBoxButtons);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.IsAddProductNameInTitle = true;
            this.MinimumSize = new System.Drawing.Size(650, 515);
            this.Name = "HoteiPdfDialog";
            this.Text = "法定調書のPDF出力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HoteiPdfDialog_FormClosing);
            this.Load += new System.EventHandler(this.HoteiPdfDialog_Load);
            this.Shown += new System.EventHandler(this.HoteiPdfDialog_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HoteiPdfDialog_KeyDown);
            this.tabPagePrint.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.handDataGridView)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.panelPrinterStatus.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrintList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxButtons)).EndInit();
            this.groupBoxButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrint)).EndInit();
            this.tabPrint.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }

}
