/*
 * Sets up bulk deletion for the KSYAIN1 records, listing columns C11, C14 and C12 under their
 * headings.
 */
namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 社員の一括削除（KSYAIN1）
    /// </summary>
    public class FormKSYAINDelete : FormBulkDelete
    {
        public FormKSYAINDelete(FormMDIBaseHotei mdi_)
            : base(mdi_, "社員の一括削除", new string[,] { { "C11", "社員No.", "80" }, { "C14", "氏名", "160" }, { "C12", "所属", "130" } })
        {
        }
    }
}
