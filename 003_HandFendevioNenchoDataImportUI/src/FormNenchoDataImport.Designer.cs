using Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2;
namespace Hand.Fendevio.NenchoDataImport.UI
{

	partial class FormNenchoDataImport
	{
		#region フィールド

		///<summary>
		///コンポーネント デザイナ変数です。
		///</summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		///<summary>
		///使用中のリソースをすべてクリーンアップします。
		///</summary>
		///<param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region デザイナメソッド

		///<summary>
		///Designer サポートに必要なメソッドです。このメソッドの内容を
		///コード エディタで変更しないでください。
		///</summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNenchoDataImport));
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelCenter = new System.Windows.Forms.Panel();
            this.ultraLabelMessage = new Infragistics.Win.Misc.UltraLabel();
            this.messageManager1 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageManager(this.components);
            this.messageButton1 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageButton();
            this.messageButton2 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageButton();
            this.messageButton3 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageButton();
            this.messageButton4 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageButton();
            this.messageSetting1 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting2 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting3 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting4 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting5 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting6 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting7 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting8 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting9 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting10 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting11 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting12 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting13 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting14 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting15 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.messageSetting16 = new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.ultraGroupBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 74);
            this.panel1.TabIndex = 0;
            // 
            // ultraGroupBox2
            // 
            appearance6.BackColor = System.Drawing.Color.Gainsboro;
            appearance6.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            this.ultraGroupBox2.Appearance = appearance6;
            this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
            this.ultraGroupBox2.Controls.Add(this.pictureBox5);
            this.ultraGroupBox2.Controls.Add(this.pictureBox3);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel6);
            this.ultraGroupBox2.Controls.Add(this.pictureBox4);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox2.Controls.Add(this.pictureBox2);
            this.ultraGroupBox2.Controls.Add(this.pictureBox1);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(1008, 74);
            this.ultraGroupBox2.TabIndex = 15;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.ErrorImage = null;
            this.pictureBox5.Image = global::Hand.Fendevio.NenchoDataImport.UI.Properties.Resources.right;
            this.pictureBox5.Location = new System.Drawing.Point(825, 14);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(25, 45);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox5.TabIndex = 18;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.ErrorImage = null;
            this.pictureBox3.Image = global::Hand.Fendevio.NenchoDataImport.UI.Properties.Resources.right;
            this.pictureBox3.Location = new System.Drawing.Point(656, 14);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(25, 45);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 18;
            this.pictureBox3.TabStop = false;
            // 
            // ultraLabel6
            // 
            appearance2.BackColor = System.Drawing.Color.ForestGreen;
            appearance2.BackColor2 = System.Drawing.Color.Lime;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.FontData.SizeInPoints = 10F;
            appearance2.ForeColor = System.Drawing.Color.White;
            appearance2.TextHAlignAsString = "Center";
            appearance2.TextVAlignAsString = "Middle";
            this.ultraLabel6.Appearance = appearance2;
            this.ultraLabel6.BackColorInternal = System.Drawing.Color.White;
            this.ultraLabel6.Location = new System.Drawing.Point(857, 7);
            this.ultraLabel6.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(130, 57);
            this.ultraLabel6.TabIndex = 17;
            this.ultraLabel6.Tag = "";
            this.ultraLabel6.Text = "完了";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.ErrorImage = null;
            this.pictureBox4.Image = global::Hand.Fendevio.NenchoDataImport.UI.Properties.Resources.right;
            this.pictureBox4.Location = new System.Drawing.Point(487, 14);
            this.pictureBox4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(25, 45);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 16;
            this.pictureBox4.TabStop = false;
            // 
            // ultraLabel5
            // 
            appearance1.BackColor = System.Drawing.Color.DimGray;
            appearance1.BackColor2 = System.Drawing.Color.Silver;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.FontData.SizeInPoints = 10F;
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.ultraLabel5.Appearance = appearance1;
            this.ultraLabel5.BackColorInternal = System.Drawing.Color.White;
            this.ultraLabel5.Location = new System.Drawing.Point(688, 7);
            this.ultraLabel5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(130, 57);
            this.ultraLabel5.TabIndex = 15;
            this.ultraLabel5.Tag = "";
            this.ultraLabel5.Text = "取込データ\r\nの確認";
            // 
            // ultraLabel4
            // 
            appearance3.BackColor = System.Drawing.Color.DimGray;
            appearance3.BackColor2 = System.Drawing.Color.Silver;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.FontData.SizeInPoints = 10F;
            appearance3.ForeColor = System.Drawing.Color.White;
            appearance3.TextHAlignAsString = "Center";
            appearance3.TextVAlignAsString = "Middle";
            this.ultraLabel4.Appearance = appearance3;
            this.ultraLabel4.BackColorInternal = System.Drawing.Color.White;
            this.ultraLabel4.Location = new System.Drawing.Point(519, 7);
            this.ultraLabel4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(130, 57);
            this.ultraLabel4.TabIndex = 15;
            this.ultraLabel4.Tag = "";
            this.ultraLabel4.Text = "取込データ\r\nの選択";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.ErrorImage = null;
            this.pictureBox2.Image = global::Hand.Fendevio.NenchoDataImport.UI.Properties.Resources.right;
            this.pictureBox2.Location = new System.Drawing.Point(318, 14);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(25, 45);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = global::Hand.Fendevio.NenchoDataImport.UI.Properties.Resources.right;
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(149, 14);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 45);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // ultraLabel3
            // 
            appearance4.BackColor = System.Drawing.Color.DimGray;
            appearance4.BackColor2 = System.Drawing.Color.Silver;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.FontData.SizeInPoints = 10F;
            appearance4.ForeColor = System.Drawing.Color.White;
            appearance4.TextHAlignAsString = "Center";
            appearance4.TextVAlignAsString = "Middle";
            this.ultraLabel3.Appearance = appearance4;
            this.ultraLabel3.BackColorInternal = System.Drawing.Color.White;
            this.ultraLabel3.Location = new System.Drawing.Point(350, 7);
            this.ultraLabel3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(130, 57);
            this.ultraLabel3.TabIndex = 11;
            this.ultraLabel3.Tag = "";
            this.ultraLabel3.Text = "取込可能な\r\nデータ一覧";
            // 
            // ultraLabel1
            // 
            appearance5.BackColor = System.Drawing.Color.DimGray;
            appearance5.BackColor2 = System.Drawing.Color.Silver;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.FontData.SizeInPoints = 10F;
            appearance5.ForeColor = System.Drawing.Color.White;
            appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance5.TextHAlignAsString = "Center";
            appearance5.TextVAlignAsString = "Middle";
            this.ultraLabel1.Appearance = appearance5;
            this.ultraLabel1.BackColorInternal = System.Drawing.Color.White;
            this.ultraLabel1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel1.Location = new System.Drawing.Point(12, 7);
            this.ultraLabel1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(130, 57);
            this.ultraLabel1.TabIndex = 8;
            this.ultraLabel1.Text = "フォルダ\r\nの選択";
            // 
            // ultraLabel2
            // 
            appearance7.BackColor = System.Drawing.Color.DimGray;
            appearance7.BackColor2 = System.Drawing.Color.Silver;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.FontData.SizeInPoints = 10F;
            appearance7.ForeColor = System.Drawing.Color.White;
            appearance7.TextHAlignAsString = "Center";
            appearance7.TextVAlignAsString = "Middle";
            this.ultraLabel2.Appearance = appearance7;
            this.ultraLabel2.BackColorInternal = System.Drawing.Color.White;
            this.ultraLabel2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel2.Location = new System.Drawing.Point(181, 7);
            this.ultraLabel2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(130, 57);
            this.ultraLabel2.TabIndex = 9;
            this.ultraLabel2.Text = "社員の選択";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "次へ.png");
            this.imageList1.Images.SetKeyName(1, "戻る.png");
            // 
            // panelCenter
            // 
            this.panelCenter.AutoScroll = true;
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(0, 114);
            this.panelCenter.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(1008, 615);
            this.panelCenter.TabIndex = 3;
            // 
            // ultraLabelMessage
            // 
            appearance8.BackColor = System.Drawing.Color.Navy;
            appearance8.BackColor2 = System.Drawing.Color.MidnightBlue;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalRotated;
            appearance8.FontData.BoldAsString = "False";
            appearance8.FontData.SizeInPoints = 14F;
            appearance8.ForeColor = System.Drawing.Color.White;
            appearance8.TextVAlignAsString = "Middle";
            this.ultraLabelMessage.Appearance = appearance8;
            this.ultraLabelMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraLabelMessage.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraLabelMessage.Location = new System.Drawing.Point(0, 74);
            this.ultraLabelMessage.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ultraLabelMessage.Name = "ultraLabelMessage";
            this.ultraLabelMessage.Size = new System.Drawing.Size(1008, 40);
            this.ultraLabelMessage.TabIndex = 18;
            this.ultraLabelMessage.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // messageManager1
            // 
            this.messageManager1.IsDetailMessageDisp = true;
            this.messageManager1.MessageButtons.AddRange(new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageButton[] {
            this.messageButton1,
            this.messageButton2,
            this.messageButton3,
            this.messageButton4});
            this.messageManager1.MessageCheck = false;
            this.messageManager1.MessageSettings.AddRange(new Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageSetting[] {
            this.messageSetting1,
            this.messageSetting2,
            this.messageSetting3,
            this.messageSetting4,
            this.messageSetting5,
            this.messageSetting6,
            this.messageSetting7,
            this.messageSetting8,
            this.messageSetting9,
            this.messageSetting10,
            this.messageSetting11,
            this.messageSetting12,
            this.messageSetting13,
            this.messageSetting14,
            this.messageSetting15,
            this.messageSetting16});
            // 
            // messageButton1
            // 
            this.messageButton1.Enable = false;
            this.messageButton1.ID = "OK";
            this.messageButton1.Text = "&OK";
            this.messageButton1.Tooltip = "";
            // 
            // messageButton2
            // 
            this.messageButton2.Enable = false;
            this.messageButton2.ID = "Yes";
            this.messageButton2.Text = "はい(&Y)";
            this.messageButton2.Tooltip = "";
            // 
            // messageButton3
            // 
            this.messageButton3.Enable = false;
            this.messageButton3.ID = "No";
            this.messageButton3.Text = "いいえ(&N)";
            this.messageButton3.Tooltip = "";
            // 
            // messageButton4
            // 
            this.messageButton4.Enable = false;
            this.messageButton4.ID = "Cancel";
            this.messageButton4.Text = "キャンセル";
            this.messageButton4.Tooltip = "";
            // 
            // messageSetting1
            // 
            this.messageSetting1.AcceptButton = "OK";
            this.messageSetting1.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting1.Button")));
            this.messageSetting1.CancelButton = "";
            this.messageSetting1.CheckBoxText = "";
            this.messageSetting1.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting1.ID = "I001";
            this.messageSetting1.MessageDetail = "データ取込を行う社員が選択されていません。\r\n社員を選択してから「次へ」を押してください。";
            this.messageSetting1.MessageMain = "データ取込を行う社員を選択してください";
            this.messageSetting1.Title = "確認";
            // 
            // messageSetting2
            // 
            this.messageSetting2.AcceptButton = "OK";
            this.messageSetting2.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting2.Button")));
            this.messageSetting2.CancelButton = "";
            this.messageSetting2.CheckBoxText = "";
            this.messageSetting2.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.エラー;
            this.messageSetting2.ID = "I002";
            this.messageSetting2.MessageDetail = "<0>";
            this.messageSetting2.MessageMain = "";
            this.messageSetting2.Title = "";
            // 
            // messageSetting3
            // 
            this.messageSetting3.AcceptButton = "OK";
            this.messageSetting3.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting3.Button")));
            this.messageSetting3.CancelButton = "";
            this.messageSetting3.CheckBoxText = "";
            this.messageSetting3.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting3.ID = "I003";
            this.messageSetting3.MessageDetail = "";
            this.messageSetting3.MessageMain = "<0>では、控除申告書データの取込は「<1>」の\r\nデータでしか行うことができません\r\n※控除申告書データのフォーマットは年によって変更される可能性が\r\n" +
    "\u3000あるため、当年分データ以外での取込は対象外としております";
            this.messageSetting3.Title = "確認";
            // 
            // messageSetting4
            // 
            this.messageSetting4.AcceptButton = "OK";
            this.messageSetting4.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting4.Button")));
            this.messageSetting4.CancelButton = "";
            this.messageSetting4.CheckBoxText = "";
            this.messageSetting4.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting4.ID = "I004";
            this.messageSetting4.MessageDetail = "";
            this.messageSetting4.MessageMain = "社員情報に「取込用ＩＤ」が１件も登録されていません\r\n控除申告書データの取込を行う場合には、「取込用ＩＤ」の入力を\r\n行" +
    "ってください";
            this.messageSetting4.Title = "確認";
            // 
            // messageSetting5
            // 
            this.messageSetting5.AcceptButton = "OK";
            this.messageSetting5.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting5.Button")));
            this.messageSetting5.CancelButton = "";
            this.messageSetting5.CheckBoxText = "";
            this.messageSetting5.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.エラー;
            this.messageSetting5.ID = "I005";
            this.messageSetting5.MessageDetail = "以下の点をご確認ください\r\n・Windowsが日本語版であること\r\n・地域の設定が日本であること\r\n・言語設定" +
    "が日本語であること\r\n\r\n<0>";
            this.messageSetting5.MessageMain = "ご利用のパソコンでは控除申告書データの取込を行うことはできません";
            this.messageSetting5.Title = "文字列変換エラー";
            // 
            // messageSetting6
            // 
            this.messageSetting6.AcceptButton = "OK";
            this.messageSetting6.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting6.Button")));
            this.messageSetting6.CancelButton = "";
            this.messageSetting6.CheckBoxText = "";
            this.messageSetting6.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting6.ID = "I006";
            this.messageSetting6.MessageDetail = "";
            this.messageSetting6.MessageMain = "指定されたフォルダには控除申告書データがありません\r\n参照先フォルダの確認を行ってください";
            this.messageSetting6.Title = "確認";
            // 
            // messageSetting7
            // 
            this.messageSetting7.AcceptButton = "OK";
            this.messageSetting7.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting7.Button")));
            this.messageSetting7.CancelButton = "";
            this.messageSetting7.CheckBoxText = "";
            this.messageSetting7.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.エラー;
            this.messageSetting7.ID = "I007";
            this.messageSetting7.MessageDetail = "データを展開する際にエラーが発生しました。\r\n以下の内容を確認してもう一度やり直して下さい。\r\n\r\n・選択した" +
    "フォルダが存在するか\r\n・選択したフォルダ及びフォルダ内のファイルに読取権限があるか\r\n\r\n<0>";
            this.messageSetting7.MessageMain = "データを展開する際にエラーが発生しました";
            this.messageSetting7.Title = "フォルダエラー";
            // 
            // messageSetting8
            // 
            this.messageSetting8.AcceptButton = "OK";
            this.messageSetting8.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting8.Button")));
            this.messageSetting8.CancelButton = "";
            this.messageSetting8.CheckBoxText = "";
            this.messageSetting8.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting8.ID = "I008";
            this.messageSetting8.MessageDetail = "";
            this.messageSetting8.MessageMain = "取込可能な申告書データがありません\r\nエラー内容を確認してください";
            this.messageSetting8.Title = "確認";
            // 
            // messageSetting9
            // 
            this.messageSetting9.AcceptButton = "OK";
            this.messageSetting9.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting9.Button")));
            this.messageSetting9.CancelButton = "";
            this.messageSetting9.CheckBoxText = "";
            this.messageSetting9.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.エラー;
            this.messageSetting9.ID = "M28";
            this.messageSetting9.MessageDetail = "CSVファイル「<0>」を作成する際にエラーが発生しました。\r\nこのフォルダに有効なアクセス権限があるかどうか確認して下さい。\r\n適切なアクセス権限があるにも関わらずエラーが発生する場合は他のフォルダに保存してみるなどして下さい。\r\n\r\n<1>";
            this.messageSetting9.MessageMain = "CSVファイル作成時にエラーが発生しました";
            this.messageSetting9.Title = "CSV作成エラー";
            // 
            // messageSetting10
            // 
            this.messageSetting10.AcceptButton = "OK";
            this.messageSetting10.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting10.Button")));
            this.messageSetting10.CancelButton = "";
            this.messageSetting10.CheckBoxText = "";
            this.messageSetting10.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting10.ID = "M210";
            this.messageSetting10.MessageDetail = "ファイルの出力が完了しました\r\n\r\nファイルパス名：<1>";
            this.messageSetting10.MessageMain = "「<0>」ファイルの出力が完了しました";
            this.messageSetting10.Title = "CSV保存完了";
            // 
            // messageSetting11
            // 
            this.messageSetting11.AcceptButton = "OK";
            this.messageSetting11.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting11.Button")));
            this.messageSetting11.CancelButton = "";
            this.messageSetting11.CheckBoxText = "";
            this.messageSetting11.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting11.ID = "I009";
            this.messageSetting11.MessageDetail = "【取込対象】にて「確認完了の社員だけを取込対象とする」が選択されている場合には、ステータスが「確認完了」の社員のデータだけが取込対象となります。\r\n確認完了か否かに関わらず、すべてのデータを取込対象とするには、【取込対象】を「すべての社員を取込対象とする」に変更してください。";
            this.messageSetting11.MessageMain = "ステータスが「確認完了」になっている社員がいません\r\n取り込むデータについて内容確認を行うか、【取込対象】の" +
    "設定を変更してください";
            this.messageSetting11.Title = "確認";
            // 
            // messageSetting12
            // 
            this.messageSetting12.AcceptButton = "OK";
            this.messageSetting12.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting12.Button")));
            this.messageSetting12.CancelButton = "";
            this.messageSetting12.CheckBoxText = "";
            this.messageSetting12.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting12.ID = "I010";
            this.messageSetting12.MessageDetail = "";
            this.messageSetting12.MessageMain = "取込を行う控除申告書データが1件も選択されていません\r\n控除申告書データを選択してください";
            this.messageSetting12.Title = "確認";
            // 
            // messageSetting13
            // 
            this.messageSetting13.AcceptButton = "Yes";
            this.messageSetting13.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting13.Button")));
            this.messageSetting13.CancelButton = "No";
            this.messageSetting13.CheckBoxText = "";
            this.messageSetting13.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting13.ID = "I011";
            this.messageSetting13.MessageDetail = "「控除申告書データの取込」ダイアログを閉じてもよろしいですか？\r\n「はい」・・・「控除申告書データの取込」ダイアログを" +
    "閉じます\r\n「いいえ」・・・「控除申告書データの取込」ダイアログに戻ります";
            this.messageSetting13.MessageMain = "「控除申告書データの取込」ダイアログを閉じようとしています\r\nこのまま取込処理を中断してもよろしいです" +
    "か？";
            this.messageSetting13.Title = "確認";
            // 
            // messageSetting14
            // 
            this.messageSetting14.AcceptButton = "OK";
            this.messageSetting14.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting14.Button")));
            this.messageSetting14.CancelButton = "Cancel";
            this.messageSetting14.CheckBoxText = "";
            this.messageSetting14.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting14.ID = "I012";
            this.messageSetting14.MessageDetail = "";
            this.messageSetting14.MessageMain = "控除申告書データの取込処理を開始します\r\n取込処理開始後は取り消しができません\r\n処理を開始しても" +
    "よろしいですか？";
            this.messageSetting14.Title = "確認";
            // 
            // messageSetting15
            // 
            this.messageSetting15.AcceptButton = "OK";
            this.messageSetting15.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting15.Button")));
            this.messageSetting15.CancelButton = "Cancel";
            this.messageSetting15.CheckBoxText = "";
            this.messageSetting15.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.情報;
            this.messageSetting15.ID = "I013";
            this.messageSetting15.MessageDetail = "「控除申告書データ取込結果」には、以下の情報が記載されています。\r\n・今回取込を行った申告書データの一覧\r\n・明" +
    "細超過により取込ができなかった扶養親族や保険料の明細\r\n・文字数カットをした項目\u3000など";
            this.messageSetting15.MessageMain = "「控除申告書データ取込結果」が出力されていません\r\n取込処理を終了してもよろしいですか？\r\n\r\n※「控除申告書" +
    "データ取込結果」はこの画面からしか出力できません";
            this.messageSetting15.Title = "確認";
            // 
            // messageSetting16
            // 
            this.messageSetting16.AcceptButton = "OK";
            this.messageSetting16.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting16.Button")));
            this.messageSetting16.CancelButton = "";
            this.messageSetting16.CheckBoxText = "";
            this.messageSetting16.IconType = Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2.MessageIconType.エラー;
            this.messageSetting16.ID = "I014";
            this.messageSetting16.MessageDetail = "選択されたフォルダに以下のような問題があります。\r\n・ドライブの準備ができていない\r\n・フォルダが存在しな" +
    "い\r\n・フォルダにアクセス権がない\r\n・フォルダ名が長すぎる(※)\r\n\u3000\u3000（※フルパス名が180文字程度に収まるようにして下さい）\r\n\r\n再" +
    "度選択しなおして下さい。";
            this.messageSetting16.MessageMain = "フォルダに問題があります";
            this.messageSetting16.Title = "確認";
            // 
            // FormNenchoDataImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.ultraLabelMessage);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 550);
            this.Name = "FormNenchoDataImport";
            this.Text = "控除申告書データの取込";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNenchoDataImport_FormClosing);
            this.Load += new System.EventHandler(this.FormNenchoDataImport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormNenchoDataImport_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		#region コントロール
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private System.Windows.Forms.ImageList imageList1;
        private Infragistics.Win.Misc.UltraLabel ultraLabelMessage;
        private System.Windows.Forms.Panel panel1;
		private MessageManager messageManager1;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private System.Windows.Forms.PictureBox pictureBox3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private MessageButton messageButton1;
		private MessageButton messageButton2;
		private MessageButton messageButton3;
		private MessageButton messageButton4;
		private MessageSetting messageSetting1;
		private MessageSetting messageSetting2;
		private MessageSetting messageSetting3;
		private MessageSetting messageSetting4;
		private MessageSetting messageSetting5;
		private MessageSetting messageSetting6;
		private MessageSetting messageSetting7;
		private MessageSetting messageSetting8;
		private MessageSetting messageSetting9;
		private MessageSetting messageSetting10;
		private MessageSetting messageSetting11;
		private MessageSetting messageSetting12;
		private MessageSetting messageSetting13;
		private MessageSetting messageSetting14;
		private MessageSetting messageSetting15;
		private MessageSetting messageSetting16;
		#endregion
	}
}
