namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// フォームの位置・サイズの設定（ConfigManager.Setting.FormSettings の要素）。
    /// 年調データ取込 UI（003）の FormSettingItem と同じもの。
    /// </summary>
    [System.Xml.Serialization.XmlType("LambdaFormSettingItem")]
    public class FormSettingItem : Hand.Fendevio.NenchoDataImport.UI.Lambda.FormSettingItem
    {
    }
}
