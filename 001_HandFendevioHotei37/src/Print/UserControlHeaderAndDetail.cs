/*
 * Adds a detail-condition button to the inherited header print control. The constructor stores a
 * data manager and a detail setting object. The button's click handler passes both to a modal
 * settings dialog, together with the inherited grid and print action.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;

using Infragistics.Win.UltraWinGrid;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37.Print
{
    /// <summary>
    /// アプリケーション用 - 印刷：Headerタイプ(1行 - 明細） 用UserControlの実装
    /// 特徴：画面一つ：ヘッダ・明細
    /// </summary>
    public partial class UserControlHeaderAndDetail : UserControlHeader
    {
        /// <summary>
        /// Used only to pass to the detail settings dialog.
        /// </summary>
        private DataManager dataManager;

        /// <summary>
        /// 明細条件保持
        /// </summary>
        private PrintRangeDetailSetting printRangeDetailSetting;

        /// <summary>
        /// 通常 コンストラクタ
        /// </summary>
        public UserControlHeaderAndDetail(HoteiDataGridView dgvTarget_, PrintAction printAction_ , DataManager dataManager_ 
            , PrintRangeDetailSetting printRangeDetailSetting_  )
            : base(dgvTarget_, printAction_)
        {
            // This runs before the fields are assigned; it creates the button and wires its Click
            // handler.
            this.InitializeComponent();

            this.dataManager = dataManager_;
            // The same instance is handed to every dialog opened from this control.
            this.printRangeDetailSetting = printRangeDetailSetting_ ;
        }

        /// <summary>
        /// 条件選択（明細条件　設定）
        /// </summary>
        private void ultraButtonDetail_Click(object sender, EventArgs e)
        {
            // The using block disposes the form once the modal dialog returns.
            using (FormSyainPrintDetailSetting form1 = new FormSyainPrintDetailSetting(this.dataManager , this.dgvTarget , this.printRangeDetailSetting , this.printAction  ))
            {
                // ShowDialog blocks until the dialog closes, with this control as its owner.
                form1.ShowDialog(this);
            }
        }
    }
}
