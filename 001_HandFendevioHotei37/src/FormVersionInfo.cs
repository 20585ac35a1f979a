/*
 * Builds a version dialog whose text is filled only when it loads. OnLoad reads the static version
 * properties, which each ask GetVersion about one assembly. The DM and LicenseDataManager
 * properties decide the edition line and the data-version line. Both properties must be set before
 * the dialog is shown, because OnLoad reads them only once. Leaving either one null gives the
 * trial edition or an empty data line.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// バージョン情報。プログラム・各 DLL のバージョン、エディション（ライセンスが確認できなければ体験版）、
    /// 開いているデータのバージョンを表示します。DLL のバージョンはシステム情報（SystemInfo）でも使います。
    /// </summary>
    public class FormVersionInfo : FormDialogBase
    {
        /// <summary>データ（開いているデータのバージョンの表示に使う）</summary>
        public DataManager DM { get; set; }

        /// <summary>ライセンス（エディションの表示に使う）</summary>
        public LicenseDataManager LicenseDataManager { get; set; }

        /// <summary>プログラム（Hotei37.exe）のバージョン</summary>
        public static string ProgramVersion
        {
            get { return GetVersion(typeof(FormVersionInfo).Assembly); }
        }

        /// <summary>Lambda.dll のバージョン</summary>
        public static string LambdaDLLVersion
        {
            get { return GetVersion(typeof(DataManager).Assembly); }
        }

        /// <summary>印刷（Hand.Fendevio.Lambda.Print）の DLL のバージョン</summary>
        public static string PrintDLLVersion
        {
            get { return GetVersion(typeof(Hand.Fendevio.Lambda.Print.PrintClass).Assembly); }
        }

        /// <summary>電子申告マスタ（Hand.Fendevio.Athena.DenshiMaster2）の DLL のバージョン</summary>
        public static string DenshiMasterDLLVersion
        {
            get { return GetVersion(typeof(Hand.Fendevio.Athena.DenshiMaster2.MasterFileLibrary).Assembly); }
        }

        /// <summary>共通（Hand.Fendevio.FendevioCommon2）の DLL のバージョン</summary>
        public static string FendevioCommonDLLVersion
        {
            get { return GetVersion(typeof(Hand.Fendevio.FendevioCommon2.MessageManager).Assembly); }
        }

        /// <summary>
        /// アセンブリのファイルバージョン（なければアセンブリのバージョン）
        /// </summary>
        private static string GetVersion(Assembly assembly_)
        {
            // The file version attribute is read first. When an assembly has none, the version
            // from its assembly name is used instead, for example 1.2.0.0.
            AssemblyFileVersionAttribute fileVersion = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assembly_, typeof(AssemblyFileVersionAttribute));
            return fileVersion != null ? fileVersion.Version : assembly_.GetName().Version.ToString();
        }

        private Label labelProduct;
        private Label labelEdition;
        private TextBox textBoxVersions;
        private Label labelData;
        private Button buttonOK;

        public FormVersionInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The labels are AutoSize and start empty; they get their text only in OnLoad. OK is both
        /// the accept and the cancel button, so Enter and Esc both close the dialog with
        /// DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProduct = new Label();
            this.labelEdition = new Label();
            this.textBoxVersions = new TextBox();
            this.labelData = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            // 
            // labelProduct
            // 
            this.labelProduct.AutoSize = true;
            this.labelProduct.Font = new Font("Meiryo UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.labelProduct.Location = new Point(16, 16);
            this.labelProduct.Name = "labelProduct";
            // 
            // labelEdition
            // 
            this.labelEdition.AutoSize = true;
            this.labelEdition.Location = new Point(16, 48);
            this.labelEdition.Name = "labelEdition";
            // 
            // textBoxVersions
            // 
            this.textBoxVersions.Location = new Point(16, 80);
            this.textBoxVersions.Multiline = true;
            this.textBoxVersions.Name = "textBoxVersions";
            this.textBoxVersions.ReadOnly = true;
            this.textBoxVersions.ScrollBars = ScrollBars.Vertical;
            this.textBoxVersions.Size = new Size(400, 130);
            this.textBoxVersions.TabIndex = 1;
            // 
            // labelData
            // 
            this.labelData.AutoSize = true;
            this.labelData.Location = new Point(16, 222);
            this.labelData.Name = "labelData";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(311, 252);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(105, 30);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            // 
            // FormVersionInfo
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(432, 296);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.labelEdition);
            this.Controls.Add(this.textBoxVersions);
            this.Controls.Add(this.labelData);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormVersionInfo";
            this.Text = "バージョン情報";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Application.ProductName comes from the product attribute of the entry assembly.
            this.labelProduct.Text = Application.ProductName;
            // キーファイルが確認できない限り体験版
            this.labelEdition.Text = (this.LicenseDataManager == null || this.LicenseDataManager.IsTrial) ? "体験版" : "製品版";

            this.textBoxVersions.Text =
                "Hotei37.exe " + ProgramVersion + Environment.NewLine +
                "Lambda.dll " + LambdaDLLVersion + Environment.NewLine +
                "Print.dll " + PrintDLLVersion + Environment.NewLine +
                "DenshiMaster.dll " + DenshiMasterDLLVersion + Environment.NewLine +
                "FendevioCommon.dll " + FendevioCommonDLLVersion;

            // The data line is filled only while data is open, that is when DM is set and
            // IsDataAlive is true; otherwise it is set to the empty string.
            this.labelData.Text = (this.DM != null && this.DM.IsDataAlive)
                ? "データのバージョン " + this.DM.FileEdition + " " + this.DM.FileVersion
                : "";

            // The base OnLoad runs last, so Load event handlers already see the filled texts.
            base.OnLoad(e);
        }
    }
}
