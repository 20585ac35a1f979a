using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 配当、剰余金の分配、金銭の分配及び基金利息の支払調書合計表（GHAITO_HAITO）。新規の提出では CalculateGHAITO が
    /// HAITOU1 を集計して区分 2（行：件数・金額・税額、列：計と区分）に入れる。
    /// </summary>
    public class Table_GHAITO_1 : FormMDIBaseGokei
    {
        internal static readonly GokeiSection[] SECTIONS = new GokeiSection[]
        {
            new GokeiSection { No = 1, Title = "提出者・提出区分",
                Items = new int[] { 1, 4, 5, 6, 7, 8, 9, 10, 11, 12, 14, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28 } },
            new GokeiSection { No = 2, Title = "配当、剰余金の分配、金銭の分配及び基金利息の支払調書合計表",
                RowCaptions = new string[] { "支払件数", "件数（その他）", "支払金額", "源泉徴収税額", "件数（提出分）", "件数（提出分・その他）", "支払金額（提出分）", "源泉徴収税額（提出分）" },
                ColumnCaptions = new string[] { "計", "区分1", "区分2", "区分3", "区分4", "区分5" },
                Columns = new int[][] { GokeiSection.Range(6), GokeiSection.Range(2), GokeiSection.Range(6), GokeiSection.Range(5), GokeiSection.Range(6),
                    GokeiSection.Range(2), GokeiSection.Range(6), GokeiSection.Range(5) } },
            new GokeiSection { No = 3, Title = "1株（1口）当たりの金額（配当等の金額 = 株式の数・出資の口数 × この金額）", RowCaptions = new string[] { "1株（1口）当たり" }, ColumnCaptions = new string[] { "株式", "出資" },
                Columns = new int[][] { GokeiSection.Range(2) } },
        };

        public Table_GHAITO_1() : base("GHAITO", "配当等の支払調書合計表", SECTIONS)
        {
        }

        public Table_GHAITO_1(DataManager dataManager_) : this()
        {
            SetData(dataManager_);
        }
    }
}
