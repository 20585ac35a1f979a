/*
 * Runs the form check and moves the cursor from a reported error to the field it names.
 * SchemaCheckProc commits the active screen's pending cell edit and asks the overridable
 * CreateSchemaCheck for a process. It then runs that process under a wait cursor, passing whether
 * the data may be written. SchemaErrorMove takes the screen ID from the error's MoveField up to
 * the first underscore and looks that screen up in the MainMenu table. It makes the error's row
 * current, opens or activates the screen through MDIFormShow, then searches the screen's Row
 * sections for one that can take the cursor on the field.
 */
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.SchemaCheck;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// メイン画面：帳票チェック（ツール「帳票チェック」）と、エラーを選んだ時の項目への移動
    /// </summary>
    public partial class FormMainBase
    {
        /// <summary>
        /// 帳票チェックの処理を作る（製品がルールを読み、コールバックを渡す）。無ければ null（チェックしない）。
        /// </summary>
        protected virtual SchemaCheckProcess CreateSchemaCheck()
        {
            return null;
        }

        /// <summary>
        /// 帳票チェック：入力中の値を確定してから検査する。読み取り専用でなければ、結果の表示の前に再計算させる。
        /// </summary>
        public SchemaErrorClass[] SchemaCheckProc()
        {
            // With no open data there is nothing to check, so null is returned before any process
            // is created.
            if (!this._dataManager.IsDataAlive) return null;
            FormMDIBase active = this.ActiveMdiChild as FormMDIBase;
            // Commit the value still in the cell editor first; otherwise the check would see the
            // value from before the current edit.
            if (active != null) active.Row.ExecuteLeaveCellEx();
            SchemaCheckProcess process = this.CreateSchemaCheck();
            if (process == null) return null;

            Cursor old = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The flag is true only for writable data, which asks the process to recalculate
                // before showing results.
                return process.Execute(!this._dataManager.IsReadOnly);
            }
            finally
            {
                // The old cursor comes back even when Execute throws.
                this.Cursor = old;
            }
        }

        /// <summary>
        /// 帳票チェックのエラーの項目へ移る：その行を現在行にして画面（MainMenu の ID）を開き、
        /// 画面の一覧でその行のレコードを選んで（SelectRecord）、項目のセルへ入る。
        /// 移れたら true。
        /// </summary>
        protected bool SchemaErrorMove(SchemaErrorClass error_)
        {
            if (error_ == null || string.IsNullOrEmpty(error_.MoveField) || !this._dataManager.IsDataAlive) return false;
            string field = error_.MoveField;
            // Example: a MoveField of "A01_AMT" gives screen ID "A01"; a field with no underscore
            // is used whole as the ID.
            string id = field.Split('_')[0];
            DataTable menu = this._dataManager.T.Tables["MainMenu"];
            if (menu == null) return false;
            // 画面のメニュー（表示するものを先に）
            DataRow[] items = menu.Select("ID = '" + id.Replace("'", "''") + "'");
            if (items.Length == 0) return false;
            DataRow item = items[0];
            // The first row whose VISIBLE is boolean true wins; if none is, the first matching row
            // stays chosen. Equals treats DBNull or a non-bool value as not visible.
            foreach (DataRow r in items)
            {
                if (menu.Columns.Contains("VISIBLE") && true.Equals(r["VISIBLE"]))
                {
                    item = r;
                    break;
                }
            }
            string kubun = item["KUBUN"].ToString();
            // The caption falls back to the ID when there is no NAME column or the name is empty.
            string name = menu.Columns.Contains("NAME") && item["NAME"].ToString() != "" ? item["NAME"].ToString() : id;

            // Make the error's row current before the screen is opened or activated.
            if (error_.MoveRow != null) this._dataManager.SetCurrentRow(error_.MoveRow);
            // Remember whether the screen was already open, because only an already open screen
            // gets ReDraw after SelectRecord below.
            bool opened = this.SearchChildForm(id + "_" + kubun) != null;
            this.MDIFormShow(id, kubun, name);
            FormMDIBase mdi = this.SearchChildForm(id + "_" + kubun) as FormMDIBase;
            // MDIFormShow does nothing without data or when CreateMDIForm returns null, so the
            // search here can come back empty.
            if (mdi == null) return false;
            if (error_.MoveRow != null) mdi.SelectRecord(error_.MoveRow);
            if (opened) mdi.ReDraw();

            // 項目のセルがある区画で、その行のレコードへ
            foreach (Row r in mdi.RowList)
            {
                if (r.FindCell(field) == null) continue;
                // When the section has no DataRows or the error has no row, record index 0 is
                // used.
                int rec = 0;
                if (r.DataRows != null && error_.MoveRow != null)
                {
                    // A section that holds the field but not the error's row is skipped so the
                    // search goes on to the next section.
                    rec = System.Array.IndexOf(r.DataRows, error_.MoveRow);
                    if (rec < 0) continue;
                }
                // 項目のある区画がタブの裏にあれば、そのタブを表に出す（隠れた入力欄には書けない）
                for (Control c = r; c != null && c != mdi; c = c.Parent)
                {
                    // Walks up from the section to the screen and selects each tab page on the
                    // way, so that nested tabs are all brought to the front.
                    if (c is TabPage && c.Parent is TabControl) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
                }
                // Stop at the first section where the move succeeds.
                if (mdi.MoveFieldNo(field, rec)) return true;
            }
            // Used when no section matched or every move failed: the screen then looks for the
            // field without a record index.
            return mdi.MoveFieldNo(field);
        }
    }
}
