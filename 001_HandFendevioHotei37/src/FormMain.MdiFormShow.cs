/*
 * Routes a request from the menu or report tree: the MYNUM category opens a modal number-input
 * dialog over the open data, and every other category goes to the base class's form opening.
 */
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    public partial class FormMain : FormMainBase
    {
        /// <summary>
        /// メニュー・帳票ツリーから開く。マイナンバー（区分 MYNUM）はマイナンバー入力ダイアログを開き、
        /// ほかは画面（MDI 子フォーム）を開く。
        /// </summary>
        public override void MDIFormShow(string id_, string kubun_, string text_)
        {
            // Row 7 of TOP_MENU_DATA is MYNUM, so reordering that table changes which category
            // takes the dialog path.
            if (kubun_ != TOP_MENU_DATA[7, 0])
            {
                base.MDIFormShow(id_, kubun_, text_);
                return;
            }
            // With no open data, no dialog is shown and the menu states are left unchanged.
            if (!_dataManager.IsDataAlive) return;
            using (MyNumberInputDialogHotei2 dialog = new MyNumberInputDialogHotei2(_dataManager))
            {
                dialog.ShowDialog(this);
            }
            this.MenuEnableSet();
        }
    }
}
