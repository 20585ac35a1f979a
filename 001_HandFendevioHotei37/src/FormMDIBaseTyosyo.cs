/*
 * Defines the shared base for payment-record screens. InitializeTyosyo builds the input area from
 * line definitions, adds a correction-type line and a second page when the screen is a correction
 * screen, then binds the list and picks the first input cell as the default field. The static
 * helpers return pieces of line definitions whose column numbers are worked out from their
 * arguments. RelationKFUDOU links a record to a KFUDOU1 recipient by number and copies that
 * recipient's address fields. The HOUSYU subclass lists KJUKYU1 recipients and maps each one to a
 * HOUSYU1 row. FormMDIBaseTyosyo3 lists the record table itself and can link it to KFUDOU1
 * recipients.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 支払調書の画面（報酬・使用料・譲受け・あっせん・非居住者・配当）の共通部分。
    /// 左のリストで調書（1件1枚）を選び、右の入力区画（row1、1レコード）でその調書の項目を入力する。
    /// 訂正の画面（Table_X_1）は tabControl1 の2ページ：0 今回提出分（row1。最後の行は書類の出力（訂正の区分））、1 前回提出分（row2）。
    /// 区画の中身は画面ごとの行の定義（HoteiScreenLayout.Lines）から作る。
    /// </summary>
    public class FormMDIBaseTyosyo : FormMDIBaseHoteiEntry
    {
        public FormMDIBaseTyosyo()
        {
        }

        /// <summary>
        /// 画面を作る。gridTable_ は左のリスト（isAdd_ なら空の時に1件作る）、detailTable_ は調書のテーブル。
        /// layout_(true) が前回提出分の行の定義で、isTeisei_ なら訂正の画面として2ページにする。
        /// </summary>
        protected void InitializeTyosyo(DataManager dataManager_, string gridTable_, bool isAdd_, string detailTable_, Control toolBar_,
            Func<bool, string[]> layout_, bool isTeisei_)
        {
            this.SuspendLayout();
            InitializeEntry(toolBar_, isTeisei_);
            // The field stem is the first six characters of the detail table name. "HOUSYU1", for
            // example, gives "HOUSYU_D_1_", so the name needs at least six characters.
            string stem = detailTable_.Substring(0, 6) + "_D_1_";
            string[] lines = layout_(false);
            HoteiScreenLayout.Lines(this.row1, stem, lines);
            if (isTeisei_)
            {
                // The correction-type line is placed at row index lines.Length, just below the
                // current-submission lines.
                HoteiScreenLayout.Teisei(this.row1, stem + TeiseiColumn(detailTable_), lines.Length);
                HoteiScreenLayout.Lines(this.row2, stem, layout_(true));
            }
            // Rows must be fully populated before this call, because it sizes them from their
            // content.
            PlaceRows("今回提出分", "前回提出分");
            this.ClientSize = new Size(994, 460);
            this.ResumeLayout(false);
            // Data is bound after layout resumes. A record is never auto-created on a read-only
            // data set, even when isAdd_ is true.
            SetData(dataManager_, gridTable_, "C11", "C15", MDIType.Normal, isAdd_ && !dataManager_.IsReadOnly);

            // The default field becomes the first input cell in row1's cell order. If row1 has no
            // input cell, DefaultFieldNo is left as it was.
            foreach (Cell c in this.row1.Cells)
            {
                if (c.IsInputCell)
                {
                    this.DefaultFieldNo = c.FieldName;
                    break;
                }
            }
        }

        /// <summary>書類の出力（訂正の区分）の列（PrintHakushiDialogTeisei の target1、調書ごとの計算が読む列）</summary>
        private static string TeiseiColumn(string detailTable_)
        {
            switch (detailTable_)
            {
                // Combined with the stem, "HOUSYU1" gives the correction column "HOUSYU_D_1_C101".
                case "HOUSYU1": return "C101";
                case "HIKYJU1":
                case "HIFUDO1": return "C18";
                case "HAITOU1": return "C19";
                // Any table name not listed here, including a misspelled one, falls back to C17.
                default: return "C17";      // SIYORY1・YZRIUK1・ASSENN1
            }
        }

        /// <summary>
        /// 支払を受ける者と「支払の内容」の見出しの行。今回分は受給者No.（noType_ の型）・住所・氏名
        /// （isShown_ なら表示だけ）、前回提出分は住所（prev_+4）・氏名（prev_+5）。
        /// </summary>
        internal static List<string> Recipient(bool isPrev_, string title_, string noType_, bool isShown_, int prev_)
        {
            List<string> l = new List<string>();
            if (isPrev_)
            {
                l.Add("=支払を受ける者（前回提出分）");
                // With prev_ = 20, the previous-submission address is C24 and the name is C25.
                l.Add(string.Format("住所（居所）又は所在地|C{0},40,S,100", prev_ + 4));
                l.Add(string.Format("氏名又は名称|C{0},24,S,60", prev_ + 5));
            }
            else
            {
                l.Add("=支払を受ける者" + title_);
                l.Add("受給者No.|C11,10," + noType_);
                // When isShown_ is true the address and name get the "R" kind in place of "S" with
                // a length, the same kind Broker gives its display-only current fields.
                l.Add("住所（居所）又は所在地|C14,40," + (isShown_ ? "R" : "S,100"));
                l.Add("氏名又は名称|C15,24," + (isShown_ ? "R" : "S,60"));
            }
            // Both branches end with the heading for the payment details, so the caller's detail
            // lines follow it.
            l.Add("=支払の内容");
            return l;
        }

        /// <summary>
        /// あっせんをした者の行。支払を受ける者と同じく受給者No.（no_、前回提出分は +100）で選ぶ。今回分の住所（no_+1）・氏名（no_+2）は
        /// 受給者（不動産）情報から写したものを表示だけ（C2 が結び付け）、前回提出分は住所・氏名（列 +100）を入力する（C4 が結び付け。
        /// 合計表のあっせん手数料の訂正分・無効分の人員が読む）。
        /// </summary>
        internal static IEnumerable<string> Broker(bool isPrev_, int no_)
        {
            // Previous-submission columns are offset by 100. With no_ = 30, the current lines use
            // C30 to C32 and the previous ones use C130 to C132.
            int p = isPrev_ ? 100 : 0;
            yield return "=あっせんをした者（受給者(不動産)情報の受給者No.で選ぶ）";
            yield return string.Format("受給者No.|C{0},10,K", p + no_);
            yield return string.Format("住所（居所）又は所在地|C{0},40,{1}", p + no_ + 1, isPrev_ ? "S,100" : "R");
            yield return string.Format("氏名又は名称|C{0},24,{1}", p + no_ + 2, isPrev_ ? "S,60" : "R");
        }

        /// <summary>支払調書の提出の行（C16：0 提出する。合計表の「うち支払調書を提出するもの」と一覧表の ○・うち提出分が読む）。今回分だけ</summary>
        internal const string SUBMISSION = "支払調書の提出|C16,24,G,提出する,提出しない";

        /// <summary>年・月・日の3つのセル（列 c_, c_+1, c_+2）の行の定義の部分</summary>
        internal static string YearMonthDay(int c_)
        {
            // YearMonthDay(20), for example, gives "C20,3,K|:年,2|C21,3,K|:月,2|C22,3,K|:日,2".
            return string.Format("C{0},3,K|:年,2|C{1},3,K|:月,2|C{2},3,K|:日,2", c_, c_ + 1, c_ + 2);
        }

        /// <summary>左のリストの列：受給者No.（C11）と氏名（C15）</summary>
        protected override void SettingColumn()
        {
            base.SettingColumn();
            // Only the width of the name column is changed here, and the base class sets the
            // column names.
            Column3.Width = HoteiUtility.JYUKYUSYA_SIMEI_SIZE;
        }

        /// <summary>
        /// 受給者No. の入力で、受給者（不動産）情報（KFUDOU1）の受給者を調書に結び付け（to_ の最初の列に KFUDOU1.C1）、
        /// 郵便番号・住所・氏名を to_ の残りの列に写す（既定は支払を受ける者：C1、C12～C15）。
        /// 登録されていない受給者No.は HOTEI211 で受け付けない。0 は結び付けを外す。
        /// </summary>
        protected void RelationKFUDOU(CalcEventArgs e, string to_ = "C1 C12 C13 C14 C15", string from_ = "C1 C12 C13 C14 C16")
        {
            // When no row is active, nothing is read or written.
            DataRow row = this.GetActiveRow();
            if (row == null)
            {
                return;
            }
            decimal no;
            // Text that cannot be parsed counts as 0, so it clears the link in the same way as
            // entering 0.
            if (!decimal.TryParse(e.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out no))
            {
                no = 0;
            }
            DataRow fudou = null;
            if (no != 0)
            {
                // The number is formatted with the invariant culture, so the filter reads, for
                // example, "C11 = 12". When several recipients share the number, the first in
                // VIEWIDX order is used.
                DataRow[] found = D.T.Tables["KFUDOU1"].Select("C11 = " + no.ToString(CultureInfo.InvariantCulture), "VIEWIDX");
                if (found.Length == 0)
                {
                    // Marking the event handled and returning leaves the row unchanged after the
                    // HOTEI211 message is shown.
                    e.Handled = true;
                    this.D.MessageManKobetu.MessageShow("HOTEI211");
                    return;
                }
                fudou = found[0];
            }
            // Events are switched off while the columns are written, and the finally block
            // switches them back on even if a write throws.
            this.D.InvokeEvent = false;
            try
            {
                // KFUDOU1 の氏名は C16（C15 はフリガナ）
                string[] to = to_.Split(' '), from = from_.Split(' ');
                for (int i = 0; i < to.Length; i++)
                {
                    // The lists are paired by position, so to_ and from_ must have the same number
                    // of names. With the defaults, C15 receives KFUDOU1.C16, and with no match
                    // each column is reset to its default value.
                    row[to[i]] = fudou == null ? row.Table.Columns[to[i]].DefaultValue : fudou[from[i]];
                }
            }
            finally
            {
                this.D.InvokeEvent = true;
            }
        }
    }

    /// <summary>
    /// 報酬、料金、契約金及び賞金の支払調書の画面（Table_HOUSYU_0/_1）の共通部分。
    /// 左のリストは受給者（報酬料金等）情報（KJUKYU1）で、Index は受給者の VIEWIDX（印刷の ViewIndex と同じ）。
    /// 調書（HOUSYU1）は受給者ごとに1行（HOUSYU1.VIEWIDX = KJUKYU1.C1）で、受給者の画面が作る。
    /// </summary>
    public class FormMDIBaseTyosyoHOUSYU : FormMDIBaseTyosyo, IHoteiGamen1
    {
        protected ToolBarDataSelect1 toolBarDataSelect11;
        /// <summary>一人別入力画面</summary>
        public Table_GOTRAN_1 GOTRAN1;

        public ToolBarDataSelect1 ToolBarDataSelect
        {
            get { return this.toolBarDataSelect11; }
        }

        public FormMDIBaseTyosyoHOUSYU()
        {
        }

        protected void InitializeHOUSYU(DataManager dataManager_, Func<bool, string[]> layout_, bool isTeisei_)
        {
            this.toolBarDataSelect11 = new ToolBarDataSelect1();
            this.toolBarDataSelect11.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            // The list is KJUKYU1 with isAdd_ set to false, so this screen never creates records;
            // the HOUSYU1 rows come from the recipient screen.
            InitializeTyosyo(dataManager_, "KJUKYU1", false, "HOUSYU1", this.toolBarDataSelect11, layout_, isTeisei_);
            // 区分（C1j1・前回 C2j0）は合計表の集計（CalculateGHOTEI1）と同じ文字：号のリスト（GO_LIST）から選ぶ
            laComboBox go = (laComboBox)this.Controls.Find("laComboBox1", true)[0];
            string[,] list = ListManager.GetList(dataManager_, "GO_LIST", "");
            for (int i = 0; i < list.GetLength(0); i++)
            {
                if (!string.IsNullOrEmpty(list[i, 0]))
                {
                    // Empty entries in the list are skipped.
                    go.Items.Add(list[i, 0]);
                }
            }
            // A blank item is inserted at index 0 so the choice can be cleared.
            go.Items.Insert(0, "");

            this.toolBarDataSelect11.Initialize(this);
            // 受給者は受給者情報の画面で作る
            this.toolBarDataSelect11.buttonNew.Visible = false;
            // 一人別入力・支払毎入力は取引区分（KKIHON_T_1_1_5）が 1 の時は使わない（受給者の画面と同じ）
            this.toolBarDataSelect11.buttonAcceptance.Text = "一人別入力" + Environment.NewLine + "(Ctrl+F)";
            // Both the per-person and the per-payment buttons are disabled when KKIHON_T_1_1_5 is
            // 1.
            this.toolBarDataSelect11.buttonAcceptance.Enabled = (D["KKIHON_T_1_1_5"].I != 1);
            this.toolBarDataSelect11.buttonTeisyutu.Text = "受給者情報" + Environment.NewLine + "(Ctrl+E)";
            this.toolBarDataSelect11.buttonGOTRAN.Visible = true;
            this.toolBarDataSelect11.buttonGOTRAN.Enabled = (D["KKIHON_T_1_1_5"].I != 1);
            this.toolBarDataSelect11.buttonGOTRAN.Click += this.buttonGOTRAN_Click;
        }

        protected override DataRow[] GetEntryRows()
        {
            // int.Parse throws when Index is not numeric, and SelectDataReDraw then shows no
            // record. For example, with Index "2" and C1 = 5 in that recipient's row, the result
            // is the HOUSYU1 rows with VIEWIDX 5.
            DataRow[] kjukyu = D.T.Tables["KJUKYU1"].Select("VIEWIDX = " + int.Parse(Index, CultureInfo.InvariantCulture));
            if (kjukyu.Length == 0)
            {
                return new DataRow[0];
            }
            return D.T.Tables["HOUSYU1"].Select("VIEWIDX = " + kjukyu[0]["C1"].ToString());
        }

        /// <summary>支払毎入力へ（Ctrl+B）</summary>
        public void buttonGOTRAN_Click(object sender, EventArgs e)
        {
            ShowForm("GOTRAN", "TYOSYO", "支払毎入力");
        }

        /// <summary>受給者（報酬料金等）情報へ（Ctrl+E）</summary>
        public void buttonKJUKYU_Click(object sender, EventArgs e)
        {
            ShowForm("KJUKYU", "KIHON", "受給者(報酬料金等)情報");
        }

        /// <summary>提出区分のボタンは受給者情報へ</summary>
        public override void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e)
        {
            buttonKJUKYU_Click(sender, e);
        }

        /// <summary>
        /// 一人別入力（Ctrl+F）：受給者（報酬料金等）情報の画面の一人別入力と同じ。
        /// </summary>
        public override void ToolBarExecuteAcceptance(object sender, EventArgs e)
        {
            // On read-only data the pending cell edit is not written back before the dialog opens.
            if (D.IsReadOnly == false)
            {
                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }
            }

            // Each recipient is passed as a pair of C1 and C15, in VIEWIDX order. If there are no
            // recipients, no dialog opens.
            DataRow[] rows = D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");
            if (rows.Length == 0)
            {
                return;
            }
            string[,] indexs = new string[rows.Length, 2];
            for (int i = 0; i < rows.Length; i++)
            {
                indexs[i, 0] = rows[i]["C1"].ToString();
                indexs[i, 1] = rows[i]["C15"].ToString();
            }

            using (Table_GOTRAN_1 gotran = new Table_GOTRAN_1(D, indexs))
            {
                try
                {
                    // GOTRAN1 refers to the open dialog only while it is shown, and the finally
                    // block resets it to null.
                    GOTRAN1 = gotran;
                    ((FormMain)MdiParent).SettingMdiDialog(gotran, "GOTRAN1", "TYOSYO",
                        "報酬料金等・支払毎入力（一人別入力）");
                    gotran.MainForm = MdiParent as FormMain;
                    // 左のリストは受給者情報と同じ並び（VIEWIDX 順）
                    gotran.SelectedIndex = dataGridView1.SelectedRows[0].Index;
                    gotran.ShowDialog();

                    // After the dialog closes, rows are adjusted, one row more than the table now
                    // holds is requested if the data is writable, and the GOTRAN calculation is
                    // forced. The Modified flag is restored afterwards, so this follow-up work
                    // does not count as a user change.
                    Table_GOTRAN_0.AdjustDelRows(false, D);
                    if (D.IsReadOnly == false)
                    {
                        D.CreateInitDBRows("GOTRAN1", D.T.Tables["GOTRAN1"].Rows.Count + 1);
                    }
                    bool modi = D.Modified;
                    D.ForcedInvokeCalculate("GOTRAN");
                    D.Modified = modi;

                    ((FormMain)MdiParent).RedrawMDIChildren();
                }
                catch
                {
                }
                finally
                {
                    GOTRAN1 = null;
                }
            }
        }
    }

    /// <summary>
    /// 新規・削除のある支払調書の画面（使用料・譲受け・あっせん・非居住者・配当）の共通部分。
    /// 左のリストも調書のテーブルで、Index は調書の VIEWIDX（印刷の ViewIndex と同じ）。
    /// </summary>
    public class FormMDIBaseTyosyo3 : FormMDIBaseTyosyo, IHoteiGamen3
    {
        protected ToolBarDataSelect7 toolBarDataSelect71;
        /// <summary>受給者（不動産）情報の受給者を選ぶ調書か</summary>
        private bool isKFUDOU;

        public ToolBarDataSelect7 ToolBarDataSelect
        {
            get { return this.toolBarDataSelect71; }
        }

        public FormMDIBaseTyosyo3()
        {
        }

        /// <summary>isKFUDOU_ なら受給者（不動産）情報の受給者を受給者No. で選ぶ調書（Ctrl+E で受給者情報へ）</summary>
        protected void InitializeTyosyo3(DataManager dataManager_, string table_, bool isKFUDOU_, Func<bool, string[]> layout_, bool isTeisei_)
        {
            // isKFUDOU is set first because FormMDIBase_BeforeCalculate reads it.
            this.isKFUDOU = isKFUDOU_;
            this.toolBarDataSelect71 = new ToolBarDataSelect7();
            this.toolBarDataSelect71.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            // 調書が無ければ1件作る
            InitializeTyosyo(dataManager_, table_, true, table_, this.toolBarDataSelect71, layout_, isTeisei_);
            this.toolBarDataSelect71.Initialize(this);
            this.toolBarDataSelect71.buttonAcceptance.Visible = false;
            // The recipient-info button is shown only for records linked to KFUDOU1 recipients.
            this.toolBarDataSelect71.buttonTeisyutu.Visible = isKFUDOU_;
            this.toolBarDataSelect71.buttonTeisyutu.Text = "受給者情報" + Environment.NewLine + "(Ctrl+E)";
        }

        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            base.FormMDIBase_BeforeCalculate(e);
            // The field number is built with the same stem as the layout. For the table "SIYORY1",
            // for example, the field checked is "SIYORY_D_1_C11", and a match links the record to
            // the recipient using the default columns.
            if (this.isKFUDOU && e.FNo == TableName.Substring(0, 6) + "_D_1_C11")
            {
                RelationKFUDOU(e);
            }
        }

        /// <summary>受給者（不動産）情報へ（Ctrl+E）</summary>
        public void buttonKFUDOU_Click(object sender, EventArgs e)
        {
            ShowForm("KFUDOU", "KIHON", "受給者(不動産)情報");
        }

        /// <summary>提出区分のボタンは受給者情報へ</summary>
        public override void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e)
        {
            // Checking visibility stops the shortcut from opening recipient info on screens where
            // the button is hidden.
            if (this.toolBarDataSelect71.buttonTeisyutu.Visible)
            {
                buttonKFUDOU_Click(sender, e);
            }
        }
    }
}
