/*
 * Shows the GOTRAN1 payment rows in a row list inside an MDI child form, with toolbar buttons that
 * open the recipient, statement, sort and per-recipient screens. Blank rows are handled in one
 * pattern: AdjustDelRows drops rows whose C-prefixed columns still equal a fresh row's defaults
 * and renumbers VIEWIDX from 1, then blank rows are added back and the GOTRAN calculation is
 * forced with D.Modified saved and restored around it. The recipient column C303 is tied to
 * KJUKYU1 rows sorted by VIEWIDX: combo index i+1 stands for row i, and index 0 for no row. The
 * calculation handlers turn D.InvokeEvent off while they write to the row and turn it back on
 * afterwards.
 */
namespace Hand.Fendevio.Hotei37
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using Hand.Fendevio.Lambda;
	using Hand.Fendevio.Lambda.Controls;

	// --------------------------------------------------------------------------
	/// <summary>
	/// 報酬料金等情報
	/// </summary>
	// --------------------------------------------------------------------------
	public class Table_GOTRAN_0 : FormMDIBase, IHoteiGamen4
	{
		#region [変数]
		/// <summary>
		/// Set only while ItininBetuNyuryoku has the per-recipient dialog open; its finally block
		/// sets it back to null.
		/// </summary>
		public Table_GOTRAN_1 GOTRAN1;
		#endregion

		#region [IHoteiGamen4メンバ]
		public ToolBarDataSelect2 ToolBarDataSelect
		{ get { return toolBarDataSelect21; } }
		#endregion

		#region [イニシャライザ]

		// ------------------------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		// ------------------------------------------------------------------
		public Table_GOTRAN_0()
		{
			// Builds the controls only; D is not assigned and no toolbar handlers are attached in
			// this constructor.
			InitializeComponent();
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// 動的にコンポーネントを生成するコンストラクタ
		/// </summary>
		// ------------------------------------------------------------------
		public Table_GOTRAN_0(DataManager dataManager_)
		{
			InitializeComponent();

			// データマネージャのセット
			D = dataManager_;
			// D is assigned before the toolbar is initialised with this form.
			toolBarDataSelect21.Initialize(this);

			// 個人呼出し入力画面の初期化
			laComboBox1.IsNoChangeBeforeCalc = true;
			// On dispose, unused rows are trimmed and blank rows are padded back (see
			// Table_GOTRAN_0_Disposed).
			this.Disposed += new EventHandler(Table_GOTRAN_0_Disposed);
			toolBarDataSelect21.buttonKJUKYU.Click += new EventHandler(buttonKJUKYU_Click);
			toolBarDataSelect21.buttonHOUSYU.Click += new EventHandler(buttonHOUSYU_Click);
			// The sort button is disabled when the data is read-only.
			toolBarDataSelect21.buttonSort.Enabled = !D.IsReadOnly;
		}


		// ------------------------------------------------------------------
		/// <summary>
		/// 画面全体の再描写時の処理
		/// </summary>
		// ------------------------------------------------------------------
		public override void DBReDraw()
		{
			// 初期行数が足りないかもしれないので設定
			D.CreateInitDBRows("GOTRAN1", rowList1.DesignRowCount);

			// 情報表示
			rowList1.meisai.DataRows = D.T.Tables["GOTRAN1"].Select("", "VIEWIDX");
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// 受給者（報酬料金等）入力画面を開く
		/// </summary>
		// ------------------------------------------------------------------
		public void buttonKJUKYU_Click(object sender, System.EventArgs e)
		{
			// 編集状態であれば編集解除
			if (Row.Editor != null)
				(Row.Editor as IInputCompo).LeaveCell();

			// 情報画面呼出し
			((FormMain)MdiParent).MDIFormShow("KJUKYU", "KIHON", "受給者(報酬料金等)情報");
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// 支払い調書入力画面を開く
		/// </summary>
		// ------------------------------------------------------------------
		public void buttonHOUSYU_Click(object sender, System.EventArgs e)
		{

			// 編集状態であれば編集解除
			if (Row.Editor != null)
				(Row.Editor as IInputCompo).LeaveCell();

			// 帳票画面呼出し
			((FormMain)MdiParent).MDIFormShow("HOUSYU", "TYOSYO", "支払調書");
		}


		// ------------------------------------------------------------------
		/// <summary>
		/// 入力順画面を開く
		/// </summary>
		// ------------------------------------------------------------------
		public void Sort()
		{
			// The pending cell edit is committed before the sort dialog reads the rows; this step
			// is skipped when the data is read-only.
			if (!D.IsReadOnly && Row.Editor != null)
				(Row.Editor as IInputCompo).LeaveCell();

			using (FormSort2 f = new FormSort2(D))
				if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// 画面の更新
					ReDraw();
					// The rows may have been reordered, so focus goes back to the active field on
					// row 0.
					MoveFieldNo(GetActiveFldNo(), 0);
				}
		}


		#endregion

		// ------------------------------------------------------------------
		/// <summary>
		/// 計算前に値の変更をしないフラグの設定
		/// </summary>
		/// <param name="isNoChangeBeforeCalc_"></param>
		// ------------------------------------------------------------------
		public void SetIsNoChangeBeforeCalc(bool isNoChangeBeforeCalc_)
		{
			// The constructor sets this flag to true; this setter lets callers change it later.
			laComboBox1.IsNoChangeBeforeCalc = isNoChangeBeforeCalc_;
		}


		// ------------------------------------------------------------------
		/// <summary>
		/// テーブルの行情報が空かどうかを判断する
		/// </summary>
		/// <returns></returns>
		// ------------------------------------------------------------------
		public static bool IsGOTRANEmptyRow(DataRow row_, DataManager D_,bool isCheckName_)
		{
			// A row is empty when every column whose name starts with 'C' gives the same string as
			// a new, unadded row. DBNull and "" both give "", so a column left null still matches
			// a default of "".
			bool isEmpty = true;

			// Any exception makes the row count as non-empty, so callers keep it. An example is a
			// table name that D_.T does not contain.
			try
			{
				// 新規行
				DataRow emptyRow = D_.T.Tables[row_.Table.TableName].NewRow();

				for (int clm = 0; clm < row_.Table.Columns.Count; clm++)
				{
					// 入力項目
					string clmName = row_.Table.Columns[clm].ColumnName;
					// Columns without the C prefix, such as VIEWIDX, are not compared.
					if (clmName[0] != 'C')
						continue;
					// 受給者番号・氏名はチェックしない
					if (isCheckName_ == false && (clmName == "C1" || clmName == "C303"))
						continue;

					// 比較
					if (emptyRow[clmName].ToString() != row_[clmName].ToString())
					{
						// The first differing column decides, and the remaining columns are not
						// checked.
						isEmpty = false;
						break;
					}
				}
			}
			catch
			{
				isEmpty = false;
			}

			return isEmpty;
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// テーブルの不要行を削除し、再ナンバリングする
		/// </summary>
		// ------------------------------------------------------------------
		public static void AdjustDelRows(bool isNameCheck_,DataManager D_)
		{
			// Read-only data is left untouched.
			if (D_.IsReadOnly)
				return;

			// イベント送出停止
			D_.InvokeEvent = false;

			// Events stay off during the bulk remove and renumber. They are turned back on after
			// the catch, so an exception still restores them.
			try
			{
				// 明細テーブル
				DataTable tbl = D_.T.Tables["GOTRAN1"];

				// 不要行削除
				DataRow[] rows = tbl.Select("", "VIEWIDX");
				// The array is a snapshot, so removing rows from tbl.Rows does not shift the loop.
				int rowsCount = rows.Length;
				for (int i = 0; i < rowsCount; i++)
				{
					// When isNameCheck_ is false, C1 and C303 are ignored, so a row holding only a
					// recipient is deleted.
					if (IsGOTRANEmptyRow(rows[i],D_,isNameCheck_))
						tbl.Rows.Remove(rows[i]);
				}

				// 再ナンバリング
				rows = tbl.Select("", "VIEWIDX");
				rowsCount = rows.Length;
				// VIEWIDX is renumbered 1..n in the old order. For example, survivors at 2, 5 and
				// 9 become 1, 2 and 3.
				for (int i = 0; i < rowsCount; i++)
					rows[i]["VIEWIDX"] = i + 1;
			}
			catch(Exception ex)
			{
				HoteiUtility.DebugMessageShow(ex.ToString());
			}

			// イベント送出復帰
			D_.InvokeEvent = true;
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// 報酬・料金等・支払毎入力
		/// </summary>
		// ------------------------------------------------------------------
		public void ItininBetuNyuryoku()
		{
			// 編集状態であれば編集解除
			if (Row.Editor != null && !D.IsReadOnly)
				(Row.Editor as IInputCompo).LeaveCell();

			// The recipient list is read in VIEWIDX order, so index i here matches combo index i+1
			// elsewhere.
			DataRow[] rows = D.T.Tables["KJUKYU1"].Select("","VIEWIDX");
			// With no recipients, no dialog opens.
			if (rows.Length != 0)
			{

				// Each row holds two values: column 0 is the recipient number (C1) and column 1 is
				// the name (C15).
				string[,] jukyusyas = new string[rows.Length, 2];
				for (int i = 0; i < rows.Length; i++)
				{
					jukyusyas[i, 0] = rows[i]["C1"].ToString();
					jukyusyas[i, 1] = rows[i]["C15"].ToString();
				}

				using (Table_GOTRAN_1 f = new Table_GOTRAN_1(D, jukyusyas))
				{
					// After the modal dialog closes, empty rows are removed ignoring C1 and C303,
					// one spare row is added, and the totals are recalculated. The user may then
					// be asked whether to sort.
					try
					{
						// GOTRAN1 exposes the open dialog to other code only for the duration of
						// ShowDialog.
						GOTRAN1 = f;

						// 子画面をｵｰﾅｰﾌｫｰﾑに設定する
						((FormMain)MdiParent).SettingMdiDialog(f, "GOTRAN1", "TYOSYO", "報酬料金等・支払毎入力（一人別入力）");

						// メインフォームのセット
						f.MainForm = ((FormMain)MdiParent);


						// 情報画面呼出し
						f.ShowDialog();

						// 不要行
						AdjustDelRows(false,D);

						// 報酬料金等・支払毎入力画面側の再調整用に空行入力
						if (!D.IsReadOnly)
							D.CreateInitDBRows("GOTRAN1",D.T.Tables["GOTRAN1"].Rows.Count + 1);

						// 総合計算
						bool modified = D.Modified;
						D.ForcedInvokeCalculate("GOTRAN");
						// The forced calculation must not mark the data as changed, so the earlier
						// Modified value is restored.
						D.Modified = modified;
						ReDraw();

						// 支払い者別の入力箇所をソートするか問い合わせ
						if (f.IsSortInfo && D.MessageManKobetu.MessageShow("HOTEI029") == "OK")
							Sort();

						// すべて再描写
						((FormMain)MdiParent).RedrawMDIChildren();
					}
					catch
					{
					}
					finally
					{
						// This runs whether or not an exception occurred, so GOTRAN1 never
						// outlives the dialog.
						GOTRAN1 = null;
					}
				}
			}
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// 受給者情報にデータがあったら受給者名をセット
		/// </summary>
		// ------------------------------------------------------------------
		public override void AfterComboBoxLoadCell()
		{
			// The base method loads the combo first; this method then only corrects the selected
			// index.
			base.AfterComboBoxLoadCell();

			try
			{
				// 受給者
				if (GetActiveFldNo() == "GOTRAN_D_1_C303")
				{
					// 受給者データテーブル
					DataRow[] jukyusyas = D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");
					int rowsCount = jukyusyas.Length;

					// 支払い者番号
					int C1 = (int)GetActiveRow()["C1"];

					//支払い者参照表にある支払い者の番号に一致すればそれを選択
					for (int i = 0; i < rowsCount; i++)
						if ((int)jukyusyas[i]["C1"] == C1 && laComboBox1.Text == jukyusyas[i]["C15"].ToString())
						{
							// An entry counts as a match only when both the number and the
							// displayed name match. For example, a row with C1 = 5 whose text
							// matches the third recipient (i = 2) selects index 3.
							laComboBox1.SelectedIndex = i + 1;
							break;
						}
				}

			}
			catch(Exception ex)
			{
				HoteiUtility.DebugMessageShow(ex.ToString());
			}
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// 計算開始前処理イベント
		/// 受給者名が選択されたら支払者番号等を表示し受給者の情報をセットする
		/// 支払者（受給者）参照マスタ表示処理。[*_G1000_1]から呼ばれる。
		/// </summary>
		// ------------------------------------------------------------------
		public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
		{
			// Events are disabled only after the base handler has run.
			base.FormMDIBase_BeforeCalculate(e);

			// イベント送出停止
			D.InvokeEvent = false;

			try
			{
				// 受給者
				if (e.FNo == "GOTRAN_D_1_C303")
				{
					// 支払者番号はC1  
					int C1before = 0;

					// 支払者番号
					int C1 = (int)GetActiveRow()["C1"];
					// jukyusya stays null when combo index 0 is selected, and C1before then stays
					// 0.
					DataRow jukyusya = null;
					if (laComboBox1.SelectedIndex > 0)
					{

						// 支払者情報
						DataRow[] jukyusyas = D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");

						// 行情報
						DataRow row = GetActiveRow();

						// 支払者
						jukyusya = jukyusyas[laComboBox1.SelectedIndex - 1];
						// C305, C306 and C307 are copied from the recipient only while C304 is
						// still blank, and C304 is filled last. A row that already has an address
						// therefore blocks all four copies, and no non-blank value is overwritten.
						C1before = (int)jukyusya["C1"];
						// If the recipient number is unchanged, the row is left as it is.
						if (C1 == C1before)		// 選択していなければ抜ける
						{
							// The early return skips the reset at the end, so events are turned
							// back on here.
							D.InvokeEvent = true;
							return;
						}

						// 随時入力によるものと判断。ここでは、値を変更したことにしない。重要！
						row.BeginEdit();

						// 管轄署
						if (jukyusya["C17"].ToString() != string.Empty &&
							row["C304"].ToString() == string.Empty &&
							row["C305"].ToString() == string.Empty)
							row["C305"] = jukyusya["C17"];

						// 都道府県コード.市区町村コード
						if (jukyusya["C18"].ToString() != string.Empty &&
							row["C304"].ToString() == string.Empty &&
							row["C306"].ToString() == string.Empty)
							row["C306"] = jukyusya["C18"];

						// 整理番号
						if (jukyusya["C19"].ToString() != string.Empty &&
							row["C304"].ToString() == string.Empty &&
							row["C307"].ToString() == string.Empty)
							row["C307"] = jukyusya["C19"];

						// 所在地
						if (jukyusya["C16"].ToString() != string.Empty &&
							row["C304"].ToString() == string.Empty)
							row["C304"] = jukyusya["C16"];

						// 入力終了
						row.EndEdit();
					}

					// 支払者番号が変更になった場合の処理
					if (C1 != C1before)
					{

						// When e.Handled is set, events are re-enabled before C1 is written, so
						// the write raises events and a redraw follows.
						if (e.Handled)
							D.InvokeEvent = true;

						// 画面に設定
						// 報酬料金等支払調書備考欄用をあわせて設定
						GetActiveRow()["C1"] = C1before;
						// C313 is copied from the recipient's C26. With index 0, C1 becomes 0 and
						// C313 keeps its value.
						if (jukyusya != null) GetActiveRow()["C313"] = jukyusya["C26"];

						// 再描写
						if (e.Handled)
							ReDraw();
					}

				}
			}
			catch(Exception ex)
			{
				HoteiUtility.DebugMessageShow(ex.ToString());
			}

			// イベント送出復帰
			D.InvokeEvent = true;
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// 入力項目のサイズ変更要求イベント
		/// </summary>
		/// <param name="e"></param>
		// ------------------------------------------------------------------
		public override void FormMDIBase_InputAreaSizeChange(SizeChangeEventArgs e)
		{
			// The three list-style fields get widths scaled by AdjustmentWidth and rounded.
			// Handled is set so the base method does not resize them again.
			switch (e.FNo)
			{
				case "GOTRAN_D_1_C304":
					e.Width = (int)Math.Round((HoteiUtility.GO_LIST_SIZE * ControlsManager.GetInstance().AdjustmentWidth));
					e.Handled = true;
					break;

				case "GOTRAN_D_1_C306":
					e.Width = (int)Math.Round(HoteiUtility.NOFUCODE_LIST_SIZE * ControlsManager.GetInstance().AdjustmentWidth);
					e.Handled = true;
					break;

				case "GOTRAN_D_1_C303":		// 受給者(氏名等)
					e.Width = (int)Math.Round(HoteiUtility.JUKYUSYA_LIST_SIZE * ControlsManager.GetInstance().AdjustmentWidth);
					e.Handled = true;
					break;

				// All other fields keep the base sizing.
				default:
					base.FormMDIBase_InputAreaSizeChange(e);
					break;
			}
		}


		// ------------------------------------------------------------------
		/// <summary>
		/// 計算後処理イベント
		/// </summary>
		// ------------------------------------------------------------------
		public override void FormMDIBase_CalculatedCell(string fno_)
		{
			// イベント送出停止
			D.InvokeEvent = false;

			// A recalculated address (C304) clears C306 and forces a GOTRAN recalculation while
			// events are off.
			try
			{
				// 所在地
				if (fno_ == "GOTRAN_D_1_C304")
				{
					// 支払者番号.支払地等
					GetActiveRow()["C306"] = string.Empty;

					// 計算
					D.ForcedInvokeCalculate("GOTRAN");
				}
			}
			catch
			{

			}

			// イベント送出復帰
			D.InvokeEvent = true;

			// The base handler runs after events have been turned back on.
			base.FormMDIBase_CalculatedCell(fno_);
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// この画面が閉じられるイベント発生時に呼ばれるイベント処理
		/// </summary>
		// ------------------------------------------------------------------
		private void Table_GOTRAN_0_Disposed(object sender, EventArgs e)
		{
			// The row count is taken before deletion, and CreateInitDBRows is then given that
			// count to pad back to. D.Modified is saved first and restored afterwards, so closing
			// the form does not change the saved state.
			try
			{
				// 値状態を取得
				bool modified = D.Modified;

				// 行数取得
				int rowsCount = D.T.Tables["GOTRAN1"].Rows.Count;

				// 不要行を消去
				AdjustDelRows(false,D);

				// 空行を追加
				D.CreateInitDBRows("GOTRAN1",rowsCount);

				// 再計算
				D.ForcedInvokeCalculate("GOTRAN");

				// 値状態を復帰
				D.Modified = modified;
			}
			catch
			{
			}
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// 移動要求イベント
		/// </summary>
		/// <param name="e_"></param>
		// ------------------------------------------------------------------
		public override void FormMDIBase_MovingCell(MoveEventArgs e_)
		{
			// Tab or Enter without Shift on C313 jumps to C301 on the next row. On the last row,
			// or when the jump is not made, the base handler moves focus.
			try
			{
				// 受給者
				if (e_.FNo == "GOTRAN_D_1_C313"
					&& ((!e_.KeyEventArgs.Shift
					&& e_.KeyEventArgs.KeyCode == Keys.Tab) || (!e_.KeyEventArgs.Shift
					&& e_.KeyEventArgs.KeyCode == Keys.Enter)))
					if (GetActiveRowIndex() + 1 < rowList1.meisai.RowsCount)
					{
						// 標準移動処理
						MoveFieldNo("GOTRAN_D_1_C301", GetActiveRowIndex() + 1);
						// 標準移動処理を行ったので、標準処理ではもうしないようにします(フラグON)
						e_.Handled = true;
					}
			}
			catch
			{
			}
			// 標準移動処理をしていない場合は標準処理
			if (!e_.Handled)
				base.FormMDIBase_MovingCell(e_);
		}




		#region [デザイナ項目]

		private System.Windows.Forms.Panel panel1;
		private ToolBarDataSelect2 toolBarDataSelect21;
		/// <summary>
		/// Public, so code outside the form can reach the list.
		/// </summary>
		public RowList rowList1;
		private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox1;
		/// <summary>
		/// Hidden at design time; the handlers read its SelectedIndex and Text for the recipient
		/// column.
		/// </summary>
		private Hand.Fendevio.Lambda.Controls.laComboBox laComboBox1;
		private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox2;
		private Hand.Fendevio.Lambda.Controls.laCheckBox laCheckBox1;
		private System.ComponentModel.IContainer components = null;


		#endregion

		// ------------------------------------------------------------------
		/// <summary>
		/// 後始末
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		// ------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		// ------------------------------------------------------------------
		/// <summary>
		/// デザイナ項目
		/// </summary>
		// ------------------------------------------------------------------
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_GOTRAN_0));
			this.panel1 = new System.Windows.Forms.Panel();
			this.toolBarDataSelect21 = new Hand.Fendevio.Hotei37.ToolBarDataSelect2();
			this.rowList1 = new Hand.Fendevio.Lambda.Controls.RowList();
			this.laTextBox1 = new Hand.Fendevio.Lambda.Controls.laTextBox();
			this.laComboBox1 = new Hand.Fendevio.Lambda.Controls.laComboBox();
			this.laTextBox2 = new Hand.Fendevio.Lambda.Controls.laTextBox();
			this.laCheckBox1 = new Hand.Fendevio.Lambda.Controls.laCheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.toolBarDataSelect21);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1164, 41);
			this.panel1.TabIndex = 1;
			// 
			// toolBarDataSelect21
			// 
			this.toolBarDataSelect21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolBarDataSelect21.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolBarDataSelect21.Location = new System.Drawing.Point(0, 0);
			this.toolBarDataSelect21.Name = "toolBarDataSelect21";
			this.toolBarDataSelect21.Size = new System.Drawing.Size(1164, 41);
			this.toolBarDataSelect21.TabIndex = 0;
			// 
			// rowList1
			// 
			this.rowList1.AlternatingRowColor = System.Drawing.Color.Cornsilk;
			this.rowList1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.rowList1.BackColor = System.Drawing.SystemColors.HotTrack;
			this.rowList1.ColumnCursorHeight = 0;
			this.rowList1.CurrentRowNum = 0;
			this.rowList1.DataRows = null;
			this.rowList1.DesignRowCount = 20;
			this.rowList1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells"))));
			this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells1"))));
			this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells2"))));
			this.rowList1.FooterFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.FooterFixedCells"))));
			this.rowList1.FooterHeight = 41;
			this.rowList1.FooterWidth = 1145;
			this.rowList1.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.ROWIKKATUINPUT_FIXEDLIST;
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells1"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells2"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells3"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells4"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells5"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells6"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells7"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells8"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells9"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells10"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells11"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells12"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells13"))));
			this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells14"))));
			this.rowList1.HeaderHeight = 41;
			this.rowList1.HeaderWidth = 1145;
			this.rowList1.Location = new System.Drawing.Point(1, 52);
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells1"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells2"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells3"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells4"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells5"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells6"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells7"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells8"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells9"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells10"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells11"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells12"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells1"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells2"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells3"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells4"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells5"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells6"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells7"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells8"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells9"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells10"))));
			this.rowList1.Name = "rowList1";
			this.rowList1.RowCursorWidth = 15;
			this.rowList1.ShowColumnCursor = false;
			this.rowList1.ShowRowCursor = true;
			this.rowList1.Size = new System.Drawing.Size(1160, 269);
			this.rowList1.TabIndex = 2;
			this.rowList1.Text = "rowList1";
			// 
			// laTextBox1
			// 
			this.laTextBox1.Cell = null;
			this.laTextBox1.CurrentRecordNum = 0;
			this.laTextBox1.DataItem = null;
			this.laTextBox1.IsInput = false;
			this.laTextBox1.Location = new System.Drawing.Point(182, 102);
			this.laTextBox1.Name = "laTextBox1";
			this.laTextBox1.Size = new System.Drawing.Size(100, 20);
			this.laTextBox1.TabIndex = 3;
			// 
			// laComboBox1
			// 
			this.laComboBox1.Cell = null;
			this.laComboBox1.CurrentRecordNum = 0;
			this.laComboBox1.DataItem = null;
			this.laComboBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.laComboBox1.ForeColor = System.Drawing.Color.Black;
			this.laComboBox1.FormattingEnabled = true;
			this.laComboBox1.IsInput = false;
			this.laComboBox1.IsNoChangeBeforeCalc = false;
			this.laComboBox1.Location = new System.Drawing.Point(199, 150);
			this.laComboBox1.MaxDropDownItems = 9;
			this.laComboBox1.Name = "laComboBox1";
			this.laComboBox1.Size = new System.Drawing.Size(121, 20);
			this.laComboBox1.TabIndex = 4;
			this.laComboBox1.Visible = false;
			// 
			// laTextBox2
			// 
			this.laTextBox2.Cell = null;
			this.laTextBox2.CurrentRecordNum = 0;
			this.laTextBox2.DataItem = null;
			this.laTextBox2.IsInput = false;
			this.laTextBox2.Location = new System.Drawing.Point(350, 222);
			this.laTextBox2.Name = "laTextBox2";
			this.laTextBox2.Size = new System.Drawing.Size(100, 20);
			this.laTextBox2.TabIndex = 5;
			// 
			// laCheckBox1
			// 
			this.laCheckBox1.Cell = null;
			this.laCheckBox1.CurrentRecordNum = 0;
			this.laCheckBox1.DataItem = null;
			this.laCheckBox1.Location = new System.Drawing.Point(1095, 117);
			this.laCheckBox1.Name = "laCheckBox1";
			this.laCheckBox1.Size = new System.Drawing.Size(15, 14);
			this.laCheckBox1.TabIndex = 6;
			this.laCheckBox1.UseVisualStyleBackColor = true;
			// 
			// Table_GOTRAN_0
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.ClientSize = new System.Drawing.Size(1164, 341);
			this.Controls.Add(this.laCheckBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.laComboBox1);
			this.Controls.Add(this.laTextBox2);
			this.Controls.Add(this.laTextBox1);
			this.Controls.Add(this.rowList1);
			this.DefaultFieldNo = "GOTRAN_D_1_C301";
			this.Name = "Table_GOTRAN_0";
			this.Controls.SetChildIndex(this.rowList1, 0);
			this.Controls.SetChildIndex(this.laTextBox1, 0);
			this.Controls.SetChildIndex(this.laTextBox2, 0);
			this.Controls.SetChildIndex(this.laComboBox1, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.laCheckBox1, 0);
			this.Controls.SetChildIndex(this.DummyScrollControl, 0);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
