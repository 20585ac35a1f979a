/*
 * Keeps one process-wide ConfigSetting, read from and written to the file named by
 * SETTING_FILE_NAME through the SerializableClass Load and Save methods. GetInstance creates the
 * manager on first use. Setting holds defaults until Load replaces it with the file contents,
 * patched so the file name and both nested members are set. ConfigSetting holds the import
 * settings and one FormSettingItem per form name, which LoadFormSetting applies and
 * SaveFormSetting records in memory; Save must be called to persist them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Hand.Fendevio.NenchoDataImport.UI.Lambda
{
    /// <summary>
    /// 取込ツールの設定（カレントフォルダの NenchoDataImport.setting に XML で保存）を管理する
    /// </summary>
    public class ConfigManager
    {
        /// <summary>設定ファイル名（本体の設定リセットで空にされる）</summary>
        public const string SETTING_FILE_NAME = "NenchoDataImport.setting";

        /// <summary>
        /// Created on the first GetInstance call and reused afterwards; the constructor is private,
        /// so this is the only way to get a manager.
        /// </summary>
        private static ConfigManager instance;

        private ConfigSetting setting = new ConfigSetting();

        private ConfigManager()
        {
            // The default object carries the same fixed file name that Load gives a loaded one.
            setting.FileName = SETTING_FILE_NAME;
        }

        public static ConfigManager GetInstance()
        {
            if (instance == null)
            {
                instance = new ConfigManager();
            }
            return instance;
        }

        /// <summary>現在の設定</summary>
        public ConfigSetting Setting
        {
            get { return setting; }
        }

        /// <summary>
        /// 設定ファイルを読み込む。ファイルが無い・空・壊れている場合は既定値のまま
        /// </summary>
        public void Load()
        {
            ConfigSetting loaded = setting;
            // The current setting is passed by reference; a false return or a null result falls
            // back to a fresh default object, dropping the previous in-memory values.
            if (!setting.Load<ConfigSetting>(ref loaded) || loaded == null)
            {
                loaded = new ConfigSetting();
            }
            // Whatever the file held, the file name is forced back to the fixed one, and null
            // nested members are replaced so callers can use them without null checks.
            loaded.FileName = SETTING_FILE_NAME;
            if (loaded.NenchoImportSetting == null) { loaded.NenchoImportSetting = new ConfigSettingNenchoImport(); }
            if (loaded.FormSettings == null) { loaded.FormSettings = new List<FormSettingItem>(); }
            // The live setting is swapped only after patching, so Setting never exposes a
            // half-filled object.
            setting = loaded;
        }

        /// <summary>
        /// 設定ファイルへ保存する
        /// </summary>
        public void Save()
        {
            setting.Save<ConfigSetting>();
        }
    }

    /// <summary>
    /// 保存される設定の内容
    /// </summary>
    public class ConfigSetting : SerializableClass
    {
        /// <summary>取込フォルダ等の設定</summary>
        public ConfigSettingNenchoImport NenchoImportSetting { get; set; } = new ConfigSettingNenchoImport();

        /// <summary>フォームごとのサイズ・位置</summary>
        public List<FormSettingItem> FormSettings { get; set; } = new List<FormSettingItem>();

        private FormSettingItem FindFormSetting(string formName_)
        {
            // Linear search returning the first entry with the same form name, or null.
            foreach (FormSettingItem item in FormSettings)
            {
                if (item.FormName == formName_) { return item; }
            }
            return null;
        }

        /// <summary>
        /// 保存されているフォームのサイズ・位置を適用する（保存が無ければ何もしない）
        /// </summary>
        public void LoadFormSetting(Form form_, bool isLocationMemory_)
        {
            FormSettingItem item = FindFormSetting(form_.Name);
            // A form with no saved entry keeps its designer size and position.
            if (item != null)
            {
                item.LoadForm(form_, isLocationMemory_);
            }
        }

        /// <summary>
        /// フォームのサイズ・位置を記録する
        /// </summary>
        public void SaveFormSetting(Form form_)
        {
            FormSettingItem item = FindFormSetting(form_.Name);
            if (item == null)
            {
                // The first save for a form name adds an entry; later saves update that entry, so
                // repeated saves do not grow the list.
                item = new FormSettingItem();
                item.FormName = form_.Name;
                FormSettings.Add(item);
            }
            item.SaveForm(form_);
        }
    }

    /// <summary>
    /// 設定保存のためのコントロール関連ユーティリティ
    /// </summary>
    public static class ConfigSerializeClass
    {
        /// <summary>
        /// コントロールの親をたどった名前のパス（例: "FormA.panel1.splitContainer1"）
        /// </summary>
        public static string GetControlPathName(Control control_)
        {
            string path = control_.Name;
            // A control with no parent returns just its own name, and an unnamed ancestor leaves
            // an empty segment such as ".panel1".
            for (Control c = control_.Parent; c != null; c = c.Parent)
            {
                path = c.Name + "." + path;
            }
            return path;
        }
    }
}
