/*
 * Extends the blank-form print dialog with a withholding-slip tab and an optional filter checkbox,
 * and changes how range selection works for correction forms. The constructor adds its controls
 * into tabPrintList and panel3, which belong to the base class, so it suspends and resumes their
 * layout around the additions. Subclasses drive the checkbox through the protected helpers and
 * override onCheck to react to changes. The SetSelectedItems and IsPrintHantei overrides take each
 * form's entry from RangeItems. A RangeData entry takes the correction path; any other entry is
 * handled by the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 法定調書の白紙印刷ダイアログの基本クラス。
    /// 帳票一覧に源泉徴収票のタブ（tabPageGENHYO：カラー・白黒の指定と帳票の一覧）を足し、
    /// 帳票一覧の下に絞り込みのチェックボックス（checkBoxExceptColor：CheckBoxText/CheckBoxVisible/IsCheck、変更で onCheck）を置く。
    /// 訂正分の帳票は範囲指定の選択を RangeData（1件が2枚になることがあるため、選択・VIEWIDX・印刷する値の並び）で持つ。
    /// </summary>
    public class HoteiPrintHakushiDialog : HandPrintHakushiDialog
    {
        /// <summary>
        /// 範囲指定の選択（訂正分）。IsSelect・ViewIDX・TargetTeisei の n 番目が出力1枚分。
        /// </summary>
        public class RangeData
        {
            /// <summary>印刷するか</summary>
            public List<bool> IsSelect = new List<bool>();
            /// <summary>対象の VIEWIDX</summary>
            public List<int> ViewIDX = new List<int>();
            /// <summary>印刷する値（訂正・追加などの区分）</summary>
            public List<string> TargetTeisei = new List<string>();
        }

        /// <summary>
        /// These controls are protected so subclasses can fill the grid, read the color radio
        /// buttons and set the current-setting label.
        /// </summary>
        protected UltraTabPageControl tabPageGENHYO;
        protected HandDataGridView handDataGridViewGENHYO;
        protected UltraGroupBox ultraGroupBox1;
        protected UltraLabel ultraLabel1;
        /// <summary>
        /// ultraLabelColor starts empty and sits at the end of the second line of ultraLabel1, the
        /// one that ends in 現在の設定：.
        /// </summary>
        protected UltraLabel ultraLabelColor;
        protected RadioButton radioButtonGenhyoColor1;
        protected RadioButton radioButtonGenhyoColor2;
        protected UltraCheckEditor checkBoxExceptColor;

        public HoteiPrintHakushiDialog()
        {
            this.tabPageGENHYO = new UltraTabPageControl();
            this.handDataGridViewGENHYO = new HandDataGridView();
            this.ultraGroupBox1 = new UltraGroupBox();
            this.ultraLabel1 = new UltraLabel();
            this.ultraLabelColor = new UltraLabel();
            this.radioButtonGenhyoColor1 = new RadioButton();
            this.radioButtonGenhyoColor2 = new RadioButton();
            this.checkBoxExceptColor = new UltraCheckEditor();
            ((ISupportInitialize)this.tabPrintList).BeginInit();
            // The base controls enter initialization and layout suspension before anything is
            // added, and are resumed in reverse order at the end.
            this.tabPrintList.SuspendLayout();
            ((ISupportInitialize)this.ultraGroupBox1).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.tabPageGENHYO.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();

            // 源泉徴収票の帳票一覧
            InitGrid(this.handDataGridViewGENHYO, "handDataGridViewGENHYO");
            this.handDataGridViewGENHYO.isHotei = false;
            // カラー・白黒の指定
            this.radioButtonGenhyoColor1.AutoSize = true;
            // Color printing is the default choice. The two buttons share ultraGroupBox1, so only
            // one of them can be checked at a time.
            this.radioButtonGenhyoColor1.Checked = true;
            this.radioButtonGenhyoColor1.Location = new Point(15, 21);
            this.radioButtonGenhyoColor1.Name = "radioButtonGenhyoColor1";
            this.radioButtonGenhyoColor1.TabStop = true;
            this.radioButtonGenhyoColor1.Text = "カラー印刷";
            this.radioButtonGenhyoColor2.AutoSize = true;
            this.radioButtonGenhyoColor2.Location = new Point(129, 21);
            this.radioButtonGenhyoColor2.Name = "radioButtonGenhyoColor2";
            this.radioButtonGenhyoColor2.TabIndex = 1;
            this.radioButtonGenhyoColor2.Text = "白黒印刷";
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new Point(251, 23);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Text = "個人別明細書の印刷カラーは印字設定より変更可能です\r\n　⇒現在の設定：";
            this.ultraLabelColor.AutoSize = true;
            this.ultraLabelColor.Location = new Point(360, 43);
            this.ultraLabelColor.Name = "ultraLabelColor";
            this.ultraGroupBox1.Controls.Add(this.ultraLabelColor);
            this.ultraGroupBox1.Controls.Add(this.radioButtonGenhyoColor2);
            this.ultraGroupBox1.Controls.Add(this.radioButtonGenhyoColor1);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox1.Dock = DockStyle.Top;
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new Size(616, 70);
            this.ultraGroupBox1.Text = "給与支払報告書の印刷（対象…個人別明細書、総括表）";
            this.tabPageGENHYO.Controls.Add(this.handDataGridViewGENHYO);
            this.tabPageGENHYO.Controls.Add(this.ultraGroupBox1);
            this.tabPageGENHYO.Name = "tabPageGENHYO";
            this.tabPageGENHYO.Size = new Size(616, 333);
            this.tabPrintList.Controls.Add(this.tabPageGENHYO);
            // Tabs.Add appends, so the withholding-slip tab comes after the base class's tabs.
            this.tabPrintList.Tabs.Add(new UltraTab { TabPage = this.tabPageGENHYO, Text = "源泉徴収票" });

            // 絞り込みのチェックボックス
            this.checkBoxExceptColor.Dock = DockStyle.Bottom;
            this.checkBoxExceptColor.Name = "checkBoxExceptColor";
            this.checkBoxExceptColor.Size = new Size(618, 26);
            // Stays hidden until a subclass calls CheckBoxVisible(true).
            this.checkBoxExceptColor.Visible = false;
            // Every change of Checked, whether from the user or from IsCheck, calls onCheck with
            // the new state.
            this.checkBoxExceptColor.CheckedChanged += (s, e) => onCheck(this.checkBoxExceptColor.Checked);
            // Docked to the bottom of panel3.
            this.panel3.Controls.Add(this.checkBoxExceptColor);

            this.tabPageGENHYO.ResumeLayout(false);
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((ISupportInitialize)this.ultraGroupBox1).EndInit();
            this.tabPrintList.ResumeLayout(false);
            ((ISupportInitialize)this.tabPrintList).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region 絞り込みのチェックボックス

        /// <summary>絞り込みのチェックボックスを表示するか</summary>
        protected void CheckBoxVisible(bool visible_)
        {
            this.checkBoxExceptColor.Visible = visible_;
        }

        /// <summary>絞り込みのチェックボックスの文字</summary>
        protected void CheckBoxText(string text_)
        {
            this.checkBoxExceptColor.Text = text_;
        }

        /// <summary>絞り込みのチェックボックスをチェックする（変わったときは onCheck が呼ばれる）</summary>
        protected void IsCheck(bool check_)
        {
            this.checkBoxExceptColor.Checked = check_;
        }

        /// <summary>絞り込みのチェックボックスがチェックされているか</summary>
        protected bool IsChecked()
        {
            return this.checkBoxExceptColor.Checked;
        }

        /// <summary>絞り込みのチェックボックスが変わったとき</summary>
        public virtual void onCheck(bool Check_)
        {
        }

        #endregion

        #region 範囲指定

        /// <summary>範囲指定の選択を印刷クラスに渡す（RangeData は訂正分の3つの並びで渡す）</summary>
        protected override void SetSelectedItems(PrintClass Pc_, string ID_)
        {
            // The as cast gives null for any entry that is not RangeData, and that sends the form
            // to the base implementation.
            RangeData range = this.RangeItems[ID_] as RangeData;
            if (range != null)
            {
                // The three lists are passed as they are. Their n-th entries describe one output
                // sheet, so they must be the same length. For example, with IsSelect {true,false}
                // and ViewIDX {5,5}, only the first of the two sheets for VIEWIDX 5 is selected.
                Pc_.SetSelectedItems(range.IsSelect, range.ViewIDX, range.TargetTeisei);
                // Returning here keeps the base selection from being applied as well.
                return;
            }
            base.SetSelectedItems(Pc_, ID_);
        }

        /// <summary>印刷するものがあるか（範囲指定が空、またはひとつでも選ばれている）</summary>
        protected override bool IsPrintHantei(string ID_)
        {
            RangeData range = this.RangeItems[ID_] as RangeData;
            if (range != null)
            {
                // An empty IsSelect counts as printable; otherwise at least one true is needed.
                // For example, {false,true} gives true and {false,false} gives false.
                return range.IsSelect.Count == 0 || range.IsSelect.Contains(true);
            }
            return base.IsPrintHantei(ID_);
        }

        #endregion
    }
}
