/*
 * Hooks this form's own methods into a schema-check process as its four callbacks: detail-item
 * change, required-field check, character-size check and the after-run step.
 */
using Hand.Fendevio.SchemaCheck;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// メインメニュー画面クラス（帳票チェックのコールバックを渡す。コールバックは FormMain.cs）
    /// </summary>
    public partial class FormMain
    {
        partial void SetSchemaCheckCallbacks(SchemaCheckProcess process_)
        {
            process_.ChangeDetailItem = this.ChangeDetailItem;
            process_.CheckRequired = this.ExecHoteiCheckRequired;
            process_.CheckMojiSize = this.CheckMojiSize;
            process_.AfterExecute = this.AfterExecuteProcess;
        }
    }
}
