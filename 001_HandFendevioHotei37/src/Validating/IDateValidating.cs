using System.ComponentModel;
using Hand.Fendevio.Log;

namespace Hand.Fendevio.Hotei37.Validating
{
    /// <summary>
    /// 日付入力時のValidateイベント処理。
    /// 入力禁止日を検出する。
    /// </summary>
    internal interface IDateValidating
    {
        /// <summary>
        /// Dateinputのvalueイベント処理を行う。
        /// キャンセルを行わない。
        /// </summary>
        /// <param name="isShowMessage">メッセージを表示するならtrue</param>
        void DateValidating(CancelEventArgs e, bool isShowMessage);

        /// <summary>
        /// クラスの中身を入力中かどうか?ならtrue
        /// Form.Validatingイベントから値のチェックを行うときにtrueにする。
        /// </summary>
        bool IsFormValidating { get; set; }
    }
}
