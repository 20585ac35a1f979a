/*
 * Edits the rows of the KSITYO1 table and keeps the rows of KSYAIN1, TAISYK1, TSYKEI1 and TNONYU1
 * in step with them. The data constructor binds the grid to KSITYO1 and calls InitializeKSITYO,
 * which seeds one row in each of KSITYO1, TSYKEI1 and TNONYU1 when KSITYO1 is empty. The Add
 * button runs ToolBarExecuteNew and then Saiban. Saiban gives the new KSITYO1 row a C1 number and
 * creates a TSYKEI1 row and a TNONYU1 row whose C2 holds that number. Delete, move and edit code
 * finds the linked rows through that C2 = C1 link. The static helpers write with D.InvokeEvent set
 * to false and set it back to true afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37 {
	public class Table_KSITYO_0 : FormMDIBaseHotei, IHoteiGamen1 {
		/// <summary>
		/// Parameterless callback type, used by BeforeButtonDelete to run RedrawRelationTable
		/// through Control.Invoke.
		/// </summary>
		private delegate void DelegateProcess();

		private System.ComponentModel.IContainer components;

		/// <summary>tlbdtsキー値を設定します。</summary>
		public ToolBarDataSelect1 ToolBarDataSelect {
			// Read-only; returns the toolbar instance that InitializeComponent creates.
			get { return this.toolBarDataSelect11; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Table_KSITYO_0() {
			// Builds the controls only; D, the grid binding and the toolbar setup are done only by
			// the DataManager constructor.
			this.InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataManager_">dataManager_</param>
		public Table_KSITYO_0(DataManager dataManager_) {
			this.InitializeComponent();

			// D is assigned before InitializeKSITYO, which reads and seeds tables through the D
			// passed to it.
			this.D = dataManager_;

			this.InitializeHoteiGrid("KSITYO1", "VIEWIDX", false, MDIType.Normal);

			// ツールバー、テーブル情報類
			Table_KSITYO_0.InitializeKSITYO(this.toolBarDataSelect11, this.D, this);
		}

		/// <summary>
		/// DPIサイズ変更を行います。
		/// </summary>
		public override void DPISizeChange() {
			// The base rescales first, then the five row buttons are lined up 10 pixels right of
			// rowList1, each keeping its own Y; e.g. rowList1 at X 3 with width 402 puts them at X
			// 415.
			base.DPISizeChange();
			this.buttonAdd.Location = new System.Drawing.Point(
				this.rowList1.Location.X + this.rowList1.Width + 10,
				this.buttonAdd.Location.Y);
			this.buttonDelete.Location = new System.Drawing.Point(
				this.buttonAdd.Location.X,
				this.buttonDelete.Location.Y);
			this.buttonBulkDeletion.Location = new System.Drawing.Point(
				this.buttonAdd.Location.X,
				this.buttonBulkDeletion.Location.Y);
			this.buttonUp.Location = new System.Drawing.Point(
				this.buttonAdd.Location.X,
				this.buttonUp.Location.Y);
			this.buttonDown.Location = new System.Drawing.Point(
				this.buttonAdd.Location.X,
				this.buttonDown.Location.Y);
		}

		/// <summary>
		/// 支払調書に関する初期化を行います。
		/// </summary>
		public static void InitializeKSITYO(ToolBarDataSelect1 toolbar_, DataManager D, FormMDIBaseHotei mdi_) {
			// ツールバー、テーブル情報類
			toolbar_.Initialize(mdi_);
			// The toolbar's New, List and Acceptance buttons are hidden; on this form, rows are
			// added through buttonAdd, which calls ToolBarExecuteNew itself.
			toolbar_.buttonNew.Visible = false;
			toolbar_.buttonList.Visible = false;
			toolbar_.buttonAcceptance.Visible = false;
			toolbar_.buttonTeisyutu.Text = "総括表" + Environment.NewLine + "(Ctrl+E)";

			// 入力区分、後の初期化を行います
			int i_ =  D.T.Tables.IndexOf("KSITYO1");
			// Seeding runs only when KSITYO1 has no rows, so repeat calls such as the one in
			// AfterButtonDelete add nothing while a row remains. It sets C1 = 1 on the first
			// KSITYO1 row and C2 = 1 on the first TSYKEI1 and TNONYU1 rows, the same link Saiban
			// makes for later rows.
			if (D.T.Tables[i_].Rows.Count == 0) {
				D.CreateInitDBRows(i_, 1);
				int j_ = D.T.Tables.IndexOf("TSYKEI1");
				D.CreateInitDBRows(j_, 1);
				int k_ = D.T.Tables.IndexOf("TNONYU1");
				D.CreateInitDBRows(k_, 1);
				// An exception from the three writes is swallowed, and InvokeEvent is still set
				// back to true.
				D.InvokeEvent = false;
				try {
					D.T.Tables[i_].Rows[0]["C1"] = 1;
					D.T.Tables[j_].Rows[0]["C2"] = 1;
					D.T.Tables[k_].Rows[0]["C2"] = 1;
				} catch {
				}
				D.InvokeEvent = true;
			}
		}

		/// <summary>
		/// 採番を行います。
		/// </summary>
		public static void Saiban(DataManager D) {
			// rows_ holds every KSITYO1 row ordered by C1; rows2_ leaves out the rows whose C1 is
			// 0, so GetUnUsedNo gets only the numbers already in use.
			DataRow[] rows_ = D.T.Tables["KSITYO1"].Select("", "C1");
			DataRow[] rows2_ = D.T.Tables["KSITYO1"].Select("C1 <> 0", "C1");

			// 採番を行います
			int count_ = rows_.Length;
			int no_ = 0;
			// Only the first row with C1 = 0 is numbered, and the loop breaks after it; if no row
			// has C1 = 0, no_ stays 0.
			for (int i = 0; i < count_; i++) {
				if ((int)rows_[i]["C1"] == 0) {
					no_ = HoteiUtility.GetUnUsedNo(rows2_, "C1");
					rows_[i]["C1"] = no_;
					break;
				}
			}

			// 所得者区分情報行を展開し、支払調書IDを書き込みます
			int tsykei1_ = D.T.Tables.IndexOf("TSYKEI1");
			// Asks CreateInitDBRows for one more row than TSYKEI1 holds, then writes no_ into the
			// first row whose C2 is 0. Indexing [0] throws IndexOutOfRangeException when no row
			// has C2 = 0.
			D.CreateInitDBRows(tsykei1_, D.T.Tables[tsykei1_].Rows.Count + 1);
			DataRow row_ = D.T.Tables[tsykei1_].Select("C2 = 0")[0];
			row_["C2"] = no_;

			// 年調&確定申告情報行を展開し、支払調書IDを書き込みます
			int tnonyu1_ = D.T.Tables.IndexOf("TNONYU1");
			// Same step for TNONYU1, so the numbered KSITYO1 row gets one TSYKEI1 row and one
			// TNONYU1 row carrying its C1 in C2.
			D.CreateInitDBRows(tnonyu1_, D.T.Tables[tnonyu1_].Rows.Count + 1);
			row_ = D.T.Tables[tnonyu1_].Select("C2 = 0")[0];
			row_["C2"] = no_;
		}

		/// <summary>
		/// 値が変わった時のフォームの再描画イベントです。
		/// </summary>
		public override void FormMDIBase_BeforeCalculate(CalcEventArgs e) {
			base.FormMDIBase_BeforeCalculate(e);

			// The active KSITYO1 row feeds both relation steps, and its C1 becomes the key for the
			// KSYAIN1 and TAISYK1 lookups.
			DataRow row = GetActiveRow();

			// 源泉抜きの時の納付税額の関連セル値制御を行います
			this.Relation_elTax(e, row);

			// 市町村属性が変わった時に、職員一覧、対象控除一覧を更新します
			RelationChangeSityouSonMei(base.D, row["C1"].ToString(), e, this);
		}

		/// <summary>
		/// C16、C17の値が変わった時に関連するセルの値をクリアします。
		/// </summary>
		private void Relation_elTax(CalcEventArgs e_, DataRow row_) {
			string fNo_ = e_.FNo;
			// Only edits to C16 or C17 act here. A change to C16 clears C17, C18, C19 and C20; a
			// change to C17 clears only C18 and C20.
			if (fNo_ == "KSITYO_D_1_C16" || fNo_ == "KSITYO_D_1_C17") {
				try {
					base.D.InvokeEvent = false;
					row_.BeginEdit();
					if (e_.FNo == "KSITYO_D_1_C16") {
						row_["C17"] = "";
						row_["C19"] = "";
					}
					row_["C18"] = "";
					row_["C20"] = "";
					row_.EndEdit();
				} catch {
				}
				// Set outside the try, so InvokeEvent returns to true even when a write throws.
				base.D.InvokeEvent = true;
			}
		}

		/// <summary>
		/// 市町村名情報入力部分の値が変わった時に、職員一覧、対象控除一覧を更新します。
		/// </summary>
		public static void RelationChangeSityouSonMei(DataManager D, string key_, CalcEventArgs e_, FormMDIBase mdi_) {
			try {
				// Only a change to KSITYO_D_1_C11 does anything here; other field numbers just
				// toggle InvokeEvent off and on.
				D.InvokeEvent = false;
				// フィールドは市町村名の場合、職員一覧の市町村属性(文字列)、対象控除一覧の市町村属性(文字列)を更新
				if (e_.FNo == "KSITYO_D_1_C11") {
					// 職員一覧
					DataRow[] rows_ = D.T.Tables["KSYAIN1"].Select("C2 = " + key_, "");
					// key_ is joined straight into the filter "C2 = " + key_, so it must be
					// numeric text such as "3" for Select to parse it.
					if (rows_.Length != 0) {
						// An empty value unlinks rows. If the HOTEI027 message returns "OK", each
						// linked KSYAIN1 row gets C2 = 0 and an empty C19. Any other answer sets
						// e_.Handled and redraws, and the TAISYK1 step below then does nothing
						// because it needs Handled to be false.
						if (string.IsNullOrEmpty(e_.Value) == true) {
							// 確認後、関連する行の市町村属性をクリアします
							if (D.MessageManKobetu.MessageShow("HOTEI027") == "OK") {
								foreach (DataRow row2_ in rows_) {
									DB.KSYAIN1Row tmprow_ = (DB.KSYAIN1Row)row2_;
									tmprow_.BeginEdit();
									tmprow_.C2 = 0;
									tmprow_.C19 = "";
									tmprow_.EndEdit();
								}
							} else {
								e_.Handled = true;
								mdi_.ReDraw();
							}
						} else {
							// A non-empty value is copied into C19 of each linked KSYAIN1 row
							// without a prompt.
							foreach (DataRow row2_ in rows_) {
								((DB.KSYAIN1Row)row2_).C19 = e_.Value;
							}
						}
					}

					// 対象控除一覧
					rows_ = D.T.Tables["TAISYK1"].Select("C2 = " + key_, "");
					if (rows_.Length != 0 && e_.Handled == false) {
						// An empty value clears C2 and C301 to C303 of each linked TAISYK1 row
						// without asking.
						if (string.IsNullOrEmpty(e_.Value) == true) {
							foreach (DataRow row2_ in rows_) {
								DB.TAISYK1Row tmprow_ = (DB.TAISYK1Row)row2_;
								tmprow_.BeginEdit();
								tmprow_.C2 = 0;
								tmprow_.C301 = "";
								tmprow_.C302 = "";
								tmprow_.C303 = "";
								tmprow_.EndEdit();
							}
						} else {
							// The KSITYO1 row is looked up again by C1 = key_; its C17 and C18 go
							// into C302 and C303 and the new name goes into C301. If no KSITYO1
							// row matches, [0] throws and the catch passes the text to
							// DebugMessageShow.
							DB.KSITYO1Row tmpKSITYO1row_ = (DB.KSITYO1Row)D.T.Tables["KSITYO1"].Select("C1 = " + key_)[0];
							foreach (DataRow row2_ in rows_) {
								DB.TAISYK1Row tmprow_ = (DB.TAISYK1Row)row2_;
								tmprow_.BeginEdit();
								tmprow_.C301 = e_.Value;
								tmprow_.C302 = tmpKSITYO1row_.C17;
								tmprow_.C303 = tmpKSITYO1row_.C18;
								tmprow_.EndEdit();
							}
						}
					}
				}
			} catch (Exception ex) {
				HoteiUtility.DebugMessageShow(ex.ToString());
			}
			// Restored outside the try, so InvokeEvent is true again after any exception.
			D.InvokeEvent = true;
		}

		/// <summary>
		/// 市町村属性情報入力部分の行削除に関連するので更新をかけます。
		/// </summary>
		public static void RelationDeleteSityouSonMei(DataManager D, string key_) {
			try {
				D.InvokeEvent = false;
				// KSYAIN1 rows linked by C2 lose the link and C19, C21 and C22; TAISYK1 rows lose
				// the link and C301 to C303; TSYKEI1 and TNONYU1 rows with that C2 are deleted.
				int index_ = D.T.Tables.IndexOf("KSYAIN1");
				DataRow[] rows_ = D.T.Tables[index_].Select("C2 = " + key_, "");
				if (rows_.Length != 0) {
					foreach (DataRow row_ in rows_) {
						DB.KSYAIN1Row tmprow_ = (DB.KSYAIN1Row)row_;
						tmprow_.BeginEdit();
						tmprow_.C2 = 0;
						tmprow_.C19 = "";
						tmprow_.C21 = "";
						tmprow_.C22 = "";
						tmprow_.EndEdit();
					}
				}

				rows_ = D.T.Tables["TAISYK1"].Select("C2 = " + key_);
				if (rows_.Length != 0) {
					foreach (DataRow row_ in rows_) {
						DB.TAISYK1Row tmprow_ = (DB.TAISYK1Row)row_;
						tmprow_.BeginEdit();
						tmprow_.C2 = 0;
						tmprow_.C301 = "";
						tmprow_.C302 = "";
						tmprow_.C303 = "";
						tmprow_.EndEdit();
					}
				}

				rows_ = D.T.Tables["TSYKEI1"].Select("C2 = " + key_);
				if (rows_.Length != 0) {
					// Select returns an array that is separate from the table, so deleting rows
					// through DBRowEdit does not shift the loop's indexes.
					for (int i = 0; i < rows_.Length; i++) {
						D.DBRowEdit(rows_[i], DBEditType.delete);
					}
				}
				rows_ = D.T.Tables["TNONYU1"].Select("C2 = " + key_);
				if (rows_.Length != 0) {
					for (int i = 0; i < rows_.Length; i++) {
						D.DBRowEdit(rows_[i], DBEditType.delete);
					}
				}
			} catch (Exception ex) {
				HoteiUtility.DebugMessageShow(ex.ToString());
			}
			D.InvokeEvent = true;
		}

		/// <summary>
		/// 上下移動時の支払調書の市町村属性情報入力部分の行移動に関連するので更新をかけます。
		/// </summary>
		public static void RelationMoveSityouSonMei(DataManager D_, FormMain formMain_, DB.KSITYO1Row ksityo_, DBEditType dbEditType_) {
			// Applies the same up or down edit to the linked TSYKEI1 and TNONYU1 rows. Each Select
			// must match at least one row, or [0] throws; the Up and Down click handlers swallow
			// that exception.
			D_.DBRowEdit(D_.T.Tables["TSYKEI1"].Select(string.Format("C2 = {0}", ksityo_.C1))[0], dbEditType_);
			D_.DBRowEdit(D_.T.Tables["TNONYU1"].Select(string.Format("C2 = {0}", ksityo_.C1))[0], dbEditType_);

			// A direct cast lets null through, so the redraw is skipped when SearchChildForm
			// returns null.
			Table_TNONYU tyousyo_ = (Table_TNONYU)formMain_.SearchChildForm("TNONYU_TYOSYO");
			if (tyousyo_ != null) {
				tyousyo_.ReDraw();
			}
		}

		/// <summary>
		/// 値の計算が行われた後のフォームの再描画のイベントです。
		/// </summary>
		public override void FormMDIBase_CalculatedCell(string fno_) {
			base.FormMDIBase_CalculatedCell(fno_);

			// The duplicate check runs after every calculated cell, but it acts only for C11 and
			// C17.
			DataRow row = GetActiveRow();
			// 支払調書gridで「市町村名（同一名入力不可）」、「支払地」重複チェック
			DuplicateSityosonMei(base.D, row, fno_);

			// After C17 is calculated, C18 is refilled from the value at [2, 1] that field
			// KSITYO_D_1_C18 gives for this row. Then the KSITYO calculation is forced and the
			// form is redrawn so that dependent cells pick up the new C18.
			if (fno_ == "KSITYO_D_1_C17") {
				row["C18"] = base.D["KSITYO_D_1_C18"].L[row][2, 1];
				// 支払地の自動計算再計算
				base.D.ForcedInvokeCalculate("KSITYO");
				base.ReDraw();
			}

			// メニュー欄「入力」を更新する
			((FormMain)base.MdiParent).SetMenuList("TYOSYO", "支払調書");
		}

		/// <summary>
		/// 支払調書gridで「市町村名（同一名入力不可）」、「支払地」重複チェック
		/// </summary>
		public static void DuplicateSityosonMei(DataManager D, DataRow row_, string fno_) {
			try {
				if (fno_ == "KSITYO_D_1_C11" || fno_ == "KSITYO_D_1_C17") {
					// The field number's fourth part is the column name: "KSITYO_D_1_C17" splits
					// into KSITYO, D, 1 and C17, so index 3 reads C17.
					string shiharaichi_ = row_[fno_.Split('_')[3]].ToString();		// 支払地
					string sityousonmei_ = row_["C11"].ToString(); 					// 市区町村名
					// The current row is counted too, so more than one match means a real
					// duplicate. Single quotes are doubled so that a name containing ' still forms
					// a valid filter.
					if (shiharaichi_ != "" && sityousonmei_ != "" && D.T.Tables["KSITYO1"].Select("C11 = '" + sityousonmei_.Replace("'", "''") + "'", "").Length > 1) {
						D.MessageManKobetu.MessageShow("HOTEI055");
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// 画面の再描画を行います。
		/// </summary>
		public override void DBReDraw() {
			// データグリッドビュー全体を再描画
			base.GridRedraw(false);
			// データ一覧部分を再描画
			this.SelectDataReDraw();
		}

		/// <summary>
		/// データ一覧部分を再描画
		/// </summary>
		public override void SelectDataReDraw() {
			// The three row lists share one array: the rows of TableName whose Column1 equals
			// Index, ordered by SortColumn. All three therefore show the same record.
			this.rowList1.meisai.DataRows = base.D.T.Tables[this.TableName].Select(this.Column1.ColumnName + " = " + this.Index, this.SortColumn);
			this.rowList2.meisai.DataRows = this.rowList1.meisai.DataRows;
			this.rowList3.meisai.DataRows = this.rowList1.meisai.DataRows;
			// データの挿入や削除に関するボタンの活性非活性を行います
			this.ChangeButtonEnabled();
		}

		/// <summary>
		///  カラムの設定を行います。
		/// </summary>
		protected override void SettingColumn() {
			base.SettingColumn();

			// VIEWIDX列を非表示にします
			this.Column2.IsVisible = false;
			// 「市町村名」列を対象にします
			this.Column3.ColumnName = "C11";
			// 「市町村名」列の幅を市町村名入力の大きさに変更します
			this.Column3.Width = HoteiUtility.SITYOUSON_SIMEI_SIZE;
		}

		/// <summary>
		/// セルの移動前の処理を行います。
		/// </summary>
		public override void FormMDIBase_MovingCell(MoveEventArgs e_) {
			try {
				// These cases move focus between the row lists. Forward keys on C15 go to C16 in
				// rowList2, and backward keys on C16 go back to C15 in rowList1. In the same way,
				// C18 in rowList2 pairs with C67 in rowList3. Setting Handled keeps the base
				// handler below from moving the focus a second time.
				switch (e_.FNo) {
					case "KSITYO_D_1_C15": // Tab以外で遷移する場合は、enter/↓でEnter同様の処理をおこなう
						if ((e_.KeyEventArgs.KeyCode == Keys.Tab && !e_.KeyEventArgs.Shift) ||
							(e_.KeyEventArgs.KeyCode == Keys.Return && !e_.KeyEventArgs.Shift) ||
							e_.KeyEventArgs.KeyCode == Keys.Down) {
							base.MoveFieldNo(this.rowList2, "KSITYO_D_1_C16", true);
							e_.Handled = true;
						}
						break;
					case "KSITYO_D_1_C16": // Tab以外で遷移する場合は、shift + enter/↑でShift + Enter同様の処理をおこなう
						if ((e_.KeyEventArgs.KeyCode == Keys.Tab && e_.KeyEventArgs.Shift) ||
							(e_.KeyEventArgs.KeyCode == Keys.Return && e_.KeyEventArgs.Shift) ||
							e_.KeyEventArgs.KeyCode == Keys.Up) {
							base.MoveFieldNo(this.rowList1, "KSITYO_D_1_C15", true);
							e_.Handled = true;
						}
						break;
					case "KSITYO_D_1_C18": // Tab以外で遷移する場合は、enter/↓でEnter同様の処理をおこなう
						if ((e_.KeyEventArgs.KeyCode == Keys.Tab && !e_.KeyEventArgs.Shift) ||
							(e_.KeyEventArgs.KeyCode == Keys.Return && !e_.KeyEventArgs.Shift) ||
							e_.KeyEventArgs.KeyCode == Keys.Down) {
							base.MoveFieldNo(this.rowList3, "KSITYO_D_1_C67", true);
							e_.Handled = true;
						}

						break;
					case "KSITYO_D_1_C67": // Tab以外で遷移する場合は、shift + enter/↑でShift + Enter同様の処理をおこなう
						if ((e_.KeyEventArgs.KeyCode == Keys.Tab && e_.KeyEventArgs.Shift) ||
							(e_.KeyEventArgs.KeyCode == Keys.Return && e_.KeyEventArgs.Shift) ||
							e_.KeyEventArgs.KeyCode == Keys.Up) {
							base.MoveFieldNo(this.rowList2, "KSITYO_D_1_C18", true);
							e_.Handled = true;
						}
						break;
				}
			} catch {
			}

			if (e_.Handled == false) {
				base.FormMDIBase_MovingCell(e_);
			}
		}

		/// <summary>
		/// データの挿入や削除に関するボタンの活性非活性を行います
		/// </summary>
		private void ChangeButtonEnabled() {
			try {
				// Read-only data disables all five buttons. Otherwise, when there is a current
				// cell, Delete needs at least two grid rows, BulkDeletion also needs
				// KKIHON_T_1_1_7 to be 0, Up is off on the first row and Down is off on the last.
				// Example: 3 rows with the current index 2 turns Up on and Down off.
				if (this.D.IsReadOnly) {
					this.buttonAdd.Enabled = false;
					this.buttonDelete.Enabled = false;
					this.buttonBulkDeletion.Enabled = false;
					this.buttonUp.Enabled = false;
					this.buttonDown.Enabled = false;
				} else if (this.dataGridView1.CurrentCell != null) {
					int nowIndex_ = this.dataGridView1.CurrentCell.RowIndex;
					this.buttonDelete.Enabled = this.dataGridView1.Rows.Count > 1;
					this.buttonBulkDeletion.Enabled = 
						(this.buttonDelete.Enabled == true) & (this.D["KKIHON_T_1_1_7"].I == 0);
					this.buttonUp.Enabled = nowIndex_ > 0;
					this.buttonDown.Enabled = nowIndex_ < this.dataGridView1.Rows.Count - 1;
				}
			} catch {
			}
		}

		/// <summary>
		/// 新規ボタンのクリックイベントです。
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e) {
			try {
				HoteiUtility.StartButtonClick(sender as Button);

				// Saiban runs after ToolBarExecuteNew and numbers whichever KSITYO1 row has C1 = 0
				// at that point.
				this.ToolBarExecuteNew(sender, e);

				// 先に採番を行います
				Saiban(this.D);
			} catch (Exception ex) {
				HoteiUtility.DebugMessageShow(ex.ToString());
			}
			// Runs outside the try, so the button is released and its state refreshed even when
			// adding fails.
			HoteiUtility.EndButtonClick(sender as Button);
			this.ChangeButtonEnabled();
		}

		/// <summary>
		/// 削除ボタン作動前のイベントです。
		/// </summary>
		public override void BeforeButtonDelete(System.Data.DataRow row_, DataManager D_) {
			// 指定のDataRowを削除する為のイベントです
			base.BeforeButtonDelete(row_, base.D);

			// 市町村属性情報入力部分（職員一覧、対象控除）の行削除に関連するので更新をかけます
			RelationDeleteSityouSonMei(base.D, row_["C1"].ToString());

			// Invoke runs RedrawRelationTable on the thread that owns this form's handle.
			Table_KSITYO_0.DelegateProcess dLke = new DelegateProcess(this.RedrawRelationTable);
			this.Invoke(dLke);
		}

		/// <summary>
		/// 対象控除画面の再描画を行います。
		/// </summary>
		private void RedrawRelationTable() {
			// Acts only when X_NENBUN is above 7. KKIHON_T_1_1_7 = 0 makes the code cast the
			// TAISYK_TYOSYO form to Table_TAISYK_2; any other value casts it to Table_TAISYK_3.
			if (base.D["X_NENBUN"].I > 7) {
				if (base.D["KKIHON_T_1_1_7"].I == 0) {
					Table_TAISYK_2 row = (Table_TAISYK_2)((FormMain)this.MdiParent).SearchChildForm("TAISYK_TYOSYO");
					if (row != null) {
						row.ReDraw();
					}
				} else {
					Table_TAISYK_3 row = (Table_TAISYK_3)((FormMain)this.MdiParent).SearchChildForm("TAISYK_TYOSYO");
					if (row != null) {
						row.ReDraw();
					}
				}
			}
		}

		/// <summary>
		/// 削除ボタンのクリックイベントです。
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e) {
			try {
				HoteiUtility.StartButtonClick(sender as Button);

				this.ButtonDelete();
				// After ButtonDelete, an open TNONYU_TYOSYO form is redrawn and ChangeViewRow is
				// called on it.
				Table_TNONYU form_ = (Table_TNONYU)((FormMain)this.MdiParent).SearchChildForm("TNONYU_TYOSYO");
				if (form_ != null) {
					form_.ReDraw();
					form_.ChangeViewRow();
				}
			} catch {
			}

			HoteiUtility.EndButtonClick(sender as Button);
			this.ChangeButtonEnabled();

			// メニュー欄「入力」を更新する
			((FormMain)base.MdiParent).SetMenuList("TYOSYO", "支払調書");
		}

		/// <summary>
		/// 一括削除ボタンのクリックイベントです。
		/// </summary>
		public void buttonBulkDeletion_Click(object sender, EventArgs e) {
			try {
				HoteiUtility.StartButtonClick(sender as Button);

				// 現在の中項目にカーソルがいる場合は、Editorが移動した時のイベントが作動しないのでフィールドを移動させます
				if (this.Row.Editor != null) {
					(this.Row.Editor as IInputCompo).LeaveCell();
				}
				// The dialog gets this form and is shown modally; the using block disposes it once
				// ShowDialog returns.
				using (Hand.Fendevio.Hotei37.FormKSITYODelete deleteDialog = new Hand.Fendevio.Hotei37.FormKSITYODelete(this)) {
					deleteDialog.ShowDialog(this);
				}
			} catch {
			}
			HoteiUtility.EndButtonClick(sender as Button);
			this.ChangeButtonEnabled();

			// メニュー欄「入力」を更新する
			((FormMain)base.MdiParent).SetMenuList("TYOSYO", "支払調書");
		}

		/// <summary>
		/// 削除ボタン処理後のイベントです。
		/// </summary>
		public override void AfterButtonDelete() {
			// Re-seeds KSITYO1, TSYKEI1 and TNONYU1 only if the delete left KSITYO1 empty;
			// otherwise the call only sets up the toolbar again.
			Table_KSITYO_0.InitializeKSITYO(this.toolBarDataSelect11, this.D, this);

			// 年調情報の再描画
			Table_TNONYU form_ = (Table_TNONYU)((FormMain)this.MdiParent).SearchChildForm("TNONYU_TYOSYO");
			if (form_ != null) {
				form_.ReDraw();
				form_.ChangeViewRow();
			}
		}

		/// <summary>
		/// 上へ移動ボタンのクリックイベントです。
		/// </summary>
		private void buttonUp_Click(object sender, EventArgs e) {
			try {
				HoteiUtility.StartButtonClick(sender as Button);

				this.ButtonUp();
				RelationMoveSityouSonMei(base.D, (FormMain)this.MdiParent, (DB.KSITYO1Row)this.GetActiveRow(), DBEditType.up);
			} catch {
			}
			HoteiUtility.EndButtonClick(sender as Button);
			this.ChangeButtonEnabled();
		}

		/// <summary>
		/// 下へ移動ボタンのクリックイベントです。
		/// </summary>
		private void buttonDown_Click(object sender, EventArgs e) {
			try {
				HoteiUtility.StartButtonClick(sender as Button);

				this.ButtonDown();
				RelationMoveSityouSonMei(base.D, (FormMain)this.MdiParent, (DB.KSITYO1Row)this.GetActiveRow(), DBEditType.down);
			} catch {
			}
			HoteiUtility.EndButtonClick(sender as Button);
			this.ChangeButtonEnabled();
		}

		/// <summary>
		/// フォームのロード終了イベントです。
		/// </summary>
		private void Table_KSITYO_0_Load(object sender, EventArgs e) {
			// メニュー欄「入力」を更新する
			((FormMain)base.MdiParent).SetMenuList("TYOSYO", "支払調書");
		}

		/// <summary>
		/// 予測初期値を設定します。
		/// </summary>
		public override void SetDefaultValue() {
			base.SetDefaultValue();
			Table_KSITYO_0.KSITYO_SetDefaultValue(base.D);
		}

		/// <summary>
		/// 予測初期値を設定します。
		/// </summary>
		public static void KSITYO_SetDefaultValue(DataManager D_) {
			try {
				D_.InvokeEvent = false;

				// Count - 1 picks the last KSITYO1 row. On an empty table the index is -1, so the
				// indexer throws and the catch leaves the table unchanged.
				D_.T.Tables["KSITYO1"].Rows[D_.T.Tables["KSITYO1"].Rows.Count - 1]["C67"] = 0;	// 複数総括表の為、０で先頭に
			} catch {
			}
			D_.InvokeEvent = true;
		}

		/// <summary>
		/// 総括表作成とフォームの切り替えを行います。
		/// </summary>
		public override void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e) {
			// 現在の中項目にカーソルがいる場合は、Editorが移動した時のイベントが作動しないのでフィールドを移動させます
			if (this.Row.Editor != null) {
				(this.Row.Editor as IInputCompo).LeaveCell();
			}

			// 総括表の作成を行ってからフォームの切り替えを行います
			((FormMain)this.MdiParent).MDIFormShow("SOKATU", "NENTYO", "給与支払報告書(総括表)");
		}

		/// <summary>
		/// フィールドにカーソルが入ったときの処理です。
		/// </summary>
		/// <param name="sender">sender</param>
		public override void FormMDIBase_EnterCell(object sender) {
			base.FormMDIBase_EnterCell(sender);

			// Widths are given for 96 DPI and scaled to the current DPI: at 144 DPI, 940 becomes
			// 1410, and 625 gives 937.5, which Math.Round takes to the even 938.
			float dpi = ControlsManager.GetInstance().DPI;

			// 請負契約は、最大255文字まで入力可能にするため、入力枠を拡張
			if (base.GetActiveFldNo() == "KSITYO_D_1_C18") {
				this.rowList2.Width = (int)Math.Round((940f * dpi) / 96f);
			} else {
				this.rowList2.Width = (int)Math.Round((625f * dpi) / 96f);
			}
		}

		/// <summary>
		/// 入力区画自動拡張を抑止(不可分の対価)＋少しサイズ拡張
		/// </summary>
		public override void FormMDIBase_InputAreaSizeChange(SizeChangeEventArgs e) {
			// For C18 the width is fixed at 102 times AdjustmentWidth and Handled is set, which
			// skips the base sizing; with AdjustmentWidth 1.5 the width is 153.
			if (e.FNo == "KSITYO_D_1_C18") {
				e.Width = (int)Math.Round(102f * ControlsManager.GetInstance().AdjustmentWidth);
				e.Handled = true;
			} else {
				base.FormMDIBase_InputAreaSizeChange(e);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private Hand.Fendevio.Lambda.Controls.RowList rowList1;
		private Hand.Fendevio.Lambda.Controls.RowList rowList2;
		/// <summary>
		/// laComboBox1 and laTextBox1 get no Cell or DataItem in the designer, and the combo box
		/// starts hidden.
		/// </summary>
		private Hand.Fendevio.Lambda.Controls.laComboBox laComboBox1;
		private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox1;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonAdd;
		private ToolBarDataSelect1 toolBarDataSelect11;
		private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup2;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton3;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton4;
		private Hand.Fendevio.Lambda.Controls.RowList rowList3;
		private System.Windows.Forms.Button buttonBulkDeletion;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_KSITYO_0));
			this.rowList1 = new Hand.Fendevio.Lambda.Controls.RowList();
			this.rowList2 = new Hand.Fendevio.Lambda.Controls.RowList();
			this.laTextBox1 = new Hand.Fendevio.Lambda.Controls.laTextBox();
			this.laComboBox1 = new Hand.Fendevio.Lambda.Controls.laComboBox();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.toolBarDataSelect11 = new Hand.Fendevio.Hotei37.ToolBarDataSelect1();
			this.laRadioGroup2 = new Hand.Fendevio.Lambda.Controls.laRadioGroup();
			this.laRadioButton3 = new Hand.Fendevio.Lambda.Controls.laRadioButton();
			this.laRadioButton4 = new Hand.Fendevio.Lambda.Controls.laRadioButton();
			this.rowList3 = new Hand.Fendevio.Lambda.Controls.RowList();
			this.buttonBulkDeletion = new System.Windows.Forms.Button();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.laRadioGroup2.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Location = new System.Drawing.Point(0, 57);
			this.splitContainer1.Panel2.Controls.Add(this.laRadioGroup2);
			this.splitContainer1.Panel2.Controls.Add(this.rowList3);
			this.splitContainer1.Panel2.Controls.Add(this.buttonDown);
			this.splitContainer1.Panel2.Controls.Add(this.buttonUp);
			this.splitContainer1.Panel2.Controls.Add(this.buttonBulkDeletion);
			this.splitContainer1.Panel2.Controls.Add(this.buttonDelete);
			this.splitContainer1.Panel2.Controls.Add(this.buttonAdd);
			this.splitContainer1.Panel2.Controls.Add(this.laComboBox1);
			this.splitContainer1.Panel2.Controls.Add(this.laTextBox1);
			this.splitContainer1.Panel2.Controls.Add(this.rowList2);
			this.splitContainer1.Panel2.Controls.Add(this.rowList1);
			this.splitContainer1.Size = new System.Drawing.Size(829, 392);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.toolBarDataSelect11);
			this.panel1.Size = new System.Drawing.Size(829, 57);
			// 
			// rowList1
			// 
			this.rowList1.AlternatingRowColor = System.Drawing.Color.White;
			this.rowList1.BackColor = System.Drawing.SystemColors.HotTrack;
			this.rowList1.ColumnCursorHeight = 0;
			this.rowList1.CurrentRowNum = 0;
			this.rowList1.DataRows = null;
			this.rowList1.DesignRowCount = 1;
			this.rowList1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.rowList1.FooterHeight = 1;
			this.rowList1.FooterWidth = 402;
			this.rowList1.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.header;
			this.rowList1.HeaderHeight = 1;
			this.rowList1.HeaderWidth = 402;
			this.rowList1.Location = new System.Drawing.Point(3, 3);
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell) (resources.GetObject("rowList1.MeisaiCells"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell) (resources.GetObject("rowList1.MeisaiCells1"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell) (resources.GetObject("rowList1.MeisaiCells2"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell) (resources.GetObject("rowList1.MeisaiCells3"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell) (resources.GetObject("rowList1.MeisaiCells4"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell) (resources.GetObject("rowList1.MeisaiCells5"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells1"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells2"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells3"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells4"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells5"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells6"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells7"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells8"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells9"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells10"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells11"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList1.MeisaiFixedCells12"))));
			this.rowList1.Name = "rowList1";
			this.rowList1.RowCursorWidth = 0;
			this.rowList1.ShowColumnCursor = false;
			this.rowList1.ShowRowCursor = false;
			this.rowList1.Size = new System.Drawing.Size(402, 165);
			this.rowList1.TabIndex = 0;
			this.rowList1.Text = "rowList1";
			// 
			// rowList2
			// 
			this.rowList2.AlternatingRowColor = System.Drawing.Color.White;
			this.rowList2.BackColor = System.Drawing.SystemColors.HotTrack;
			this.rowList2.ColumnCursorHeight = 0;
			this.rowList2.CurrentRowNum = 0;
			this.rowList2.DataRows = null;
			this.rowList2.DesignRowCount = 1;
			this.rowList2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.rowList2.FooterHeight = 1;
			this.rowList2.FooterWidth = 625;
			this.rowList2.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.header;
			this.rowList2.HeaderHeight = 1;
			this.rowList2.HeaderWidth = 625;
			this.rowList2.Location = new System.Drawing.Point(3, 170);
			this.rowList2.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell) (resources.GetObject("rowList2.MeisaiCells"))));
			this.rowList2.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell) (resources.GetObject("rowList2.MeisaiCells1"))));
			this.rowList2.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell) (resources.GetObject("rowList2.MeisaiCells2"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList2.MeisaiFixedCells"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList2.MeisaiFixedCells1"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList2.MeisaiFixedCells2"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList2.MeisaiFixedCells3"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList2.MeisaiFixedCells4"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList2.MeisaiFixedCells5"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList2.MeisaiFixedCells6"))));
			this.rowList2.Name = "rowList2";
			this.rowList2.RowCursorWidth = 0;
			this.rowList2.ShowColumnCursor = false;
			this.rowList2.ShowRowCursor = false;
			this.rowList2.Size = new System.Drawing.Size(625, 105);
			this.rowList2.TabIndex = 1;
			this.rowList2.Text = "rowList2";
			// 
			// laTextBox1
			// 
			this.laTextBox1.Cell = null;
			this.laTextBox1.CurrentRecordNum = 0;
			this.laTextBox1.DataItem = null;
			this.laTextBox1.IsInput = false;
			this.laTextBox1.Location = new System.Drawing.Point(528, 56);
			this.laTextBox1.Name = "laTextBox1";
			this.laTextBox1.Size = new System.Drawing.Size(100, 20);
			this.laTextBox1.TabIndex = 2;
			// 
			// laComboBox1
			// 
			this.laComboBox1.Cell = null;
			this.laComboBox1.CurrentRecordNum = 0;
			this.laComboBox1.DataItem = null;
			this.laComboBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.laComboBox1.ForeColor = System.Drawing.Color.Black;
			this.laComboBox1.FormattingEnabled = true;
			this.laComboBox1.IntegralHeight = false;
			this.laComboBox1.IsInput = false;
			this.laComboBox1.IsNoChangeBeforeCalc = false;
			this.laComboBox1.Location = new System.Drawing.Point(242, 181);
			this.laComboBox1.MaxDropDownItems = 30;
			this.laComboBox1.Name = "laComboBox1";
			this.laComboBox1.Size = new System.Drawing.Size(121, 20);
			this.laComboBox1.TabIndex = 3;
			this.laComboBox1.Visible = false;
			// 
			// buttonDown
			// 
			this.buttonDown.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.buttonDown.Location = new System.Drawing.Point(429, 128);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(89, 24);
			this.buttonDown.TabIndex = 8;
			this.buttonDown.Text = "下へ移動(&B)";
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// buttonUp
			// 
			this.buttonUp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.buttonUp.Location = new System.Drawing.Point(429, 98);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(89, 24);
			this.buttonUp.TabIndex = 7;
			this.buttonUp.Text = "上へ移動(&U)";
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.buttonDelete.Location = new System.Drawing.Point(429, 38);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(89, 24);
			this.buttonDelete.TabIndex = 5;
			this.buttonDelete.Text = "削除(&D)";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.buttonAdd.Location = new System.Drawing.Point(429, 8);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(89, 24);
			this.buttonAdd.TabIndex = 4;
			this.buttonAdd.Text = "新規(&I)";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// toolBarDataSelect11
			// 
			this.toolBarDataSelect11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolBarDataSelect11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.toolBarDataSelect11.Location = new System.Drawing.Point(0, 0);
			this.toolBarDataSelect11.Name = "toolBarDataSelect11";
			this.toolBarDataSelect11.Size = new System.Drawing.Size(829, 57);
			this.toolBarDataSelect11.TabIndex = 0;
			// 
			// laRadioGroup2
			// 
			this.laRadioGroup2.BackColor = System.Drawing.Color.LightGray;
			this.laRadioGroup2.Cell = null;
			this.laRadioGroup2.Controls.Add(this.laRadioButton3);
			this.laRadioGroup2.Controls.Add(this.laRadioButton4);
			this.laRadioGroup2.CurrentRecordNum = 0;
			this.laRadioGroup2.DataItem = null;
			this.laRadioGroup2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.laRadioGroup2.ForeColor = System.Drawing.Color.Black;
			this.laRadioGroup2.IsDBFirstSetting = true;
			this.laRadioGroup2.Location = new System.Drawing.Point(14, 300);
			this.laRadioGroup2.Name = "laRadioGroup2";
			this.laRadioGroup2.RadioButton.Add(this.laRadioButton3);
			this.laRadioGroup2.RadioButton.Add(this.laRadioButton4);
			this.laRadioGroup2.Size = new System.Drawing.Size(229, 19);
			this.laRadioGroup2.TabIndex = 23;
			// 
			// laRadioButton3
			// 
			this.laRadioButton3.Location = new System.Drawing.Point(6, -2);
			this.laRadioButton3.Name = "laRadioButton3";
			this.laRadioButton3.Size = new System.Drawing.Size(65, 24);
			this.laRadioButton3.TabIndex = 0;
			this.laRadioButton3.TabStop = true;
			this.laRadioButton3.Text = "１枚";
			this.laRadioButton3.UseVisualStyleBackColor = true;
			// 
			// laRadioButton4
			// 
			this.laRadioButton4.Location = new System.Drawing.Point(118, -2);
			this.laRadioButton4.Name = "laRadioButton4";
			this.laRadioButton4.Size = new System.Drawing.Size(65, 24);
			this.laRadioButton4.TabIndex = 1;
			this.laRadioButton4.TabStop = true;
			this.laRadioButton4.Text = "２枚";
			this.laRadioButton4.UseVisualStyleBackColor = true;
			// 
			// rowList3
			// 
			this.rowList3.AlternatingRowColor = System.Drawing.Color.White;
			this.rowList3.BackColor = System.Drawing.SystemColors.HotTrack;
			this.rowList3.ColumnCursorHeight = 0;
			this.rowList3.CurrentRowNum = 0;
			this.rowList3.DataRows = null;
			this.rowList3.DesignRowCount = 1;
			this.rowList3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.rowList3.FooterHeight = 1;
			this.rowList3.FooterWidth = 625;
			this.rowList3.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.header;
			this.rowList3.HeaderHeight = 1;
			this.rowList3.HeaderWidth = 625;
			this.rowList3.Location = new System.Drawing.Point(3, 278);
			this.rowList3.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell) (resources.GetObject("rowList3.MeisaiCells"))));
			this.rowList3.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList3.MeisaiFixedCells"))));
			this.rowList3.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList3.MeisaiFixedCells1"))));
			this.rowList3.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell) (resources.GetObject("rowList3.MeisaiFixedCells2"))));
			this.rowList3.Name = "rowList3";
			this.rowList3.RowCursorWidth = 0;
			this.rowList3.ShowColumnCursor = false;
			this.rowList3.ShowRowCursor = false;
			this.rowList3.Size = new System.Drawing.Size(625, 100);
			this.rowList3.TabIndex = 21;
			this.rowList3.Text = "rowList3";
			// 
			// buttonBulkDeletion
			// 
			this.buttonBulkDeletion.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
			this.buttonBulkDeletion.Location = new System.Drawing.Point(429, 68);
			this.buttonBulkDeletion.Name = "buttonBulkDeletion";
			this.buttonBulkDeletion.Size = new System.Drawing.Size(89, 24);
			this.buttonBulkDeletion.TabIndex = 6;
			this.buttonBulkDeletion.Text = "一括削除(&X)";
			this.buttonBulkDeletion.UseVisualStyleBackColor = true;
			this.buttonBulkDeletion.Click += new System.EventHandler(this.buttonBulkDeletion_Click);
			// 
			// Table_KSITYO_0
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.ClientSize = new System.Drawing.Size(829, 449);
			this.DefaultFieldNo = "KSITYO_D_1_C11";
			this.Name = "Table_KSITYO_0";
			this.Load += new System.EventHandler(this.Table_KSITYO_0_Load);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.laRadioGroup2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
