/*
 * Dialog that edits an InjiSetteiItemCFMLST in place. On Load, the item's target code (0, 1 or 2),
 * error filters, asterisk flag and selected-form list are copied into the radio buttons and
 * groupBox2 check boxes. On OK, they are written back to the same object, which the caller passed
 * to the constructor and can also read through InjiItem. checkBoxAll and the other groupBox2 boxes
 * keep each other in step through two CheckedChanged handlers that trigger each other. If no form
 * box is ticked, OK shows message HOTEI066 and saves nothing.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Infragistics.Win.UltraWinTree;
using System.Collections.Generic;
using System.Drawing;

namespace Hand.Fendevio.Hotei37
{
    public class FormPrintSettingCFMLST : FormDialogBaseHotei
    {
        /// <summary>
        /// Used only to show the no-selection message through its MessageManKobetu.
        /// </summary>
        DataManager D;

        InjiSetteiItemCFMLST injiItem;
        public InjiSetteiItemCFMLST InjiItem
        {
            get
            {
                return this.injiItem;
            }
            set
            {
                this.injiItem = value;
            }
        }
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkPrint;
        private System.Windows.Forms.RadioButton rdButtonError;
        private System.Windows.Forms.RadioButton rdButtonBlank;
        private System.Windows.Forms.RadioButton rdButtonAll;
        private System.Windows.Forms.CheckBox chkNumError;
        private System.Windows.Forms.CheckBox chkDuplicateError;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxHaitou;
        private System.Windows.Forms.CheckBox checkBoxHikyoju;
        private System.Windows.Forms.CheckBox checkBoxFudou;
        private System.Windows.Forms.CheckBox checkBoxHoushu;
        private System.Windows.Forms.CheckBox checkBoxTaishoku;
        private System.Windows.Forms.CheckBox checkBoxShain;
        private System.Windows.Forms.CheckBox checkBoxKihon;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.CheckBox checkBoxHikyojuShiyouryou;
        
        /// <summary>
        /// Both arguments are only stored here; the item is first read in Load, so it must not be
        /// null by then.
        /// </summary>
        public FormPrintSettingCFMLST(InjiSetteiItemCFMLST item_,DataManager D_)
        {
            
            InitializeComponent();

            this.injiItem = item_;

            this.D = D_;
        }

        
        #region Windows フォーム デザイナで生成されたコード 
        
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッド内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("ヘルプを表示します", Infragistics.Win.ToolTipImage.Default, "ヘルプ", Infragistics.Win.DefaultableBoolean.Default);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkNumError = new System.Windows.Forms.CheckBox();
            this.chkDuplicateError = new System.Windows.Forms.CheckBox();
            this.rdButtonError = new System.Windows.Forms.RadioButton();
            this.rdButtonBlank = new System.Windows.Forms.RadioButton();
            this.rdButtonAll = new System.Windows.Forms.RadioButton();
            this.chkPrint = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxHikyojuShiyouryou = new System.Windows.Forms.CheckBox();
            this.checkBoxHaitou = new System.Windows.Forms.CheckBox();
            this.checkBoxHikyoju = new System.Windows.Forms.CheckBox();
            this.checkBoxFudou = new System.Windows.Forms.CheckBox();
            this.checkBoxHoushu = new System.Windows.Forms.CheckBox();
            this.checkBoxTaishoku = new System.Windows.Forms.CheckBox();
            this.checkBoxShain = new System.Windows.Forms.CheckBox();
            this.checkBoxKihon = new System.Windows.Forms.CheckBox();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.groupBox2);
            this.ultraGroupBox1.Controls.Add(this.groupBox1);
            this.ultraGroupBox1.Controls.Add(this.chkPrint);
            this.ultraGroupBox1.Size = new System.Drawing.Size(484, 391);
            this.ultraGroupBox1.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(366, 12);
            this.buttonCancel.TabIndex = 16;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(255, 12);
            this.buttonOK.TabIndex = 15;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ultraToolTipManagerBase
            // 
            ultraToolTipInfo1.ToolTipText = "ヘルプを表示します";
            ultraToolTipInfo1.ToolTipTitle = "ヘルプ";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHelp, ultraToolTipInfo1);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Visible = false;
            // 
            // titleLabel
            // 
            this.titleLabel.Size = new System.Drawing.Size(484, 38);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "印刷の設定";
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Location = new System.Drawing.Point(0, 429);
            this.ultraGroupBox7.Size = new System.Drawing.Size(484, 50);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.chkNumError);
            this.groupBox1.Controls.Add(this.chkDuplicateError);
            this.groupBox1.Controls.Add(this.rdButtonError);
            this.groupBox1.Controls.Add(this.rdButtonBlank);
            this.groupBox1.Controls.Add(this.rdButtonAll);
            this.groupBox1.Location = new System.Drawing.Point(12, 193);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(459, 146);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "対象者を選択して下さい。";
            // 
            // chkNumError
            // 
            this.chkNumError.AutoSize = true;
            this.chkNumError.Checked = true;
            this.chkNumError.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNumError.Location = new System.Drawing.Point(274, 104);
            this.chkNumError.Name = "chkNumError";
            this.chkNumError.Size = new System.Drawing.Size(80, 24);
            this.chkNumError.TabIndex = 5;
            this.chkNumError.Text = "番号誤り";
            this.chkNumError.UseVisualStyleBackColor = true;
            // 
            // chkDuplicateError
            // 
            this.chkDuplicateError.AutoSize = true;
            this.chkDuplicateError.Checked = true;
            this.chkDuplicateError.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDuplicateError.Location = new System.Drawing.Point(214, 104);
            this.chkDuplicateError.Name = "chkDuplicateError";
            this.chkDuplicateError.Size = new System.Drawing.Size(54, 24);
            this.chkDuplicateError.TabIndex = 4;
            this.chkDuplicateError.Text = "重複";
            this.chkDuplicateError.UseVisualStyleBackColor = true;
            // 
            // rdButtonError
            // 
            this.rdButtonError.AutoSize = true;
            this.rdButtonError.Location = new System.Drawing.Point(24, 104);
            this.rdButtonError.Name = "rdButtonError";
            this.rdButtonError.Size = new System.Drawing.Size(352, 24);
            this.rdButtonError.TabIndex = 2;
            this.rdButtonError.Text = "エラーが出ている者のみ（　　　　　　　　　　　　）";
            this.rdButtonError.UseVisualStyleBackColor = true;
            this.rdButtonError.CheckedChanged += new System.EventHandler(this.rdButtonError_CheckedChanged);
            // 
            // rdButtonBlank
            // 
            this.rdButtonBlank.AutoSize = true;
            this.rdButtonBlank.Location = new System.Drawing.Point(24, 68);
            this.rdButtonBlank.Name = "rdButtonBlank";
            this.rdButtonBlank.Size = new System.Drawing.Size(209, 24);
            this.rdButtonBlank.TabIndex = 1;
            this.rdButtonBlank.Text = "番号が登録されていない者のみ";
            this.rdButtonBlank.UseVisualStyleBackColor = true;
            // 
            // rdButtonAll
            // 
            this.rdButtonAll.AutoSize = true;
            this.rdButtonAll.Checked = true;
            this.rdButtonAll.Location = new System.Drawing.Point(24, 32);
            this.rdButtonAll.Name = "rdButtonAll";
            this.rdButtonAll.Size = new System.Drawing.Size(92, 24);
            this.rdButtonAll.TabIndex = 8;
            this.rdButtonAll.TabStop = true;
            this.rdButtonAll.Text = "すべての者";
            this.rdButtonAll.UseVisualStyleBackColor = true;
            // 
            // chkPrint
            // 
            this.chkPrint.AutoSize = true;
            this.chkPrint.BackColor = System.Drawing.Color.Transparent;
            this.chkPrint.Location = new System.Drawing.Point(36, 354);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(274, 24);
            this.chkPrint.TabIndex = 13;
            this.chkPrint.Text = "個人(法人)番号をアスタリスクで印刷する";
            this.chkPrint.UseVisualStyleBackColor = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.checkBoxHikyojuShiyouryou);
            this.groupBox2.Controls.Add(this.checkBoxHaitou);
            this.groupBox2.Controls.Add(this.checkBoxHikyoju);
            this.groupBox2.Controls.Add(this.checkBoxFudou);
            this.groupBox2.Controls.Add(this.checkBoxHoushu);
            this.groupBox2.Controls.Add(this.checkBoxTaishoku);
            this.groupBox2.Controls.Add(this.checkBoxShain);
            this.groupBox2.Controls.Add(this.checkBoxKihon);
            this.groupBox2.Controls.Add(this.checkBoxAll);
            this.groupBox2.Location = new System.Drawing.Point(12, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(459, 165);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "印刷するものを選択して下さい。（　　　　　　）";
            // 
            // checkBoxHikyojuShiyouryou
            // 
            this.checkBoxHikyojuShiyouryou.AutoSize = true;
            this.checkBoxHikyojuShiyouryou.Checked = true;
            this.checkBoxHikyojuShiyouryou.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHikyojuShiyouryou.Location = new System.Drawing.Point(226, 92);
            this.checkBoxHikyojuShiyouryou.Name = "checkBoxHikyojuShiyouryou";
            this.checkBoxHikyojuShiyouryou.Size = new System.Drawing.Size(145, 24);
            this.checkBoxHikyojuShiyouryou.TabIndex = 7;
            this.checkBoxHikyojuShiyouryou.Text = "非居住者（使用料）";
            this.checkBoxHikyojuShiyouryou.UseVisualStyleBackColor = true;
            this.checkBoxHikyojuShiyouryou.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxHaitou
            // 
            this.checkBoxHaitou.AutoSize = true;
            this.checkBoxHaitou.Checked = true;
            this.checkBoxHaitou.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHaitou.Location = new System.Drawing.Point(226, 123);
            this.checkBoxHaitou.Name = "checkBoxHaitou";
            this.checkBoxHaitou.Size = new System.Drawing.Size(67, 24);
            this.checkBoxHaitou.TabIndex = 8;
            this.checkBoxHaitou.Text = "配当等";
            this.checkBoxHaitou.UseVisualStyleBackColor = true;
            this.checkBoxHaitou.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxHikyoju
            // 
            this.checkBoxHikyoju.AutoSize = true;
            this.checkBoxHikyoju.Checked = true;
            this.checkBoxHikyoju.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHikyoju.Location = new System.Drawing.Point(226, 61);
            this.checkBoxHikyoju.Name = "checkBoxHikyoju";
            this.checkBoxHikyoju.Size = new System.Drawing.Size(145, 24);
            this.checkBoxHikyoju.TabIndex = 6;
            this.checkBoxHikyoju.Text = "非居住者（給与等）";
            this.checkBoxHikyoju.UseVisualStyleBackColor = true;
            this.checkBoxHikyoju.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxFudou
            // 
            this.checkBoxFudou.AutoSize = true;
            this.checkBoxFudou.Checked = true;
            this.checkBoxFudou.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFudou.Location = new System.Drawing.Point(226, 30);
            this.checkBoxFudou.Name = "checkBoxFudou";
            this.checkBoxFudou.Size = new System.Drawing.Size(67, 24);
            this.checkBoxFudou.TabIndex = 5;
            this.checkBoxFudou.Text = "不動産";
            this.checkBoxFudou.UseVisualStyleBackColor = true;
            this.checkBoxFudou.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxHoushu
            // 
            this.checkBoxHoushu.AutoSize = true;
            this.checkBoxHoushu.Checked = true;
            this.checkBoxHoushu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHoushu.Location = new System.Drawing.Point(24, 123);
            this.checkBoxHoushu.Name = "checkBoxHoushu";
            this.checkBoxHoushu.Size = new System.Drawing.Size(93, 24);
            this.checkBoxHoushu.TabIndex = 4;
            this.checkBoxHoushu.Text = "報酬料金等";
            this.checkBoxHoushu.UseVisualStyleBackColor = true;
            this.checkBoxHoushu.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxTaishoku
            // 
            this.checkBoxTaishoku.AutoSize = true;
            this.checkBoxTaishoku.Checked = true;
            this.checkBoxTaishoku.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTaishoku.Location = new System.Drawing.Point(24, 92);
            this.checkBoxTaishoku.Name = "checkBoxTaishoku";
            this.checkBoxTaishoku.Size = new System.Drawing.Size(80, 24);
            this.checkBoxTaishoku.TabIndex = 3;
            this.checkBoxTaishoku.Text = "退職所得";
            this.checkBoxTaishoku.UseVisualStyleBackColor = true;
            this.checkBoxTaishoku.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxShain
            // 
            this.checkBoxShain.AutoSize = true;
            this.checkBoxShain.Checked = true;
            this.checkBoxShain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShain.Location = new System.Drawing.Point(24, 61);
            this.checkBoxShain.Name = "checkBoxShain";
            this.checkBoxShain.Size = new System.Drawing.Size(80, 24);
            this.checkBoxShain.TabIndex = 2;
            this.checkBoxShain.Text = "社員情報";
            this.checkBoxShain.UseVisualStyleBackColor = true;
            this.checkBoxShain.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxKihon
            // 
            this.checkBoxKihon.AutoSize = true;
            this.checkBoxKihon.Checked = true;
            this.checkBoxKihon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxKihon.Location = new System.Drawing.Point(24, 30);
            this.checkBoxKihon.Name = "checkBoxKihon";
            this.checkBoxKihon.Size = new System.Drawing.Size(80, 24);
            this.checkBoxKihon.TabIndex = 1;
            this.checkBoxKihon.Text = "基本情報";
            this.checkBoxKihon.UseVisualStyleBackColor = true;
            this.checkBoxKihon.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.Checked = true;
            this.checkBoxAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAll.Location = new System.Drawing.Point(226, -1);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(67, 24);
            this.checkBoxAll.TabIndex = 0;
            this.checkBoxAll.Text = "全選択";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
            // 
            // FormPrintSettingCFMLST
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(484, 479);
            this.MinimumSize = new System.Drawing.Size(431, 357);
            this.Name = "FormPrintSettingCFMLST";
            this.Text = "印刷の設定";
            this.Load += new System.EventHandler(this.FormPrintSettingCFMLST_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Sets both the minimum and the current size of the dialog to 500 x 518.
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            // このフォームの最小サイズを指定します。
            Hand.Fendevio.Lambda.Utility.FormMinimumSizeChange(this, new Size(500, 518));

            // このフォームのサイズを変更します。
            Hand.Fendevio.Lambda.Utility.FormSizeChange(this, new Size(500, 518));
        }

        //処理
        private void FormPrintSettingCFMLST_Load(object sender, System.EventArgs e)
        {
            //対象者をセットする
            switch (this.injiItem.InjiTarget)
            {
                // InjiTarget 1 selects the unregistered-only button and 2 the errors-only button;
                // 0 or any other value falls back to all.
                case 1:  //未登録者のみ
                    this.rdButtonBlank.Checked = true;
                    break;
                case 2:  //エラーのみ
                    this.rdButtonError.Checked = true;
                    break;
                default: //すべての者
                    this.rdButtonAll.Checked = true;
                    break;
            }

            // The two error filters only apply to target 2, so otherwise they start disabled;
            // rdButtonError_CheckedChanged keeps this in step afterwards.
            chkDuplicateError.Enabled = this.injiItem.InjiTarget == 2;
            chkDuplicateError.Checked = this.injiItem.IsDuplicateError;
            chkNumError.Enabled = this.injiItem.InjiTarget == 2;
            chkNumError.Checked = this.injiItem.IsNumberError;
            // The item holds the negation of this box, so IsPrintMynumber true leaves the asterisk
            // box unchecked.
            chkPrint.Checked = !this.injiItem.IsPrintMynumber;
            // If this changes the value, checkBoxAll_CheckedChanged runs; the call below then sets
            // every form box from the saved list anyway.
            checkBoxAll.Checked = this.injiItem.IsCheckBoxAll;

            // 印字設定情報の設定
            this.checkBoxSetteiInjiItem();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // An empty selection is rejected. The detail-message flag is turned off for this one
            // message and then restored, and DialogResult None stops this click from closing the
            // dialog.
            if(this.checkBoxIsSelect().Count == 0){
                bool isOld = D.MessageManKobetu.IsDetailMessageDisp;
                D.MessageManKobetu.IsDetailMessageDisp = false;
                D.MessageManKobetu.MessageShow("HOTEI066");
                D.MessageManKobetu.IsDetailMessageDisp = isOld;

                this.DialogResult = DialogResult.None;
                return;
            }

            //対象者
            int target;
            // Maps the radio buttons back to the same 0/1/2 codes that Load reads.
            if (this.rdButtonAll.Checked)//すべての者
            {
                target = 0;
            }
            else if (this.rdButtonBlank.Checked)//未登録者のみ
            {
                target = 1;
            }
            else//エラーのみ
            {
                target = 2;
            }

            this.injiItem.InjiTarget = target;

            // The error flags are saved even while disabled, so their last state is kept when
            // another target is chosen.
            this.injiItem.IsDuplicateError = chkDuplicateError.Checked;
            this.injiItem.IsNumberError = chkNumError.Checked;

            this.injiItem.IsPrintMynumber = !chkPrint.Checked;
            this.injiItem.IsCheckBoxAll = checkBoxAll.Checked;

            // checkBoxIsSelect is called again here, so the item receives a new list.
            this.injiItem.InjiTyohyoList = this.checkBoxIsSelect();
        }

        private void rdButtonError_CheckedChanged(object sender, System.EventArgs e)
        {
            chkDuplicateError.Enabled = rdButtonError.Checked;
            chkNumError.Enabled = rdButtonError.Checked;
        }

        /// <summary>
        /// Sets every form box to checkBoxAll.Checked || (!isAllChecked &amp;&amp; box.Checked).
        /// Ticking All ticks every box. Unticking All while every box is ticked clears every box.
        /// Unticking All while some box is already clear, as when checkBox_CheckedChanged clears
        /// All after one box is unticked, leaves the boxes as they are.
        /// </summary>
        private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            bool isAllChecked = true;
            foreach (Control control in this.groupBox2.Controls)
            {
                if (control is CheckBox && control.Name != "checkBoxAll" && !(control as CheckBox).Checked)
                {
                    isAllChecked = false;
                    break;
                }
            }

            foreach (Control control in this.groupBox2.Controls)
            {
                if (control is CheckBox && control.Name != "checkBoxAll")
                {
                    (control as CheckBox).Checked = this.checkBoxAll.Checked || (!isAllChecked && (control as CheckBox).Checked);
                }
            }
        }

        /// <summary>
        /// Keeps checkBoxAll in step with a single form box: ticking the last unticked box ticks
        /// All, and unticking a box while All is ticked and every other box is ticked clears All.
        /// The early returns also stop the chain when checkBoxAll_CheckedChanged changes boxes one
        /// by one.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                if (this.checkBoxAll.Checked)  {
                    return;
                }
                foreach (Control control in this.groupBox2.Controls)
                {
                    if ((control is CheckBox) && control.Name != "checkBoxAll" && control.Name != (sender as CheckBox).Name && !(control as CheckBox).Checked)
                    {
                        return;
                    }
                }

                this.checkBoxAll.Checked = true;
            }
            else
            {
                if (!this.checkBoxAll.Checked)
                {
                    return;
                }

                foreach (Control control in this.groupBox2.Controls)
                {
                    if (control is CheckBox && control.Name != "checkBoxAll" && control.Name != (sender as CheckBox).Name && !(control as CheckBox).Checked)
                    {
                        return;
                    }
                }

                this.checkBoxAll.Checked = false;
            }
        }

        /// <summary>
        /// Collects the caption of each ticked form box, wrapped in single quotes, in
        /// groupBox2.Controls order. For example, with only 基本情報 ticked the result is one entry,
        /// '基本情報'. The list is empty when nothing is ticked.
        /// </summary>
        private List<string> checkBoxIsSelect()
        {
            List<string> list = new List<string>();
            foreach (Control control in this.groupBox2.Controls)
            {
                if ((control is CheckBox) && control.Name != "checkBoxAll" && (control as CheckBox).Checked)
                {
                    list.Add("'" + control.Text + "'");
                }
            }
            return list;
        }

        /// <summary>
        /// A null saved list ticks every box. Otherwise a box is ticked only if its quoted caption,
        /// built the same way as in checkBoxIsSelect, is in the list. Each change fires
        /// checkBox_CheckedChanged, which may update checkBoxAll.
        /// </summary>
        private void checkBoxSetteiInjiItem()
        {
            foreach (Control control in this.groupBox2.Controls)
            {
                if ((control is CheckBox) && control.Name != "checkBoxAll")
                {
                    //全選択
                    if (this.injiItem.InjiTyohyoList == null)
                    {
                        (control as CheckBox).Checked = true;
                    }
                    else
                    {
                        (control as CheckBox).Checked = this.injiItem.InjiTyohyoList.Contains("'" + control.Text + "'") ? true : false;
                    }
                }
            }
        }
    }
}
