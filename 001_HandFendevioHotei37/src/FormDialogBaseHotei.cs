/*
 * Builds the common dialog frame in code: a bold title label docked at the top, a content group
 * box (ultraGroupBox1) that fills the middle, and a bottom group box holding Help, OK and Cancel.
 * Derived dialogs add their own controls to these protected fields after this constructor has run.
 * OK and Cancel close the dialog through their DialogResult values, and Enter and Esc are routed
 * to them through AcceptButton and CancelButton. Help opens help for the page named by the form's
 * current Name, so a derived dialog that renames itself also changes which help page opens.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 法定調書のダイアログの基本クラス。
    /// 上から タイトル（titleLabel）・内容（ultraGroupBox1）・ボタン（ultraGroupBox7：ヘルプ・OK・キャンセル）
    /// を並べます。派生クラスのデザイナはこれらのコントロールに自分のコントロールを追加します。
    /// </summary>
    public class FormDialogBaseHotei : Hand.Fendevio.Lambda.FormDialogBase
    {
        /// <summary>内容を置く領域</summary>
        protected UltraGroupBox ultraGroupBox1;
        /// <summary>下部のボタンの領域</summary>
        protected UltraGroupBox ultraGroupBox7;
        /// <summary>OK ボタン</summary>
        protected UltraButton buttonOK;
        /// <summary>キャンセルボタン</summary>
        protected UltraButton buttonCancel;
        /// <summary>ヘルプボタン</summary>
        protected UltraButton buttonHelp;
        /// <summary>タイトル</summary>
        protected UltraLabel titleLabel;

        public FormDialogBaseHotei()
        {
            // All controls are created and wired here, so they already exist in every derived
            // class's constructor body, which runs after this one.
            InitializeComponentBase();
        }

        private void InitializeComponentBase()
        {
            this.ultraGroupBox1 = new UltraGroupBox();
            this.ultraGroupBox7 = new UltraGroupBox();
            this.buttonOK = new UltraButton();
            this.buttonCancel = new UltraButton();
            this.buttonHelp = new UltraButton();
            this.titleLabel = new UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            // Layout is suspended until every size, dock and child is set, so docking is worked
            // out once and not after each property change.
            this.ultraGroupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Location = new Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            // The horizontal padding keeps the title text 12 px away from the left edge.
            this.titleLabel.Padding = new Size(12, 0);
            this.titleLabel.Size = new Size(359, 38);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.titleLabel.Font = new Font("Meiryo UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Dock = DockStyle.Fill;
            // The 233 px design height is 321 client height minus the 38 px title and the 50 px
            // button bar; Dock Fill recomputes it at run time.
            this.ultraGroupBox1.Location = new Point(0, 38);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new Size(359, 233);
            this.ultraGroupBox1.TabIndex = 1;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // Help is anchored left and OK and Cancel are anchored right, so widening the bar
            // keeps Help at the left and moves the pair to the right edge.
            this.buttonHelp.Location = new Point(12, 12);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(105, 30);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "ヘルプ(&H)";
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // A modal dialog closes with DialogResult.OK when this button is pressed, with no
            // Click handler needed.
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(137, 12);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(105, 30);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            // At the design width of 359, Cancel ends at 248 + 105 = 353, leaving a 6 px right
            // margin that the right anchor keeps.
            this.buttonCancel.Location = new Point(248, 12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(105, 30);
            // Within the bar the tab order is OK (0), then Cancel (1), then Help (2).
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "キャンセル";
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Controls.Add(this.buttonHelp);
            this.ultraGroupBox7.Controls.Add(this.buttonCancel);
            this.ultraGroupBox7.Controls.Add(this.buttonOK);
            this.ultraGroupBox7.Dock = DockStyle.Bottom;
            this.ultraGroupBox7.Location = new Point(0, 271);
            this.ultraGroupBox7.Name = "ultraGroupBox7";
            this.ultraGroupBox7.Size = new Size(359, 50);
            this.ultraGroupBox7.TabIndex = 2;
            // 
            // FormDialogBaseHotei
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.ClientSize = new Size(359, 321);
            // Dock の順：タイトル（上）→ ボタン（下）→ 内容（残り）
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.ultraGroupBox7);
            this.Controls.Add(this.titleLabel);
            // The form receives key events before its focused control does.
            this.KeyPreview = true;
            this.Name = "FormDialogBaseHotei";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            // Passing false applies the pending layout at the next layout pass instead of forcing
            // one immediately.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// ヘルプボタン。ダイアログの名前のページのヘルプを表示します。
        /// </summary>
        protected virtual void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the help call is caught and ignored, so a failure to show
                // help leaves the dialog as it was.
                HoteiHelp.HelpMain(this.Name, 0, 1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// フォーム表示前の設定。
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            base.BeforeLoadFormSetting();
        }
    }
}
