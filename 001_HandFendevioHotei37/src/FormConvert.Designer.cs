namespace Hand.Fendevio.Hotei37 {
    partial class FormConvert {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            // 
            // userControlDataList1
            // 
            this.userControlDataList1.MultiSelect = true;
            this.userControlDataList1.Size = new System.Drawing.Size(756, 585);
            // 
            // userControlFolderTree
            // 
            this.userControlFolderTree.Size = new System.Drawing.Size(223, 551);
            // 
            // FormConvert
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(984, 673);
            this.IsShowOldBanData = true;
            this.Name = "FormConvert";
            this.Text = "データの繰越";
            this.Load += new System.EventHandler(this.FormConvert_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormConvert_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
