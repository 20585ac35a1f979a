/*
 * Base MDI parent form that owns the open data (DataManager), the two message managers and the
 * settings, and routes toolbar clicks to data, edit and screen actions. Screens open through
 * MDIFormShow, with derived forms supplying them via CreateMDIForm. Each shown child is named
 * id_kubun, and SearchChildForm, RelationChildFormClose and SchemaErrorMove rely on that name.
 * Children report state through events that switch tools on or off and update the status bar.
 * NewProc and FormOpenShowProc go through CloseProc, which may ask to save, before loading new
 * data, and each data action ends in MenuEnableSet to bring the tools back in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
    /// <summary>メイン画面のメニューの種類（印刷時の表示切替に使う）</summary>
    public enum menuType
    {
        PDFViewer,
        KOZIN,
    }

    /// <summary>
    /// メイン画面（MDI 親）の基本クラス。
    /// データの新規作成・上書き保存・閉じる・開く、編集（コピー・切り取り・貼り付け・行の操作）、
    /// ウィンドウ一覧・タブ表示、メニュー（表 MainMenu の帳票）と帳票ツリー、情報バーを受け持つ。
    /// ツールバー Toolbars・帳票ツリー TreeTyohyo は派生フォームのデザイナが作り、ToolClick を
    /// ultraToolbarsManager1_ToolClick（派生フォームの同名のメソッド）に結ぶ。
    /// </summary>
    public partial class FormMainBase
    {
        /// <summary>
        /// 新しいデータを保存する時のファイル名（自動テスト用。設定されていればダイアログを表示せず、戻り値を使う。null で取りやめ）
        /// </summary>
        public static Func<string> SaveFileNameHook;

        /// <summary>
        /// 開くデータの選択（自動テスト用。設定されていればダイアログを表示せず、戻り値のファイルを開く。null で取りやめ）
        /// </summary>
        public static Func<FormOpenBase, string> OpenDialogHook;

        /// <summary>
        /// Holds the dock and tabbed-MDI managers so that Dispose releases them together.
        /// </summary>
        private IContainer componentsBase;

        /// <summary>メニュー・ツールバー（派生フォームのデザイナが作る）</summary>
        public UltraToolbarsManager Toolbars;

        /// <summary>MDI 子フォームのタブ表示</summary>
        public UltraTabbedMdiManager ultraTabbedMdiManager1;

        /// <summary>ドッキング区画（帳票ツリー・帳票チェックの結果）</summary>
        protected UltraDockManager ultraDockManager1;

        /// <summary>帳票ツリー（派生フォームのデザイナが作る）</summary>
        protected UltraTree TreeTyohyo;

        /// <summary>情報バー（データの名前・申告の種類など）</summary>
        protected StatusStrip johoBar;

        /// <summary>データ</summary>
        protected DataManager _dataManager;

        /// <summary>計算</summary>
        protected CalcManager _calcManager;

        /// <summary>フレームワークのメッセージ（Mxxx）</summary>
        protected MahoujinCommon2.MessageManager messageManagerLambda;

        /// <summary>製品のメッセージ（HOTEIxxx）</summary>
        protected MahoujinCommon2.MessageManager messageManagerKobetu;

        /// <summary>設定</summary>
        protected ConfigManager configManager;

        /// <summary>マイナンバー印刷の注意を表示する帳票 ID</summary>
        public List<string> cautionIDList = new List<string>();

        /// <summary>行のコピーで覚えた行（列名 → 値）</summary>
        private Dictionary<string, object> copiedRow;
        /// <summary>
        /// Table name of the copied row; a paste is accepted only into a row of the same table.
        /// </summary>
        private string copiedRowTable;

        /// <summary>
        /// DataManager gets both message managers so its messages can use the framework and product
        /// sets. Toolbars and TreeTyohyo are left to the derived form's designer, so code below
        /// checks them for null.
        /// </summary>
        public FormMainBase()
        {
            this.componentsBase = new Container();
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.WindowState = FormWindowState.Maximized;

            this.configManager = ConfigManager.GetInstance();
            this.messageManagerLambda = new MahoujinCommon2.MessageManager();
            this.messageManagerKobetu = new MahoujinCommon2.MessageManager();
            this._dataManager = new DataManager();
            this._dataManager.MessageMan = this.messageManagerLambda;
            this._dataManager.MessageManKobetu = this.messageManagerKobetu;

            this.ultraDockManager1 = new UltraDockManager(this.componentsBase);
            this.ultraDockManager1.HostControl = this;
            this.ultraTabbedMdiManager1 = new UltraTabbedMdiManager(this.componentsBase);
            this.ultraTabbedMdiManager1.MdiParent = this;

            this.johoBar = new StatusStrip();
            this.johoBar.Name = "johoBar";
            this.Controls.Add(this.johoBar);
        }

        #region プロパティ

        /// <summary>メニューの種類</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public menuType MenuType { get; set; }

        /// <summary>メインメニューのバー</summary>
        private UltraToolbar MainMenuBar
        {
            get
            {
                // Null when there are no toolbars; AddToolPopup then does nothing.
                if (this.Toolbars == null) return null;
                foreach (UltraToolbar t in this.Toolbars.Toolbars)
                {
                    // The first toolbar flagged as the main menu bar is used.
                    if (t.IsMainMenuBar) return t;
                }
                return null;
            }
        }

        #endregion

        #region ツールバー

        /// <summary>
        /// ツールの処理（新規作成・上書き・閉じる・編集・ウィンドウ・メニューの帳票）。
        /// </summary>
        protected virtual void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Known keys go to fixed actions; any other tool counts as a form menu item if its Tag
            // is the {id, kubun, name} array set by SetMenuList.
            switch (e.Tool.Key)
            {
                case "新規作成":
                    this.NewProc();
                    break;
                case "上書き":
                    this.SaveProc(false);
                    break;
                case "閉じる":
                    this.CloseProc();
                    break;
                case "帳票チェック":
                    this.SchemaCheckProc();
                    break;
                case "コピー":
                case "切り取り":
                case "貼り付け":
                    this.ClipboardProc(e.Tool.Key);
                    break;
                case "行のコピー":
                case "行の貼付け":
                case "行の削除":
                    this.RowProc(e.Tool.Key);
                    break;
                case "ウィンドウリスト":
                    // An item in the window list carries the child form in its Value.
                    Form f = e.ListToolItem == null ? null : e.ListToolItem.Value as Form;
                    if (f != null) f.Activate();
                    break;
                case "タブ表示":
                    StateButtonTool tab = e.Tool as StateButtonTool;
                    // Unchecking the tab tool turns tabbed MDI off, so children show as ordinary
                    // MDI windows.
                    if (tab != null) this.ultraTabbedMdiManager1.Enabled = tab.Checked;
                    break;
                default:
                    // Tools without a three-string Tag fall through here and are ignored.
                    string[] item = e.Tool.Tag as string[];
                    if (item != null && item.Length == 3)
                    {
                        this.MDIFormShow(item[0], item[1], item[2]);
                    }
                    break;
            }
        }

        /// <summary>ツールを使えるか切り替える（無いツールは何もしない）</summary>
        public void MenuEnableSetSub(string toolKey_, bool enabled_)
        {
            // The Exists check makes a key missing from a product's toolbar a no-op instead of an
            // error.
            if (this.Toolbars != null && this.Toolbars.Tools.Exists(toolKey_))
            {
                this.Toolbars.Tools[toolKey_].SharedProps.Enabled = enabled_;
            }
        }

        /// <summary>
        /// データの状態に合わせてツールを切り替える（派生フォームは自分のツールを切り替えた後で呼ぶ）。
        /// </summary>
        public virtual void MenuEnableSet()
        {
            // Writable implies alive, so the save tool is off with no data even though IsReadOnly
            // is not consulted then.
            bool alive = this._dataManager.IsDataAlive;
            bool writable = alive && !this._dataManager.IsReadOnly;
            this.MenuEnableSetSub("上書き", writable);
            this.MenuEnableSetSub("閉じる", alive);
            this.MenuEnableSetSub("帳票チェック", alive);
            this.MenuEnableSetSub("ウィンドウリスト", this.MdiChildren.Length > 0);
            // Edit tools are forced off only when no child is active; while a child is active, its
            // ChangeCellEditState and ChangeRowEditState events set them.
            if (this.ActiveMdiChild == null)
            {
                foreach (string key in new[] { "コピー", "切り取り", "貼り付け", "行のコピー", "行の貼付け", "行の削除" })
                {
                    this.MenuEnableSetSub(key, false);
                }
            }
            // Refreshes the file name and the unsaved mark on the status bar.
            this.JohoBarChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// メインメニューの position 番目にポップアップ key を置く（既にあれば表示名と表示だけ替える）。
        /// </summary>
        public void AddToolPopup(int position_, string key_, string caption_, bool visible_)
        {
            UltraToolbar bar = this.MainMenuBar;
            if (bar == null) return;
            PopupMenuTool popup;
            if (this.Toolbars.Tools.Exists(key_))
            {
                // Reuses the existing tool; the cast assumes the key belongs to a PopupMenuTool.
                popup = (PopupMenuTool)this.Toolbars.Tools[key_];
            }
            else
            {
                popup = new PopupMenuTool(key_);
                this.Toolbars.Tools.Add(popup);
            }
            popup.SharedProps.Caption = caption_;
            popup.SharedProps.Visible = visible_;
            if (!bar.Tools.Exists(key_))
            {
                // The position is clamped to the bar's tool count, so position 10 on a bar with 4
                // tools inserts at index 4, that is, at the end.
                bar.Tools.Insert(Math.Min(position_, bar.Tools.Count), popup);
                // メニューのバーをツールの並び順で作り直す
                Control host = this.Toolbars.DockWithinContainer;
                // Clearing MainMenuStrip and detaching, then reattaching, the dock container
                // rebuilds the menu bar so the inserted popup appears in its place.
                if (host != null)
                {
                    this.MainMenuStrip = null;
                    this.Toolbars.DockWithinContainer = null;
                    this.Toolbars.DockWithinContainer = host;
                }
            }
        }

        /// <summary>
        /// 区分 kubun の帳票のメニュー（ポップアップ caption）と帳票ツリーを、表 MainMenu の表示する帳票で作り直す。
        /// </summary>
        public void SetMenuList(string kubun_, string caption_)
        {
            // Clearing comes first even without data, so closing data leaves these menus empty.
            this.MenuClear(kubun_, caption_);
            DataTable menu = this._dataManager.T.Tables["MainMenu"];
            if (!this._dataManager.IsDataAlive || menu == null) return;

            // The popup is found by its caption key; when it is missing only the tree is filled.
            PopupMenuTool popup = this.Toolbars != null && this.Toolbars.Tools.Exists(caption_) ? this.Toolbars.Tools[caption_] as PopupMenuTool : null;
            // The tree's top-level node for this caption is created if missing.
            TreeNode node = this.GetTreeNode(caption_, true);
            // Only rows of this KUBUN with VISIBLE true are listed; the filter needs a VISIBLE
            // column to exist in MainMenu.
            foreach (DataRow row in menu.Select("KUBUN = '" + kubun_.Replace("'", "''") + "' AND VISIBLE = true"))
            {
                string id = row["ID"].ToString();
                string name = menu.Columns.Contains("NAME") ? row["NAME"].ToString() : "";
                if (name == "") name = id;
                // This array becomes the Tag that ToolClick and the tree double-click pass to
                // MDIFormShow.
                string[] item = new[] { id, kubun_, name };
                if (popup != null)
                {
                    // The key id_kubun matches the child form's name; an existing button is reused
                    // so the Tools collection holds one tool per key.
                    string key = id + "_" + kubun_;
                    ButtonTool tool;
                    if (this.Toolbars.Tools.Exists(key))
                    {
                        tool = (ButtonTool)this.Toolbars.Tools[key];
                    }
                    else
                    {
                        tool = new ButtonTool(key);
                        this.Toolbars.Tools.Add(tool);
                    }
                    tool.SharedProps.Caption = name;
                    tool.Tag = item;
                    popup.Tools.Add(tool);
                }
                if (node != null)
                {
                    // The child node uses the same id_kubun key as the menu button.
                    TreeNode child = node.Nodes.Add(id + "_" + kubun_, name);
                    child.Tag = item;
                }
            }
            // Expanding shows the new entries without a click.
            if (node != null) node.Expand();
        }

        /// <summary>区分 kubun の帳票のメニューと帳票ツリーを空にする</summary>
        public void MenuClear(string kubun_, string caption_)
        {
            if (this.Toolbars != null && this.Toolbars.Tools.Exists(caption_))
            {
                PopupMenuTool popup = this.Toolbars.Tools[caption_] as PopupMenuTool;
                if (popup != null) popup.Tools.Clear();
            }
            TreeNode node = this.GetTreeNode(caption_, false);
            if (node != null) node.Nodes.Clear();
        }

        /// <summary>
        /// Finds a top-level tree node keyed by the caption, without searching deeper; with create_
        /// it adds one whose key and text are both the caption.
        /// </summary>
        private TreeNode GetTreeNode(string caption_, bool create_)
        {
            if (this.TreeTyohyo == null) return null;
            TreeNode[] found = this.TreeTyohyo.Nodes.Find(caption_, false);
            if (found.Length > 0) return found[0];
            return create_ ? this.TreeTyohyo.Nodes.Add(caption_, caption_) : null;
        }

        /// <summary>帳票ツリーの帳票を開く（派生フォームのデザイナが NodeMouseDoubleClick に結ぶ）</summary>
        protected void TreeTyohyo_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Nodes without the three-string Tag, such as the caption nodes, are ignored.
            string[] item = e.Node.Tag as string[];
            if (item != null && item.Length == 3)
            {
                this.MDIFormShow(item[0], item[1], item[2]);
            }
        }

        /// <summary>
        /// 印字設定・印刷プレビューなど、選択中の画面によって使えるツールか（製品が決める）
        /// </summary>
        protected virtual bool GetProcessSelectToolEnable(string processType_, string formName_)
        {
            return false;
        }

        /// <summary>
        /// 画面の大きさ・位置など、保存した設定を初期状態に戻す。戻したら true。
        /// </summary>
        protected virtual bool UltraSettingReset()
        {
            // Drops every saved form setting and writes the settings at once, so the reset
            // survives a crash before closing.
            this.configManager.Setting.FormSettings.Clear();
            this.configManager.Save();
            return true;
        }

        /// <summary>旧版のリストを新しい版へ移す（製品が必要なら上書きする）</summary>
        protected virtual void OldListMove()
        {
        }

        #endregion

        #region 画面

        /// <summary>
        /// 画面を開く（開いていれば前に出す）。画面は CreateMDIForm で作り、ShowMDIForm で表示する。
        /// </summary>
        public virtual void MDIFormShow(string id_, string kubun_, string text_)
        {
            // Screens open only while data is open.
            if (!this._dataManager.IsDataAlive) return;
            // An open screen with the same id_kubun name is brought forward instead of creating a
            // second copy.
            Form open = this.SearchChildForm(id_ + "_" + kubun_);
            if (open != null)
            {
                open.Activate();
                return;
            }
            // A null result means the product has no such screen; nothing is shown and tools stay
            // as they were.
            FormMDIBase mdi = this.CreateMDIForm(id_, kubun_);
            if (mdi != null)
            {
                this.ShowMDIForm(mdi, id_, kubun_, text_);
                this.MenuEnableSet();
            }
        }

        /// <summary>画面 id の画面を作る（製品が上書きする）。無ければ null。</summary>
        protected virtual FormMDIBase CreateMDIForm(string id_, string kubun_)
        {
            return null;
        }

        /// <summary>
        /// 作った画面を MDI 子フォームとして表示する（名前 id_kubun、状態の通知を結ぶ）。
        /// </summary>
        protected virtual void ShowMDIForm(FormMDIBase mdi_, string id_, string kubun_, string text_)
        {
            // Layout is suspended so setup changes don't lay out the form repeatedly before Show.
            mdi_.SuspendLayout();
            mdi_.ControlScroll();
            // The name is set before Show so SearchChildForm can find this screen by id_kubun.
            mdi_.Name = id_ + "_" + kubun_;
            mdi_.Text = text_;
            mdi_.MdiParent = this;
            mdi_.MessageMan = this.messageManagerKobetu;
            // Handlers are attached before Show so the child's first state reports already reach
            // the parent.
            mdi_.ChangeOverWriteState += new FormMDIBase.InvokeChangeState(this.ChangeOverWeiteState);
            mdi_.ChangeRowEditState += new FormMDIBase.InvokeChangeRowsEditState(this.ChangeRowEditState);
            mdi_.ChangeCellEditState += new FormMDIBase.InvokeChangeCellEditState(this.ChangeCellEditState);
            mdi_.ChangeSaveState += new FormMDIBase.InvokeChangeSaveState(this.ChangeSaveState);
            mdi_.ChangePageState += new FormMDIBase.InvokeChangePageState(this.ChangePageState);
            mdi_.Validating += new CancelEventHandler(this.FormMDIBase_Validating);
            mdi_.LostFocus += new EventHandler(this.FormMDIBase_LostFocus);
            // With EnablePreventFocusChange, a Validating cancel keeps focus inside the child.
            mdi_.AutoValidate = AutoValidate.EnablePreventFocusChange;
            mdi_.Show();
            mdi_.CalcColor = this.configManager.Setting.ColorIndex;
            mdi_.ResumeLayout();
            mdi_.Activate();
        }

        /// <summary>名前（id_kubun）の子フォーム（開いていなければ null）</summary>
        public Form SearchChildForm(string name_)
        {
            foreach (Form f in this.MdiChildren)
            {
                // Disposed forms still listed are skipped, so a closing form is not returned.
                if (f.Name == name_ && !f.IsDisposed) return f;
            }
            return null;
        }

        /// <summary>画面 id の子フォーム（区分を問わない）を閉じる（開き直して行を読み直すため）</summary>
        public void RelationChildFormClose(string id_)
        {
            // MdiChildren returns a new array, so closing forms inside the loop does not disturb
            // the iteration.
            foreach (Form f in this.MdiChildren)
            {
                // The trailing underscore keeps matches exact: for "A01", "A01_1" is closed but
                // "A010_1" is not.
                if (f.Name.StartsWith(id_ + "_", StringComparison.Ordinal))
                {
                    f.Close();
                    f.Dispose();
                }
            }
        }

        /// <summary>全ての子フォームをデータから表示し直す</summary>
        public void RedrawMDIChildren()
        {
            foreach (Form f in this.MdiChildren)
            {
                FormMDIBase mdi = f as FormMDIBase;
                // Disposed children are skipped; each remaining screen reloads its display from
                // the data.
                if (mdi != null && !mdi.IsDisposed) mdi.DBReDraw();
            }
        }

        /// <summary>子フォームの検査（FormValidating が false なら離れない）</summary>
        protected void FormMDIBase_Validating(object sender, CancelEventArgs e)
        {
            FormMDIBase mdi = sender as FormMDIBase;
            // Cancelling keeps focus in the child until FormValidating succeeds.
            if (mdi != null && !mdi.FormValidating()) e.Cancel = true;
        }

        /// <summary>子フォームがフォーカスを失った：入力中の値を書き戻す</summary>
        protected void FormMDIBase_LostFocus(object sender, EventArgs e)
        {
            FormMDIBase mdi = sender as FormMDIBase;
            // The value being edited is written back when the child loses focus, so a switch to
            // another screen doesn't lose it.
            if (mdi != null) mdi.Row.ExecuteLeaveCellEx();
        }

        /// <summary>開いている画面をすべて閉じる</summary>
        public void CloseMdiChild()
        {
            // Works over a copy of the child list, so closing and disposing inside the loop is
            // fine.
            foreach (Form f in this.MdiChildren)
            {
                f.Close();
                f.Dispose();
            }
        }

        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);
            // Tool states follow the newly active child, including the edit tools being turned off
            // when none is active.
            this.MenuEnableSet();
        }

        #endregion

        #region 状態の通知（子フォームから）

        /// <summary>上書き/挿入モード</summary>
        protected virtual void ChangeOverWeiteState(bool state_)
        {
            // Shown on the status bar item named "入力モード" as 上書き or 挿入.
            this.SetHojinJohoBarCaption("入力モード", "入力", state_ ? "上書き" : "挿入");
        }

        /// <summary>セルが編集できるか（切り取り・貼り付け）</summary>
        protected virtual void ChangeCellEditState(bool isEdit_)
        {
            // Copy is on whenever a cell reports; cut and paste follow whether the cell may be
            // edited.
            this.MenuEnableSetSub("コピー", true);
            this.MenuEnableSetSub("切り取り", isEdit_);
            this.MenuEnableSetSub("貼り付け", isEdit_);
        }

        /// <summary>データが変更されたか</summary>
        protected virtual void ChangeSaveState(bool isModified_)
        {
            // The save tool depends on open, writable data rather than isModified_; the status bar
            // refresh adds or removes the " *" mark.
            this.MenuEnableSetSub("上書き", this._dataManager.IsDataAlive && !this._dataManager.IsReadOnly);
            this.JohoBarChange(this, EventArgs.Empty);
        }

        /// <summary>明細のページ</summary>
        protected virtual void ChangePageState(PageState pageState_)
        {
            // Example: CurrentPage 2 and MaxPage 5 show "頁：2/5"; a MaxPage of 0 gives an empty
            // value, which hides the item.
            this.SetHojinJohoBarCaption("頁", "頁", pageState_.MaxPage > 0 ? pageState_.CurrentPage + "/" + pageState_.MaxPage : "");
        }

        /// <summary>行の編集（コピー・貼り付け・削除）の可否</summary>
        protected virtual void ChangeRowEditState(RowEditState rowEditState_)
        {
            bool writable = !this._dataManager.IsReadOnly;
            this.MenuEnableSetSub("行のコピー", rowEditState_.IsCopy);
            // Row paste also needs a row copied earlier and data that may be written.
            this.MenuEnableSetSub("行の貼付け", writable && rowEditState_.IsCopy && this.copiedRow != null);
            this.MenuEnableSetSub("行の削除", writable && rowEditState_.IsDelete);
        }

        #endregion

        #region 情報バー

        /// <summary>情報バーの表示を更新する（データの名前）</summary>
        protected virtual void JohoBarChange(object sender_, EventArgs eventArgs_)
        {
            // Stays empty when no data is open, which hides the item.
            string file = "";
            if (this._dataManager.IsDataAlive)
            {
                // New data without a path shows "(新規データ)"; a modified "sample.dat" shows
                // "sample.dat *".
                file = string.IsNullOrEmpty(this._dataManager.FilePath) ? "(新規データ)" : Path.GetFileName(this._dataManager.FilePath);
                if (this._dataManager.Modified) file += " *";
            }
            this.SetHojinJohoBarCaption("ファイル", "データ", file);
        }

        /// <summary>情報バーの項目 caption に「propertyCaption：value」を表示する（value が空なら隠す）</summary>
        protected void SetHojinJohoBarCaption(string caption_, string propertyCaption_, string value_)
        {
            // The label is found by Name equal to caption_ and created on first use with a right
            // border.
            ToolStripItem[] found = this.johoBar.Items.Find(caption_, false);
            ToolStripItem label = found.Length > 0 ? found[0] : null;
            if (label == null)
            {
                label = new ToolStripStatusLabel { Name = caption_, BorderSides = ToolStripStatusLabelBorderSides.Right };
                this.johoBar.Items.Add(label);
            }
            label.Text = propertyCaption_ + "：" + value_;
            // The text is set even when hidden, but an empty value never shows.
            label.Visible = !string.IsNullOrEmpty(value_);
        }

        #endregion

        #region データ（新規作成・開く・保存・閉じる）

        /// <summary>新しいデータを作る（開いているデータは閉じる）。作ったら true。</summary>
        protected bool NewProc()
        {
            // If the user cancels closing the current data, no new data is made.
            if (!this.CloseProc()) return false;
            this._dataManager.New();
            this.AfterDataNew();
            // Modified is cleared after AfterDataNew, so defaults written by the product don't
            // count as unsaved changes.
            this._dataManager.Modified = false;
            this.MenuEnableSet();
            return true;
        }

        /// <summary>新しいデータを作った後（製品がメニュー・既定値を作る）</summary>
        protected virtual void AfterDataNew()
        {
        }

        /// <summary>ファイルを読む前（製品が変換の準備をする）</summary>
        protected virtual void BeforeDataOpen()
        {
        }

        /// <summary>ファイルを読んだ後（製品が旧版の変換・メニューの更新をする）</summary>
        protected virtual void AfterDataOpen()
        {
        }

        /// <summary>データを閉じた後</summary>
        protected virtual void AfterDataClose()
        {
        }

        /// <summary>
        /// データを開くフォームを表示し、選ばれたファイルを開く。開いたら true。
        /// propertyEdit_ はデータの情報を編集するダイアログ（開くフォームの持ち主として渡す）。
        /// </summary>
        public bool FormOpenShowProc(FormOpenBase formOpen_, string title_, string code_, Form propertyEdit_)
        {
            formOpen_.Text = title_;
            // The form gets code_ through Tag and shares this form's data and message managers.
            formOpen_.Tag = code_;
            formOpen_.DataManager = this._dataManager;
            formOpen_.MessageMan = this.messageManagerLambda;
            formOpen_.MessageManKobetu = this.messageManagerKobetu;
            string path;
            // The hook skips the dialog; a null or empty path from it cancels.
            if (OpenDialogHook != null)
            {
                path = OpenDialogHook(formOpen_);
            }
            else
            {
                if (formOpen_.ShowDialog(this) != DialogResult.OK) return false;
                List<string> selected = formOpen_.userControlDataList1.SelectDatas;
                // Only the first selected entry is opened.
                path = selected.Count > 0 ? selected[0] : null;
            }
            // The current data is closed only after a file is chosen, so cancelling the dialog
            // keeps it open.
            if (string.IsNullOrEmpty(path) || !this.CloseProc()) return false;

            Cursor old = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.BeforeDataOpen();
                this._dataManager.Open(path);
                // InvokeEvent is saved before AfterDataOpen and restored after, so changes the
                // product makes to it don't persist.
                bool invoke = this._dataManager.InvokeEvent;
                this.AfterDataOpen();
                this._dataManager.InvokeEvent = invoke;
                // Conversions done in AfterDataOpen don't count as unsaved changes.
                this._dataManager.Modified = false;
            }
            catch (Exception ex)
            {
                // On failure the half-opened data is closed and the form menus cleared before
                // message M3 reports the path and error text.
                this._dataManager.Close();
                MenuResetAll();
                this.messageManagerLambda.MessageShow("M3", path, ex.Message);
                return false;
            }
            finally
            {
                this.Cursor = old;
                // Runs on success and failure alike, restoring the cursor and bringing the tools
                // in step.
                this.MenuEnableSet();
            }
            return true;
        }

        /// <summary>オプション設定のフォームを表示し、OK なら設定を保存して画面に反映する</summary>
        public void OptionFormShowProc(Form form_)
        {
            // Settings are saved only on OK.
            if (form_.ShowDialog(this) != DialogResult.OK) return;
            this.configManager.Save();
            foreach (Form f in this.MdiChildren)
            {
                FormMDIBase mdi = f as FormMDIBase;
                // The chosen color is applied to every open screen.
                if (mdi != null) mdi.CalcColor = this.configManager.Setting.ColorIndex;
            }
            this.MenuEnableSet();
        }

        /// <summary>
        /// 上書き保存する。新しいデータはファイル名を尋ねる（isSaveAs_ なら常に尋ねる）。保存したら true。
        /// </summary>
        public bool SaveProc(bool isSaveAs_)
        {
            // No data or read-only data: nothing is saved.
            if (!this._dataManager.IsDataAlive || this._dataManager.IsReadOnly) return false;
            FormMDIBase active = this.ActiveMdiChild as FormMDIBase;
            if (active != null)
            {
                active.Row.ExecuteLeaveCellEx();
                // A screen that fails validation stops the save.
                if (!active.FormValidating()) return false;
            }
            string path = this._dataManager.FilePath;
            // New data has no path yet, so the name is asked for; a cancelled dialog or null hook
            // result aborts.
            if (isSaveAs_ || string.IsNullOrEmpty(path))
            {
                path = this.GetSaveFileName();
                if (string.IsNullOrEmpty(path)) return false;
            }
            try
            {
                // Any exception becomes message M2 with the path and text, and false is returned;
                // the tools are brought in step either way.
                this._dataManager.Save(path);
            }
            catch (Exception ex)
            {
                this.messageManagerLambda.MessageShow("M2", path, ex.Message);
                return false;
            }
            finally
            {
                this.MenuEnableSet();
            }
            return true;
        }

        /// <summary>保存するファイル名を尋ねる（取りやめは null）</summary>
        private string GetSaveFileName()
        {
            // The hook skips the dialog; it returns null to cancel.
            if (SaveFileNameHook != null) return SaveFileNameHook();
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = "データの保存";
                dialog.Filter = "データファイル (*.dat)|*.dat|すべてのファイル (*.*)|*.*";
                dialog.DefaultExt = "dat";
                dialog.AddExtension = true;
                string dir = this.configManager.Setting.SelectDirectory;
                // The dialog starts in the last used folder if it still exists.
                if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir)) dialog.InitialDirectory = dir;
                if (dialog.ShowDialog(this) != DialogResult.OK) return null;
                // The folder is remembered for next time; the settings are written when the main
                // form closes.
                this.configManager.Setting.SelectDirectory = Path.GetDirectoryName(dialog.FileName);
                return dialog.FileName;
            }
        }

        /// <summary>
        /// データを閉じる。変更があれば保存するか尋ねる（キャンセルなら閉じずに false）。
        /// </summary>
        protected bool CloseProc()
        {
            // With nothing open, closing succeeds at once.
            if (!this._dataManager.IsDataAlive) return true;
            FormMDIBase active = this.ActiveMdiChild as FormMDIBase;
            if (active != null) active.Row.ExecuteLeaveCellEx();
            // Read-only data closes without asking to save.
            if (this._dataManager.Modified && !this._dataManager.IsReadOnly)
            {
                // "Yes" saves, and a failed save keeps the data open; "No" discards the changes;
                // any other answer cancels the close.
                switch (this.messageManagerLambda.MessageShow("M1"))
                {
                    case "Yes":
                        if (!this.SaveProc(false)) return false;
                        break;
                    case "No":
                        break;
                    default:
                        return false;
                }
            }
            // Screens close before the data so none outlive it; the copied row is dropped because
            // it came from the closed data.
            this.CloseMdiChild();
            this._dataManager.Close();
            this.copiedRow = null;
            this.MenuResetAll();
            this.AfterDataClose();
            this.MenuEnableSet();
            return true;
        }

        /// <summary>帳票のメニューとツリーを全て空にする</summary>
        private void MenuResetAll()
        {
            if (this.Toolbars != null)
            {
                foreach (ToolBase t in this.Toolbars.Tools)
                {
                    PopupMenuTool popup = t as PopupMenuTool;
                    // Only popups whose first tool carries a string[] Tag, as SetMenuList makes
                    // them, are emptied; other menus are kept.
                    if (popup != null && popup.Tools.Count > 0 && popup.Tools[0].Tag is string[]) popup.Tools.Clear();
                }
            }
            if (this.TreeTyohyo != null) this.TreeTyohyo.Nodes.Clear();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // A cancelled save question keeps the application open.
            if (!e.Cancel && !this.CloseProc()) e.Cancel = true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                // A failure writing settings is swallowed so the form still closes.
                this.configManager.Save();
            }
            catch (Exception)
            {
            }
            base.OnFormClosed(e);
        }

        #endregion

        #region 編集

        /// <summary>入力中のテキストボックス（無ければ null）</summary>
        private TextBoxBase GetActiveTextBox()
        {
            FormMDIBase mdi = this.ActiveMdiChild as FormMDIBase;
            // The grid's cell editor is used first; otherwise the search goes down through nested
            // containers' ActiveControl to the focused text box.
            if (mdi != null && mdi.Row.Editor is TextBoxBase) return (TextBoxBase)mdi.Row.Editor;
            Form child = this.ActiveMdiChild;
            Control c = child == null ? null : child.ActiveControl;
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null) c = ((ContainerControl)c).ActiveControl;
            return c as TextBoxBase;
        }

        private void ClipboardProc(string key_)
        {
            TextBoxBase box = this.GetActiveTextBox();
            if (box == null) return;
            switch (key_)
            {
                case "コピー":
                    box.Copy();
                    break;
                case "切り取り":
                    // Cut and paste leave a read-only box alone; copy is always allowed.
                    if (!box.ReadOnly) box.Cut();
                    break;
                case "貼り付け":
                    if (!box.ReadOnly) box.Paste();
                    break;
            }
        }

        /// <summary>行のコピー・貼り付け・削除（入力中のレコードの行）</summary>
        private void RowProc(string key_)
        {
            FormMDIBase mdi = this.ActiveMdiChild as FormMDIBase;
            if (mdi == null) return;
            // The pending edit is committed so the copy or delete sees the current values.
            mdi.Row.ExecuteLeaveCellEx();
            DataRow row = mdi.GetActiveRow();
            if (row == null) return;
            switch (key_)
            {
                case "行のコピー":
                    // Each copy starts a new dictionary and leaves out the key columns, so a paste
                    // never changes which row it is.
                    this.copiedRow = new Dictionary<string, object>();
                    this.copiedRowTable = row.Table.TableName;
                    foreach (DataColumn c in row.Table.Columns)
                    {
                        if (!IsRowKeyColumn(c.ColumnName)) this.copiedRow[c.ColumnName] = row[c];
                    }
                    break;
                case "行の貼付け":
                    // The paste is ignored when nothing was copied, the table differs, or the data
                    // is read-only.
                    if (this.copiedRow == null || this.copiedRowTable != row.Table.TableName || this._dataManager.IsReadOnly) return;
                    // BeginEdit/EndEdit group the column writes into one row change.
                    row.BeginEdit();
                    foreach (KeyValuePair<string, object> kv in this.copiedRow) row[kv.Key] = kv.Value;
                    row.EndEdit();
                    mdi.DBReDraw();
                    break;
                case "行の削除":
                    if (this._dataManager.IsReadOnly) return;
                    // The screen's own RowDelete goes first; if it returns false, the row is
                    // deleted through DataManager.
                    if (!mdi.RowDelete()) this._dataManager.DBRowEdit(row, DBEditType.Delete);
                    mdi.DBReDraw();
                    break;
            }
            this.MenuEnableSet();
        }

        /// <summary>行を識別する列（貼り付けで上書きしない）</summary>
        private static bool IsRowKeyColumn(string column_)
        {
            // VIEWIDX and C1 keep the target row's values on paste.
            return column_ == "VIEWIDX" || column_ == "C1";
        }

        #endregion

        #region マイナンバー

        /// <summary>マイナンバーの ID を消す（製品が上書きする）</summary>
        public virtual void DeleteMyNumberIDFromLambda(bool IsLocalDel)
        {
        }

        /// <summary>法人番号・名寄せ用 ID の取得漏れがあるか（製品が上書きする）</summary>
        public virtual bool CheckNewMyNumberId()
        {
            return false;
        }

        /// <summary>帳票の表示の前（入力中の値を確定する）</summary>
        protected virtual void BeforeTyouhyouShow(string tableKey_)
        {
        }

        /// <summary>マイナンバー印刷の注意を出す状態か（保管しているマイナンバーがあり、注意を止めていない）</summary>
        public bool MessageShowCautionPrePrint()
        {
            // Null when the cipher data has no DataSet or no NUMBER1 table.
            DataTable numbers = this._dataManager.CipherD.T == null ? null : this._dataManager.CipherD.T.Tables["NUMBER1"];
            // True only when the caution flag is still on and NUMBER1 holds at least one row.
            return this._dataManager.IsCautionMynumberPrint && numbers != null && numbers.Rows.Count > 0;
        }

        /// <summary>帳票がマイナンバー印刷の注意の対象か</summary>
        public bool MessageShowCautionJyoken(string id_, string name_, bool isPreview_)
        {
            // Only id_ decides; the name and the preview flag don't affect the result.
            return this.cautionIDList.Contains(id_);
        }

        /// <summary>マイナンバーを印字する設定か（マスクしない）</summary>
        public bool GetMynumberMaskIsPrint(string id_)
        {
            return this._dataManager["X_Cloud"].I != 9;
        }

        /// <summary>クラウドにサインインする（このフレームワークにクラウドは無いので常に false）</summary>
        public bool SignInCloud(Hand.Fendevio.FendevioCipher.ForgetPasswordType type_)
        {
            // The result is LinkD's IsLogin; type_ is not used.
            return this._dataManager.LinkD.IsLogin;
        }

        /// <summary>
        /// 印刷前のマイナンバーの注意。注意を表示したらメッセージ ID とボタン（"M160Yes" など）、表示しなければ ""。
        /// </summary>
        public string MessageShowCautionPrint(string id_, string name_, bool[] range_, string[] teishutsuType_)
        {
            // No caution for forms outside cautionIDList or when GetMynumberMaskIsPrint is false.
            if (!this.MessageShowCautionJyoken(id_, name_, false) || !this.GetMynumberMaskIsPrint(id_)) return "";
            // When a range is given and none of its entries is true, nothing is asked: {false,
            // false} returns "".
            if (range_ != null && Array.IndexOf(range_, true) < 0) return "";
            string answer = this.messageManagerLambda.MessageShow("M160", name_);
            // A checked box in the message turns the caution off for later prints.
            this._dataManager.IsCautionMynumberPrint = !this.messageManagerLambda.MessageCheck;
            // Example: answering Yes returns "M160Yes".
            return "M160" + answer;
        }

        /// <summary>印刷プレビューの前のマイナンバーの注意。続けるなら true。</summary>
        public bool MessageShowCautionPrintPreview(string id_, string docName_, int rowIndex_, bool isFirst_, bool isModified_)
        {
            // Unmodified previews, and data without stored numbers, go ahead without a caution.
            if (!isModified_ || !this.MessageShowCautionPrePrint()) return true;
            // Only a "No" answer stops the preview; "" or any other answer continues.
            return this.MessageShowCautionPrint(id_, docName_, null, null) != "M160No";
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Components are disposed once; setting the field to null makes a second call skip
            // them.
            if (disposing && this.componentsBase != null)
            {
                this.componentsBase.Dispose();
                this.componentsBase = null;
            }
            base.Dispose(disposing);
        }
    }
}
