/*
 * Holds the product's build constants (version strings, edition year, file, schema and help names,
 * product id) and its entry point, which opens a splash program and then runs the main window
 * unless the duplicate-run check on the product name reports true.
 */
using Hand.Fendevio.Lambda;
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Hand.Fendevio.Hotei37
{
    static class Program
    {
        [DllImport("shell32.dll")]
        private static extern IntPtr ShellExecute(IntPtr hWnd, string lpVerb, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        /// <summary>
        /// プロジェクト毎にビルド前，続けて変更の必要あり!!
        /// </summary>
        public const string VERSION = "1.0";        // 体験版のみ.0処理
        public const string ONEN = "36";
        public const string NEN = "37";
        public const int EDITION_VER = 2025;         // 明示的に指定のこと
        /// <summary>
        /// Derived at compile time from EDITION_VER, so 2025 gives 2024 here.
        /// </summary>
        public const int OLD_EDITION_VER = (EDITION_VER - 1);       //明示的に指定のこと
        public const string COPYRIGHT_YEAR = "2025";      //明示的に指定のこと
        public const string LAMBDA_VER = "3.0.16.0";    // 大・中変更の多い順に記述すること2010/04/30
        public const string COMMON_VER = "3.0.13.0";    // 大・中変更の多い順に記述すること2010/04/30
        public const string SHARED_VER = "1.0.0.0";    // 大・中変更の多い順に記述すること2010/04/30
        public const string DENSHI_VER = "4.0.5.0";    // 大・中変更の多い順に記述すること2010/04/30
        public const string SCHEMACHECK_DLL_VER = "1.0.19.0";      // DLLChecker.maybeDLLCheck()参照

        public static readonly string EDITION_DISPLAY_NAME = "体験版";
        /// <summary>
        /// Static readonly rather than const, so it is built when the type initializes; Main passes
        /// it to the duplicate-run check, so renaming the edition changes that key.
        /// </summary>
        public static readonly string PRODUCTNAME = "魔法陣 法定調書･年末調整 " + EDITION_DISPLAY_NAME;
        public const string MSDLL = "MahoujinShared37.dll";
        public const string EXE = "Hotei37.exe";
        public const string PRINTDLL = "HoteiPrn37.dll";
        public const string DB_SCHEMA = "Hand.Mahoujin.Hotei37.Hotei2025.xsd";
        public const string PRODUCT_ID = "d47031da-fb12-11e5-ae23-9725d36fe55c";
        public const string NENDO = "体験";
        public const string OLDNEN = "";
        public const string HELP = "Hoteidemo.pdf";           // マニュアル本編


        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // When the check returns true, Main exits without showing any window.
            if (!Lambda.Utility.IsDuplexExecution(Program.PRODUCTNAME))
            {
                // Show command 5 displays the splash window normally; the return value is ignored,
                // so startup continues even if Splash.exe cannot be launched.
                ShellExecute(IntPtr.Zero, "open", "Splash.exe", null, null, 5);
                Application.EnableVisualStyles();
                // Must run before any form is created, which is why FormMain is constructed only
                // afterwards.
                Application.SetCompatibleTextRenderingDefault(false);
                FormMain com = new FormMain();
                // Blocks until FormMain closes, after which the process ends.
                Application.Run(com);
            }
        }
    }
}
