using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace Hand.Fendevio.Hotei37
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>入力画面のメニュー</summary>
        private ContextMenuStrip contextMenuStrip1;

        /// <summary>帳票チェックのエラー一覧</summary>
        private Hand.Fendevio.SchemaCheck.UserControlSchemaError ucSchemaError;

        /// <summary>
        /// 帳票の区分（メニュー）。[i,0]＝区分（MainMenu の KUBUN）、[i,1]＝メニューの名前（ツールのキー）。
        /// </summary>
        public string[,] TOP_MENU_DATA = new string[,]
        {
            { "KIHON", "基本情報" },
            { "NENTYO", "年末調整" },
            { "TYOSYO", "支払調書" },
            { "GOKEI", "合計表" },
            { "NOFU", "納付書" },
            { "HIKYO", "非居住者" },
            { "ITIRAN", "一覧表" },
            { "MYNUM", "マイナンバー" },
            { "DENSHI", "電子提出" },
            { "HAITO", "配当" },
        };

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Toolbars = new UltraToolbarsManager(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.TreeTyohyo = new UltraTree();
            this.ucSchemaError = new Hand.Fendevio.SchemaCheck.UserControlSchemaError();
            ((System.ComponentModel.ISupportInitialize)(this.Toolbars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeTyohyo)).BeginInit();
            this.SuspendLayout();

            //
            // ツール
            //
            this.Toolbars.Tools.AddRange(new ToolBase[]
            {
                Popup("ファイル", "ファイル(&F)"),
                Button("新規作成", "新規作成(&N)", "新しいデータを作成します", Keys.Control | Keys.N),
                Button("開く", "開く(&O)...", "データを開きます", Keys.Control | Keys.O),
                Button("上書き", "上書き保存(&S)", "データを保存します", Keys.Control | Keys.S),
                Button("閉じる", "閉じる(&C)", "データを閉じます", Keys.None),
                Button("バックアップ", "バックアップ(&B)...", "データをバックアップします", Keys.None),
                Button("リストア", "リストア(&R)...", "バックアップしたデータを元に戻します", Keys.None),
                Button("削除", "削除(&D)...", "データを削除します", Keys.None),
                Button("ステータス変更", "ステータス変更(&T)...", "データのステータスを変更します", Keys.None),
                Button("税理士基本情報一括変更", "税理士基本情報一括変更(&Z)...", "複数のデータの税理士情報を一括で変更します", Keys.None),
                Button("データ繰越B", "データの繰越(&K)...", "前年のデータを今年のデータに繰り越します", Keys.None),
                Button("データ変換", "前年度データの読込(&V)...", "前年度のデータを読み込みます", Keys.None),
                Button("修正申告データ作成", "訂正データの作成(&E)...", "提出済みのデータから訂正用のデータを作成します", Keys.None),
                Popup("テキストファイルの読込・出力", "テキストファイルの読込・出力(&X)"),
                Popup("読込2", "読込(&I)"),
                Button("社員情報", "社員情報(&S)...", "社員情報をテキストファイルから読み込みます", Keys.None),
                Button("市町村情報", "市町村情報(&C)...", "市町村情報をテキストファイルから読み込みます", Keys.None),
                Button("受給者(報酬料金等)情報", "受給者(報酬料金等)情報(&J)...", "受給者(報酬料金等)情報をテキストファイルから読み込みます", Keys.None),
                Button("受給者(不動産)情報", "受給者(不動産)情報(&F)...", "受給者(不動産)情報をテキストファイルから読み込みます", Keys.None),
                Button("給与データ", "給与データ(&K)...", "給与データをテキストファイルから読み込みます", Keys.None),
                Button("賞与データ", "賞与データ(&B)...", "賞与データをテキストファイルから読み込みます", Keys.None),
                Button("支払毎入力(報酬料金等)", "支払毎入力(報酬料金等)(&G)...", "支払毎入力のデータをテキストファイルから読み込みます", Keys.None),
                Button("出力", "出力(&O)...", "データをテキストファイルに出力します", Keys.None),
                Popup("印刷", "印刷(&P)"),
                Button("印刷プレビュー", "印刷プレビュー(&V)", "表示中の帳票を印刷プレビューします", Keys.Control | Keys.P),
                Button("印字設定", "印字設定(&I)...", "表示中の帳票の印字設定をします", Keys.None),
                Button("白紙印刷", "白紙印刷(&W)...", "帳票を白紙に印刷します", Keys.None),
                Button("白紙A5印刷", "白紙A5印刷(&5)...", "帳票をA5の白紙に印刷します", Keys.None),
                Button("OCR印刷", "OCR印刷(&O)...", "OCR用紙に印刷します", Keys.None),
                Button("あて名印刷", "あて名印刷(&A)...", "あて名を印刷します", Keys.None),
                Button("法定調書のPDF出力", "法定調書のPDF出力(&D)...", "法定調書をPDFファイルに出力します", Keys.None),
                Button("帳票チェック", "帳票チェック(&Y)", "データを帳票の規則で検査し、誤りの一覧を表示します", Keys.None),
                Button("設定", "設定(&O)...", "オプションを設定します", Keys.None),
                Popup("編集", "編集(&E)"),
                Button("コピー", "コピー(&C)", "選択した文字をコピーします", Keys.None),
                Button("切り取り", "切り取り(&T)", "選択した文字を切り取ります", Keys.None),
                Button("貼り付け", "貼り付け(&P)", "文字を貼り付けます", Keys.None),
                Button("行のコピー", "行のコピー(&L)", "現在のカーソル位置の行をコピーします", Keys.None),
                Button("行の貼付け", "行の貼付け(&A)", "コピーした行を現在のカーソル位置の行に貼り付けます", Keys.None),
                Button("行の削除", "行の削除(&D)", "現在のカーソル位置の行を削除します", Keys.None),
                Popup("ウィンドウ", "ウィンドウ(&W)"),
                WindowList("ウィンドウリスト", "ウィンドウの一覧(&L)"),
                State("タブ表示", "タブ表示(&T)", "画面をタブで切り替えて表示します", true),
                State("氏名一覧", "氏名一覧(&N)", "画面の左に氏名の一覧を表示します", false),
                Popup("ヘルプ", "ヘルプ(&H)"),
                Button("目次", "目次(&C)", "操作説明書を表示します", Keys.None),
                Button("バージョン情報", "バージョン情報(&A)...", "バージョン情報を表示します", Keys.None),
                Button("SystemInfo", "システム情報(&S)", "システム情報をクリップボードにコピーします", Keys.None),
                Button("デバッグ画面", "デバッグ画面", "", Keys.None),
                Button("RowDataMonitor", "RowDataMonitor", "", Keys.None),
                Button("ＤＢデータ作成", "ＤＢデータ作成", "", Keys.None),
            });
            for (int i = 0; i < this.TOP_MENU_DATA.GetLength(0); i++)
            {
                this.Toolbars.Tools.Add(Popup(this.TOP_MENU_DATA[i, 1], "(&" + (i + 1) + ")" + this.TOP_MENU_DATA[i, 1]));
            }

            // ファイル
            ToolsIn("ファイル", "新規作成", "開く", "上書き", "閉じる");
            ToolsIn("ファイル", true, "バックアップ", "リストア", "削除", "ステータス変更", "税理士基本情報一括変更", "データ繰越B", "データ変換", "修正申告データ作成");
            ToolsIn("ファイル", true, "テキストファイルの読込・出力");
            ToolsIn("ファイル", true, "帳票チェック", "印刷", "設定");
            ToolsIn("テキストファイルの読込・出力", "読込2", "出力");
            ToolsIn("読込2", "社員情報", "市町村情報", "受給者(報酬料金等)情報", "受給者(不動産)情報", "給与データ", "賞与データ", "支払毎入力(報酬料金等)");
            ToolsIn("印刷", "印刷プレビュー", "印字設定");
            ToolsIn("印刷", true, "白紙印刷", "白紙A5印刷", "OCR印刷", "あて名印刷", "法定調書のPDF出力");
            // 編集
            ToolsIn("編集", "コピー", "切り取り", "貼り付け");
            ToolsIn("編集", true, "行のコピー", "行の貼付け", "行の削除");
            // ウィンドウ
            ToolsIn("ウィンドウ", "ウィンドウリスト", "タブ表示", "氏名一覧");
            // ヘルプ
            ToolsIn("ヘルプ", "目次");
            ToolsIn("ヘルプ", true, "バージョン情報", "SystemInfo");
            ToolsIn("ヘルプ", true, "デバッグ画面", "RowDataMonitor", "ＤＢデータ作成");

            //
            // メニューのバー：ファイル・編集・帳票の区分（2～11 番目）・ウィンドウ・ヘルプ
            //
            UltraToolbar menuBar = new UltraToolbar("MainMenu");
            menuBar.IsMainMenuBar = true;
            menuBar.Text = "メニュー";
            this.Toolbars.Toolbars.Add(menuBar);
            menuBar.Tools.AddTool("ファイル");
            menuBar.Tools.AddTool("編集");
            for (int i = 0; i < this.TOP_MENU_DATA.GetLength(0); i++)
            {
                menuBar.Tools.AddTool(this.TOP_MENU_DATA[i, 1]);
            }
            menuBar.Tools.AddTool("ウィンドウ");
            menuBar.Tools.AddTool("ヘルプ");

            //
            // 標準のツールバー
            //
            UltraToolbar standard = new UltraToolbar("Standard");
            standard.Text = "標準";
            this.Toolbars.Toolbars.Add(standard);
            foreach (string key in new string[] { "新規作成", "開く", "上書き", "閉じる", "印刷プレビュー", "コピー", "切り取り", "貼り付け", "行のコピー", "行の貼付け", "行の削除" })
            {
                ToolBase tool = standard.Tools.AddTool(key);
                tool.InstanceBeginsGroup = key == "印刷プレビュー" || key == "コピー" || key == "行のコピー";
            }
            this.Toolbars.ToolbarSettings.ShowToolTips = DefaultableBoolean.True;
            this.Toolbars.DockWithinContainer = this;
            this.Toolbars.ToolClick += new ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);

            //
            // contextMenuStrip1（入力画面の右クリック）
            //
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            foreach (string key in new string[] { "コピー", "切り取り", "貼り付け", "行のコピー", "行の貼付け", "行の削除" })
            {
                ToolBase tool = this.Toolbars.Tools[key];
                ToolStripMenuItem item = new ToolStripMenuItem(tool.SharedProps.Caption);
                item.Tag = tool;
                item.Click += (s, e) => this.ultraToolbarsManager1_ToolClick(this.Toolbars, new ToolClickEventArgs(tool, null));
                this.contextMenuStrip1.Items.Add(item);
            }
            this.contextMenuStrip1.Opening += (s, e) =>
            {
                foreach (ToolStripItem item in this.contextMenuStrip1.Items)
                {
                    item.Enabled = ((ToolBase)item.Tag).SharedProps.Enabled;
                }
            };

            //
            // TreeTyohyo（帳票のツリー）
            //
            this.TreeTyohyo.Name = "TreeTyohyo";
            this.TreeTyohyo.Text = "帳票";
            this.TreeTyohyo.HideSelection = false;
            this.TreeTyohyo.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.TreeTyohyo_NodeMouseDoubleClick);

            //
            // ucSchemaError（帳票チェックのエラー一覧）
            //
            this.ucSchemaError.Name = "ucSchemaError";
            this.ucSchemaError.Text = "帳票チェック";
            this.ucSchemaError.ErrorSelected += (error) => { this.SchemaErrorMove(error); };

            //
            // ドッキング区画
            //
            this.ultraDockManager1.DockControls(new Control[] { this.TreeTyohyo }, DockedLocation.DockedLeft, ChildPaneStyle.HorizontalSplit).Size = new Size(230, 400);
            this.ultraDockManager1.DockControls(new Control[] { this.ucSchemaError }, DockedLocation.DockedBottom, ChildPaneStyle.HorizontalSplit).Size = new Size(600, 140);
            this.ultraDockManager1.PaneFromControl(this.ucSchemaError).Close();

            //
            // FormMain
            //
            this.ClientSize = new Size(1024, 700);
            this.Name = "FormMain";
            this.Text = Program.PRODUCTNAME;
            ((System.ComponentModel.ISupportInitialize)(this.Toolbars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeTyohyo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private static ButtonTool Button(string key_, string caption_, string toolTip_, Keys shortcut_)
        {
            ButtonTool tool = new ButtonTool(key_);
            tool.SharedProps.Caption = caption_;
            tool.SharedProps.ToolTipText = toolTip_;
            tool.SharedProps.Shortcut = shortcut_;
            return tool;
        }

        private static StateButtonTool State(string key_, string caption_, string toolTip_, bool checked_)
        {
            StateButtonTool tool = new StateButtonTool(key_);
            tool.SharedProps.Caption = caption_;
            tool.SharedProps.ToolTipText = toolTip_;
            tool.Checked = checked_;
            return tool;
        }

        private static PopupMenuTool Popup(string key_, string caption_)
        {
            PopupMenuTool tool = new PopupMenuTool(key_);
            tool.SharedProps.Caption = caption_;
            return tool;
        }

        private static MdiWindowListTool WindowList(string key_, string caption_)
        {
            MdiWindowListTool tool = new MdiWindowListTool(key_);
            tool.SharedProps.Caption = caption_;
            return tool;
        }

        /// <summary>ポップアップ popupKey_ にツールを並べる</summary>
        private void ToolsIn(string popupKey_, params string[] keys_)
        {
            this.ToolsIn(popupKey_, false, keys_);
        }

        /// <summary>ポップアップ popupKey_ にツールを並べる（beginsGroup_ なら区切りの後に）</summary>
        private void ToolsIn(string popupKey_, bool beginsGroup_, params string[] keys_)
        {
            PopupMenuTool popup = (PopupMenuTool)this.Toolbars.Tools[popupKey_];
            for (int i = 0; i < keys_.Length; i++)
            {
                ToolBase tool = this.Toolbars.Tools[keys_[i]];
                if (i == 0 && beginsGroup_) tool.InstanceBeginsGroup = true;
                popup.Tools.Add(tool);
            }
        }
    }
}
