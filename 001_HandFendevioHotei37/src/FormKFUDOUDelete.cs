/*
 * Sets up bulk deletion for the KFUDOU1 records, listing columns C11 and C16 under their headings.
 */
namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 受給者(不動産)の一括削除（KFUDOU1）
    /// </summary>
    public class FormKFUDOUDelete : FormBulkDelete
    {
        public FormKFUDOUDelete(FormMDIBaseHotei mdi_)
            : base(mdi_, "受給者(不動産)の一括削除", new string[,] { { "C11", "受給者No.", "90" }, { "C16", "氏名", "250" } })
        {
        }
    }
}
