using Hand.Fendevio.Lambda.License;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// ユーザーライセンスデータ管理クラスです。
    /// </summary>
    public class LicenseDataManager : LicenseDataManagerBase
    {
        /// <summary>ライセンスファイル名</summary>
        private const string LICENSE_FILE_NAME = "Hotei.key";

        /// <summary>ライセンスファイル鍵</summary>
        private const string LICENSE_FILE_KEY = "YOUR_LICENSE_FILE_KEY";

        /// <summary>プロダクトコード</summary>
        private const string PRODUCT_CD = "{00000000-0000-0000-0000-000000000000}";

        /// <summary>ダウンロード判定共通鍵</summary>
        private const string DOWNLOAD_JUDGE_KEY = "YOUR_DOWNLOAD_JUDGE_KEY";

        /// <summary>ライセンスキー商品URL情報</summary>
        private const string LICENSEKEY_PRODUCT_URL = "00000000-0000-0000-0000-000000000000";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LicenseDataManager()
        {
            // ライセンスファイル名
            licenseFileName = LICENSE_FILE_NAME;

            // ライセンスファイル鍵
            productLicenseFileKey = LICENSE_FILE_KEY;

            // プロダクトコード
            productCD = PRODUCT_CD;

            // ダウンロード判定共通鍵
            this.productDownloadJudgeKey = DOWNLOAD_JUDGE_KEY + 2025.ToString();

            // エディション
            this.edition = 2025;

            // ダウンロードチェック実施
            this.isExecuteDownLoadHantei = true;

            // ライセンスキー商品URL情報を設定
            licenseKeyProductURL = LICENSEKEY_PRODUCT_URL;

        }

    }
}
