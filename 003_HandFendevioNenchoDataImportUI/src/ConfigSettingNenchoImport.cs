/*
 * Stores one folder path setting behind a plain get/set property with no validation.
 */
namespace Hand.Fendevio.NenchoDataImport.UI {
    public class ConfigSettingNenchoImport {
        private string folderPath = "";
        public string FolderPath {
            get { return folderPath; }
            set { folderPath = value; }
        }
    }
}
