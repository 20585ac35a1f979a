/*
 * Sets the shared open dialog to pick a single entry from the current work folder's data list. It
 * prints that list through PrintHotei's preview.
 */
using System.Data;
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
            // MultiSelect is off, so only one row can be chosen from the list.
            this.userControlDataList1.MultiSelect = false;
            HoteiUtility.SetHoteiDataList(this.userControlDataList1, false);
        }

        /// <summary>
        /// データ一覧印刷プレビュー（ツールバーの「一覧印刷」。FormConvert と同じく、エラーは Preview が M64 で知らせる）
        /// </summary>
        protected override void DataListPreview(DataSet dataSet_)
        {
            new PrintHotei(dataSet_, this.MessageMan).Preview("DATLST", -1, null);
        }
    }
}
