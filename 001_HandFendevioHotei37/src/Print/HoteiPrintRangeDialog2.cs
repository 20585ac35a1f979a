/*
 * Lets the user pick rows from a list for the form chosen by the screen id, and returns one bool
 * per grid row through RangeItems. The constructor reads the correction and electronic flags from
 * the DataManager and suffixes the form Name with the id, so each id keeps its own window
 * settings. On Load, InitList picks the center list control by id. InitHeader and InitFooter then
 * build the matching header and footer from that control and the optional PrintRangeDetailSetting,
 * and all three are docked into the designer panels. OK copies the grid's SelectCheck cells into
 * RangeItems and writes the footer's sort checkboxes back into the shared PrintRangeDetailSetting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Hotei37.Input;
using Hand.Fendevio.MahoujinCommon2;
using System.Drawing.Printing;

namespace Hand.Fendevio.Hotei37.Print
{
	public partial class HoteiPrintRangeDialog2 : FormDialogBase
	{

		#region property

		/// <summary>
		/// 選択有無
		/// </summary>
		public bool[] RangeItems
		{
			// Returns a copy, so changing the returned array does not change the dialog's
			// selections; read it after OK to get the result.
			get { return rangeItems.ToArray(); }
			// SetSelectCheck assigns by index and never adds entries, so the array set here needs
			// at least one entry per grid row before OK is pressed.
			set { rangeItems = new List<bool>(value); }
		}


		private List<bool> rangeItems = new List<bool>();
		/// <summary>
		/// データマネージャ
		/// </summary>
		protected DataManager dataManager;
		public DataManager DataManager
		{
			get
			{
				return this.dataManager;
			}
		}

		/// <summary>
		/// 訂正
		/// </summary>
		protected bool isTeisei;
		public bool IsTeisei
		{
			get
			{
				return this.isTeisei;
			}
		}

		/// <summary>
		/// 電子
		/// </summary>
		protected bool iseLTAX;
		public bool IseLTAX
		{
			get
			{
				return this.iseLTAX;
			}
		}

		/// <summary>
		/// 画面区分
		/// </summary>
		protected string id;
		public string ID
		{
			get
			{
				return this.id;
			}
		}

		/// <summary>
		/// プレビューヘルプ用
		/// </summary>
		protected PrintAction printAction;
		public PrintAction PrintAction
		{
			get
			{
				return this.printAction;
			}
		}

		/// <summary>
		/// 印刷の詳細設定
		/// </summary>
		protected PrintRangeDetailSetting printRangeDetailSetting;

		/// <summary>
		/// 表示中のヘッダーユーザーコントロール
		/// </summary>
		protected UserControlHeader currentHeader;

		/// <summary>
		/// 表示中のユーザーコントロール
		/// </summary>
		protected UserControlBase currentUserControl;


		/// <summary>
		/// 表示中のフッターユーザーコントロール
		/// </summary>
		protected UserControlFooterDefault currentFooter;
		
		#endregion


		#region constructor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HoteiPrintRangeDialog2()
		{
			InitializeComponent();
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HoteiPrintRangeDialog2(DataManager dataManager_, string id_, string title_, PrintAction printAction_, PrintRangeDetailSetting printRangeDetailSetting_ = null)
		{
            InitializeComponent();

			// property
			this.dataManager = dataManager_;
			this.id = id_;
            // Correction mode is on when this item is 1, and electronic mode is on when
            // KKIHON_T_1_1_8 is 0; isTeisei later affects the form Name and the footer choice.
            this.isTeisei = dataManager_["KKIHON_T_1_1_7"].I == 1;
            this.iseLTAX = dataManager_["KKIHON_T_1_1_8"].I == 0;
            this.labelTitle.Text = title_;

			this.printAction = printAction_;
			this.printRangeDetailSetting = printRangeDetailSetting_;

			// 訂正を表示するウィンドウは個別に設定ファイルを持つ
			this.Name += "_" + id_;
			if (this.isTeisei)
			{
				this.Name += "_Teisei";
			}
			// For preview or printer actions the caption 出力範囲の指定 becomes 印刷範囲の指定; only PrintToFile
			// keeps 出力.
			if (printAction_ != PrintAction.PrintToFile)
			{
				this.Text = this.Text.Replace("出力", "印刷");
			}
		}

		#endregion

		#region event
		/// <summary>
		/// Load
		/// </summary>
		private void HoteiPrintRangeDialog_Load(object sender, EventArgs e)
		{
			// The order matters: InitHeader returns early without a list control and the submitter
			// footer takes that control, so InitList must run first. Any exception ends the
			// handler silently, leaving the remaining panels empty.
			try
			{
				this.InitList();
				this.InitHeader();
				this.InitFooter();

				if(currentUserControl != null)
				{
					currentUserControl.Dock = DockStyle.Fill;
					currentUserControl.Parent = this.panelCenter;
					currentUserControl.ShowInitialPanel();

					// At a DPI other than 96, the visible column widths are scaled, and the Shown
					// handler later sums these scaled widths to size the form.
					if (Graphics.FromHwnd(this.Handle).DpiX != 96f)
					{
						foreach (DataGridViewColumn column in currentUserControl.dgvTarget.Columns)
						{
							if (column.Visible)
							{
								column.Width = Utility.AdjustDPI(this.Handle, column.Width);
							}
						}
					}

				}

				// currentHeader stays null when InitList found no control for the id, so the
				// header panel is then left empty.
				if (currentHeader != null)
				{
					currentHeader.Dock = DockStyle.Fill;
					currentHeader.Parent = this.panelHeader;
					currentHeader.ShowInitialPanel();
				}

				if (currentFooter != null)
				{
					currentFooter.Dock = DockStyle.Fill;
					currentFooter.Parent = this.panelFooter;
					currentFooter.ShowInitialPanel();
				}


			}
			catch { }
		}

		/// <summary>
		/// ヘッダータイトル初期化
		/// </summary>
		private void InitHeader()
		{
			try
			{
				// Any id containing TNONYU wraps the title; for example, title X becomes "
				// 退職所得に係る納入申告書（X）". This runs before the null check, so the title changes even
				// when no list control exists.
				if (this.id.IndexOf("TNONYU") != -1)
                {
                    this.labelTitle.Text = " 退職所得に係る納入申告書（" + this.labelTitle.Text + "）";
                }

                if (this.currentUserControl == null)
                {
                    return;
                }

                // Without detail settings the plain header is used. With them, every id gets the
                // header-and-detail variant except the GENHYO_16 and GENHYO_17 group, which keeps
                // the plain header.
                if (this.printRangeDetailSetting == null)
                {
                    this.currentHeader = new UserControlHeader(this.currentUserControl.dgvTarget, this.printAction);
                }
                else
                {
                    switch (this.id)
                    {
                        case "GENHYO_16":
                        case "GENHYO_16_C":
                        case "GENHYO_16_H":
                        case "GENHYO_16_H_C":
                        case "GENHYO_17":
                        case "GENHYO_17_C":
                        case "GENHYO_17_M":
                            this.currentHeader = new UserControlHeader(this.currentUserControl.dgvTarget, this.printAction);
                            break;
                        default:
                            this.currentHeader = new UserControlHeaderAndDetail(this.currentUserControl.dgvTarget, this.printAction, this.dataManager, this.printRangeDetailSetting);
                            break;
                    }
                }
            }
            catch { }
        }


		/// <summary>
		/// リスト1初期化
		/// </summary>
		protected virtual void InitList()
		{
            // An id that matches no case leaves currentUserControl null, which skips the center
            // panel, the header, the column resizing, the auto-width in Shown and the selection
            // copy in SetSelectCheck.
            switch (this.id)
            {
				case "KGENBO":
				case "KGENBO_3":
				case "KGENBO_4":
				case "SHUYOU":
				case "SHUYOU_2":
				case "SHOKEN":
					this.currentUserControl = new UserControlNenmatsu(this);
					break;
				case "SKISOH_1":
					this.currentUserControl = new UserControlSKISOH_1(this);
					break;
				case "SKISOH_2":
					this.currentUserControl = new UserControlSKISOH_2(this);
					break;
				case "GENHYO_20":
				case "GENHYO_20_C":
					this.currentUserControl = new UserControlGENHYO20(this);
					break;
				case "GENHYO_14":
				case "GENHYO_14_H":
				case "GENHYO_18":
					this.currentUserControl = new UserControlGENHYO14(this);
                    break;
                case "GENHYO_16":
                case "GENHYO_16_C":
                case "GENHYO_16_H":
                case "GENHYO_16_H_C":
                case "GENHYO_17":
                case "GENHYO_17_C":
                case "GENHYO_17_M":
                    this.currentUserControl = new UserControlGENHYO16(this);
                    break;
				case "GENHYO_15":
				case "GENHYO_15_H":
				case "GENHYO_15_PDF":
				case "GENHYO_19":
					this.currentUserControl = new UserControlGENHYO15(this);
					break;
				case "SOKATU_0":
				case "SOKATU_C":
				case "SOKATU_1":
				case "SOKATU_1_C":
				case "SOKATU_1_M":
				case "SOKATU_2":
				case "SOKATU_2_C":
				case "SOKATU_3":
				case "SOKATU_3_C":
					this.currentUserControl = new UserControlSOKATU(this);
					break;
				case "TAISYK_2":
				case "TAISYK_3":
					this.currentUserControl = new UserControlTAISYK_2(this);
					break;
				case "TAISYK_4":
				case "TAISYK_5":
					this.currentUserControl = new UserControlTAISYK_4(this);
					break;
				case "TAISYK_6":
				case "TAISYK_7":
				case "TAISYK_8":
				case "TAISYK_9":
					this.currentUserControl = new UserControlTAISYK_6(this);
					break;
				case "HITORI":
					this.currentUserControl = new UserControlHITORI(this);
					break;
				case "HOUSYU":
				case "HOUSYU_2":
					this.currentUserControl = new UserControlHOUSYU(this);
					break;
				case "SIYORY":
				case "SIYORY_2":
					this.currentUserControl = new UserControlSIYORY(this);
					break;
				case "YZRIUK":
				case "YZRIUK_2":
					this.currentUserControl = new UserControlYZRIUK(this);
					break;
				case "ASSENN":
				case "ASSENN_2":
					this.currentUserControl = new UserControlASSENN(this);
					break;
				case "HIKYJU":
				case "HIKYJU_2":
					this.currentUserControl = new UserControlHIKYJU(this);
					break;
				case "HIFUDO":
				case "HIFUDO_2":
					this.currentUserControl = new UserControlHIFUDO(this);
					break;
				case "HAITOU":
				case "HAITOU_2":
					this.currentUserControl = new UserControlHAITOU(this);
					break;
				case "TNONYU_1":
				case "TNONYU_2":
				case "TNONYU_3":
				case "TNONYU_4":
				case "TNONYU_5":
				case "TNONYU_6":
				case "TNONYU_7":
				case "TNONYU_8":
				case "TNONYU_9":
				case "TNONYU_10":
				case "TNONYU_11":
				case "TNONYU_12":
					this.currentUserControl = new UserControlTNONYU(this);
					break;

                default:
                    break;
            }
        }

		/// <summary>
		/// フッター初期化
		/// </summary>
		private void InitFooter()
		{
			// Every branch, including default, assigns currentFooter, so the checkbox seeding
			// below and buttonOK_Click always have a footer once this method has run.
			switch (this.id)
            {
                case "KGENBO":
                case "KGENBO_3":
                case "KGENBO_4":
                case "SHUYOU":
                case "SHUYOU_2":
				case "SKISOH_1":
				case "SKISOH_2":
                case "SHOKEN":
				case "GENHYO_15":
				case "GENHYO_15_H":
				case "GENHYO_15_PDF":
				case "GENHYO_19":
					// ヘッダーセットあり
					this.currentFooter = new UserControlFooterSyozoku(this.printAction);
					break;
				case "GENHYO_16":
				case "GENHYO_16_C":
				case "GENHYO_16_H":
				case "GENHYO_16_H_C":
				case "GENHYO_17":
				case "GENHYO_17_C":
				case "GENHYO_17_M":
					// ヘッダーセットあり
					this.currentFooter = new UserControlFooterSityo(this.printAction);
					break;
				case "GENHYO_20":
				case "GENHYO_20_C":
					// ヘッダーセットあり
					this.currentFooter = new UserControlFooterSityoAndSyozoku(this.printAction);
					break;
				case "HOUSYU":
				case "HOUSYU_2":
				case "SIYORY":
				case "SIYORY_2":
				case "YZRIUK":
				case "YZRIUK_2":
				case "ASSENN":
				case "ASSENN_2":
				case "HIKYJU":
				case "HIKYJU_2":
				case "HIFUDO":
				case "HIFUDO_2":
				case "HAITOU":
				case "HAITOU_2":
					// In correction mode or when writing to a file, these ids get the default
					// footer; otherwise the footer is built around the list control.
					if(this.isTeisei || this.printAction == PrintAction.PrintToFile)
					{
						this.currentFooter = new UserControlFooterDefault();
					}
					else
					{
						this.currentFooter = new UserControlFooterSubmitter(this.currentUserControl);
					}
					break;
				default:
					// ヘッダーセットなし
					this.currentFooter = new UserControlFooterDefault();
					break;
			}

			// The checkboxes are only seeded here; their values flow back into the setting in
			// buttonOK_Click.
			if(this.printRangeDetailSetting != null)
			{
				// 出力範囲指定ダイアログの右下のチェックボックスの初期値
				this.currentFooter.CheckSyozoku = this.printRangeDetailSetting.IsSortSyozoku;
				this.currentFooter.CheckSityo = this.printRangeDetailSetting.IsSortSityo;
			}
		}

		/// <summary>
		/// サイズ調整前
		/// </summary>
		protected override void BeforeLoadFormSetting()
		{
			base.BeforeLoadFormSetting();

			// Passes the same 650 by 450 minimum that the designer sets, before the saved form
			// settings are applied.
			Utility.FormMinimumSizeChange(this, new Size(650, 450));

		}

		/// <summary>
		/// OK押下時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void buttonOK_Click(object sender, EventArgs e)
		{
			// Selections are copied before the sort flags are written back, and both happen only
			// on OK.
			this.SetSelectCheck();

			// Writing the flags only here leaves the caller's setting unchanged when the dialog is
			// cancelled.
			if(this.printRangeDetailSetting != null)
			{
				// OKで閉じた時のみ　2行合わせる。
				// 　他のキャンセルで処理を抜けても影響しないように、このイベントの処理でいれておく。
				this.printRangeDetailSetting.IsSortSyozoku = this.currentFooter.CheckSyozoku;
				this.printRangeDetailSetting.IsSortSityo = this.currentFooter.CheckSityo;
			}
		}

		/// <summary>
		/// OKボタン押下時の選択確定
		/// </summary>
		protected virtual void SetSelectCheck()
		{
			// With no list control, the ?. makes the bound a null int?, the comparison is false
			// and the loop does not run. Each row's SelectCheck value is unboxed to bool.
			for(int i = 0; i < currentUserControl?.dgvTarget.Rows.Count; i++)
			{
				this.rangeItems[i] = (bool)currentUserControl.dgvTarget.Rows[i].Cells["SelectCheck"].Value;
			}
		}

		/// <summary>
		/// F1押下時
		/// </summary>
		public void ShowHelp()
		{
			// The help topic is keyed by the form Name, so it includes the id and any _Teisei
			// suffix.
			HoteiHelp.HelpMain(this.Name, 0, 1);
		}

		/// <summary>
		/// 表示完了後
		/// </summary>
		private void HoteiPrintRangeDialog2_Shown(object sender, EventArgs e)
		{
			// 表示後に計算
			// 　誤差分（50）　+　列のセル幅の合計
			if(this.currentUserControl != null && this.currentUserControl.dgvTarget != null)
			{
				// 設定ファイルに「出力範囲の設定」のウインドウが存在するかどうか  【ウインドウにはDocNameは存在しないため、ここで定義できない】
				foreach (var formSetting in this.ConfigManager.Setting.FormSettings)
				{
					// When saved settings already exist for this Name, the saved size is kept and
					// no auto-width is applied.
					if(formSetting.FormName == this.Name)
					{
						// あった場合はここで抜ける
						return;
					}
				}
					
				// The width is 50 pixels scaled for DPI plus every visible column's width; at 96
				// DPI with visible columns of 30, 120 and 200, the width is 400. The form is then
				// fitted to the screen and centered.
				int totalWidth = Utility.AdjustDPI(this.Handle, 50);
				foreach(DataGridViewColumn col in this.currentUserControl.dgvTarget.Columns)
				{
					if(col.Visible)
					{
						totalWidth += col.Width;
					}
				}

				this.Width = totalWidth;

				// 画面内に収める
				CommonUtility.FormSizeAdjust(this);
				CommonUtility.FormLocationAdjust(this);

				this.CenterToScreen();
			}
		}
		#endregion


	}

	/// <summary>
	/// Carries the range filters and sort flags shared with the dialog; the constructor fills
	/// SyozokuList with every department that has at least one employee, each marked true.
	/// </summary>
	public class PrintRangeDetailSetting
    {
		public bool IsPrintSyainNoZero = false;
		public bool IsPrintZaisekiSyainOnly = false;
		public string SyainNoMin = "";
		public string SyainNoMax = "";
		public Dictionary<string, bool> SyozokuList = new Dictionary<string, bool>();
		public bool IsSortSyozoku = false;
		public bool IsSortSityo = false;

		/// <summary>
		/// Default grid column names for the employee number, department and retirement date.
		/// </summary>
		public string syainNoColumn = "Column1";
		public string syozokuColumn = "Column2";
		public string taisyokuDateColumn = "Column5";

	    public PrintRangeDetailSetting(DataManager dataManager_, string ID_)
	    {
		    // Rows 0 and 1 of this table are skipped by the loop below; column 0 holds the code
		    // compared with each employee's C12.
		    string[,] syozokuTable = ListManager.GetList(dataManager_, "KSYAIN_D_1_C12", "");
		    // All KSYAIN1 rows, ordered by VIEWIDX.
		    DataRow[] syainRows = dataManager_.T.Tables["KSYAIN1"].Select("", "VIEWIDX");

		    switch(ID_)
		    {
			    case "SKISOH_1":
				    // When X_NENBUN is 7 or less, SKISOH_1 keeps only employees with a KOBETU2 row
				    // whose VIEWIDX equals the employee's C1 and whose C1925 is 1. Any other id,
				    // or a larger year value, keeps every employee.
				    if(dataManager_["X_NENBUN"].I <= 7)
				    {
					    List<DataRow> nenmatsuList = new List<DataRow>();
					    
					    foreach (DataRow row in syainRows)
					    {
						    if(dataManager_.T.Tables["KOBETU2"].Select($"VIEWIDX = {((DB.KSYAIN1Row)row).C1} AND C1925 = 1").Length > 0)
						    {
							    nenmatsuList.Add(row);
						    }
					    }
					    
					    syainRows = nenmatsuList.ToArray();
				    }
				    break;
			    case "SKISOH_2":
				    // The same filter as SKISOH_1, but it keeps employees whose matching KOBETU2
				    // row has C1925 equal to 0.
				    if(dataManager_["X_NENBUN"].I <= 7)
				    {
					    List<DataRow> nenmatsuList = new List<DataRow>();
					    
					    foreach (DataRow row in syainRows)
					    {
						    if(dataManager_.T.Tables["KOBETU2"].Select($"VIEWIDX = {((DB.KSYAIN1Row)row).C1} AND C1925 = 0").Length > 0)
						    {
							    nenmatsuList.Add(row);
						    }
					    }
					    
					    syainRows = nenmatsuList.ToArray();
				    }
				    break;
		    }
		    
		    // A department is added on its first matching employee, and the break stops the scan;
		    // Dictionary.Add throws if the table repeats a code.
		    for(int i = 2; i < syozokuTable.GetLength(0); i++)
		    {
			    // 所属表を回し、社員リストと所属のデータを判断
			    foreach (DataRow syainRow in syainRows)
			    {
				    if(((DB.KSYAIN1Row)syainRow).C12 == syozokuTable[i, 0])
				    {
					    this.SyozokuList.Add(syozokuTable[i, 0], true);
					    break;
				    }
			    }
		    }

		    // If any employee's C12 is null or empty, a single "(所属なし)" entry is added after the
		    // listed departments, and the break keeps it to one entry.
		    foreach (DataRow syainRow in syainRows)
		    {
			    if (string.IsNullOrEmpty(((DB.KSYAIN1Row)syainRow).C12))
			    {
				    this.SyozokuList.Add("(所属なし)", true);
				    break;
			    }
		    }
	    }
    }
}
