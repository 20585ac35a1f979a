/*
 * Represents one file of text import/export, tied to its checkbox and a shared TextIODef. Its
 * mapping starts as a copy of the definition's dictionary, so addMappings changes only this file.
 * The column, row and error lists are filled while reading is checked and carried on to the read
 * step.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// テキスト入出力の１ファイル分（FormTextIO）。チェックボックスで選ばれ、定義（TextIODef）を共有します。
    /// 給与明細のように月ごとに項目がずれる表は addMappings で自分の対応に置き換えます。
    /// 読込の検査で分かった列の並び（FieldNoList・IdentifierList）と行番号を、読込処理まで持ち回ります。
    /// </summary>
    public class TextIOTable
    {
        public TextIOTable(string id_, string fileName_, CheckBox checkBox_, TextIODef def_)
        {
            Id = id_;
            FileName = fileName_;
            CheckBox = checkBox_;
            TextIODef = def_;
            // The copy keeps later addMappings calls from altering the shared definition or other
            // tables that use it.
            Mappings = new Dictionary<string, string>(def_.Mappings);
        }

        /// <summary>表の ID（KSITYO, KSYAIN, KMESAI …）</summary>
        public string Id { get; private set; }
        /// <summary>ファイル名（拡張子なし）</summary>
        public string FileName { get; private set; }
        public CheckBox CheckBox { get; private set; }
        public TextIODef TextIODef { get; private set; }
        /// <summary>識別子 → 項目（このファイルの対応）</summary>
        public Dictionary<string, string> Mappings { get; private set; }

        /// <summary>列ごとの項目（識別子でない列は空文字）</summary>
        public List<string> FieldNoList { get; set; } = new List<string>();
        /// <summary>列ごとの識別子（識別子でない列は空文字）</summary>
        public List<string> IdentifierList { get; set; } = new List<string>();
        /// <summary>重大エラーのあった行（-1 は必須識別子の不足）</summary>
        public List<int> ErrRowNoList { get; set; } = new List<int>();
        /// <summary>読み込む（空でない）データ行</summary>
        public List<int> NotEmptyRowNoList { get; set; } = new List<int>();
        /// <summary>識別子の行（1 から。0 は未確定）</summary>
        public int IdentifierRowNo { get; set; }

        /// <summary>対応表を加えます（既にある識別子は置き換え）</summary>
        public void addMappings(string[][,] mappings_)
        {
            // Same rules as the definition: a duplicate identifier is overwritten, a null
            // identifier is skipped and a null field becomes empty.
            TextIODef.AddMappings(Mappings, mappings_);
        }
    }
}
