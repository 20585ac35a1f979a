/*
 * Shared desktop helpers: product types, a progress-dialog interface, a folder check, a config
 * singleton that locates Master.xml, and form size and position clamps. FolderCheck tests in order
 * (empty path, drive root, folder existence, listing, then creating and deleting a temporary file)
 * and returns at the first failure, so its result carries at most one flag.
 * GetFileSystemErrorString turns any flag combination into text built from the enum member names.
 * The second namespace repeats ProductType and subclasses CommonUtility through its protected
 * constructor.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Hand.Fendevio.FendevioCommon2
{
    /// <summary>
    /// 製品の種類
    /// </summary>
    public enum ProductType
    {
        /// <summary>法定調書合計表</summary>
        S037,
        /// <summary>他の製品（CFM）</summary>
        CFM,
        /// <summary>他の製品（KRKT）</summary>
        KRKT
    }

    /// <summary>
    /// 進捗ダイアログ（処理中にメッセージを表示できるもの）
    /// </summary>
    public interface IDialogProgress
    {
        /// <summary>進捗ダイアログの上にメッセージを表示し、押されたボタンの ID を返します</summary>
        string MessageShow(MessageManager messageManager, string id, params string[] args);
    }

    /// <summary>
    /// ファイルシステムのエラー（フラグ）。下位４ビットはフォルダ自体の異常
    /// </summary>
    [Flags]
    public enum FileSystemError
    {
        /// <summary>
        /// Values are powers of two so they can be ORed together; GetFileSystemErrorString shows
        /// the member names as messages, so renaming a member changes the text users see.
        /// </summary>
        NONE = 0,
        ドライブの準備ができていません = 1,
        フォルダが存在しません = 2,
        IOエラーでフォルダの読込ができません = 4,
        アクセス権エラーでフォルダの読込ができません = 8,
        IOエラーでファイルの作成ができません = 16,
        アクセス権エラーでファイルの作成ができません = 32,
    }

    /// <summary>
    /// ファイルシステムの確認
    /// </summary>
    public static class FSManager
    {
        /// <summary>
        /// フォルダが読み書きできるか確認します
        /// </summary>
        public static FileSystemError FolderCheck(string path)
        {
            // Null and empty paths are reported as a missing folder instead of throwing.
            if (string.IsNullOrEmpty(path)) return FileSystemError.フォルダが存在しません;
            try
            {
                // GetFullPath resolves a relative path against the current directory; invalid
                // paths throw and are caught below as a missing folder.
                string root = Path.GetPathRoot(Path.GetFullPath(path));
                // A missing drive root is checked before the folder, so it gets its own flag
                // rather than the general missing-folder one.
                if (!string.IsNullOrEmpty(root) && !Directory.Exists(root)) return FileSystemError.ドライブの準備ができていません;
                if (!Directory.Exists(path)) return FileSystemError.フォルダが存在しません;
            }
            catch (Exception)
            {
                // Any failure while parsing the path is mapped to the missing-folder flag.
                return FileSystemError.フォルダが存在しません;
            }
            try
            {
                // The listing is thrown away; it only serves to provoke read-permission or I/O
                // errors.
                Directory.GetFileSystemEntries(path);
            }
            catch (UnauthorizedAccessException) { return FileSystemError.アクセス権エラーでフォルダの読込ができません; }
            catch (IOException) { return FileSystemError.IOエラーでフォルダの読込ができません; }

            // 書込み確認用の一時ファイルを作成して削除
            string test = Path.Combine(path, "~" + Guid.NewGuid().ToString("N") + ".tmp");
            // CreateNew with a random name cannot overwrite an existing file; a failing Delete is
            // also reported as a creation error.
            try
            {
                using (new FileStream(test, FileMode.CreateNew, FileAccess.Write)) { }
                File.Delete(test);
            }
            catch (UnauthorizedAccessException) { return FileSystemError.アクセス権エラーでファイルの作成ができません; }
            catch (IOException) { return FileSystemError.IOエラーでファイルの作成ができません; }
            return FileSystemError.NONE;
        }

        /// <summary>
        /// エラーの内容を文字列にします（複数のときは改行区切り）
        /// </summary>
        public static string GetFileSystemErrorString(FileSystemError error)
        {
            // NONE returns a fixed message rather than an empty string.
            if (error == FileSystemError.NONE) return "問題ありません";
            StringBuilder sb = new StringBuilder();
            // Enum.GetValues returns members in value order, so for example error 3 becomes two
            // lines: the message for 1, then the one for 2.
            foreach (FileSystemError e in Enum.GetValues(typeof(FileSystemError)))
            {
                if (e != FileSystemError.NONE && (error & e) == e)
                {
                    if (sb.Length > 0) sb.AppendLine();
                    sb.Append(e.ToString());
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 共通設定（プログラムのフォルダにあるマスタファイルなど）
    /// </summary>
    public class FendevioCommonConfigManager
    {
        private static FendevioCommonConfigManager instance;

        /// <summary>
        /// Created on the first call and shared after that.
        /// </summary>
        public static FendevioCommonConfigManager GetInstance()
        {
            if (instance == null) instance = new FendevioCommonConfigManager();
            return instance;
        }

        /// <summary>市区町村・税務署マスタ（Master.xml）のパス</summary>
        public string MasterFilePath { get; set; }

        private FendevioCommonConfigManager()
        {
            // BaseDirectory is the executable's folder, so the current working directory does not
            // affect the master path.
            this.MasterFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Master.xml");
        }
    }

    /// <summary>
    /// 共通ユーティリティ
    /// </summary>
    public class CommonUtility
    {
        /// <summary>
        /// Protected so the class is not created directly, but the subclass in the other namespace
        /// can still derive from it.
        /// </summary>
        protected CommonUtility()
        {
        }

        /// <summary>
        /// 版の短い表記（"003" → "3"）。数字でなければそのまま
        /// </summary>
        public static string GetBanShortString(string ban, ProductType product)
        {
            // Leading zeros are dropped through int parsing ("003" → "3"); null or empty gives "".
            if (string.IsNullOrEmpty(ban)) return "";
            int n;
            return int.TryParse(ban, out n) ? n.ToString() : ban;
        }

        /// <summary>
        /// フォームが画面の作業領域に収まるよう大きさを調整します
        /// </summary>
        public static void FormSizeAdjust(Form form)
        {
            // Only shrinks the form and does not move it, so it can still stick out until
            // FormLocationAdjust runs.
            System.Drawing.Rectangle area = Screen.FromControl(form).WorkingArea;
            if (form.Width > area.Width) form.Width = area.Width;
            if (form.Height > area.Height) form.Height = area.Height;
        }

        /// <summary>
        /// フォームが画面の作業領域からはみ出さないよう位置を調整します
        /// </summary>
        public static void FormLocationAdjust(Form form)
        {
            System.Drawing.Rectangle area = Screen.FromControl(form).WorkingArea;
            // Clamps Left into the work area; with an area of 0..1920, a width of 800 and Left
            // 1500, Min gives 1120. Max runs last, so a form wider than the area is pinned to
            // area.Left.
            int x = Math.Max(area.Left, Math.Min(form.Left, area.Right - form.Width));
            int y = Math.Max(area.Top, Math.Min(form.Top, area.Bottom - form.Height));
            form.Location = new System.Drawing.Point(x, y);
        }
    }
}

namespace Hand.Fendevio.MahoujinCommon2
{
    /// <summary>
    /// 製品の種類
    /// </summary>
    public enum ProductType
    {
        S037,
        CFM,
        KRKT
    }

    /// <summary>
    /// 共通ユーティリティ（FendevioCommon2.CommonUtility と同じもの）
    /// </summary>
    public class CommonUtility : Hand.Fendevio.FendevioCommon2.CommonUtility
    {
        /// <summary>
        /// Protected, to keep direct construction blocked in this namespace too.
        /// </summary>
        protected CommonUtility()
        {
        }
    }
}
