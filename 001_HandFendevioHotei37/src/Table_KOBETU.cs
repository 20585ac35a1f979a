/*
 * A per-record data-entry MDI form that pairs a grid of records (dataGridView1) with tabbed detail
 * pages and a toolbar combo box that lists the same rows. The DataManager constructor stores the
 * manager, builds the tabs and grid, and wires the toolbar and grid events. On each grid cell
 * entry, the form commits pending checkbox edits in the tab's detail rows and redirects focus away
 * from certain fields. Choosing an entry in the toolbar combo box redraws the form for the grid
 * row at that index. SetEmployeeComboBox refills the combo box from the grid and raises
 * IsSettingEmployeeComboBox so that the redraw does not run while it fills.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Win;
using System.Collections.Generic;
using System.ComponentModel;
using static Hand.Fendevio.Hotei37.DB;
using MahoujinCommon.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Hotei37
{
    public partial class Table_KOBETU : FormMDIBaseHotei, IHoteiGamen2
    {
        private Hand.Fendevio.Lambda.FieldAttribute BeforeAttr;
        private bool checkSpaceFlag;
        private FormEmployeeSerch _formEmployeeSerch;
        private bool _isForcedInvokeCalculate;
        private RowList rowListKOBETU6;
        private List<FixedCell> fixedCellsKOBETU6;
        private List<Cell> cellsKOBETU6;
        private FixedCell fixedCellKOBETU6_C1311;
        private IContainer components;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private RowList rowList1;
        private laTextBox laTextBox1;
        private laCheckBox laCheckBox1;
        private laCheckBox laCheckBox5;
        private laCheckBox laCheckBox4;
        private laCheckBox laCheckBox3;
        private laCheckBox laCheckBox2;
        private laComboBox laComboBox10;
        public UltraTabControl ultraTabControl1;
        public ToolBarDataSelect3 toolBarDataSelect31;
        private UltraTabPageControl ultraTabPageControl12;
        private RowList rowList15;
        private laTextBox laTextBox15;
        private laCheckBox laCheckBox20;
        private laCheckBox laCheckBox21;
        private laCheckBox laCheckBox22;
        private laTextBox laTextBox17;
        private laComboBox laComboBox15;
        private RowList rowList16;
        private UltraTabPageControl ultraTabPageControl4;
        private laTextBox laTextBox4_0;
        private laComboBox laComboBox4_0;
        private laCheckBox laCheckBox4_0_1;
        private laCheckBox laCheckBox4_0_2;
        private laCheckBox laCheckBox4_0_3;
        private RowList rowList4_0;
        private UltraTabPageControl ultraTabPageControl7;
        private laComboBox laComboBox8_3;
        private laTextBox laTextBox8_0;
        private RowList rowList8_0;
        private laCheckBox laCheckBox8_0_1;
        private laCheckBox laCheckBox8_3_1;
        private UltraTabPageControl ultraTabPageControl2;
        private laCheckBox laCheckBox2_3_2;
        private laCheckBox laCheckBox2_3_1;
        private laCheckBox laCheckBox2_3_7;
        private laCheckBox laCheckBox2_3_5;
        private laCheckBox laCheckBox2_3_8;
        private laCheckBox laCheckBox2_3_6;
        private laCheckBox laCheckBox2_3_4;
        private laCheckBox laCheckBox2_3_3;
        private laRadioGroup laRadioGroup2_3_1;
        private laRadioButton laRadioButton1;
        private laRadioButton laRadioButton2;
        private laRadioButton laRadioButton5;
        private laRadioButton laRadioButton6;
        public TabControl tabControl2_2;
        private TabPage tabPage1;
        private laComboBox laComboBox2_4;
        private laTextBox laTextBox2_4;
        private RowList rowList2_4;
        private TabPage tabPage2;
        private laCheckBox laCheckBox2_5_2;
        private laCheckBox laCheckBox2_5_1;
        private laComboBox laComboBox2_5;
        private laTextBox laTextBox2_5;
        public RowList rowList2_5;
        private RowList rowList2_3;
        private laCheckBox laCheckBox2_5_3;
        private laTextBox laTextBox2_3;
        private laComboBox laComboBox2_3;
        private UltraTabPageControl ultraTabPageControl8;
        private RowList rowList5_0;
        private UltraTabPageControl ultraTabPageControl9;
        private UltraTabPageControl ultraTabPageControl10;
        private UltraTabPageControl ultraTabPageControl11;
        private UltraTabPageControl ultraTabPageControl14;
        private UltraTabPageControl ultraTabPageControl15;
        private UltraTabPageControl ultraTabPageControl16;
        private RowList rowList6_0_1;
        private RowList rowList6_1_1;
        private RowList rowList6_2_1;
        private RowList rowList6_3_1;
        private laButton laButton6_0;
        private laComboBox laComboBox6_0_1;
        private laTextBox laTextBox6_0_1;
        private laRadioGroup laRadioGroup6_0_2;
        private laRadioButton laRadioButton3;
        private laRadioButton laRadioButton4;
        private laRadioGroup laRadioGroup6_0_1;
        private laRadioButton laRadioButton9;
        private laRadioButton laRadioButton10;
        private laButton laButton6_1;
        private laComboBox laComboBox6_1_1;
        private laTextBox laTextBox6_1_1;
        private laRadioGroup laRadioGroup6_1_2;
        private laRadioButton laRadioButton11;
        private laRadioButton laRadioButton12;
        private laRadioGroup laRadioGroup6_1_1;
        private laRadioButton laRadioButton13;
        private laRadioButton laRadioButton14;
        private laButton laButton6_2;
        private laRadioGroup laRadioGroup6_2_1;
        private laRadioButton laRadioButton15;
        private laRadioButton laRadioButton16;
        private laRadioButton laRadioButton17;
        private laRadioButton laRadioButton18;
        private laRadioGroup laRadioGroup6_2_2;
        private laRadioButton laRadioButton45;
        private laRadioButton laRadioButton46;
        private laRadioGroup laRadioGroup6_2_3;
        private laRadioButton laRadioButton47;
        private laRadioButton laRadioButton48;
        private laRadioGroup laRadioGroup6_2_4;
        private laRadioButton laRadioButton49;
        private laRadioButton laRadioButton50;
        private laComboBox laComboBox6_2_1;
        private laTextBox laTextBox6_2_1;
        private laButton laButton6_3;
        private laRadioGroup laRadioGroup6_3_1;
        private laRadioButton laRadioButton51;
        private laRadioButton laRadioButton52;
        private laRadioButton laRadioButton53;
        private laRadioButton laRadioButton54;
        private laRadioGroup laRadioGroup6_3_2;
        private laRadioButton laRadioButton55;
        private laRadioButton laRadioButton56;
        private laRadioGroup laRadioGroup6_3_3;
        private laRadioButton laRadioButton57;
        private laRadioButton laRadioButton58;
        private laRadioGroup laRadioGroup6_3_4;
        private laRadioButton laRadioButton59;
        private laRadioButton laRadioButton60;
        private laComboBox laComboBox6_3_1;
        private laTextBox laTextBox6_3_1;
        private laTextBox laTextBox7_0_1;
        private laComboBox laComboBox7_0_1;
        private RowList rowList7_0_1;
        private laTextBox laTextBox7_1_1;
        private laComboBox laComboBox7_1_1;
        private RowList rowList7_1_1;
        private laTextBox laTextBox5_0;
        private laRadioGroup laRadioGroup2_5_1;
        private laRadioButton laRadioButton2_5_1_1;
        private laRadioButton laRadioButton2_5_1_2;
        private UltraTabPageControl ultraTabPageControl3;
        private laTextBox laTextBox2_0;
        private laComboBox laComboBox2_0;
        private laCheckBox laCheckBox2_0_2;
        private laCheckBox laCheckBox2_0_1;
        private laCheckBox laCheckBox2_0_7;
        private laCheckBox laCheckBox2_0_5;
        private laCheckBox laCheckBox2_0_8;
        private laCheckBox laCheckBox2_0_6;
        private laCheckBox laCheckBox2_0_4;
        private laCheckBox laCheckBox2_0_3;
        private laRadioGroup laRadioGroup2_0_1;
        private laRadioButton laRadioButton2_0_1_1;
        private laRadioButton laRadioButton2_0_1_2;
        private laRadioButton laRadioButton2_0_1_3;
        private laRadioButton laRadioButton2_0_1_4;
        public TabControl tabControl2_1;
        private TabPage tabPage3;
        private laComboBox laComboBox2_1;
        private laTextBox laTextBox2_1;
        private RowList rowList2_1;
        private TabPage tabPage4;
        private laRadioGroup laRadioGroup2_2_1;
        private laRadioButton laRadioButton2_2_1_1;
        private laRadioButton laRadioButton2_2_1_2;
        private laCheckBox laCheckBox2_2_3;
        private laCheckBox laCheckBox2_2_2;
        private laCheckBox laCheckBox2_2_1;
        private laComboBox laComboBox2_2;
        private laTextBox laTextBox2_2;
        public RowList rowList2_2;
        private RowList rowList2_0;
        private UltraTabPageControl ultraTabPageControl5;
        private RowList rowList8_1;
        private RowList rowList8_3;
        private laCheckBox laCheckBox8_7_1;
        private RowList rowList8_7;
        private RowList rowList8_5;
        private laCheckBox laCheckBox8_4_1;
        private laComboBox laComboBox8_7;
        private laTextBox laTextBox8_4;
        private RowList rowList8_4;
        private laTextBox laTextBox8_3;
        private laTextBox laTextBox8_2;
        private laTextBox laTextBox8_7;
        private laTextBox laTextBox8_6;
        private UltraTabPageControl ultraTabPageControl6;
        private laTextBox laTextBox5_1;
        private RowList rowList5_1;
        private laCheckBox laCheckBox2_0_9;
        private laCheckBox laCheckBox2_0_10;
        private laCheckBox laCheckBox2_0_11;
        private laCheckBox laCheckBox2_3_10;
        private laCheckBox laCheckBox2_3_11;

        /// <summary>
        /// Read-only accessor that returns the same toolbar instance the constructor initializes
        /// and wires, so outside code works with the live control.
        /// </summary>
        public ToolBarDataSelect3 ToolBarDataSelect
        {
            get { return this.toolBarDataSelect31; }
        }


        /// <summary>
        /// Guard flag that is true only while SetEmployeeComboBox is repopulating the toolbar combo
        /// box. comboBoxKobetu_SelectedIndexChanged checks it so that setting SelectedIndex from
        /// code does not trigger SelectReDraw.
        /// </summary>
        bool IsSettingEmployeeComboBox = false;
        private string errorFieldNameKOBETU2 = "";
        private string errorFieldNameKOBETU8 = "";
        /// <summary>
        /// Starts false and becomes true only at the end of the DataManager constructor, after
        /// layout has resumed. The parameterless constructor leaves it false.
        /// </summary>
        private bool IsPaint = false;
        private List<Cell> multiInputCells = new List<Cell>();
        private Dictionary<string, string> _beforeCalcValues = new Dictionary<string, string>();

        /// <summary>
        /// Only InitializeComponent and RegisterMultiInputCells run here. D is not assigned, and no
        /// tab setup, grid setup, toolbar wiring or CellEnter hookup happens.
        /// </summary>
        public Table_KOBETU()
        {
            InitializeComponent();
            RegisterMultiInputCells();
        }

        public Table_KOBETU(DataManager dataManager_)
        {
            InitializeComponent();
            // The data manager is stored before any of the setup calls inside the try block run.
            this.D = dataManager_;
            // Layout is suspended across all setup and resumed after the try block, so controls
            // are laid out once, when setup is complete.
            this.SuspendLayout();
            try
            {
                this.InitTab();
                // Sets up the grid with the arguments "KSYAIN1" and "VIEWIDX", false and
                // MDIType.Normal.
                this.InitializeHoteiGrid("KSYAIN1", "VIEWIDX", false, MDIType.Normal);
                this.toolBarDataSelect31.Initialize(this);
                // Combo selection, combo key presses and the toolbar button are routed to this
                // form's handlers, so the toolbar works only on forms built with this constructor.
                this.toolBarDataSelect31.comboBoxKobetu.SelectedIndexChanged += new System.EventHandler(this.comboBoxKobetu_SelectedIndexChanged);
                this.toolBarDataSelect31.comboBoxKobetu.KeyDown += new KeyEventHandler(comboBoxKobetu_KeyDown);
                this.toolBarDataSelect31.buttonSyain.Click += new EventHandler(buttonSyain_Click);
                // Sets IsAutoSettei to true and TeisyutuKubun to the code "C1062" as part of
                // setup.
                TeisyutuSettei.IsAutoSettei = true;
                TeisyutuSettei.TeisyutuKubun = "C1062";

                // The CellEnter handler is attached last. If any earlier step in the try block
                // throws, the empty catch swallows the exception and this hookup, along with every
                // step after the failing one, is skipped.
                dataGridView1.CellEnter += new DataGridViewCellEventHandler(dataGridView1_CellEnter);
            }
            catch { }
            // Runs outside the try block, so layout resumes and IsPaint is set even when setup
            // failed partway.
            this.ResumeLayout();

            IsPaint = true;
        }

        /// <summary>
        /// 表示行変更前のMeisai部分の値を再表示させるための処理
        /// セル移動された時、Meisai部分の値を強制的に再描画させるため
        /// dataGridView1.CurrentRow が変わる前にその行をMeisaiと交換する
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The active field number selects every branch below. All comparisons are exact
                // string matches.
                string fieldNo = GetActiveFldNo();
                if (fieldNo != "KOBETU_D_2_C401")
                {
                    // The radio group stays visible only while the active field is
                    // KOBETU_D_2_C401. Entering any other field hides it, and this handler never
                    // makes it visible again.
                    this.laRadioGroup2_3_1.Visible = false;
                }
                // For these two fields, focus moves to KOBETU_D_6_C1063 when the active row is a
                // KOBETU6Row whose C1061 is 0. If the row is a different type, the as-cast yields
                // null and focus stays where it is.
                if (fieldNo == "KOBETU_D_6_C1316" || fieldNo == "KOBETU_D_6_C1310")
                {
                    var row = this.GetActiveRow() as KOBETU6Row;
                    if (row != null && row.C1061 == 0)
                    {
                        this.Row.MoveFieldNo("KOBETU_D_6_C1063");
                    }
                }

                // The tab is identified by comparing its Key with the enum member's name, so the
                // tab keys must equal those names.
                if (ultraTabControl1.ActiveTab.Key == KobetuTabKey.扶養控除等.ToString())
                {
                    // If focus has left the first detail row while a checkbox editor is still
                    // attached to it, that checkbox cell is left (argument false) so its value is
                    // committed. The branches form one else-if chain, so at most one action runs
                    // per cell entry.
                    if (this.Row != rowList2_0.meisai && rowList2_0.meisai.Editor is laCheckBox)
                    {
                        rowList2_0.ExecuteLeaveCell(false);
                    }
                    else if (this.Row != rowList2_2.meisai && rowList2_2.meisai.Editor is laCheckBox)
                    {
                        // The second detail row gets the same treatment. It is checked only when
                        // the first row needed no commit.
                        rowList2_2.ExecuteLeaveCell(false);
                    }
                    else if (fieldNo == "KOBETU_D_2_C1902")
                    {
                        // 特別該当・高齢の境界部分を飛ばす
                        this.Row.MoveFieldNo("KOBETU_D_2_C1920");
                    }
                    else if( fieldNo == "KOBETU_D_2_C1920")
                    {
                        // 特別該当・高齢の境界部分を飛ばす
                        this.Row.MoveFieldNo("KOBETU_D_2_C1902");
                    }
                }
                else if (ultraTabControl1.ActiveTab.Key == KobetuTabKey.扶養控除等_年分8.ToString())
                {

                    // Same commit logic as the other tab, applied to rowList2_3 and then
                    // rowList2_5.
                    if (this.Row != rowList2_3.meisai && rowList2_3.meisai.Editor is laCheckBox)
                    {
                        rowList2_3.ExecuteLeaveCell(false);
                    }
                    else if(this.Row != rowList2_5.meisai && rowList2_5.meisai.Editor is laCheckBox)
                    {
                        rowList2_5.ExecuteLeaveCell(false);
                    }
                    // 特別該当・高齢の境界部分を飛ばす
                    else if (fieldNo == "KOBETU_D_2_C1902")
                    {
                        // Entering C1902 jumps to C1920, and entering C1920 jumps to C1902. These
                        // jumps happen only when neither detail row had a pending checkbox commit
                        // on this cell entry.
                        this.Row.MoveFieldNo("KOBETU_D_2_C1920");
                    }
                    else if (fieldNo == "KOBETU_D_2_C1920")
                    {
                        // 特別該当・高齢の境界部分を飛ばす
                        this.Row.MoveFieldNo("KOBETU_D_2_C1902");
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// 初期値設定。
        /// </summary>
        public override void SetDefaultValue()
        {
            // Adds nothing and passes straight to the base implementation.
            base.SetDefaultValue();
        }

        public void buttonSyain_Click(object sender, EventArgs e)
        {
            // Any open cell editor is left first so that its value is committed before another MDI
            // form takes focus. The editor is cast to IInputCompo to call LeaveCell.
            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }
            ((FormMain)(this.MdiParent)).MDIFormShow("KSYAIN", "KIHON", "社員情報");
        }

        /// <summary>
        /// Item index N in the combo box maps to grid row N, because SetEmployeeComboBox adds one
        /// item per grid row in row order. The id passed to SelectReDraw is parsed from column 0 of
        /// that row. For example, choosing the third item reads dataGridView1.Rows[2].Cells[0], and
        /// a value of "15" redraws with 15.
        /// </summary>
        private void comboBoxKobetu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsSettingEmployeeComboBox)
            {
                // Column 0 must hold text that int.Parse accepts; otherwise this throws.
                this.SelectReDraw(int.Parse(dataGridView1.Rows[toolBarDataSelect31.comboBoxKobetu.SelectedIndex].Cells[0].Value.ToString()));
            }
        }

        private void SetEmployeeComboBox()
        {
            try
            {
                // The flag is raised before Items.Clear and before SelectedIndex is set below,
                // because both can fire SelectedIndexChanged.
                IsSettingEmployeeComboBox = true;
                toolBarDataSelect31.SuspendLayout();

                toolBarDataSelect31.comboBoxKobetu.Items.Clear();
                // Items are taken from column 2 and added in grid row order, which keeps combo
                // indices aligned with grid row indices. If the grid has no rows, the combo box is
                // left empty.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    toolBarDataSelect31.comboBoxKobetu.Items.Add(dataGridView1.Rows[i].Cells[2].Value.ToString());
                }

                // When the grid has no current cell, the combo box is left with no selection.
                // Otherwise it is set to the current row's index.
                if (dataGridView1.CurrentCell != null)
                {
                    toolBarDataSelect31.comboBoxKobetu.SelectedIndex = dataGridView1.CurrentCell.RowIndex;
                }
            }
            catch { }
            // These run after the empty catch, so layout always resumes and the flag is always
            // cleared, even if reading a cell value throws partway through filling.
            toolBarDataSelect31.ResumeLayout();
            IsSettingEmployeeComboBox = false;
        }
    }
}
