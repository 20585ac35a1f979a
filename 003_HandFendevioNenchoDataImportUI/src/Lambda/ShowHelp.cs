/*
 * Opens the help PDF at a given page. ShowPDFHelp resolves pdfName, which the caller sets, against
 * the application folder when it is relative, and reports a missing file with an information box.
 * Otherwise it asks AdobeDdeClient to open the file, turning AdobeNotFoundException into a
 * message.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI.Lambda
{
    /// <summary>
    /// ヘルプ（PDF）の表示
    /// </summary>
    public static class ShowHelp
    {
        /// <summary>ヘルプPDFのファイル名（本体から受け取り。相対パスはアプリケーションのフォルダから）</summary>
        public static string pdfName = "";

        /// <summary>
        /// ヘルプPDFを指定ページで開く
        /// </summary>
        public static void ShowPDFHelp(int page_)
        {
            // E.g. pdfName "help.pdf" resolves to help.pdf inside Application.StartupPath; a
            // rooted name is used as is.
            string path = Path.IsPathRooted(pdfName) ? pdfName : Path.Combine(Application.StartupPath, pdfName);
            if (!File.Exists(path))
            {
                MessageBox.Show("ヘルプファイルが見つかりません。" + Environment.NewLine + path, "ヘルプ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // The client is disposed as soon as Open returns; exceptions other than
                // AdobeNotFoundException reach the caller.
                using (AdobeDdeClient client = new AdobeDdeClient())
                {
                    client.Open(path, page_);
                }
            }
            catch (AdobeNotFoundException)
            {
                MessageBox.Show("ヘルプを表示するには Adobe Acrobat Reader が必要です。", "ヘルプ", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
