/*
 * Keeps one lazily created ControlsManager that reads the horizontal DPI once and derives a scale
 * factor against the 96 DPI baseline. It also holds settable caption strings and a helper that
 * turns a data item's year into a Reiwa-era label.
 */
using System;
using System.Drawing;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// 画面の DPI に合わせたコントロールの拡大率
    /// </summary>
    public class ControlsManager
    {
        private static ControlsManager instance;

        public static ControlsManager GetInstance()
        {
            // The object is created on the first call and returned by every later call, so the DPI
            // is measured only once per process.
            if (instance == null) instance = new ControlsManager();
            return instance;
        }

        private ControlsManager()
        {
            try
            {
                using (Bitmap bmp = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    this.DPI = g.DpiX;
                }
                // The screen's DPI overwrites the value read from the 1x1 bitmap. The bitmap value
                // remains only if this screen read throws.
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    this.DPI = g.DpiX;
                }
            }
            catch (Exception)
            {
                // Falls back to 96 only when neither read produced a positive value.
                if (this.DPI <= 0) this.DPI = 96f;
            }
        }

        /// <summary>画面の DPI（標準は 96）</summary>
        public float DPI { get; private set; }

        /// <summary>幅の拡大率（DPI / 96）</summary>
        public float AdjustmentWidth
        {
            // Example: a DPI of 144 gives 144 / 96 = 1.5, and 96 gives 1.
            get { return this.DPI / 96f; }
        }
    }

    /// <summary>
    /// 製品ごとの表示名
    /// </summary>
    public static class LambdaMainProperty
    {
        /// <summary>データ一覧の「申告の種類」列の見出し</summary>
        public static string SinkokuKindCaption { get; set; } = "提出区分";

        /// <summary>法人情報バーの「申告の種類」の見出し</summary>
        public static string SinkokuKubunCaption { get; set; } = "提出区分";

        /// <summary>データの年分の表示（例："令和7年"）</summary>
        public static string JigyoNendoFormatedString(FendevioData data)
        {
            string nenbun = data == null ? "" : data.ItItem("X_NENBUN");
            if (string.IsNullOrEmpty(nenbun)) return "";
            int n;
            // "1", or "01", which also parses to 1, becomes 令和元年. Any other value is inserted
            // unchanged, so "7" gives 令和7年.
            if (int.TryParse(nenbun, out n) && n == 1) return "令和元年";
            return "令和" + nenbun + "年";
        }
    }
}
