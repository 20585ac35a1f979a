/*
 * Per-user settings kept as XML. ConfigManager is a singleton created and loaded on the first
 * GetInstance call; its file path comes from ConfigFilePath, or else from the application-data
 * folder named after the entry assembly. Setting holds UI preferences, saved form geometry keyed
 * by form name, and a HoteiSetting tree of print options and 27 import patterns. These classes
 * have public setters and parameterless constructors so they can be rebuilt from XML. GetFilePath
 * is evaluated at each Load and Save, so a ConfigFilePath set after the first GetInstance only
 * affects later calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Hand.Fendevio.NenchoDataImport.UI.Lambda;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// 利用者ごとの設定の管理（ユーザーのアプリケーションデータフォルダに XML で保存）
    /// </summary>
    public class ConfigManager
    {
        private static ConfigManager instance;

        /// <summary>
        /// 設定ファイルのパス。既定は %APPDATA%\&lt;実行ファイル名&gt;\Config.xml。
        /// GetInstance() の前に設定すると別のファイルを使います。
        /// </summary>
        public static string ConfigFilePath { get; set; }

        /// <summary>
        /// Loads once on the first call; later calls return the cached instance without reading the
        /// file again.
        /// </summary>
        public static ConfigManager GetInstance()
        {
            if (instance == null)
            {
                instance = new ConfigManager();
                instance.Load();
            }
            return instance;
        }

        private ConfigManager()
        {
            // A default Setting means the property is never null, even before Load runs.
            this.Setting = new Setting();
        }

        /// <summary>設定</summary>
        public Setting Setting { get; private set; }

        /// <summary>設定ファイルを読み込みます（ないときは既定値のまま）</summary>
        public bool Load()
        {
            // FileName must be set before the inherited Load<T> runs, since it tells it which file
            // to read. s is passed by ref, and Setting takes whatever s holds afterwards, whether
            // or not loaded is true.
            Setting s = new Setting { FileName = GetFilePath() };
            bool loaded = s.Load<Setting>(ref s);
            this.Setting = s;
            return loaded;
        }

        /// <summary>設定ファイルに保存します</summary>
        public void Save()
        {
            string path = GetFilePath();
            // The per-application folder under application data may not exist yet on the first
            // save, so it is created first.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Refreshes FileName because ConfigFilePath may have changed since the last Load.
            this.Setting.FileName = path;
            this.Setting.Save<Setting>();
        }

        private static string GetFilePath()
        {
            // An explicit ConfigFilePath always takes precedence over the computed default.
            if (!string.IsNullOrEmpty(ConfigFilePath)) return ConfigFilePath;
            Assembly entry = Assembly.GetEntryAssembly();
            // Falls back to the name "Lambda" when GetEntryAssembly returns null.
            string name = entry != null ? entry.GetName().Name : "Lambda";
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name, "Config.xml");
        }
    }

    /// <summary>
    /// 設定の内容
    /// </summary>
    [Serializable]
    public class Setting : SerializableClass
    {
        /// <summary>
        /// Defaults: tooltips on, TextEncoding 0, both folders set to the user's documents folder,
        /// and no saved form geometry.
        /// </summary>
        public Setting()
        {
            this.HoteiSetting = new Hand.Fendevio.MahoujinCommon2.HoteiSetting();
            this.FormSettings = new List<FormSettingItem>();
            this.IsTooltipShow = true;
            this.TextEncoding = 0;
            this.InputDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            this.SelectDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>製品の設定</summary>
        public Hand.Fendevio.MahoujinCommon2.HoteiSetting HoteiSetting { get; set; }

        /// <summary>ツールチップを表示するか</summary>
        public bool IsTooltipShow { get; set; }

        /// <summary>テキスト入出力の文字コード（1：UTF-8、それ以外：Shift_JIS）</summary>
        public int TextEncoding { get; set; }

        /// <summary>テキスト入出力で最後に使ったフォルダ</summary>
        public string InputDirectory { get; set; }

        /// <summary>データファイルを選択するフォルダ</summary>
        public string SelectDirectory { get; set; }

        /// <summary>自動計算されたセルの文字色</summary>
        public Hand.Fendevio.Lambda.Controls.LaColorIndex ColorIndex { get; set; }

        /// <summary>デバッグモード</summary>
        public bool IsDebugMode { get; set; }

        /// <summary>フォームのサイズ・位置</summary>
        public List<FormSettingItem> FormSettings { get; set; }

        /// <summary>
        /// 記録されたフォームのサイズ・位置を適用します
        /// </summary>
        public void LoadFormSetting(Form form_, bool isLocationMemory_)
        {
            // Matches on Form.Name and applies only the first entry found; a form with no entry is
            // left unchanged.
            foreach (FormSettingItem item in this.FormSettings)
            {
                if (item.FormName == form_.Name)
                {
                    item.LoadForm(form_, isLocationMemory_);
                    return;
                }
            }
        }

        /// <summary>
        /// フォームのサイズ・位置を記録します
        /// </summary>
        public void SaveFormSetting(Form form_)
        {
            // Updates the existing entry or appends a new one, so this method never adds a second
            // entry for the same form name.
            FormSettingItem found = null;
            foreach (FormSettingItem item in this.FormSettings)
            {
                if (item.FormName == form_.Name)
                {
                    found = item;
                    break;
                }
            }
            if (found == null)
            {
                found = new FormSettingItem { FormName = form_.Name };
                this.FormSettings.Add(found);
            }
            found.SaveForm(form_);
        }
    }

    /// <summary>
    /// 設定ファイル（CONFIG）の型をたどるための入口。CONFIG.HoteiSetting.KeisyoType で敬称の種類を参照します。
    /// </summary>
    public static class CONFIG
    {
        /// <summary>
        /// An empty subclass that lets the CONFIG.HoteiSetting path reach the nested KeisyoType
        /// enum.
        /// </summary>
        public class HoteiSetting : Hand.Fendevio.MahoujinCommon2.HoteiSetting
        {
        }
    }

    /// <summary>
    /// 印刷オプション（値はデータの PRINTxx 項目に写されます）
    /// </summary>
    [Serializable]
    public class PrintOption
    {
        /// <summary>
        /// Every int option defaults to 0; the PrintOptions enums give the meanings for
        /// Anatanoshimei and Ouin.
        /// </summary>
        public int Guid { get; set; }
        public int GaitouUmu { get; set; }
        public int SeiriNumber { get; set; }
        public int Nenbun { get; set; }
        public int Hitokumi { get; set; }
        public int Souinai { get; set; }
        public int Color1Genhyo { get; set; }
        public int Color2Genhyo { get; set; }
        public int HaigusyaGoukei { get; set; }
        public int SyotokuzeiCyo { get; set; }
        public int SyainPrintSort { get; set; }
        public int TyouseiKoujo { get; set; }
        public int ItiranPrintTarget { get; set; }
        public int SokatuPrintStyle { get; set; }
        public int Anatanoshimei { get; set; }
        public int Ouin { get; set; }
        public int Idounashi { get; set; }
        public int Seinengappi { get; set; }
        public int Kaiseimae { get; set; }
        public int GensenTokushin { get; set; }
        public int TaishokuIchiran { get; set; }
        public int ShiharaigotoIchiran { get; set; }
        /// <summary>改正前の表示に印字する文字</summary>
        public string KaiseimaeString { get; set; } = "";
    }

    /// <summary>
    /// テキスト（CSV・Excel）取込のパターン
    /// </summary>
    [Serializable]
    public class HoteiImportPattern
    {
        /// <summary>
        /// A new pattern starts empty: IsEmpty is true, the name is blank, there are no mappings,
        /// and all index properties are 0.
        /// </summary>
        public HoteiImportPattern()
        {
            this.IsEmpty = true;
            this.PaternName = "";
            this.MappingData = new MappingItems();
        }

        public bool IsEmpty { get; set; }
        public string PaternName { get; set; }
        /// <summary>取込を開始する行</summary>
        public int StartRowIndex { get; set; }
        /// <summary>見出しの行</summary>
        public int TitleRowIndex { get; set; }
        public int Shimei { get; set; }
        public int Furigana { get; set; }
        public int Address { get; set; }
        public int Yubin { get; set; }
        public int Date { get; set; }
        public int ConvertWareki { get; set; }
        public int Date2 { get; set; }
        /// <summary>最終行が合計行か</summary>
        public bool IsGokeiRow { get; set; }
        /// <summary>列の対応</summary>
        public MappingItems MappingData { get; set; }
    }

    /// <summary>
    /// 取込項目と列の対応の一覧
    /// </summary>
    [Serializable]
    public class MappingItems
    {
        public MappingItems()
        {
            this.Items = new ArrayList();
        }

        /// <summary>
        /// ArrayList is untyped, so this attribute gives the serializer MappingItem as the element
        /// type; objects of any other type in Items cannot be written.
        /// </summary>
        [XmlArrayItem(typeof(MappingItem))]
        public ArrayList Items { get; set; }
    }

    /// <summary>
    /// 取込項目（Index）と取込元の列（ColumnIndex, ColumnName）の対応
    /// </summary>
    [Serializable]
    public class MappingItem
    {
        /// <summary>
        /// The parameterless constructor lets a serializer create the object before it sets the
        /// properties.
        /// </summary>
        public MappingItem()
        {
        }

        public MappingItem(int index, int columnIndex, string columnName)
        {
            this.Index = index;
            this.ColumnIndex = columnIndex;
            this.ColumnName = columnName;
        }

        public int Index { get; set; }
        public int ColumnIndex { get; set; }
        public string ColumnName { get; set; }
    }
}

namespace Hand.Fendevio.MahoujinCommon2
{
    using Hand.Fendevio.Lambda;

    /// <summary>
    /// 製品（法定調書）の設定
    /// </summary>
    [Serializable]
    public class HoteiSetting
    {
        /// <summary>宛名の敬称</summary>
        public enum KeisyoType
        {
            /// <summary>
            /// Keisyo stores this enum as an int, so its default 0 means NASHI.
            /// </summary>
            NASHI,
            ONTYU,
            TONO,
            SAMA
        }

        /// <summary>
        /// All 27 import patterns are created up front so none is null: Sityou, Syain, Jukyu, Fudou
        /// and Gotran have 3 each, Syoyo and Kyuyo 6 each. LabelMaisu starts at 1, the first label.
        /// </summary>
        public HoteiSetting()
        {
            this.PrintOption = new PrintOption();
            this.LabelMaisu = 1;
            this.PdfExportDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            this.Sityou1 = new HoteiImportPattern(); this.Sityou2 = new HoteiImportPattern(); this.Sityou3 = new HoteiImportPattern();
            this.Syain1 = new HoteiImportPattern(); this.Syain2 = new HoteiImportPattern(); this.Syain3 = new HoteiImportPattern();
            this.Jukyu1 = new HoteiImportPattern(); this.Jukyu2 = new HoteiImportPattern(); this.Jukyu3 = new HoteiImportPattern();
            this.Fudou1 = new HoteiImportPattern(); this.Fudou2 = new HoteiImportPattern(); this.Fudou3 = new HoteiImportPattern();
            this.Syoyo1 = new HoteiImportPattern(); this.Syoyo2 = new HoteiImportPattern(); this.Syoyo3 = new HoteiImportPattern();
            this.Syoyo4 = new HoteiImportPattern(); this.Syoyo5 = new HoteiImportPattern(); this.Syoyo6 = new HoteiImportPattern();
            this.Kyuyo1 = new HoteiImportPattern(); this.Kyuyo2 = new HoteiImportPattern(); this.Kyuyo3 = new HoteiImportPattern();
            this.Kyuyo4 = new HoteiImportPattern(); this.Kyuyo5 = new HoteiImportPattern(); this.Kyuyo6 = new HoteiImportPattern();
            this.Gotran1 = new HoteiImportPattern(); this.Gotran2 = new HoteiImportPattern(); this.Gotran3 = new HoteiImportPattern();
        }

        /// <summary>印刷オプション</summary>
        public PrintOption PrintOption { get; set; }
        /// <summary>敬称（KeisyoType）</summary>
        public int Keisyo { get; set; }
        /// <summary>ラベルの印刷開始位置（枚目）</summary>
        public int LabelMaisu { get; set; }
        /// <summary>宛名印刷の種類（TempiromiMode）</summary>
        public int PrintType { get; set; }
        /// <summary>氏名一覧を表示するか</summary>
        public bool IsSimeiItiran { get; set; }
        /// <summary>PDF の出力先フォルダ</summary>
        public string PdfExportDirectory { get; set; }

        // 取込パターン（市町村・社員・受給者・不動産：各３、賞与・給与：各６、合計表：３）
        public HoteiImportPattern Sityou1 { get; set; }
        public HoteiImportPattern Sityou2 { get; set; }
        public HoteiImportPattern Sityou3 { get; set; }
        public HoteiImportPattern Syain1 { get; set; }
        public HoteiImportPattern Syain2 { get; set; }
        public HoteiImportPattern Syain3 { get; set; }
        public HoteiImportPattern Jukyu1 { get; set; }
        public HoteiImportPattern Jukyu2 { get; set; }
        public HoteiImportPattern Jukyu3 { get; set; }
        public HoteiImportPattern Fudou1 { get; set; }
        public HoteiImportPattern Fudou2 { get; set; }
        public HoteiImportPattern Fudou3 { get; set; }
        public HoteiImportPattern Syoyo1 { get; set; }
        public HoteiImportPattern Syoyo2 { get; set; }
        public HoteiImportPattern Syoyo3 { get; set; }
        public HoteiImportPattern Syoyo4 { get; set; }
        public HoteiImportPattern Syoyo5 { get; set; }
        public HoteiImportPattern Syoyo6 { get; set; }
        public HoteiImportPattern Kyuyo1 { get; set; }
        public HoteiImportPattern Kyuyo2 { get; set; }
        public HoteiImportPattern Kyuyo3 { get; set; }
        public HoteiImportPattern Kyuyo4 { get; set; }
        public HoteiImportPattern Kyuyo5 { get; set; }
        public HoteiImportPattern Kyuyo6 { get; set; }
        public HoteiImportPattern Gotran1 { get; set; }
        public HoteiImportPattern Gotran2 { get; set; }
        public HoteiImportPattern Gotran3 { get; set; }
    }

    /// <summary>
    /// 印刷オプション（PrintOption）の値
    /// </summary>
    public static class PrintOptions
    {
        /// <summary>扶養控除等申告書の「あなたの氏名」欄への社員名の印刷</summary>
        public enum Anatanoshimei
        {
            /// <summary>印刷しない</summary>
            Unprint = 0,
            /// <summary>標準の申告書以外は印刷しない</summary>
            UnprintExceptStanfardApplicationForm = 1,
            /// <summary>印刷する</summary>
            Print = 2
        }

        /// <summary>印マークの印刷</summary>
        public enum Ouin
        {
            /// <summary>印刷しない</summary>
            Unprint = 0,
            /// <summary>印刷する</summary>
            Print = 1
        }
    }
}
