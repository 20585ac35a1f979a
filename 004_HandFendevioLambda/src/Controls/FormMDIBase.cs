/*
 * FormMDIBase is the base input form. On first need it finds every Row control at any depth and
 * links each one back to itself, then routes field moves to the Row that holds the field. It also
 * keeps the active Row, which rows set through SetActiveRow. Rows call its internal methods after
 * entering a cell or writing a value; those methods run virtual hooks that screens override, then
 * raise events so the parent can update modes, menus and save state. On load it hides unbound
 * editors, applies the calculation colour and redraws; when shown it moves to DefaultFieldNo; on
 * reactivation it returns to the previous cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// 入力画面（MDI 子フォーム）の基本クラス。画面の入力区画（Row / RowList）をまとめ、
    /// 入力中のセル・レコードを管理し、状態の変化を親（FormMainBase）へ知らせる。
    /// </summary>
    public class FormMDIBase : Form
    {
        #region デリゲート・イベント

        /// <summary>上書き/挿入モード、コンボボックス選択中などの切り替え</summary>
        public delegate void InvokeChangeState(bool state_);
        /// <summary>行の編集（挿入・削除・上下・複写）の可否</summary>
        public delegate void InvokeChangeRowsEditState(RowEditState rowEditState_);
        /// <summary>セルが編集できるか（切り取り・貼り付けの可否）</summary>
        public delegate void InvokeChangeCellEditState(bool isEdit_);
        /// <summary>データが変更されたか（上書き保存の可否）</summary>
        public delegate void InvokeChangeSaveState(bool isModified_);
        /// <summary>明細のページ</summary>
        public delegate void InvokeChangePageState(PageState pageState_);

        /// <summary>
        /// Any of these may have no subscriber, so every raise below checks for null first.
        /// </summary>
        public event InvokeChangeState ChangeOverWriteState;
        public event InvokeChangeState ChangeSelectComboBox;
        public event InvokeChangeRowsEditState ChangeRowEditState;
        public event InvokeChangeCellEditState ChangeCellEditState;
        public event InvokeChangeSaveState ChangeSaveState;
        public event InvokeChangePageState ChangePageState;

        #endregion

        /// <summary>入力区画が無い時の空の区画（Row.Editor を null で読めるように）</summary>
        private readonly Row emptyRow = new Row();
        /// <summary>
        /// This stays null until a Row calls SetActiveRow; the Row property falls back to emptyRow
        /// meanwhile.
        /// </summary>
        private Row activeRow;
        private readonly List<Row> rowList = new List<Row>();
        private LaColorIndex calcColor = LaColorIndex.LIGHTBLUE;
        /// <summary>
        /// Starts false (insert mode), and only the Insert key in OnKeyDown flips it.
        /// </summary>
        private bool isOverWrite;

        /// <summary>画面のスクロール範囲を決めるための見えないコントロール</summary>
        public Control DummyScrollControl;

        public FormMDIBase()
        {
            // A 1x1 label that MDIScrollControl moves to the right and bottom edge of the content,
            // so that AutoScroll covers all controls.
            this.DummyScrollControl = new Label();
            this.DummyScrollControl.Name = "DummyScrollControl";
            this.DummyScrollControl.Size = new Size(1, 1);
            this.DummyScrollControl.TabStop = false;
            this.DummyScrollControl.Text = "";
            this.Controls.Add(this.DummyScrollControl);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.KeyPreview = true;
            // With an empty DefaultFieldNo, OnShown makes no initial move.
            this.DefaultFieldNo = "";
            // 自分の BindingContext を持つ（Mono では MDI 子を閉じて親から外す時に、親の BindingContext の変化が
            // 子の DataGridView の再バインドと CellEnter を起こすため）
            this.BindingContext = new BindingContext();
        }

        #region プロパティ

        /// <summary>データ</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataManager D { get; set; }

        /// <summary>メッセージ</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Hand.Fendevio.FendevioCommon2.MessageManager MessageMan { get; set; }

        /// <summary>入力中の区画（無ければ空の区画）</summary>
        [Browsable(false)]
        public Row Row
        {
            // Callers such as GetActiveFldNo and RaiseStateEvents read ActiveCell and Editor
            // through this without checking for null.
            get { return this.activeRow ?? this.emptyRow; }
        }

        /// <summary>画面の入力区画（RowSetting で集める）</summary>
        [Browsable(false)]
        public List<Row> RowList
        {
            get { return this.rowList; }
        }

        /// <summary>最初に入るセルの項目</summary>
        [DefaultValue("")]
        public string DefaultFieldNo { get; set; }

        /// <summary>ダイアログとして開いた時の親</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormMainBase DialogFormMainBase { get; set; }

        /// <summary>親（MDI 親、ダイアログなら DialogFormMainBase）</summary>
        [Browsable(false)]
        public FormMainBase MdiParentForm
        {
            // The MDI parent wins when both are set; the result is null when neither is set.
            get { return (this.MdiParent as FormMainBase) ?? this.DialogFormMainBase; }
        }

        /// <summary>計算セルの色</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LaColorIndex CalcColor
        {
            get { return this.calcColor; }
            set
            {
                this.calcColor = value;
                // The setter can run before OnLoad, so rows are gathered first; otherwise the loop
                // below would find no rows and change none.
                this.EnsureRowSetting();
                foreach (Row r in this.rowList)
                {
                    r.CalcColor = value;
                }
                this.ColorChange(Rows.GetColor(value));
                this.ReDraw();
            }
        }

        #endregion

        #region 区画の登録

        /// <summary>コントロールの中の入力区画（Row）を集めて、この画面に結び付ける</summary>
        public void RowSetting(Control.ControlCollection controls_)
        {
            // The search goes into every child, including panels and the rows themselves, so rows
            // nested at any depth are found.
            foreach (Control c in controls_)
            {
                Row r = c as Row;
                if (r != null)
                {
                    // The Contains check keeps repeated calls from adding the same Row twice; MDI
                    // is still set on each call.
                    if (!this.rowList.Contains(r))
                    {
                        this.rowList.Add(r);
                    }
                    r.MDI = this;
                }
                this.RowSetting(c.Controls);
            }
        }

        private void EnsureRowSetting()
        {
            // Gathering happens only while the list is empty, so rows added later are picked up
            // only by an explicit RowSetting call.
            if (this.rowList.Count == 0)
            {
                this.RowSetting(this.Controls);
            }
        }

        /// <summary>区画から呼ばれる：入力中の区画を替える</summary>
        internal void SetActiveRow(Row row_)
        {
            this.activeRow = row_;
        }

        /// <summary>項目のセル（無ければ null）</summary>
        public Cell GetCell(string fieldNo_)
        {
            // The first row in list order that has the field wins; later rows with the same field
            // name are never reached.
            this.EnsureRowSetting();
            foreach (Row r in this.rowList)
            {
                Cell c = r.FindCell(fieldNo_);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        private Row FindRow(string fieldNo_)
        {
            this.EnsureRowSetting();
            // Preference order is the active row, then the first visible row, then any row. For
            // example, if a field sits in both a hidden header and a visible footer, the footer is
            // chosen unless the header is active.
            if (this.activeRow != null && this.activeRow.FindCell(fieldNo_) != null)
            {
                return this.activeRow;
            }
            foreach (Row r in this.rowList)
            {
                if (r.Visible && r.FindCell(fieldNo_) != null)
                {
                    return r;
                }
            }
            foreach (Row r in this.rowList)
            {
                if (r.FindCell(fieldNo_) != null)
                {
                    return r;
                }
            }
            return null;
        }

        #endregion

        #region 入力中のセル

        /// <summary>入力中の項目（入力していなければ DefaultFieldNo）</summary>
        public string GetActiveFldNo()
        {
            Cell c = this.Row.ActiveCell;
            // With no active cell this returns DefaultFieldNo, or "" when that is null.
            return c == null ? (this.DefaultFieldNo ?? "") : c.FieldName;
        }

        /// <summary>入力中のレコード番号（区画の中の番号）</summary>
        public int GetActiveRowIndex()
        {
            return this.Row.ActiveRecordNum;
        }

        /// <summary>入力中のレコード番号（明細全体の番号）</summary>
        public int GetAllActiveRowIndex()
        {
            return this.Row.ActiveRecordNum;
        }

        /// <summary>入力中のレコード（単一項目なら入力中の項目のテーブルの現在行）</summary>
        public DataRow GetActiveRow()
        {
            string fno = this.GetActiveFldNo();
            // The active row is used as it is, even if it lacks the field; the lookup by field
            // runs only when no row is active.
            Row r = this.activeRow ?? this.FindRow(fno);
            if (r == null)
            {
                return null;
            }
            DataRow row = r.GetDataRow(fno, r.ActiveRecordNum);
            // If GetDataRow finds nothing, the row's DataRows entry at the active record is used,
            // but only when that index is within the array.
            if (row == null && r.DataRows != null && r.ActiveRecordNum < r.DataRows.Length)
            {
                row = r.DataRows[r.ActiveRecordNum];
            }
            return row;
        }

        /// <summary>入力中のレコードが、入力中の区画の最後のレコードか</summary>
        public bool GetIsFinalRow()
        {
            // Example: with 5 records, record 4 returns true. With 0 records, RowsCount - 1 is -1,
            // so record 0 also returns true.
            return this.Row.ActiveRecordNum >= this.Row.RowsCount - 1;
        }

        /// <summary>項目のセルへ移る（入力中のレコード）</summary>
        public bool MoveFieldNo(string fieldNo_)
        {
            Row r = this.FindRow(fieldNo_);
            if (r == null)
            {
                return false;
            }
            // The current record is kept only when the target is the active row; any other row
            // starts at record 0. The result is then clamped, so with RowsCount 3 a record of 5
            // becomes 2, and with RowsCount 0 it becomes 0.
            int rec = r == this.activeRow ? r.ActiveRecordNum : 0;
            return r.MoveFieldNo(fieldNo_, Math.Min(rec, Math.Max(0, r.RowsCount - 1)));
        }

        /// <summary>項目のセルへ移る（レコード番号指定）</summary>
        public bool MoveFieldNo(string fieldNo_, int rowNum_)
        {
            Row r = this.FindRow(fieldNo_);
            // Unlike the other overloads, rowNum_ is passed on without clamping.
            return r != null && r.MoveFieldNo(fieldNo_, rowNum_);
        }

        /// <summary>明細区画の項目へ移る。isCurrentRow_ なら今のレコード、でなければ先頭。</summary>
        public bool MoveFieldNo(RowList rowList_, string fieldNo_, bool isCurrentRow_)
        {
            // Search order is meisai, then header; footer is used as the fallback even when it
            // does not hold the field either.
            Row r = rowList_.meisai.FindCell(fieldNo_) != null ? rowList_.meisai
                : rowList_.header.FindCell(fieldNo_) != null ? rowList_.header : rowList_.footer;
            // MDI is set here because this row may never have been gathered by RowSetting.
            r.MDI = this;
            // If isCurrentRow_ is true and r is active, the row's own record is used; if
            // isCurrentRow_ is true and r is not active, rowList_.CurrentRowNum is used; otherwise
            // 0. The result is then clamped to the row's range.
            int rec = isCurrentRow_ && r == this.activeRow ? r.ActiveRecordNum : (isCurrentRow_ ? rowList_.CurrentRowNum : 0);
            return r.MoveFieldNo(fieldNo_, Math.Min(rec, Math.Max(0, r.RowsCount - 1)));
        }

        /// <summary>すべての区画を表示し直す</summary>
        public void ReDraw()
        {
            this.EnsureRowSetting();
            // 画面がデータを読み直す（DataRows の再設定など）
            this.DBReDraw();
            foreach (Row r in this.rowList)
            {
                // Rows placed directly inside a RowList are resized to their content before each
                // redraw.
                if (r.Parent != null && r.Parent.Parent is RowList)
                {
                    r.Size = r.GetContentSize();
                }
                r.ReDraw();
            }
        }

        #endregion

        #region 区画から呼ばれる

        /// <summary>セルに入った後</summary>
        internal void AfterCellEntered(Control editor_)
        {
            Cell cell = this.Row.ActiveCell;
            if (cell != null)
            {
                // A screen can change the width in FormMDIBase_InputAreaSizeChange; the editor is
                // resized only if the screen did not set Handled and the width actually changed.
                SizeChangeEventArgs se = new SizeChangeEventArgs(cell.FieldName, editor_.Width);
                this.FormMDIBase_InputAreaSizeChange(se);
                if (!se.Handled && se.Width != editor_.Width)
                {
                    editor_.Width = se.Width;
                }
            }
            // The EnterCell hook runs after the width is settled, and state events follow so the
            // parent's menus match the new editor.
            this.FormMDIBase_EnterCell(editor_);
            this.RaiseStateEvents();
        }

        /// <summary>値を書き込んだ後</summary>
        internal void AfterSetData()
        {
            // Every write redraws all rows, so cells that depend on the written value show their
            // new values before the save state is reported.
            this.ReDraw();
            if (this.ChangeSaveState != null && this.D != null)
            {
                this.ChangeSaveState(this.D.Modified);
            }
        }

        internal void RaisePageState(PageState pageState_)
        {
            if (this.ChangePageState != null)
            {
                this.ChangePageState(pageState_);
            }
        }

        internal void ChangeFixedCell(Rows row_, FixedCell fixedCell_, int rowNum_)
        {
            this.FormMDIBase_ChangeFixedCell(row_, fixedCell_, rowNum_);
        }

        /// <summary>状態（行編集・セル編集・コンボ選択・保存）を親へ知らせる</summary>
        protected void RaiseStateEvents()
        {
            if (this.ChangeRowEditState != null)
            {
                this.ChangeRowEditState(this.ChangeRowEditStateEx());
            }
            // With no D, the form counts as read-only, so cut and paste stay disabled.
            bool readOnly = this.D == null || this.D.IsReadOnly;
            if (this.ChangeCellEditState != null)
            {
                // Only TextBox editors count as editable; laTextBox and laMultilineTextBox pass
                // this check, while combo, check and radio editors do not.
                this.ChangeCellEditState(!readOnly && this.Row.Editor is TextBox);
            }
            if (this.ChangeSelectComboBox != null)
            {
                this.ChangeSelectComboBox(this.Row.Editor is laComboBox);
            }
            if (this.ChangeSaveState != null && this.D != null)
            {
                this.ChangeSaveState(this.D.Modified);
            }
        }

        #endregion

        #region 親から呼ばれる

        /// <summary>画面のスクロール範囲を合わせる</summary>
        public void ControlScroll()
        {
            this.MDIScrollControl();
        }

        /// <summary>入力区画と入力コントロールにメニューを付ける</summary>
        public void SetContextMenuStrip(ContextMenuStrip contextMenuStrip_)
        {
            this.EnsureRowSetting();
            foreach (Row r in this.rowList)
            {
                // The menu goes on each row and its direct children; SetEditorContextMenu then
                // reaches la* controls nested anywhere in the form.
                r.ContextMenuStrip = contextMenuStrip_;
                foreach (Control c in r.Controls)
                {
                    c.ContextMenuStrip = contextMenuStrip_;
                }
            }
            this.SetEditorContextMenu(this.Controls, contextMenuStrip_);
        }

        private void SetEditorContextMenu(Control.ControlCollection controls_, ContextMenuStrip menu_)
        {
            foreach (Control c in controls_)
            {
                if (c is ILaControl)
                {
                    c.ContextMenuStrip = menu_;
                }
                this.SetEditorContextMenu(c.Controls, menu_);
            }
        }

        private void HideEditors(Control.ControlCollection controls_)
        {
            foreach (Control c in controls_)
            {
                ILaControl la = c as ILaControl;
                // An la* control with no Cell is hidden and its children are not visited; a bound
                // control stays visible, and every other control is searched further down.
                if (la != null && la.Cell == null)
                {
                    c.Visible = false;
                    continue;
                }
                this.HideEditors(c.Controls);
            }
        }

        #endregion

        #region 画面が上書きするもの

        /// <summary>値を書き込む前。e.Handled = true で書き込まない。</summary>
        public virtual void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
        }

        /// <summary>値を書き込み、計算した後</summary>
        public virtual void FormMDIBase_CalculatedCell(string fno_)
        {
        }

        /// <summary>移動キーが押された。e.Handled = true で既定の移動をしない。</summary>
        public virtual void FormMDIBase_MovingCell(MoveEventArgs e_)
        {
        }

        /// <summary>セルに入る時の入力コントロールの幅</summary>
        public virtual void FormMDIBase_InputAreaSizeChange(SizeChangeEventArgs e)
        {
        }

        /// <summary>セルに入った</summary>
        public virtual void FormMDIBase_EnterCell(object sender)
        {
        }

        /// <summary>固定セルを描く前（色を変えられる）</summary>
        protected virtual void FormMDIBase_ChangeFixedCell(Rows row_, FixedCell fixedCell_, int rowNum_)
        {
        }

        /// <summary>データを読み直す（区画の DataRows を設定し直す）。ReDraw から呼ばれる。</summary>
        public virtual void DBReDraw()
        {
            // The default only invalidates the rows. Screens override this to reset DataRows, and
            // ReDraw then resizes and redraws each row after it.
            foreach (Row r in this.rowList)
            {
                r.Invalidate();
            }
        }

        /// <summary>DPI に合わせて配置を直す</summary>
        public virtual void DPISizeChange()
        {
        }

        /// <summary>明細の行を追加する</summary>
        public virtual void RowAdd(int index_, string tableId_, string fieldNo_)
        {
        }

        /// <summary>行の削除：レコードの中の行（RowEditState.IsLength）を消したら true（製品が上書きする）</summary>
        public virtual bool RowDelete()
        {
            // The default false means no line was removed.
            return false;
        }

        /// <summary>行 row_ のレコードを表示する（一覧のある画面がその選択を移す）。帳票チェックのエラーへ移る時に呼ばれる。</summary>
        public virtual void SelectRecord(DataRow row_)
        {
        }

        /// <summary>入力中の行の編集状態</summary>
        protected virtual RowEditState ChangeRowEditStateEx()
        {
            return new RowEditState();
        }

        /// <summary>コンボボックスに項目を読み込んだ後</summary>
        public virtual void AfterComboBoxLoadCell()
        {
        }

        /// <summary>計算セルの色が変わった</summary>
        protected virtual void ColorChange(Color color_)
        {
            foreach (Row r in this.rowList)
            {
                r.Invalidate();
            }
        }

        /// <summary>画面が有効になった時、前に入っていたセルへ戻る</summary>
        protected virtual void AfterEnterCell(string fieldNo_, int rowNum_)
        {
            // An empty field number means there is no cell to go back to, so nothing moves.
            if (fieldNo_ != "")
            {
                this.MoveFieldNo(fieldNo_, rowNum_);
            }
        }

        /// <summary>保存の前などに親から呼ばれる検査。false で取りやめ。</summary>
        public virtual bool FormValidating()
        {
            return true;
        }

        /// <summary>スクロール範囲の調整（DummyScrollControl を内容の右下に置く）</summary>
        protected virtual void MDIScrollControl()
        {
            // Only visible, undocked controls count. Example: if the lowest right edges are Right
            // 500 and Bottom 300, the dummy moves to (500,300) and the scroll range reaches that
            // corner.
            int right = 0, bottom = 0;
            foreach (Control c in this.Controls)
            {
                if (c == this.DummyScrollControl || !c.Visible || c.Dock != DockStyle.None)
                {
                    continue;
                }
                right = Math.Max(right, c.Right);
                bottom = Math.Max(bottom, c.Bottom);
            }
            this.DummyScrollControl.Location = new Point(right, bottom);
        }

        /// <summary>F8（Shift+F8）キー</summary>
        protected virtual void F8KeyDown(bool isShift_)
        {
        }

        /// <summary>マイナンバーの ID（項目の列の値）</summary>
        protected virtual string GetMynumberID(DataRow row_, string mynumberIDFNo_)
        {
            // Returns "" when there is no row or when the field is not a detail key; otherwise it
            // reads that field's column in row_.
            if (row_ == null || !Rows.IsDetailKey(mynumberIDFNo_))
            {
                return "";
            }
            return row_[Rows.GetColumnName(mynumberIDFNo_)].ToString();
        }

        #endregion

        #region フォームのイベント

        protected override void OnLoad(EventArgs e)
        {
            // Rows are gathered and unbound editors hidden before base.OnLoad raises Load, and the
            // redraw comes after the Load handlers have run.
            this.EnsureRowSetting();
            // 入力コントロールはセルに入った時だけ見せる
            this.HideEditors(this.Controls);
            foreach (Row r in this.rowList)
            {
                r.CalcColor = this.calcColor;
            }
            base.OnLoad(e);
            this.ReDraw();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The default cell is entered only if no row has become active yet, so a cell entered
            // during loading is not overridden.
            if (this.activeRow == null && !string.IsNullOrEmpty(this.DefaultFieldNo))
            {
                this.MoveFieldNo(this.DefaultFieldNo);
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // On reactivation the form returns to the last field and record, then reports its
            // state again.
            if (this.activeRow != null)
            {
                this.AfterEnterCell(this.GetActiveFldNo(), this.GetActiveRowIndex());
            }
            this.RaiseStateEvents();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                this.F8KeyDown(e.Shift);
            }
            else if (e.KeyCode == Keys.Insert && e.Modifiers == Keys.None)
            {
                // Only a plain Insert toggles the mode; Shift+Insert and other combinations pass
                // through unchanged.
                this.isOverWrite = !this.isOverWrite;
                if (this.ChangeOverWriteState != null)
                {
                    this.ChangeOverWriteState(this.isOverWrite);
                }
            }
            // The base call runs for every key, so Form.KeyDown handlers still see F8 and Insert.
            base.OnKeyDown(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Pending input in the active cell is written before closing, unless the close has
            // already been cancelled.
            if (!e.Cancel && this.activeRow != null)
            {
                this.activeRow.ExecuteLeaveCellEx();
            }
            base.OnFormClosing(e);
        }

        #endregion
    }

    /// <summary>
    /// 明細のページの状態（1 ページ MaxMeisaiCount 件）。
    /// </summary>
    public class PageState
    {
        /// <summary>
        /// Plain values sent to the parent through RaisePageState.
        /// </summary>
        public int CurrentPage { get; set; }
        public int MaxPage { get; set; }
        public int MaxMeisaiCount { get; set; }
        public bool IsPageChange { get; set; }
    }
}
