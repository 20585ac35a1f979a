/*
 * A backup form built on the shared backup base form. The constructor fills two data-list
 * controls. ExtLogSet stores a decoded X_SOSINKUBUN value in each log row's EXT1 column.
 * LogHeaderSet hides KUBUN and shows EXT1 right after the NAME column.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.FendevioCommon2;
using FendevioCipher;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    public class FormBackup : Hand.Fendevio.Lambda.FormBackupBase
    {
        private System.ComponentModel.IContainer components;

        public FormBackup(Fendevio.Lambda.DataManager dataManager_, MessageManager messageManager_, bool isBackup_)
            : base(dataManager_, messageManager_, isBackup_)
        {
            InitializeComponent();

            dataManager = dataManager_;
            this.MessageMan = (MahoujinCommon2.MessageManager)messageManager_;
            try
            {
                // Any failure while filling the data lists is ignored, so the form is still
                // created.
                HoteiUtility.SetHoteiDataList(GetDataListControl(), true);
                HoteiUtility.SetHoteiDataList(GetDataListControlStep3(), false);
            }
            catch (Exception) { }
        }

        protected override void ExtLogSet(Lambda.BackupDB.LOGLSTRow row_, FendevioData fendevioData_)
        {
            // The format text pairs codes 0 and 1 of X_SOSINKUBUN with their labels for the log
            // row.
            row_.EXT1 = Lambda.Utility.FieldFormatDecode(fendevioData_, "<X_SOSINKUBUN=0:新規分,1:訂正分>");
        }

        protected override void LogHeaderSet(UltraGrid _grid)
        {
            base.LogHeaderSet(_grid);

            _grid.DisplayLayout.Bands[0].Columns["KUBUN"].Hidden = true;

            _grid.DisplayLayout.Bands[0].Columns["EXT1"].Hidden = false;
            _grid.DisplayLayout.Bands[0].Columns["EXT1"].Header.Caption = LambdaMainProperty.SinkokuKindCaption;
            // Places EXT1 directly after NAME; for example, NAME at position 2 puts EXT1 at 3.
            _grid.DisplayLayout.Bands[0].Columns["EXT1"].Header.VisiblePosition = _grid.DisplayLayout.Bands[0].Columns["NAME"].Header.VisiblePosition + 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormBackup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Name = "FormBackup";
            this.ResumeLayout(false);
        }
    }
}
