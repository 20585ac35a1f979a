using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// メイン画面の基本クラス（中身は別に書く。ここは FormMDIBase.DialogFormMainBase の型のため）。
    /// </summary>
    public partial class FormMainBase : Form
    {
    }
}
