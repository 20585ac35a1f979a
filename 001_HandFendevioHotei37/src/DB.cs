// 型付きDataSet DB の手書き部分。列定義は DB.xsd にあり、C# はビルド時に生成される
// (obj/.../DB.Designer.cs, Hotei37.csproj の GenerateDB ターゲット)。
namespace Hand.Fendevio.Hotei37
{
    public partial class DB
    {
        /// <summary>テーブル名 (D.T.Tables[DB.Names.KOBETU1] のように使う)</summary>
        public static class Names
        {
            public const string KOBETU1 = "KOBETU1";
            public const string TAISYK1 = "TAISYK1";
            public const string KSITYO1 = "KSITYO1";
        }
    }
}

/// <summary>Table_KOBETU.CellMoves.cs の global::DB.KOBETU2Row などが指す名前。DB と同じもの。</summary>
public class DB : Hand.Fendevio.Hotei37.DB { }
