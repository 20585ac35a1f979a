/*
 * Holds fixed settings: a target year number, regex patterns for version strings and zip file
 * names, and two year labels.
 */
namespace Hand.Fendevio.NenchoDataImport.UI
{
    public static class Config
    {
        public const int TARGET_NEN = 7;

        public const string VERSION_PATTERN = @"^6\.[0-9]+\.[0-9]+$";
        public const string ZIP_FILE_PATTERN = @"^[0-9a-zA-Z]{1,20}_(pass|nopass)\.zip$";
        public const string TARGET_NENDO = "令和７年分";
        public const string TARGET_EDITION = "令和７年改訂版";
    }
}
