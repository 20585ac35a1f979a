/*
 * Lets the user pick a print color from four radio buttons, a symbol for applicable fields from
 * two, and whether margin text is printed on the older form, and moves these choices to and from a
 * PrintOption. SetteiLoad copies the option values onto the controls and SetteiSave writes them
 * back; both read or set the color through ColorIndex, which maps the checked button to its
 * position. COLOR_NAMES, the order in ColorButtons and HoteiUtility.COLOR_GENHYO share that index,
 * so reordering one misaligns the others. InitializeComponent creates every control field, so it
 * must run before any other member.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 印字設定の源泉徴収票タブ。源泉徴収票の色（PrintOption.Color1Genhyo: HoteiUtility.COLOR_GENHYO の番号）、
    /// 該当欄の記号（GaitouUmu）、改正前の表示（Kaiseimae・KaiseimaeString）を設定します。
    /// </summary>
    public class InjiSetteiGenhyo : UserControl
    {
        /// <summary>色の名前（HoteiUtility.COLOR_GENHYO と同じ並び）</summary>
        private static readonly string[] COLOR_NAMES = { "青", "緑", "橙", "茶" };

        public RadioButton radioButtonCOLOR1_GENHYO_1;
        public RadioButton radioButtonCOLOR1_GENHYO_2;
        public RadioButton radioButtonCOLOR1_GENHYO_3;
        public RadioButton radioButtonCOLOR1_GENHYO_4;
        private RadioButton radioButtonGAITOU_1;
        private RadioButton radioButtonGAITOU_2;
        private CheckBox checkBoxKAISEIMAE;
        private TextBox textBoxKAISEIMAE;

        public InjiSetteiGenhyo()
        {
            InitializeComponent();
        }

        /// <summary>選ばれている色の番号（0～3）</summary>
        private int ColorIndex
        {
            get
            {
                RadioButton[] buttons = ColorButtons();
                for (int i = 0; i < buttons.Length; i++)
                {
                    if (buttons[i].Checked)
                    {
                        return i;
                    }
                }
                // With no button checked, the first color (0) is returned, so GetGenhyoColor
                // always has a valid index.
                return 0;
            }
            set
            {
                RadioButton[] buttons = ColorButtons();
                // An out-of-range value such as 7 or -1 falls back to the first button; checking
                // it unchecks the others because all four share groupColor.
                buttons[(value >= 0 && value < buttons.Length) ? value : 0].Checked = true;
            }
        }

        private RadioButton[] ColorButtons()
        {
            // A new array is built on each call, in the order whose positions are the color
            // numbers 0 to 3.
            return new RadioButton[] { radioButtonCOLOR1_GENHYO_1, radioButtonCOLOR1_GENHYO_2, radioButtonCOLOR1_GENHYO_3, radioButtonCOLOR1_GENHYO_4 };
        }

        /// <summary>
        /// 選ばれている源泉徴収票の色の名前を返します（印刷画面の表示用）。
        /// </summary>
        public string GetGenhyoColor()
        {
            return COLOR_NAMES[ColorIndex];
        }

        /// <summary>設定を画面に表示します</summary>
        public void SetteiLoad(PrintOption option_)
        {
            ColorIndex = option_.Color1Genhyo;
            radioButtonGAITOU_1.Checked = option_.GaitouUmu == 0;
            // Any nonzero GaitouUmu selects the second symbol, and saving writes 1, so a stored 2
            // comes back as 1.
            radioButtonGAITOU_2.Checked = option_.GaitouUmu != 0;
            // The flag is inverted: 0 means the checkbox is checked and the text is printed.
            checkBoxKAISEIMAE.Checked = option_.Kaiseimae == 0;
            textBoxKAISEIMAE.Text = option_.KaiseimaeString ?? "";
            // The CheckedChanged handler runs only when Checked changes, so this line keeps the
            // text box in step when the loaded value matches the current one.
            textBoxKAISEIMAE.Enabled = checkBoxKAISEIMAE.Checked;
        }

        /// <summary>画面の設定を書き込みます</summary>
        public void SetteiSave(PrintOption option_)
        {
            option_.Color1Genhyo = ColorIndex;
            option_.GaitouUmu = radioButtonGAITOU_1.Checked ? 0 : 1;
            option_.Kaiseimae = checkBoxKAISEIMAE.Checked ? 0 : 1;
            // The text is saved even when the checkbox is off.
            option_.KaiseimaeString = textBoxKAISEIMAE.Text;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            GroupBox groupColor = new GroupBox { Text = "源泉徴収票の色", Location = new Point(8, 8), Size = new Size(620, 60) };
            this.radioButtonCOLOR1_GENHYO_1 = new RadioButton();
            this.radioButtonCOLOR1_GENHYO_2 = new RadioButton();
            this.radioButtonCOLOR1_GENHYO_3 = new RadioButton();
            this.radioButtonCOLOR1_GENHYO_4 = new RadioButton();
            RadioButton[] colors = ColorButtons();
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i].Name = "radioButtonCOLOR1_GENHYO_" + (i + 1);
                colors[i].Text = COLOR_NAMES[i];
                colors[i].ForeColor = HoteiUtility.COLOR_GENHYO[i];
                colors[i].AutoSize = true;
                colors[i].Location = new Point(16 + i * 100, 26);
                groupColor.Controls.Add(colors[i]);
            }
            this.radioButtonCOLOR1_GENHYO_1.Checked = true;

            GroupBox groupGaitou = new GroupBox { Text = "該当する欄の記号", Location = new Point(8, 76), Size = new Size(620, 60) };
            this.radioButtonGAITOU_1 = new RadioButton { Name = "radioButtonGAITOU_1", Text = "○", AutoSize = true, Location = new Point(16, 26), Checked = true };
            this.radioButtonGAITOU_2 = new RadioButton { Name = "radioButtonGAITOU_2", Text = "＊", AutoSize = true, Location = new Point(116, 26) };
            groupGaitou.Controls.Add(this.radioButtonGAITOU_1);
            groupGaitou.Controls.Add(this.radioButtonGAITOU_2);

            GroupBox groupKaiseimae = new GroupBox { Text = "改正前の様式（令和7年分以前）", Location = new Point(8, 144), Size = new Size(620, 92) };
            this.checkBoxKAISEIMAE = new CheckBox { Name = "checkBoxKAISEIMAE", Text = "欄外に文字を印字する", AutoSize = true, Location = new Point(16, 26), Checked = true };
            this.textBoxKAISEIMAE = new TextBox { Name = "textBoxKAISEIMAE", Location = new Point(36, 56), Size = new Size(560, 26) };
            this.checkBoxKAISEIMAE.CheckedChanged += (s, e) => { this.textBoxKAISEIMAE.Enabled = this.checkBoxKAISEIMAE.Checked; };
            groupKaiseimae.Controls.Add(this.checkBoxKAISEIMAE);
            groupKaiseimae.Controls.Add(this.textBoxKAISEIMAE);

            this.Controls.Add(groupColor);
            this.Controls.Add(groupGaitou);
            this.Controls.Add(groupKaiseimae);
            this.Name = "InjiSetteiGenhyo";
            this.Size = new Size(640, 250);
            this.ResumeLayout(false);
        }
    }
}
