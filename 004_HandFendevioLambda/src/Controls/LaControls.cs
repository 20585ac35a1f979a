/*
 * la* controls are editors bound to a Cell. They read and show that cell's value from the Rows
 * they sit in, and they write input back when the user leaves. LaControlHelper holds the shared
 * steps. Refresh shows data with IsInput false, so change events caused by the display do not
 * write back. Write converts and stores the value, then shows it again and invalidates the Rows.
 * Move keys (Enter, Tab, and for some controls Up/Down) go to Rows.ProcessMoveKey only while the
 * control has a Cell and sits directly in a Rows. Each control stores a different form of value:
 * text, list code or text, "1"/"0", or a button number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// la* コントロールの共通処理。
    /// </summary>
    internal static class LaControlHelper
    {
        /// <summary>コントロールが入っている区画（入力中でなければ null）</summary>
        public static Rows GetRows(Control c_)
        {
            // Only the direct parent counts, so a control nested inside another container counts
            // as outside any section.
            return c_.Parent as Rows;
        }

        /// <summary>区画の画面の D</summary>
        public static DataManager GetD(Control c_)
        {
            Rows rows = GetRows(c_);
            return rows == null ? null : rows.D;
        }

        /// <summary>移動キーを区画へ渡す。処理したら true。</summary>
        public static bool ProcessMoveKey(Control c_, Keys keyData_)
        {
            Rows rows = GetRows(c_);
            // An unbound control, or one outside a Rows, returns false so the key gets normal
            // handling.
            if (rows == null || ((ILaControl)c_).Cell == null)
            {
                return false;
            }
            return rows.ProcessMoveKey(new KeyEventArgs(keyData_));
        }

        /// <summary>
        /// データの値を表示し直す共通部分。入っている区画とセルがあれば、利用者の入力でない印（IsInput = false）の間に
        /// show_(区画, データの値) を呼ぶ。
        /// </summary>
        public static void Refresh(Control c_, Action<Rows, string> show_)
        {
            ILaControl la = (ILaControl)c_;
            Rows rows = GetRows(c_);
            if (rows == null || la.Cell == null)
            {
                return;
            }
            // The earlier IsInput value is restored in finally, even if show_ throws.
            bool input = la.IsInput;
            la.IsInput = false;
            try
            {
                show_(rows, rows.GetData(la.Cell.FieldName, la.CurrentRecordNum));
            }
            finally
            {
                la.IsInput = input;
            }
        }

        /// <summary>
        /// 入力をデータへ書き戻す共通部分。value_ は区画を受けて書く値を返す（null なら書かずに元の値を表示し直す）。
        /// 見えていないコントロールは書かない。書いた後は表示し直す。
        /// </summary>
        public static void Write(Control c_, Func<Rows, string> value_)
        {
            ILaControl la = (ILaControl)c_;
            Rows rows = GetRows(c_);
            // A hidden control writes nothing and is not refreshed.
            if (rows == null || la.Cell == null || !c_.Visible)
            {
                return;
            }
            string v = value_(rows);
            if (v != null)
            {
                // When value_ returns null, nothing is stored, but the refresh below still shows
                // the stored value again.
                rows.SetData(la.Cell, la.CurrentRecordNum, v);
            }
            ((IInputCompo)c_).RefreshCell();
            rows.Invalidate();
        }

        public static bool IsMoveKey(Keys keyData_, bool withUpDown_)
        {
            // Only Ctrl and Alt disqualify a key; Shift is allowed. So Shift+Tab returns true,
            // Ctrl+Enter returns false, and Up or Down count only when withUpDown_ is true.
            Keys k = keyData_ & Keys.KeyCode;
            if ((keyData_ & (Keys.Control | Keys.Alt)) != 0)
            {
                return false;
            }
            return k == Keys.Enter || k == Keys.Tab || (withUpDown_ && (k == Keys.Up || k == Keys.Down));
        }
    }

    /// <summary>
    /// 入力セル用テキストボックス。数値セルでは数字・符号・小数点・桁区切りしか打てない。
    /// </summary>
    public class laTextBox : TextBox, ILaControl, IInputCompo
    {
        /// <summary>
        /// Set while LeaveCell runs, so a nested call to LeaveCell returns at once.
        /// </summary>
        private bool leaving;
        /// <summary>データから表示した文字（これと同じなら利用者は打っていない）</summary>
        private string shownText;

        public laTextBox()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
        }

        [DefaultValue(null)]
        public Cell Cell { get; set; }
        [DefaultValue(0)]
        public int CurrentRecordNum { get; set; }
        /// <summary>入力中のレコード（明細キーの DataRow、単一キーなら null）</summary>
        [DefaultValue(null)]
        public object DataItem { get; set; }
        /// <summary>利用者の入力中か（再描画などプログラムからの変更中は false）</summary>
        [DefaultValue(false)]
        public bool IsInput { get; set; }

        public string GetFldNo()
        {
            return this.Cell == null ? "" : this.Cell.FieldName;
        }

        public virtual void RefreshCell()
        {
            LaControlHelper.Refresh(this, (rows, v) =>
            {
                // Numeric cells are edited without thousands separators; for example, a display
                // value of "1,234" becomes "1234" in the box.
                this.Text = this.Cell.IsNumeric ? Rows.GetDisplayValue(this.Cell, v).Replace(",", "") : v;
                this.TextAlign = this.Cell.IsNumeric ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                // Numeric cells, and cells with MaxInt of 0 or less, get 32767, the largest length
                // allowed here; other cells use MaxInt as the limit.
                this.MaxLength = this.Cell.IsNumeric || this.Cell.MaxInt <= 0 ? 32767 : this.Cell.MaxInt;
                this.ReadOnly = rows.D != null && rows.D.IsReadOnly;
                this.SelectAll();
                // Recorded after SelectAll, so it is exactly what the box showed; LeaveCell
                // compares against it.
                this.shownText = this.Text;
            });
        }

        public virtual void LeaveCell()
        {
            if (this.leaving)
            {
                return;
            }
            this.leaving = true;
            try
            {
                LaControlHelper.Write(this, rows =>
                {
                    // 打っていなければ書かずにデータの値を表示し直す（表示した後に計算が変えた値を古い表示で上書きしない）
                    if (this.Text == this.shownText)
                    {
                        return null;
                    }
                    // A null result from ToDataValue means the value was refused; Write then skips
                    // the store and shows the stored value again.
                    string v = rows.ToDataValue(this.Cell, this.Text);
                    if (v == null)
                    {
                        // 受け付けない値は元に戻す
                        System.Media.SystemSounds.Beep.Play();
                    }
                    return v;
                });
            }
            finally
            {
                this.leaving = false;
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // When the control is bound, Enter and Tab (and Up/Down on a single-line box) reach
            // OnKeyDown instead of being used for form navigation.
            if (this.Cell != null && LaControlHelper.IsMoveKey(keyData, !this.Multiline))
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // 複数行では Shift+Enter は改行
            if (LaControlHelper.IsMoveKey(e.KeyData, !this.Multiline) && !(this.Multiline && e.KeyCode == Keys.Enter && e.Shift)
                && LaControlHelper.ProcessMoveKey(this, e.KeyData))
            {
                // SuppressKeyPress keeps the key from also reaching OnKeyPress and the text.
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.Cell != null && this.Cell.IsNumeric && !char.IsControl(e.KeyChar))
            {
                // The typed character goes through Rows.ToHalfWidthNumber before the check.
                char c = Rows.ToHalfWidthNumber(e.KeyChar.ToString())[0];
                // Digits and commas are allowed anywhere, a sign only at the start, and '.' only
                // in non-Integer cells with MaxDec above 0. Control characters such as Backspace
                // skip this check.
                bool ok = char.IsDigit(c) || c == ',' || ((c == '-' || c == '+') && this.SelectionStart == 0)
                    || (c == '.' && this.Cell.ValueType != ValueType.Integer && this.Cell.MaxDec > 0);
                if (!ok)
                {
                    // 数値セルには数字以外を入れない
                    e.Handled = true;
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.LeaveCell();
            base.OnLeave(e);
        }
    }

    /// <summary>
    /// 複数行の入力セル用テキストボックス（Shift+Enter で改行）。
    /// </summary>
    public class laMultilineTextBox : laTextBox
    {
        public laMultilineTextBox()
        {
            // Setting Multiline turns off Up/Down moves in laTextBox and lets Shift+Enter insert a
            // new line.
            this.Multiline = true;
        }
    }

    /// <summary>
    /// 選択セル用コンボボックス。項目は DataManager のリスト（L の 0 列目）、保存する値は表示文字列。
    /// プログラムが行から作るコード付きのリスト（L.Codes）の項目では、名称を表示して選ばせるだけ（打てない）で、
    /// 保存する値は選んだ項目のコード。
    /// </summary>
    public class laComboBox : ComboBox, ILaControl, IInputCompo
    {
        private bool leaving;
        /// <summary>リストで置き換える前の、デザイナ・画面で設定した項目</summary>
        private object[] ownItems;
        /// <summary>コード付きのリストの時、項目（Items）と同じ順のコード。そうでなければ null</summary>
        private ArrayList itemCodeList;
        /// <summary>コード付きのリストにする前の DropDownStyle</summary>
        private ComboBoxStyle ownStyle;

        [DefaultValue(null)]
        public Cell Cell { get; set; }
        [DefaultValue(0)]
        public int CurrentRecordNum { get; set; }
        [DefaultValue(null)]
        public object DataItem { get; set; }
        [DefaultValue(false)]
        public bool IsInput { get; set; }
        /// <summary>true なら選択を変えても離れるまで書き込まない（計算しない）</summary>
        [DefaultValue(false)]
        public bool IsNoChangeBeforeCalc { get; set; }

        public string GetFldNo()
        {
            return this.Cell == null ? "" : this.Cell.FieldName;
        }

        public void RefreshCell()
        {
            LaControlHelper.Refresh(this, (rows, v) =>
            {
                string[,] list = null;
                string[,] codes = null;
                DataManager d = rows.D;
                if (d != null)
                {
                    try
                    {
                        // Any exception while reading the list leaves list null, which keeps the
                        // current items unchanged.
                        DataRow row = rows.GetDataRow(this.Cell.FieldName, this.CurrentRecordNum);
                        codes = d[(object)this.Cell.FieldName].L.Codes(row);
                        // A code list is preferred; the plain list L[row] is used only when Codes
                        // gives null.
                        list = codes ?? d[(object)this.Cell.FieldName].L[row];
                    }
                    catch (Exception)
                    {
                        list = null;
                    }
                }
                // When the current cell has no code list, the style saved on entering code mode is
                // restored.
                if (this.itemCodeList != null && (codes == null || codes.GetLength(0) == 0))
                {
                    this.itemCodeList = null;
                    this.DropDownStyle = this.ownStyle;
                }
                // リストが無ければデザイナ・画面で設定した項目（前のセルのリストは残さない）
                if (list != null && list.GetLength(0) == 0 && this.ownItems != null)
                {
                    this.Items.Clear();
                    this.Items.AddRange(this.ownItems);
                }
                else if (list != null && list.GetLength(0) > 0)
                {
                    // The designer items are saved once, before the first replacement, and never
                    // saved again.
                    if (this.ownItems == null)
                    {
                        this.ownItems = new object[this.Items.Count];
                        this.Items.CopyTo(this.ownItems, 0);
                    }
                    this.BeginUpdate();
                    this.Items.Clear();
                    // 先頭行はレイアウト用で表示しない（次の空行が「選択なし」）
                    for (int i = 1; i < list.GetLength(0); i++)
                    {
                        // A null name becomes "".
                        this.Items.Add(list[i, 0] ?? "");
                    }
                    if (codes != null)
                    {
                        if (this.itemCodeList == null)
                        {
                            // The style is saved only when code mode starts, so later refreshes do
                            // not save DropDownList as the original style.
                            this.ownStyle = this.DropDownStyle;
                        }
                        this.itemCodeList = new ArrayList();
                        for (int i = 1; i < codes.GetLength(0); i++)
                        {
                            // Items and codes both skip row 0, so each item index matches its code
                            // index. Example: code rows [layout], [A, 01], [B, 02] give the items
                            // A and B, with the codes 01 and 02.
                            this.itemCodeList.Add(codes[i, 1] ?? "");
                        }
                        this.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    this.EndUpdate();
                }
                // In code mode the stored value is a code and is looked up among the codes;
                // otherwise it is matched against the item text.
                int idx = this.itemCodeList != null ? this.itemCodeList.IndexOf(v) : this.Items.IndexOf(v);
                if (idx >= 0)
                {
                    this.SelectedIndex = idx;
                }
                else if (this.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    // A value not in the list is shown as raw text in an editable combo; in a
                    // DropDownList the selection is cleared instead.
                    this.Text = v;
                }
                else
                {
                    this.SelectedIndex = -1;
                }
                this.Enabled = d == null || !d.IsReadOnly;
                if (rows.MDI != null)
                {
                    // Runs after every refresh, so the screen can adjust the freshly loaded items.
                    rows.MDI.AfterComboBoxLoadCell();
                }
            });
        }

        /// <summary>コード付きのリストの項目なら、データの値（コード）の名称（リストに無いコードは空）。そうでなければ null</summary>
        internal static string GetCodeText(Rows rows_, Cell cell_, int recordNum_, string value_)
        {
            DataManager d = rows_.D;
            try
            {
                // Any exception, or a missing D, gives null, which callers treat as "no code
                // list".
                string[,] codes = d == null ? null : d[(object)cell_.FieldName].L.Codes(rows_.GetDataRow(cell_.FieldName, recordNum_));
                if (codes == null || codes.GetLength(0) == 0)
                {
                    return null;
                }
                // The scan includes row 0, unlike the item list.
                for (int i = 0; i < codes.GetLength(0); i++)
                {
                    if (codes[i, 1] == value_)
                    {
                        return codes[i, 0] ?? "";
                    }
                }
                // A code that is not in the list gives "", not null.
                return "";
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void LeaveCell()
        {
            if (this.leaving)
            {
                return;
            }
            this.leaving = true;
            try
            {
                // In code mode the selected code is written, or nothing when no item is selected;
                // otherwise the typed text goes through ToDataValue.
                LaControlHelper.Write(this, rows => this.itemCodeList == null ? rows.ToDataValue(this.Cell, this.Text)
                    : this.SelectedIndex >= 0 ? (string)this.itemCodeList[this.SelectedIndex] : null);
            }
            finally
            {
                this.leaving = false;
            }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            // A user's selection is written at once unless IsNoChangeBeforeCalc is set. Selections
            // made during Refresh have IsInput false, so they do not write.
            if (this.IsInput && !this.IsNoChangeBeforeCalc)
            {
                this.LeaveCell();
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            if (this.Cell != null && LaControlHelper.IsMoveKey(keyData, false))
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // While the list is dropped down, Enter and Tab stay with the ComboBox so it can close
            // the list.
            if (LaControlHelper.IsMoveKey(e.KeyData, false) && !this.DroppedDown && LaControlHelper.ProcessMoveKey(this, e.KeyData))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.LeaveCell();
            base.OnLeave(e);
        }
    }

    /// <summary>
    /// チェックセル。チェックで "1"、外すと "0"。
    /// </summary>
    public class laCheckBox : CheckBox, ILaControl, IInputCompo
    {
        [DefaultValue(null)]
        public Cell Cell { get; set; }
        [DefaultValue(0)]
        public int CurrentRecordNum { get; set; }
        [DefaultValue(null)]
        public object DataItem { get; set; }
        [DefaultValue(false)]
        public bool IsInput { get; set; }

        public string GetFldNo()
        {
            return this.Cell == null ? "" : this.Cell.FieldName;
        }

        public void RefreshCell()
        {
            LaControlHelper.Refresh(this, (rows, v) =>
            {
                // "", "0" and "False" give an unchecked box; any other value, such as "1" or
                // "True", gives a checked one.
                this.Checked = v != "" && v != "0" && v != "False";
                this.Enabled = rows.D == null || !rows.D.IsReadOnly;
            });
        }

        public void LeaveCell()
        {
            // No reentry guard is needed here, because the refresh inside Write sets Checked with
            // IsInput false, so OnCheckedChanged does not write again.
            LaControlHelper.Write(this, rows => this.Checked ? "1" : "0");
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (this.IsInput)
            {
                // Each user toggle is written immediately.
                this.LeaveCell();
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return (this.Cell != null && LaControlHelper.IsMoveKey(keyData, true)) || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (LaControlHelper.IsMoveKey(e.KeyData, true) && LaControlHelper.ProcessMoveKey(this, e.KeyData))
            {
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }

    /// <summary>
    /// ラジオボタン（laRadioGroup の中で使う）。
    /// </summary>
    public class laRadioButton : RadioButton
    {
        protected override bool IsInputKey(Keys keyData)
        {
            // Move keys are taken only inside a laRadioGroup, and they are processed for the
            // group, whose Cell is the bound one.
            return (this.Parent is laRadioGroup && LaControlHelper.IsMoveKey(keyData, false)) || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            laRadioGroup g = this.Parent as laRadioGroup;
            if (g != null && LaControlHelper.IsMoveKey(e.KeyData, false) && LaControlHelper.ProcessMoveKey(g, e.KeyData))
            {
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }

    /// <summary>
    /// ラジオボタンのグループ。保存する値はチェックされたボタンの番号（0 から）。
    /// </summary>
    public class laRadioGroup : Panel, ILaControl, IInputCompo
    {
        /// <summary>
        /// A button's index in this list is the stored value. Buttons added to Controls get the
        /// change handler, but only buttons in this list are counted.
        /// </summary>
        private readonly List<laRadioButton> radioButton = new List<laRadioButton>();

        [DefaultValue(null)]
        public Cell Cell { get; set; }
        [DefaultValue(0)]
        public int CurrentRecordNum { get; set; }
        [DefaultValue(null)]
        public object DataItem { get; set; }
        [DefaultValue(false)]
        public bool IsInput { get; set; }
        /// <summary>最初の表示でデータの値を選択状態にする</summary>
        [DefaultValue(false)]
        public bool IsDBFirstSetting { get; set; }

        /// <summary>グループのボタン（番号 = 保存する値）</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<laRadioButton> RadioButton
        {
            get { return this.radioButton; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            laRadioButton rb = e.Control as laRadioButton;
            if (rb != null)
            {
                rb.CheckedChanged += this.RadioButton_CheckedChanged;
            }
        }

        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only the button that became checked triggers a write, so one change writes once, not
            // twice.
            if (this.IsInput && ((RadioButton)sender).Checked)
            {
                this.LeaveCell();
            }
        }

        /// <summary>チェックされたボタンの番号（なければ -1）</summary>
        public int CheckedIndex
        {
            get
            {
                for (int i = 0; i < this.radioButton.Count; i++)
                {
                    if (this.radioButton[i].Checked)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public void RefreshCell()
        {
            LaControlHelper.Refresh(this, (rows, v) =>
            {
                int val;
                // A value that is not a number, or is out of range (for example ""), leaves the
                // current checked button unchanged.
                if (int.TryParse(v, out val) && val >= 0 && val < this.radioButton.Count)
                {
                    this.radioButton[val].Checked = true;
                }
                this.Enabled = rows.D == null || !rows.D.IsReadOnly;
            });
        }

        public void LeaveCell()
        {
            // どれもチェックされていなければ書かない
            if (this.CheckedIndex >= 0)
            {
                // The index is stored as decimal text, for example "2".
                LaControlHelper.Write(this, rows => this.CheckedIndex.ToString());
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Focus goes to the checked button, or to the first one when none is checked; with an
            // empty list no button gets focus.
            int idx = Math.Max(0, this.CheckedIndex);
            if (idx < this.radioButton.Count)
            {
                this.radioButton[idx].Focus();
            }
        }
    }

    /// <summary>
    /// 画面のボタン（la* の並びで使う普通のボタン）。
    /// </summary>
    public class laButton : Button
    {
    }
}
