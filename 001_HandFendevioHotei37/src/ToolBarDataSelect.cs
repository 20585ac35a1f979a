/*
 * Builds the toolbar strips shown at the top of screens as UserControls whose buttons and combo
 * boxes are placed left to right in construction order by a shared x cursor. Initialize binds a
 * FormMDIBase. Most click handlers then look up a method on that form by name through reflection
 * and call it. Before binding, every such handler does nothing. Each subclass fixes its own set
 * and order of controls, and some leave Click unhandled for the owning screen to wire.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 画面上部のツールバー（レコードの選択・移動のボタン）の共通部分。
    /// ボタンは左から順に並べ、押すと画面（FormMDIBaseHotei）の ToolBarExecuteX を呼ぶ。
    /// </summary>
    public class ToolBarDataSelectBase : UserControl
    {
        /// <summary>
        /// X position for the next control. It starts at 4 and only grows: by width+2 after a
        /// button and width+4 after a combo box, so controls sit in the order they are added.
        /// </summary>
        private int nextLeft = 4;

        /// <summary>ボタンを呼ぶ画面（Initialize で設定）</summary>
        protected FormMDIBase form;

        /// <summary>ボタンを呼ぶ画面を結び付ける</summary>
        public void Initialize(FormMDIBase form_)
        {
            // Until this runs, form is null and Execute, Sort, close and page handlers all return
            // without effect. Calling it again rebinds to another form.
            this.form = form_;
        }

        /// <summary>
        /// 画面の処理（FormMDIBaseHotei.ToolBarExecuteX など、引数 (object, EventArgs) のメソッド）を呼ぶ。
        /// 画面の型はツールバーより後に作られるので、名前で呼ぶ。
        /// </summary>
        protected void Execute(string methodName_, object sender_, EventArgs e_)
        {
            if (this.form == null)
            {
                return;
            }
            // GetMethod(string, Type[]) finds only public methods whose parameters are exactly
            // (object, EventArgs), searched on the runtime type of the form. A missing or
            // non-public method gives null and the click is silently ignored.
            MethodInfo mi = this.form.GetType().GetMethod(methodName_, new Type[] { typeof(object), typeof(EventArgs) });
            if (mi == null)
            {
                return;
            }
            try
            {
                mi.Invoke(this.form, new object[] { sender_, e_ });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the screen method's own exception with its original stack trace instead
                // of the reflection wrapper.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>
        /// Buttons are 48 high at y 4. Example: a first 64-wide button sits at x 4 and the next
        /// control starts at 70.
        /// </summary>
        protected Button AddButton(string name_, string text_, int width_)
        {
            Button b = new Button();
            b.Name = name_;
            b.Text = text_;
            b.Location = new Point(this.nextLeft, 4);
            b.Size = new Size(width_, 48);
            b.UseVisualStyleBackColor = true;
            this.nextLeft += width_ + 2;
            this.Controls.Add(b);
            return b;
        }

        protected ComboBox AddComboBox(string name_, int width_)
        {
            ComboBox c = new ComboBox();
            this.PlaceComboBox(c, name_, width_);
            return c;
        }

        /// <summary>
        /// DropDownList limits the user to listed items. y 18 places the shorter combo near the
        /// buttons' vertical middle. Example: a 200-wide combo at x 4 moves the cursor to 208.
        /// </summary>
        protected void PlaceComboBox(ComboBox c_, string name_, int width_)
        {
            c_.Name = name_;
            c_.DropDownStyle = ComboBoxStyle.DropDownList;
            c_.Location = new Point(this.nextLeft, 18);
            c_.Width = width_;
            this.nextLeft += width_ + 4;
            this.Controls.Add(c_);
        }
    }

    /// <summary>
    /// レコードを移るボタン（先頭・前へ・次へ・最後）と、画面の処理を呼ぶボタンを持つツールバーの共通部分。
    /// </summary>
    public class ToolBarDataSelectMove : ToolBarDataSelectBase
    {
        public Button buttonFirst;
        public Button buttonPrev;
        public Button buttonNext;
        public Button buttonLast;

        /// <summary>「見出し(キー)」の二行のボタンを足し、押すと画面の methodName_ を呼ぶ</summary>
        protected Button AddButton(string name_, string caption_, string key_, int width_, string methodName_)
        {
            // The caption becomes two lines, for example "先頭" then "(Ctrl+K)". The key is only
            // shown as text and no shortcut is registered here.
            Button b = this.AddButton(name_, caption_ + Environment.NewLine + "(" + key_ + ")", width_);
            // With a null method name no Click handler is attached here, as for buttonTNONYU,
            // buttonGOTRAN and buttonSyain.
            if (methodName_ != null)
            {
                // The method is resolved at each click, so it uses whatever form is bound at that
                // moment.
                b.Click += (s, e) => this.Execute(methodName_, s, e);
            }
            return b;
        }

        /// <summary>先頭・前へ・次へ・最後を足す</summary>
        protected void AddMoveButtons()
        {
            // Four 64-wide buttons use 264 pixels from the current cursor.
            this.buttonFirst = this.AddButton("buttonFirst", "先頭", "Ctrl+K", 64, "ToolBarExecuteFirst");
            this.buttonPrev = this.AddButton("buttonPrev", "前へ", "Ctrl+L", 64, "ToolBarExecutePrev");
            this.buttonNext = this.AddButton("buttonNext", "次へ", "Ctrl+M", 64, "ToolBarExecuteNext");
            this.buttonLast = this.AddButton("buttonLast", "最後", "Ctrl+R", 64, "ToolBarExecuteLast");
        }

        /// <summary>
        /// These public handlers make the same calls as the lambdas wired in AddButton but are not
        /// attached to any button in this class.
        /// </summary>
        public void buttonFirst_Click(object sender, EventArgs e) { this.Execute("ToolBarExecuteFirst", sender, e); }
        public void buttonPrev_Click(object sender, EventArgs e) { this.Execute("ToolBarExecutePrev", sender, e); }
        public void buttonNext_Click(object sender, EventArgs e) { this.Execute("ToolBarExecuteNext", sender, e); }
        public void buttonLast_Click(object sender, EventArgs e) { this.Execute("ToolBarExecuteLast", sender, e); }
        public void buttonList_Click(object sender, EventArgs e) { this.Execute("ToolBarExecuteList", sender, e); }
        public void buttonTeisyutu_Click(object sender, EventArgs e) { this.Execute("ToolBarExecuteTeisyutuKubun", sender, e); }
    }

    /// <summary>
    /// 左リストのある画面の標準ツールバー（IHoteiGamen1）。
    /// </summary>
    public class ToolBarDataSelect1 : ToolBarDataSelectMove
    {
        public Button buttonNew;
        public Button buttonList;
        public Button buttonAcceptance;
        public Button buttonTeisyutu;
        public Button buttonTNONYU;
        public Button buttonGOTRAN;

        /// <summary>
        /// Default layout: no delete button, 受付 shows Ctrl+B, 提出区分 shows Ctrl+E, and the hidden
        /// button is captioned 納入書.
        /// </summary>
        public ToolBarDataSelect1() : this(false, "Ctrl+B", "Ctrl+E", "納入書")
        {
        }

        /// <summary>ToolBarDataSelect7 と共通の並び（withDelete_ なら「新規」の次に「削除」）</summary>
        protected ToolBarDataSelect1(bool withDelete_, string acceptKey_, string teisyutuKey_, string tnonyuCaption_)
        {
            // Order fixes positions. Without delete: moves at 4, 70, 136, 202, 新規 268, 一覧 334, 受付
            // 400, 提出区分 466, then the two hidden buttons at 558 and 650. With delete, everything
            // after 新規 shifts right by 66.
            this.AddMoveButtons();
            this.buttonNew = this.AddButton("buttonNew", "新規", "Ctrl+F", 64, "ToolBarExecuteNew");
            if (withDelete_)
            {
                // Not kept in a field here; ToolBarDataSelect7 retrieves it by the name
                // "buttonDel".
                this.AddButton("buttonDel", "削除", "Ctrl+D", 64, "ToolBarExecuteDelete");
            }
            this.buttonList = this.AddButton("buttonList", "一覧", "Ctrl+I", 64, "ToolBarExecuteList");
            this.buttonAcceptance = this.AddButton("buttonAcceptance", "受付", acceptKey_, 64, "ToolBarExecuteAcceptance");
            this.buttonTeisyutu = this.AddButton("buttonTeisyutu", "提出区分", teisyutuKey_, 90, "ToolBarExecuteTeisyutuKubun");
            this.buttonTNONYU = this.AddButton("buttonTNONYU", tnonyuCaption_, "Ctrl+B", 90, null);
            this.buttonGOTRAN = this.AddButton("buttonGOTRAN", "支払毎入力", "Ctrl+B", 90, null);
            // Hidden buttons still occupy their slots because the cursor already moved past them.
            this.buttonTNONYU.Visible = false;
            this.buttonGOTRAN.Visible = false;
        }

        public void buttonNew_Click(object sender, EventArgs e) { this.Execute("ToolBarExecuteNew", sender, e); }
        public void buttonAcceptance_Click(object sender, EventArgs e) { this.Execute("ToolBarExecuteAcceptance", sender, e); }
    }

    /// <summary>
    /// 支払毎入力（Table_GOTRAN_0、IHoteiGamen4）のツールバー。
    /// </summary>
    public class ToolBarDataSelect2 : ToolBarDataSelectBase
    {
        public Button buttonKJUKYU;
        public Button buttonHOUSYU;
        public Button buttonSort;

        public ToolBarDataSelect2()
        {
            // Built with the plain AddButton, so the key hint is written into the caption directly
            // and no handler is attached to these two buttons here.
            this.buttonKJUKYU = this.AddButton("buttonKJUKYU", "総括表" + Environment.NewLine + "(Ctrl+E)", 90);
            this.buttonHOUSYU = this.AddButton("buttonHOUSYU", "法定調書" + Environment.NewLine + "(Ctrl+B)", 90);
            this.buttonSort = this.AddButton("buttonSort", "入力順", 90);
            this.buttonSort.Click += this.buttonSort_Click;
        }

        private void buttonSort_Click(object sender, EventArgs e)
        {
            // 入力順画面を開く（Table_GOTRAN_0.Sort）
            MethodInfo mi = this.form == null ? null : this.form.GetType().GetMethod("Sort", Type.EmptyTypes);
            // Calls a public parameterless Sort on the form if one exists. Unlike Execute, an
            // exception from Sort is not unwrapped.
            if (mi != null)
            {
                mi.Invoke(this.form, null);
            }
        }
    }

    /// <summary>
    /// 個別入力（Table_KOBETU、IHoteiGamen2）のツールバー。comboBoxKobetu で社員を選ぶ。
    /// </summary>
    public class ToolBarDataSelect3 : ToolBarDataSelectMove
    {
        public ComboBox comboBoxKobetu;
        public Button buttonList;
        public Button buttonSerach;
        public Button buttonTeisyutu;
        public Button buttonSyain;

        public ToolBarDataSelect3()
        {
            // The combo is added first, so the move buttons start at x 208.
            this.comboBoxKobetu = this.AddComboBox("comboBoxKobetu", 200);
            this.AddMoveButtons();
            this.buttonList = this.AddButton("buttonList", "一覧", "Ctrl+I", 64, "ToolBarExecuteList");
            this.buttonSerach = this.AddButton("buttonSerach", "検索", "Ctrl+F", 64, "ToolBarExecuteEmployeeSerch");
            this.buttonTeisyutu = this.AddButton("buttonTeisyutu", "提出区分", "Ctrl+G", 90, "ToolBarExecuteTeisyutuKubun");
            this.buttonSyain = this.AddButton("buttonSyain", "社員情報", "Ctrl+E", 90, null);
        }

        public void buttonSerach_Click(object sender, EventArgs e) { this.Execute("ToolBarExecuteEmployeeSerch", sender, e); }
    }

    /// <summary>
    /// 月別入力（Table_KMESAI / Table_TMESAI）のツールバー。comboBoxSyoriTuki で処理月を選ぶ。
    /// ボタンの処理は画面が Click に付ける。
    /// </summary>
    public class ToolBarDataSelect4 : ToolBarDataSelectBase
    {
        public ComboBox comboBoxSyoriTuki;
        public Button buttonBeforeMonth;
        public Button buttonNextMonth;
        public Button buttonZengetsuCopy;
        public Button buttonGensenCopy;

        public ToolBarDataSelect4()
        {
            this.buttonBeforeMonth = this.AddButton("buttonBeforeMonth", "前月", 64);
            this.comboBoxSyoriTuki = this.AddComboBox("comboBoxSyoriTuki", 180);
            // Items are 11 monthly entries, two December entries and five bonus entries, 18 in
            // total; index 11 is 給料等12月分１回目.
            for (int i = 1; i <= 11; i++)
            {
                this.comboBoxSyoriTuki.Items.Add(string.Format("給料等{0}月分", i));
            }
            this.comboBoxSyoriTuki.Items.Add("給料等12月分１回目");
            this.comboBoxSyoriTuki.Items.Add("給料等12月分２回目");
            for (int i = 1; i <= 5; i++)
            {
                this.comboBoxSyoriTuki.Items.Add(string.Format("賞与{0}回目", i));
            }
            // 画面のセルは 1 月分で作られているので、初めは 1 月を選んでおく
            this.comboBoxSyoriTuki.SelectedIndex = 0;
            // Placed after the combo: 前月 at 4, combo at 70, 次月 at 254.
            this.buttonNextMonth = this.AddButton("buttonNextMonth", "次月", 64);
            this.buttonZengetsuCopy = this.AddButton("buttonZengetsuCopy", "前月複写", 90);
            this.buttonGensenCopy = this.AddButton("buttonGensenCopy", "源泉複写", 90);
        }
    }

    /// <summary>
    /// 支払毎入力の受給者選択（Table_GOTRAN_1）。comboBox1 で受給者を選び、buttonClose で閉じる。
    /// </summary>
    public class ToolBarDataSelect5 : ToolBarDataSelectBase
    {
        public DialogComboBox comboBox1;
        public Button buttonClose;

        public ToolBarDataSelect5()
        {
            // DialogComboBox goes through PlaceComboBox, so it also becomes DropDownList and moves
            // the cursor by 244.
            this.comboBox1 = new DialogComboBox();
            this.PlaceComboBox(this.comboBox1, "comboBox1", 240);
            this.buttonClose = this.AddButton("buttonClose", "閉じる", 90);
            this.buttonClose.Click += this.buttonClose_Click;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (this.form != null)
            {
                // Closes the bound form itself, not just the toolbar.
                this.form.Close();
            }
        }
    }

    /// <summary>
    /// 明細のページ送り（Table_GOTRAN_1）。表示は画面が ChangePageState で設定する。
    /// </summary>
    public class ToolBarDataSelect6 : ToolBarDataSelectBase
    {
        public Button buttonPrev;
        public Button buttonNext;
        public Label label1;

        public ToolBarDataSelect6()
        {
            this.buttonPrev = this.AddButton("buttonPrev", "前へ", 90);
            this.label1 = new Label();
            this.label1.Name = "label1";
            this.label1.AutoSize = false;
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // The label is placed by hand, and the cursor is not moved for it: 前へ spans 4 to 94,
            // so the label spans 96 to 156.
            this.label1.Location = new Point(this.buttonPrev.Right + 2, 18);
            this.label1.Size = new Size(60, 20);
            this.Controls.Add(this.label1);
            this.buttonNext = this.AddButton("buttonNext", "次へ", 90);
            // AddButton first puts 次へ at the cursor, 96, over the label; this moves it to 158.
            this.buttonNext.Left = this.label1.Right + 2;
            // The page step is passed as -1 or +1 to the form's Row.
            this.buttonPrev.Click += (s, e) => { if (this.form != null) this.form.Row.MovePage(-1); };
            this.buttonNext.Click += (s, e) => { if (this.form != null) this.form.Row.MovePage(1); };
        }
    }

    /// <summary>
    /// 左リストのある画面（IHoteiGamen3）のツールバー。
    /// </summary>
    public class ToolBarDataSelect7 : ToolBarDataSelect1
    {
        public Button buttonDel;

        /// <summary>
        /// Same layout as ToolBarDataSelect1 plus 削除, with 受付 showing Ctrl+P and 提出区分 showing
        /// Ctrl+G.
        /// </summary>
        public ToolBarDataSelect7() : base(true, "Ctrl+P", "Ctrl+G", "扶養者名")
        {
            // The base constructor has already added a control named "buttonDel" because
            // withDelete_ is true, so this lookup by key finds it.
            this.buttonDel = (Button)this.Controls["buttonDel"];
        }

        public void buttonDel_Click(object sender, EventArgs e) { this.Execute("ToolBarExecuteDelete", sender, e); }
    }

    /// <summary>
    /// 受給者（不動産）画面（Table_KFUDOU、IHoteiGamen5）のツールバー。
    /// </summary>
    public class ToolBarDataSelect9 : ToolBarDataSelectMove
    {
        public ToolBarDataSelect9()
        {
            // Only the four move buttons, starting at x 4.
            this.AddMoveButtons();
        }
    }
}
