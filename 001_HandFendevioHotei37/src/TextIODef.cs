/*
 * Holds one text import/export table definition. The constructor stores the header line and the
 * identifier lists as given and merges the mapping arrays into one identifier-to-field dictionary.
 * AddMappings is shared with TextIOTable, which copies that dictionary and may layer its own rows
 * on top. The screens, table names and sort column are set after construction through public
 * setters.
 */
using System.Collections.Generic;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// テキスト入出力の表の定義（FormTextIO）。見出し・識別子の並びと、識別子から項目（KSYAIN_D_1_C11 など）への対応を持ちます。
    /// 識別子の CSV は「,」区切り。読込用の識別子を省いた定義は出力専用です。
    /// </summary>
    public class TextIODef
    {
        /// <param name="id_">表の ID（KSITYO, KSYAIN, KMESAI …）</param>
        /// <param name="title_">出力する見出し行（CSV）</param>
        /// <param name="identifierOut_">出力する識別子の並び（見出しと同じ順）</param>
        /// <param name="mappings_">識別子と項目の対応表（{識別子, 項目}）。先の表が優先</param>
        /// <param name="identifierIn_">読込で使える識別子</param>
        /// <param name="identifierInKey_">読込で必須の識別子（キー）</param>
        /// <param name="identifierInImportant_">重大エラーとして検査する識別子</param>
        /// <param name="identifierInAlert_">無いときに警告する識別子</param>
        public TextIODef(string id_, string title_, string identifierOut_, string[][,] mappings_,
                         string identifierIn_ = "", string identifierInKey_ = "",
                         string identifierInImportant_ = "", string identifierInAlert_ = "")
        {
            Id = id_;
            Title = title_;
            IdentifierOut = identifierOut_;
            IdentifierIn = identifierIn_;
            IdentifierInKey = identifierInKey_;
            IdentifierInImportant = identifierInImportant_;
            IdentifierInAlert = identifierInAlert_;
            // The dictionary is created before AddMappings, which returns at once for a null array
            // and leaves it empty.
            Mappings = new Dictionary<string, string>();
            AddMappings(Mappings, mappings_);
        }

        /// <summary>
        /// Set only in the constructor; the optional identifier lists default to empty strings.
        /// </summary>
        public string Id { get; private set; }
        public string Title { get; private set; }
        public string IdentifierOut { get; private set; }
        public string IdentifierIn { get; private set; }
        public string IdentifierInKey { get; private set; }
        public string IdentifierInImportant { get; private set; }
        public string IdentifierInAlert { get; private set; }
        /// <summary>識別子 → 項目</summary>
        public Dictionary<string, string> Mappings { get; private set; }

        /// <summary>セルの定義を引く画面（FormTextIO.SetFormMDI が設定）</summary>
        public FormMDIBase FormMDI_Main { get; set; }
        public FormMDIBase FormMDI_Sub { get; set; }
        /// <summary>主・副のテーブル名（KSYAIN1, KOBETU2 …）</summary>
        public string TableName_Main { get; set; }
        public string TableName_Sub { get; set; }
        /// <summary>出力の並び順の列</summary>
        public string SortCol { get; set; }

        /// <summary>
        /// 対応表を辞書に加えます。既にある識別子は上書きし、識別子が null の行は飛ばします。
        /// </summary>
        internal static void AddMappings(Dictionary<string, string> dic_, string[][,] mappings_)
        {
            if (mappings_ == null) { return; }
            foreach (string[,] map in mappings_)
            {
                // Only columns 0 and 1 of each row are read, and rows run up to GetLength(0).
                for (int i = 0; i < map.GetLength(0); i++)
                {
                    if (map[i, 0] == null) { continue; }
                    // A later row with the same identifier overwrites the earlier one: {"A","X"}
                    // followed by {"A","Y"} leaves A → Y. A null field becomes an empty string.
                    dic_[map[i, 0]] = map[i, 1] ?? "";
                }
            }
        }
    }
}
