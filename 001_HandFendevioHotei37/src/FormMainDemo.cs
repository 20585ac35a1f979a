/*
 * Handles clicks on the main form's toolbar manager in three stages. First the click is screened:
 * edit and close keys pass straight through, while other keys must pass DateValidating. Next the
 * click goes to the base class handler. Last, a key-specific action runs, such as opening data,
 * importing deduction-declaration data through a DLL loaded at run time, printing or previewing
 * through PrintHotei, text import and export dialogs, settings, debug windows or a
 * system-information dump. Most branches share _dataManager and save and restore its InvokeEvent,
 * Modified and change-event registration around bulk work.
 */
using System;
using System.Drawing;
using System.IO.Compression;
using System.Management;
using System.Windows.Forms;
using System.Reflection;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Microsoft.VisualBasic.FileIO;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.FendevioCommon2;

using Hand.Fendevio.Athena.DenshiMaster2;

using Hand.Fendevio.MyNumber;
using Hand.Fendevio.Cipher;

using Hotei_Itiran;
using Hotei_Itiran.KoujoShinkokusyo;


namespace Hand.Fendevio.Hotei37
{
    public partial class FormMain : FormMainBase
    {
        /// <summary>
        /// Order matters here: validation runs before the base handler, and the base handler runs
        /// before the key-specific switch. A failed validation therefore returns before either of
        /// the later stages sees the click. Any click that passes validation reaches the base
        /// handler, even when the second switch has no case for its key.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Consumes the one-shot flag set in the default branch below when a state button's
            // Checked value is reverted. The next call into this handler clears the flag and
            // returns, without setting the wait cursor or doing anything else.
            if (_toolClicked == true)
            {
                _toolClicked = false;
                return;
            }

            // Reset to the default cursor in the outer finally, so every exit after this point,
            // including the early returns inside the try, restores it.
            Cursor = Cursors.WaitCursor;

            try
            {
                #region < MDIコントロールツールの処理 >

                // Decides whether the click may proceed. Keys listed in the first group skip
                // validation, the window list validates with a flag that depends on the picked
                // window, and every other key validates with true.
                switch (e.Tool.Key)
                {
                    // These edit and close keys are never blocked by date validation and go
                    // straight on to the base handler.
                    case "閉じる":
                    case "上書き":
                    case "コピー":
                    case "切り取り":
                    case "貼り付け":
                    case "行の貼付け":
                    case "行の削除":
                        break;
                    case "ウィンドウリスト":
                        // The argument is true when the window picked from the list is already the
                        // active MDI child and false otherwise. A false result from DateValidating
                        // aborts the click before the base handler runs.
                        if (!DateValidating(e.ListToolItem.Value == ActiveMdiChild))
                            return;

                        break;


                    default:
                        // Any key not named above is blocked when validation fails. For a state
                        // button, the Checked value the click just changed is put back first.
                        if (DateValidating(true) == false)
                        {
                            if (e.Tool is StateButtonTool)
                            {
                                // Set before flipping Checked, so that a call back into this
                                // handler raised by the flip is absorbed at the top instead of
                                // being handled as a new click.
                                _toolClicked = true;
                                StateButtonTool ceMCK = ((StateButtonTool)(e.Tool));
                                // Restores the button state the user tried to change. For example,
                                // an unchecked button that the click turned on is set back to
                                // unchecked, because the click was rejected.
                                ceMCK.Checked = !ceMCK.Checked;
                            }

                            return;
                        }

                        break;
                }

                #endregion

                // When exactly one MDI child is open, an extra empty child form exists while the
                // base handler processes this key and is closed right afterwards. Any exception
                // from this sequence is swallowed, and the key-specific switch below still runs.
                if (e.Tool.Key == "タブ表示" && MdiChildren.Length == 1)
                {
                    try
                    {
                        // The temporary form is made an MDI child of this form, so
                        // MdiChildren.Length is 2 during the base call.
                        Form slc = new Form();
                        slc.FormBorderStyle = FormBorderStyle.FixedDialog; //ウィンドウの外見
                        slc.MdiParent = this; //ダイアログをメインフォームの子にする

                        slc.Show();
                        base.ultraToolbarsManager1_ToolClick(sender, e);
                        slc.Close();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // For every other key that passed validation, the base handler runs exactly
                    // once before the key-specific actions below.
                    base.ultraToolbarsManager1_ToolClick(sender, e);
                }

                #region < ツールバー等の処理 >

                // Key-specific actions that run after the base handler. Keys without a case here
                // get only the base handling and the cursor reset.
                switch (e.Tool.Key)
                {
                    // Nothing beyond the base handler is done for this key.
                    case "新規作成":

                        break;

                    case "開く":
                        // Both dialogs are disposed by the using blocks. The basic-information
                        // table is shown only when FormOpenShowProc reports success.
                        using (FormOpen slcf = new FormOpen())
                        {
                            using (DialogPropertyEdit offace = new DialogPropertyEdit())
                            {
                                if (FormOpenShowProc(slcf, "データを開く", "02", offace))
                                {
                                    ShowKihonJohoTable();
                                }

                                // These first-time flags are re-armed whether or not the open
                                // succeeded, so the next search or bulk deletion starts fresh
                                // after this dialog.
                                IsFirstEmployeeSerch = true; //一括氏名検索用のフラグ
                                IsFirstRecipientSerch = true;  //一括氏名検索用のフラグ
                                IsFirstKFUDOUSearch = true; //不動産氏名検索用のフラグ
                                IsFirstCityBulkDeletion = true; //一括削除用のフラグ、市町村
                                IsFirstEmployeeBulkDeletion = true; //一括削除用のフラグ、社員
                                IsFirstRecipientBulkDeletion = true; //一括削除用のフラグ、受給者
                                IsFirstKFUDOUBulkDeletion = true; //一括削除用のフラグ、不動産
                                // Both of these flags are also reset to true on every pass through
                                // the open dialog, independent of its result.
                                _isCautionBrankShikyubi1 = true;
                                _isCautionBrankShikyubi2 = true;
                            }
                        }
                        break;

                    case "バックアップ":
                        // Each of these keys only shows message M95 here; no other work is done
                        // for them in this handler.
                        messageManagerLambda.MessageShow("M95");
                        break;

                    case "リストア":
                        messageManagerLambda.MessageShow("M95");
                        break;

                    case "削除":
                        messageManagerLambda.MessageShow("M95");
                        break;

                    case "ステータス変更":
                        messageManagerLambda.MessageShow("M95");
                        break;

                    case "税理士基本情報一括変更":
                        messageManagerLambda.MessageShow("M95");
                        break;

                    case "データ繰越B":
                        messageManagerLambda.MessageShow("M95");
                        break;

                    case "データ変換":
                        messageManagerLambda.MessageShow("M95");
                        break;

                    case "修正申告データ作成":
                        messageManagerLambda.MessageShow("M95");
                        break;

                    case "控除申告書データの取込":
                        try
                        {
                            // When this field equals 1, message HOTEI144 is shown and the import
                            // is not attempted.
                            if (_dataManager["KKIHON_T_1_1_7"].I == 1)
                            {
                                messageManagerKobetu.MessageShow("HOTEI144");
                                return;
                            }

                            // When either field equals 1, the import is refused. If the user
                            // answers OK to HOTEI139, the basic-information table is shown with
                            // its first tab selected. The handler returns in both cases.
                            if (_dataManager["KKIHON_T_1_1_4"].I == 1 || _dataManager["KKIHON_T_1_1_19"].I == 1)
                            {
                                //無効の時
                                if (messageManagerKobetu.MessageShow("HOTEI139") == "OK")
                                {
                                    ShowKihonJohoTable();
                                    ((Table_KKIHON)SearchChildForm(nameof(HoteiKanriData.T.KKIHON_KIHON))).tabControl1.SelectedIndex = 0;
                                }

                                return;
                            }

                            // Data-manager events stay off for the whole import and are turned
                            // back on in the inner finally, whatever happens.
                            _dataManager.InvokeEvent = false;
                            try
                            {
                                // The importer is loaded by file name at run time. A missing file
                                // or a failed type, method or event lookup throws, and a file in
                                // the wrong format raises BadImageFormatException; all of these
                                // end in message HOTEI141.
                                Assembly asm = Assembly.LoadFrom("NenchoDataImport.dll");
                                // The type is looked up by its full name in the DLL's module, and
                                // Execute is found by name, so renaming either one on the DLL side
                                // breaks the import at run time.
                                Type type = asm.GetModule("NenchoDataImport.dll").GetType("Hand.Fendevio.NenchoDataImport.Call");
                                var obj = System.Activator.CreateInstance(type);
                                MethodInfo m = type.GetMethod("Execute");

                                // Hooks this form's private instance method
                                // SaveBeforeNenchoDataImport to the importer's Save event. The
                                // method must be non-public, instance and match the event's
                                // handler type, or CreateDelegate throws and the outer catch shows
                                // HOTEI141.
                                System.Reflection.EventInfo saveEvent = obj.GetType().GetEvent("Save");
                                Delegate saveMethod = Delegate.CreateDelegate(saveEvent.EventHandlerType, this, this.GetType().GetMethod("SaveBeforeNenchoDataImport", BindingFlags.NonPublic | BindingFlags.Instance));
                                saveEvent.AddEventHandler(obj, saveMethod);


                                // Stays false if Execute throws, so no recalculation or redraw
                                // follows a failed call.
                                bool result = false;
                                // Change events are unregistered for the duration of Execute and
                                // re-registered in the finally, so a throwing import does not
                                // leave them detached.
                                _dataManager.DBChangeEventDelete();
                                try
                                {
                                    // Execute receives this form as owner, the table set, the year
                                    // value from X_NENBUN, the tooltip and text-encoding settings,
                                    // and a PDF file name. Its return value is unboxed to bool, so
                                    // a non-bool return throws and is caught below.
                                    result = (bool)m.Invoke(obj, new object[] {
                                        this,
                                        _dataManager.T,
                                        _dataManager["X_NENBUN"].I,
                                        ConfigManager.GetInstance().Setting.IsTooltipShow,
                                        ConfigManager.GetInstance().Setting.TextEncoding,
                                        "Hoteidemo.pdf"
                                    });
                                }
                                finally
                                {
                                    _dataManager.DBChangeEventEntry();
                                }

                                // Only a successful import triggers a full recalculation and
                                // redraw; otherwise the data is left as the importer returned it.
                                if (result)
                                {
                                    //見読表再計算対応
                                    _dataManager.InvokeEvent = false;
                                    // The full calculation runs with events off so it is not
                                    // re-triggered by its own changes. Events are then restored,
                                    // and Modified is set so the imported data counts as unsaved.
                                    CalculateMain.AllExecute(_dataManager, new System.EventArgs());
                                    _dataManager.InvokeEvent = true;
                                    _dataManager.Modified = true;

                                    // If the individual-entry form is open, its active field is
                                    // remembered across the redraw so the user returns to the same
                                    // place afterwards.
                                    Table_KOBETU kobeFrm = (Table_KOBETU)SearchChildForm(nameof(HoteiKanriData.T.KOBETU_NENTYO));
                                    if (kobeFrm != null)
                                    {
                                        //見読表再描画
                                        string selectFldNo = kobeFrm.GetActiveFldNo(); //元のフィールドNo.の退避
                                        // Focus moves to the tab control before RedrawMDIChildren
                                        // rebuilds the child forms.
                                        kobeFrm.ultraTabControl1.Select();
                                        RedrawMDIChildren();
                                        //見読表再描画後
                                        kobeFrm.MoveFieldNo(selectFldNo); //元のフィールドNo.へ遷移
                                    }
                                    else
                                    {
                                        // Without that form open, only the redraw is needed.
                                        RedrawMDIChildren();
                                    }
                                }
                            }
                            catch (BadImageFormatException)
                            {
                                // Any other exception during the import reaches the outer catch,
                                // which shows the same message. In every case the finally still
                                // turns events back on.
                                messageManagerKobetu.MessageShow("HOTEI141");
                            }
                            finally
                            {
                                _dataManager.InvokeEvent = true;
                            }
                        }
                        catch (System.Exception)
                        {
                            messageManagerKobetu.MessageShow("HOTEI141");
                        }
                        break;

                    case "白紙印刷":
                    case "白紙A5印刷":
                    case "法定調書のPDF出力":
                    case "OCR印刷":
                    case "あて名印刷":
                    case "印刷プレビュー":

                        // Shared by all print-related keys. PrintHotei is created only after the
                        // static IsActived guard below is passed.
                        PrintHotei ph = null;

                        // A print action that is already in progress blocks a second one; the
                        // click is ignored.
                        if (PrintHotei.IsActived == true)
                            return;

                        // The guard is cleared in the finally, so an exception in any print path
                        // does not leave printing locked.
                        PrintHotei.IsActived = true;
                        try
                        {
                            ph = new PrintHotei(_dataManager);
                            // Set before dispatching. Afterwards the finally reapplies the "MYNUM"
                            // menu list and menu enabling, whichever print path ran or threw.
                            MenuType = menuType.PDFViewer;

                            switch (e.Tool.Key)
                            {
                                case "白紙印刷":
                                    ph.Hakushi(this);
                                    break;
                                case "白紙A5印刷":
                                    ph.HakushiA5(this);
                                    break;
                                case "法定調書のPDF出力":
                                    ph.PDF(this);
                                    break;
                                // The field value 0 selects OCR; any other value selects
                                // OCR_TEISEI.
                                case "OCR印刷":
                                    //修正申告かどうか
                                    if (_dataManager["KKIHON_T_1_1_7"].I == 0)
                                        ph.OCR(this);
                                    else
                                        ph.OCR_TEISEI(this);

                                    break;
                                case "あて名印刷":
                                    ph.Atena();
                                    break;
                                case "印刷プレビュー":
                                    // The active child's name is split on '_'. Its first segment
                                    // picks the case below and is also the default form name, with
                                    // pageNo -1. For example, a child named "NIPPAN_1" gives
                                    // formName "NIPPAN". An active child must exist here.
                                    string[] childStr = ActiveMdiChild.Name.Split('_');

                                    int pageNo = -1;
                                    string formName = childStr[0];
                                    switch (childStr[0])
                                    {
                                        case "KMESAI":
                                            // For this form, pageNo is the combo box's selected
                                            // index, and formName stays the name prefix.
                                            pageNo = ((ActiveMdiChild as Table_KMESAI).toolBarDataSelect41.comboBoxSyoriTuki).SelectedIndex;

                                            break;
                                        case "TMESAI":
                                            pageNo = ((ActiveMdiChild as Table_TMESAI).toolBarDataSelect41.comboBoxSyoriTuki).SelectedIndex;

                                            break;
                                        case "KOBETU":
                                            //連携されている画面
                                            pageNo = int.Parse((ActiveMdiChild as Table_KOBETU).Index);
                                            string tempTabKey = ((ActiveMdiChild as Table_KOBETU).ultraTabControl1.SelectedTab.Key);
                                            // The selected tab's key is parsed case-insensitively
                                            // into KobetuTabKey, and a key that does not parse
                                            // throws. Each tab maps to a preview form name, and
                                            // unmatched keys keep "KOBETU".
                                            Table_KOBETU.KobetuTabKey key = (Table_KOBETU.KobetuTabKey)(Enum.Parse(typeof(Table_KOBETU.KobetuTabKey), tempTabKey, true));
                                            switch (key)
                                            {
                                                case Table_KOBETU.KobetuTabKey.給料_手当等:
                                                    formName = "KGENBO";
                                                    break;

                                                case Table_KOBETU.KobetuTabKey.扶養控除等:
                                                case Table_KOBETU.KobetuTabKey.扶養控除等_年分8:
                                                    formName = "SHUYOU";
                                                    break;

                                                case Table_KOBETU.KobetuTabKey.保険料控除等:
                                                    formName = "KGENBO";
                                                    break;

                                                case Table_KOBETU.KobetuTabKey.保険料控除申告書:
                                                    formName = "SHOKEN";
                                                    break;

                                                case Table_KOBETU.KobetuTabKey.基礎控除_配偶者控除等:
                                                case Table_KOBETU.KobetuTabKey.基礎控除_配偶者控除等_年分8:
                                                    formName = "SKISOH";
                                                    break;

                                                case Table_KOBETU.KobetuTabKey.年末調整:
                                                case  Table_KOBETU.KobetuTabKey.年末調整_年分8:
                                                    formName = "KGENBO";
                                                    break;

                                                case Table_KOBETU.KobetuTabKey.源泉徴収票_新規:
                                                case Table_KOBETU.KobetuTabKey.源泉徴収票_新規_eLTax:
                                                case Table_KOBETU.KobetuTabKey.源泉徴収票_訂正:
                                                case Table_KOBETU.KobetuTabKey.源泉徴収票_訂正_eLTax:
                                                    formName = "GENHYO_20";
                                                    break;

                                                case Table_KOBETU.KobetuTabKey.前回提出分:
                                                case Table_KOBETU.KobetuTabKey.前回提出分_eLTax:
                                                    formName = "GENHYO_14_Teisei";
                                                    break;

                                                default:
                                                    break;
                                            }
                                            break;
                                        // pageNo stays -1 unless the field is non-zero. In that
                                        // case tab indexes 0, 1 and 2 map to "GHOTEI_2",
                                        // "GHOTEI_3" and "GHOTEI_4". For example, tab 1 gives
                                        // formName "GHOTEI_3" with pageNo 1. Any other index keeps
                                        // "GHOTEI" with pageNo set to that index.
                                        case "GHOTEI":
                                            pageNo = -1;
                                            //修正申告かどうか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0)
                                            {
                                                pageNo = (ActiveMdiChild as Table_GHOTEI_1).tabControl1.SelectedIndex;

                                                switch (pageNo)
                                                {
                                                    case 0:
                                                        formName = "GHOTEI_2";
                                                        break;
                                                    case 1:
                                                        formName = "GHOTEI_3";
                                                        break;
                                                    case 2:
                                                        formName = "GHOTEI_4";
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }

                                            break;
                                        // The form name is always replaced with "GHAITO_90" first.
                                        // When the field is non-zero, tabs 0 to 2 replace it again
                                        // with "GHAITO_92" to "GHAITO_94".
                                        case "GHAITO":
                                            formName = "GHAITO_90";
                                            pageNo = -1;
                                            //修正申告かどうか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0)
                                            {
                                                pageNo = (ActiveMdiChild as Table_GHAITO_1).tabControl1.SelectedIndex;

                                                switch (pageNo)
                                                {
                                                    case 0:
                                                        formName = "GHAITO_92";
                                                        break;
                                                    case 1:
                                                        formName = "GHAITO_93";
                                                        break;
                                                    case 2:
                                                        formName = "GHAITO_94";
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }

                                            break;
                                        // Same pattern as GHOTEI: pageNo -1 and formName "GHKYJU"
                                        // unless the field is non-zero, in which case tabs 0 to 2
                                        // map to the _2 to _4 names.
                                        case "GHKYJU":
                                            pageNo = -1;
                                            //修正申告かどうか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0)
                                            {
                                                pageNo = (ActiveMdiChild as Table_GHKYJU_1).tabControl1.SelectedIndex;

                                                switch (pageNo)
                                                {
                                                    case 0:
                                                        formName = "GHKYJU_2";
                                                        break;
                                                    case 1:
                                                        formName = "GHKYJU_3";
                                                        break;
                                                    case 2:
                                                        formName = "GHKYJU_4";
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }

                                            break;
                                        case "ASSENN":
                                            // pageNo comes from the parent's Index. "_1" is
                                            // appended only when the field is non-zero and tab
                                            // index 1 is selected, giving "ASSENN_1"; otherwise
                                            // the name stays "ASSENN".
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);

                                            //修正申告かどうかと 5の分離課税（退職所得）が選択されているか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0 && (ActiveMdiChild as Table_ASSENN_1).tabControl1.SelectedIndex == 1)
                                            {
                                                formName += "_1";
                                            }
                                            break;

                                        case "HIKYJU":
                                            // Same rule as ASSENN: "HIKYJU_1" only for a non-zero
                                            // field with tab 1 selected, and the plain prefix
                                            // otherwise.
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);

                                            //修正申告かどうかと 3の分離課税（退職所得）が選択されているか
                                            //※支払調書（非居住者用）には6、7は無い
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0 && (ActiveMdiChild as Table_HIKYJU_1).tabControl1.SelectedIndex == 1)
                                            {
                                                formName += "_1";
                                            }
                                            break;

                                        case "HIFUDO":

                                            // Same rule again, producing "HIFUDO_1" or "HIFUDO".
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);
                                            //修正申告かどうかと 3の分離課税（退職所得）が選択されているか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0 && (ActiveMdiChild as Table_HIFUDO_1).tabControl1.SelectedIndex == 1)
                                            {
                                                formName += "_1";
                                            }
                                            break;

                                        // Same pattern as GHOTEI, with tabs 0 to 2 mapping to
                                        // "GHFUDO_2" to "GHFUDO_4" when the field is non-zero.
                                        case "GHFUDO":
                                            pageNo = -1;
                                            //修正申告かどうか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0)
                                            {
                                                pageNo = (ActiveMdiChild as Table_GHFUDO_1).tabControl1.SelectedIndex;

                                                switch (pageNo)
                                                {
                                                    case 0:
                                                        formName = "GHFUDO_2";
                                                        break;
                                                    case 1:
                                                        formName = "GHFUDO_3";
                                                        break;
                                                    case 2:
                                                        formName = "GHFUDO_4";
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            break;

                                        case "HAITOU":
                                            // Same rule as ASSENN, producing "HAITOU_1" or
                                            // "HAITOU".
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);
                                            //修正申告かどうかと 5の分離課税（退職所得）が選択されているか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0 && (ActiveMdiChild as Table_HAITOU_1).tabControl1.SelectedIndex == 1)
                                            {
                                                formName += "_1";
                                            }
                                            break;


                                        case "YZRIUK":
                                            // Same rule as ASSENN, producing "YZRIUK_1" or
                                            // "YZRIUK".
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);

                                            //修正申告かどうかと 2の分離課税（退職所得）が選択されているか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0 && (ActiveMdiChild as Table_YZRIUK_1).tabControl1.SelectedIndex == 1)
                                            {
                                                formName += "_1";
                                            }
                                            break;


                                        case "SIYORY":
                                            // Same rule as ASSENN, producing "SIYORY_1" or
                                            // "SIYORY".
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);

                                            //修正申告かどうかと 2の分離課税（退職所得）が選択されているか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0 && (ActiveMdiChild as Table_SIYORY_1).tabControl1.SelectedIndex == 1)
                                            {
                                                formName += "_1";
                                            }
                                            break;

                                        case "TAISYK":
                                            //循環参照になってしまうので親のIndexを見る
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);

                                            //修正申告かどうかと 2の分離課税（退職所得）が選択されているか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0)
                                            {
                                                //分離課税のある帳票が選択されているか
                                                if (ActiveMdiChild is Table_TAISYK_1 && (ActiveMdiChild as Table_TAISYK_1).tabControl1.SelectedIndex == 1 ||
                                                    ActiveMdiChild is Table_TAISYK_3 && (ActiveMdiChild as Table_TAISYK_3).tabControl1.SelectedIndex == 1)
                                                {
                                                    // Unlike the other cases, TAISYK always gets a
                                                    // suffix, chosen by X_NENBUN. Here a value above 7
                                                    // gives "_10", otherwise "_1". For example, X_NENBUN
                                                    // 8 with tab 1 selected on Table_TAISYK_1 gives
                                                    // "TAISYK_10".
                                                    formName += _dataManager["X_NENBUN"].I > 7 ? "_10" : "_1";
                                                }
                                                else
                                                {
                                                    // Used when the field is non-zero but neither TAISYK
                                                    // form has tab 1 selected. X_NENBUN 8 gives
                                                    // "TAISYK_6", and X_NENBUN 7 gives "TAISYK_2".
                                                    formName += _dataManager["X_NENBUN"].I > 7 ? "_6" : "_2";
                                                }
                                            }
                                            else
                                            {
                                                // With a zero field, the same year-based suffix
                                                // applies regardless of the selected tab.
                                                formName += _dataManager["X_NENBUN"].I > 7 ? "_6" : "_2";
                                            }
                                            break;

                                        case "TNONYU":
                                            //循環参照になってしまうので親のIndexを見る
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);
                                            // Only pageNo is set, and the form name stays
                                            // "TNONYU".
                                            break;

                                        case "HOUSYU":
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);

                                            //修正申告かどうかと 2の分離課税（退職所得）が選択されているか
                                            if (_dataManager["KKIHON_T_1_1_7"].I != 0 && (ActiveMdiChild as Table_HOUSYU_1).tabControl1.SelectedIndex == 1)
                                            {
                                                // Same rule as ASSENN, producing "HOUSYU_1" or
                                                // "HOUSYU".
                                                formName += "_1";
                                            }
                                            break;

                                        case "NIPPAN":
                                            // For this case and the three that follow, pageNo
                                            // comes from Index and the form name is the plain
                                            // prefix.
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);
                                            break;
                                        case "NNOTOK":
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);
                                            break;
                                        case "NHOSYU":
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);
                                            break;
                                        case "SOKATU":
                                            pageNo = int.Parse((ActiveMdiChild as FormMDIBaseHotei).Index);
                                            break;
                                        // Any other prefix, including "GOTRAN", previews under its
                                        // own prefix with pageNo -1.
                                        default:
                                            break;
                                    }

                                    //所得合計のメニューボタンか
                                    ph.IsSyoukeiButton = childStr[0] == "GOTRAN";
                                    // Passes whether the "印字設定" tool is enabled for the active
                                    // child's name.
                                    ph.IsInjiSetteiButton = GetProcessSelectToolEnable("印字設定", ActiveMdiChild.Name);
                                    // Runs with the form name and page number resolved above;
                                    // pageNo -1 is passed through unchanged.
                                    ph.Preview(formName, pageNo, this);

                                    break;
                                default:
                                    break;
                            }
                        }
                        finally
                        {
                            // Runs after every print path, including one that throws, so IsActived
                            // never stays true.
                            PrintHotei.IsActived = false;
                            SetMenuList("MYNUM", "マイナンバー");
                            this.MenuEnableSet();
                        }
                        break;

                    case "社員情報":
                    case "市町村情報":
                    case "受給者(報酬料金等)情報":
                    case "受給者(不動産)情報":
                    case "給与データ":
                    case "賞与データ":
                    case "支払毎入力(報酬料金等)":
                        // Each key opens FormTextIO3 with the matching InputType and appends the
                        // key to the dialog title in parentheses, so a title "T" becomes
                        // "T(社員情報)". A forced recalculation follows only when the dialog reports
                        // IsCalc.
                        switch (e.Tool.Key)
                        {
                            case "社員情報":
                                using (FormTextIO3 frm = new FormTextIO3(TextImportManager.InputType.社員情報, _dataManager, _dataManager.MessageManKobetu, this))
                                {
                                    frm.Text += "(" + (e.Tool).Key + ")";
                                    frm.ShowDialog();

                                    //外部ツールで年調が計算された場合
                                    if (frm.IsCalc)
                                    {
                                        // For employee data, the menu list switches to "NENTYO"
                                        // and enabling is reapplied before recalculating.
                                        SetMenuList("NENTYO", "年末調整");
                                        this.MenuEnableSet();
                                        _dataManager.ForcedInvokeCalculate();
                                    }
                                }
                                break;
                            case "市町村情報":
                                using (FormTextIO3 frm = new FormTextIO3(TextImportManager.InputType.市町村情報, _dataManager, _dataManager.MessageManKobetu, this))
                                {
                                    frm.Text += "(" + (e.Tool).Key + ")";
                                    frm.ShowDialog();

                                    //外部ツールで年調が計算された場合
                                    if (frm.IsCalc)
                                    {
                                        _dataManager.ForcedInvokeCalculate();
                                    }
                                }
                                break;
                            case "受給者(報酬料金等)情報":
                                using (FormTextIO3 frm = new FormTextIO3(TextImportManager.InputType.受給者情報, _dataManager, _dataManager.MessageManKobetu, this))
                                {
                                    frm.Text += "(" + (e.Tool).Key + ")";
                                    frm.ShowDialog();
                                    //外部ツールで年調が計算された場合
                                    if (frm.IsCalc)
                                    {
                                        // For recipient data, the menu list switches to "TYOSYO"
                                        // before recalculating. The other import keys only
                                        // recalculate.
                                        SetMenuList("TYOSYO", "支払調書");
                                        this.MenuEnableSet();
                                        _dataManager.ForcedInvokeCalculate();
                                    }
                                }
                                break;
                            case "受給者(不動産)情報":
                                using (FormTextIO3 frm = new FormTextIO3(TextImportManager.InputType.不動産情報, _dataManager, _dataManager.MessageManKobetu, this))
                                {
                                    frm.Text += "(" + (e.Tool).Key + ")";
                                    frm.ShowDialog();
                                    //外部ツールで年調が計算された場合
                                    if (frm.IsCalc)
                                    {
                                        _dataManager.ForcedInvokeCalculate();
                                    }
                                }

                                break;
                            case "給与データ":
                                using (FormTextIO3 frm = new FormTextIO3(TextImportManager.InputType.給与データ, _dataManager, _dataManager.MessageManKobetu, this))
                                {
                                    frm.Text += "(" + (e.Tool).Key + ")";
                                    frm.ShowDialog();
                                    //外部ツールで年調が計算された場合
                                    if (frm.IsCalc)
                                    {
                                        _dataManager.ForcedInvokeCalculate();
                                    }
                                }

                                break;
                            case "賞与データ":
                                using (FormTextIO3 frm = new FormTextIO3(TextImportManager.InputType.賞与データ, _dataManager, _dataManager.MessageManKobetu, this))
                                {
                                    frm.Text += "(" + (e.Tool).Key + ")";
                                    frm.ShowDialog();
                                    //外部ツールで年調が計算された場合
                                    if (frm.IsCalc)
                                    {
                                        _dataManager.ForcedInvokeCalculate();
                                    }
                                }

                                break;
                            case "支払毎入力(報酬料金等)":
                                using (FormTextIO3 frm = new FormTextIO3(TextImportManager.InputType.支払毎入力, _dataManager, _dataManager.MessageManKobetu, this))
                                {
                                    frm.Text += "(" + (e.Tool).Key + ")";
                                    frm.ShowDialog();

                                    //外部ツールで年調が計算された場合
                                    if (frm.IsCalc)
                                    {
                                        _dataManager.ForcedInvokeCalculate();
                                    }
                                }
                                break;
                        }

                        break;

                    case "出力":
                        // The flag is saved here and restored after the dialog, so an export alone
                        // never changes it. For example, unmodified data stays unmodified even if
                        // the dialog set the flag.
                        bool oldModified = _dataManager.Modified;

                        using (FormTextIO frm = new FormTextIO((object)this, FormTextIO.TextIO.出力, _dataManager, messageManagerKobetu, _calcManager))
                        {
                            frm.ShowDialog(this);
                        }

                        _dataManager.Modified = oldModified; //入出力では計算しないので
                        break;

                    case "設定":
                        using (FormOptionSetting frm = new FormOptionSetting())
                        {
                            // The dialog is disposed by the using block after OptionFormShowProc
                            // returns.
                            OptionFormShowProc(frm);
                        }
                        break;

                    case "氏名一覧":
                        // The state button's new Checked value is stored in the configuration. It
                        // is then pushed to every open MDI child that IsSimeiItiranSettei accepts.
                        bool isItiran = ((StateButtonTool)(e.Tool)).Checked;
                        ConfigManager.GetInstance().Setting.HoteiSetting.IsSimeiItiran = isItiran;

                        foreach (Form childFrm in this.MdiChildren)
                        {
                            // An exception for one child is swallowed so the loop still reaches
                            // the remaining children.
                            try
                            {
                                if (IsSimeiItiranSettei(childFrm.Name))
                                {
                                    (childFrm as FormMDIBaseHotei).IsSelectDataVisible = isItiran;
                                }
                            }
                            catch
                            {
                            }
                        }

                        break;

                    case "印字設定":
                        // The print-setting dialog receives an ID that IsPrintSettingID derives
                        // from the active child's name.
                        using (FormPrintSetting frm = new FormPrintSetting(_dataManager, IsPrintSettingID(ActiveMdiChild.Name)))
                        {
                            frm.ShowDialog();
                        }

                        break;

                    case "デバッグ画面":
                        //画面数が多いと別Threadでは表示されない
                        FormDebug fd = new FormDebug(_dataManager, this);
                        // Shown modeless and not disposed here, so it stays open next to the main
                        // form.
                        fd.Show();
                        break;

                    case "RowDataMonitor":
                        // Returns unless the active child is a FormMDIBase; the row monitor needs
                        // one to inspect.
                        if (ActiveMdiChild == null || !(ActiveMdiChild is FormMDIBase))
                            return;

                        using (RowDebugForm rfrm = new RowDebugForm((FormMDIBase)ActiveMdiChild))
                        {
                            rfrm.ShowDialog();
                        }
                        break;

                    case "ＤＢデータ作成":
                        using (DebugDataCreateForm frm = new DebugDataCreateForm(_dataManager))
                        {
                            frm.ShowDialog();
                            // Redraws while the dialog is still in scope, after it closes, so the
                            // children show any data it created.
                            RedrawMDIChildren(); //データ変更に対応するため
                        }

                        break;

                    case "バージョン情報":
                        using (FormVersionInfo frm = new FormVersionInfo())
                        {
                            // The version dialog receives the data and license managers before it
                            // is shown.
                            frm.DM = _dataManager;
                            frm.LicenseDataManager = licenseDataManager;
                            frm.ShowDialog();
                        }

                        break;

                    case "SystemInfo":
                        //クリップボードにコピー
                        string sysInfo = "Hotei37.exe," + FormVersionInfo.ProgramVersion + Environment.NewLine;
                        sysInfo += "Lambda.dll," + FormVersionInfo.LambdaDLLVersion + Environment.NewLine;
                        sysInfo += "Print.dll," + FormVersionInfo.PrintDLLVersion + Environment.NewLine;
                        sysInfo += "DenshiMaster.dll," + FormVersionInfo.DenshiMasterDLLVersion + Environment.NewLine;
                        sysInfo += "FendevioCommon.dll," + FormVersionInfo.FendevioCommonDLLVersion + Environment.NewLine;
						sysInfo += "Master.xml,"+ MasterFileLibrary.GetMasterFileVersion() + Environment.NewLine;
                        sysInfo += Environment.NewLine;
                        sysInfo += "Windows," + Environment.OSVersion.VersionString + Environment.NewLine;
                        sysInfo += ".Net Framework," + Environment.Version.ToString() + Environment.NewLine;
                        sysInfo += Environment.NewLine;

                        //CPU情報
                        ManagementClass managementClass = new ManagementClass("Win32_Processor");
                        // Adds one name line and one clock-speed line for each processor instance
                        // returned by WMI.
                        foreach (ManagementObject instance in managementClass.GetInstances())
                        {
                            sysInfo += "Processor Name," + instance["Name"].ToString() + Environment.NewLine;
                            sysInfo += "Processor ClockSpeed," + instance["MaxClockSpeed"].ToString() + Environment.NewLine;
                        }
                        sysInfo += Environment.NewLine;

                        // Uses the primary screen's bounds, for example "Resolution,1920×1080",
                        // and the DPI of this form's window handle.
                        sysInfo += "Resolution," + Screen.PrimaryScreen.Bounds.Width.ToString() + "×" + Screen.PrimaryScreen.Bounds.Height.ToString() + Environment.NewLine;
                        sysInfo += "DPI," + Graphics.FromHwnd(Handle).DpiX.ToString();


                        // Newlines are replaced with "&br;" for the clipboard copy only. For
                        // example, "A,1\r\nB,2" is copied as "A,1&br;B,2", while the message box
                        // shows the multi-line text.
                        Clipboard.SetText(sysInfo.Replace(Environment.NewLine, "&br;"));

                        MessageManager.SimpleMessageShow("システム情報", "システム情報", sysInfo);

                        break;

                    case "目次":
                        // Opens help at the "Mokuji" entry.
                        HoteiHelp.HelpMain("Mokuji");
                        break;
                }

                #endregion
            }
            finally
            {
                // Always runs once the wait cursor has been set, including after the early returns
                // inside the try.
                this.Cursor = Cursors.Default;
            }
        }
    }
}
