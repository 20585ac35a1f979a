/*
 * Shows and edits two print options kept in the shared HoteiSetting configuration: whether the
 * employee name and whether a seal mark are printed in the 「あなたの氏名」 field. SetteiLoad binds an
 * InjiControl and copies the stored values into the radio buttons. SetteiSave copies the buttons
 * back into that same configuration object and passes it on through HoteiUtility.
 * ChangeAnatanoshimei and ChangeOuin let other code set the buttons, and the CheckedChanged
 * handlers forward each choice to the bound InjiControl, so nothing is forwarded until SetteiLoad
 * has run.
 */
using Hand.Fendevio.MahoujinCommon2;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 送信する印字設定画面
    /// </summary>
    /// <history>
    /// 初版  :   2020.4.5.   作成.
    /// </history>
#pragma warning disable SA1300
    public class InjiSetteiHoken : UserControl
    {
        /// <history>
        /// 初版  :   2020.4.5.   作成.
        /// </history>
        public void SetteiLoad(InjiControl injiControl_)
        {
            // Any exception raised while loading is swallowed, so the buttons keep whatever state
            // they had before the failure.
            try
            {
                // The control is stored before any button is checked, so the CheckedChanged events
                // raised by the assignments below already reach it.
                injiControl = injiControl_;

                // The configuration is a single shared instance, so the values read here are the
                // same ones SetteiSave later writes.
                var setting = Lambda.ConfigManager.GetInstance().Setting.HoteiSetting;

                // 印字設定の扶養控除等申告書[あなたの氏名]欄への社員名の印刷設定
#pragma warning disable IDE0066 // switch ステートメントを式に変換します
                switch (setting.PrintOption.Anatanoshimei)
#pragma warning restore IDE0066
                {
                    // Each stored integer is compared with the PrintOptions.Anatanoshimei members
                    // cast to int.
                    case (int)PrintOptions.Anatanoshimei.Unprint:
                        this.radioButtonANATANOSHIMEI_1.Checked = true;
                        break;
                    case (int)PrintOptions.Anatanoshimei.UnprintExceptStanfardApplicationForm:
                        this.radioButtonANATANOSHIMEI_2.Checked = true;
                        break;
                    // Any value other than the two handled cases, including Print or an unknown
                    // number, selects the third button ("印刷する").
                    default:
                        this.radioButtonANATANOSHIMEI_3.Checked = true;
                        break;
                }

                // 印字設定の扶養控除等申告書[あなたの氏名]欄への印マークの印刷設定
                switch (setting.PrintOption.Ouin)
                {
                    case (int)PrintOptions.Ouin.Unprint:
                        this.radioButtonOUIN_1.Checked = true;
                        break;
                    // Only Unprint selects the first button; every other stored value shows as
                    // "印刷する".
                    default:
                        this.radioButtonOUIN_2.Checked = true;
                        break;
                }


            }
            catch
            {
            }
        }

        /// <history>
        /// 初版  :   2020.4.5.   作成.
        /// </history>
        public void SetteiSave(Lambda.DataManager D)
        {
            // As in SetteiLoad, a failure here is swallowed, so the configuration may be left
            // partly updated.
            try
            {
                // When the data is read-only, nothing is written and the configuration keeps its
                // previous values.
                if (D.IsReadOnly == false)
                {
                    // The configuration object is changed in place, and those changes apply to all
                    // office data, as label1 states.
                    var setting = Lambda.ConfigManager.GetInstance().Setting.HoteiSetting;

                    // 印字設定の扶養控除等申告書[あなたの氏名]欄への社員名の印刷設定
                    if (this.radioButtonANATANOSHIMEI_1.Checked)
                    {
                        // 印刷しない
                        setting.PrintOption.Anatanoshimei = (int)PrintOptions.Anatanoshimei.Unprint;
                    }
                    else if (this.radioButtonANATANOSHIMEI_2.Checked == true)
                    {
                        // 扶養以外印刷しない
                        setting.PrintOption.Anatanoshimei = (int)PrintOptions.Anatanoshimei.UnprintExceptStanfardApplicationForm;
                    }
                    else
                    {
                        // 印刷する
                        setting.PrintOption.Anatanoshimei = (int)PrintOptions.Anatanoshimei.Print;
                    }

                    // 印字設定の扶養控除等申告書[あなたの氏名]欄への印マークの印刷設定
                    if (this.radioButtonOUIN_1.Checked)
                    {
                        // 印刷しない
                        setting.PrintOption.Ouin = (int)PrintOptions.Ouin.Unprint;
                    }
                    else
                    {
                        // 印刷する
                        setting.PrintOption.Ouin = (int)PrintOptions.Ouin.Print;
                    }

                    // This call runs only after both options have been written, so it always sees
                    // the complete new settings.
                    HoteiUtility.SetConfigToUserData(D);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// 「あなたの氏名」欄への社員名の印刷コンボボックスの変更
        /// </summary>
        /// <history>
        /// 初版  :   2020.4.5.   作成.
        /// </history>
        /// <param name="value_">The value_.</param>
        public void ChangeAnatanoshimei(int value_)
        {
            // Setting Checked raises CheckedChanged when the state actually changes, and that
            // event passes the value back to injiControl through the handler below.
            switch (value_)
            {
                case (int)PrintOptions.Anatanoshimei.Unprint:
                    this.radioButtonANATANOSHIMEI_1.Checked = true;
                    break;
                case (int)PrintOptions.Anatanoshimei.UnprintExceptStanfardApplicationForm:
                    this.radioButtonANATANOSHIMEI_2.Checked = true;
                    break;
                // Unknown values fall back to the third button, the same mapping SetteiLoad uses.
                default:
                    this.radioButtonANATANOSHIMEI_3.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// 「あなたの氏名」欄への社員名の印刷ラジオボックスの変更
        /// </summary>
        /// <history>
        /// 初版  :   2020.5.15.   作成.
        /// </history>
        private void RadioButtonANATANOSHIMEI_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is wired to buttons 1 and 2 only. Choosing button 3 unchecks one of
            // them, which raises the event and reaches the final else branch.
            if (this.radioButtonANATANOSHIMEI_1.Checked)
            {
                // The null-conditional call does nothing until SetteiLoad has bound a control.
                injiControl?.ChangeAnatanoshimei((int)PrintOptions.Anatanoshimei.Unprint);
            }
            else if (this.radioButtonANATANOSHIMEI_2.Checked == true)
            {
                injiControl?.ChangeAnatanoshimei((int)PrintOptions.Anatanoshimei.UnprintExceptStanfardApplicationForm);
            }
            else
            {
                // When neither button 1 nor button 2 is checked, the only remaining choice is
                // button 3, so Print is sent.
                injiControl?.ChangeAnatanoshimei((int)PrintOptions.Anatanoshimei.Print);
            }
        }

        /// <summary>
        /// 「あなたの氏名」欄への印マークの印刷
        /// </summary>
        /// <history>
        /// 初版  :   2020.4.5.   作成.
        /// </history>
        /// <param name="value_">The value_.</param>
        public void ChangeOuin(int value_)
        {
            // The two-way mapping matches SetteiLoad: Unprint selects the first button, and
            // anything else selects the second.
            switch (value_)
            {
                case (int)PrintOptions.Ouin.Unprint:
                    this.radioButtonOUIN_1.Checked = true;
                    break;
                default:
                    this.radioButtonOUIN_2.Checked = true;
                    break;
            }

        }

        /// <summary>
        /// 「あなたの氏名」欄への印マークの印刷ラジオボックスの変更
        /// </summary>
        /// <history>
        /// 初版  :   2020.5.15.   作成.
        /// </history>
        private void RadioButtonOUIN_1_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is wired to button 1 alone. Switching to button 2 unchecks button 1, so
            // that event also arrives here and sends Print.
            injiControl?.ChangeOuin(this.radioButtonOUIN_1.Checked ? (int)PrintOptions.Ouin.Unprint : (int)PrintOptions.Ouin.Print);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InjiSetteiHoken"/> class.
        /// </summary>
        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.4.5.     中央給与明細フォーマットの印字設定で使用
        /// </history>
        public InjiSetteiHoken()
        {
            // Creates and lays out the child controls and wires the event handlers. It must run
            // before any other member touches the buttons.
            this.InitializeComponent();

            // Overrides the designer's transparent backgrounds with the system control colour for
            // the whole panel.
            this.BackColor = System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// このクラスにより使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.5.15.    コメント修正.
        /// </history>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in the code shown, so it may be null here. The check
            // skips disposing it in that case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Always called, so the base class can release the child controls and the window
            // handle.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.5.15.    コメント修正.
        /// </history>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxANATANOSHIMEI = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonANATANOSHIMEI_3 = new System.Windows.Forms.RadioButton();
            this.radioButtonANATANOSHIMEI_2 = new System.Windows.Forms.RadioButton();
            this.radioButtonANATANOSHIMEI_1 = new System.Windows.Forms.RadioButton();
            this.groupBoxOUIN = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonOUIN_2 = new System.Windows.Forms.RadioButton();
            this.radioButtonOUIN_1 = new System.Windows.Forms.RadioButton();
            this.groupBoxANATANOSHIMEI.SuspendLayout();
            this.groupBoxOUIN.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(308, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "以下の印字設定は全事業所データ共通の設定です。";
            // 
            // groupBoxANATANOSHIMEI
            // 
            this.groupBoxANATANOSHIMEI.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxANATANOSHIMEI.Controls.Add(this.label4);
            this.groupBoxANATANOSHIMEI.Controls.Add(this.radioButtonANATANOSHIMEI_3);
            this.groupBoxANATANOSHIMEI.Controls.Add(this.radioButtonANATANOSHIMEI_2);
            this.groupBoxANATANOSHIMEI.Controls.Add(this.radioButtonANATANOSHIMEI_1);
            this.groupBoxANATANOSHIMEI.Location = new System.Drawing.Point(14, 30);
            this.groupBoxANATANOSHIMEI.Name = "groupBoxANATANOSHIMEI";
            this.groupBoxANATANOSHIMEI.Size = new System.Drawing.Size(569, 48);
            this.groupBoxANATANOSHIMEI.TabIndex = 11;
            this.groupBoxANATANOSHIMEI.TabStop = false;
            this.groupBoxANATANOSHIMEI.Text = "「あなたの氏名」欄への社員名の印刷";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.Location = new System.Drawing.Point(278, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(281, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "【扶養控除等/基礎控除等/保険料控除で共通】";
            // 
            // radioButtonANATANOSHIMEI_3
            // 
            this.radioButtonANATANOSHIMEI_3.AutoSize = true;
            this.radioButtonANATANOSHIMEI_3.Location = new System.Drawing.Point(382, 18);
            this.radioButtonANATANOSHIMEI_3.Name = "radioButtonANATANOSHIMEI_3";
            this.radioButtonANATANOSHIMEI_3.Size = new System.Drawing.Size(79, 24);
            this.radioButtonANATANOSHIMEI_3.TabIndex = 2;
            this.radioButtonANATANOSHIMEI_3.TabStop = true;
            this.radioButtonANATANOSHIMEI_3.Text = "印刷する";
            this.radioButtonANATANOSHIMEI_3.UseVisualStyleBackColor = true;
            // 
            // radioButtonANATANOSHIMEI_2
            // 
            this.radioButtonANATANOSHIMEI_2.AutoSize = true;
            this.radioButtonANATANOSHIMEI_2.Location = new System.Drawing.Point(135, 18);
            this.radioButtonANATANOSHIMEI_2.Name = "radioButtonANATANOSHIMEI_2";
            this.radioButtonANATANOSHIMEI_2.Size = new System.Drawing.Size(222, 24);
            this.radioButtonANATANOSHIMEI_2.TabIndex = 1;
            this.radioButtonANATANOSHIMEI_2.TabStop = true;
            this.radioButtonANATANOSHIMEI_2.Text = "扶養控除等申告書だけ印刷しない";
            this.radioButtonANATANOSHIMEI_2.UseVisualStyleBackColor = true;
            this.radioButtonANATANOSHIMEI_2.CheckedChanged += new System.EventHandler(this.RadioButtonANATANOSHIMEI_CheckedChanged);
            // 
            // radioButtonANATANOSHIMEI_1
            // 
            this.radioButtonANATANOSHIMEI_1.AutoSize = true;
            this.radioButtonANATANOSHIMEI_1.Location = new System.Drawing.Point(18, 18);
            this.radioButtonANATANOSHIMEI_1.Name = "radioButtonANATANOSHIMEI_1";
            this.radioButtonANATANOSHIMEI_1.Size = new System.Drawing.Size(92, 24);
            this.radioButtonANATANOSHIMEI_1.TabIndex = 0;
            this.radioButtonANATANOSHIMEI_1.TabStop = true;
            this.radioButtonANATANOSHIMEI_1.Text = "印刷しない";
            this.radioButtonANATANOSHIMEI_1.UseVisualStyleBackColor = true;
            this.radioButtonANATANOSHIMEI_1.CheckedChanged += new System.EventHandler(this.RadioButtonANATANOSHIMEI_CheckedChanged);
            // 
            // groupBoxOUIN
            // 
            this.groupBoxOUIN.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxOUIN.Controls.Add(this.label2);
            this.groupBoxOUIN.Controls.Add(this.radioButtonOUIN_2);
            this.groupBoxOUIN.Controls.Add(this.radioButtonOUIN_1);
            this.groupBoxOUIN.Location = new System.Drawing.Point(14, 83);
            this.groupBoxOUIN.Name = "groupBoxOUIN";
            this.groupBoxOUIN.Size = new System.Drawing.Size(569, 48);
            this.groupBoxOUIN.TabIndex = 12;
            this.groupBoxOUIN.TabStop = false;
            this.groupBoxOUIN.Text = "「あなたの氏名」欄への印マークの印刷";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(278, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(281, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "【扶養控除等/基礎控除等/保険料控除で共通】";
            // 
            // radioButtonOUIN_2
            // 
            this.radioButtonOUIN_2.AutoSize = true;
            this.radioButtonOUIN_2.Location = new System.Drawing.Point(202, 18);
            this.radioButtonOUIN_2.Name = "radioButtonOUIN_2";
            this.radioButtonOUIN_2.Size = new System.Drawing.Size(79, 24);
            this.radioButtonOUIN_2.TabIndex = 1;
            this.radioButtonOUIN_2.TabStop = true;
            this.radioButtonOUIN_2.Text = "印刷する";
            this.radioButtonOUIN_2.UseVisualStyleBackColor = true;
            // 
            // radioButtonOUIN_1
            // 
            this.radioButtonOUIN_1.AutoSize = true;
            this.radioButtonOUIN_1.Location = new System.Drawing.Point(18, 18);
            this.radioButtonOUIN_1.Name = "radioButtonOUIN_1";
            this.radioButtonOUIN_1.Size = new System.Drawing.Size(92, 24);
            this.radioButtonOUIN_1.TabIndex = 0;
            this.radioButtonOUIN_1.TabStop = true;
            this.radioButtonOUIN_1.Text = "印刷しない";
            this.radioButtonOUIN_1.UseVisualStyleBackColor = true;
            this.radioButtonOUIN_1.CheckedChanged += new System.EventHandler(this.RadioButtonOUIN_1_CheckedChanged);
            // 
            // InjiSetteiHoken
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBoxANATANOSHIMEI);
            this.Controls.Add(this.groupBoxOUIN);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "InjiSetteiHoken";
            this.Size = new System.Drawing.Size(597, 511);
            this.groupBoxANATANOSHIMEI.ResumeLayout(false);
            this.groupBoxANATANOSHIMEI.PerformLayout();
            this.groupBoxOUIN.ResumeLayout(false);
            this.groupBoxOUIN.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.4.5.     印刷設定はinjiControlで行なう
        /// </history>
        private InjiControl injiControl;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.5.15.    コメント修正
        /// </history>
        private IContainer components;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.5.15.    コメント修正
        /// </history>
        private Label label1;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.5.15.    コメント修正
        /// </history>
        private GroupBox groupBoxANATANOSHIMEI;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.4.5.     PropertyPageを共通クラスに持っていくので、public
        ///                         中央給与明細フォーマットの印字設定で使用
        /// </history>
        public RadioButton radioButtonANATANOSHIMEI_3;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.4.5.     PropertyPageを共通クラスに持っていくので、public
        ///                         中央給与明細フォーマットの印字設定で使用
        /// </history>
        public RadioButton radioButtonANATANOSHIMEI_2;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.4.5.     PropertyPageを共通クラスに持っていくので、public
        ///                         中央給与明細フォーマットの印字設定で使用
        /// </history>
        public RadioButton radioButtonANATANOSHIMEI_1;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.5.15.    コメント修正
        /// </history>
        private GroupBox groupBoxOUIN;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.4.5.     PropertyPageを共通クラスに持っていくので、public
        ///                         中央給与明細フォーマットの印字設定で使用
        /// </history>
        public RadioButton radioButtonOUIN_2;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.4.5.     PropertyPageを共通クラスに持っていくので、public
        ///                         中央給与明細フォーマットの印字設定で使用
        /// </history>
        public RadioButton radioButtonOUIN_1;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.5.15.    コメント修正
        /// </history>
        private Label label4;

        /// <history>
        /// 初版  :   2019.10.11.   作成.
        /// 修正  :   2020.5.15.    コメント修正
        /// </history>
        private Label label2;
    }
#pragma warning restore SA1300
}
