/*
 * Sets up the main form and chooses, builds and shows its data screens. A static constructor fixes
 * the typed DataSet before any instance is made. The instance constructor then connects a
 * calculation manager to the shared _dataManager, stamps edition and version, adds a toolbar
 * button and makes three debug tools visible only in debug mode. CreateMDIForm finds the screen
 * class by reflection from a list of candidate names and passes it the same _dataManager. New and
 * opened data both run conversion and then rebuild the menus from TOP_MENU_DATA. New data also
 * loads menu rows from an embedded XML file and opens the basic-info screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Hotei37.Validating;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// メインメニュー画面クラス（生成・画面の表示・検索の状態）
    /// </summary>
    public partial class FormMain : FormMainBase
    {
        /// <summary>TopMenuInit の処理の種類</summary>
        public enum TopMenuInitType
        {
            MenuEnableSetSub,
            MenuClear,
            SetMenuList,
            AddToolPopup,
        }

        /// <summary>ライセンス（体験版か製品版か）</summary>
        private LicenseDataManager licenseDataManager;

        /// <summary>状態ボタンの Checked を戻した時の ToolClick を 1 回だけ無視する</summary>
        private bool _toolClicked;

        #region 検索・一括削除の状態

        /// <summary>一括氏名検索（社員）が最初か</summary>
        public bool IsFirstEmployeeSerch = true;
        /// <summary>一括氏名検索（受給者）が最初か</summary>
        public bool IsFirstRecipientSerch = true;
        /// <summary>不動産氏名検索が最初か</summary>
        public bool IsFirstKFUDOUSearch = true;
        /// <summary>一括削除（市町村）が最初か</summary>
        public bool IsFirstCityBulkDeletion = true;
        /// <summary>一括削除（社員）が最初か</summary>
        public bool IsFirstEmployeeBulkDeletion = true;
        /// <summary>一括削除（受給者）が最初か</summary>
        public bool IsFirstRecipientBulkDeletion = true;
        /// <summary>一括削除（不動産）が最初か</summary>
        public bool IsFirstKFUDOUBulkDeletion = true;
        /// <summary>支給日が空欄の注意（1）を表示するか</summary>
        public bool _isCautionBrankShikyubi1 = true;
        /// <summary>支給日が空欄の注意（2）を表示するか</summary>
        public bool _isCautionBrankShikyubi2 = true;

        /// <summary>社員の検索：項目・条件・位置</summary>
        public int EmployeeSerchItem;
        public string EmployeeSerchJyoken = "";
        public Point EmployeeSerchLocation;
        /// <summary>受給者の検索：項目・条件・位置</summary>
        public int RecipientSerchItem;
        public string RecipientSerchJyoken = "";
        public Point RecipientSerchLocation;
        /// <summary>不動産の検索：位置と画面ごとの項目・条件</summary>
        public Point KFUDOUSearchLocation;
        /// <summary>
        /// Keyed by screen name. Each value holds the item number as text at [0] and the condition
        /// at [1].
        /// </summary>
        private readonly Dictionary<string, string[]> _kfudouSearchItem = new Dictionary<string, string[]>();

        /// <summary>画面 formName_ の不動産の検索の項目（[0] 項目の番号、[1] 条件。まだ検索していない画面は最初の項目）</summary>
        public string[] GetKFUDOUSearchItem(string formName_)
        {
            string[] item;
            // A stored entry is returned as the same array, so writing into it changes what is
            // remembered. An unseen screen gets a new {"0", ""} on each call.
            return _kfudouSearchItem.TryGetValue(formName_, out item) ? item : new string[] { "0", "" };
        }

        /// <summary>画面 formName_ の不動産の検索の項目を覚える</summary>
        public void SetKFUDOUSearchItem(string formName_, int item_, string jyoken_)
        {
            // A later call for the same screen replaces the earlier entry, and a null condition is
            // stored as an empty string.
            _kfudouSearchItem[formName_] = new string[] { item_.ToString(), jyoken_ ?? "" };
        }

        #endregion

        /// <summary>
        /// Runs once, before the first FormMain is constructed, so DataSetType is already set when
        /// any instance code runs.
        /// </summary>
        static FormMain()
        {
            // データの T は型付き DataSet DB
            DataManager.DataSetType = typeof(DB);
        }

        public FormMain()
        {
            // Must come first, because the Toolbars lookups below need the tools that it creates.
            InitializeComponent();

            licenseDataManager = new LicenseDataManager();
            // The calculator works on the same _dataManager instance that the screens are given.
            _calcManager = new CalculateMain(_dataManager);
            _dataManager.Edition = Program.EDITION_VER.ToString();
            _dataManager.Version = Program.VERSION;

            UtilityToolbar.MakeNewToolButton(Toolbars, "控除申告書データの取込", "控除申告書データの取込(&K)", "控除申告書データの取込をします", "ファイル", "テキストファイルの読込・出力", false);

            // デバッグ用のツールはデバッグモードの時だけ
            bool debug = configManager.Setting.IsDebugMode;
            // These three tools are set visible or hidden by the debug flag, so outside debug mode
            // they are hidden.
            foreach (string key in new string[] { "デバッグ画面", "RowDataMonitor", "ＤＢデータ作成" })
            {
                Toolbars.Tools[key].SharedProps.Visible = debug;
            }
            ((StateButtonTool)Toolbars.Tools["氏名一覧"]).Checked = configManager.Setting.HoteiSetting.IsSimeiItiran;

            // Runs last, after the toolbar buttons and checked state are in place.
            MenuEnableSet();
        }

        #region 画面

        /// <summary>基本情報を表示する</summary>
        public void ShowKihonJohoTable()
        {
            // Row 0 of TOP_MENU_DATA supplies the kubun and caption for the basic-info screen.
            MDIFormShow("KKIHON", TOP_MENU_DATA[0, 0], TOP_MENU_DATA[0, 1]);
        }

        /// <summary>
        /// 画面 id の画面を作る。画面のクラスは Table_{id}、訂正（KKIHON_T_1_1_7 が 0 以外）は Table_{id}_1、
        /// 新規は Table_{id}_0、退職所得は年分 8 以降が Table_TAISYK_2/3。
        /// </summary>
        protected override FormMDIBase CreateMDIForm(string id_, string kubun_)
        {
            // A correction return is one where KKIHON_T_1_1_7 holds any non-zero value.
            bool teisei = _dataManager["KKIHON_T_1_1_7"].I != 0;
            List<string> names = new List<string>();
            if (id_ == "TAISYK")
            {
                // The year adds 2 when it is above 7, and a correction adds 1. Year 8 with a
                // correction gives Table_TAISYK_3, and year 5 without one gives Table_TAISYK_0.
                names.Add("Table_TAISYK_" + ((_dataManager["X_NENBUN"].I > 7 ? 2 : 0) + (teisei ? 1 : 0)));
            }
            // Candidates are tried in order: the variant for this mode, then the plain name, then
            // the _1 name. For a correction the _1 name appears twice, and the second entry is
            // simply tried again.
            names.Add("Table_" + id_ + (teisei ? "_1" : "_0"));
            names.Add("Table_" + id_);
            names.Add("Table_" + id_ + "_1");

            foreach (string name in names)
            {
                // Only this assembly and FormMain's namespace are searched, and a missing class
                // gives null.
                Type type = typeof(FormMain).Assembly.GetType(typeof(FormMain).Namespace + "." + name);
                if (type == null || !typeof(FormMDIBase).IsAssignableFrom(type)) continue;
                // The class needs a public constructor that takes exactly one DataManager. Without
                // it, the next candidate is tried.
                ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(DataManager) });
                if (ctor != null)
                {
                    return (FormMDIBase)ctor.Invoke(new object[] { _dataManager });
                }
            }
            // Returned when no candidate name gives a usable class.
            return null;
        }

        /// <summary>作った画面は SettingMdi で表示する</summary>
        protected override void ShowMDIForm(FormMDIBase mdi_, string id_, string kubun_, string text_)
        {
            SettingMdi(mdi_, id_, kubun_, text_);
        }

        /// <summary>帳票ツリーで、表示中の画面を選ぶ</summary>
        private void TreeActive()
        {
            if (ActiveMdiChild == null) return;
            // The search covers all levels of the tree and matches node names against the child
            // form's Name. The first match is selected.
            TreeNode[] found = TreeTyohyo.Nodes.Find(ActiveMdiChild.Name, true);
            if (found.Length > 0) TreeTyohyo.SelectedNode = found[0];
        }

        protected override void OnMdiChildActivate(EventArgs e)
        {
            // The base handling runs first, and then the tree is synced to the newly active child.
            base.OnMdiChildActivate(e);
            TreeActive();
        }

        /// <summary>コンボボックスを選択中は切り取り・貼り付けを使わない</summary>
        private void ChangeSelectComboBox(bool state_)
        {
            // Only disables cut and paste. A false argument changes nothing here.
            if (state_)
            {
                MenuEnableSetSub("切り取り", false);
                MenuEnableSetSub("貼り付け", false);
            }
        }

        /// <summary>
        /// 表示中の画面の日付の検査（isExec_ が false なら検査しない）。問題がなければ true。
        /// </summary>
        private bool DateValidating(bool isExec_)
        {
            if (!isExec_) return true;
            // A child screen that does not implement IDateValidating passes at once.
            IDateValidating c = ActiveMdiChild as IDateValidating;
            if (c == null) return true;
            CancelEventArgs ce = new CancelEventArgs(false);
            // The second argument is the negation of IsFormValidating. The check fails only when
            // the child sets Cancel on ce.
            c.DateValidating(ce, !c.IsFormValidating);
            return !ce.Cancel;
        }

        #endregion

        #region 帳票チェック

        /// <summary>帳票チェックのルール（埋め込みリソース）</summary>
        private const string SCHEMA_CHECK_RULES = "Hand.Fendevio.Hotei37.SchemaCheck.txt";

        /// <summary>帳票チェック：ルールを読み、この画面のコールバック（FormMain.cs）を渡す</summary>
        protected override Hand.Fendevio.SchemaCheck.SchemaCheckProcess CreateSchemaCheck()
        {
            Hand.Fendevio.SchemaCheck.SchemaCheckProcess process = new Hand.Fendevio.SchemaCheck.SchemaCheckProcess(_dataManager);
            // The rules are read as UTF-8 from an embedded resource. If that resource is missing,
            // the stream is null and the StreamReader constructor throws.
            using (System.IO.StreamReader reader = new System.IO.StreamReader(
                Assembly.GetExecutingAssembly().GetManifestResourceStream(SCHEMA_CHECK_RULES), System.Text.Encoding.UTF8))
            {
                process.LoadRules(reader);
            }
            // The callbacks are attached after the rules have loaded, and the process is returned
            // ready to run.
            SetSchemaCheckCallbacks(process);
            return process;
        }

        /// <summary>帳票チェックのコールバックを渡す（FormMain.SchemaCheck.cs）</summary>
        partial void SetSchemaCheckCallbacks(Hand.Fendevio.SchemaCheck.SchemaCheckProcess process_);

        #endregion

        #region データ

        /// <summary>新しいデータ：メニューのデータを入れ、メニューを作り、基本情報を表示する</summary>
        protected override void AfterDataNew()
        {
            // 表示名（NAME）も読むため、スキーマはファイルから作る
            System.Data.DataSet data = new System.Data.DataSet();
            // The menu XML is read into a plain DataSet, which is then copied into the typed
            // table.
            using (System.IO.StreamReader reader = new System.IO.StreamReader(
                Assembly.GetExecutingAssembly().GetManifestResourceStream("Hand.Fendevio.Hotei37.MenuData.xml"), System.Text.Encoding.UTF8))
            {
                data.ReadXml(reader);
            }
            // Cleared first, so that rows left from earlier data are not added twice.
            _dataManager.T.Tables["MainMenu"].Clear();
            MenuManager.AddMenuData(data.Tables["MainMenu"], _dataManager.T.Tables["MainMenu"]);
            // Order: conversion of the new data, default values, then a full recalculation.
            ConvertMain.New_Henkan(_dataManager);
            DefaultValueSetProc(_dataManager.T.Tables["MainMenu"], null);
            _calcManager.AllExecute(EventArgs.Empty);
            // Reset after those steps, so the setup changes do not count as unsaved edits.
            _dataManager.Modified = false;

            SetAllMenuList();
            ShowKihonJohoTable();
        }

        /// <summary>開いたデータ：メニューを作る</summary>
        protected override void BeforeDataOpen()
        {
            // Runs before the file is loaded into _dataManager.
            ConvertMain.BeforeLoadProc(_dataManager);
        }

        /// <summary>開いたデータ：版の違いを直し、メニューを作る</summary>
        protected override void AfterDataOpen()
        {
            // Conversion of the opened data runs before the menus are built from it.
            ConvertMain.Open(_dataManager);
            SetAllMenuList();
        }

        private void SetAllMenuList()
        {
            // Calls SetMenuList once per row of TOP_MENU_DATA, using columns 0 and 1 of that row.
            for (int i = 0; i < TOP_MENU_DATA.GetLength(0); i++)
            {
                SetMenuList(TOP_MENU_DATA[i, 0], TOP_MENU_DATA[i, 1]);
            }
        }

        #endregion
    }
}
