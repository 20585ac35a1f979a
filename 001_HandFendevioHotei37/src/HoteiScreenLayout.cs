/*
 * Builds the input screens. Each helper adds to a Row either a FixedCell caption or a Cell bound
 * to one data field, and returns the cell so callers can still adjust it. Lines turns a compact
 * text description into a whole section of rows. GokeiSheet lays out one sheet of a summary table
 * from GokeiSection definitions. Page wraps a finished Row in a scrolling tab page.
 * FormMDIBaseGokei uses all of these to build four sheets of one summary table, one per tab.
 * Radio-button cells find their control by name, so the laRadioGroup added to the row must have
 * the same name as the cell's Control string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using CellValueType = Hand.Fendevio.Lambda.Controls.ValueType;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 帳票別の画面の入力区画（Row）に、見出しとセルを升目の単位（Cell.UnitWidth × Cell.UnitHeight）で置く。
    /// </summary>
    internal static class HoteiScreenLayout
    {
        /// <summary>見出しの幅（升目）</summary>
        public const int CAPTION = 20;

        /// <summary>
        /// Every caption is one grid row high; width_ is counted in grid units.
        /// </summary>
        public static void Caption(Row row_, string text_, int x_, int y_, int width_)
        {
            row_.FixedCells.Add(new FixedCell { Location = new Point(x_, y_), Size = new Size(width_, 1), Text = text_ });
        }

        /// <summary>文字のセル（maxBytes_ は半角のバイト数）</summary>
        public static Cell Text(Row row_, string fno_, int x_, int y_, int width_, int maxBytes_)
        {
            // For a text cell, MaxInt carries the byte limit, and no ValueType is set.
            return Add(row_, new Cell { FieldName = fno_, Location = new Point(x_, y_), Size = new Size(width_, 1), MaxInt = maxBytes_ });
        }

        /// <summary>金額のセル（桁区切りで表示）</summary>
        public static Cell Amount(Row row_, string fno_, int x_, int y_, int width_)
        {
            // Every amount gets MaxInt 12. Callers may set MaxDec on the returned cell.
            return Add(row_, new Cell { FieldName = fno_, Location = new Point(x_, y_), Size = new Size(width_, 1), ValueType = CellValueType.NUM, MaxInt = 12 });
        }

        /// <summary>番号・人員・年月日などの整数のセル</summary>
        public static Cell Number(Row row_, string fno_, int x_, int y_, int width_, int maxInt_)
        {
            // maxInt_ goes straight into MaxInt; Lines passes 10 for its K type and Date passes 2.
            return Add(row_, new Cell { FieldName = fno_, Location = new Point(x_, y_), Size = new Size(width_, 1), ValueType = CellValueType.Integer, MaxInt = maxInt_, StringNum = true });
        }

        /// <summary>コンボボックス・チェックボックス・ラジオボタンで選ぶセル</summary>
        public static Cell Choice(Row row_, string fno_, int x_, int y_, int width_, CellControl type_, string control_)
        {
            // control_ is the Name of the input control, for example "laComboBox1" from AddEditors
            // or a group built by RadioGroup.
            return Add(row_, new Cell { FieldName = fno_, Location = new Point(x_, y_), Size = new Size(width_, 1), ControlType = type_, Control = control_ });
        }

        /// <summary>見出しとラジオボタンで 0／1 を選ぶセル（右に選択肢の説明）</summary>
        public static void Flag(Row row_, string caption_, string fno_, int x_, int y_, string text0_, string text1_)
        {
            // The caption starts at column 0 and is x_ units wide, so it ends where the radio cell
            // begins. The cell is 24 units wide, and the explanation caption starts 4 units after
            // it, at x_ + 28.
            Caption(row_, caption_, 0, y_, x_);
            // The group name and the cell's Control string are built from the same field name,
            // which is how the cell finds its group.
            row_.Controls.Add(RadioGroup("laRadioGroup" + fno_, text0_, text1_));
            Choice(row_, fno_, x_, y_, 24, CellControl.RadioGroup, "laRadioGroup" + fno_);
            Caption(row_, "（0：" + text0_ + "　1：" + text1_ + "）", x_ + 28, y_, 26);
        }

        /// <summary>
        /// 訂正の画面の今回提出分の「書類の出力（訂正の区分）」（0 出力しない・1 訂正・2 追加・3 無効）。計算がこれから
        /// 訂正・追加・無効の表示を作り（HoteiUtility.GetTeiseiKubunText / GetTeiseikubunName）、白紙印刷（訂正）が印刷する調書を選ぶ。
        /// </summary>
        public static void Teisei(Row row_, string fno_, int y_)
        {
            // Starts at column 1 with width CAPTION - 1, so it ends at CAPTION, where the 50-unit
            // cell starts; this lines up with rows built by Lines.
            Caption(row_, "書類の出力（訂正の区分）", 1, y_, CAPTION - 1);
            // The order of the buttons gives their numbers, 0 to 3.
            row_.Controls.Add(RadioGroup("laRadioGroup" + fno_, "出力しない", "訂正", "追加", "無効"));
            Choice(row_, fno_, CAPTION, y_, 50, CellControl.RadioGroup, "laRadioGroup" + fno_);
        }

        /// <summary>見るだけのセル（計算や他の画面の値）</summary>
        public static Cell Shown(Row row_, string fno_, int x_, int y_, int width_, bool isNumeric_)
        {
            // Lines uses this for type R (text) and type RN (numeric, with MaxDec set on the
            // returned cell).
            return Add(row_, new Cell { FieldName = fno_, Location = new Point(x_, y_), Size = new Size(width_, 1), ValueType = isNumeric_ ? CellValueType.NUM : CellValueType.STRING, Attribute = FieldAttribute.Normal });
        }

        /// <summary>元号・年・月・日のセル（era_ が空なら元号なし）</summary>
        public static void Date(Row row_, string era_, string year_, string month_, string day_, int x_, int y_)
        {
            // Without an era field the year still starts at x_ + 4, so dates line up whether or
            // not they have an era.
            if (!string.IsNullOrEmpty(era_))
            {
                Text(row_, era_, x_, y_, 4, 2);
            }
            // For x_ = 20: era at 20, year at 24, 年 at 27, month at 29, 月 at 32, day at 34, 日 at
            // 37. The whole date takes 19 units.
            Number(row_, year_, x_ + 4, y_, 3, 2);
            Caption(row_, "年", x_ + 7, y_, 2);
            Number(row_, month_, x_ + 9, y_, 3, 2);
            Caption(row_, "月", x_ + 12, y_, 2);
            Number(row_, day_, x_ + 14, y_, 3, 2);
            Caption(row_, "日", x_ + 17, y_, 2);
        }

        /// <summary>
        /// Returns the same cell so callers can set MaxDec on it directly.
        /// </summary>
        private static Cell Add(Row row_, Cell cell_)
        {
            row_.Cells.Add(cell_);
            return cell_;
        }

        /// <summary>ラジオボタンの入力コントロール（texts_ の順に 0, 1, …）</summary>
        public static laRadioGroup RadioGroup(string name_, params string[] texts_)
        {
            laRadioGroup group = new laRadioGroup();
            SetRadioGroup(group, name_, texts_);
            return group;
        }

        /// <summary>ラジオボタンの入力コントロールに名前とボタン（texts_ の順に 0, 1, …）を付ける</summary>
        public static void SetRadioGroup(laRadioGroup group_, string name_, params string[] texts_)
        {
            group_.Name = name_;
            // The group starts hidden, and the matching cell refers to it by name_.
            group_.Visible = false;
            group_.BackColor = Color.White;
            for (int i = 0; i < texts_.Length; i++)
            {
                laRadioButton rb = new laRadioButton();
                // Each label gets its index in front, so texts "出力しない", "訂正" become "0：出力しない" and
                // "1：訂正".
                rb.Text = i + "：" + texts_[i];
                rb.AutoSize = true;
                group_.RadioButton.Add(rb);
                group_.Controls.Add(rb);
            }
            // ボタンは文字までの幅（PreferredSize）で、区画の残りを等分した間を空けて並べる（前のボタンの文字が次の丸に掛からない）
            group_.Layout += (s_, e_) =>
            {
                // The leftover width is shared equally among the buttons. For example, a 300-wide
                // group with three buttons of preferred width 60 gives (300 - 180) / 3 = 40, so
                // the buttons sit at x 0, 100 and 200. When the buttons are wider than the group
                // the gap is 0. texts_ must not be empty, since the gap divides by its length.
                int gap = Math.Max(0, (group_.Width - group_.RadioButton.Sum(b => b.PreferredSize.Width)) / texts_.Length), x = 0;
                foreach (laRadioButton b in group_.RadioButton)
                {
                    // Each button keeps its own height and gets its preferred width, so its text
                    // is not cut off.
                    b.SetBounds(x, 0, b.PreferredSize.Width, b.Height);
                    x += b.Width + gap;
                }
            };
        }

        /// <summary>
        /// 行の定義から区画の中身を置く。1行 = "見出し|項目,幅,型[,最大]|…"（項目名は stem_ + 項目）。
        /// 型 S:文字列（4番目の数のバイト数まで、無ければ幅×2バイトまで） N:金額 K:番号 R:表示だけの文字列
        /// RN:表示だけの数（4番目の数は小数部の桁数） L:リストから選ぶ（laComboBox1） G:ラジオボタンで選ぶ（4番目からの選択肢の順に 0, 1, …）。
        /// "=見出し" は区切りの見出し、"|:見出し,幅|…" は列の見出し。
        /// </summary>
        public static void Lines(Row row_, string stem_, string[] layout_)
        {
            // y is the line index, so each entry of layout_ becomes one grid row; "=" lines take a
            // row too.
            for (int y = 0; y < layout_.Length; y++)
            {
                string line = layout_[y];
                if (line.StartsWith("=", StringComparison.Ordinal))
                {
                    Caption(row_, line.Substring(1), 0, y, 80);
                    continue;
                }
                string[] parts = line.Split('|');
                // An empty first part skips the row caption, but the fields still start at
                // CAPTION.
                if (parts[0].Length > 0)
                {
                    Caption(row_, parts[0], 1, y, CAPTION - 1);
                }
                int x = CAPTION;
                // Example: stem "X_" with "売上|A,10,N|B,8,K" gives the caption at 1, X_A as a
                // 10-wide amount at 20, and X_B as an 8-wide number of up to 10 digits at 31.
                for (int i = 1; i < parts.Length; i++)
                {
                    string[] f = parts[i].Split(',');
                    // The width must be an integer; anything else makes int.Parse throw a
                    // FormatException.
                    int width = int.Parse(f[1], CultureInfo.InvariantCulture);
                    string fno = stem_ + f[0];
                    // The ":" test comes first because a column-caption part has only two fields
                    // and no f[2]. Every other part must supply a type in f[2].
                    switch (f[0].StartsWith(":", StringComparison.Ordinal) ? ":" : f[2])
                    {
                        case ":": Caption(row_, f[0].Substring(1), x, y, width); break;
                        case "N": Amount(row_, fno, x, y, width); break;
                        case "K": Number(row_, fno, x, y, width, 10); break;
                        case "R": Shown(row_, fno, x, y, width, false); break;
                        // For RN, MaxDec comes from f[3] and is 0 when there is no fourth field.
                        case "RN": Shown(row_, fno, x, y, width, true).MaxDec = f.Length > 3 ? int.Parse(f[3], CultureInfo.InvariantCulture) : 0; break;
                        case "L": Choice(row_, fno, x, y, width, CellControl.ComboBox, "laComboBox1"); break;
                        case "G":
                            // The choices start at f[3], so "Z,20,G,なし,あり" gives the buttons 0：なし
                            // and 1：あり.
                            row_.Controls.Add(RadioGroup("laRadioGroup" + fno, f.Skip(3).ToArray()));
                            Choice(row_, fno, x, y, width, CellControl.RadioGroup, "laRadioGroup" + fno);
                            break;
                        // Any type not listed, "S" included, becomes a text cell. A width of 12
                        // with no fourth field allows 24 bytes.
                        default: Text(row_, fno, x, y, width, f.Length > 3 ? int.Parse(f[3], CultureInfo.InvariantCulture) : width * 2); break;
                    }
                    // One blank unit separates neighbouring parts.
                    x += width + 1;
                }
            }
        }

        /// <summary>文字・コンボボックス・チェックボックスの入力コントロール（セルに入るとセルの上に重なる）</summary>
        public static void AddEditors(Control parent_)
        {
            // Cells refer to these editors by their names; the "L" cells from Lines use
            // "laComboBox1".
            laTextBox text = new laTextBox();
            text.Name = "laTextBox1";
            text.Visible = false;
            laComboBox combo = new laComboBox();
            combo.Name = "laComboBox1";
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Visible = false;
            laCheckBox check = new laCheckBox();
            check.Name = "laCheckBox1";
            check.Visible = false;
            parent_.Controls.Add(text);
            parent_.Controls.Add(combo);
            parent_.Controls.Add(check);
        }

        /// <summary>区画を置いたタブページ（区画の大きさは内容に合わせる）</summary>
        public static TabPage Page(string text_, Row row_)
        {
            // Call this after the row is filled, because the row's size is taken from its content
            // here. AutoScroll lets a row larger than the page scroll.
            TabPage page = new TabPage(text_);
            page.AutoScroll = true;
            row_.Location = new Point(8, 8);
            row_.Size = row_.GetContentSize();
            page.Controls.Add(row_);
            return page;
        }

        #region 合計表

        /// <summary>
        /// 合計表の1枚（form_ の T 項目 form_T_{区分+variant_}_{行}_{列}）。区分 1 は提出者などの項目を1行ずつ、
        /// 区分 2 以降は行と列のマスで置く。置いた最後の行の次の行を返す。
        /// </summary>
        public static int GokeiSheet(Row row_, string form_, int variant_, GokeiSection[] sections_)
        {
            // y counts grid rows from the top of the sheet.
            int y = 0;
            foreach (GokeiSection s in sections_)
            {
                Caption(row_, s.Title, 0, y++, 90);
                if (s.Columns == null)
                {
                    // 1 項目 1 行
                    for (int i = 0; i < s.Items.Length; i++)
                    {
                        // Example: form_ "GHKYJU", section No 1, variant_ 10 and item 3 give
                        // "GHKYJU_T_11_1_3".
                        string fno = string.Format("{0}_T_{1}_1_{2}", form_, s.No + variant_, s.Items[i]);
                        Caption(row_, s.ItemCaptions != null ? s.ItemCaptions[i] : "項目" + s.Items[i], 2, y, CAPTION);
                        // The text cell is 24 units wide and takes 40 bytes; it starts at CAPTION
                        // + 2, right after the item caption.
                        Text(row_, fno, CAPTION + 2, y++, 24, 40);
                    }
                    continue;
                }
                int width = 13;
                int colMax = 0;
                // colMax is the highest column number in any row, so headers cover every column
                // even when some rows list only some of the columns.
                foreach (int[] cols in s.Columns) foreach (int c in cols) colMax = Math.Max(colMax, c);
                for (int c = 1; c <= colMax; c++)
                {
                    // 列の見出しは 2 行分（長い見出しは折り返す）
                    row_.FixedCells.Add(new FixedCell { Location = new Point(CAPTION + 2 + (c - 1) * width, y), Size = new Size(width, 2),
                        Text = c <= s.ColumnCaptions.Length ? s.ColumnCaptions[c - 1] : "項目" + c });
                }
                // The column headers take two rows.
                y += 2;
                for (int r = 0; r < s.Columns.Length; r++)
                {
                    Caption(row_, r < s.RowCaptions.Length ? s.RowCaptions[r] : "区分" + (r + 1), 2, y, CAPTION);
                    foreach (int c in s.Columns[r])
                    {
                        // With Rows {3,4}, the first two rows of Columns use line numbers 3 and 4
                        // instead of 1 and 2.
                        int line = s.Rows != null ? s.Rows[r] : r + 1;
                        string fno = string.Format("{0}_T_{1}_{2}_{3}", form_, s.No + variant_, line, c);
                        if (s.TextItems != null && Array.IndexOf(s.TextItems, line + "_" + c) >= 0)
                        {
                            Text(row_, fno, CAPTION + 2 + (c - 1) * width, y, 3 * width - 1, 60);
                        }
                        else
                        {
                            // Column c starts at CAPTION + 2 + (c - 1) * 13, so c = 3 starts at
                            // 48. A width of 12 leaves one blank unit before the next column.
                            Amount(row_, fno, CAPTION + 2 + (c - 1) * width, y, width - 1).MaxDec = s.MaxDec;
                        }
                    }
                    y++;
                }
                // A blank row follows each section.
                y++;
            }
            // Callers can place more rows starting at the returned y.
            return y;
        }

        #endregion
    }

    /// <summary>合計表の区分（Columns が null なら Items を1行ずつ置く）</summary>
    internal class GokeiSection
    {
        /// <summary>
        /// No is added to the variant to give the number in the field name.
        /// </summary>
        public int No;
        public string Title;
        public int[] Items;
        public string[] ItemCaptions;
        /// <summary>
        /// Empty rather than null, so the length checks in GokeiSheet fall back to the generic
        /// captions.
        /// </summary>
        public string[] RowCaptions = new string[0];
        public string[] ColumnCaptions = new string[0];
        public int[][] Columns;
        /// <summary>Columns の各行の行番号（null なら 1 から順。同じ区分の行を列の見出しの違う区画に分ける時）</summary>
        public int[] Rows;
        /// <summary>文字のマス（"行_列"）</summary>
        public string[] TextItems;
        /// <summary>金額のマスの小数部の桁数</summary>
        public int MaxDec;

        /// <summary>1 から n までの列</summary>
        public static int[] Range(int n_)
        {
            // Range(3) gives {1,2,3}, for a row that uses every column.
            int[] r = new int[n_];
            for (int i = 0; i < n_; i++) r[i] = i + 1;
            return r;
        }
    }

    /// <summary>
    /// 合計表の画面（非居住者等・配当の合計表）。訂正（KKIHON_T_1_1_7 が 0 以外）は 追加分・訂正分・無効分 の
    /// タブ（tabControl1 の 0～2、印刷は _2～_4）を使い、合計のタブ（3）は新規の提出で使う。値は計算が入れる。
    /// </summary>
    public class FormMDIBaseGokei : FormMDIBase
    {
        public TabControl tabControl1;
        /// <summary>
        /// The index into sheets matches the tab index, 0 to 3.
        /// </summary>
        private readonly List<Row> sheets = new List<Row>();
        private readonly string form;

        public FormMDIBaseGokei()
        {
        }

        internal FormMDIBaseGokei(string form_, string title_, GokeiSection[] sections_)
        {
            this.form = form_;
            this.tabControl1 = new TabControl();
            this.SuspendLayout();
            string[] pages = new string[] { "追加分", "訂正分", "無効分", "合計" };
            // With these variants, section 2 fields use 12 on 追加分, 22 on 訂正分, 32 on 無効分 and 2 on
            // 合計.
            int[] variants = new int[] { 10, 20, 30, 0 };
            for (int i = 0; i < pages.Length; i++)
            {
                Row row = new Row();
                row.Name = "row" + (i + 1);
                HoteiScreenLayout.GokeiSheet(row, form_, variants[i], sections_);
                this.sheets.Add(row);
                this.tabControl1.TabPages.Add(HoteiScreenLayout.Page(pages[i], row));
            }
            // The shared editors are added only to the 合計 page.
            HoteiScreenLayout.AddEditors(this.tabControl1.TabPages[3]);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.ClientSize = new Size(860, 520);
            this.Controls.Add(this.tabControl1);
            this.Name = "Table_" + form_ + "_1";
            this.Text = title_;
            this.ResumeLayout(false);
        }

        /// <param name="dataManager_">データ。新規の提出なら合計のタブから始める。</param>
        protected void SetData(DataManager dataManager_)
        {
            this.D = dataManager_;
            // Any other value leaves the selection at index 0, 追加分.
            if (dataManager_["KKIHON_T_1_1_7"].I == 0)
            {
                this.tabControl1.SelectedIndex = 3;
            }
        }

        /// <summary>タブを替えたら、そのタブの最初の項目へ</summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = this.tabControl1.SelectedIndex;
            // SelectedIndex is -1 when no tab is selected; the range check covers that case too.
            if (i >= 0 && i < this.sheets.Count)
            {
                this.HoteiScreenMove(this.sheets[i]);
            }
        }

        private void HoteiScreenMove(Row row_)
        {
            // Rows with no cells are left alone.
            string fno = row_.Cells.Count > 0 ? row_.Cells[0].FieldName : "";
            if (fno != "")
            {
                row_.MoveFieldNo(fno);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Max turns -1 into 0, so sheets[0] is used when no tab is selected.
            int i = Math.Max(0, this.tabControl1.SelectedIndex);
            this.HoteiScreenMove(this.sheets[i]);
            // 最初は左上から見せる（入力コントロールを見せるためのスクロールを戻す）
            this.tabControl1.TabPages[i].AutoScrollPosition = Point.Empty;
        }

        protected override void ColorChange(Color color_)
        {
            base.ColorChange(color_);
            // After the base call, each tab page copies the form's current BackColor.
            foreach (TabPage p in this.tabControl1.TabPages)
            {
                p.BackColor = this.BackColor;
            }
        }
    }
}
