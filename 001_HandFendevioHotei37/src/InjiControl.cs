/*
 * Builds a tabbed settings panel in which each print setting is a group of radio buttons, and the
 * index of the checked button is the stored value. InitializeComponent creates one page per
 * InjiTabKey and stacks groups on those pages. Each group carries delegates that read and write
 * either the shared PrintOption or an item of a DataManager. SetteiLoad pushes stored values into
 * the buttons, and SetteiSave reads them back and then copies the print options into the data.
 * Sync keeps every group with the same key on the same index and passes two of those settings on
 * to the insurance-deduction tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 印字設定。帳票の種類ごとのタブ（InjiTabKey）に、その帳票の印刷のしかたを並べます。
    /// 印刷オプション（PrintOption）は設定ファイルに保存し、HoteiUtility.SetConfigToUserData でデータの PRINTxx 項目へ写します。
    /// 合計表の提出者欄（PRINT2/5/7/8/20）とマイナンバーの印字（PRINT12～14/18/21/22）はデータの項目に保存します。
    /// </summary>
    public class InjiControl : UserControl
    {
        /// <summary>タブ</summary>
        public enum InjiTabKey
        {
            源泉徴収簿,
            源泉徴収票,
            支払調書,
            総括表,
            納付書,
            扶養控除等,
            基礎控除等,
            合計表,
            保険料控除,
            一覧表,
            マイナンバー,
        }

        /// <summary>表示する画面</summary>
        public enum InjiForm
        {
            /// <summary>印刷画面の中のタブ</summary>
            印刷ダイアログ,
            /// <summary>印字設定画面（プレビューの「印字設定」）</summary>
            印字設定ダイアログ,
        }

        /// <summary>
        /// ひとつの設定（ラジオボタンの組）。同じ Key の設定は複数のタブにあっても同じ値を表示します。
        /// </summary>
        private class Option
        {
            /// <summary>
            /// Key repeats across tabs for Seinengappi, Souinai, ANATANOSHIMEI, OUIN and PRINT12.
            /// Sync and Find match options by this key.
            /// </summary>
            public string Key;
            public GroupBox Group;
            public RadioButton[] Buttons;
            public Func<DataManager, PrintOption, int> Load;
            public Action<DataManager, PrintOption, int> Save;

            public int Value
            {
                get
                {
                    // Returns the index of the first checked button. If no button is checked it
                    // reports 0, the same as the first choice.
                    for (int i = 0; i < Buttons.Length; i++)
                    {
                        if (Buttons[i].Checked) return i;
                    }
                    return 0;
                }
                set
                {
                    // Out-of-range values fall back to button 0, so a stored 5 in a three-choice
                    // group checks the first button. Checking a button clears the others in its
                    // GroupBox and raises CheckedChanged, which reaches Sync.
                    Buttons[(value >= 0 && value < Buttons.Length) ? value : 0].Checked = true;
                }
            }
        }

        private const string ANATANOSHIMEI = "Anatanoshimei";
        private const string OUIN = "Ouin";
        private static readonly string[] PRINT_OR_NOT = { "印字しない", "印字する" };
        /// <summary>
        /// These are the PRINT_OR_NOT choices in reverse order, so a stored 0 means 印字しない under
        /// PRINT_OR_NOT but 印字する under this array.
        /// </summary>
        private static readonly string[] PRINT_OR_NOT_0 = { "印字する", "印字しない" };
        private static readonly string[] MASK = { "印字する", "「＊」で印字する", "印字しない" };
        private static readonly string[] SEINENGAPPI = { "入力のとおり印字する", "和暦（元号）で印字する" };

        public InjiSetteiGenhyo injiSetteiGenhyo;
        public InjiSetteiSokatsu injiSetteiSokatsu;
        private InjiSetteiHoken injiSetteiHoken;
        private TabControl tabControl;
        private readonly Dictionary<InjiTabKey, TabPage> pages = new Dictionary<InjiTabKey, TabPage>();
        private readonly List<Option> options = new List<Option>();
        /// <summary>
        /// While this is true, Sync returns at once, so the CheckedChanged events raised when
        /// values are pushed into the buttons do not cascade.
        /// </summary>
        private bool isSync;

        public InjiControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 設定を画面に表示します。D が null のときはデータの項目の設定は既定値（0）です。
        /// </summary>
        public void SetteiLoad(DataManager D)
        {
            PrintOption option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            this.isSync = true;
            try
            {
                foreach (Option o in this.options)
                {
                    o.Value = o.Load(D, option);
                }
                this.injiSetteiGenhyo.SetteiLoad(option);
                this.injiSetteiSokatsu.SetteiLoad(option);
            }
            finally
            {
                // The flag is cleared before the insurance tab loads, so the values that tab
                // reports through ChangeAnatanoshimei and ChangeOuin are passed on by Sync rather
                // than dropped.
                this.isSync = false;
            }
            // 保険料控除のタブは自分で読み、あなたの氏名・印マークを ChangeAnatanoshimei/ChangeOuin で返します
            this.injiSetteiHoken.SetteiLoad(this);
        }

        /// <summary>
        /// 画面の設定を保存します。読み取り専用のデータのときは何も保存しません。
        /// </summary>
        public void SetteiSave(DataManager D)
        {
            if (D != null && D.IsReadOnly)
            {
                return;
            }
            // When D is null the print options are still saved. Only the data-item writes and the
            // steps after the null check are skipped.
            PrintOption option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            foreach (Option o in this.options)
            {
                // A key that appears on several tabs is saved once per copy, and the last copy
                // wins. Sync keeps the copies equal, so they all write the same value.
                o.Save(D, option, o.Value);
            }
            this.injiSetteiGenhyo.SetteiSave(option);
            this.injiSetteiSokatsu.SetteiSave(option);
            if (D == null)
            {
                return;
            }
            // 保険料控除のタブ（あなたの氏名・印マーク）も保存し、印刷オプションをデータへ写します
            this.injiSetteiHoken.SetteiSave(D);
            // This runs after the loop above has written the options into PrintOption, so the data
            // receives the values just chosen.
            HoteiUtility.SetConfigToUserData(D);
            // 合計表の提出者欄（代表者カナ、代表者、税理士、事務所名、電話番号）
            HoteiUtility.SetUserData(D, new int[] { Find("PRINT2").Value, Find("PRINT5").Value, Find("PRINT7").Value, Find("PRINT8").Value, Find("PRINT20").Value }, true);
        }

        /// <summary>タブを選びます</summary>
        public void ChangeTab(InjiTabKey key_)
        {
            // InitializeComponent adds a page for every InjiTabKey value, so every declared key
            // finds its page.
            this.tabControl.SelectedTab = this.pages[key_];
        }

        /// <summary>表示する画面に合わせて色を変えます</summary>
        public void SetColorStyle(InjiForm form_)
        {
            Color back = form_ == InjiForm.印字設定ダイアログ ? SystemColors.Control : Color.White;
            this.BackColor = back;
            foreach (TabPage page in this.tabControl.TabPages)
            {
                page.BackColor = back;
            }
        }

        /// <summary>「あなたの氏名」欄への社員名の印刷（保険料控除のタブから）</summary>
        public void ChangeAnatanoshimei(int value_)
        {
            Sync(ANATANOSHIMEI, value_);
        }

        /// <summary>「あなたの氏名」欄への印マークの印刷（保険料控除のタブから）</summary>
        public void ChangeOuin(int value_)
        {
            Sync(OUIN, value_);
        }

        /// <summary>同じ設定を表示している他のタブの値を合わせます</summary>
        private void Sync(string key_, int value_)
        {
            if (this.isSync)
            {
                return;
            }
            this.isSync = true;
            try
            {
                foreach (Option o in this.options)
                {
                    // Options that already show the value are skipped, including the one whose
                    // button was just checked.
                    if (o.Key == key_ && o.Value != value_)
                    {
                        // Setting Value raises CheckedChanged again, but the nested Sync returns
                        // at once because isSync is set.
                        o.Value = value_;
                    }
                }
                if (key_ == ANATANOSHIMEI)
                {
                    // The value is echoed back to the insurance tab even when the change came from
                    // that tab. Any callback it makes in return is stopped by the guard.
                    this.injiSetteiHoken?.ChangeAnatanoshimei(value_);
                }
                else if (key_ == OUIN)
                {
                    this.injiSetteiHoken?.ChangeOuin(value_);
                }
            }
            finally
            {
                this.isSync = false;
            }
        }

        private Option Find(string key_)
        {
            return this.options.Find(o => o.Key == key_);
        }

        /// <summary>印刷オプション（設定ファイル）の設定を足します</summary>
        private void AddOption(InjiTabKey tab_, string key_, string caption_, string[] choices_, Func<PrintOption, int> get_, Action<PrintOption, int> set_)
        {
            // The DataManager argument is ignored, so these settings load and save the same way
            // whether or not data is present.
            AddOption(tab_, key_, caption_, choices_, (d, p) => get_(p), (d, p, v) => set_(p, v));
        }

        /// <summary>データの項目に保存する設定を足します</summary>
        private void AddField(InjiTabKey tab_, string field_, string caption_, string[] choices_)
        {
            // A null D loads as 0, the first choice.
            AddOption(tab_, field_, caption_, choices_,
                (d, p) => d == null ? 0 : d[FieldOf(field_)].I,
                (d, p, v) =>
                {
                    // The value is written and Modified is set only when the value actually
                    // changed, so saving unchanged settings does not mark the data as modified.
                    if (d != null && d[FieldOf(field_)].I != v)
                    {
                        d[FieldOf(field_)].I = v;
                        d.Modified = true;
                    }
                });
        }

        /// <summary>設定のキー（PRINTnn）からデータの項目名</summary>
        private static string FieldOf(string key_)
        {
            // Returns the value of HoteiUtility's public static field named by the key; for
            // "PRINT12" this is the string in HoteiUtility.PRINT12. Every key passed to AddField
            // needs such a field, because GetField returns null for a name it cannot find.
            return (string)typeof(HoteiUtility).GetField(key_).GetValue(null);
        }

        private void AddOption(InjiTabKey tab_, string key_, string caption_, string[] choices_, Func<DataManager, PrintOption, int> load_, Action<DataManager, PrintOption, int> save_)
        {
            TabPage page = this.pages[tab_];
            // Each new group goes 8 pixels below the lowest control already on the page. Groups
            // therefore stack in the order they are added and sit below any panel added earlier.
            int top = 8;
            foreach (Control c in page.Controls)
            {
                top = Math.Max(top, c.Bottom + 8);
            }
            Option option = new Option { Key = key_, Load = load_, Save = save_, Buttons = new RadioButton[choices_.Length] };
            // There are two buttons per row, and the height is 30 plus 28 per row. Two choices
            // give 58, and three choices give (3 + 1) / 2 = 2 rows, which is 86.
            option.Group = new GroupBox { Text = caption_, Location = new Point(8, top), Size = new Size(620, 30 + 28 * ((choices_.Length + 1) / 2)) };
            for (int i = 0; i < choices_.Length; i++)
            {
                // Buttons alternate between x 16 and x 316 and move down 28 for each pair, so
                // choice 2 lands at (16, 52). Only the first button starts checked, and this is
                // set before any handler is attached, so building a group never calls Sync.
                RadioButton button = new RadioButton
                {
                    Name = "radioButton" + key_ + "_" + (i + 1),
                    Text = choices_[i],
                    AutoSize = true,
                    Location = new Point(16 + (i % 2) * 300, 24 + (i / 2) * 28),
                    Checked = i == 0,
                };
                // A for loop shares its variable across iterations, so each handler needs its own
                // copy; without it, every handler would see choices_.Length.
                int value = i;
                button.CheckedChanged += (s, e) =>
                {
                    // CheckedChanged also fires for the button being unchecked, so only the newly
                    // checked button passes its index on.
                    if (((RadioButton)s).Checked)
                    {
                        Sync(key_, value);
                    }
                };
                option.Buttons[i] = button;
                option.Group.Controls.Add(button);
            }
            page.Controls.Add(option.Group);
            this.options.Add(option);
        }

        /// <summary>
        /// Pages are created in InjiTabKey order, which sets the tab order. On each page the order
        /// of the Add calls sets the vertical order, so a panel must be added before any group
        /// meant to sit below it, as PRINT12 does on the 源泉徴収票 page. Groups that share a key must
        /// use the same choice list, or one index would mean different things on different tabs.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tabControl = new TabControl { Dock = DockStyle.Fill, Name = "tabControl" };
            foreach (InjiTabKey key in Enum.GetValues(typeof(InjiTabKey)))
            {
                TabPage page = new TabPage(key.ToString()) { Name = key.ToString(), AutoScroll = true };
                this.pages[key] = page;
                this.tabControl.TabPages.Add(page);
            }

            // 源泉徴収簿
            AddOption(InjiTabKey.源泉徴収簿, "GensenTokushin", "源泉徴収簿の様式（令和7年分以前）", new[] { "様式１", "様式２" }, p => p.GensenTokushin, (p, v) => p.GensenTokushin = v);
            AddOption(InjiTabKey.源泉徴収簿, "SeiriNumber", "整理番号の欄", new[] { "社員番号を印字する", "給与支払報告書番号を印字する", "印字しない" }, p => p.SeiriNumber, (p, v) => p.SeiriNumber = v);
            AddOption(InjiTabKey.源泉徴収簿, "Seinengappi", "生年月日の元号", SEINENGAPPI, p => p.Seinengappi, (p, v) => p.Seinengappi = v);

            // 源泉徴収票
            this.injiSetteiGenhyo = new InjiSetteiGenhyo { Name = "injiSetteiGenhyo", Location = new Point(0, 0) };
            this.pages[InjiTabKey.源泉徴収票].Controls.Add(this.injiSetteiGenhyo);
            AddField(InjiTabKey.源泉徴収票, "PRINT12", "個人番号・法人番号", MASK);

            // 支払調書
            AddOption(InjiTabKey.支払調書, "Hitokumi", "用紙1枚に印刷する件数", new[] { "1件", "2件（3枚1組）", "4件（2枚1組）" }, p => p.Hitokumi, (p, v) => p.Hitokumi = v);

            // 総括表
            this.injiSetteiSokatsu = new InjiSetteiSokatsu { Name = "injiSetteiSokatsu", Location = new Point(0, 0) };
            this.pages[InjiTabKey.総括表].Controls.Add(this.injiSetteiSokatsu);

            // 納付書
            AddOption(InjiTabKey.納付書, "SyotokuzeiCyo", "税額が０円の欄", PRINT_OR_NOT, p => p.SyotokuzeiCyo, (p, v) => p.SyotokuzeiCyo = v);

            // 扶養控除等申告書
            AddOption(InjiTabKey.扶養控除等, "Nenbun", "申告書の年分", new[] { "データの年分", "データの翌年分" }, p => p.Nenbun, (p, v) => p.Nenbun = v);
            AddOption(InjiTabKey.扶養控除等, ANATANOSHIMEI, "「あなたの氏名」欄への社員名", new[] { "印字しない", "標準の申告書以外は印字しない", "印字する" }, p => p.Anatanoshimei, (p, v) => p.Anatanoshimei = v);
            AddOption(InjiTabKey.扶養控除等, OUIN, "「あなたの氏名」欄の印マーク", PRINT_OR_NOT, p => p.Ouin, (p, v) => p.Ouin = v);
            AddOption(InjiTabKey.扶養控除等, "Souinai", "所得の見積額", PRINT_OR_NOT, p => p.Souinai, (p, v) => p.Souinai = v);
            AddOption(InjiTabKey.扶養控除等, "Idounashi", "「異動なし」", PRINT_OR_NOT, p => p.Idounashi, (p, v) => p.Idounashi = v);
            AddOption(InjiTabKey.扶養控除等, "Seinengappi", "生年月日の元号", SEINENGAPPI, p => p.Seinengappi, (p, v) => p.Seinengappi = v);

            // 基礎控除等申告書
            AddOption(InjiTabKey.基礎控除等, "HaigusyaGoukei", "配偶者・所得金額調整控除の欄", PRINT_OR_NOT, p => p.HaigusyaGoukei, (p, v) => p.HaigusyaGoukei = v);
            AddOption(InjiTabKey.基礎控除等, "TyouseiKoujo", "所得金額調整控除申告書", new[] { "いつも印字する", "控除のある人だけ印字する" }, p => p.TyouseiKoujo, (p, v) => p.TyouseiKoujo = v);
            AddOption(InjiTabKey.基礎控除等, ANATANOSHIMEI, "「あなたの氏名」欄への社員名", new[] { "印字しない", "標準の申告書以外は印字しない", "印字する" }, p => p.Anatanoshimei, (p, v) => p.Anatanoshimei = v);
            AddOption(InjiTabKey.基礎控除等, OUIN, "「あなたの氏名」欄の印マーク", PRINT_OR_NOT, p => p.Ouin, (p, v) => p.Ouin = v);
            AddOption(InjiTabKey.基礎控除等, "Souinai", "所得の見積額", PRINT_OR_NOT, p => p.Souinai, (p, v) => p.Souinai = v);
            AddOption(InjiTabKey.基礎控除等, "Seinengappi", "生年月日の元号", SEINENGAPPI, p => p.Seinengappi, (p, v) => p.Seinengappi = v);

            // 合計表（提出者欄）
            AddField(InjiTabKey.合計表, "PRINT5", "代表者氏名", PRINT_OR_NOT_0);
            AddField(InjiTabKey.合計表, "PRINT2", "代表者氏名のフリガナ", PRINT_OR_NOT_0);
            AddField(InjiTabKey.合計表, "PRINT7", "税理士（肩書・氏名）", PRINT_OR_NOT_0);
            AddField(InjiTabKey.合計表, "PRINT8", "税理士事務所名", PRINT_OR_NOT_0);
            AddField(InjiTabKey.合計表, "PRINT20", "税理士の電話番号", PRINT_OR_NOT_0);

            // 保険料控除申告書
            this.injiSetteiHoken = new InjiSetteiHoken { Name = "injiSetteiHoken", Location = new Point(0, 0) };
            this.pages[InjiTabKey.保険料控除].Controls.Add(this.injiSetteiHoken);

            // 一覧表
            AddOption(InjiTabKey.一覧表, "ItiranPrintTarget", "印刷する人", new[] { "すべて", "支払金額のある人だけ" }, p => p.ItiranPrintTarget, (p, v) => p.ItiranPrintTarget = v);
            AddOption(InjiTabKey.一覧表, "SyainPrintSort", "社員の並び", new[] { "表示の順", "市町村ごと" }, p => p.SyainPrintSort, (p, v) => p.SyainPrintSort = v);

            // マイナンバー
            AddField(InjiTabKey.マイナンバー, "PRINT12", "源泉徴収票の個人番号・法人番号", MASK);
            AddField(InjiTabKey.マイナンバー, "PRINT13", "支払調書の扶養親族の個人番号", MASK);
            AddField(InjiTabKey.マイナンバー, "PRINT14", "扶養控除等申告書の個人番号", MASK);
            AddField(InjiTabKey.マイナンバー, "PRINT18", "配当等の支払調書の個人番号・法人番号", MASK);
            AddField(InjiTabKey.マイナンバー, "PRINT21", "支払を受ける者の番号（支払調書）", new[] { "印字しない", "印字する" });
            AddField(InjiTabKey.マイナンバー, "PRINT22", "支払を受ける者の番号（源泉徴収票）", new[] { "印字しない", "印字する" });

            this.Controls.Add(this.tabControl);
            this.Name = "InjiControl";
            this.Size = new Size(680, 520);
            this.ResumeLayout(false);
        }
    }
}
