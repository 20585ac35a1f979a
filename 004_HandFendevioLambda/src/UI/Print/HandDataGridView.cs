using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>
    /// 印刷ダイアログの帳票一覧のグリッド。
    /// </summary>
    public class HandDataGridView : DataGridView
    {
        /// <summary>法定調書の帳票一覧か（false は一般の帳票一覧）</summary>
        public bool isHotei = true;
    }
}
