/*
 * Shows an error through MessageManager.SimpleMessageShow with a fixed title and a fixed heading,
 * and puts the caller's text in the detail part.
 */
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.FendevioShared37
{
    /// <summary>
    /// 製品共通の小さな処理
    /// </summary>
    public static class UTIL
    {
        /// <summary>
        /// 処理中に起きたエラーを、エラーの見出しを付けて表示します（message_ は詳細に表示）。
        /// </summary>
        public static void MsgWithErrorHeader(string message_)
        {
            MessageManager.SimpleMessageShow("エラー", "処理中にエラーが発生しました", message_);
        }
    }
}
