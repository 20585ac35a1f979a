/*
 * Holds submission-category settings as mutable values. The automatic-setting flag starts true and
 * the other flag starts false, so a new instance counts as automatic until IsAutoSettei is
 * cleared.
 */
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37 {
    /// <summary>
    /// 所得支払者別提出区分設定
    /// </summary>
    public class TeisyutuKubunSettei {
        private bool _isPostMei = false;
        public bool IsPostMei { get { return _isPostMei; } set { _isPostMei = value; } }

        // 自動設定flg
        private bool _isAutoSettei = true;
        public bool IsAutoSettei { get { return _isAutoSettei; } set { _isAutoSettei = value; } }

        /// <summary>
        /// Every string starts empty rather than null.
        /// </summary>
        private string _teisyutuKubun = "";
        public string TeisyutuKubun { get { return _teisyutuKubun; } set { _teisyutuKubun = value; } }

        private string _jyukyusyaNo = "";
        public string JyukyusyaNo { get { return _jyukyusyaNo; } set { _jyukyusyaNo = value; } }

        private string _yakusyokuMei = "";
        public string YakusyokuMei { get { return _yakusyokuMei; } set { _yakusyokuMei = value; } }

        private string _simei = "";
        public string Simei { get { return _simei; } set { _simei = value; } }

        /// <summary>
        /// The amount is kept as text, so the caller must parse it before any numeric use.
        /// </summary>
        private string _kingaku = "";
        public string Kingaku { get { return _kingaku; } set { _kingaku = value; } }
    }
}
