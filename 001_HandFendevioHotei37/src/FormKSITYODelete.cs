/*
 * Sets up bulk deletion for the KSITYO1 records, listing columns C11 and C74 under their headings.
 */
namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 市町村の一括削除（KSITYO1）
    /// </summary>
    public class FormKSITYODelete : FormBulkDelete
    {
        public FormKSITYODelete(FormMDIBaseHotei mdi_)
            : base(mdi_, "市町村の一括削除", new string[,] { { "C11", "市町村名", "200" }, { "C74", "指定番号", "150" } })
        {
        }
    }
}
