/*
 * Maps a screen or dialog name to a page number in the PDF help and opens that page. GetHelpPage
 * returns -1 for names it does not list, and HelpMain opens help only for other values, so an
 * unknown name does nothing.
 */
namespace Hand.Fendevio.NenchoDataImport.UI {
    using Hand.Fendevio.NenchoDataImport.UI.Lambda;

    public class NenchoDataImportHelp {

        /// <summary>
        /// 指定フォームのヘルプページ取得メソッド
        /// </summary>
        /// <param name="name_">フォーム名</param>
        /// <param name="type_">扶養控除等フォームの場合の年調か年末か情報</param>
        public static int GetHelpPage(string name_, int type_, int nenbun_ = 1) {
            try {
                switch (name_) {
                    case "UserControlNenchoData1":
                        return 130;
                    case "UserControlNenchoData2":
                        return 131;
                    case "UserControlNenchoData3":
                        return 133;
                    case "DialogError":
                        return 135;
                    case "UserControlNenchoData4":
                        return 138;
                    case "DialogConfirm":
                        return 140;
                    case "UserControlNenchoData5":
                        return 143;
                    case "UserControlNenchoData6":
                        return 144;
                    // なし
                    default:
                        break;
                }
            }
            catch {
            }
            // -1 is the sentinel that HelpMain checks; an unlisted name, including null, ends
            // here.
            return -1;
        }

        /// <summary>
        /// ヘルプ表示メソッド
        /// </summary>
        /// <param name="name_">フォーム名</param>
        public static void HelpMain(string name_) {
            // Passes 0 for type_ and leaves nenbun_ at its default of 1.
            HelpMain(name_, 0);
        }

        /// <summary>
        /// ヘルプ表示メソッド
        /// </summary>
        /// <param name="name_">フォーム名</param>
        /// <param name="type_">扶養控除等フォームの場合の年調か年末か情報</param>
        public static void HelpMain(string name_, int type_, int nenbun_ = 1) {
            // Exceptions from the lookup or from ShowPDFHelp are caught and dropped, so a failure
            // to open help never reaches the calling form.
            try {
                int page = GetHelpPage(name_, type_, nenbun_);
                if (page != -1) {
                    ShowHelp.ShowPDFHelp(page);
                }
            } catch {
            }
        }
    }
}
