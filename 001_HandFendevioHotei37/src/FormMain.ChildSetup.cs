/*
 * Prepares child screens of the main form and handles their keyboard input and the main menu's
 * enabled state. SettingMdi and SettingMdiDialog each name a child, give it an icon by menu
 * category and subscribe the main form's handlers to its state-change and key events. On displays
 * that are not 96 DPI, they also undock certain panels before setup and redock them afterwards. F1
 * and Ctrl key presses on a child go through mdi_KeyDown and the mdi_ShortCutKey handlers, which
 * choose a toolbar or button action from the child's concrete type or IHoteiGamen interface.
 * MenuEnableSet recomputes which menu items are enabled from the data manager's state, its loaded
 * tables and the active child.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.IO.Compression;

using Infragistics.Win.UltraWinToolbars;

using Hand.Fendevio;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Dia;
using Hand.Fendevio.CSV;
using Hand.Fendevio.SchemaCheck;
using Hand.Fendevio.DenshiHoteiAPI;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// メインメニュー画面クラス
    /// </summary>
    public partial class FormMain : FormMainBase
    {
        /// <summary>
        /// 子画面の設定
        /// </summary>
        public void SettingMdi(FormMDIBase mdi_, string id_, string kubun_, string text_)
        {
            // Layout stays suspended through the whole setup and is resumed only at the end, so
            // the dock changes and control settings below do not each trigger a layout pass.
            mdi_.SuspendLayout();
            try
            {
                // This runs only when DPI is not 96. The listed screens have their main controls
                // undocked here, and the matching block after Show docks them again with the final
                // styles.
                if (ControlsManager.GetInstance().DPI != 96)
                {
                    // The id_ chooses which controls to undock. Any id not listed reaches default
                    // and is left untouched.
                    switch (id_)
                    {
                        // KKIHON is assumed to be a Table_KKIHON. If it is another type, the `as`
                        // cast gives null, the member access throws, and the catch below only
                        // reports it.
                        case "KKIHON":
                            (mdi_ as Table_KKIHON).tabControl1.Dock = DockStyle.None;
                            break;
                        // All of these ids are treated as FormMDIBaseHotei screens, whose
                        // splitContainer1 and panel1 are both released from docking.
                        case "KSITYO":
                        case "KSYAIN":
                        case "KJUKYU":
                        case "KFUDOU":
                        case "KOBETU":
                        case "SOKATU":
                        case "TAISYK":
                        case "HOUSYU":
                        case "SIYORY":
                        case "YZRIUK":
                        case "ASSENN":
                        case "HIKYJU":
                        case "HIFUDO":
                        case "NHOSYU":
                        case "NIPPAN":
                        case "NNOTOK":
                        case "HAITOU":
                            (mdi_ as FormMDIBaseHotei).splitContainer1.Dock = DockStyle.None;
                            (mdi_ as FormMDIBaseHotei).panel1.Dock = DockStyle.None;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure during the DPI adjustment only produces a debug message. Setup
                // continues with the dock styles as they were left.
                HoteiUtility.DebugMessageShow(e.ToString());
            }

            mdi_.ControlScroll();

            //画面名の格納
            mdi_.Name = id_ + "_" + kubun_;

            // The Name set just above joins id_ and kubun_ with an underscore, so "KOBETU" with
            // kubun "A" gives "KOBETU_A". mdi_KeyDown splits on '_' and uses the first part to
            // recover the id.
            mdi_.Text = text_;

            // Only this variant makes the child an MDI child of the main form. The dialog variant
            // uses DialogFormMainBase instead.
            mdi_.MdiParent = this;

            // Each child event is routed to the main form handler of matching name. Because these
            // are += subscriptions, calling SettingMdi twice on the same form attaches every
            // handler twice.
            mdi_.MessageMan = messageManagerKobetu;
            mdi_.ChangeOverWriteState += new FormMDIBase.InvokeChangeState(base.ChangeOverWeiteState);
            mdi_.ChangeSelectComboBox += new FormMDIBase.InvokeChangeState(ChangeSelectComboBox);
            mdi_.ChangeRowEditState += new FormMDIBase.InvokeChangeRowsEditState(ChangeRowEditState);
            mdi_.ChangeCellEditState += new FormMDIBase.InvokeChangeCellEditState(base.ChangeCellEditState);
            mdi_.ChangeSaveState += new FormMDIBase.InvokeChangeSaveState(base.ChangeSaveState);
            mdi_.ChangePageState += new FormMDIBase.InvokeChangePageState(base.ChangePageState);
            // mdi_KeyDown handles F1 for every child. The Ctrl shortcuts are added separately
            // below, depending on the interfaces the child implements.
            mdi_.KeyDown += new KeyEventHandler(mdi_KeyDown);
            mdi_.Validating += new System.ComponentModel.CancelEventHandler(this.FormMDIBase_Validating);
            mdi_.LostFocus += new System.EventHandler(this.FormMDIBase_LostFocus);
            // With EnablePreventFocusChange, focus cannot leave a control whose Validating event
            // is cancelled.
            mdi_.AutoValidate = AutoValidate.EnablePreventFocusChange;

            // A form that implements several IHoteiGamen interfaces gets every matching shortcut
            // handler. All of them then run on each key press, in the order they were subscribed
            // here.
            if (mdi_ is IHoteiGamen1)
                mdi_.KeyDown += new KeyEventHandler(mdi_ShortCutKey1);
            if (mdi_ is IHoteiGamen2)
                mdi_.KeyDown += new KeyEventHandler(mdi_ShortCutKey2);
            if (mdi_ is IHoteiGamen3)
                mdi_.KeyDown += new KeyEventHandler(mdi_ShortCutKey3);
            if (mdi_ is IHoteiGamen4)
                mdi_.KeyDown += new KeyEventHandler(mdi_ShortCutKey4);
            if (mdi_ is IHoteiGamen5)
                mdi_.KeyDown += new KeyEventHandler(mdi_ShortCutKey5);

            // kubun_ is compared with the first column of TOP_MENU_DATA rows 0 to 6 and row 8. Row
            // 7 and any other value fall through to the Nentyo icon, which is the same icon as row
            // 1.
            if (kubun_ == TOP_MENU_DATA[0, 0])
                mdi_.Icon = Properties.Resources.Kihon;
            else if (kubun_ == TOP_MENU_DATA[1, 0])
                mdi_.Icon = Properties.Resources.Nentyo;
            else if (kubun_ == TOP_MENU_DATA[2, 0])
                mdi_.Icon = Properties.Resources.Tyosyo;
            else if (kubun_ == TOP_MENU_DATA[3, 0])
                mdi_.Icon = Properties.Resources.Gokei;
            else if (kubun_ == TOP_MENU_DATA[4, 0])
                mdi_.Icon = Properties.Resources.Nofu;
            else if (kubun_ == TOP_MENU_DATA[5, 0])
                mdi_.Icon = Properties.Resources.Hikyo;
            else if (kubun_ == TOP_MENU_DATA[6, 0])
                mdi_.Icon = Properties.Resources.Itiran;
            else if (kubun_ == TOP_MENU_DATA[8, 0])
                mdi_.Icon = Properties.Resources.Denshi;
            else
                mdi_.Icon = Properties.Resources.Nentyo;

            // The form is shown before its list visibility, color and context menu are set and
            // before it is redocked. All of these still happen while layout is suspended.
            mdi_.Show();

            // When IsSimeiItiranSettei returns true for the name, mdi_ must be a FormMDIBaseHotei.
            // This cast sits outside any try, so any other type would throw out of SettingMdi.
            if (IsSimeiItiranSettei(mdi_.Name))
            {
                (mdi_ as FormMDIBaseHotei).IsSelectDataVisible = ConfigManager.GetInstance().Setting.HoteiSetting.IsSimeiItiran;
            }

            mdi_.CalcColor = configManager.Setting.ColorIndex;

            // The same contextMenuStrip1 instance is handed to every child set up here.
            mdi_.SetContextMenuStrip(contextMenuStrip1);

            try
            {
                // The same DPI test and id list as the first block apply here, now restoring
                // docking after the form has been shown.
                if (ControlsManager.GetInstance().DPI != 96)
                {
                    switch (id_)
                    {
                        // The KKIHON tab control is set to fill the whole client area again.
                        case "KKIHON":
                            (mdi_ as Table_KKIHON).tabControl1.Dock = DockStyle.Fill;
                            break;
                        // For these screens, panel1 takes the top strip and splitContainer1 fills
                        // whatever space is left below it.
                        case "KSITYO":
                        case "KSYAIN":
                        case "KJUKYU":
                        case "KFUDOU":
                        case "KOBETU":
                        case "SOKATU":
                        case "TAISYK":
                        case "HOUSYU":
                        case "SIYORY":
                        case "YZRIUK":
                        case "ASSENN":
                        case "HIKYJU":
                        case "HIFUDO":
                        case "NHOSYU":
                        case "NIPPAN":
                        case "NNOTOK":
                        case "HAITOU":
                            (mdi_ as FormMDIBaseHotei).panel1.Dock = DockStyle.Top;
                            (mdi_ as FormMDIBaseHotei).splitContainer1.Dock = DockStyle.Fill;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // As with the undocking block, a failure here is only reported, and the form keeps
                // whatever dock styles it has at that point.
                HoteiUtility.DebugMessageShow(e.ToString());
            }

            // Activate makes this child the ActiveMdiChild. MenuEnableSet reads that property when
            // deciding the print-setting and preview items.
            mdi_.ResumeLayout();
            mdi_.Activate();
        }

        /// <summary>
        /// ダイアログ画面の設定
        /// </summary>
        public void SettingMdiDialog(FormMDIBase mdi_, string id_, string kubun_, string text_)
        {
            // In the dialog path, only GOTRAN1 gets the DPI treatment. Its three panels are
            // undocked here, before layout is suspended, which is the opposite order from
            // SettingMdi.
            try
            {
                if (ControlsManager.GetInstance().DPI != 96
                    && id_ == "GOTRAN1")
                {
                    (mdi_ as Table_GOTRAN_1).panel1.Dock = DockStyle.None;
                    (mdi_ as Table_GOTRAN_1).panel2.Dock = DockStyle.None;
                    (mdi_ as Table_GOTRAN_1).panel3.Dock = DockStyle.None;
                }
            }
            catch (Exception e)
            {
                // A cast or member failure for GOTRAN1 is reported and setup continues.
                HoteiUtility.DebugMessageShow(e.ToString());
            }

            mdi_.SuspendLayout();

            mdi_.ControlScroll();

            //画面名の格納
            mdi_.Name = id_ + "_" + kubun_;
            // The same "id_kubun_" naming scheme is used as for MDI children.
            mdi_.Text = text_ ;

            // A dialog is tied to the main form through DialogFormMainBase, not MdiParent. This
            // method neither shows nor activates it.
            mdi_.DialogFormMainBase = this;

            // Dialogs get a smaller set of handlers: no page-state, Validating or LostFocus
            // handlers and no Ctrl shortcut handlers, so only F1 is handled for them.
            mdi_.MessageMan = messageManagerKobetu;
            mdi_.ChangeOverWriteState += new FormMDIBase.InvokeChangeState(base.ChangeOverWeiteState);
            mdi_.ChangeSelectComboBox += new FormMDIBase.InvokeChangeState(ChangeSelectComboBox);
            mdi_.ChangeRowEditState += new FormMDIBase.InvokeChangeRowsEditState(ChangeRowEditState);
            mdi_.ChangeCellEditState += new FormMDIBase.InvokeChangeCellEditState(base.ChangeCellEditState);
            mdi_.ChangeSaveState += new FormMDIBase.InvokeChangeSaveState(base.ChangeSaveState);
            mdi_.KeyDown += new KeyEventHandler(mdi_KeyDown);

            // The icon mapping is the same as in SettingMdi, with row 7 and unmatched values
            // falling to Nentyo.
            if (kubun_ == TOP_MENU_DATA[0, 0])
                mdi_.Icon = Properties.Resources.Kihon;
            else if (kubun_ == TOP_MENU_DATA[1, 0])
                mdi_.Icon = Properties.Resources.Nentyo;
            else if (kubun_ == TOP_MENU_DATA[2, 0])
                mdi_.Icon = Properties.Resources.Tyosyo;
            else if (kubun_ == TOP_MENU_DATA[3, 0])
                mdi_.Icon = Properties.Resources.Gokei;
            else if (kubun_ == TOP_MENU_DATA[4, 0])
                mdi_.Icon = Properties.Resources.Nofu;
            else if (kubun_ == TOP_MENU_DATA[5, 0])
                mdi_.Icon = Properties.Resources.Hikyo;
            else if (kubun_ == TOP_MENU_DATA[6, 0])
                mdi_.Icon = Properties.Resources.Itiran;
            else if (kubun_ == TOP_MENU_DATA[8, 0])
                mdi_.Icon = Properties.Resources.Denshi;
            else
                mdi_.Icon = Properties.Resources.Nentyo;

            mdi_.CalcColor = configManager.Setting.ColorIndex;

            mdi_.SetContextMenuStrip(contextMenuStrip1);

            try
            {
                // For GOTRAN1, panel1 and panel2 dock to the top and panel3 fills. BringToFront
                // moves panel3 to the front of the z-order, so WinForms docks it last and it fills
                // only the space the top panels leave.
                if (ControlsManager.GetInstance().DPI != 96
                    && id_ == "GOTRAN1")
                {
                    (mdi_ as Table_GOTRAN_1).panel1.Dock = DockStyle.Top;
                    (mdi_ as Table_GOTRAN_1).panel2.Dock = DockStyle.Top;
                    (mdi_ as Table_GOTRAN_1).panel3.Dock = DockStyle.Fill;
                    (mdi_ as Table_GOTRAN_1).panel3.BringToFront();
                }
            }
            catch (Exception e)
            {
                // A redocking failure is only reported. ResumeLayout still runs afterwards.
                HoteiUtility.DebugMessageShow(e.ToString());
            }

            // This ends the SuspendLayout started earlier in this method.
            mdi_.ResumeLayout();
        }

        /// <summary>
        /// F1押下時、ヘルプ画面の表示
        /// </summary>
        private void mdi_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only F1 is handled here, and only for FormMDIBase senders. Every other key
                // passes through unchanged.
                if (e.KeyCode == Keys.F1 && sender is FormMDIBase)
                {
                    FormMDIBase mdi = sender as FormMDIBase;
                    int tab;
                    int page;
                    // The first '_' segment of the name is the id_ given at setup, such as
                    // "KOBETU" from "KOBETU_A".
                    switch (((sender as FormMDIBase).Name.Split('_'))[0])
                    {
                        //[KOBETU]
                        case "KOBETU":
                            // For KOBETU, the selected tab's Key is parsed case-insensitively into
                            // KobetuTabKey, and its integer value is passed as the tab number. A
                            // key that is not an enum name throws, and the empty catch means no
                            // help is shown.
                            var key = (sender as Table_KOBETU).ultraTabControl1.SelectedTab.Key; //値の取得
                            var o = (Table_KOBETU.KobetuTabKey)Enum.Parse(typeof(Table_KOBETU.KobetuTabKey), key, true);//Keyをenumと比較
                            // KOBETU and TAISYK pass _dataManager["X_NENBUN"].I as the third
                            // argument, while all other screens pass page 1.
                            HoteiHelp.HelpMain(mdi.Name, (int)o, _dataManager["X_NENBUN"].I);
                            break;
                        //[TAISYK]
                        case "TAISYK":
                            // TAISYK always uses tab 0.
                            HoteiHelp.HelpMain(mdi.Name, 0 , _dataManager["X_NENBUN"].I);
                            break;
                        // Every other screen opens help at tab 0, page 1.
                        default:
                            tab = 0;
                            page = 1;
                            HoteiHelp.HelpMain(mdi.Name, tab, page);
                            break;

                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// CTRLキー単体押下時の処理
        /// </summary>
        public void mdi_ShortCutKey1(object sender, KeyEventArgs e)
        {
            try
            {
                // e.Control is true whenever Ctrl is among the modifiers, so Ctrl+Shift or
                // Ctrl+Alt with the same letter also triggers these actions.
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.I:        //一覧
                            if (sender is Table_KJUKYU)
                            {
                                Table_KJUKYU d = (Table_KJUKYU)sender;

                                if (!d.ToolBarDataSelect.buttonAcceptance.Enabled)
                                    break;

                                (sender as Table_KJUKYU).ToolBarExecuteAcceptance(sender, new EventArgs());
                            }
                            else
                            {
                                (sender as IHoteiGamen1).ToolBarDataSelect.buttonList_Click(sender, new EventArgs());
                            }
                            break;
                        // The K, L, M and R keys step through records (first, previous, next,
                        // last) by invoking the toolbar click handlers directly.
                        case Keys.K:        //先頭
                            (sender as IHoteiGamen1).ToolBarDataSelect.buttonFirst_Click(sender, new EventArgs());
                            break;
                        case Keys.L:        //前頁
                            (sender as IHoteiGamen1).ToolBarDataSelect.buttonPrev_Click(sender, new EventArgs());
                            break;
                        case Keys.M:        //次頁
                            (sender as IHoteiGamen1).ToolBarDataSelect.buttonNext_Click(sender, new EventArgs());
                            break;
                        case Keys.R:        //最後
                            (sender as IHoteiGamen1).ToolBarDataSelect.buttonLast_Click(sender, new EventArgs());
                            break;
                        // Ctrl+B depends on the screen type. KJUKYU and both HOUSYU screens first
                        // check that a toolbar button is enabled, TNONYU runs without a check, and
                        // any other type falls back to the acceptance button.
                        case Keys.B:        //マスタ
                            if (sender is Table_KJUKYU)
                            {
                                Table_KJUKYU d = (Table_KJUKYU)sender;

                                if (!d.ToolBarDataSelect.buttonList.Enabled)
                                    break;

                                (sender as Table_KJUKYU).ToolBarExecuteList(sender, new EventArgs());
                            }
                            else if (sender is Table_HOUSYU_0)
                            {
                                Table_HOUSYU_0 d = (Table_HOUSYU_0)sender;

                                if (!d.ToolBarDataSelect.buttonGOTRAN.Enabled)
                                    break;

                                (sender as Table_HOUSYU_0).buttonGOTRAN_Click(sender, new EventArgs());
                            }
                            else if (sender is Table_HOUSYU_1)
                            {
                                Table_HOUSYU_1 d = (Table_HOUSYU_1)sender;

                                if (!d.ToolBarDataSelect.buttonGOTRAN.Enabled)
                                    break;

                                (sender as Table_HOUSYU_1).buttonGOTRAN_Click(sender, new EventArgs());
                            }
                            else if (sender is Table_TNONYU)
                            {
                                (sender as Table_TNONYU).buttonTNONYU_Click(sender, new EventArgs());
                            }
                            else
                            {
                                (sender as IHoteiGamen1).ToolBarDataSelect.buttonAcceptance_Click(sender, new EventArgs());
                            }
                            break;
                        // Ctrl+E runs the TeisyutuKubun action on the KSYAIN, KJUKYU, KSITYO and
                        // SOKATU screens and the KJUKYU button on the HOUSYU screens. Other
                        // screens fall back to acceptance.
                        case Keys.E:        //マスタ
                            if (sender is Table_KSYAIN)
                            {
                                (sender as Table_KSYAIN).ToolBarExecuteTeisyutuKubun(sender, new EventArgs());
                            }
                            else if (sender is Table_KJUKYU)
                            {
                                (sender as Table_KJUKYU).ToolBarExecuteTeisyutuKubun(sender, new EventArgs());
                            }
                            else if (sender is Table_HOUSYU_0)
                            {
                                (sender as Table_HOUSYU_0).buttonKJUKYU_Click(sender, new EventArgs());
                            }
                            else if (sender is Table_HOUSYU_1)
                            {
                                (sender as Table_HOUSYU_1).buttonKJUKYU_Click(sender, new EventArgs());
                            }
                            else if (sender is Table_KSITYO_0)
                            {
                                (sender as Table_KSITYO_0).ToolBarExecuteTeisyutuKubun(sender, new EventArgs());
                            }
                            else if (sender is Table_KSITYO_1)
                            {
                                (sender as Table_KSITYO_1).ToolBarExecuteTeisyutuKubun(sender, new EventArgs());
                            }
                            else if (sender is Table_SOKATU_0)
                            {
                                (sender as Table_SOKATU_0).ToolBarExecuteTeisyutuKubun(sender, new EventArgs());
                            }
                            else if (sender is Table_SOKATU_1)
                            {
                                (sender as Table_SOKATU_1).ToolBarExecuteTeisyutuKubun(sender, new EventArgs());
                            }
                            else
                            {
                                (sender as IHoteiGamen1).ToolBarDataSelect.buttonAcceptance_Click(sender, new EventArgs());
                            }
                            break;
                        // Ctrl+F runs acceptance on both HOUSYU screens and the new-record button
                        // everywhere else.
                        case Keys.F:        //マスタ
                            if (sender is Table_HOUSYU_0)
                            {
                                (sender as Table_HOUSYU_0).ToolBarExecuteAcceptance(sender, new EventArgs());
                            }
                            else if (sender is Table_HOUSYU_1)
                            {
                                (sender as Table_HOUSYU_1).ToolBarExecuteAcceptance(sender, new EventArgs());
                            }
                            else
                            {
                                (sender as IHoteiGamen1).ToolBarDataSelect.buttonNew_Click(sender, new EventArgs());
                            }
                            break;
                        // Ctrl+G does nothing on Table_KJUKYU and clicks the submit button on
                        // other screens.
                        case Keys.G:        //マスタ
                            if (sender is Table_KJUKYU)
                            {
                            }
                            else
                            {
                                (sender as IHoteiGamen1).ToolBarDataSelect.buttonTeisyutu_Click(sender, new EventArgs());
                            }
                            // In every case, a sender that lacks the cast type yields null, and
                            // the empty catch turns the resulting exception into a silent no-op.
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// CTRLキー単体押下時の処理
        /// </summary>
        public void mdi_ShortCutKey2(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        // These cases call the IHoteiGamen2 toolbar handlers directly, without
                        // checking whether the buttons are enabled.
                        case Keys.F:        //検索
                            (sender as IHoteiGamen2).ToolBarDataSelect.buttonSerach_Click(sender, new EventArgs());
                            break;
                        case Keys.I:        //一覧
                            (sender as IHoteiGamen2).ToolBarDataSelect.buttonList_Click(sender, new EventArgs());
                            break;
                        case Keys.K:        //先頭
                            (sender as IHoteiGamen2).ToolBarDataSelect.buttonFirst_Click(sender, new EventArgs());
                            break;
                        case Keys.L:        //前頁
                            (sender as IHoteiGamen2).ToolBarDataSelect.buttonPrev_Click(sender, new EventArgs());
                            break;
                        case Keys.M:        //次頁
                            (sender as IHoteiGamen2).ToolBarDataSelect.buttonNext_Click(sender, new EventArgs());
                            break;
                        case Keys.R:        //最後
                            (sender as IHoteiGamen2).ToolBarDataSelect.buttonLast_Click(sender, new EventArgs());
                            break;
                        case Keys.G:        //提出
                            (sender as IHoteiGamen2).ToolBarDataSelect.buttonTeisyutu_Click(sender, new EventArgs());
                            break;
                        // Ctrl+E is cast to Table_KOBETU. On any other IHoteiGamen2 screen, the
                        // cast gives null, the call throws, and the empty catch makes the key do
                        // nothing.
                        case Keys.E:        //配置・画面
                            (sender as Table_KOBETU).buttonSyain_Click(sender, new EventArgs());
                            break;


                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// CTRLキー単体押下時の処理
        /// </summary>
        public void mdi_ShortCutKey3(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        // As in the other shortcut handlers, the handlers here run without
                        // checking whether the buttons are enabled.
                        case Keys.F:        //新規
                            (sender as IHoteiGamen3).ToolBarDataSelect.buttonNew_Click(sender, new EventArgs());
                            break;
                        case Keys.D:        //削除
                            (sender as IHoteiGamen3).ToolBarDataSelect.buttonDel_Click(sender, new EventArgs());
                            break;
                        case Keys.G:        //提出
                            (sender as IHoteiGamen3).ToolBarDataSelect.buttonTeisyutu_Click(sender, new EventArgs());
                            break;
                        case Keys.I:        //一覧
                            (sender as IHoteiGamen3).ToolBarDataSelect.buttonList_Click(sender, new EventArgs());
                            break;
                        case Keys.K:        //先頭
                            (sender as IHoteiGamen3).ToolBarDataSelect.buttonFirst_Click(sender, new EventArgs());
                            break;
                        case Keys.L:        //前頁
                            (sender as IHoteiGamen3).ToolBarDataSelect.buttonPrev_Click(sender, new EventArgs());
                            break;
                        case Keys.M:        //次頁
                            (sender as IHoteiGamen3).ToolBarDataSelect.buttonNext_Click(sender, new EventArgs());
                            break;
                        case Keys.R:        //最後
                            (sender as IHoteiGamen3).ToolBarDataSelect.buttonLast_Click(sender, new EventArgs());
                            break;
                        case Keys.P:        //マスタ
                            (sender as IHoteiGamen3).ToolBarDataSelect.buttonAcceptance_Click(sender, new EventArgs());
                            break;
                        // Ctrl+B acts only on the TAISYK_2 and TAISYK_3 screens. On other screens
                        // the key does nothing.
                        case Keys.B:        //扶養者名入力
                            if (sender is Table_TAISYK_2)
                            {
                                (sender as Table_TAISYK_2).buttonTNONYU_Click(sender, new EventArgs());
                            }
                            else if (sender is Table_TAISYK_3)
                            {
                                (sender as Table_TAISYK_3).buttonTNONYU_Click(sender, new EventArgs());
                            }
                            break;
                        // The SIYORY, YZRIUK and ASSENN screens jump to their KFUDOU action. Any
                        // other IHoteiGamen3 screen gets the acceptance button.
                        case Keys.E:        //支払調書被控除者補足シートへ
                            if (sender is Table_SIYORY_0)
                            {
                                (sender as Table_SIYORY_0).buttonKFUDOU_Click(sender, new EventArgs());
                            }
                            else if (sender is Table_SIYORY_1)
                            {
                                (sender as Table_SIYORY_1).buttonKFUDOU_Click(sender, new EventArgs());
                            }
                            else if (sender is Table_YZRIUK_0)
                            {
                                (sender as Table_YZRIUK_0).buttonKFUDOU_Click(sender, new EventArgs());
                            }
                            else if (sender is Table_YZRIUK_1)
                            {
                                (sender as Table_YZRIUK_1).buttonKFUDOU_Click(sender, new EventArgs());
                            }
                            else if (sender is Table_ASSENN_0)
                            {
                                (sender as Table_ASSENN_0).buttonKFUDOU_Click(sender, new EventArgs());
                            }
                            else if (sender is Table_ASSENN_1)
                            {
                                (sender as Table_ASSENN_1).buttonKFUDOU_Click(sender, new EventArgs());
                            }
                            else
                            {
                                (sender as IHoteiGamen3).ToolBarDataSelect.buttonAcceptance_Click(sender, new EventArgs());
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// CTRLキー単体押下時の処理
        /// </summary>
        public void mdi_ShortCutKey4(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        // Both keys assume the sender is Table_GOTRAN_0. On any other screen, the
                        // null cast throws inside the try and the key is ignored.
                        case Keys.B:        //法定調書画面へ
                            (sender as Table_GOTRAN_0).buttonHOUSYU_Click(sender, new EventArgs());
                            break;
                        case Keys.E:        //支払調書総括表P6へ
                            (sender as Table_GOTRAN_0).buttonKJUKYU_Click(sender, new EventArgs());
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// CTRLキー単体押下時の処理
        /// </summary>
        public void mdi_ShortCutKey5(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        // Navigation uses the IHoteiGamen5 toolbar, in the same way as the other
                        // interfaces.
                        case Keys.K:        //先頭
                            (sender as IHoteiGamen5).ToolBarDataSelect.buttonFirst_Click(sender, new EventArgs());
                            break;
                        case Keys.L:        //前頁
                            (sender as IHoteiGamen5).ToolBarDataSelect.buttonPrev_Click(sender, new EventArgs());
                            break;
                        case Keys.M:        //次頁
                            (sender as IHoteiGamen5).ToolBarDataSelect.buttonNext_Click(sender, new EventArgs());
                            break;
                        case Keys.R:        //最後
                            (sender as IHoteiGamen5).ToolBarDataSelect.buttonLast_Click(sender, new EventArgs());
                            break;
                        // The I, Y and A keys act only on Table_KFUDOU, opening its SIYORY, YZRIUK
                        // or ASSENN action. They do nothing on other screens.
                        case Keys.I:
                            if (sender is Table_KFUDOU)
                                (sender as Table_KFUDOU).ToolBarExecuteSIYORY(sender, new EventArgs());
                            break;
                        case Keys.Y:
                            if (sender is Table_KFUDOU)
                                (sender as Table_KFUDOU).ToolBarExecuteYZRIUK(sender, new EventArgs());
                            break;
                        case Keys.A:
                            if (sender is Table_KFUDOU)
                                (sender as Table_KFUDOU).ToolBarExecuteASSENN(sender, new EventArgs());
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// メインメニューボタン制御
        /// </summary>
        public override void MenuEnableSet()
        {
            // enable starts from whether data is loaded. The variable is reused and reassigned for
            // the later groups, so each group must set it before use.
            bool enable = _dataManager.IsDataAlive;

            // Both controls are held in update mode while many items change. The finally block
            // ends the updates even if an exception escapes.
            Toolbars.BeginUpdate();
            TreeTyohyo.BeginUpdate();
            try
            {
                TopMenuInit(FormMain.TopMenuInitType.MenuEnableSetSub, enable);

                MenuEnableSetSub("テキストファイルの読込・出力", enable);
                MenuEnableSetSub("あて名印刷", enable);
                MenuEnableSetSub("OCR印刷", enable);
                MenuEnableSetSub("白紙A5印刷", enable);

                // PDF output also requires a non-empty X_TYOSYUGIMUSYANM value.
                MenuEnableSetSub("法定調書のPDF出力", enable && !string.IsNullOrEmpty(_dataManager["X_TYOSYUGIMUSYANM"].S));

                // The condition reads as (status is Lock or read-only) ? false : enable. A locked
                // or read-only dataset disables 読込2 even when data is loaded.
                MenuEnableSetSub("読込2", _dataManager["X_STATUS"].S == DataStatusType.Lock.ToString() || _dataManager.IsReadOnly ? false : enable);

                //印字設定
                enable = ActiveMdiChild != null && GetProcessSelectToolEnable("印字設定", this.ActiveMdiChild.Name);
                // The item is enabled only when there is an active child and
                // GetProcessSelectToolEnable allows 印字設定 for that child's Name.
                MenuEnableSetSub("印字設定", enable);

                //印刷プレビュー
                enable = ActiveMdiChild != null && GetProcessSelectToolEnable("印刷プレビュー", this.ActiveMdiChild.Name);
                // Preview follows the same rule, evaluated separately for 印刷プレビュー.
                MenuEnableSetSub("印刷プレビュー", enable);

                // Any exception in this inner block is swallowed. The remaining items in it then
                // keep whatever enabled state they already had.
                try
                {
                    DataTable dataTable = _dataManager.T.Tables["KSYAIN1"];

                    // The salary and bonus data items need a KSYAIN1 table with at least one row.
                    // A missing table counts the same as an empty one.
                    enable = dataTable != null && dataTable.Rows.Count > 0;

                    MenuEnableSetSub("給与データ", enable);
                    MenuEnableSetSub("賞与データ", enable);

                    // The import needs KSYAIN1 rows, live data, a writable dataset, and
                    // KKIHON_T_1_1_21 equal to 0.
                    MenuEnableSetSub("控除申告書データの取込", enable &&
                                                          _dataManager.IsDataAlive &&
                                                          !_dataManager.IsReadOnly &&
                                                          _dataManager["KKIHON_T_1_1_21"].I == 0);

                    DataTable dataTable2 = _dataManager.T.Tables["KJUKYU1"];

                    // 過年度か2枚控除
                    enable = _dataManager["KKIHON_T_1_1_5"].I != 1 && dataTable2 != null && dataTable2.Rows.Count > 0;
                    // Per-payment input is enabled only when KKIHON_T_1_1_5 is not 1 and the
                    // KJUKYU1 table exists with at least one row.
                    MenuEnableSetSub("支払毎入力(報酬料金等)", enable);
                }
                catch
                {
                }
            }
            finally
            {
                // EndUpdate runs for both controls whether or not the updates succeeded.
                Toolbars.EndUpdate();
                TreeTyohyo.EndUpdate();

            }

            // base.MenuEnableSet runs only after updates end normally. If an exception escapes the
            // outer try, for example from TopMenuInit, it is skipped and the exception propagates.
            base.MenuEnableSet();
        }
    }
}
