/*
 * Shows a checklist with a title, a description line and a button that checks or clears every
 * item, and returns which items are checked. The caller can set StringItems and RangeItems in
 * either order, since each setter reapplies the flags to the list; OnLoad applies them once more.
 * OK copies the checks into a new array that is read back through RangeItems, while Cancel leaves
 * the stored array as it was.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Appearance = Infragistics.Win.Appearance;
using GradientStyle = Infragistics.Win.GradientStyle;
using Infragistics.Win.Misc;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// 印刷範囲の指定ダイアログの基本クラス。
  /// 上から labelTitle（見出し）、panel2（説明文 labelLetter と全選択ボタン buttonChecked）、listBoxNames（対象の一覧）、
  /// ultraGroupBox7（OK・キャンセル）。一覧の i 番目のチェックが RangeItems[i] に対応し、OK で書き戻す。
  /// </summary>
  public class HandPrintRangeDialog : FormDialogBase
  {
    protected UltraLabel labelTitle;
    protected Panel panel2;
    protected UltraLabel labelLetter;
    protected UltraButton buttonChecked;
    public CheckedListBox listBoxNames;
    protected UltraGroupBox ultraGroupBox7;
    protected UltraButton buttonOK;
    protected UltraButton buttonCancel;

    /// <summary>
    /// The field is never null: it starts empty and the setter replaces null with an empty array,
    /// so ApplyChecks and buttonOK_Click can read Length directly.
    /// </summary>
    private bool[] rangeItems = new bool[0];

    public HandPrintRangeDialog()
    {
      Appearance appearanceLetter = new Appearance();
      Appearance appearanceTitle = new Appearance();
      this.labelTitle = new UltraLabel();
      this.panel2 = new Panel();
      this.labelLetter = new UltraLabel();
      this.buttonChecked = new UltraButton();
      this.listBoxNames = new CheckedListBox();
      this.ultraGroupBox7 = new UltraGroupBox();
      this.buttonOK = new UltraButton();
      this.buttonCancel = new UltraButton();
      this.panel2.SuspendLayout();
      ((ISupportInitialize)this.ultraGroupBox7).BeginInit();
      this.ultraGroupBox7.SuspendLayout();
      this.SuspendLayout();

      // buttonOK
      this.buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      // Because the button carries DialogResult, a modal dialog closes after buttonOK_Click has
      // stored the checks.
      this.buttonOK.DialogResult = DialogResult.OK;
      this.buttonOK.Location = new Point(398, 10);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new Size(105, 30);
      this.buttonOK.TabIndex = 0;
      this.buttonOK.Text = "&OK";
      this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
      // buttonCancel
      this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.Location = new Point(513, 10);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new Size(105, 30);
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "キャンセル";
      // listBoxNames
      this.listBoxNames.CheckOnClick = true;
      this.listBoxNames.Dock = DockStyle.Fill;
      this.listBoxNames.Font = new Font("ＭＳ ゴシック", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
      this.listBoxNames.FormattingEnabled = true;
      this.listBoxNames.Location = new Point(0, 78);
      this.listBoxNames.Name = "listBoxNames";
      this.listBoxNames.Size = new Size(622, 293);
      this.listBoxNames.TabIndex = 3;
      // panel2
      this.panel2.BackColor = Color.FromArgb(189, 219, 255);
      this.panel2.Controls.Add(this.labelLetter);
      this.panel2.Controls.Add(this.buttonChecked);
      this.panel2.Dock = DockStyle.Top;
      this.panel2.Location = new Point(0, 38);
      this.panel2.Name = "panel2";
      this.panel2.Padding = new Padding(4, 5, 4, 5);
      this.panel2.Size = new Size(622, 40);
      this.panel2.TabIndex = 2;
      // labelLetter
      appearanceLetter.BackColor = Color.FromArgb(189, 219, 255);
      appearanceLetter.TextVAlignAsString = "Bottom";
      this.labelLetter.Appearance = appearanceLetter;
      this.labelLetter.Dock = DockStyle.Fill;
      this.labelLetter.Location = new Point(4, 5);
      this.labelLetter.Name = "labelLetter";
      this.labelLetter.Size = new Size(509, 30);
      this.labelLetter.TabIndex = 0;
      this.labelLetter.UseAppStyling = false;
      // buttonChecked
      this.buttonChecked.Dock = DockStyle.Right;
      this.buttonChecked.Location = new Point(513, 5);
      this.buttonChecked.Name = "buttonChecked";
      this.buttonChecked.Size = new Size(105, 30);
      this.buttonChecked.TabIndex = 1;
      this.buttonChecked.Text = "全選択";
      this.buttonChecked.Click += new EventHandler(this.buttonChecked_Click);
      // labelTitle
      appearanceTitle.BackColor = Color.Navy;
      appearanceTitle.BackColor2 = Color.White;
      appearanceTitle.BackGradientStyle = GradientStyle.Horizontal;
      appearanceTitle.FontData.BoldAsString = "True";
      appearanceTitle.ForeColor = Color.White;
      appearanceTitle.TextVAlignAsString = "Middle";
      this.labelTitle.Appearance = appearanceTitle;
      this.labelTitle.Dock = DockStyle.Top;
      this.labelTitle.Location = new Point(0, 0);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new Size(622, 38);
      this.labelTitle.TabIndex = 1;
      this.labelTitle.UseAppStyling = false;
      // ultraGroupBox7
      this.ultraGroupBox7.Controls.Add(this.buttonOK);
      this.ultraGroupBox7.Controls.Add(this.buttonCancel);
      this.ultraGroupBox7.Dock = DockStyle.Bottom;
      this.ultraGroupBox7.Location = new Point(0, 386);
      this.ultraGroupBox7.Name = "ultraGroupBox7";
      this.ultraGroupBox7.Size = new Size(622, 50);
      this.ultraGroupBox7.TabIndex = 0;
      this.ultraGroupBox7.UseAppStyling = false;
      // HandPrintRangeDialog
      this.AcceptButton = this.buttonOK;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new Size(622, 436);
      // Docking runs from the last added control: labelTitle docks at the very top, ultraGroupBox7
      // at the bottom, panel2 below the title, and listBoxNames, added first, fills the rest.
      this.Controls.Add(this.listBoxNames);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.ultraGroupBox7);
      this.Controls.Add(this.labelTitle);
      this.FormBorderStyle = FormBorderStyle.Sizable;
      this.MinimumSize = new Size(400, 470);
      this.Name = "HandPrintRangeDialog";
      this.Text = "印刷範囲の指定";
      this.panel2.ResumeLayout(false);
      ((ISupportInitialize)this.ultraGroupBox7).EndInit();
      this.ultraGroupBox7.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #region プロパティ

    /// <summary>帳票ID</summary>
    public string ID { get; set; }

    /// <summary>見出し</summary>
    public string Title
    {
      get { return this.labelTitle.Text; }
      set { this.labelTitle.Text = value; }
    }

    /// <summary>説明文</summary>
    public string Letter
    {
      get { return this.labelLetter.Text; }
      set { this.labelLetter.Text = value; }
    }

    /// <summary>一覧の各項目を印刷するか（一覧の並びと同じ順）。OK で一覧のチェックが書き戻される。</summary>
    public bool[] RangeItems
    {
      get { return this.rangeItems; }
      set
      {
        this.rangeItems = value ?? new bool[0];
        ApplyChecks();
      }
    }

    /// <summary>一覧に並べる項目。渡された時点の内容を一覧に写す。</summary>
    public ArrayList StringItems
    {
      // Returns a new ArrayList each time, so changing the returned list does not change the
      // dialog.
      get { return new ArrayList(this.listBoxNames.Items); }
      set
      {
        // Replacing the items drops every check. ApplyChecks then restores them from the stored
        // flags.
        this.listBoxNames.Items.Clear();
        if (value != null)
        {
          foreach (object item in value)
          {
            this.listBoxNames.Items.Add(item);
          }
        }
        ApplyChecks();
      }
    }

    /// <summary>最小サイズを CustomMinimumSize に変えるか</summary>
    public bool IsMinimumSizeChange { get; set; }

    /// <summary>IsMinimumSizeChange のときの最小サイズ</summary>
    public Size CustomMinimumSize { get; set; }

    #endregion

    protected override void BeforeLoadFormSetting()
    {
      base.BeforeLoadFormSetting();
      // Without the flag, the 400×470 minimum set in the constructor stays.
      if (IsMinimumSizeChange)
      {
        this.MinimumSize = CustomMinimumSize;
        Utility.FormMinimumSizeChange(this, CustomMinimumSize);
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      // 派生クラスの Load（ボタンの文字にアクセスキーを足す）より先に写す
      ApplyChecks();
      base.OnLoad(e);
    }

    /// <summary>RangeItems を一覧のチェックに写し、全選択ボタンの表示を合わせる</summary>
    private void ApplyChecks()
    {
      bool isChecked = false;
      // Only the first min(items, flags) positions are touched. With five items and three flags,
      // items 3 and 4 keep their current state.
      for (int i = 0; i < this.listBoxNames.Items.Count && i < this.rangeItems.Length; i++)
      {
        this.listBoxNames.SetItemChecked(i, this.rangeItems[i]);
        isChecked |= this.rangeItems[i];
      }
      // The caption follows the applied flags only: any true flag shows the clear caption.
      this.buttonChecked.Text = isChecked ? "選択解除" : "全選択";
    }

    /// <summary>全選択・選択解除</summary>
    protected virtual void buttonChecked_Click(object sender, EventArgs e)
    {
      // The action is read from the caption. StartsWith is used so a suffix added to the text,
      // such as an access key, still matches.
      bool check = this.buttonChecked.Text.StartsWith("全選択", StringComparison.Ordinal);
      for (int i = 0; i < this.listBoxNames.Items.Count; i++)
      {
        this.listBoxNames.SetItemChecked(i, check);
      }
      this.buttonChecked.Text = check ? "選択解除" : "全選択";
    }

    /// <summary>OK：一覧のチェックを RangeItems に書き戻す</summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
      // Works on a clone so an array the caller passed in or read earlier is not modified. Callers
      // must read RangeItems again after OK.
      bool[] items = (bool[])this.rangeItems.Clone();
      // The array keeps its original length. Checks on items beyond it are dropped, and flags
      // beyond the item count keep their old values.
      for (int i = 0; i < this.listBoxNames.Items.Count && i < items.Length; i++)
      {
        items[i] = this.listBoxNames.GetItemChecked(i);
      }
      this.rangeItems = items;
    }
  }
}
