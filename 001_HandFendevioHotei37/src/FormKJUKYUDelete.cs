/*
 * Sets up bulk deletion for the KJUKYU1 records, listing columns C11 and C15 under their headings.
 */
namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 受給者(報酬料金等)の一括削除（KJUKYU1）
    /// </summary>
    public class FormKJUKYUDelete : FormBulkDelete
    {
        public FormKJUKYUDelete(FormMDIBaseHotei mdi_)
            : base(mdi_, "受給者(報酬料金等)の一括削除", new string[,] { { "C11", "受給者No.", "90" }, { "C15", "氏名", "250" } })
        {
        }
    }
}
