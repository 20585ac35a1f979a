/*
 * Base form that gives derived forms a MessageManager slot and a BeforeLoadFormSetting hook.
 * OnLoad runs the hook before base.OnLoad raises the Load event, so whatever a derived form
 * applies there is in place when Load handlers run.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2;

namespace Hand.Fendevio.NenchoDataImport.UI.Lambda
{
    /// <summary>
    /// 業務フォームの基本クラス
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// このフォームが使うメッセージマネージャ（派生フォームがデザイナのものを設定する）
        /// </summary>
        public MessageManager MessageMan { get; set; }

        /// <summary>
        /// 表示前（Load の前）に呼ばれる、フォーム設定を適用するためのフック
        /// </summary>
        protected virtual void BeforeLoadFormSetting()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            BeforeLoadFormSetting();
            base.OnLoad(e);
        }
    }
}
