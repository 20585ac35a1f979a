/*
 * Gives typed access to this assembly's Resources.resx. ResourceManager is created on first use
 * for the embedded base name and reused after that. right fetches the bitmap stored under that
 * name; GetObject returns null for an absent resource, and the cast passes that null through.
 */
namespace Hand.Fendevio.NenchoDataImport.UI.Properties
{
    /// <summary>
    /// 画像リソース（Resources.resx）へのアクセスクラス
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// このアセンブリのリソースマネージャ（Resources.resx）
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Hand.Fendevio.NenchoDataImport.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// ステップ間の矢印画像
        /// </summary>
        internal static System.Drawing.Bitmap right
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("right"); }
        }
    }
}
