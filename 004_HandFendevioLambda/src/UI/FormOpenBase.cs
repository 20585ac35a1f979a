/*
 * Shows a dialog with a folder tree on the left and a data list on the right, and closes with
 * DialogResult.OK when the user opens the selected data. Choosing a folder in the tree sets both
 * the list's folder and the shared setting SelectDirectory, and the value held at load is put back
 * on close. Toolbar clicks are routed by tool key. Open goes through OpenExecute and the
 * overridable BeforeCheckHotei check, and 検索 and 設定 call delegates set by the caller; the
 * protected helpers SearchFormShowProc and OptionFormShowProc show those forms and apply their
 * results. 一覧印刷 builds a DATLST table and hands it to the overridable DataListPreview.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Hand.Fendevio.Lambda
{
    /// <summary>検索条件のフォームを表示する処理</summary>
    public delegate void InvokeSearchFormShow();

    /// <summary>オプション設定のフォームを表示する処理</summary>
    public delegate void InvokeOptionFormShow();

    /// <summary>
    /// データを選んで処理する（開く・繰越など）フォームの基本クラス。
    /// 左にフォルダのツリー、右にデータ一覧を置き、ツールバーの「Open」で選択したデータを処理します。
    /// 「Open」は BeforeCheckHotei が false（チェック OK）のときだけ DialogResult.OK で閉じます。
    /// 選択されたデータは userControlDataList1.SelectDatas で得られます。
    /// </summary>
    public class FormOpenBase : FormBase
    {
        /// <summary>
        /// Owns the toolbar manager, which is created with this container and is therefore disposed
        /// through it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>ツールバー</summary>
        protected internal UltraToolbarsManager ultraToolbarsManager1;
        /// <summary>データ一覧</summary>
        protected internal UserControlDataList userControlDataList1;
        /// <summary>フォルダのツリー</summary>
        protected internal UserControlFolderTree userControlFolderTree;
        private Splitter splitter1;
        /// <summary>開いたときの設定の SelectDirectory（ツリーの元。閉じるときに戻す）</summary>
        private string selectDirectory;

        /// <summary>データ（メッセージと現在の版に使う）</summary>
        public DataManager DataManager { get; set; }

        /// <summary>前年度の作業フォルダを一覧するか（false なら通常のデータのフォルダ）</summary>
        public bool IsOldWorkDirectory { get; set; }

        /// <summary>現在の版より古い版のデータも表示するか</summary>
        public bool IsShowOldBanData { get; set; }

        /// <summary>検索条件のフォームを表示する処理</summary>
        public InvokeSearchFormShow SearchFormShow { get; set; }

        /// <summary>オプション設定のフォームを表示する処理</summary>
        public InvokeOptionFormShow OptionFormShow { get; set; }

        public FormOpenBase()
        {
            this.InitializeComponentBase();
            // IsExcludeData reads IsShowOldBanData and DataManager each time it is called, so
            // values a caller sets after construction are still used.
            this.userControlDataList1.ExcludeData = this.IsExcludeData;
        }

        private void InitializeComponentBase()
        {
            this.components = new System.ComponentModel.Container();
            this.ultraToolbarsManager1 = new UltraToolbarsManager(this.components);
            this.userControlDataList1 = new UserControlDataList();
            this.userControlFolderTree = new UserControlFolderTree();
            this.splitter1 = new Splitter();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();

            // Each tool's key is what the toolbar list below and ultraToolbarsManager1_ToolClick
            // match on, so a renamed key must be changed in all three places.
            ButtonTool open = new ButtonTool("Open");
            open.SharedProps.Caption = "開く(&O)";
            ButtonTool search = new ButtonTool("検索");
            search.SharedProps.Caption = "検索(&F)";
            search.SharedProps.ToolTipText = "データを検索します";
            ButtonTool option = new ButtonTool("設定");
            option.SharedProps.Caption = "設定(&S)";
            option.SharedProps.ToolTipText = "オプションを設定します";
            ButtonTool preview = new ButtonTool("一覧印刷");
            preview.SharedProps.Caption = "一覧印刷(&P)";
            preview.SharedProps.ToolTipText = "データ一覧を印刷プレビューします";
            ButtonTool help = new ButtonTool("ヘルプ");
            help.SharedProps.Caption = "ヘルプ(&H)";
            ButtonTool close = new ButtonTool("閉じる");
            close.SharedProps.Caption = "閉じる(&C)";
            this.ultraToolbarsManager1.Tools.AddRange(new ToolBase[] { open, search, option, preview, help, close });
            UltraToolbar toolbar = new UltraToolbar("ToolBar");
            this.ultraToolbarsManager1.Toolbars.Add(toolbar);
            // Places the tools on the single toolbar in this order; every key here must already be
            // in the manager's Tools collection added just above.
            foreach (string key in new[] { "Open", "検索", "設定", "一覧印刷", "ヘルプ", "閉じる" })
            {
                toolbar.Tools.AddTool(key);
            }
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ToolClick += new ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);

            this.userControlFolderTree.Dock = DockStyle.Left;
            this.userControlFolderTree.Size = new Size(223, 551);
            // Writes the selected path into both the list's folder and the shared setting, which
            // is why OnLoad keeps the earlier SelectDirectory and OnFormClosed puts it back.
            this.userControlFolderTree.FolderSelected += (s, e) => this.userControlDataList1.DataDirectory = ConfigManager.GetInstance().Setting.SelectDirectory = this.userControlFolderTree.SelectedPath;
            this.splitter1.Dock = DockStyle.Left;
            this.userControlDataList1.Dock = DockStyle.Fill;
            this.userControlDataList1.Size = new Size(756, 585);
            this.userControlDataList1.SelectionChanged += (s, e) => this.SetOpenEnabled();
            // A RowIndex below zero is a header cell, so only a double click on a data row opens,
            // and it goes through the same checks as the Open button.
            this.userControlDataList1.ultraGridDataList.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) this.OpenExecute(); };

            // WinForms docks the last-added control first, so the tree takes the left edge, the
            // splitter sits to its right and the list fills what is left; changing this order
            // changes the layout.
            this.Controls.Add(this.userControlDataList1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.userControlFolderTree);
            this.ClientSize = new Size(984, 673);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.KeyPreview = true;
            this.Name = "FormOpenBase";
            // Old versions are listed unless a caller sets this to false.
            this.IsShowOldBanData = true;
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Setting setting = ConfigManager.GetInstance().Setting;
            this.selectDirectory = setting.SelectDirectory;
            // The tree's root is the input folder when listing the previous year's work folder,
            // and otherwise the folder chosen last.
            this.userControlFolderTree.SetRoot(this.IsOldWorkDirectory ? setting.InputDirectory : setting.SelectDirectory);
            // Sets the Open button for the starting selection, before any SelectionChanged event
            // has fired.
            this.SetOpenEnabled();
        }

        /// <summary>選んだフォルダ（一覧と一覧印刷のフォルダ）から、次に開くツリーの元のフォルダに戻します。</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ConfigManager.GetInstance().Setting.SelectDirectory = this.selectDirectory;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// 古い版を表示しないとき、現在の版より古い版のデータを除きます。
        /// </summary>
        private bool IsExcludeData(FendevioData data_)
        {
            int ban, current;
            // Excludes only when old versions are hidden, a DataManager is set, both X_Ban and
            // DataManager.Ban parse as integers and the data's version is lower; for example X_Ban
            // 3 against Ban 5 is excluded, while a non-numeric X_Ban keeps the data in the list.
            return !this.IsShowOldBanData && this.DataManager != null
                && int.TryParse(data_.ItItem("X_Ban"), out ban) && int.TryParse(this.DataManager.Ban, out current) && ban < current;
        }

        /// <summary>「Open」はデータが選択されているときだけ使えます。</summary>
        private void SetOpenEnabled()
        {
            ToolBase open = this.ultraToolbarsManager1.Tools["Open"];
            // A hidden Open tool is left as it is, so a derived form that hides it does not have
            // its enabled state changed here.
            if (open.SharedProps.Visible)
            {
                open.SharedProps.Enabled = this.userControlDataList1.SelectDatas.Count > 0;
            }
        }

        /// <summary>
        /// データファイルのヘッダを読みます（データファイルでなければ null）。
        /// </summary>
        protected FendevioData GetFendevioData(string path_)
        {
            // The data the list has already read is used first; otherwise the header is read from
            // the file, and any exception from that read gives null instead of propagating.
            FendevioData data = this.userControlDataList1.GetData(path_);
            if (data != null) return data;
            try
            {
                return new FendevioData(path_);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// ツールバーのボタン。
        /// </summary>
        protected virtual void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Keys must match those given in InitializeComponentBase. 検索 and 設定 do nothing while
            // their delegate is null, and ヘルプ has no case here, so it does nothing unless a
            // derived form overrides this handler.
            switch (e.Tool.Key)
            {
                case "Open":
                    this.OpenExecute();
                    break;
                case "検索":
                    if (this.SearchFormShow != null) this.SearchFormShow();
                    break;
                case "設定":
                    if (this.OptionFormShow != null) this.OptionFormShow();
                    break;
                case "一覧印刷":
                    this.DataListPreview(this.MakeDataListDataSet());
                    break;
                case "閉じる":
                    // The result is set before Close so that the caller of ShowDialog sees the
                    // dialog as cancelled.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;
            }
        }

        private void OpenExecute()
        {
            // With nothing selected, or when BeforeCheckHotei returns true, the form stays open
            // and no DialogResult is set.
            if (this.userControlDataList1.SelectDatas.Count == 0 || this.BeforeCheckHotei())
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 「Open」の前のチェック。true ならチェック NG で処理しません。
        /// </summary>
        protected virtual bool BeforeCheckHotei()
        {
            // The base check always passes; a derived form overrides it to stop the open.
            return false;
        }

        /// <summary>
        /// データ一覧（表 DATLST：名称・申告の種類・年分・摘要・更新日時・ファイル名）を印刷プレビューします。
        /// </summary>
        protected virtual void DataListPreview(DataSet dataSet_)
        {
        }

        /// <summary>
        /// Builds one row per data file in the order of the list's Datas, which are not only the
        /// selected ones, numbering VIEWIDX from 1.
        /// </summary>
        private DataSet MakeDataListDataSet()
        {
            DataSet dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add("DATLST");
            table.Columns.Add("VIEWIDX", typeof(int));
            foreach (string c in new[] { "HojinName", "SinkokuKind", "JigyoNendo", "Memo", "Status", "FileName" })
            {
                table.Columns.Add(c, typeof(string));
            }
            int index = 1;
            UserControlDataList list = this.userControlDataList1;
            foreach (string path in list.Datas)
            {
                FendevioData data = list.GetData(path);
                // A null column format becomes an empty format string; the Status column receives
                // the file's last write time, and FileName gets only the file name without its
                // folder.
                table.Rows.Add(index++, Utility.FieldFormatDecode(data, list.HojinName.Format ?? ""),
                    Utility.FieldFormatDecode(data, list.SinkokuKind.Format ?? ""), Utility.FieldFormatDecode(data, list.JigyoNendo.Format ?? ""),
                    Utility.FieldFormatDecode(data, list.Memo.Format ?? ""), data.LastWriteTime, System.IO.Path.GetFileName(path));
            }
            return dataSet;
        }

        /// <summary>
        /// 検索条件のフォームを表示し、OK ならシステムのフィルタの条件に検索条件を足したフィルタで一覧を表示します。
        /// </summary>
        protected void SearchFormShowProc(FormSearch form_)
        {
            if (form_.ShowDialog(this) == DialogResult.OK)
            {
                DataListFilter filter = this.userControlDataList1.SystemFilter;
                FilterItem item = form_.SearchFilter;
                // システムのフィルタ（最初のフィルタ）の条件は残す
                FilterItem baseItem = filter.FilterItems.Find(i => i.Name != item.Name);
                // The details of the first item whose name differs from the search item's are put
                // in front, so the search narrows that filter instead of replacing it.
                if (baseItem != null)
                {
                    item.FilterDetails.InsertRange(0, baseItem.FilterDetails);
                }
                // Removes any earlier item with the same name, so repeated searches replace one
                // item instead of piling up; for example, with items system and 検索結果, the new 検索結果
                // carries the system details plus the new conditions, and the old one is dropped.
                filter.FilterItems.RemoveAll(i => i.Name == item.Name);
                filter.FilterItems.Add(item);
                filter.Select(item);
            }
        }

        /// <summary>
        /// オプション設定のフォームを表示し、OK なら設定を保存して一覧を読み直します。
        /// </summary>
        protected void OptionFormShowProc(Form form_)
        {
            if (form_.ShowDialog(this) == DialogResult.OK)
            {
                ConfigManager.GetInstance().Save();
                // Applies the possibly changed tooltip setting and redraws the list, so the new
                // options show without reopening the form.
                this.SetTooltipEnable(ConfigManager.GetInstance().Setting.IsTooltipShow);
                this.userControlDataList1.Redraw();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components disposes the toolbar manager it was given in InitializeComponentBase.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
