/*
 * Constructing the dialog gives the form its Name and sets the caption shown in its title bar.
 */
namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// データの情報を編集するダイアログ（データを開く時に FormOpenShowProc へ渡す）。
    /// </summary>
    public partial class DialogPropertyEdit : FormDialogBaseHotei
    {
        public DialogPropertyEdit()
        {
            this.Name = "DialogPropertyEdit";
            this.Text = "データの情報";
        }
    }
}
