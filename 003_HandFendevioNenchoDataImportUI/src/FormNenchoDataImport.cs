/*
 * Runs a six-page import wizard whose page user controls are all docked in panelCenter. Assigning
 * PageNO records the previous page and calls SetVisibleControl, which hides every page, recolours
 * the step labels and shows and initialises the current page. The host supplies a DataSet T, a
 * year and three delegates. NextClick calls MakeSyainList on page 1 to fill the shared syainList,
 * then runs LoadSyainData on page 2 and ImportSyainData on page 5 inside DialogProgress, and moves
 * forward only when no step flagged an error. FormClosing decides whether to ask before closing,
 * saves the folder and form settings through ConfigManager, and returns DialogResult.OK only from
 * page 6.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Hand.Fendevio.NenchoDataImport.UI.Lambda;

namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// 控除申告書取込用画面
    /// </summary>
    public partial class FormNenchoDataImport : Lambda.FormBase
    {

        /// <summary>
        /// 社員配列作成デリゲート
        /// </summary>
        /// <param name="folderPath">zipファイルを格納するフォルダ名</param>
        /// <param name="syainList">社員配列</param>
        /// <param name="T">控除配列</param>
        public delegate void MakeSyainListDelegate(string folderPath,
            List<SyainData> syainList, DataSet T);

        /// <summary>
        /// 社員配列作成メソッド
        /// </summary>
        private MakeSyainListDelegate MakeSyainList;

        /// <summary>
        /// zip展開＋データ読み込みデリゲート
        /// </summary>
        /// <param name="sender">zip展開＋データ読み込みを行うメソッド</param>
        /// <param name="e">進捗報告を行うメソッド</param>
        public delegate void LoadSyainDataDelegate(object sender, DoWorkEventArgs e);

        /// <summary>
        /// zip展開＋データ読み込みメソッド
        /// </summary>
        private LoadSyainDataDelegate LoadSyainData;

        /// <summary>
        /// データ取込デリゲート
        /// </summary>
        /// <param name="sender">データ取込を行うメソッド</param>
        /// <param name="e">進捗報告を行うメソッド</param>
        public delegate void ImportSyainDataDelegate(object sender, DoWorkEventArgs e);

        /// <summary>
        /// データ取込メソッド
        /// </summary>
        private ImportSyainDataDelegate ImportSyainData;

        /// <summary>
        /// 使用するデータセット（本体から受け取り）
        /// </summary>
        private DataSet T;

        /// <summary>
        /// 年分（本体から受け取り）
        /// </summary>
        private int nenbun;

        /// <summary>
        /// 処理ページNO
        /// </summary>
        /// <remarks>
        /// <para>1：フォルダの選択</para>
        /// <para>2：社員の選択</para>
        /// <para>3：取込可能なデータ一覧</para>
        /// <para>4：取込データの選択</para>
        /// <para>5：取込データの確認</para>
        /// <para>6：完了</para>
        /// </remarks>
        private short PageNO
        {
            get
            {
                return pageNo;
            }
            set
            {
                // The old page is stored before the new one is assigned so SetVisibleControl can
                // tell a forward move from a backward one; for example, going back from 3 to 2
                // leaves beforePageNo at 3 and pageNo at 2.
                beforePageNo = pageNo;
                pageNo = value;
                // Every assignment redraws the wizard, so PageNO++ or PageNO-- also reruns
                // ShowInitialPanel for pages 2 to 6 against the current syainList.
                SetVisibleControl();
            }
        }

        /// <summary>
        /// 直前の処理ページNO
        /// </summary>
        private short beforePageNo;

        /// <summary>
        /// PageNO実体
        /// </summary>
        private short pageNo = 1;


        /// <summary>
        /// ツールヒント表示可否（本体から受け取り）
        /// </summary>
        private bool isTooltipEnable = true;
        /// <summary>
        /// Read-only; its value comes from the full constructor and stays true when the
        /// parameterless constructor is used.
        /// </summary>
        internal bool IsTooltipEnable
        {
            get
            {
                return isTooltipEnable;
            }
        }

        /// <summary>
        /// 社員リスト
        /// </summary>
        private List<SyainData> syainList = new List<SyainData>();

        /// <summary>
        /// 文字コード区分
        /// </summary>
        private int textEncoding;
        /// <summary>
        /// Read-only; set only by the full constructor and left at 0 when the parameterless
        /// constructor is used.
        /// </summary>
        internal int TextEncoding
        {
            get
            {
                return textEncoding;
            }
        }


        /// <summary>
        /// エラーフラグ（true：異常終了）
        /// </summary>
        private bool isErr = false;


        /// <summary>
        /// ①フォルダの選択ページユーザーコントロール
        /// </summary>
        private UserControlNenchoData1 userControlNenchoData1;

        /// <summary>
        /// ②社員の選択ページユーザーコントロール
        /// </summary>
        private UserControlNenchoData2 userControlNenchoData2;

        /// <summary>
        /// ③取込可能なデータ一覧ページユーザーコントロール
        /// </summary>
        private UserControlNenchoData3 userControlNenchoData3;

        /// <summary>
        /// ④取込データの選択ページユーザーコントロール
        /// </summary>
        private UserControlNenchoData4 userControlNenchoData4;

        /// <summary>
        /// ⑤取込データの確認ページユーザーコントロール
        /// </summary>
        private UserControlNenchoData5 userControlNenchoData5;

        /// <summary>
        /// ⑥完了ページユーザーコントロール
        /// </summary>
        private UserControlNenchoData6 userControlNenchoData6;

        /// <summary>
        /// 選択したフォルダ名
        /// </summary>
        private string folderPath;


        /// <summary>
        /// CTOR
        /// </summary>
        public FormNenchoDataImport()
        {
            // Only builds the designer controls and wires the message manager; T, the delegates,
            // the saved folder and the six page controls are set up only by the other constructor.
            InitializeComponent();
            MessageMan = messageManager1;
        }
        
        /// <summary>
        /// CTOR
        /// </summary>
        public FormNenchoDataImport(DataSet T_, int nenbun_,
            MakeSyainListDelegate MakeSyainList_, LoadSyainDataDelegate LoadSyainData_, ImportSyainDataDelegate ImportSyainData_,
            bool isTooltipEnable_, int textEncoding_, string pdfName_)
        {
            InitializeComponent();

            // MessageMan gets messageManager1, whose settings list from InitializeComponent holds
            // the IDs used below, such as I001, I007, I011 and I014.
            MessageMan = messageManager1;

            this.T = T_;
            this.nenbun = nenbun_;
            this.MakeSyainList = MakeSyainList_;
            this.LoadSyainData = LoadSyainData_;
            this.ImportSyainData = ImportSyainData_;
            this.isTooltipEnable = isTooltipEnable_;
            this.textEncoding = textEncoding_;
            ShowHelp.pdfName = pdfName_;


            ConfigManager cfg = ConfigManager.GetInstance();
            cfg.Load();
            // The saved folder fills folderPath before any page exists. NextClick later replaces
            // it with page 1's FolderPath, and FormClosing writes page 1's value back, so the next
            // session starts from the last folder used.
            folderPath = cfg.Setting.NenchoImportSetting.FolderPath;
            cfg.Setting.LoadFormSetting(this, true);

            // 各ページのユーザーコントロールを呼び出し
            userControlNenchoData1 = new UserControlNenchoData1(this);
            // Each page is docked to fill panelCenter, so the six pages sit on top of each other
            // and only their visibility decides which one appears.
            userControlNenchoData1.Dock = DockStyle.Fill;
            userControlNenchoData1.Parent = panelCenter;

            userControlNenchoData2 = new UserControlNenchoData2(this);
            userControlNenchoData2.Dock = DockStyle.Fill;
            userControlNenchoData2.Parent = panelCenter;

            userControlNenchoData3 = new UserControlNenchoData3(this);
            userControlNenchoData3.Dock = DockStyle.Fill;
            userControlNenchoData3.Parent = panelCenter;

            // Page 4 is the only page constructed with T as well as the form.
            userControlNenchoData4 = new UserControlNenchoData4(this, T);
            userControlNenchoData4.Dock = DockStyle.Fill;
            userControlNenchoData4.Parent = panelCenter;

            userControlNenchoData5 = new UserControlNenchoData5(this);
            userControlNenchoData5.Dock = DockStyle.Fill;
            userControlNenchoData5.Parent = panelCenter;

            userControlNenchoData6 = new UserControlNenchoData6(this);
            userControlNenchoData6.Dock = DockStyle.Fill;
            userControlNenchoData6.Parent = panelCenter;
        }


        /*------------------------------------------------------------*/
        /*                           Event                            */
        /*------------------------------------------------------------*/
        private void FormNenchoDataImport_Load(object sender, EventArgs e)
        {
            // The page has to be drawn here because pageNo starts at 1 through its field
            // initialiser and the setter is never called. beforePageNo is still 0 at this point,
            // so isNext works out to true.
            SetVisibleControl();

            // 中央パネルを表示させるためのTricK
            this.Height = this.Height + 1;
        }

        protected override void BeforeLoadFormSetting()
        {
            base.BeforeLoadFormSetting();
        }

        /// <summary>
        /// Closing from pages 2 to 5 asks I011 and cancels unless the answer is Yes, but only while
        /// isErr is false. Closing from page 6 asks I013 and cancels unless OK, but only when page
        /// 6 has not exported the result CSV. Page 1, or pages 2 to 5 after isErr was set, close
        /// with no question.
        /// </summary>
        private void FormNenchoDataImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 閉じるメッセージ
            if ((isErr == false) && 2 <= PageNO && PageNO <= 5)
            {
                // 取込処理完了前であれば確認メッセージを表示
                if (MessageMan.SMessageShow("I011", null, "Yes", "No", true, 0, "", this) != "Yes")
                {
                    // Returning right after e.Cancel skips the settings save and the DialogResult
                    // assignment, so nothing is saved when the user stays.
                    e.Cancel = true;
                    return;
                }
            }
            else if (PageNO == 6 && userControlNenchoData6.IsExportResultCsv == false)
            {
                // 完了ページで取込結果リストをまだ出力していない場合
                if (MessageMan.SMessageShow("I013", null, "OK", "Cancel", true, 0, "", this) != "OK")
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Any exception while saving is caught and dropped, so a settings save failure never
            // stops the dialog from closing.
            try
            {
                ConfigManager cfg = ConfigManager.GetInstance();
                // The folder comes from page 1's control rather than folderPath, so a folder typed
                // on page 1 but never confirmed with Next is still remembered.
                cfg.Setting.NenchoImportSetting.FolderPath = userControlNenchoData1.FolderPath;
                cfg.Setting.SaveFormSetting(this);
                cfg.Save();
            }
            catch (Exception)
            {
            }

            // DialogResult tells the host apart: OK means the wizard reached the completion page,
            // and Cancel covers every other exit.
            if (PageNO == 6)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }


        /// <summary>
        /// Called from the PageNO setter and from Load. All six pages are hidden first, then only
        /// the page matching PageNO is shown, focused and, for pages 2 to 6, given the same
        /// syainList instance. A PageNO outside 1 to 6 leaves every page hidden.
        /// </summary>
        private void SetVisibleControl()
        {
            userControlNenchoData1.Visible = userControlNenchoData2.Visible = userControlNenchoData3.Visible = false;
            // 必要でないコントロールは一旦非表示
            StepLabelColorSet();
            userControlNenchoData1.Hide();
            userControlNenchoData2.Hide();
            userControlNenchoData3.Hide();
            userControlNenchoData4.Hide();
            userControlNenchoData5.Hide();
            userControlNenchoData6.Hide();
            // isNext is true when moving forward; for example, 1 to 2 gives true and 3 back to 2
            // gives false. Only page 2 receives this flag.
            bool isNext = (beforePageNo < PageNO);
            switch (PageNO)
            {
                case 1:
                    // The leading full-width spaces indent the title inside ultraLabelMessage.
                    ultraLabelMessage.Text = "　　フォルダの選択";
                    userControlNenchoData1.Show();
                    userControlNenchoData1.Focus();
                    break;

                case 2:
                    ultraLabelMessage.Text = "　　社員の選択";
                    userControlNenchoData2.Show();
                    userControlNenchoData2.Focus();
                    // Page 2 also receives folderPath as confirmed by NextClick on page 1.
                    userControlNenchoData2.ShowInitialPanel(syainList, folderPath, isNext);
                    break;

                case 3:
                    ultraLabelMessage.Text = "　　取込可能なデータ一覧";
                    userControlNenchoData3.Show();
                    userControlNenchoData3.Focus();
                    userControlNenchoData3.ShowInitialPanel(syainList);
                    break;

                case 4:
                    ultraLabelMessage.Text = "　　取込データの選択";
                    userControlNenchoData4.Show();
                    userControlNenchoData4.Focus();
                    userControlNenchoData4.ShowInitialPanel(syainList);
                    break;

                case 5:
                    ultraLabelMessage.Text = "　　取込データの確認";
                    userControlNenchoData5.Show();
                    userControlNenchoData5.Focus();
                    // Page 5 is also given page 4's IsImportAll() result, so it reads page 4's
                    // current state each time it is shown.
                    userControlNenchoData5.ShowInitialPanel(syainList, userControlNenchoData4.IsImportAll());
                    break;

                case 6:
                    ultraLabelMessage.Text = "　　完了";
                    userControlNenchoData6.Show();
                    userControlNenchoData6.Focus();
                    userControlNenchoData6.ShowInitialPanel(syainList);
                    break;
            }
        }

        /// <summary>
        /// ステップ画像のカラー設定
        /// </summary>
        private void StepLabelColorSet()
        {
            // The current step gets the ForestGreen-to-Lime gradient and bold text, the same look
            // the designer gives ultraLabel6. Every other step goes back to DimGray-to-Silver
            // without bold, so exactly one label is highlighted for PageNO values 1 to 6.
            ultraLabel1.Appearance.BackColor = (PageNO == 1) ? Color.ForestGreen : Color.DimGray;
            ultraLabel1.Appearance.BackColor2 = (PageNO == 1) ? Color.Lime : Color.Silver;
            ultraLabel1.Appearance.FontData.Bold = (PageNO == 1) ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;

            ultraLabel2.Appearance.BackColor = (PageNO == 2) ? Color.ForestGreen : Color.DimGray;
            ultraLabel2.Appearance.BackColor2 = (PageNO == 2) ? Color.Lime : Color.Silver;
            ultraLabel2.Appearance.FontData.Bold = (PageNO == 2) ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;

            ultraLabel3.Appearance.BackColor = (PageNO == 3) ? Color.ForestGreen : Color.DimGray;
            ultraLabel3.Appearance.BackColor2 = (PageNO == 3) ? Color.Lime : Color.Silver;
            ultraLabel3.Appearance.FontData.Bold = (PageNO == 3) ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;

            ultraLabel4.Appearance.BackColor = (PageNO == 4) ? Color.ForestGreen : Color.DimGray;
            ultraLabel4.Appearance.BackColor2 = (PageNO == 4) ? Color.Lime : Color.Silver;
            ultraLabel4.Appearance.FontData.Bold = (PageNO == 4) ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;

            ultraLabel5.Appearance.BackColor = (PageNO == 5) ? Color.ForestGreen : Color.DimGray;
            ultraLabel5.Appearance.BackColor2 = (PageNO == 5) ? Color.Lime : Color.Silver;
            ultraLabel5.Appearance.FontData.Bold = (PageNO == 5) ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;

            ultraLabel6.Appearance.BackColor = (PageNO == 6) ? Color.ForestGreen : Color.DimGray;
            ultraLabel6.Appearance.BackColor2 = (PageNO == 6) ? Color.Lime : Color.Silver;
            ultraLabel6.Appearance.FontData.Bold = (PageNO == 6) ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
        }


        /// <summary>
        /// Each case checks or processes the page being left. isError stays false on success, and
        /// PageNO++ then moves one page forward. Pages 3 and 4 have no case, so they always
        /// advance. Any exception from the block is caught and dropped; if it happens before
        /// PageNO++, the page does not change.
        /// </summary>
        internal void NextClick()
        {
            bool isError = false;

            try
            {
                switch (PageNO)
                {
                    case 1:
                        // folderPath is taken from page 1 before the checks, so FolderCheck and
                        // MakeSyainList both work on the folder the user just picked.
                        folderPath = userControlNenchoData1.FolderPath;
                        if (FolderCheck(true) == false)
                        {
                            isError = true;
                        }
                        else
                        {
                            // 社員配列を作成
                            try
                            {
                                // MakeSyainList gets the form's own syainList instance, which
                                // every later page and both worker delegates share. If it throws,
                                // I014 is shown and the wizard stays on page 1.
                                MakeSyainList(folderPath, syainList, T);
                            }
                            catch (Exception)
                            {
                                MessageMan.MessageShow("I014");
                                isError = true;
                            }
                        }
                        break;

                    case 2:
                        // The folder is checked again silently with showMessage_ false. A failure
                        // here is fatal: I007 is shown with an empty detail, isErr is set so
                        // FormClosing skips the I011 question, and the form closes.
                        if (FolderCheck(false) == false)
                        {
                            MessageMan.MessageShow("I007", new string[] { "" });
                            isErr = true;
                            // 異常終了はOKボタンを表示して閉じる
                            this.Close();
                            return;
                        }

                        // The number of selected employees is passed to DialogProgress along with
                        // the load work.
                        int cnt = 0;
                        foreach (var Syain in syainList)
                        {
                            if (Syain.Selected == true)
                            {
                                cnt = cnt + 1;
                            }
                        }

                        // When nobody is selected, I001 is shown and the method returns before
                        // PageNO++, so the wizard stays on page 2.
                        if (cnt == 0)
                        {
                            MessageMan.MessageShow("I001");
                            return;
                        }

                        // LoadSyainData becomes the DoWork handler, and syainList and T are passed
                        // together in an object array in that order.
                        using (DialogProgress dp = new DialogProgress("ZIPファイル読込中・・・",
                        new DoWorkEventHandler(this.LoadSyainData), new object[] { syainList , T}, cnt, true))
                        {
                            DialogResult dr = dp.ShowDialog(this);
                            // Cancel keeps the wizard on page 2 with no message. Abort shows
                            // dp.Error in I007, sets isErr and closes the form. Any other result
                            // falls through and moves on to page 3.
                            if (dr == DialogResult.Cancel)
                            {
                                isError = true;
                            }
                            else if (dr == DialogResult.Abort)
                            {
                                // Abortは処理中に例外が起こった場合
                                MessageMan.MessageShow("I007", new string[] { dp.Error.ToString() });
                                isErr = true;
                                isError = true;
                                Close();
                            }
                        }
                        break;
 
                    case 5:

                        // Only employees whose DataAcceptJudge.IsDataAccept is true are counted,
                        // and that count goes to the import progress dialog.
                        int cnt2 = 0;
                        foreach (SyainData sd in syainList)
                        {
                            if (sd.DataAcceptJudge.IsDataAccept == true)
                            {
                                cnt2++;
                            }
                        }

                        using (DialogProgress dpimport = new DialogProgress("控除申告書データ取込中・・・",
                            new DoWorkEventHandler(this.ImportSyainData), new object[] { syainList, T }, cnt2, false))
                        {
                            // Abort means the import work threw, so the error text is shown and
                            // the dialog closes; otherwise the wizard advances to page 6.
                            DialogResult drimport = dpimport.ShowDialog(this);
                            if (drimport == DialogResult.Abort)
                            {
                                // Abortは処理中に例外が起こった場合
                                MessageMan.MessageShow("I007", new string[] { dpimport.Error.ToString() });
                                isErr = true;
                                isError = true;
                                Close();
                            }
                        }
                        break;


                    default:
                        break;
                }

                // Reached only when no case returned early. A failure that was already handled,
                // such as a Cancel on page 2 or a folder error on page 1, sets isError and keeps
                // the current page.
                if (isError == false)
                {
                    PageNO++;
                }
            }
            catch { }
        }

        /// <summary>
        /// フォルダチェックメソッド
        /// </summary>
        /// <param name="showMessage_">メッセージ出力有無</param>
        /// <returns>チェック結果</returns>
        private bool FolderCheck(bool showMessage_)
        {
            // Checks run in this order: a path longer than 180 characters, a missing directory,
            // then no *.zip file directly in the folder (subfolders are not searched). For
            // example, a 181-character path fails before the disk is read. Each failure returns
            // false, and when showMessage_ is true the first two show I014 and the last shows
            // I006. Any exception, including a null folderPath failing on Length, also returns
            // false and shows I014 when asked.
            string[] folderFile;
            try
            {
                // パス名のチェック
                if (folderPath.Length > 180)
                {
                    if (showMessage_ == true)
                    {
                        // フォルダエラー
                        MessageMan.MessageShow("I014");
                    }
                    return false;
                }

                // パス名の存在チェック
                if (System.IO.Directory.Exists(folderPath) == false)
                {
                    if (showMessage_ == true)
                    {
                        // フォルダ存在エラー
                        MessageMan.MessageShow("I014");
                    }
                    return false;
                }

                folderFile = System.IO.Directory.GetFiles(folderPath, "*.zip", System.IO.SearchOption.TopDirectoryOnly);

                // zipファイルの存在を確認
                if (folderFile.Length == 0)
                {
                    if (showMessage_ == true)
                    {
                        // 申告データがありませんメッセージ
                        bool tmp = MessageMan.IsDetailMessageDisp;
                        // Details are switched off only for I006, whose detail text is empty, and
                        // the previous setting is restored right afterwards so later messages
                        // still show their details.
                        MessageMan.IsDetailMessageDisp = false;
                        MessageMan.MessageShow("I006");
                        MessageMan.IsDetailMessageDisp = tmp;

                    }
                    return false;
                }
            }
            catch (Exception)
            {
                if (showMessage_ == true)
                {
                    // フォルダエラー
                    MessageMan.MessageShow("I014");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves back one page with no checks and no work. The setter records the page being left,
        /// so isNext becomes false; for example, 4 back to 3.
        /// </summary>
        public void BackClick()
        {
            PageNO--;
        }

        /// <summary>
        /// Escape goes through Close, so FormClosing's questions and settings save still apply. F1
        /// opens the help of whichever page PageNO currently shows.
        /// </summary>
        private void FormNenchoDataImport_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;

                case Keys.F1:
                    switch (PageNO)
                    {
                        case 1:
                            userControlNenchoData1.ShowHelp();
                            break;

                        case 2:
                            userControlNenchoData2.ShowHelp();
                            break;

                        case 3:
                            userControlNenchoData3.ShowHelp();
                            break;

                        case 4:
                            userControlNenchoData4.ShowHelp();
                            break;

                        case 5:
                            userControlNenchoData5.ShowHelp();
                            break;

                        case 6:
                            userControlNenchoData6.ShowHelp();
                            break;
                    }
                    
                    break;
            }
        }
    }
}
