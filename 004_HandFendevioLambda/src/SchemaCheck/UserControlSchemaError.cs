/*
 * Shows check errors in a detail-view ListView, with one row per error; each row's Tag holds its
 * SchemaErrorClass. Activating a row, or calling SelectError, raises ErrorSelected with that error
 * so the host can move to the field. SetErrorList replaces the whole list and selects the first
 * row without raising the event.
 */
using System;
using System.Windows.Forms;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 帳票チェックのエラー一覧（メイン画面の下の区画）。行をダブルクリック（Enter）すると ErrorSelected を起こす。
    /// </summary>
    public class UserControlSchemaError : UserControl
    {
        /// <summary>エラーが選ばれた</summary>
        public delegate void ErrorSelectedHandler(SchemaErrorClass error_);

        /// <summary>エラーが選ばれた（その項目へ移るため）</summary>
        public event ErrorSelectedHandler ErrorSelected;

        private readonly ListView listView;
        /// <summary>
        /// Kept in the same order as the list items, so an index refers to both; it starts empty so
        /// Errors is never null.
        /// </summary>
        private SchemaErrorClass[] errors = new SchemaErrorClass[0];

        public UserControlSchemaError()
        {
            this.listView = new ListView();
            this.listView.Name = "listView";
            this.listView.Dock = DockStyle.Fill;
            this.listView.View = View.Details;
            this.listView.FullRowSelect = true;
            this.listView.MultiSelect = false;
            this.listView.HideSelection = false;
            this.listView.Columns.Add("帳票", 220);
            this.listView.Columns.Add("レコード", 160);
            this.listView.Columns.Add("項目", 200);
            this.listView.Columns.Add("内容", 520);
            // ItemActivate fires when a row is activated (double click or Enter) and passes the
            // selected row's error on.
            this.listView.ItemActivate += (s, e) => this.OnErrorSelected();
            this.Controls.Add(this.listView);
        }

        /// <summary>表示中のエラー</summary>
        public SchemaErrorClass[] Errors
        {
            get { return this.errors; }
        }

        /// <summary>選択中のエラー（無ければ null）</summary>
        public SchemaErrorClass SelectedError
        {
            get
            {
                // Reads the error from the Tag rather than by index.
                return this.listView.SelectedItems.Count == 0 ? null : this.listView.SelectedItems[0].Tag as SchemaErrorClass;
            }
        }

        /// <summary>エラーの一覧を表示する</summary>
        public void SetErrorList(SchemaErrorClass[] errorList_)
        {
            // Null shows an empty list.
            this.errors = errorList_ ?? new SchemaErrorClass[0];
            this.listView.BeginUpdate();
            this.listView.Items.Clear();
            foreach (SchemaErrorClass e in this.errors)
            {
                ListViewItem item = new ListViewItem(new string[] { e.FormName ?? "", e.RecordName ?? "", e.Mei ?? "", e.Message ?? "" });
                item.Tag = e;
                this.listView.Items.Add(item);
            }
            this.listView.EndUpdate();
            // Selecting the first row only highlights it; ErrorSelected is not raised here.
            if (this.listView.Items.Count > 0) this.listView.Items[0].Selected = true;
        }

        /// <summary>index_ 番目のエラーを選ぶ（ダブルクリックと同じ）</summary>
        public void SelectError(int index_)
        {
            if (index_ < 0 || index_ >= this.listView.Items.Count) return;
            this.listView.SelectedItems.Clear();
            this.listView.Items[index_].Selected = true;
            // Takes the error from the array by index, relying on its order matching the list
            // items.
            this.OnErrorSelected(this.errors[index_]);
        }

        private void OnErrorSelected()
        {
            this.OnErrorSelected(this.SelectedError);
        }

        private void OnErrorSelected(SchemaErrorClass error_)
        {
            // Without a handler nothing happens.
            if (error_ != null && this.ErrorSelected != null) this.ErrorSelected(error_);
        }
    }
}
