using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// データを開く（作業フォルダのデータの一覧から 1 件を選ぶ）。
    /// </summary>
    public class FormOpen : FormOpenBase
    {
        public FormOpen()
        {
            this.Name = "FormOpen";
            this.Text = "データを開く";
            this.IsOldWorkDirectory = false;
            this.userControlDataList1.MultiSelect = false;
            HoteiUtility.SetHoteiDataList(this.userControlDataList1, false);
        }
    }
}
