namespace Hand.Fendevio.Hotei37
{
    partial class FormTextIO
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("ヘルプを表示します", Infragistics.Win.ToolTipImage.Default, "ヘルプ", Infragistics.Win.DefaultableBoolean.Default);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTextIO));
            this.grpFileFolder = new System.Windows.Forms.GroupBox();
            this.lblFileDirectory = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnChangeFolder = new System.Windows.Forms.Button();
            this.grpLoadOption = new System.Windows.Forms.GroupBox();
            this.chkDelDataBeforeReadFile = new System.Windows.Forms.CheckBox();
            this.grpFileType = new System.Windows.Forms.GroupBox();
            this.rdoFileTypeText = new System.Windows.Forms.RadioButton();
            this.rdoFileTypeCSV = new System.Windows.Forms.RadioButton();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.chkKSITYO = new System.Windows.Forms.CheckBox();
            this.chkKSYAIN = new System.Windows.Forms.CheckBox();
            this.chkKJUKYU = new System.Windows.Forms.CheckBox();
            this.chkKFUDOU = new System.Windows.Forms.CheckBox();
            this.chkTUKIRN = new System.Windows.Forms.CheckBox();
            this.chkGOTRAN = new System.Windows.Forms.CheckBox();
            this.chkNENRN = new System.Windows.Forms.CheckBox();
            this.grpReadableData_Kyuyo = new System.Windows.Forms.GroupBox();
            this.chkKMESAIAll = new System.Windows.Forms.CheckBox();
            this.chkKMESAI18 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI17 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI16 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI15 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI14 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI13 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI12 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI11 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI10 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI9 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI8 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI7 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI6 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI5 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI4 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI3 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI2 = new System.Windows.Forms.CheckBox();
            this.chkKMESAI1 = new System.Windows.Forms.CheckBox();
            this.grpReadableData = new System.Windows.Forms.GroupBox();
            this.radioButtonSyainDateTypeSeireki = new System.Windows.Forms.RadioButton();
            this.radioButtonSyainDateTypeWareki = new System.Windows.Forms.RadioButton();
            this.radioButtonSyainDateTypeOrg = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            this.grpFileFolder.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpLoadOption.SuspendLayout();
            this.grpFileType.SuspendLayout();
            this.grpReadableData_Kyuyo.SuspendLayout();
            this.grpReadableData.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.ContentPadding.Bottom = 2;
            this.ultraGroupBox1.ContentPadding.Left = 7;
            this.ultraGroupBox1.ContentPadding.Right = 7;
            this.ultraGroupBox1.ContentPadding.Top = 2;
            this.ultraGroupBox1.Controls.Add(this.grpFileFolder);
            this.ultraGroupBox1.Controls.Add(this.grpLoadOption);
            this.ultraGroupBox1.Controls.Add(this.grpReadableData);
            this.ultraGroupBox1.Controls.Add(this.grpFileType);
            this.ultraGroupBox1.Size = new System.Drawing.Size(784, 473);
            this.ultraGroupBox1.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.Location = new System.Drawing.Point(668, 12);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOK.Location = new System.Drawing.Point(557, 12);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonHelp
            // 
            ultraToolTipInfo1.ToolTipText = "ヘルプを表示します";
            ultraToolTipInfo1.ToolTipTitle = "ヘルプ";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHelp, ultraToolTipInfo1);
            // 
            // titleLabel
            // 
            this.titleLabel.Size = new System.Drawing.Size(784, 38);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "テキストファイルの読込";
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Location = new System.Drawing.Point(0, 511);
            this.ultraGroupBox7.Size = new System.Drawing.Size(784, 50);
            this.ultraGroupBox7.TabIndex = 2;
            // 
            // grpFileFolder
            // 
            this.grpFileFolder.BackColor = System.Drawing.Color.Transparent;
            this.grpFileFolder.Controls.Add(this.lblFileDirectory);
            this.grpFileFolder.Controls.Add(this.panel1);
            this.grpFileFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFileFolder.Location = new System.Drawing.Point(8, 286);
            this.grpFileFolder.Name = "grpFileFolder";
            this.grpFileFolder.Size = new System.Drawing.Size(768, 138);
            this.grpFileFolder.TabIndex = 2;
            this.grpFileFolder.TabStop = false;
            this.grpFileFolder.Text = "読込元フォルダ";
            // 
            // lblFileDirectory
            // 
            this.lblFileDirectory.AutoEllipsis = true;
            this.lblFileDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileDirectory.Location = new System.Drawing.Point(140, 23);
            this.lblFileDirectory.Name = "lblFileDirectory";
            this.lblFileDirectory.Size = new System.Drawing.Size(625, 112);
            this.lblFileDirectory.TabIndex = 0;
            this.lblFileDirectory.Text = resources.GetString("lblFileDirectory.Text");
            this.lblFileDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnChangeFolder);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(3, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(137, 112);
            this.panel1.TabIndex = 1;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // btnChangeFolder
            // 
            this.btnChangeFolder.Location = new System.Drawing.Point(6, 40);
            this.btnChangeFolder.MaximumSize = new System.Drawing.Size(126, 30);
            this.btnChangeFolder.Name = "btnChangeFolder";
            this.btnChangeFolder.Size = new System.Drawing.Size(126, 30);
            this.btnChangeFolder.TabIndex = 0;
            this.btnChangeFolder.Text = "フォルダ変更(&F)";
            this.btnChangeFolder.UseVisualStyleBackColor = true;
            this.btnChangeFolder.Click += new System.EventHandler(this.button_SelectDir_Click);
            // 
            // grpLoadOption
            // 
            this.grpLoadOption.BackColor = System.Drawing.Color.Transparent;
            this.grpLoadOption.Controls.Add(this.chkDelDataBeforeReadFile);
            this.grpLoadOption.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpLoadOption.Location = new System.Drawing.Point(8, 424);
            this.grpLoadOption.Name = "grpLoadOption";
            this.grpLoadOption.Size = new System.Drawing.Size(768, 46);
            this.grpLoadOption.TabIndex = 3;
            this.grpLoadOption.TabStop = false;
            // 
            // chkDelDataBeforeReadFile
            // 
            this.chkDelDataBeforeReadFile.AutoSize = true;
            this.chkDelDataBeforeReadFile.Location = new System.Drawing.Point(24, 17);
            this.chkDelDataBeforeReadFile.Name = "chkDelDataBeforeReadFile";
            this.chkDelDataBeforeReadFile.Size = new System.Drawing.Size(314, 24);
            this.chkDelDataBeforeReadFile.TabIndex = 0;
            this.chkDelDataBeforeReadFile.Text = "既存のデータを削除してから読込む（給与のみ）";
            this.chkDelDataBeforeReadFile.UseVisualStyleBackColor = true;
            // 
            // grpFileType
            // 
            this.grpFileType.BackColor = System.Drawing.Color.Transparent;
            this.grpFileType.Controls.Add(this.rdoFileTypeText);
            this.grpFileType.Controls.Add(this.rdoFileTypeCSV);
            this.grpFileType.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpFileType.Location = new System.Drawing.Point(8, 2);
            this.grpFileType.Name = "grpFileType";
            this.grpFileType.Size = new System.Drawing.Size(768, 46);
            this.grpFileType.TabIndex = 0;
            this.grpFileType.TabStop = false;
            this.grpFileType.Text = "ファイル形式";
            // 
            // rdoFileTypeText
            // 
            this.rdoFileTypeText.AutoSize = true;
            this.rdoFileTypeText.Location = new System.Drawing.Point(232, 19);
            this.rdoFileTypeText.Name = "rdoFileTypeText";
            this.rdoFileTypeText.Size = new System.Drawing.Size(105, 24);
            this.rdoFileTypeText.TabIndex = 1;
            this.rdoFileTypeText.TabStop = true;
            this.rdoFileTypeText.Text = "テキスト形式";
            this.rdoFileTypeText.UseVisualStyleBackColor = true;
            this.rdoFileTypeText.Click += new System.EventHandler(this.rdoFileType_Click);
            // 
            // rdoFileTypeCSV
            // 
            this.rdoFileTypeCSV.AutoSize = true;
            this.rdoFileTypeCSV.Location = new System.Drawing.Point(24, 18);
            this.rdoFileTypeCSV.Name = "rdoFileTypeCSV";
            this.rdoFileTypeCSV.Size = new System.Drawing.Size(79, 24);
            this.rdoFileTypeCSV.TabIndex = 0;
            this.rdoFileTypeCSV.TabStop = true;
            this.rdoFileTypeCSV.Text = "CSV形式";
            this.rdoFileTypeCSV.UseVisualStyleBackColor = true;
            this.rdoFileTypeCSV.Click += new System.EventHandler(this.rdoFileType_Click);
            // 
            // chkKSITYO
            // 
            this.chkKSITYO.AutoSize = true;
            this.chkKSITYO.Location = new System.Drawing.Point(25, 31);
            this.chkKSITYO.Name = "chkKSITYO";
            this.chkKSITYO.Size = new System.Drawing.Size(93, 24);
            this.chkKSITYO.TabIndex = 0;
            this.chkKSITYO.Text = "市町村情報";
            this.chkKSITYO.UseVisualStyleBackColor = true;
            // 
            // chkKSYAIN
            // 
            this.chkKSYAIN.AutoSize = true;
            this.chkKSYAIN.Location = new System.Drawing.Point(25, 55);
            this.chkKSYAIN.Name = "chkKSYAIN";
            this.chkKSYAIN.Size = new System.Drawing.Size(80, 24);
            this.chkKSYAIN.TabIndex = 1;
            this.chkKSYAIN.Text = "社員情報";
            this.chkKSYAIN.UseVisualStyleBackColor = true;
            // 
            // chkKJUKYU
            // 
            this.chkKJUKYU.AutoSize = true;
            this.chkKJUKYU.Location = new System.Drawing.Point(25, 98);
            this.chkKJUKYU.Name = "chkKJUKYU";
            this.chkKJUKYU.Size = new System.Drawing.Size(170, 24);
            this.chkKJUKYU.TabIndex = 5;
            this.chkKJUKYU.Text = "受給者(報酬料金等)情報";
            this.chkKJUKYU.UseVisualStyleBackColor = true;
            // 
            // chkKFUDOU
            // 
            this.chkKFUDOU.AutoSize = true;
            this.chkKFUDOU.Location = new System.Drawing.Point(25, 122);
            this.chkKFUDOU.Name = "chkKFUDOU";
            this.chkKFUDOU.Size = new System.Drawing.Size(144, 24);
            this.chkKFUDOU.TabIndex = 6;
            this.chkKFUDOU.Text = "受給者(不動産)情報";
            this.chkKFUDOU.UseVisualStyleBackColor = true;
            // 
            // chkTUKIRN
            // 
            this.chkTUKIRN.AutoSize = true;
            this.chkTUKIRN.Location = new System.Drawing.Point(25, 170);
            this.chkTUKIRN.Name = "chkTUKIRN";
            this.chkTUKIRN.Size = new System.Drawing.Size(106, 24);
            this.chkTUKIRN.TabIndex = 8;
            this.chkTUKIRN.Text = "支給月別一覧";
            this.chkTUKIRN.UseVisualStyleBackColor = true;
            // 
            // chkGOTRAN
            // 
            this.chkGOTRAN.AutoSize = true;
            this.chkGOTRAN.Location = new System.Drawing.Point(25, 146);
            this.chkGOTRAN.Name = "chkGOTRAN";
            this.chkGOTRAN.Size = new System.Drawing.Size(170, 24);
            this.chkGOTRAN.TabIndex = 7;
            this.chkGOTRAN.Text = "支払毎入力(報酬料金等)";
            this.chkGOTRAN.UseVisualStyleBackColor = true;
            // 
            // chkNENRN
            // 
            this.chkNENRN.AutoSize = true;
            this.chkNENRN.Location = new System.Drawing.Point(25, 194);
            this.chkNENRN.Name = "chkNENRN";
            this.chkNENRN.Size = new System.Drawing.Size(106, 24);
            this.chkNENRN.TabIndex = 9;
            this.chkNENRN.Text = "年末調整一覧";
            this.chkNENRN.UseVisualStyleBackColor = true;
            // 
            // grpReadableData_Kyuyo
            // 
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAIAll);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI18);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI17);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI16);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI15);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI14);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI13);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI12);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI11);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI10);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI9);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI8);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI7);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI6);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI5);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI4);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI3);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI2);
            this.grpReadableData_Kyuyo.Controls.Add(this.chkKMESAI1);
            this.grpReadableData_Kyuyo.Location = new System.Drawing.Point(358, 17);
            this.grpReadableData_Kyuyo.Name = "grpReadableData_Kyuyo";
            this.grpReadableData_Kyuyo.Size = new System.Drawing.Size(393, 197);
            this.grpReadableData_Kyuyo.TabIndex = 10;
            this.grpReadableData_Kyuyo.TabStop = false;
            this.grpReadableData_Kyuyo.Text = "給与明細入力（\u3000\u3000\u3000\u3000\u3000\u3000）";
            // 
            // chkKMESAIAll
            // 
            this.chkKMESAIAll.AutoSize = true;
            this.chkKMESAIAll.Location = new System.Drawing.Point(108, -1);
            this.chkKMESAIAll.Name = "chkKMESAIAll";
            this.chkKMESAIAll.Size = new System.Drawing.Size(67, 24);
            this.chkKMESAIAll.TabIndex = 0;
            this.chkKMESAIAll.Text = "全選択";
            this.chkKMESAIAll.UseVisualStyleBackColor = false;
            this.chkKMESAIAll.CheckedChanged += new System.EventHandler(this.chkKMESAIAll_Click);
            // 
            // chkKMESAI18
            // 
            this.chkKMESAI18.AutoSize = true;
            this.chkKMESAI18.Location = new System.Drawing.Point(282, 120);
            this.chkKMESAI18.Name = "chkKMESAI18";
            this.chkKMESAI18.Size = new System.Drawing.Size(93, 24);
            this.chkKMESAI18.TabIndex = 18;
            this.chkKMESAI18.Text = "賞与５回目";
            this.chkKMESAI18.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI17
            // 
            this.chkKMESAI17.AutoSize = true;
            this.chkKMESAI17.Location = new System.Drawing.Point(282, 96);
            this.chkKMESAI17.Name = "chkKMESAI17";
            this.chkKMESAI17.Size = new System.Drawing.Size(93, 24);
            this.chkKMESAI17.TabIndex = 17;
            this.chkKMESAI17.Text = "賞与４回目";
            this.chkKMESAI17.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI16
            // 
            this.chkKMESAI16.AutoSize = true;
            this.chkKMESAI16.Location = new System.Drawing.Point(282, 72);
            this.chkKMESAI16.Name = "chkKMESAI16";
            this.chkKMESAI16.Size = new System.Drawing.Size(93, 24);
            this.chkKMESAI16.TabIndex = 16;
            this.chkKMESAI16.Text = "賞与３回目";
            this.chkKMESAI16.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI15
            // 
            this.chkKMESAI15.AutoSize = true;
            this.chkKMESAI15.Location = new System.Drawing.Point(282, 48);
            this.chkKMESAI15.Name = "chkKMESAI15";
            this.chkKMESAI15.Size = new System.Drawing.Size(93, 24);
            this.chkKMESAI15.TabIndex = 15;
            this.chkKMESAI15.Text = "賞与２回目";
            this.chkKMESAI15.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI14
            // 
            this.chkKMESAI14.AutoSize = true;
            this.chkKMESAI14.Location = new System.Drawing.Point(282, 24);
            this.chkKMESAI14.Name = "chkKMESAI14";
            this.chkKMESAI14.Size = new System.Drawing.Size(93, 24);
            this.chkKMESAI14.TabIndex = 14;
            this.chkKMESAI14.Text = "賞与１回目";
            this.chkKMESAI14.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI13
            // 
            this.chkKMESAI13.AutoSize = true;
            this.chkKMESAI13.Location = new System.Drawing.Point(141, 168);
            this.chkKMESAI13.Name = "chkKMESAI13";
            this.chkKMESAI13.Size = new System.Drawing.Size(119, 24);
            this.chkKMESAI13.TabIndex = 13;
            this.chkKMESAI13.Text = "１２月分２回目";
            this.chkKMESAI13.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI12
            // 
            this.chkKMESAI12.AutoSize = true;
            this.chkKMESAI12.Location = new System.Drawing.Point(141, 144);
            this.chkKMESAI12.Name = "chkKMESAI12";
            this.chkKMESAI12.Size = new System.Drawing.Size(119, 24);
            this.chkKMESAI12.TabIndex = 12;
            this.chkKMESAI12.Text = "１２月分１回目";
            this.chkKMESAI12.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI11
            // 
            this.chkKMESAI11.AutoSize = true;
            this.chkKMESAI11.Location = new System.Drawing.Point(141, 120);
            this.chkKMESAI11.Name = "chkKMESAI11";
            this.chkKMESAI11.Size = new System.Drawing.Size(80, 24);
            this.chkKMESAI11.TabIndex = 11;
            this.chkKMESAI11.Text = "１１月分";
            this.chkKMESAI11.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI10
            // 
            this.chkKMESAI10.AutoSize = true;
            this.chkKMESAI10.Location = new System.Drawing.Point(141, 96);
            this.chkKMESAI10.Name = "chkKMESAI10";
            this.chkKMESAI10.Size = new System.Drawing.Size(80, 24);
            this.chkKMESAI10.TabIndex = 10;
            this.chkKMESAI10.Text = "１０月分";
            this.chkKMESAI10.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI9
            // 
            this.chkKMESAI9.AutoSize = true;
            this.chkKMESAI9.Location = new System.Drawing.Point(141, 72);
            this.chkKMESAI9.Name = "chkKMESAI9";
            this.chkKMESAI9.Size = new System.Drawing.Size(67, 24);
            this.chkKMESAI9.TabIndex = 9;
            this.chkKMESAI9.Text = "９月分";
            this.chkKMESAI9.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI8
            // 
            this.chkKMESAI8.AutoSize = true;
            this.chkKMESAI8.Location = new System.Drawing.Point(141, 48);
            this.chkKMESAI8.Name = "chkKMESAI8";
            this.chkKMESAI8.Size = new System.Drawing.Size(67, 24);
            this.chkKMESAI8.TabIndex = 8;
            this.chkKMESAI8.Text = "８月分";
            this.chkKMESAI8.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI7
            // 
            this.chkKMESAI7.AutoSize = true;
            this.chkKMESAI7.Location = new System.Drawing.Point(141, 24);
            this.chkKMESAI7.Name = "chkKMESAI7";
            this.chkKMESAI7.Size = new System.Drawing.Size(67, 24);
            this.chkKMESAI7.TabIndex = 7;
            this.chkKMESAI7.Text = "７月分";
            this.chkKMESAI7.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI6
            // 
            this.chkKMESAI6.AutoSize = true;
            this.chkKMESAI6.Location = new System.Drawing.Point(19, 144);
            this.chkKMESAI6.Name = "chkKMESAI6";
            this.chkKMESAI6.Size = new System.Drawing.Size(67, 24);
            this.chkKMESAI6.TabIndex = 6;
            this.chkKMESAI6.Text = "６月分";
            this.chkKMESAI6.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI5
            // 
            this.chkKMESAI5.AutoSize = true;
            this.chkKMESAI5.Location = new System.Drawing.Point(19, 120);
            this.chkKMESAI5.Name = "chkKMESAI5";
            this.chkKMESAI5.Size = new System.Drawing.Size(67, 24);
            this.chkKMESAI5.TabIndex = 5;
            this.chkKMESAI5.Text = "５月分";
            this.chkKMESAI5.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI4
            // 
            this.chkKMESAI4.AutoSize = true;
            this.chkKMESAI4.Location = new System.Drawing.Point(19, 96);
            this.chkKMESAI4.Name = "chkKMESAI4";
            this.chkKMESAI4.Size = new System.Drawing.Size(67, 24);
            this.chkKMESAI4.TabIndex = 4;
            this.chkKMESAI4.Text = "４月分";
            this.chkKMESAI4.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI3
            // 
            this.chkKMESAI3.AutoSize = true;
            this.chkKMESAI3.Location = new System.Drawing.Point(19, 72);
            this.chkKMESAI3.Name = "chkKMESAI3";
            this.chkKMESAI3.Size = new System.Drawing.Size(67, 24);
            this.chkKMESAI3.TabIndex = 3;
            this.chkKMESAI3.Text = "３月分";
            this.chkKMESAI3.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI2
            // 
            this.chkKMESAI2.AutoSize = true;
            this.chkKMESAI2.Location = new System.Drawing.Point(19, 48);
            this.chkKMESAI2.Name = "chkKMESAI2";
            this.chkKMESAI2.Size = new System.Drawing.Size(67, 24);
            this.chkKMESAI2.TabIndex = 2;
            this.chkKMESAI2.Text = "２月分";
            this.chkKMESAI2.UseVisualStyleBackColor = true;
            // 
            // chkKMESAI1
            // 
            this.chkKMESAI1.AutoSize = true;
            this.chkKMESAI1.Location = new System.Drawing.Point(19, 24);
            this.chkKMESAI1.Name = "chkKMESAI1";
            this.chkKMESAI1.Size = new System.Drawing.Size(67, 24);
            this.chkKMESAI1.TabIndex = 1;
            this.chkKMESAI1.Text = "１月分";
            this.chkKMESAI1.UseVisualStyleBackColor = true;
            // 
            // grpReadableData
            // 
            this.grpReadableData.BackColor = System.Drawing.Color.Transparent;
            this.grpReadableData.Controls.Add(this.radioButtonSyainDateTypeSeireki);
            this.grpReadableData.Controls.Add(this.radioButtonSyainDateTypeWareki);
            this.grpReadableData.Controls.Add(this.radioButtonSyainDateTypeOrg);
            this.grpReadableData.Controls.Add(this.label1);
            this.grpReadableData.Controls.Add(this.grpReadableData_Kyuyo);
            this.grpReadableData.Controls.Add(this.chkNENRN);
            this.grpReadableData.Controls.Add(this.chkGOTRAN);
            this.grpReadableData.Controls.Add(this.chkTUKIRN);
            this.grpReadableData.Controls.Add(this.chkKFUDOU);
            this.grpReadableData.Controls.Add(this.chkKJUKYU);
            this.grpReadableData.Controls.Add(this.chkKSYAIN);
            this.grpReadableData.Controls.Add(this.chkKSITYO);
            this.grpReadableData.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpReadableData.Location = new System.Drawing.Point(8, 48);
            this.grpReadableData.Name = "grpReadableData";
            this.grpReadableData.Size = new System.Drawing.Size(768, 238);
            this.grpReadableData.TabIndex = 1;
            this.grpReadableData.TabStop = false;
            this.grpReadableData.Text = "読込データ選択";
            // 
            // radioButtonSyainDateTypeSeireki
            // 
            this.radioButtonSyainDateTypeSeireki.AutoSize = true;
            this.radioButtonSyainDateTypeSeireki.Location = new System.Drawing.Point(165, 76);
            this.radioButtonSyainDateTypeSeireki.Name = "radioButtonSyainDateTypeSeireki";
            this.radioButtonSyainDateTypeSeireki.Size = new System.Drawing.Size(53, 24);
            this.radioButtonSyainDateTypeSeireki.TabIndex = 3;
            this.radioButtonSyainDateTypeSeireki.Text = "西暦";
            this.radioButtonSyainDateTypeSeireki.UseVisualStyleBackColor = true;
            // 
            // radioButtonSyainDateTypeWareki
            // 
            this.radioButtonSyainDateTypeWareki.AutoSize = true;
            this.radioButtonSyainDateTypeWareki.Checked = true;
            this.radioButtonSyainDateTypeWareki.Location = new System.Drawing.Point(107, 76);
            this.radioButtonSyainDateTypeWareki.Name = "radioButtonSyainDateTypeWareki";
            this.radioButtonSyainDateTypeWareki.Size = new System.Drawing.Size(53, 24);
            this.radioButtonSyainDateTypeWareki.TabIndex = 2;
            this.radioButtonSyainDateTypeWareki.TabStop = true;
            this.radioButtonSyainDateTypeWareki.Text = "和暦";
            this.radioButtonSyainDateTypeWareki.UseVisualStyleBackColor = true;
            // 
            // radioButtonSyainDateTypeOrg
            // 
            this.radioButtonSyainDateTypeOrg.AutoSize = true;
            this.radioButtonSyainDateTypeOrg.Location = new System.Drawing.Point(223, 76);
            this.radioButtonSyainDateTypeOrg.Name = "radioButtonSyainDateTypeOrg";
            this.radioButtonSyainDateTypeOrg.Size = new System.Drawing.Size(92, 24);
            this.radioButtonSyainDateTypeOrg.TabIndex = 4;
            this.radioButtonSyainDateTypeOrg.Text = "入力のまま";
            this.radioButtonSyainDateTypeOrg.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(321, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "（日付形式：\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000）";
            // 
            // FormTextIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(800, 580);
            this.Name = "FormTextIO";
            this.Text = "テキストファイルの読込";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTextIO_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormTextIO_FormClosed);
            this.Shown += new System.EventHandler(this.FormTextIO_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            this.grpFileFolder.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.grpLoadOption.ResumeLayout(false);
            this.grpLoadOption.PerformLayout();
            this.grpFileType.ResumeLayout(false);
            this.grpFileType.PerformLayout();
            this.grpReadableData_Kyuyo.ResumeLayout(false);
            this.grpReadableData_Kyuyo.PerformLayout();
            this.grpReadableData.ResumeLayout(false);
            this.grpReadableData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.GroupBox grpFileFolder;
        protected System.Windows.Forms.Label lblFileDirectory;
        protected System.Windows.Forms.Button btnChangeFolder;
        protected System.Windows.Forms.GroupBox grpLoadOption;
        protected System.Windows.Forms.CheckBox chkDelDataBeforeReadFile;
        protected System.Windows.Forms.GroupBox grpFileType;
        protected System.Windows.Forms.RadioButton rdoFileTypeText;
        protected System.Windows.Forms.RadioButton rdoFileTypeCSV;
        protected System.Windows.Forms.FolderBrowserDialog folderDialog;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.GroupBox grpReadableData;
        protected System.Windows.Forms.GroupBox grpReadableData_Kyuyo;
        private System.Windows.Forms.CheckBox chkKMESAIAll;
        protected System.Windows.Forms.CheckBox chkKMESAI18;
        protected System.Windows.Forms.CheckBox chkKMESAI17;
        protected System.Windows.Forms.CheckBox chkKMESAI16;
        protected System.Windows.Forms.CheckBox chkKMESAI15;
        protected System.Windows.Forms.CheckBox chkKMESAI14;
        protected System.Windows.Forms.CheckBox chkKMESAI13;
        protected System.Windows.Forms.CheckBox chkKMESAI12;
        protected System.Windows.Forms.CheckBox chkKMESAI11;
        protected System.Windows.Forms.CheckBox chkKMESAI10;
        protected System.Windows.Forms.CheckBox chkKMESAI9;
        protected System.Windows.Forms.CheckBox chkKMESAI8;
        protected System.Windows.Forms.CheckBox chkKMESAI7;
        protected System.Windows.Forms.CheckBox chkKMESAI6;
        protected System.Windows.Forms.CheckBox chkKMESAI5;
        protected System.Windows.Forms.CheckBox chkKMESAI4;
        protected System.Windows.Forms.CheckBox chkKMESAI3;
        protected System.Windows.Forms.CheckBox chkKMESAI2;
        protected System.Windows.Forms.CheckBox chkKMESAI1;
        protected System.Windows.Forms.CheckBox chkNENRN;
        protected System.Windows.Forms.CheckBox chkGOTRAN;
        protected System.Windows.Forms.CheckBox chkTUKIRN;
        protected System.Windows.Forms.CheckBox chkKFUDOU;
        protected System.Windows.Forms.CheckBox chkKJUKYU;
        protected System.Windows.Forms.CheckBox chkKSYAIN;
        protected System.Windows.Forms.CheckBox chkKSITYO;
        private System.Windows.Forms.RadioButton radioButtonSyainDateTypeSeireki;
        private System.Windows.Forms.RadioButton radioButtonSyainDateTypeWareki;
        private System.Windows.Forms.RadioButton radioButtonSyainDateTypeOrg;
        private System.Windows.Forms.Label label1;
    }
}
