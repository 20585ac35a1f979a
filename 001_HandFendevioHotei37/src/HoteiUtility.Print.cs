/*
 * Declares the string constants and small enums that HoteiUtility's print code uses as item names,
 * column names, layout switches and coded setting values. Each constant is a public const whose
 * value repeats its own name. The enums name the integers stored for the year, the filing kind,
 * retirement taxation and the print options. Several print-option enums number their members in
 * the same order as the radio-button choices that InjiControl builds, so the button index that is
 * saved is also the enum value.
 */
using System;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 帳票（Print*）が使う名前と区分。項目名・列名・レイアウトの個別判定要素の文字は、名前と同じ文字列です。
    /// </summary>
    public partial class HoteiUtility
    {
        #region 帳票の項目名・列名・レイアウトの判定要素
        /// <summary>
        /// These are public const fields, so code can read them through reflection by name, the way
        /// InjiControl.FieldOf reads HoteiUtility fields with GetField, as well as use them
        /// directly. If a constant is renamed but keeps its value, or keeps its name but gets a new
        /// value, a lookup by name and the stored string no longer agree.
        /// </summary>
        public const string C1 = "C1";
        public const string C1050 = "C1050";
        public const string C1051 = "C1051";
        public const string C1061 = "C1061";
        public const string C1066 = "C1066";
        public const string C1090 = "C1090";
        public const string C1119 = "C1119";
        public const string C1120 = "C1120";
        public const string C1121 = "C1121";
        public const string C1122 = "C1122";
        public const string C1142 = "C1142";
        public const string C1143 = "C1143";
        public const string C1144 = "C1144";
        public const string C1175 = "C1175";
        public const string C1176 = "C1176";
        public const string C1194 = "C1194";
        public const string C1206 = "C1206";
        public const string C1230 = "C1230";
        public const string C1258 = "C1258";
        public const string C1259 = "C1259";
        public const string C1260 = "C1260";
        public const string C1261 = "C1261";
        public const string C1302 = "C1302";
        public const string C1313 = "C1313";
        public const string C1317 = "C1317";
        public const string C1318 = "C1318";
        public const string C1319 = "C1319";
        public const string C1325 = "C1325";
        public const string C1326 = "C1326";
        public const string C1344 = "C1344";
        public const string C1462 = "C1462";
        public const string C1463 = "C1463";
        public const string C1464 = "C1464";
        public const string C1465 = "C1465";
        public const string C1466 = "C1466";
        public const string C401 = "C401";
        public const string GENHYO_13 = "GENHYO_13";
        public const string GENHYO_17 = "GENHYO_17";
        public const string GENHYO_18 = "GENHYO_18";
        public const string GENHYO_18_Teisei = "GENHYO_18_Teisei";
        public const string GENHYO_19 = "GENHYO_19";
        public const string KKIHON_T_1_1_7 = "KKIHON_T_1_1_7";
        public const string KOBETU = "KOBETU";
        public const string KOBETU2 = "KOBETU2";
        public const string KOBETU5 = "KOBETU5";
        public const string KOBETU6 = "KOBETU6";
        /// <summary>
        /// Compound names join another name and a C-number with underscores, as KOBETU_D_1_C1344
        /// does with C1344 above. They are separate constants, so changing C1344 leaves this one as
        /// it is.
        /// </summary>
        public const string KOBETU_D_1_C1297 = "KOBETU_D_1_C1297";
        public const string KOBETU_D_1_C1344 = "KOBETU_D_1_C1344";
        public const string KOBETU_D_1_C1348 = "KOBETU_D_1_C1348";
        public const string KOBETU_D_1_C1352 = "KOBETU_D_1_C1352";
        public const string KOBETU_D_1_C1356 = "KOBETU_D_1_C1356";
        public const string KOBETU_D_1_C1360 = "KOBETU_D_1_C1360";
        public const string KOBETU_D_1_C1364 = "KOBETU_D_1_C1364";
        public const string KOBETU_D_1_C1368 = "KOBETU_D_1_C1368";
        public const string KOBETU_D_1_C1372 = "KOBETU_D_1_C1372";
        public const string KOBETU_D_1_C1376 = "KOBETU_D_1_C1376";
        public const string KOBETU_D_2_C1050 = "KOBETU_D_2_C1050";
        public const string KOBETU_D_2_C1051 = "KOBETU_D_2_C1051";
        public const string KOBETU_D_2_C1194 = "KOBETU_D_2_C1194";
        public const string KOBETU_D_2_C1198 = "KOBETU_D_2_C1198";
        public const string KOBETU_D_2_C1202 = "KOBETU_D_2_C1202";
        public const string KOBETU_D_2_C1206 = "KOBETU_D_2_C1206";
        public const string KOBETU_D_2_C1210 = "KOBETU_D_2_C1210";
        public const string KOBETU_D_2_C1214 = "KOBETU_D_2_C1214";
        public const string KOBETU_D_2_C1218 = "KOBETU_D_2_C1218";
        public const string KOBETU_D_2_C1222 = "KOBETU_D_2_C1222";
        public const string KOBETU_D_2_C1226 = "KOBETU_D_2_C1226";
        public const string KOBETU_D_4_C1050 = "KOBETU_D_4_C1050";
        public const string KOBETU_D_4_C1194 = "KOBETU_D_4_C1194";
        public const string KOBETU_D_4_C1198 = "KOBETU_D_4_C1198";
        public const string KOBETU_D_4_C1202 = "KOBETU_D_4_C1202";
        public const string KOBETU_D_4_C1206 = "KOBETU_D_4_C1206";
        public const string KOBETU_D_4_C1210 = "KOBETU_D_4_C1210";
        public const string KOBETU_D_4_C1214 = "KOBETU_D_4_C1214";
        public const string KOBETU_D_4_C1218 = "KOBETU_D_4_C1218";
        public const string KOBETU_D_4_C1222 = "KOBETU_D_4_C1222";
        public const string KOBETU_D_4_C1226 = "KOBETU_D_4_C1226";
        public const string KOBETU_D_6_C1050 = "KOBETU_D_6_C1050";
        public const string KOBETU_D_8_C1050 = "KOBETU_D_8_C1050";
        public const string KSYAIN_D_1_C14 = "KSYAIN_D_1_C14";
        public const string KSYAIN_D_3_C14 = "KSYAIN_D_3_C14";
        public const string PRINT_RANGAI = "PRINT_RANGAI";
        public const string VIEWIDX = "VIEWIDX";
        public const string X_Cloud = "X_Cloud";
        public const string X_NENBUN = "X_NENBUN";
        public const string X_TYOSYUGIMUSYAADR = "X_TYOSYUGIMUSYAADR";
        /// <summary>
        /// The 二人目, 三人目 and 四人目 names form full sets for 受給者, 整理番号, 税務署 and 署番号. 市区町村 has only 二人目,
        /// so there is no 三人目 or 四人目 name for it.
        /// </summary>
        public const string 受給者三人目 = "受給者三人目";
        public const string 受給者二人目 = "受給者二人目";
        public const string 受給者四人目 = "受給者四人目";
        public const string 市区町村二人目 = "市区町村二人目";
        public const string 整理番号三人目 = "整理番号三人目";
        public const string 整理番号二人目 = "整理番号二人目";
        public const string 整理番号四人目 = "整理番号四人目";
        public const string 税務署三人目 = "税務署三人目";
        public const string 税務署二人目 = "税務署二人目";
        public const string 税務署四人目 = "税務署四人目";
        public const string 署番号三人目 = "署番号三人目";
        public const string 署番号二人目 = "署番号二人目";
        public const string 署番号四人目 = "署番号四人目";
        #endregion

        #region 区分
        /// <summary>年分（X_NENBUN の値。令和の年、平成は令和元年の前の年からさかのぼる）</summary>
        public enum 年分
        {
            /// <summary>
            /// Members go up by one per year, with Ｈ３０ at 0 and Ｒ１ at 1, so Ｈ２７ is 0 − 3 = −3. A
            /// stored number outside −3..1 still casts to 年分 but matches no named member.
            /// </summary>
            Ｈ２７ = -3,
            Ｈ２８ = -2,
            Ｈ２９ = -1,
            Ｈ３０ = 0,
            Ｒ１ = 1,
        }

        /// <summary>申告の区分（KKIHON_T_1_1_7）</summary>
        public enum 区分
        {
            /// <summary>
            /// 通常 is the zero value, so default(区分) is 通常.
            /// </summary>
            通常 = 0,
            訂正 = 1,
        }

        /// <summary>退職所得の課税の方法（TAISYK1.C186）</summary>
        public enum 退職所得_２分法
        {
            通常 = 0,
            /// <summary>
            /// The leading underscore is needed because a C# identifier cannot begin with a digit
            /// character, and the full-width ２ is one.
            /// </summary>
            _２分の１課税 = 1,
        }

        /// <summary>扶養親族の年齢の判定（16歳未満か）</summary>
        public enum Enum_Check_Nensyo
        {
            Nensyo = 0,     // 16歳未満
            Nenshou = 1,    // 16歳以上
        }

        /// <summary>印字設定 PrintOption.Nenbun（申告書の年分）</summary>
        public enum Enum_PrintOption_Nenbun
        {
            /// <summary>
            /// InjiControl offers the choices "データの年分" and "データの翌年分" in this order and saves the
            /// checked index into PrintOption.Nenbun. Reordering either side swaps the meaning of
            /// settings already stored.
            /// </summary>
            Omou = 0,           // データの年分
            Plus_Itinen = 1,    // データの年分の翌年
        }

        /// <summary>印字設定 PrintOption.Seinengappi（生年月日の元号）</summary>
        public enum Enum_PrintOption_Seinengappi
        {
            /// <summary>
            /// InjiControl's SEINENGAPPI lists the choices in this order, so Issei is button 0 and
            /// Isseiyoh is button 1.
            /// </summary>
            Issei = 0,      // 入力のとおり印字する（西暦で入った日付は元号なし）
            Isseiyoh = 1,   // 和暦（元号）で印字する
        }

        /// <summary>印字設定 PrintOption.Souinai（総所得金額の見積額）</summary>
        public enum Enum_PrintOption_Souinai
        {
            /// <summary>
            /// Souinai uses InjiControl's PRINT_OR_NOT, whose first choice is 印字しない, so Unprint is
            /// 0.
            /// </summary>
            Unprint = 0,
            Print = 1,
        }

        /// <summary>印字設定 PrintOption.Ouin（印マーク）。PrintOptions.Ouin と同じ値。</summary>
        public enum Enum_PrintOption_Ouin
        {
            /// <summary>
            /// Ouin also uses PRINT_OR_NOT, so Off is button 0.
            /// </summary>
            Off = 0,
            On = 1,
        }

        /// <summary>印字設定 PrintOption.Idounashi（異動なし）</summary>
        public enum Enum_PrintOption_Idounashi
        {
            /// <summary>
            /// Idounashi also uses PRINT_OR_NOT, so On means the second button, 印字する.
            /// </summary>
            Off = 0,
            On = 1,
        }

        /// <summary>印字設定 PrintOption.Anatanoshimei（あなたの氏名）。PrintOptions.Anatanoshimei と同じ値。</summary>
        public enum Enum_PrintOption_AnatanoshimeiOn
        {
            /// <summary>
            /// InjiControl lists the choices as 印字しない, 標準の申告書以外は印字しない and 印字する, in this order, so
            /// HyoujunIgai is 1 and Toki is 2.
            /// </summary>
            Off = 0,
            HyoujunIgai = 1,
            Toki = 2,
        }
        #endregion
    }
}
