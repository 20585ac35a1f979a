/*
 * Maps a screen or dialog name to a page of the PDF manual and opens the manual at that page.
 * HelpMain is the entry point. It asks GetHelpPage for the page; for the individual input screen,
 * GetHelpPage in turn asks GetKobetuPage using the tab number. Names with no page are skipped, and
 * any other page goes to ShowPDFHelp. ShowPDFHelp checks that the file is in the program folder
 * and hands it to AdobeDdeClient. Any exception reaching HelpMain is discarded there, so a help
 * failure never reaches the calling screen.
 */
using System;
using System.IO;
using Hand.Fendevio.NenchoDataImport.UI.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// ヘルプ（マニュアル Hoteidemo.pdf）の表示。
    /// 画面・ダイアログの名前からマニュアルのページを求め、Adobe Reader に DDE でそのページを開かせます。
    /// 年調データ取込（NenchoDataImportHelp）と同じ作りで、DDE には同じ AdobeDdeClient を使います。
    /// </summary>
    public static class HoteiHelp
    {
        /// <summary>マニュアルのファイル名（プログラムのフォルダ）</summary>
        public const string HELP_FILE = "Hoteidemo.pdf";

        /// <summary>
        /// 指定フォームのヘルプページ取得メソッド。
        /// ページはマニュアルの章の順（メニューの順：基本情報・年末調整・支払調書・非居住者・配当・納付書・合計表・
        /// 一覧・電子申告・各ダイアログ）で、年調データ取込の章（130～）の前に並びます。
        /// </summary>
        /// <param name="name_">フォーム名（画面は "KOBETU_NENTYO" のように 帳票ID_分類）</param>
        /// <param name="type_">個別入力画面のときはタブ（Table_KOBETU.KobetuTabKey の値）</param>
        /// <param name="nenbun_">年分（個別入力・退職所得）</param>
        /// <returns>ページ。ヘルプのない名前は -1</returns>
        public static int GetHelpPage(string name_, int type_, int nenbun_ = 1)
        {
            // A null or empty name gets -1, the same as any unknown name.
            if (string.IsNullOrEmpty(name_)) return -1;

            // 一覧表の画面（TUKIRN_ITIRAN など）は一覧表の章
            if (name_.EndsWith("_ITIRAN")) return 90;

            // Any name ending in _ITIRAN has already returned 90, whatever its prefix. The full
            // names below are dialogs and menu items, and they are matched before the name is
            // split at '_'.
            switch (name_)
            {
                case "Mokuji": return 2;                        // 目次
                case "FormConvert0": return 100;                // 前年度データの読込
                case "FormConvert1": return 101;                // データの繰越
                case "FormConvert3": return 102;                // 訂正データの作成
                case "FormOptionSetting": return 104;           // 設定
                case "HoteiPrintRangeDialog2": return 106;      // 印刷範囲
                case "PrintHakushiDialog": return 108;          // 白紙印刷
                case "PrintHakushiDialogTeisei": return 110;    // 白紙印刷（訂正）
                case "PrintHakushiA5Dialog": return 112;        // 白紙A5印刷
                case "PrintAtenaDialog": return 114;            // あて名印刷
                case "HoteiPdfDialog": return 116;              // 法定調書のPDF出力
                case "MyNumberInputDialogHotei2": return 120;   // マイナンバー入力
                case "DialogMynumberInvalid": return 122;       // マイナンバーの無効化・訂正
            }

            // 画面は帳票ID（名前の "_" の前）で引きます
            switch (name_.Split('_')[0])
            {
                // 基本情報
                case "KKIHON": return 10;
                case "KSITYO": return 12;
                case "KSYAIN": return 14;
                case "KJUKYU": return 16;
                case "KFUDOU": return 18;
                case "KZKIHO": return 20;
                // 年末調整
                case "KOBETU": return GetKobetuPage(type_);
                case "SOKATU": return 46;
                // 支払調書
                case "TAISYK": return 50;
                case "TNONYU": return 52;
                case "HOUSYU": return 54;
                case "GOTRAN": return 56;
                case "SIYORY": return 58;
                case "YZRIUK": return 60;
                case "ASSENN": return 62;
                // 非居住者・配当
                case "HIKYJU": return 64;
                case "HIFUDO": return 66;
                case "HAITOU": return 68;
                // 納付書
                case "NIPPAN": return 70;
                case "NNOTOK": return 72;
                case "NHOSYU": return 74;
                // 合計表
                case "GHOTEI": return 80;
                case "GHKYJU": return 82;
                case "GHFUDO": return 84;
                case "GHAITO": return 86;
                // 電子申告
                case "DKIHON": return 96;
            }
            // Reached when the prefix is not listed. The prefix is the whole name when there is no
            // '_'. For example, "KOBETU_NENTYO" splits to "KOBETU" and goes to GetKobetuPage,
            // while "FormX" is compared whole and ends here with -1.
            return -1;
        }

        /// <summary>
        /// 個別入力画面のタブのページ。タブは Table_KOBETU.KobetuTabKey の値で渡され、その名前で引きます
        /// （年分8 の様式・eLTax 用のタブは元の様式と同じページ）。名前が分からないときは章の先頭。
        /// </summary>
        private static int GetKobetuPage(int type_)
        {
            // The nested tab enum is found by its full name through reflection on this assembly;
            // the '+' marks a nested type. If it is missing or not an enum, key stays null and the
            // switch falls through to page 30.
            Type keyType = typeof(HoteiHelp).Assembly.GetType("Hand.Fendevio.Hotei37.Table_KOBETU+KobetuTabKey");
            // Enum.GetName returns null for a number with no member, and that case also ends at
            // page 30.
            string key = (keyType != null && keyType.IsEnum) ? Enum.GetName(keyType, type_) : null;
            switch (key)
            {
                case "扶養控除等":
                case "扶養控除等_年分8":
                    return 30;
                case "保険料控除等":
                case "保険料控除申告書":
                    return 32;
                case "基礎控除_配偶者控除等":
                case "基礎控除_配偶者控除等_年分8":
                    return 34;
                case "年末調整":
                case "年末調整_年分8":
                    return 36;
                case "給与所得":
                case "給料_手当等":
                    return 38;
                case "源泉徴収票_新規":
                case "源泉徴収票_新規_eLTax":
                    return 40;
                case "源泉徴収票_訂正":
                case "源泉徴収票_訂正_eLTax":
                    return 42;
                case "前回提出分":
                case "前回提出分_eLTax":
                    return 44;
            }
            // Unknown or missing tab names start at the first page of the chapter, the same page
            // as 扶養控除等.
            return 30;
        }

        /// <summary>
        /// ヘルプ表示メソッド
        /// </summary>
        /// <param name="name_">フォーム名</param>
        public static void HelpMain(string name_)
        {
            // Passes tab 0 and keeps the default year of 1.
            HelpMain(name_, 0);
        }

        /// <summary>
        /// ヘルプ表示メソッド。ヘルプの失敗で画面の操作を止めないよう、例外はすべて捨てます。
        /// </summary>
        /// <param name="name_">フォーム名</param>
        /// <param name="type_">個別入力画面のタブ</param>
        /// <param name="nenbun_">年分</param>
        public static void HelpMain(string name_, int type_, int nenbun_ = 1)
        {
            try
            {
                // Any exception from the lookup or from the display, including one thrown while a
                // message is shown, is dropped by the empty catch below.
                int page = GetHelpPage(name_, type_, nenbun_);
                // -1 means this name has no page, so nothing opens and no message appears.
                if (page != -1)
                {
                    ShowPDFHelp(page);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// マニュアルを指定ページで開きます。
        /// </summary>
        private static void ShowPDFHelp(int page_)
        {
            // The manual is looked for in the application base directory, not in the current
            // working directory.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HELP_FILE);
            if (!File.Exists(path))
            {
                // A missing file is reported, and the reader is not tried.
                Hand.Fendevio.FendevioCommon2.MessageManager.SimpleMessageShow("ヘルプ", "ヘルプファイルが見つかりません。", path);
                return;
            }
            try
            {
                // The client is disposed after Open even when Open throws. Only
                // AdobeNotFoundException becomes a message here; other exceptions go up to
                // HelpMain.
                using (AdobeDdeClient client = new AdobeDdeClient())
                {
                    client.Open(path, page_);
                }
            }
            catch (AdobeNotFoundException)
            {
                Hand.Fendevio.FendevioCommon2.MessageManager.SimpleMessageShow("ヘルプ", "ヘルプを表示するには Adobe Acrobat Reader が必要です。", "");
            }
        }
    }
}
