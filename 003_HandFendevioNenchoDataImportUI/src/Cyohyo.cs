/*
 * Holds the import state of one declaration form: the XML check result, the user's confirmation,
 * whether it will be imported, and the previous and current submission dates. XMLResult and
 * IsImport together keep IsImport false whenever the result is not OK. Setting XMLResult back to
 * OK does not restore IsImport, so callers must set IsImport again afterwards.
 */
namespace Hand.Fendevio.NenchoDataImport.UI
{
    using Infragistics.Win;

    /// <summary>
    /// 年調申告書クラス
    /// </summary>
    public class Cyohyo {
        /// <summary>
        /// Starts false, so a new instance is not imported until IsImport is set true while
        /// XMLResult is OK.
        /// </summary>
        private bool _IsImport;

        /// <summary>
        /// 年調申告者データ結果
        /// </summary>
        public NenchoDataResult XMLResult {
            get { return _XMLResult; }
            set {
                if (value != NenchoDataResult.OK) {
                    IsImport = false;
                }
                _XMLResult = value;
            }
        }
        private NenchoDataResult _XMLResult = NenchoDataResult.OK;

        /// <summary>
        /// 年調申告書データ結果が警告の確認状態
        /// </summary>
        public DefaultableBoolean IsConfirmed { get; set; }

        /// <summary>
        /// 年調申告書データ結果が警告の取込状態
        /// </summary>
        public bool IsImport {
            get { return _IsImport; }
            set {
                if (XMLResult != NenchoDataResult.OK) {
                    _IsImport = false;
                } else {
                    _IsImport = value;
                }
            }
        }

        /// <summary>
        /// 最後に提出した日(以前)
        /// </summary>
        public string BeforeTeisyutsuDate { get; set; } = "";

        /// <summary>
        /// 最後に提出した日(今回)
        /// </summary>
        public string CurrentTeisyutsuDate { get; set; } = "";

        public enum NenchoDataResult {
            Nothing = 0,
            OK = 1,
            NG = 2,
            CAUTION = 3
        }

        public Cyohyo() {
        }
    }
}
