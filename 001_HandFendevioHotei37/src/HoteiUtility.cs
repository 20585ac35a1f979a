/*
 * Static helpers for the statutory-report screens. They copy print options from the global config
 * into a DataManager and fill lookup tables of field IDs used for my-number and change checks.
 * They also drive up/down row navigation in three input forms, add missing per-employee and
 * per-payee rows, and supply era, age, deduction and Shift_JIS width calculations. The class keeps
 * no state of its own: every method works on the DataManager, form or row passed in. Employee data
 * is linked by KSYAIN1.C1 matching VIEWIDX in KOBETU1–KOBETU8 and KMESAI1, and payee data by
 * KJUKYU1.C1 matching HOUSYU1.VIEWIDX; the repair, sort and row-creation methods all depend on
 * these links. Navigation starts in ChangeRowEditStateEx or GetMoveFieldNo, which call
 * GetRowIndex, GetRowCount and GetRowFieldNo to map a field name to its grid row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    public partial class HoteiUtility
    {
        public readonly static int GO_LIST_SIZE = 23;
        public readonly static int NOFUCODE_LIST_SIZE = 52;
        public readonly static int JUKYUSYA_LIST_SIZE = 38;
        public readonly static int TEKIYO4_LIST_SIZE = 80;
        public readonly static int FUTSUU_LIST_SIZE = 94;
        public readonly static int HAITO_SYURUI_LIST_SIZE = 37;
        public readonly static int SYAIN_SIMEI_SIZE = 230;
        public readonly static int SYAIN_SIMEI_SIZE_MEIRYO = 230;
        public readonly static int JYUKYUSYA_SIMEI_SIZE = 300;
        public readonly static int JYUKYUSYAFUDOUSAN_SIMEI_SIZE = 320;
        public readonly static int SITYOUSON_SIMEI_SIZE = 160;
        public readonly static int ADDRESS_SIZE = 71;
        /// <summary>
        /// Four fully opaque colors (alpha 255). Being readonly fixes only the array reference, so
        /// any caller can still overwrite an element and change it for every later reader.
        /// </summary>
        public readonly static System.Drawing.Color[] COLOR_GENHYO = new System.Drawing.Color[]
        {
            System.Drawing.Color.FromArgb(255, 0, 132, 214)
           ,System.Drawing.Color.FromArgb(255, 0, 128, 0)
           ,System.Drawing.Color.FromArgb(255, 255, 90, 0)
           ,System.Drawing.Color.FromArgb(255, 152, 88, 2)
        };

        /// <summary>
        /// String keys for DataManager fields, read and written as integers through D[key].I.
        /// Within this class SetConfigToUserData writes PRINT0, 1, 3, 4, 6, 19, 23–27, 29–33, 41
        /// and 43 from the config, and SetUserData writes PRINT2, 5, 7, 8 and 20. The other keys
        /// are not referenced by name here.
        /// </summary>
        public readonly static string SOSINKUBUN = "X_SOSINKUBUN";                  // 提出区分（0：新規分　1：訂正分）
        public readonly static string PRINT3 = "PRINT_T_0_SEIRINUMBER";             // 丙欄　-　整理番号欄出力
        public readonly static string PRINT4 = "PRINT_T_0_NENBUN";                  // 丙欄　-　年分欄出力
        public readonly static string PRINT41 = "PRINT_T_0_IDOUNASHI";              // 丙欄　-　異動なし欄出力
        public readonly static string PRINT19 = "PRINT_T_0_SOUINAI";                // 丙欄　-　総員欄出力
        public readonly static string PRINT32 = "PRINT_T_0_ANATANOSHIMEI";          // あなたの氏名の印字
        public readonly static string PRINT33 = "PRINT_T_0_OUIN";                   // 捺印欄出力
        public readonly static string PRINT25 = "PRINT_T_0_HAIGUSYA_GOUKEISYOTOKU"; // 控除対象配偶者及び扶養親族の数　-　合計所得金額欄出力
        public readonly static string PRINT26 = "PRINT_T_0_HOUKYU";                 // 給与支払金額欄出力
        public readonly static string PRINT29 = "PRINT_T_0_TYOUSEIKOUJO";           // 本人（特別障害者又は寡婦）の調整控除　-　あなた欄出力
        public readonly static string PRINT43 = "PRINT_T_0_SEINENGAPPI";            // 生年月日欄出力
        public readonly static string PRINT23 = "PRINT_T_0_COLOR1_GENHYO";          // 源泉徴収票色１
        public readonly static string PRINT24 = "PRINT_T_0_COLOR2_GENHYO";          // 源泉徴収票色２
        public readonly static string PRINT1 = "PRINT_T_0_UMU";                     // 給与支払報告書の出力の有無設定保持
        public readonly static string PRINT10 = "PRINT_T_0_UTIWAKE";                // 備考欄選択内訳
        public readonly static string PRINT27 = "PRINT_T_0_SYAIN_PRINTSORT";        // 給与支払報告書帳票印刷順序
        public readonly static string PRINT0 = "PRINT_T_0_GUID";                    // 最後に印刷した帳票のGUID
        public readonly static string PRINT6 = "PRINT_T_0_4MAI";                    // システム情報
        public readonly static string PRINT30 = "PRINT_T_0_ICHIRAN";                // 一覧表用「印刷対象」
        public readonly static string PRINT31 = "PRINT_T_0_JUNANAGOU";              // 従たる給与についての所得税徴収高の納入書兼領収証書出力
        public readonly static string PRINT2 = "PRINT_T_0_DAIHYOUSHAKANA";          // 代表者氏名カナ
        public readonly static string PRINT5 = "PRINT_T_0_DAIHYOUSHA";              // 代表者氏名
        public readonly static string PRINT7 = "PRINT_T_0_ZEIRISHI";                // 税理士氏名
        public readonly static string PRINT8 = "PRINT_T_0_ZEIRISHIJIMU";            // 事務所名
        public readonly static string PRINT20 = "PRINT_T_0_ZEIRISHITEL";            // 電話番号
        public readonly static string PRINT12 = "PRINT_T_0_MASKGENSEN";             // マスク印刷 源泉徴収票
        public readonly static string PRINT13 = "PRINT_T_0_MASKFUYOSHIHARAI";       // マスク印刷 支払調書 扶養者支払内訳
        public readonly static string PRINT14 = "PRINT_T_0_MASKFUYOSHAIN";          // マスク印刷 扶養者あて
        public readonly static string PRINT15 = "PRINT_T_0_HAITOU4INJI";            // 配当種類 4行印字
        public readonly static string PRINT16 = "PRINT_T_0_HAITOU2INJI";            // 配当種類 2行印字
        public readonly static string PRINT17 = "PRINT_T_0_HAITOU1INJI";            // 配当種類 1行印字
        public readonly static string PRINT18 = "PRINT_T_0_MASKHAITOU";             // マスク印刷 配当
        public readonly static string PRINT21 = "PRINT_T_0_MASKHAITOU_SHIHARAIUKE"; // マスク印刷 配当 支払調書 支払を受ける者
        public readonly static string PRINT22 = "PRINT_T_0_MASKHAITOU_SHIHARAI";    // マスク印刷 配当 源泉徴収票 支払を受ける者
        public readonly static string PRINT34 = "PRINT_T_0_PDFRANGAI_STRING";       // PDF化時文書名乱外文字
        public readonly static string PRINT35 = "PRINT_T_0_PDFRANGAI";              // PDF化乱外印刷
        public readonly static string PRINT36 = "PRINT_T_0_PDFMYNUMINJI";           // PDF化印刷マイナンバー設定
        public readonly static string PRINT37 = "PRINT_T_0_PDFMASKHAITOU";          // PDF化印刷マイナンバーマスク印刷 配当
        public readonly static string PRINT38 = "PRINT_T_0_PDFMASKHAITOU_SHIHARAIUKE"; // PDF化印刷マイナンバーマスク印刷 配当 支払調書 支払を受ける者
        public readonly static string PRINT39 = "PRINT_T_0_PDFMASKHAITOU_SHIHARAI";    // PDF化印刷マイナンバーマスク印刷 配当 源泉徴収票 支払を受ける者

        /// <summary>
        /// 法定調書データインテンシブの一覧表形式印刷画面で、リストがが通常データか合計データかを指定し
        /// データセットを作成する
        /// </summary>
        /// <param name="list_">リストオブジェクト</param>
        /// <param name="check_">利用の有無（true:有り,false:無し）</param>
        public static void SetHoteiDataList(UserControlDataList list_, bool check_)
        {
            // One flag drives both the check column and the button panel, so a list without
            // checking also loses its button panel.
            list_.Check.IsUse = check_;                // チェック
            list_.IsUseButtonPanel = check_;

            list_.HojinName.StrCount = 30;             // 法人名称
            // SinkokuKubun is disabled and hidden. SinkokuKind below is enabled, visible and given
            // labelShinkokuKubun as its label, so that label is tied to the kind column rather
            // than to the category column.
            list_.SinkokuKubun.IsUse = false;          // 申告区分
            list_.SinkokuKubun.IsDefaultVisible = false; // 申告区分
            // The key inside the Format string is the same text as SOSINKUBUN, so renaming the
            // field means changing both. Values other than 0 and 1 have no mapping in this format.
            list_.SinkokuKind.Format = "<X_SOSINKUBUN=0:新規分,1:訂正分>";   // 申告種類
            list_.SinkokuKind.Caption = LambdaMainProperty.SinkokuKindCaption;
            list_.SinkokuKind.IsUse = true;
            list_.SinkokuKind.IsDefaultVisible = true;
            list_.SinkokuKind.StrCount = 6;
            list_.SinkokuKind.Label = list_.labelShinkokuKubun;
            // The year column reads the X_NENBUN field, the same name as the year argument that
            // GetNenrei and GetNenreiHonin take.
            list_.JigyoNendo.Format = "<X_NENBUN>";
            list_.JigyoNendo.StrCount = 2;             // 年分
            list_.Memo.IsDefaultVisible = false;       // 摘要
            list_.Memo.IsUse = true;
            list_.Status.StrCount = 8;                 // 処理日時
        }

        /// <summary>
        /// フィールドにマイナンバーが保存されているかを確認する際に比較するフィールドを設定する
        /// </summary>
        /// <param name="dic_"></param>
        public static void SetMynumberIDList(Dictionary<string, string[]> dic_)
        {
            // Each key maps to two companion field IDs that are consulted when checking whether a
            // my-number is stored. Dictionary.Add throws ArgumentException on a key already
            // present, so the method must run once on a dictionary holding none of these keys. If
            // it throws, the entries added before the failure stay in place. The KOBETU_D_2 keys
            // step by 20 (C421, C441 … C621) and their companions step by 20 as well, which is the
            // row stride GetRowFieldNoKOBETU2 uses.
            dic_.Add("X_TYOSYUGIMUSYANM", new string[] { "KKIHON_T_3_1_1", "KKIHON_T_3_1_2" });
            dic_.Add("KSYAIN_D_1_C14", new string[] { "KSYAIN_D_1_C34", "KSYAIN_D_1_C35" });
            dic_.Add("KOBETU_D_2_C421", new string[] { "KOBETU_D_2_C1502", "KOBETU_D_2_C1505" });
            dic_.Add("KOBETU_D_2_C441", new string[] { "KOBETU_D_2_C1522", "KOBETU_D_2_C1524" });
            dic_.Add("KOBETU_D_2_C461", new string[] { "KOBETU_D_2_C1542", "KOBETU_D_2_C1544" });
            dic_.Add("KOBETU_D_2_C481", new string[] { "KOBETU_D_2_C1562", "KOBETU_D_2_C1564" });
            dic_.Add("KOBETU_D_2_C501", new string[] { "KOBETU_D_2_C1582", "KOBETU_D_2_C1584" });
            dic_.Add("KOBETU_D_2_C521", new string[] { "KOBETU_D_2_C1602", "KOBETU_D_2_C1604" });
            dic_.Add("KOBETU_D_2_C541", new string[] { "KOBETU_D_2_C1622", "KOBETU_D_2_C1624" });
            dic_.Add("KOBETU_D_2_C561", new string[] { "KOBETU_D_2_C1642", "KOBETU_D_2_C1644" });
            dic_.Add("KOBETU_D_2_C581", new string[] { "KOBETU_D_2_C1662", "KOBETU_D_2_C1664" });
            dic_.Add("KOBETU_D_2_C601", new string[] { "KOBETU_D_2_C1682", "KOBETU_D_2_C1684" });
            dic_.Add("KOBETU_D_2_C621", new string[] { "KOBETU_D_2_C1702", "KOBETU_D_2_C1704" });
            // These four keys step by 30 (C1742, C1772, C1802, C1832), the stride used by
            // GetRowFieldNoKOBETU2D. Their second companion is an empty string rather than a field
            // ID.
            dic_.Add("KOBETU_D_2_C1742", new string[] { "KOBETU_D_2_C1762", "" });
            dic_.Add("KOBETU_D_2_C1772", new string[] { "KOBETU_D_2_C1792", "" });
            dic_.Add("KOBETU_D_2_C1802", new string[] { "KOBETU_D_2_C1822", "" });
            dic_.Add("KOBETU_D_2_C1832", new string[] { "KOBETU_D_2_C1852", "" });
            dic_.Add("KOBETU_D_2_C1902", new string[] { "KOBETU_D_2_C1916", "KOBETU_D_2_C1921" });
            dic_.Add("TAISYK_D_1_C19", new string[] { "TAISYK_D_1_C102", "TAISYK_D_1_C103" });
            dic_.Add("KJUKYU_D_1_C15", new string[] { "KJUKYU_D_1_C21", "KJUKYU_D_1_C22" });
            dic_.Add("KFUDOU_D_1_C16", new string[] { "KFUDOU_D_1_C17", "KFUDOU_D_1_C18" });
            dic_.Add("HIKYJU_D_1_C15", new string[] { "HIKYJU_D_1_C85", "HIKYJU_D_1_C86" });
            dic_.Add("HIFUDO_D_1_C15", new string[] { "HIFUDO_D_1_C76", "HIFUDO_D_1_C77" });
            dic_.Add("HAITOU_D_1_C15", new string[] { "HAITOU_D_1_C47", "HAITOU_D_1_C48" });
        }

        /// <summary>
        /// 「注釈」を印字するためのIDリストを生成する
        /// </summary>
        /// <param name="list_"></param>
        public static void SetCautionIDList(List<string> list_)
        {
            // 必ずすべてのIDを出力
            list_.AddRange(new string[]{
                "SHUYOU","SHUYOU_2","SHOKEN"
                ,"SKISOH","SKISOH_1","SKISOH_2"
                ,"GENHYO_14","GENHYO_14_Teisei","GENHYO_14_H"
                ,"GENHYO_16","GENHYO_16_C","GENHYO_16_H","GENHYO_16_H_C"
                ,"GENHYO_17","GENHYO_17_M","GENHYO_17_C"
                ,"GENHYO_18", "GENHYO_20","GENHYO_20_C","GENHYO_21"
                ,"TAISYK_1","TAISYK_2","TAISYK_3","TAISYK_6","TAISYK_7","TAISYK_10"
                ,"TNONYU","TNONYU_1","TNONYU_2","TNONYU_3"
                ,"TNONYU_4","TNONYU_5","TNONYU_6","TNONYU_7"
                ,"TNONYU_8","TNONYU_9","TNONYU_10","TNONYU_11"
                ,"TNONYU_12"
                ,"SOKATU","SOKATU_0","SOKATU_C"
                ,"SOKATU_1","SOKATU_1_C","SOKATU_1_M","SOKATU_2","SOKATU_3","HOUSYU","HOUSYU_1","HOUSYU_2"
                ,"SIYORY","SIYORY_1","SIYORY_2"
                ,"YZRIUK","YZRIUK_1","YZRIUK_2"
                ,"ASSENN","ASSENN_1","ASSENN_2"
                ,"GHOTEI"
                ,"GHOTEI_1","GHOTEI_2","GHOTEI_3","GHOTEI_4"
                ,"GHOTEI_C","GHOTEI_C1","GHOTEI_C2","GHOTEI_C3","GHOTEI_C4"
                ,"GHOTEI_OCR"
                ,"HIKYJU"
                ,"HIKYJU_1","HIKYJU_2"
                ,"GHKYJU"
                ,"GHKYJU_1","GHKYJU_2","GHKYJU_3","GHKYJU_4"
                ,"HIFUDO"
                ,"HIFUDO_1","HIFUDO_2"
                ,"GHFUDO"
                ,"GHFUDO_1","GHFUDO_2","GHFUDO_3","GHFUDO_4"
                ,"HAITOU"
                ,"HAITOU_1","HAITOU_2"
                ,"GHAITO_90"
                ,"GHAITO_91"
                ,"GHAITO_92"
                ,"GHAITO_93"
                ,"GHAITO_94"
              });
        }

        /// <summary>
        /// ローカルモードでの新旧比較チェックリスト
        /// </summary>
        /// <param name="dic_"></param>
        public static void SetModificationCheckListLocal(Dictionary<string, string> dic_)
        {
            // Maps an input field to the field it is compared with in local mode, and several keys
            // share one target. For example, KSYAIN_D_1_C11, C28, C29, C30 and C33 all compare
            // against KSYAIN_D_1_C34. As in the other setters, Add throws on a key that is already
            // present.
            dic_.Add("X_Number", "KKIHON_T_3_1_1");
            dic_.Add("KSYAIN_D_1_C11", "KSYAIN_D_1_C34");
            dic_.Add("KSYAIN_D_1_C28", "KSYAIN_D_1_C34");
            dic_.Add("KSYAIN_D_1_C29", "KSYAIN_D_1_C34");
            dic_.Add("KSYAIN_D_1_C30", "KSYAIN_D_1_C34");
            dic_.Add("KSYAIN_D_1_C33", "KSYAIN_D_1_C34");
            // Adds eleven pairs, one per 20-column row. i = 0 gives C422 → C1502, i = 1 gives C442
            // → C1522, and i = 10 gives C622 → C1702.
            for (int i = 0; i < 11; i++)
            {
                dic_.Add("KOBETU_D_2_C" + ((i * 20) + 422).ToString(), "KOBETU_D_2_C" + ((i * 20) + 1502).ToString());
            }
            dic_.Add("TAISYK_D_1_C11", "TAISYK_D_1_C102");
            dic_.Add("TAISYK_D_1_C68", "TAISYK_D_1_C102");
            dic_.Add("TAISYK_D_1_C69", "TAISYK_D_1_C102");
            dic_.Add("TAISYK_D_1_C70", "TAISYK_D_1_C102");
            dic_.Add("TAISYK_D_1_C71", "TAISYK_D_1_C102");
            dic_.Add("KJUKYU_D_1_C11", "KJUKYU_D_1_C21");
            dic_.Add("KFUDOU_D_1_C11", "KFUDOU_D_1_C17");
            dic_.Add("HIKYJU_D_1_C11", "HIKYJU_D_1_C85");
            dic_.Add("HIFUDO_D_1_C11", "HIFUDO_D_1_C76");
            dic_.Add("HAITOU_D_1_C11", "HAITOU_D_1_C47");
        }

        /// <summary>
        /// クラウドモードでのマイナンバー情報設定
        /// </summary>
        /// <param name="dic_"></param>
        public static void SetMynumberIDListCloud(Dictionary<string, string> dic_)
        {
            // 「標準条項（クラウド）」
            dic_.Add("X_TYOSYUGIMUSYAADR", "KKIHON_T_3_1_1");
            // Cloud mode maps each field to a single companion. The three commented groups all go
            // into one dictionary, so no key may repeat across groups or Add throws partway
            // through.
            dic_.Add("KSYAIN_D_1_C18", "KSYAIN_D_1_C34");
            dic_.Add("KJUKYU_D_1_C14", "KJUKYU_D_1_C21");
            dic_.Add("KFUDOU_D_1_C14", "KFUDOU_D_1_C17");
            dic_.Add("KOBETU_D_2_C433", "KOBETU_D_2_C1502");
            // Covers the ten rows after C433: ii80 = 0 gives C453 → C1522 and ii80 = 9 gives C633
            // → C1702. Together with C433 → C1502, eleven rows are covered.
            for (int ii80 = 0; ii80 < 10; ii80++)
            {
                dic_.Add("KOBETU_D_2_C" + ((ii80 * 20) + 453).ToString(), "KOBETU_D_2_C" + ((ii80 * 20) + 1522).ToString());
            }
            dic_.Add("TAISYK_D_1_C16", "TAISYK_D_1_C102");
            dic_.Add("HIKYJU_D_1_C14", "HIKYJU_D_1_C86");
            dic_.Add("HAITOU_D_1_C14", "HAITOU_D_1_C48");


            // 「標準-統合（クラウド）」
            dic_.Add("KOBETU_D_2_C402", "KSYAIN_D_1_C34");
            // Four consecutive columns share one companion: C402–C405 map to KSYAIN_D_1_C34 and
            // C423–C426 map to KOBETU_D_2_C1502.
            dic_.Add("KOBETU_D_2_C403", "KSYAIN_D_1_C34");
            dic_.Add("KOBETU_D_2_C404", "KSYAIN_D_1_C34");
            dic_.Add("KOBETU_D_2_C405", "KSYAIN_D_1_C34");
            dic_.Add("KOBETU_D_2_C423", "KOBETU_D_2_C1502");
            dic_.Add("KOBETU_D_2_C424", "KOBETU_D_2_C1502");
            dic_.Add("KOBETU_D_2_C425", "KOBETU_D_2_C1502");
            dic_.Add("KOBETU_D_2_C426", "KOBETU_D_2_C1502");
            // Repeats the four-column pattern for the next ten rows. ii85 = 0 maps C443–C446 to
            // C1522 and ii85 = 9 maps C623–C626 to C1702. None of these keys coincides with the
            // C453 + 20k keys from the earlier loop, so Add does not throw.
            for (int ii85 = 0; ii85 < 10; ii85++)
            {
                dic_.Add("KOBETU_D_2_C" + ((ii85 * 20) + 443).ToString(), "KOBETU_D_2_C" + ((ii85 * 20) + 1522).ToString());
                dic_.Add("KOBETU_D_2_C" + ((ii85 * 20) + 444).ToString(), "KOBETU_D_2_C" + ((ii85 * 20) + 1522).ToString());
                dic_.Add("KOBETU_D_2_C" + ((ii85 * 20) + 445).ToString(), "KOBETU_D_2_C" + ((ii85 * 20) + 1522).ToString());
                dic_.Add("KOBETU_D_2_C" + ((ii85 * 20) + 446).ToString(), "KOBETU_D_2_C" + ((ii85 * 20) + 1522).ToString());
            }


            // 「標準-統合-年末調整（クラウド）」
            dic_.Add("X_TYOSYUGIMUSYANMKN", "KKIHON_T_3_1_1");
            dic_.Add("KSYAIN_D_1_C13", "KSYAIN_D_1_C34");
            dic_.Add("KJUKYU_D_1_C20", "KJUKYU_D_1_C21");
            dic_.Add("KFUDOU_D_1_C15", "KFUDOU_D_1_C17");
            dic_.Add("KOBETU_D_2_C1503", "KOBETU_D_2_C1502");
            // Here each key is the column just after its companion: ii86 = 0 gives C1523 → C1522
            // and ii86 = 9 gives C1703 → C1702.
            for (int ii86 = 0; ii86 < 10; ii86++)
            {
                dic_.Add("KOBETU_D_2_C" + ((ii86 * 20) + 1523).ToString(), "KOBETU_D_2_C" + ((ii86 * 20) + 1522).ToString());
            }
        }

        /// <summary>
        /// 共通ヘッダー/フッダーの設定
        /// </summary>
        /// <param name="HandHeaderFooter_"></param>
        public static void SetHeaderFooter(Hand.Fendevio.Lambda.Print.HandHeaderFooter HandHeaderFooter_)
        {
            // 年月日、時間ボタンをx座標で比較して左から時間、年月日の順番になるようにする
            HandHeaderFooter_.buttonTime1.Location = HandHeaderFooter_.buttonDate1.Location;
            // Each assignment copies a neighbour's position before that neighbour is itself moved,
            // so the order matters. Run in reverse, every button would end up at the Kubun
            // position. As written, each button shifts one slot toward Kubun, and Kubun, now
            // covered by Nendo, is hidden.
            HandHeaderFooter_.buttonDate1.Location = HandHeaderFooter_.buttonName1.Location;
            HandHeaderFooter_.buttonName1.Location = HandHeaderFooter_.buttonNendo1.Location;
            HandHeaderFooter_.buttonNendo1.Location = HandHeaderFooter_.buttonKubun1.Location;
            HandHeaderFooter_.buttonKubun1.Visible = false;

            // The second row of buttons gets the same shift, again reading each location before it
            // is overwritten.
            HandHeaderFooter_.buttonTime2.Location = HandHeaderFooter_.buttonDate2.Location;
            HandHeaderFooter_.buttonDate2.Location = HandHeaderFooter_.buttonName2.Location;
            HandHeaderFooter_.buttonName2.Location = HandHeaderFooter_.buttonNendo2.Location;
            HandHeaderFooter_.buttonNendo2.Location = HandHeaderFooter_.buttonKubun2.Location;
            HandHeaderFooter_.buttonKubun2.Visible = false;

        }

        /// <summary>
        /// デバッグモードの場合リリースビルドにおいてもメッセージを表示する
        /// </summary>
        public static void DebugMessageShow(string msg_)
        {
            // The debug-mode branch has no statements, so this method never shows the message. The
            // try/catch stops a failure while reading the configuration from reaching the caller.
            // AdjustRelationSyain calls this method from its own catch block.
            try
            {
                if (ConfigManager.GetInstance().Setting.IsDebugMode)
                {
                    // このヘルパー利用時の表示は システム部以外がテストできないため、なし
                }
            }
            catch { }
        }
        #region ユーザフラグ系
        public static void SetConfigToUserData(DataManager D)
        {
            // Save records whether any field differed. A call that finds every value already equal
            // leaves Modified untouched.
            bool Save = false;

            try
            {
                // The config is the source for every value. Each D field that differs is
                // overwritten with the config value, never the other way round.
                Hand.Fendevio.MahoujinCommon2.HoteiSetting HoteiSetting = ConfigManager.GetInstance().Setting.HoteiSetting;

                if (D[PRINT1].I != HoteiSetting.PrintOption.GaitouUmu)
                {
                    D[PRINT1].I = HoteiSetting.PrintOption.GaitouUmu;
                    Save = true;
                }
                if (D[PRINT3].I != HoteiSetting.PrintOption.SeiriNumber)
                {
                    D[PRINT3].I = HoteiSetting.PrintOption.SeiriNumber;
                    Save = true;
                }
                if (D[PRINT4].I != HoteiSetting.PrintOption.Nenbun)
                {
                    D[PRINT4].I = HoteiSetting.PrintOption.Nenbun;
                    Save = true;
                }
                if (D[PRINT19].I != HoteiSetting.PrintOption.Souinai)
                {
                    D[PRINT19].I = HoteiSetting.PrintOption.Souinai;
                    Save = true;
                }
                if (D[PRINT25].I != HoteiSetting.PrintOption.HaigusyaGoukei)
                {
                    D[PRINT25].I = HoteiSetting.PrintOption.HaigusyaGoukei;
                    Save = true;
                }
                if (D[PRINT32].I != HoteiSetting.PrintOption.Anatanoshimei)
                {
                    D[PRINT32].I = HoteiSetting.PrintOption.Anatanoshimei;
                    Save = true;
                }
                if (D[PRINT33].I != HoteiSetting.PrintOption.Ouin)
                {
                    D[PRINT33].I = HoteiSetting.PrintOption.Ouin;
                    Save = true;
                }
                if (D[PRINT29].I != HoteiSetting.PrintOption.TyouseiKoujo)
                {
                    D[PRINT29].I = HoteiSetting.PrintOption.TyouseiKoujo;
                    Save = true;
                }
                if (D[PRINT43].I != HoteiSetting.PrintOption.Seinengappi)
                {
                    D[PRINT43].I = HoteiSetting.PrintOption.Seinengappi;
                    Save = true;
                }
                if (D[PRINT26].I != HoteiSetting.PrintOption.SyotokuzeiCyo)
                {
                    D[PRINT26].I = HoteiSetting.PrintOption.SyotokuzeiCyo;
                    Save = true;
                }
                if (D[PRINT27].I != HoteiSetting.PrintOption.SyainPrintSort)
                {
                    D[PRINT27].I = HoteiSetting.PrintOption.SyainPrintSort;
                    Save = true;
                }
                if (D[PRINT23].I != HoteiSetting.PrintOption.Color1Genhyo)
                {
                    D[PRINT23].I = HoteiSetting.PrintOption.Color1Genhyo;
                    Save = true;
                }
                if (D[PRINT24].I != HoteiSetting.PrintOption.Color2Genhyo)
                {
                    D[PRINT24].I = HoteiSetting.PrintOption.Color2Genhyo;
                    Save = true;
                }
                if (D[PRINT41].I != HoteiSetting.PrintOption.Idounashi)
                {
                    D[PRINT41].I = HoteiSetting.PrintOption.Idounashi;
                    Save = true;
                }
                if (D[PRINT30].I != HoteiSetting.PrintOption.ItiranPrintTarget)
                {
                    D[PRINT30].I = HoteiSetting.PrintOption.ItiranPrintTarget;
                    Save = true;
                }
                if (D[PRINT31].I != HoteiSetting.PrintOption.SokatuPrintStyle)
                {
                    D[PRINT31].I = HoteiSetting.PrintOption.SokatuPrintStyle;
                    Save = true;
                }
                if (D[PRINT0].I != HoteiSetting.PrintOption.Guid)
                {
                    D[PRINT0].I = HoteiSetting.PrintOption.Guid;
                    Save = true;
                }
                if (D[PRINT6].I != HoteiSetting.PrintOption.Hitokumi)
                {
                    D[PRINT6].I = HoteiSetting.PrintOption.Hitokumi;
                    Save = true;
                }

                // Modified is only ever raised here, never cleared. If any step above throws, the
                // empty catch drops the error: fields already copied stay changed while Modified
                // may remain false.
                if (Save && !D.Modified) { D.Modified = true; }
            }
            catch { }
        }
        //帳票印刷設定項目
        public static void SetUserData(DataManager D, int[] Option_, bool Save_)
        {
            // Option_ is positional: index 0 → PRINT2, 1 → PRINT5, 2 → PRINT7, 3 → PRINT8, 4 →
            // PRINT20. An array shorter than five throws IndexOutOfRangeException inside the try,
            // which leaves earlier fields written and Modified unset.
            bool Save = false;

            try
            {
                if (D[PRINT2].I != Option_[0])
                { D[PRINT2].I = Option_[0]; Save = true; }
                if (D[PRINT5].I != Option_[1])
                { D[PRINT5].I = Option_[1]; Save = true; }
                if (D[PRINT7].I != Option_[2])
                { D[PRINT7].I = Option_[2]; Save = true; }
                if (D[PRINT8].I != Option_[3])
                { D[PRINT8].I = Option_[3]; Save = true; }
                if (D[PRINT20].I != Option_[4])
                { D[PRINT20].I = Option_[4]; Save = true; }
                // Modified is raised only when a value changed and the caller passed Save_ = true.
                // With Save_ = false the new values are still written to D. The non-short-circuit
                // & gives the same result as && here, because both operands are plain bools.
                if (Save & Save_ && !D.Modified) { D.Modified = true; }
            }
            catch { }
        }
        #endregion

        #region 入力系  ※.user/次へ/前へ ボタン
        public static void ChangeSelectForm(FormMain FrmMain_, int index_, string openFormID_, string openParentFormID_, string openTagNm_)
        {
            FormMDIBaseHotei frmNendo = null;

            // Related child forms are closed before the target is shown. The search afterwards
            // looks the child up under openFormID_ + "_" + openParentFormID_, so the row is
            // reselected only if a FormMDIBaseHotei is registered under that composite name.
            FrmMain_.RelationChildFormClose(openFormID_);
            FrmMain_.MDIFormShow(openFormID_, openParentFormID_, openTagNm_);

            // 選択行の関係する画面で選択をし直す。
            frmNendo = FrmMain_.SearchChildForm(openFormID_ + "_" + openParentFormID_) as FormMDIBaseHotei;

            if (frmNendo != null)
            {
                // No range check is made on index_ and no try surrounds it, so an index beyond the
                // grid's rows throws to the caller. SelectedReDraw then refreshes the form for the
                // new selection.
                frmNendo.dataGridView1.Rows[index_].Selected = true;
                frmNendo.SelectedReDraw();
            }
        }

        /// <summary>
        /// 選択されている一覧の行番号を返す。
        /// </summary>
        /// <param name="gvw_">グリッド</param>
        /// <returns>行番号（選択がないときは0）</returns>
        public static int GetSelectedIndex(System.Windows.Forms.DataGridView gvw_)
        {
            // Returns the first selected row, scanning from the top. With no selection the result
            // is 0, the same as when row 0 is selected, so callers cannot tell the two apart.
            for (int i = 0; i < gvw_.RowCount; i++)
            {
                if (gvw_.Rows[i].Selected)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// 各帳票固有の入力(カレント行)の編集状態を管理するオブジェクトを返す。
        /// </summary>
        /// <param name="mdi_">MDIFormBaseを継承したオブジェクト</param>
        /// <returns>状態管理オブジェクト</returns>
        public static RowEditState ChangeRowEditStateEx(FormMDIBase mdi_)
        {
            // The active field decides the row. If GetRowIndex returns -1, the field is in none of
            // the navigable rows and the state is returned with RowEditState's defaults.
            string fieldNo = mdi_.GetActiveFldNo();
            RowEditState state = new RowEditState();
            int rowIndex = GetRowIndex(mdi_, fieldNo);

            // サブテーブル以外は従来通りとする
            if (rowIndex != -1)
            {
                // Inside a navigable row, length, up and down are all enabled first and then
                // narrowed by position. On HOUSYU_TYOSYO (count 6), row 0 turns off up and row 5
                // turns off down. A count of 0 makes the lower bound -1, so every row turns off
                // down.
                state.IsLength = true;
                state.IsTop = true;
                state.IsBottom = true;

                // 最上段だった場合は上ボタンを押せない
                if (rowIndex <= 0)
                {
                    state.IsTop = false;
                }
                // 最下段だった場合は下ボタンを押せない
                if (rowIndex >= GetRowCount(mdi_) - 1)
                {
                    state.IsBottom = false;
                }

                // 個別入力：年調の契約者のみ入力制御を行う
                if (mdi_.Name == "KOBETU_NENTYO")
                {
                    // The selected tab's Key text is parsed case-insensitively into KobetuTabKey.
                    // A key with no matching enum name throws ArgumentException, and nothing here
                    // catches it. The cast treats a form named KOBETU_NENTYO as a Table_KOBETU.
                    string key = (((Infragistics.Win.UltraWinTabControl.UltraTabControlBase)(mdi_ as Table_KOBETU).ultraTabControl1).SelectedTab).Key;
                    Table_KOBETU.KobetuTabKey Key = (Table_KOBETU.KobetuTabKey)Enum.Parse(typeof(Table_KOBETU.KobetuTabKey), key, true);
                    switch (Key)
                    {
                        // 給与所得
                        case Table_KOBETU.KobetuTabKey.給与所得:
                            // On the salary tab, copying replaces moving. IsCopy takes the old up
                            // flag, so copy is offered on every row except the first, and both
                            // move buttons are turned off.
                            state.IsCopy = state.IsTop;
                            state.IsTop = false;
                            state.IsBottom = false;
                            break;

                        // 扶養控除等、扶養控除等 年分8
                        case Table_KOBETU.KobetuTabKey.扶養控除等:
                        case Table_KOBETU.KobetuTabKey.扶養控除等_年分8:
                            state.IsCopy = false;
                            // On both dependant tabs, insert is allowed only when a row exists
                            // below, delete always and copy never. IsTop keeps the value set
                            // above.
                            state.IsInsert = state.IsBottom;
                            state.IsDelete = true;
                            break;
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// 引数として渡されたFieldNoがある行番号を返す
        /// </summary>
        /// <param name="mdi_"></param>
        /// <param name="fieldNo_"></param>
        /// <returns></returns>
        public static int GetRowIndex(FormMDIBase mdi_, string fieldNo_)
        {
            // A linear scan over every row's field list; the first row containing fieldNo_ wins.
            // If GetRowCount or GetRowFieldNo throws, the catch returns -1, the same result as a
            // field that was not found.
            int rowIndex = -1;
            int rowCount = GetRowCount(mdi_);

            try
            {
                for (int i = 0; i < rowCount; i++)
                {
                    string[] rows = GetRowFieldNo(mdi_, i);

                    for (int j = 0; j < rows.Length; j++)
                    {
                        if (fieldNo_ == rows[j])
                        {
                            return i;
                        }
                    }
                }
            }
            catch { }

            return rowIndex;
        }

        /// <summary>
        /// 移動先のFieldNoを返す（存在しない場合は引数のFieldNoを返す）
        /// </summary>
        /// <returns></returns>
        public static string GetMoveFieldNo(FormMDIBase mdi_, string fieldNo_, bool isUp_)
        {
            try
            {
                // Finds the column position of fieldNo_ within its row, then returns the field at
                // that same position in the neighbouring row. Rows of one form must therefore list
                // their fields in matching column order.
                int rowIndex = GetRowIndex(mdi_, fieldNo_);
                string[] rows = GetRowFieldNo(mdi_, rowIndex);

                // 選択したフィールドが何番目にあるかを確認
                int index = 0;
                // If fieldNo_ is not in the row (for example when rowIndex is -1), index stays 0
                // and the first field of the neighbouring row is used.
                for (int j = 0; j < rows.Length; j++)
                {
                    if (fieldNo_ == rows[j])
                    {
                        index = j;
                        break;
                    }
                }

                // rowIndex ± 1 is not bounds-checked. The switch-based row tables fall back to row
                // 0 for an unknown index, while the computed KOBETU tables produce IDs past the
                // last row. Only IsTop/IsBottom from ChangeRowEditStateEx keep a caller from
                // moving off either end. An index beyond the target row's length throws and lands
                // in the catch.
                return GetRowFieldNo(mdi_, isUp_ ? rowIndex - 1 : rowIndex + 1)[index];
            }
            catch { }

            // Reached only when something above threw, so the caller keeps its current field.
            return fieldNo_;
        }

        public static int GetRowCount(FormMDIBase mdi_)
        {
            int cnt = 0;

            try
            {
                // Returns the number of rows for each form name: 6 for HOUSYU_TYOSYO, 13 or 10/4
                // for KOBETU_NENTYO depending on tab and active cell, 12 for NHOSYU_NOFU, and 0
                // for any other name. The fixed counts match the number of cases in
                // GetRowFieldNoHOUSYU, GetRowFieldNoKOBETU1 and GetRowFieldNoNHOSYU.
                switch (mdi_.Name)
                {
                    case "HOUSYU_TYOSYO": //一般入力
                        cnt = 6;
                        break;

                    case "KOBETU_NENTYO": //個別入力
                        {
                            string key = (((Infragistics.Win.UltraWinTabControl.UltraTabControlBase)(mdi_ as Table_KOBETU).ultraTabControl1).SelectedTab).Key;
                            Table_KOBETU.KobetuTabKey Key = (Table_KOBETU.KobetuTabKey)Enum.Parse(typeof(Table_KOBETU.KobetuTabKey), key, true);
                            switch (Key)
                            {
                                // 給与所得
                                case Table_KOBETU.KobetuTabKey.給与所得:
                                    cnt = 13;
                                    break;

                                // 扶養控除等、扶養控除等 年分8
                                case Table_KOBETU.KobetuTabKey.扶養控除等:
                                case Table_KOBETU.KobetuTabKey.扶養控除等_年分8:
                                    cnt = 10;
                                    // rowList2_2 belongs to the 扶養控除等 tab and rowList2_5 to the
                                    // 年分8 tab. GetRowFieldNo uses the same pairing.
                                    Hand.Fendevio.Lambda.Controls.RowList rowList = Key == Table_KOBETU.KobetuTabKey.扶養控除等 ? (mdi_ as Table_KOBETU).rowList2_2 : (mdi_ as Table_KOBETU).rowList2_5;

                                    // 控除対象扶養親族の自動計算セルからForeach
                                    for (int i = rowList.MeisaiCells.Count - 1; i >= 0; i--)
                                    {
                                        // Cells are scanned from last to first for the active
                                        // field. If it is found with Location.Y of 27 or more, the
                                        // count drops to 4; otherwise it stays 10. The inner break
                                        // leaves only the for loop, and the case's own break then
                                        // ends the switch.
                                        Hand.Fendevio.Lambda.Controls.Cell cell = rowList.MeisaiCells[i];

                                        if (cell.FieldName == mdi_.GetActiveFldNo())
                                        {
                                            // D欄操作時10行、C欄操作時4行
                                            if (cell.Location.Y >= 27)
                                            {
                                                cnt = 4;
                                                break;
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                        break;

                    case "NHOSYU_NOFU": //入出力
                        cnt = 12;
                        break;
                }
            }
            catch { }

            return cnt;
        }

        public static string[] GetRowFieldNo(FormMDIBase mdi_, int rowIndex_)
        {
            // The default is a one-element array holding null. It is returned for unknown form
            // names and for Table_HOUSYU_1 when its first tab is not selected. A null entry
            // matches no non-null field name, so GetRowIndex finds nothing in such a row.
            string[] rowFieldNo = new string[1];

            try
            {
                switch (mdi_.Name)
                {
                    case "HOUSYU_TYOSYO": //一般入力

                        // Both HOUSYU form types share the six-row table, but Table_HOUSYU_1 uses
                        // it only while tabControl1 is on its first page.
                        if (mdi_ is Table_HOUSYU_0)
                        {
                            rowFieldNo = GetRowFieldNoHOUSYU(rowIndex_);
                        }
                        else if (mdi_ is Table_HOUSYU_1 && (mdi_ as Table_HOUSYU_1).tabControl1.SelectedIndex == 0)
                        {
                            rowFieldNo = GetRowFieldNoHOUSYU(rowIndex_);
                        }
                        break;

                    case "KOBETU_NENTYO": //個別入力
                        {
                            string key = (((Infragistics.Win.UltraWinTabControl.UltraTabControlBase)(mdi_ as Table_KOBETU).ultraTabControl1).SelectedTab).Key;
                            Table_KOBETU.KobetuTabKey Key = (Table_KOBETU.KobetuTabKey)Enum.Parse(typeof(Table_KOBETU.KobetuTabKey), key, true);
                            switch (Key)
                            {
                                // 給与所得
                                case Table_KOBETU.KobetuTabKey.給与所得:
                                    rowFieldNo = GetRowFieldNoKOBETU1(rowIndex_);
                                    break;

                                // 扶養控除等、扶養控除等 年分8
                                case Table_KOBETU.KobetuTabKey.扶養控除等:
                                // The upper page (SelectedIndex 0) always uses the
                                // 20-column-stride table. The lower page applies the same cell
                                // scan and Y ≥ 27 test as GetRowCount to choose between the two
                                // KOBETU2 tables.
                                case Table_KOBETU.KobetuTabKey.扶養控除等_年分8:

                                    //ページ上部内の行順序定義
                                    if ((Key == Table_KOBETU.KobetuTabKey.扶養控除等 ? (mdi_ as Table_KOBETU).tabControl2_1 : (mdi_ as Table_KOBETU).tabControl2_2).SelectedIndex == 0)
                                    {
                                        rowFieldNo = GetRowFieldNoKOBETU2(rowIndex_);
                                    }
                                    //ページ下部内の行順序定義
                                    else
                                    {
                                        Hand.Fendevio.Lambda.Controls.RowList rowList = Key == Table_KOBETU.KobetuTabKey.扶養控除等 ? (mdi_ as Table_KOBETU).rowList2_2 : (mdi_ as Table_KOBETU).rowList2_5;

                                        // 控除対象扶養親族の自動計算セルからForeach
                                        for (int i = rowList.MeisaiCells.Count - 1; i >= 0; i--)
                                        {
                                            Hand.Fendevio.Lambda.Controls.Cell cell = rowList.MeisaiCells[i];

                                            // A cell at Location.Y 27 or more selects
                                            // GetRowFieldNoKOBETU2D (stride 30); any other cell
                                            // selects GetRowFieldNoKOBETU2 (stride 20). If the
                                            // active field is not among the cells, rowFieldNo
                                            // keeps its one-null default.
                                            if (cell.FieldName == mdi_.GetActiveFldNo())
                                            {
                                                // マスクのない行か
                                                if (cell.Location.Y >= 27)
                                                {
                                                    rowFieldNo = GetRowFieldNoKOBETU2D(rowIndex_);
                                                }
                                                else
                                                {
                                                    rowFieldNo = GetRowFieldNoKOBETU2(rowIndex_);
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                        break;

                    case "NHOSYU_NOFU": //入出力
                        rowFieldNo = GetRowFieldNoNHOSYU(rowIndex_);
                        break;
                }
            }
            catch { }

            return rowFieldNo;
        }

        public static string[] GetRowFieldNoHOUSYU(int rowIndex_)
        {
            try
            {
                // Switching on the decimal text of the index works like switching on the int. Row
                // r uses columns C1(r+1)1 to C1(r+1)7: row 0 is C111–C117 and row 5 is C161–C167.
                // Any index outside 0–5, including -1, falls through to the row-0 list below.
                switch (rowIndex_.ToString())
                {
                    case "0":
                        return new string[] { "HOUSYU_D_1_C111", "HOUSYU_D_1_C112", "HOUSYU_D_1_C113", "HOUSYU_D_1_C114", "HOUSYU_D_1_C115", "HOUSYU_D_1_C116", "HOUSYU_D_1_C117" };
                    case "1":
                        return new string[] { "HOUSYU_D_1_C121", "HOUSYU_D_1_C122", "HOUSYU_D_1_C123", "HOUSYU_D_1_C124", "HOUSYU_D_1_C125", "HOUSYU_D_1_C126", "HOUSYU_D_1_C127" };
                    case "2":
                        return new string[] { "HOUSYU_D_1_C131", "HOUSYU_D_1_C132", "HOUSYU_D_1_C133", "HOUSYU_D_1_C134", "HOUSYU_D_1_C135", "HOUSYU_D_1_C136", "HOUSYU_D_1_C137" };
                    case "3":
                        return new string[] { "HOUSYU_D_1_C141", "HOUSYU_D_1_C142", "HOUSYU_D_1_C143", "HOUSYU_D_1_C144", "HOUSYU_D_1_C145", "HOUSYU_D_1_C146", "HOUSYU_D_1_C147" };
                    case "4":
                        return new string[] { "HOUSYU_D_1_C151", "HOUSYU_D_1_C152", "HOUSYU_D_1_C153", "HOUSYU_D_1_C154", "HOUSYU_D_1_C155", "HOUSYU_D_1_C156", "HOUSYU_D_1_C157" };
                    case "5":
                        return new string[] { "HOUSYU_D_1_C161", "HOUSYU_D_1_C162", "HOUSYU_D_1_C163", "HOUSYU_D_1_C164", "HOUSYU_D_1_C165", "HOUSYU_D_1_C166", "HOUSYU_D_1_C167" };
                }
            }
            catch { }

            return new string[] { "HOUSYU_D_1_C111", "HOUSYU_D_1_C112", "HOUSYU_D_1_C113", "HOUSYU_D_1_C114", "HOUSYU_D_1_C115", "HOUSYU_D_1_C116", "HOUSYU_D_1_C117" };
        }

        public static string[] GetRowFieldNoKOBETU1(int rowIndex_)
        {
            try
            {
                // Thirteen rows of four fields, where each column group advances by 1 per row. Row
                // 0 is C141/C161/C211/C231 and row 12 is C153/C173/C223/C243. Out-of-range indexes
                // get the row-0 list.
                switch (rowIndex_.ToString())
                {
                    case "0":
                        return new string[] { "KOBETU_D_1_C141", "KOBETU_D_1_C161", "KOBETU_D_1_C211", "KOBETU_D_1_C231" };
                    case "1":
                        return new string[] { "KOBETU_D_1_C142", "KOBETU_D_1_C162", "KOBETU_D_1_C212", "KOBETU_D_1_C232" };
                    case "2":
                        return new string[] { "KOBETU_D_1_C143", "KOBETU_D_1_C163", "KOBETU_D_1_C213", "KOBETU_D_1_C233" };
                    case "3":
                        return new string[] { "KOBETU_D_1_C144", "KOBETU_D_1_C164", "KOBETU_D_1_C214", "KOBETU_D_1_C234" };
                    case "4":
                        return new string[] { "KOBETU_D_1_C145", "KOBETU_D_1_C165", "KOBETU_D_1_C215", "KOBETU_D_1_C235" };
                    case "5":
                        return new string[] { "KOBETU_D_1_C146", "KOBETU_D_1_C166", "KOBETU_D_1_C216", "KOBETU_D_1_C236" };
                    case "6":
                        return new string[] { "KOBETU_D_1_C147", "KOBETU_D_1_C167", "KOBETU_D_1_C217", "KOBETU_D_1_C237" };
                    case "7":
                        return new string[] { "KOBETU_D_1_C148", "KOBETU_D_1_C168", "KOBETU_D_1_C218", "KOBETU_D_1_C238" };
                    case "8":
                        return new string[] { "KOBETU_D_1_C149", "KOBETU_D_1_C169", "KOBETU_D_1_C219", "KOBETU_D_1_C239" };
                    case "9":
                        return new string[] { "KOBETU_D_1_C150", "KOBETU_D_1_C170", "KOBETU_D_1_C220", "KOBETU_D_1_C240" };
                    case "10":
                        return new string[] { "KOBETU_D_1_C151", "KOBETU_D_1_C171", "KOBETU_D_1_C221", "KOBETU_D_1_C241" };
                    case "11":
                        return new string[] { "KOBETU_D_1_C152", "KOBETU_D_1_C172", "KOBETU_D_1_C222", "KOBETU_D_1_C242" };
                    case "12":
                        return new string[] { "KOBETU_D_1_C153", "KOBETU_D_1_C173", "KOBETU_D_1_C223", "KOBETU_D_1_C243" };
                }
            }
            catch { }

            return new string[] { "KOBETU_D_1_C141", "KOBETU_D_1_C161", "KOBETU_D_1_C211", "KOBETU_D_1_C231" };
        }

        public static string[] GetRowFieldNoKOBETU2(int rowIndex_)
        {
            try
            {
                // Each field in a row is its row-0 number plus 20 × rowIndex, so rowIndex 2 turns
                // C441 into C481 and C1523 into C1563. The array order is the column order
                // GetMoveFieldNo relies on. No range check is made, so any int yields IDs; the
                // fallback below is reached only if building the array throws.
                int tmpIdx = 20 * rowIndex_;

                return new string[] { "KOBETU_D_2_C" + (441 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1523 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (442 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1980 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1981 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (445 + tmpIdx).ToString(),"KOBETU_D_2_C" + (446 + tmpIdx).ToString(),"KOBETU_D_2_C" + (443 + tmpIdx).ToString(),"KOBETU_D_2_C" + (444 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (447 + tmpIdx).ToString(),"KOBETU_D_2_C" + (448 + tmpIdx).ToString(),"KOBETU_D_2_C" + (449 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (450 + tmpIdx).ToString(),"KOBETU_D_2_C" + (451 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1537 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (453 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1520 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1539 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (1521 + tmpIdx).ToString(),"KOBETU_D_2_C" + (454 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1538 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (1522 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1524 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1525 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (1526 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1528 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1982 + tmpIdx).ToString()};
            }
            catch { }

            return new string[] {"KOBETU_D_2_C441","KOBETU_D_2_C1523","KOBETU_D_2_C442","KOBETU_D_2_C1980","KOBETU_D_2_C1981"
                                ,"KOBETU_D_2_C445","KOBETU_D_2_C446","KOBETU_D_2_C443","KOBETU_D_2_C444","KOBETU_D_2_C447","KOBETU_D_2_C448","KOBETU_D_2_C449","KOBETU_D_2_C450","KOBETU_D_2_C451","KOBETU_D_2_C1537"
                                ,"KOBETU_D_2_C453","KOBETU_D_2_C1520","KOBETU_D_2_C1539","KOBETU_D_2_C1521","KOBETU_D_2_C454","KOBETU_D_2_C1538","KOBETU_D_2_C1522"
                                ,"KOBETU_D_2_C1524","KOBETU_D_2_C1525","KOBETU_D_2_C1526","KBOETU_D_2_C1528","KOBETU_D_2_C1982"};
        }

        public static string[] GetRowFieldNoKOBETU2D(int rowIndex_)
        {
            try
            {
                // Same scheme with a stride of 30: rowIndex 1 turns C1742 into C1772 and C2171
                // into C2201. The 22 fields are in column order, and the fallback list below
                // equals rowIndex 0.
                int tmpIdx = 30 * rowIndex_;

                return new string[] { "KOBETU_D_2_C" + (1742 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1741 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (1743 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1744 + tmpIdx).ToString(),"KOBETU_D_2_C" + (2171 + tmpIdx).ToString(),"KOBETU_D_2_C" + (2172 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (1745 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1746 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1747 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1748 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1749 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (1750 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1751 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1752 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1753 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1754 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (1762 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1763 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1755 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1756 + tmpIdx).ToString()
                                     ,"KOBETU_D_2_C" + (1757 + tmpIdx).ToString(),"KOBETU_D_2_C" + (1765 + tmpIdx).ToString()
                };
            }
            catch { }

            return new string[] {"KOBETU_D_2_C1742","KOBETU_D_2_C1741","KOBETU_D_2_C1743","KOBETU_D_2_C1744","KOBETU_D_2_C2171","KOBETU_D_2_C2172","KOBETU_D_2_C1745","KOBETU_D_2_C1746","KOBETU_D_2_C1747","KOBETU_D_2_C1748","KOBETU_D_2_C1749"
                                ,"KOBETU_D_2_C1750","KOBETU_D_2_C1751","KOBETU_D_2_C1752","KOBETU_D_2_C1753","KOBETU_D_2_C1754","KOBETU_D_2_C1762","KOBETU_D_2_C1763"
                                ,"KOBETU_D_2_C1755","KOBETU_D_2_C1756","KOBETU_D_2_C1757","KOBETU_D_2_C1765"};
        }

        public static string[] GetRowFieldNoNHOSYU(int rowIndex_)
        {
            try
            {
                // Twelve rows of four fields. Row r uses (r+1)·10 + 1 to + 4, so row 0 is C11–C14
                // and row 11 is C121–C124. Other indexes get the row-0 list.
                switch (rowIndex_.ToString())
                {
                    case "0":
                        return new string[] { "NHOSYU_D_1_C11", "NHOSYU_D_1_C12", "NHOSYU_D_1_C13", "NHOSYU_D_1_C14" };
                    case "1":
                        return new string[] { "NHOSYU_D_1_C21", "NHOSYU_D_1_C22", "NHOSYU_D_1_C23", "NHOSYU_D_1_C24" };
                    case "2":
                        return new string[] { "NHOSYU_D_1_C31", "NHOSYU_D_1_C32", "NHOSYU_D_1_C33", "NHOSYU_D_1_C34" };
                    case "3":
                        return new string[] { "NHOSYU_D_1_C41", "NHOSYU_D_1_C42", "NHOSYU_D_1_C43", "NHOSYU_D_1_C44" };
                    case "4":
                        return new string[] { "NHOSYU_D_1_C51", "NHOSYU_D_1_C52", "NHOSYU_D_1_C53", "NHOSYU_D_1_C54" };
                    case "5":
                        return new string[] { "NHOSYU_D_1_C61", "NHOSYU_D_1_C62", "NHOSYU_D_1_C63", "NHOSYU_D_1_C64" };
                    case "6":
                        return new string[] { "NHOSYU_D_1_C71", "NHOSYU_D_1_C72", "NHOSYU_D_1_C73", "NHOSYU_D_1_C74" };
                    case "7":
                        return new string[] { "NHOSYU_D_1_C81", "NHOSYU_D_1_C82", "NHOSYU_D_1_C83", "NHOSYU_D_1_C84" };
                    case "8":
                        return new string[] { "NHOSYU_D_1_C91", "NHOSYU_D_1_C92", "NHOSYU_D_1_C93", "NHOSYU_D_1_C94" };
                    case "9":
                        return new string[] { "NHOSYU_D_1_C101", "NHOSYU_D_1_C102", "NHOSYU_D_1_C103", "NHOSYU_D_1_C104" };
                    case "10":
                        return new string[] { "NHOSYU_D_1_C111", "NHOSYU_D_1_C112", "NHOSYU_D_1_C113", "NHOSYU_D_1_C114" };
                    case "11":
                        return new string[] { "NHOSYU_D_1_C121", "NHOSYU_D_1_C122", "NHOSYU_D_1_C123", "NHOSYU_D_1_C124" };
                }
            }
            catch { }

            return new string[] { "NHOSYU_D_1_C11", "NHOSYU_D_1_C12", "NHOSYU_D_1_C13", "NHOSYU_D_1_C14" };
        }

        #endregion

        #region 個別 一覧表/内訳書印刷 ※.デリート
        /// <summary>
        /// 対象のRowをDelete
        /// </summary>
        public static void DeleteRows(System.Data.DataTable table_, System.Data.DataRow[] rows_)
        {
            try
            {
                // Rows are removed one by one. The try wraps the whole loop, so a row that cannot
                // be removed stops the loop, leaves the remaining rows in the table, and reports
                // no error.
                foreach (System.Data.DataRow dr in rows_)
                {
                    table_.Rows.Remove(dr);
                }
            }
            catch { }
        }

        /// <summary>
        /// ボタンが押下された場合の前処理を行う
        /// </summary>
        public static void StartButtonClick(Button button_)
        {
            // Sets gray at the start of a click. EndButtonClick resets to black rather than to the
            // button's previous color, so a button that started in another color ends up black.
            button_.ForeColor = System.Drawing.Color.Gray;
        }

        /// <summary>
        /// 画面描画時に文字の色を戻す
        /// </summary>
        public static void EndButtonClick(Button button_)
        {
            button_.ForeColor = System.Drawing.Color.Black;
        }

        #endregion

        #region 汎用関数

        #region テーブル系
        /// <summary>
        /// 空のクラウド用IDを返します
        /// </summary>
        /// <returns></returns>
        public static int GetUnUsedVIEWIDX(System.Data.DataRow[] rows_)
        {
            // The rows must be sorted by VIEWIDX ascending for the gap search in GetUnUsedNo to
            // return the lowest free number.
            return GetUnUsedNo(rows_, "VIEWIDX");
        }

        /// <summary>
        /// 引数のカラム名の引数のテーブルから空きの番号を返す。
        /// </summary>
        /// <param name="rows_"></param>
        /// <param name="columnName_"></param>
        /// <returns></returns>
        public static int GetUnUsedNo(System.Data.DataRow[] rows_, string columnName_)
        {
            // Returns the lowest n ≥ 1 where row n−1's value is not n, compared as text. Values 1,
            // 2, 4 give 3; values 1, 2, 3 give 4; an empty array gives 1. Rows must be sorted
            // ascending on the column. A stored "01" does not equal "1" and so counts as a gap.
            int ret = rows_.Length + 1;

            try
            {
                //リストの長さと番号が同じか
                bool chk = true;
                for (int i = 1; i < rows_.Length + 1; i++)
                {
                    if (rows_[i - 1][columnName_].ToString() != i.ToString())
                    {
                        ret = i;
                        chk = false;
                        break;
                    }
                }

                //リストの長さとIDXの値がおなじとき
                //リストの長さが0のときもここを実行
                if (chk)
                {
                    ret = rows_.Length + 1;
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// 給与支払報告書テーブルの比較を行い、
        /// 従業員テーブルを元に給与所得テーブルと調整控除データを設定する
        /// </summary>
        /// <param name="D"></param>
        public static void AdjustRelation(DataManager D)
        {
            // 年調→従業員 比較
            AdjustRelationSyain(D);

            // 年調→支払 比較
            AdjustRelationJyukyusya(D);
        }

        /// <summary>
        /// 年調→支払 比較
        /// </summary>
        /// <param name="D"></param>
        public static void AdjustRelationJyukyusya(DataManager D)
        {
            try
            {
                // Payees are read in C1 order and payment rows in VIEWIDX order. The nested scan
                // does not depend on either order.
                System.Data.DataRow[] KJUKYU = D.T.Tables["KJUKYU1"].Select("", "C1" + " ASC");
                System.Data.DataRow[] HOUSYU = D.T.Tables["HOUSYU1"].Select("", "VIEWIDX" + " ASC");

                // 年調に追加されているか
                for (int i = 0; i < KJUKYU.Length; i++)
                {
                    int idx = (int)KJUKYU[i]["C1"];

                    bool found = false;

                    foreach (System.Data.DataRow row in HOUSYU)
                    {
                        if ((int)row["VIEWIDX"] == idx)
                        {
                            found = true;
                            break;
                        }
                    }

                    // A payee with no HOUSYU1 row gets a new one: VIEWIDX set to the payee's C1,
                    // C103 = 1, and C105/C106 copied from KKIHON_T_1_1_5 and KKIHON_T_1_1_17.
                    // HOUSYU1 rows with no matching payee are left alone. The (int) casts throw on
                    // DBNull, and the empty catch then ends the pass with earlier additions kept.
                    if (!found)
                    {
                        System.Data.DataRow newRow = D.T.Tables["HOUSYU1"].NewRow();

                        newRow.BeginEdit();
                        newRow["VIEWIDX"] = idx;
                        newRow["C103"] = 1;
                        newRow["C105"] = D["KKIHON_T_1_1_5"].I;
                        newRow["C106"] = D["KKIHON_T_1_1_17"].I;
                        newRow.EndEdit();

                        D.T.Tables["HOUSYU1"].Rows.Add(newRow);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 年調→従業員 比較
        /// </summary>
        /// <param name="D"></param>
        public static void AdjustRelationSyain(DataManager D)
        {
            try
            {
                System.Data.DataRow[] KSYAIN = D.T.Tables["KSYAIN1"].Select("", "C1" + " ASC");
                System.Data.DataRow[] KOBETU1 = D.T.Tables["KOBETU1"].Select("", "VIEWIDX" + " ASC");
                System.Data.DataRow[] KOBETU2 = D.T.Tables["KOBETU2"].Select("", "VIEWIDX" + " ASC");
                System.Data.DataRow[] KOBETU3 = D.T.Tables["KOBETU3"].Select("", "VIEWIDX" + " ASC");
                System.Data.DataRow[] KOBETU4 = D.T.Tables["KOBETU4"].Select("", "VIEWIDX" + " ASC");
                System.Data.DataRow[] KOBETU5 = D.T.Tables["KOBETU5"].Select("", "VIEWIDX" + " ASC");
                System.Data.DataRow[] KOBETU6 = D.T.Tables["KOBETU6"].Select("", "VIEWIDX" + " ASC");
                System.Data.DataRow[] KOBETU7 = D.T.Tables["KOBETU7"].Select("", "VIEWIDX" + " ASC");
                System.Data.DataRow[] KOBETU8 = D.T.Tables["KOBETU8"].Select("", "VIEWIDX" + " ASC");
                System.Data.DataRow[] KMESAI1 = D.T.Tables["KMESAI1"].Select("", "VIEWIDX" + " ASC");

                // With no employees nothing is added. This method only adds rows; it never deletes
                // any.
                if (KSYAIN.Length == 0)
                {
                    return;
                }

                // KSYAIN is sorted by C1, so its last row holds the largest key.
                int IDX = (int)KSYAIN[KSYAIN.Length - 1]["C1"];

                //各テーブルの件数と最大IDが[従業員]と合致した場合は調整の必要はない
                if (KSYAIN.Length == KOBETU1.Length && IDX == (int)KOBETU1[KOBETU1.Length - 1]["VIEWIDX"]
                    && KSYAIN.Length == KOBETU2.Length && IDX == (int)KOBETU2[KOBETU2.Length - 1]["VIEWIDX"]
                    && KSYAIN.Length == KOBETU3.Length && IDX == (int)KOBETU3[KOBETU3.Length - 1]["VIEWIDX"]
                    && KSYAIN.Length == KOBETU4.Length && IDX == (int)KOBETU4[KOBETU4.Length - 1]["VIEWIDX"]
                    && KSYAIN.Length == KOBETU5.Length && IDX == (int)KOBETU5[KOBETU5.Length - 1]["VIEWIDX"]
                    && KSYAIN.Length == KOBETU6.Length && IDX == (int)KOBETU6[KOBETU6.Length - 1]["VIEWIDX"]
                    && KSYAIN.Length == KOBETU7.Length && IDX == (int)KOBETU7[KOBETU7.Length - 1]["VIEWIDX"]
                    && KSYAIN.Length == KOBETU8.Length && IDX == (int)KOBETU8[KOBETU8.Length - 1]["VIEWIDX"]
                    && KSYAIN.Length == KMESAI1.Length && IDX == (int)KMESAI1[KMESAI1.Length - 1]["VIEWIDX"])
                {
                    return;
                }

                // Slow path: for every employee key, CheckRelation marks which of the nine tables
                // already hold a row with that VIEWIDX. Adjust[k] stands for KOBETU(k+1) when k is
                // 0–7 and for KMESAI1 when k is 8.
                for (int i = 0; i < KSYAIN.Length; i++)
                {
                    //IDを比較し調整要素の設定をする
                    bool[] Adjust = new bool[9];
                    IDX = (int)KSYAIN[i]["C1"];
                    Adjust = CheckRelation(Adjust, KOBETU1, IDX);
                    Adjust = CheckRelation(Adjust, KOBETU2, IDX);
                    Adjust = CheckRelation(Adjust, KOBETU3, IDX);
                    Adjust = CheckRelation(Adjust, KOBETU4, IDX);
                    Adjust = CheckRelation(Adjust, KOBETU5, IDX);
                    Adjust = CheckRelation(Adjust, KOBETU6, IDX);
                    Adjust = CheckRelation(Adjust, KOBETU7, IDX);
                    Adjust = CheckRelation(Adjust, KOBETU8, IDX);
                    Adjust = CheckRelation(Adjust, KMESAI1, IDX);

                    //調整要素にVIEWIDXがなかった場合は調整を行う
                    for (int i1 = 1; i1 < Adjust.Length + 1; i1++)
                    {
                        if (!Adjust[i1 - 1])
                        {
                            System.Data.DataRow newRow;
                            // i1 is 1-based, so case n creates a row in KOBETU n. Tables 6 and 7
                            // need their own branches for their initial values, and case 9 for its
                            // different table name.
                            switch (i1)
                            {
                                case (1):
                                case (2):
                                case (3):
                                case (4):
                                case (5):
                                case (8):
                                    newRow = D.T.Tables["KOBETU" + i1.ToString()].NewRow();
                                    newRow.BeginEdit();
                                    newRow["VIEWIDX"] = IDX;
                                    newRow.EndEdit();
                                    D.T.Tables["KOBETU" + i1].Rows.Add(newRow);
                                    break;
                                // A new KOBETU6 row gets C1062 = 1, C1064 = 給料・賞与, C1108 = 1 and
                                // C1112 = 4, the same values CreateNewData sets. CreateNewData
                                // also sets C1051, C1052 and C1061 to 0.
                                case (6):
                                    newRow = D.T.Tables["KOBETU6"].NewRow();
                                    newRow.BeginEdit();
                                    newRow["VIEWIDX"] = IDX;
                                    newRow["C1062"] = 1;
                                    newRow["C1064"] = "給料・賞与";
                                    newRow["C1108"] = 1;
                                    newRow["C1112"] = 4;
                                    newRow.EndEdit();
                                    D.T.Tables["KOBETU6"].Rows.Add(newRow);
                                    break;
                                // KOBETU7 gets C1248 = 1 and C1281 = 4, as in CreateNewData. A
                                // KOBETU2 row created by the generic case leaves C401, C720 and
                                // C721 unset, whereas CreateNewData sets them to 0.
                                case (7):
                                    newRow = D.T.Tables["KOBETU7"].NewRow();
                                    newRow.BeginEdit();
                                    newRow["VIEWIDX"] = IDX;
                                    newRow["C1248"] = 1;
                                    newRow["C1281"] = 4;
                                    newRow.EndEdit();
                                    D.T.Tables["KOBETU7"].Rows.Add(newRow);
                                    break;
                                case (9):
                                    newRow = D.T.Tables["KMESAI1"].NewRow();
                                    newRow.BeginEdit();
                                    newRow["VIEWIDX"] = IDX;
                                    newRow.EndEdit();
                                    D.T.Tables["KMESAI1"].Rows.Add(newRow);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a key cast on DBNull, goes to DebugMessageShow, which shows
                // nothing. Rows added before the failure remain.
                DebugMessageShow(e.ToString());
            }
        }

        /// <summary>
        /// 作成中項目の調整のチェック
        /// </summary>
        /// <param name="isExistence_"></param>
        /// <param name="rows_"></param>
        /// <param name="index_"></param>
        /// <returns></returns>
        public static bool[] CheckRelation(bool[] isExistence_, System.Data.DataRow[] rows_, int index_)
        {
            try
            {
                // Only the first row whose VIEWIDX equals index_ counts, and its table name picks
                // the slot. All of rows_ come from one table, so one call sets at most one slot.
                // The array is changed in place and also returned.
                foreach (System.Data.DataRow row in rows_)
                {
                    if ((int)row["VIEWIDX"] == index_)
                    {
                        switch (row.Table.TableName)
                        {
                            case "KOBETU1":
                                isExistence_[0] = true;
                                break;
                            case "KOBETU2":
                                isExistence_[1] = true;
                                break;
                            case "KOBETU3":
                                isExistence_[2] = true;
                                break;
                            case "KOBETU4":
                                isExistence_[3] = true;
                                break;
                            case "KOBETU5":
                                isExistence_[4] = true;
                                break;
                            case "KOBETU6":
                                isExistence_[5] = true;
                                break;
                            case "KOBETU7":
                                isExistence_[6] = true;
                                break;
                            case "KOBETU8":
                                isExistence_[7] = true;
                                break;
                            case "KMESAI1":
                                isExistence_[8] = true;
                                break;
                        }
                        break;
                    }
                }
            }
            catch { }

            return isExistence_;
        }

        /// <summary>
        /// テーブルの順番 = リストの順番ではないので、リストの番号とテーブルの番号を結び付けるクラスを作る必要
        /// </summary>
        /// <param name="DM_"></param>
        /// <param name="frm_"></param>
        public static void SetComboTeisyutuSityo(DataManager DM_, Table_KSYAIN frm_)
        {
            // KSITYO1 rows are taken in VIEWIDX order, and combo item i is matched to row i − 1.
            // The combo therefore needs one leading item that is not a row, followed by one item
            // per KSITYO1 row in that same order.
            System.Data.DataRow[] _SelectingKSITYO1 = DM_.T.Tables["KSITYO1"].Select("", "VIEWIDX");

            //提出先代表者のデータ設定
            if (frm_.laComboBox1.SelectedIndex > 0 && !string.IsNullOrEmpty(frm_.laComboBox1.Text))
            {
                // The item is found by its text rather than by SelectedIndex, so if two items
                // share a text, the first one's row is used.
                for (int i = 0; i < (frm_.laComboBox1.Items.Count); i++)
                {
                    if (frm_.laComboBox1.Text == frm_.laComboBox1.Items[i].ToString())
                    {
                        // C2 of the active employee row stores the chosen row's C1 key, not its
                        // position.
                        frm_.GetActiveRow()["C2"] = _SelectingKSITYO1[i - 1]["C1"];
                        break;
                    }
                }
            }
            else
            {
                // No selection or an empty text resets C2 to 0, written only when it is not
                // already 0. A DBNull C2 makes the (int) cast throw, and nothing here catches it.
                if ((int)frm_.GetActiveRow()["C2"] != 0)
                {
                    frm_.GetActiveRow()["C2"] = 0;
                }
            }
        }

        /// <summary>
        /// 所得税の入力状態を調べる
        /// </summary>
        /// <param name="DM_"></param>
        /// <returns>bool[12] として戻す。</returns>
        public static bool[] GetIsInputNIPPAN(DataManager DM_)
        {
            // Twelve flags, all starting true. A slot is set to false only by the ranges opened
            // below. When neither KKIHON_T_1_1_6 nor KKIHON_T_1_1_18 is 0, every slot stays true.
            bool[] check = new bool[12];

            if (DM_["KKIHON_T_1_1_6"].I == 0 || DM_["KKIHON_T_1_1_18"].I == 0)
            {
                // 全体初期化
                for (int ii = 0; ii < 12; ii++)
                {
                    check[ii] = true;
                }

                //0...甲平
                //5...乙平(非表示)
                if (DM_["KKIHON_T_1_1_6"].I == 0)
                {
                    // The range runs from index count − 1 to highEi − 1: KKIHON_T_1_1_10 = 1 with
                    // KKIHON_T_1_1_12 = 6 clears slots 0–5. There is no bounds check and no try,
                    // so a start below 1 or an end above 12 can throw IndexOutOfRangeException to
                    // the caller.
                    int count = DM_["KKIHON_T_1_1_10"].I;

                    for (int ii = (count - 1), highEi = (DM_["KKIHON_T_1_1_12"].I); ii < highEi; ii++)
                    {
                        check[ii] = false;
                    }
                }
                else
                {
                    for (int ii = 0; ii < 6; ii++)
                    {
                        check[ii] = true;
                    }
                }

                //6...甲令
                //11...乙令(非表示)
                if (DM_["KKIHON_T_1_1_18"].I == 0)
                {
                    // The second range uses KKIHON_T_1_1_14 and _16 on the same array. Values 7
                    // and 12 clear slots 6–11; values 1 and 6 would clear slots 0–5 instead.
                    int count = DM_["KKIHON_T_1_1_14"].I;

                    for (int ii = (count - 1), highEi = (DM_["KKIHON_T_1_1_16"].I); ii < highEi; ii++)
                    {
                        check[ii] = false;
                    }
                }
                else
                {
                    for (int ii = 6; ii < 12; ii++)
                    {
                        check[ii] = true;
                    }
                }
            }
            else
            {
                // 全体初期化
                for (int ii = 0; ii < 12; ii++)
                {
                    check[ii] = true;
                }
            }

            return check;
        }
        #endregion

        #region 監査 画面 ※.電子申告
        /// <summary>
        /// 対象の画面に対して指定のレコード数の行を作成する
        /// </summary>
        /// <param name="D_">データマネージャー</param>
        /// <param name="count_">作成行数</param>
        /// <param name="TableName_">テーブル名</param>
        public static void CreateNewData(DataManager D_, int count_, string TableName_)
        {
            // InvokeEvent is switched off for the batch and set back to true on every exit path,
            // including after an exception caught below. It is restored to true, not to whatever
            // value it had before the call.
            try
            {
                //イベントを止める
                D_.InvokeEvent = false;

                //対象のレコード数が存在する場合は処理を行わない
                if (D_.T.Tables[TableName_].Rows.Count >= count_)
                {
                    // The early return re-enables events itself, because it leaves before the
                    // reset at the end of the method.
                    D_.InvokeEvent = true;
                    return;
                }

                // Tables are looked up once by index. IndexOf returns -1 for a missing name, which
                // makes Tables[-1] throw; the catch then ends the method with no rows created for
                // that pass.
                int SyainIndex = D_.T.Tables.IndexOf(TableName_);
                int Kobetu1Index = D_.T.Tables.IndexOf("KOBETU1");
                int Kobetu2Index = D_.T.Tables.IndexOf("KOBETU2");
                int Kobetu3Index = D_.T.Tables.IndexOf("KOBETU3");
                int Kobetu4Index = D_.T.Tables.IndexOf("KOBETU4");
                int Kobetu5Index = D_.T.Tables.IndexOf("KOBETU5");
                int Kobetu6Index = D_.T.Tables.IndexOf("KOBETU6");
                int Kobetu7Index = D_.T.Tables.IndexOf("KOBETU7");
                int Kobetu8Index = D_.T.Tables.IndexOf("KOBETU8");
                int ItiranIndex = D_.T.Tables.IndexOf("KMESAI1");

                //レコード数が足りない分だけ作成する
                for (int i = D_.T.Tables[SyainIndex].Rows.Count; i < count_; i++)
                {
                    // The new employee key (C1) is the lowest gap in the existing C1 values, while
                    // its position (VIEWIDX) is one more than the current maximum. With C1 values
                    // 1, 2, 4 and max VIEWIDX 3, the new row gets C1 = 3 and VIEWIDX = 4. Both are
                    // recomputed each pass, because the employee row is added at the end of every
                    // iteration.
                    int newVIEWIDX = GetUnUsedNo((D_.T.Tables[SyainIndex].Select("", "C1")), "C1");
                    int newIDX = D_.T.Tables[SyainIndex].Rows.Count == 0 ? 1 : (int)D_.T.Tables[SyainIndex].Compute("Max(VIEWIDX)", null) + 1;

                    System.Data.DataRow newRow;
                    System.Data.DataRow newRowK1;
                    System.Data.DataRow newRowK2;
                    System.Data.DataRow newRowK3;
                    System.Data.DataRow newRowK4;
                    System.Data.DataRow newRowK5;
                    System.Data.DataRow newRowK6;
                    System.Data.DataRow newRowK7;
                    System.Data.DataRow newRowK8;
                    System.Data.DataRow newRowK9;

                    // All nine detail rows use the new C1 as their VIEWIDX, the link that
                    // AdjustRelationSyain, GetSortKOBETU and CheckRelation follow.
                    newRowK1 = D_.T.Tables[Kobetu1Index].NewRow();
                    newRowK1.BeginEdit();
                    newRowK1["VIEWIDX"] = newVIEWIDX;
                    newRowK1.EndEdit();

                    newRowK2 = D_.T.Tables[Kobetu2Index].NewRow();
                    newRowK2.BeginEdit();
                    newRowK2["VIEWIDX"] = newVIEWIDX;
                    newRowK2["C401"] = 0;
                    newRowK2["C720"] = 0;
                    newRowK2["C721"] = 0;
                    newRowK2.EndEdit();

                    newRowK3 = D_.T.Tables[Kobetu3Index].NewRow();
                    newRowK3.BeginEdit();
                    newRowK3["VIEWIDX"] = newVIEWIDX;
                    newRowK3.EndEdit();

                    newRowK4 = D_.T.Tables[Kobetu4Index].NewRow();
                    newRowK4.BeginEdit();
                    newRowK4["VIEWIDX"] = newVIEWIDX;
                    newRowK4.EndEdit();

                    newRowK5 = D_.T.Tables[Kobetu5Index].NewRow();
                    newRowK5.BeginEdit();
                    newRowK5["VIEWIDX"] = newVIEWIDX;
                    newRowK5.EndEdit();

                    newRowK6 = D_.T.Tables[Kobetu6Index].NewRow();
                    newRowK6.BeginEdit();
                    newRowK6["VIEWIDX"] = newVIEWIDX;
                    newRowK6["C1051"] = 0;
                    newRowK6["C1052"] = 0;
                    newRowK6["C1061"] = 0;
                    newRowK6["C1062"] = 1;
                    newRowK6["C1064"] = "給料・賞与";
                    newRowK6["C1108"] = 1;
                    newRowK6["C1112"] = 4;
                    newRowK6.EndEdit();

                    newRowK7 = D_.T.Tables[Kobetu7Index].NewRow();
                    newRowK7.BeginEdit();
                    newRowK7["VIEWIDX"] = newVIEWIDX;
                    newRowK7["C1248"] = 1;
                    newRowK7["C1281"] = 4;
                    newRowK7.EndEdit();

                    newRowK8 = D_.T.Tables[Kobetu8Index].NewRow();
                    newRowK8.BeginEdit();
                    newRowK8["VIEWIDX"] = newVIEWIDX;
                    newRowK8.EndEdit();

                    newRowK9 = D_.T.Tables[ItiranIndex].NewRow();
                    newRowK9.BeginEdit();
                    newRowK9["VIEWIDX"] = newVIEWIDX;
                    newRowK9.EndEdit();

                    newRow = D_.T.Tables[SyainIndex].NewRow();
                    newRow.BeginEdit();
                    newRow["VIEWIDX"] = newIDX;
                    newRow["C1"] = newVIEWIDX;
                    newRow.EndEdit();

                    // Detail rows are added before the employee row. If any Add throws, the catch
                    // ends the method and the rows already added stay in their tables.
                    D_.T.Tables[Kobetu1Index].Rows.Add(newRowK1);
                    D_.T.Tables[Kobetu2Index].Rows.Add(newRowK2);
                    D_.T.Tables[Kobetu3Index].Rows.Add(newRowK3);
                    D_.T.Tables[Kobetu4Index].Rows.Add(newRowK4);
                    D_.T.Tables[Kobetu5Index].Rows.Add(newRowK5);
                    D_.T.Tables[Kobetu6Index].Rows.Add(newRowK6);
                    D_.T.Tables[Kobetu7Index].Rows.Add(newRowK7);
                    D_.T.Tables[Kobetu8Index].Rows.Add(newRowK8);
                    D_.T.Tables[ItiranIndex].Rows.Add(newRowK9);
                    D_.T.Tables[SyainIndex].Rows.Add(newRow);
                }
            }
            catch { }

            //イベントを戻す
            D_.InvokeEvent = true;
        }

        /// <summary>
        /// 訂正区分の文字列を返す。
        /// </summary>
        /// <param name="kubun_">訂正区分</param>
        /// <param name="thisTime_">書式：true>>その他/false>>無効分 ※区分がその他の場合は区分で区別する。falseだったら区分がその他であろうが無効分として扱う。</param>
        /// <returns></returns>
        public static string GetTeiseiKubunText(byte kubun_, bool thisTime_)
        {
            // With thisTime_ true, kubun 1 or 2 gives その他; with thisTime_ false, kubun 1 or 3
            // gives 無効分. Every other combination gives an empty string.
            string text = "";

            if (thisTime_)
            {
                if (kubun_ == 1 ||
                        kubun_ == 2)
                {
                    text = "その他";
                }
            }
            else
            {
                if (kubun_ == 1 ||
                        kubun_ == 3)
                {
                    text = "無効分";
                }
            }

            return text;
        }

        /// <summary>
        /// 源泉徴収票・合計票の訂正区分テキスト
        /// </summary>
        /// <param name="kubun_"></param>
        /// <param name="thisTime_"></param>
        /// <returns></returns>
        public static string GetGensenTeiseiKubunText(byte kubun_, bool thisTime_)
        {
            // thisTime_ true: kubun 1 or 3 gives 無効分. thisTime_ false: kubun 3 or 4 gives 取消.
            // Anything else gives an empty string.
            string text = "";

            if (thisTime_)
            {
                if (kubun_ == 1 ||
                        kubun_ == 3)
                {
                    text = "無効分";
                }
            }
            else
            {
                if (kubun_ == 3 ||
                        kubun_ == 4)
                {
                    text = "取消";
                }
            }

            return text;
        }

        /// <summary>
        /// 源泉徴収票・合計票の訂正区分テキスト２
        /// </summary>
        /// <param name="kubun_"></param>
        /// <param name="thisTime_"></param>
        /// <returns></returns>
        public static string GetGensenTeiseiKubunText2(byte kubun_, bool thisTime_)
        {
            // thisTime_ true: kubun 1 or 2 gives その他. thisTime_ false: kubun 1 gives 訂正, and kubun
            // 2 or 3 gives 追加. Anything else gives an empty string. The two false-branch tests
            // never both match, so the second never overwrites the first.
            string text = "";

            if (thisTime_)
            {
                if (kubun_ == 1 ||
                        kubun_ == 2)
                {
                    text = "その他";
                }
            }
            else
            {
                if (kubun_ == 1)
                {
                    text = "訂正";
                }
                if (kubun_ == 2 ||
                        kubun_ == 3)
                {
                    text = "追加";
                }
            }

            return text;
        }

        /// <summary>
        /// 個別の並べ替えを行う
        /// </summary>
        /// <param name="D_">DataManager</param>
        /// <param name="index_">テーブル名の後に続く文字</param>
        /// <returns>並べ替えられたデータロウ</returns>
        public static System.Data.DataRow[] GetSortKOBETU(DataManager D_, string index_)
        {
            System.Data.DataRow[] rows = null;

            try
            {
                // Relations.Clear removes every relation in D_.T, both here and again in finally,
                // so no relation defined elsewhere on this DataSet survives the call.
                D_.T.Relations.Clear();

                System.Data.DataRow[] KS1 = D_.T.Tables["KSYAIN1"].Select(string.Empty, "VIEWIDX");

                // KOBETU{index_}.VIEWIDX becomes the parent column and KSYAIN1.C1 the child,
                // without constraints, so each employee row can fetch its detail row. The result
                // holds the detail rows in employee VIEWIDX order, with null where an employee has
                // none. GetParentRow throws when a child has several parents; the catch then
                // returns the array partly filled. A missing table leaves rows null.
                D_.T.Relations.Add("R_KOBETU" + index_, D_.T.Tables["KOBETU" + index_].Columns["VIEWIDX"], D_.T.Tables["KSYAIN1"].Columns["C1"], false);

                rows = new System.Data.DataRow[KS1.Length];

                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i] = KS1[i].GetParentRow("R_KOBETU" + index_);
                }
            }
            catch
            {
            }
            finally
            {
                D_.T.Relations.Clear();
            }

            return rows;
        }

        /// <summary>
        /// 支払調書の並び替え
        /// </summary>
        /// <param name="D_"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetSortHOUSYU(DataManager D_)
        {
            System.Data.DataRow[] rows = null;

            try
            {
                D_.T.Relations.Clear();

                // Same scheme for payees: HOUSYU1 rows in KJUKYU1 VIEWIDX order, linked by
                // HOUSYU1.VIEWIDX = KJUKYU1.C1, with null where a payee has no row. Relations are
                // cleared both before and after here too.
                System.Data.DataRow[] KJ1 = D_.T.Tables["KJUKYU1"].Select(string.Empty, "VIEWIDX");

                D_.T.Relations.Add("R_HOUSYU1", D_.T.Tables["HOUSYU1"].Columns["VIEWIDX"], D_.T.Tables["KJUKYU1"].Columns["C1"], false);

                rows = new System.Data.DataRow[KJ1.Length];

                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i] = KJ1[i].GetParentRow("R_HOUSYU1");
                }
            }
            catch
            {
            }
            finally
            {
                D_.T.Relations.Clear();
            }

            return rows;
        }
        #endregion

        #region 入力 / 社員登録関数
        /// <summary>
        /// 年末調整時の本人の年齢を返す
        /// </summary>
        /// <returns></returns>
        public static int GetNenreiHonin(string nengo_, int nen_, int tuki_, int hi, int X_NENBUN)
        {
            int ret = -1;

            try
            {
                // Adds one year when the birthday is 1 or 2 January; GetNenrei adds it only for 1
                // January.
                bool isAddMonth = (tuki_ == 1) && (hi == 1 || hi == 2);

                // Returns -1 when nen_ is not positive, the era is not one of the five
                // single-character names, or the result would be negative. X_NENBUN is counted in
                // 令 years, and each other era adds its offset to 令. For example, 平 10 with
                // X_NENBUN 5 gives 30 + 5 − 10 = 25, plus 1 for a 1 or 2 January birthday.
                if (nen_ > 0)
                {
                    switch (nengo_)
                    {
                        case "令": // 令和
                            {
                                if (X_NENBUN - nen_ >= 0)
                                {
                                    ret = X_NENBUN - nen_;
                                    ret = ret + (isAddMonth ? 1 : 0);
                                }
                            }
                            break;

                        case "平": // 平成
                            {
                                if (X_NENBUN + 30 - nen_ >= 0)
                                {
                                    ret = 30 + X_NENBUN - nen_;
                                    ret = ret + (isAddMonth ? 1 : 0);
                                }
                            }
                            break;

                        case "昭": // 昭和
                            {
                                if (X_NENBUN + 93 - nen_ >= 0)
                                {
                                    ret = 93 + X_NENBUN - nen_;
                                    ret = ret + (isAddMonth ? 1 : 0);
                                }
                            }
                            break;

                        case "大": // 大正
                            {
                                if (X_NENBUN + 107 - nen_ >= 0)
                                {
                                    ret = 107 + X_NENBUN - nen_;
                                    ret = ret + (isAddMonth ? 1 : 0);
                                }
                            }
                            break;

                        case "明": // 明治
                            {
                                if (X_NENBUN + 151 - nen_ >= 0)
                                {
                                    ret = 151 + X_NENBUN - nen_;
                                    ret = ret + (isAddMonth ? 1 : 0);
                                }
                            }
                            break;
                    }
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// 年末調整時の年齢を返す
        /// </summary>
        /// <returns></returns>
        public static int GetNenrei(string nengo_, int nen_, int tuki_, int hi, int X_NENBUN)
        {
            int ret = -1;

            try
            {
                // Only a 1 January birthday adds a year here; otherwise the arithmetic is the same
                // as GetNenreiHonin. For example, 昭 60 with X_NENBUN 5 gives 93 + 5 − 60 = 38.
                bool isAddMonth = (tuki_ == 1) && (hi == 1);

                if (nen_ > 0)
                {
                    switch (nengo_)
                    {
                        case "令": // 令和
                            {
                                if (X_NENBUN - nen_ >= 0)
                                {
                                    ret = X_NENBUN - nen_;
                                    ret = ret + (isAddMonth ? 1 : 0);
                                }
                            }
                            break;

                        case "平": // 平成
                            {
                                if (X_NENBUN + 30 - nen_ >= 0)
                                {
                                    ret = 30 + X_NENBUN - nen_;
                                    ret = ret + (isAddMonth ? 1 : 0);
                                }
                            }
                            break;

                        case "昭": // 昭和
                            {
                                if (X_NENBUN + 93 - nen_ >= 0)
                                {
                                    ret = 93 + X_NENBUN - nen_;
                                    ret = ret + (isAddMonth ? 1 : 0);
                                }
                            }
                            break;

                        case "大": // 大正
                            {
                                if (X_NENBUN + 107 - nen_ >= 0)
                                {
                                    ret = 107 + X_NENBUN - nen_;
                                    ret = ret + (isAddMonth ? 1 : 0);
                                }
                            }
                            break;

                        case "明": // 明治
                            {
                                if (X_NENBUN + 151 - nen_ >= 0)
                                {
                                    ret = 151 + X_NENBUN - nen_;
                                    ret = ret + (isAddMonth ? 1 : 0);
                                }
                            }
                            break;
                    }
                }
            }
            catch { }

            return ret;
        }

        public static void SetBirthdayEraYear(System.Data.DataRow row_, string era_, int year_, int month_, int date_, string columnNameWarekiEra_, string columnNameWarekiYear_)
        {
            // マイナンバー情報連動機能によって西暦の生年月日が格納された場合和暦に変換し、データテーブルに格納する
            if (era_ != "" && year_ < 100)
            {
                // An era with a year under 100 is taken as already wareki and stored as given,
                // without checking month or day.
                row_[columnNameWarekiEra_] = era_;
                row_[columnNameWarekiYear_] = year_;
            }
            else if (era_ == "" && 1900 <= year_ && year_ <= 2100)
            {
                // 月または日が有効でなかった場合、1日として設定する
                month_ = ((month_ >= 1 && month_ <= 12) ? month_ : 1);
                // As with the month just above, a day outside 1–31 becomes 1. A day within range
                // but past the month's end, such as 2000/2/30, fails TryParse, and the first of
                // that month is used instead.
                date_ = ((date_ >= 1 && date_ <= 31) ? date_ : 1);
                DateTime dt;
                if (!DateTime.TryParse(year_ + "/" + month_ + "/" + date_, out dt))
                {
                    dt = new DateTime(year_, month_, 1);
                }

                List<int> warekiList = new List<int>();
                // DateTimeToWareki fills the list. Only a four-entry result is used: entry 0 is
                // the era number, turned into its short name, and entry 1 is the era year. Any
                // other count clears both columns.
                Utility.DateTimeToWareki(dt, warekiList);
                if (warekiList.Count == 4)
                {
                    row_[columnNameWarekiEra_] = Utility.GengoShortString(warekiList[0]);
                    row_[columnNameWarekiYear_] = warekiList[1];
                }
                else
                {
                    row_[columnNameWarekiEra_] = "";
                    row_[columnNameWarekiYear_] = 0;
                }
            }
            else
            {
                // Every other input, such as a blank era with a year outside 1900–2100 or an era
                // with a year of 100 or more, clears the era and stores year 0.
                row_[columnNameWarekiEra_] = "";
                row_[columnNameWarekiYear_] = 0;
            }
        }
        #endregion

        #region 源泉徴収票
        /// <summary>
        /// 基礎控除の金額を返す
        /// </summary>
        /// <returns></returns>
        public static decimal GetKisoKoujo(int nenbun_, byte flg_, decimal mitsumori)
        {
            decimal resultKisoKoujo = 0;

            // Three tables, chosen by nenbun_ and flg_, all with inclusive bounds. With nenbun_ ≤
            // 8 and flg_ 0, 2,000,000 gives 880,000 and 5,000,000 gives 630,000. With a non-zero
            // flg_, the first band is 480,000 up to 24,000,000. With nenbun_ above 8, one table
            // applies whatever flg_ is: 950,000 up to 1,320,000, then 580,000 up to 23,500,000.
            // Every table gives 0 above 25,000,000.
            if (nenbun_ <= 8)
            {
                //甲欄
                if (flg_ == 0)
                {
                    if (mitsumori <= 1320000)
                    {
                        resultKisoKoujo = 950000;
                    }
                    else if (mitsumori <= 3360000)
                    {
                        resultKisoKoujo = 880000;
                    }
                    else if (mitsumori <= 4890000)
                    {
                        resultKisoKoujo = 680000;
                    }
                    else if (mitsumori <= 6550000)
                    {
                        resultKisoKoujo = 630000;
                    }
                    else if (mitsumori <= 23500000)
                    {
                        resultKisoKoujo = 580000;
                    }
                    else if (mitsumori <= 24000000)
                    {
                        resultKisoKoujo = 480000;
                    }
                    else if (mitsumori <= 24500000)
                    {
                        resultKisoKoujo = 320000;
                    }
                    else if (mitsumori <= 25000000)
                    {
                        resultKisoKoujo = 160000;
                    }
                    else
                    {
                        resultKisoKoujo = 0;
                    }
                }
                else
                {
                    if (mitsumori <= 24000000)
                    {
                        resultKisoKoujo = 480000;
                    }
                    else if (mitsumori <= 24500000)
                    {
                        resultKisoKoujo = 320000;
                    }
                    else if (mitsumori <= 25000000)
                    {
                        resultKisoKoujo = 160000;
                    }
                    else
                    {
                        resultKisoKoujo = 0;
                    }
                }
            }
            else
            {
                if (mitsumori <= 1320000)
                {
                    resultKisoKoujo = 950000;
                }
                else if (mitsumori <= 23500000)
                {
                    resultKisoKoujo = 580000;
                }
                else if (mitsumori <= 24000000)
                {
                    resultKisoKoujo = 480000;
                }
                else if (mitsumori <= 24500000)
                {
                    resultKisoKoujo = 320000;
                }
                else if (mitsumori <= 25000000)
                {
                    resultKisoKoujo = 160000;
                }
                else
                {
                    resultKisoKoujo = 0;
                }
            }

            return resultKisoKoujo;
        }

        /// <summary>
        /// 給与所得控除後の給与等の金額を返す
        /// </summary>
        /// <param name="salaryIncome_">給与所得</param>
        /// <param name="flg_">甲：0、乙：それ以外</param>
        /// <returns></returns>
        public static decimal GetAmountOfSalaryAfterDeductionOfSalaryIncome(decimal salaryIncome_, byte flg_)
        {
            decimal result = 0;

            // 甲欄
            if (flg_ == 0)
            {
                // Band limits are exclusive upper bounds. Below 651,000 the result is 0, and
                // 1,000,000 gives 350,000. In the 3.6M and 6.6M bands, income is first floored to
                // a multiple of 4,000: 2,001,500 becomes 2,000,000 × 0.7 − 80,000 = 1,320,000.
                // From 6,600,000, income × 0.9 − 1,100,000 is rounded down to 0 decimals. From
                // 8,500,000, a flat 1,950,000 is subtracted.
                if (salaryIncome_ < 651000) { result = 0; }
                else if (salaryIncome_ < 1900000) { result = salaryIncome_ - (decimal)650000; }
                else if (salaryIncome_ < 3600000) { result = decimal.Floor(salaryIncome_ / (decimal)4000) * (decimal)4000 * (decimal).7 - 80000; }
                else if (salaryIncome_ < 6600000) { result = decimal.Floor(salaryIncome_ / (decimal)4000) * (decimal)4000 * (decimal).8 - 440000; }
                else if (salaryIncome_ < 8500000) { result = Utility.RoundDown(salaryIncome_ * (decimal).9 - 1100000, 0); }
                else { result = salaryIncome_ - (decimal)1950000; }
            }
            // 乙欄
            else
            {
                // The non-zero flag starts lower: under 551,000 gives 0, then income minus 550,000
                // up to 1,618,999. Four fixed steps cover 1,619,000–1,627,999 (1,069,000 to
                // 1,074,000). Up to 1,800,000, income floored to 4,000 × 0.6 + 100,000 applies, so
                // 1,700,000 gives 1,120,000. From 1,800,000 the bands match the flag-0 branch.
                if (salaryIncome_ < 551000) { result = 0; }
                else if (salaryIncome_ < 1619000) { result = salaryIncome_ - (decimal)550000; }
                else if (salaryIncome_ < 1620000) { result = 1069000; }
                else if (salaryIncome_ < 1622000) { result = 1070000; }
                else if (salaryIncome_ < 1624000) { result = 1072000; }
                else if (salaryIncome_ < 1628000) { result = 1074000; }
                else if (salaryIncome_ < 1800000) { result = decimal.Floor(salaryIncome_ / (decimal)4000) * (decimal)4000 * (decimal).6 + 100000; }
                else if (salaryIncome_ < 3600000) { result = decimal.Floor(salaryIncome_ / (decimal)4000) * (decimal)4000 * (decimal).7 - 80000; }
                else if (salaryIncome_ < 6600000) { result = decimal.Floor(salaryIncome_ / (decimal)4000) * (decimal)4000 * (decimal).8 - 440000; }
                else if (salaryIncome_ < 8500000) { result = Utility.RoundDown(salaryIncome_ * (decimal).9 - 1100000, 0); }
                else { result = salaryIncome_ - (decimal)1950000; }
            }

            return result;
        }
        #endregion

        #region 電子データ
        /// <summary>
        /// 和暦NOをもとに相手先システム用の番号を返す。
        /// </summary>
        /// <param name="nen_">年（分）</param>
        /// <returns></returns>
        public static int GengoNoNoufushoDenshi(int nen_)
        {
            // Any positive year maps to 5, the same code GetDenshNendoCode gives for 令; zero or a
            // negative year maps to 0.
            return nen_ <= 0 ? 0 : 5;
        }

        /// <summary>
        /// 電子申告側の年度コード
        /// </summary>
        /// <param name="nengo_">年号</param>
        /// <returns></returns>
        public static int GetDenshNendoCode(string nengo_)
        {
            // An unknown era returns 0.
            if (nengo_ == "明")
            { return 1; }
            else if (nengo_ == "大")
            { return 2; }
            else if (nengo_ == "昭")
            { return 3; }
            else if (nengo_ == "平")
            { return 4; }
            else if (nengo_ == "令")
            { return 5; }
            else
            { return 0; }
        }
        #endregion

        #region システム共通関数
        /// <summary>
        /// 訂正区分名を返すメッセージを返す
        /// </summary>
        /// <param name="Option_">区分です</param>
        /// <param name="Hantei_">判定方法</param>
        /// <returns></returns>
        public static string GetTeiseikubunName(byte Option_, byte Hantei_)
        {
            string TeiseiKubunName = string.Empty;

            //判定方法1
            if (Hantei_ == 1)
            {
                // Method 1 maps 1 → 訂正 and 2 → 追加; method 2 maps 1 or 3 → 無効. The two characters
                // are separated by an ideographic space (U+3000). Any other method or value gives
                // string.Empty.
                switch (Option_)
                {
                    case (1):
                        TeiseiKubunName = "訂\u3000正";
                        break;
                    case (2):
                        TeiseiKubunName = "追\u3000加";
                        break;
                }
            }
            //判定方法2
            else if (Hantei_ == 2)
            {
                if (Option_ == 1 || Option_ == 3)
                {
                    TeiseiKubunName = "無\u3000効";
                }
            }

            return TeiseiKubunName;
        }

        /// <summary>
        /// 入力が普通になっている社員のデータをList形式で返す
        /// </summary>
        /// <param name="dm_"></param>
        /// <returns></returns>
        public static List<string> GetInputFutsuu(DataManager dm_)
        {
            List<string> fuyou = new List<string>();
            try
            {
                // A KSITYO1 row counts as entered when any of columns C69 through C88 (20 columns)
                // has non-empty text. DBNull converts to an empty string and counts as blank,
                // while "0" counts as entered. The VIEWIDX of each such row is collected in
                // VIEWIDX order. A missing column throws, and the catch returns whatever was
                // collected so far.
                System.Data.DataRow[] rows = dm_.T.Tables["KSITYO1"].Select("", "VIEWIDX");

                if (rows.Length > 0)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        bool isInput = false;

                        for (int j = 69; j <= 88; j++)
                        {
                            string tmpFm = string.Format("C{0}", j.ToString());

                            if (!string.IsNullOrEmpty(rows[i][tmpFm].ToString()))
                            {
                                isInput = true;
                                break;
                            }
                        }

                        if (isInput)
                        {
                            fuyou.Add(rows[i]["VIEWIDX"].ToString());
                        }
                    }
                }
            }
            catch { }

            return fuyou;
        }
        #endregion

        #region 日付 / 和暦
        /// <summary>
        /// 日付が入力されていないかどうか
        /// </summary>
        public static bool IsBlankDateEntered(string abbrevEraName, int year, int month, int day)
        {
            // True only when all four parts are empty or zero. A date with some parts filled is
            // not blank and is left to IsInvalidDateEntered.
            return string.IsNullOrEmpty(abbrevEraName) && year == 0 && month == 0 && day == 0;
        }

        /// <summary>
        /// 不正な日付が入力されているかどうか
        /// </summary>
        public static bool IsInvalidDateEntered(string abbrevEraName, int year, int month, int day)
        {
            // 入力が空の場合はエラー
            if (string.IsNullOrEmpty(abbrevEraName)) return true;

            // The era is turned into its number and passed to the converter as is; the round trip
            // below decides validity.
            int gengoNo = Utility.GengoNo(abbrevEraName);

            // 再変換した時に入れ替わらない日付になっているかどうか使って不正な日付を識別する
            DateTime date;
            try
            {
                // A conversion that throws or returns DateTime.MinValue counts as invalid.
                date = Utility.WarekiToDateTime(gengoNo, year, month, day);
                if (date == System.DateTime.MinValue) return true;
            }
            catch
            {
                // 不正な日付を受け付けた場合は例外が出る
                return true;
            }

            List<int> retList = new List<int>();
            // Converting back must give four entries equal to the input era number, year, month
            // and day. If the converter accepted an input by rolling it over into another date,
            // the result comes back different and the input is reported invalid.
            Utility.DateTimeToWareki(date, retList);

            if (retList.Count != 4) return true;
            return (gengoNo != retList[0] || year != retList[1] || month != retList[2] || day != retList[3]);
        }

        /// <summary>
        /// 終了時点が開始時点より前かどうか
        /// </summary>
        public static bool IsEndDateBeforeStartDate(string sAbbrevEraName, int sYear, int sMonth, int sDay,
                                                    string eAbbrevEraName, int eYear, int eMonth, int eDay)
        {
            // If either date is invalid the result is false, so an invalid pair is never reported
            // as ending early; validity must be checked separately.
            if (IsInvalidDateEntered(sAbbrevEraName, sYear, sMonth, sDay) || IsInvalidDateEntered(eAbbrevEraName, eYear, eMonth, eDay))
            {
                return false;
            }

            int sGengoNo = Utility.GengoNo(sAbbrevEraName);
            int eGengoNo = Utility.GengoNo(eAbbrevEraName);

            DateTime sDate = Utility.WarekiToDateTime(sGengoNo, sYear, sMonth, sDay);
            DateTime eDate = Utility.WarekiToDateTime(eGengoNo, eYear, eMonth, eDay);

            // Equal dates give false; only a strictly earlier end date gives true.
            return eDate.CompareTo(sDate) < 0;
        }
        #endregion

        #region その他
        /// <summary>
        /// intに変換できない場合は0を返す
        /// </summary>
        /// <param name="value_"></param>
        /// <returns></returns>
        public static decimal ToInt(object value_)
        {
            try
            {
                int iValue;
                // Returns the int as a decimal. A null value_ throws in ToString and the catch
                // gives 0. Text that is not a whole number within int range, such as "12.5" or
                // "3000000000", also gives 0.
                if (int.TryParse(value_.ToString(), out iValue))
                {
                    return iValue;
                }
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// decimalに変換できない場合は0を返す
        /// </summary>
        /// <param name="value_"></param>
        /// <returns></returns>
        public static decimal ToDecimal(object value_)
        {
            try
            {
                decimal dValue;
                // Parsing uses the current culture's number format. Null or unparsable input gives
                // 0, so a stored 0 and bad input look the same to the caller.
                if (decimal.TryParse(value_.ToString(), out dValue))
                {
                    return dValue;
                }
            }
            catch { }

            return 0;
        }


        /// <summary>
        /// 指定した文字列を半角で指定した文字数に達するまで改行を入れる
        /// </summary>
        /// <param name="StrMoji_">対象の文字列</param>
        /// <param name="MojiLen_">文字数</param>
        /// <returns>改行が入力された文字列</returns>
        public static string MojiLineChanges(string StrMoji_, int MojiLen_)
        {
            string work1 = string.Empty;
            string work2 = string.Empty;
            int sPos = 0;
            int S_Loop = 0;
            // Widths are measured in Shift_JIS bytes, with MojiLen_ counted in full-width
            // characters, so each line may hold MojiLen_ × 2 bytes.
            System.Text.Encoding ucode = System.Text.Encoding.GetEncoding("Shift_JIS");

            //作業文字列に対象の文字列をセットする
            work1 = StrMoji_;

            //文字列が空であればそのまま返す
            if (work1 == string.Empty)
            {
                return StrMoji_;
            }

            //文字数が設定以上であれば改行を入れて返す
            if (ucode.GetByteCount(StrMoji_) > MojiLen_ * 2)
            {
                // The line count is the byte total divided by the line size, rounded up: 25 bytes
                // with MojiLen_ 5 (10 bytes per line) gives 3 lines. Lines are joined with "\n\r"
                // and the last has no separator. Strings that fit on one line come back unchanged.
                try
                {
                    //何行あるか割り出す
                    S_Loop = ucode.GetByteCount(StrMoji_) % (MojiLen_ * 2) == 0 ? ucode.GetByteCount(StrMoji_) / (MojiLen_ * 2) : ucode.GetByteCount(StrMoji_) / (MojiLen_ * 2) + 1;

                    //行数分ループさせながら文字を改行列に入れる
                    for (int i = 0; i < S_Loop; i++)
                    {
                        //行数が最終行でない場合最終行に改行を入れる
                        if (i != S_Loop - 1)
                        {
                            work2 = work2 + MojiSubString(ref sPos, MojiLen_, work1) + "\n\r";
                        }
                        else
                        {
                            work2 += MojiSubString(ref sPos, MojiLen_, work1);
                        }
                    }
                }
                catch { }
            }
            else
            {
                return StrMoji_;
            }

            return work2;
        }

        /// <summary>
        /// 指定の長さの文字列を返す
        /// </summary>
        private static string MojiSubString(ref int Start_, int MojiLen_, string Moji_)
        {
            int iSet = 0;
            int L = 0;
            string strM = string.Empty;

            System.Text.Encoding ucode = System.Text.Encoding.GetEncoding("Shift_JIS");

            try
            {
                // Characters are taken while the running byte total stays within MojiLen_ × 2. The
                // loop overshoots by one character, and L − 1 drops it. With MojiLen_ 2 and "あいう"
                // from position 0, the totals run 2, 4, 6, so "あい" is returned and Start_ moves to
                // 2. Start_ is advanced through ref, which lets consecutive calls walk the string.
                while (iSet <= MojiLen_ * 2)
                {
                    // At the end of the string, L is bumped once so that the same L − 1 trim keeps
                    // every remaining character; the last call on "う" returns "う".
                    if (Moji_.Length <= Start_ + L)
                    {
                        L = L + 1;
                        break;
                    }

                    iSet += ucode.GetByteCount(Moji_.Substring(Start_ + L, 1));
                    L = L + 1;
                }

                strM = Moji_.Substring(Start_, L - 1);
                Start_ = Start_ + L - 1;
            }
            catch { }

            return strM;
        }

        /// <summary>
        /// 税務署力パラメータ用の文字列を作成する
        /// </summary>
        /// <param name="Str_">文字列</param>
        /// <param name="MojiLine_">文字列の幅</param>
        /// <param name="Right_">右寄せかどうか</param>
        /// <returns></returns>
        public static string ZeimushoNumber(string Str_, int MojiLine_, bool Right_)
        {
            string retStr = string.Empty;
            string work = string.Empty;

            System.Text.Encoding sjis = System.Text.Encoding.GetEncoding("Shift_JIS");

            try
            {
                // 指定の文字列がなければそのまま返す
                if (Str_ == string.Empty)
                {
                    return Str_;
                }

                // 空白以外を流す
                for (int i = 0; i < Str_.Length; i++)
                {
                    // Any character whose Shift_JIS code is 32 or 33088 is dropped wherever it
                    // appears, not only at the ends, so "12 3" becomes "123".
                    work = Str_.Substring(i, 1);

                    // シフトコード32は半角空白、33088は全角空白
                    if (ToShiftCode(work) != 32 && ToShiftCode(work) != 33088)
                    {
                        retStr += work;
                    }
                }

                // Only strings no longer than MojiLine_ are left-padded with half-width spaces to
                // exactly MojiLine_ characters; "123" with width 5 becomes "  123". Longer strings
                // are returned without padding or truncation. Padding counts characters, not
                // bytes.
                if (retStr.Length <= MojiLine_)
                {
                    // 右寄せで文字数が足りない場合半角で文字数に達するまで空白を入れる
                    retStr = retStr.PadLeft(MojiLine_);
                }
            }
            catch { }

            return retStr;
        }

        /// <summary>
        /// 文字のシフトJISコードの取得
        /// </summary>
        /// <param name="Str_">対象の文字</param>
        /// <returns>対象の文字のシフトJISコード</returns>
        private static int ToShiftCode(string Str_)
        {
            System.Text.Encoding ucode = System.Text.Encoding.Unicode;
            System.Text.Encoding scode = System.Text.Encoding.GetEncoding("shift_jis");

            if (Str_ == string.Empty)
            {
                return 0;
            }

            // Encoding.Unicode is UTF-16 little-endian, so ucodeBuffer[1] is the high byte of the
            // code unit; the bytes are then converted to Shift_JIS.
            byte[] ucodeBuffer = ucode.GetBytes(Str_);
            // A one-byte Shift_JIS result is returned as that byte when the UTF-16 high byte is
            // 0x00 or 0xFF (the half-width forms block). Any other one-byte result, such as the
            // replacement byte for a character Shift_JIS cannot hold, gives -1.
            byte[] scodeBuffer = System.Text.Encoding.Convert(ucode, scode, ucodeBuffer);

            // 半角のチェック
            if (scodeBuffer.Length == 1 && ucodeBuffer[1] == 0)
            { return scodeBuffer[0]; }
            // 半角空白切り替え
            else if (scodeBuffer.Length == 1 && ucodeBuffer[1] == 255)
            { return scodeBuffer[0]; }
            // 全角切り捨て
            else if (scodeBuffer.Length == 1 && ucodeBuffer[1] != 0)
            { return -1; }

            // Two-byte codes are reversed so that BitConverter, reading little-endian on
            // little-endian machines, gives lead byte × 256 + trail byte. The full-width space,
            // bytes 0x81 0x40, becomes 0x8140 = 33088. Only the first two bytes are read.
            Array.Reverse(scodeBuffer);

            return BitConverter.ToUInt16(scodeBuffer, 0);
        }

        /// <summary>
        /// 摘要欄合計を行う中継関数
        /// </summary>
        /// <param name="Field_">フィールド</param>
        /// <param name="StyleName_">フォーム名</param>
        /// <param name="dm_">dataManager</param>
        /// <returns>入力文字の有無</returns>
        public static bool Gokei_Check(string Field_, string StyleName_, DataManager dm_)
        {
            // Returns true as soon as any listed field for the given style holds input. Returns
            // false if none does or if StyleName_ is not one of the four handled. Field names are
            // the style prefix + "_T_" + Field_ + group_row_item; with Field_ "X", group 1, row 1,
            // item 3 reads GHOTEI_T_X1_1_3. Two tests are used: most fields count only when
            // non-empty and not "0", while 合計対象 fields and the listed exceptions count whenever
            // non-empty.
            switch (StyleName_)
            {
                // 控除対象配偶者及び扶養親族等
                case "GHOTEI":
                    for (int i = 1; i <= 14; i++)
                    {
                        // Item 8 of group 1 is skipped. Item 4 uses the non-empty test, so a "0"
                        // there still returns true.
                        if (i == 8)
                        {
                            continue;
                        }

                        // 4行目に対しては処理を変更する
                        if (i == 4)
                        {
                            // 控除対象
                            if (dm_["GHOTEI_T_" + Field_ + "1_1_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                        else
                        {
                            if (dm_["GHOTEI_T_" + Field_ + "1_1_" + i.ToString()].S != "0" &&
                                dm_["GHOTEI_T_" + Field_ + "1_1_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                    }

                    for (int i = 1; i <= 11; i++)
                    {
                        if (dm_["GHOTEI_T_" + Field_ + "2_1_" + i.ToString()].S != "0" &&
                            dm_["GHOTEI_T_" + Field_ + "2_1_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    // 合計対象
                    if (dm_["GHOTEI_T_" + Field_ + "2_2_1"].S != string.Empty)
                    { return true; }

                    for (int i = 1; i <= 6; i++)
                    {
                        if (dm_["GHOTEI_T_" + Field_ + "3_1_" + i.ToString()].S != "0" &&
                            dm_["GHOTEI_T_" + Field_ + "3_1_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    // 合計対象
                    if (dm_["GHOTEI_T_" + Field_ + "3_2_1"].S != string.Empty)
                    { return true; }

                    // Group 4 rows 1–4 have ten items each, row 5 has five, and row 6 is a single
                    // non-empty test.
                    for (int i = 1; i <= 4; i++)
                    {
                        for (int j = 1; j <= 10; j++)
                        {
                            // 16歳未満扶養親族
                            if (dm_["GHOTEI_T_" + Field_ + "4_" + i.ToString() + "_" + j.ToString()].S != "0" &&
                                dm_["GHOTEI_T_" + Field_ + "4_" + i.ToString() + "_" + j.ToString()].S != string.Empty)
                            { return true; }
                        }
                    }

                    for (int i = 1; i <= 5; i++)
                    {
                        if (dm_["GHOTEI_T_" + Field_ + "4_5_" + i.ToString()].S != "0" &&
                            dm_["GHOTEI_T_" + Field_ + "4_5_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    // 16歳未満扶養親族 合計対象
                    if (dm_["GHOTEI_T_" + Field_ + "4_6_1"].S != string.Empty)
                    { return true; }

                    for (int i = 1; i <= 4; i++)
                    {
                        // 障害者
                        if (dm_["GHOTEI_T_" + Field_ + "5_1_" + i.ToString()].S != "0" &&
                            dm_["GHOTEI_T_" + Field_ + "5_1_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    // 合計対象
                    if (dm_["GHOTEI_T_" + Field_ + "5_2_1"].S != string.Empty)
                    { return true; }

                    for (int i = 1; i <= 4; i++)
                    {
                        // 特別障害者
                        if (dm_["GHOTEI_T_" + Field_ + "6_1_" + i.ToString()].S != "0" &&
                            dm_["GHOTEI_T_" + Field_ + "6_1_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    // 合計対象
                    if (dm_["GHOTEI_T_" + Field_ + "6_2_1"].S != string.Empty)
                    { return true; }

                    for (int i = 1; i <= 4; i++)
                    {
                        // 同居特別障害者
                        if (dm_["GHOTEI_T_" + Field_ + "7_1_" + i.ToString()].S != "0" &&
                            dm_["GHOTEI_T_" + Field_ + "7_1_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    for (int i = 1; i <= 2; i++)
                    {
                        // 合計対象
                        if (dm_["GHOTEI_T_" + Field_ + "7_2_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }
                    break;

                case "GHKYJU":
                    // Items 8 and 10 of group 1 are skipped, and items 4 and 9 use the non-empty
                    // test. In group 2, rows 1–3 check ten items, rows 4–5 five, row 11 one, rows
                    // 6–8 two, and rows 9 and 10 one each. Group 3 ends with a non-empty test.
                    for (int i = 1; i <= 10; i++)
                    {
                        if (i == 8 || i == 10)
                        {
                            continue;
                        }

                        // 控除対象
                        if (i == 4 || i == 9)
                        {
                            if (dm_["GHKYJU_T_" + Field_ + "1_1_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                        else
                        {
                            if (dm_["GHKYJU_T_" + Field_ + "1_1_" + i.ToString()].S != "0" &&
                                dm_["GHKYJU_T_" + Field_ + "1_1_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                    }

                    for (int j = 1; j <= 3; j++)
                    {
                        for (int i = 1; i <= 10; i++)
                        {
                            if (dm_["GHKYJU_T_" + Field_ + "2_" + j.ToString() + "_" + i.ToString()].S != "0" &&
                                dm_["GHKYJU_T_" + Field_ + "2_" + j.ToString() + "_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                    }

                    for (int j = 4; j <= 5; j++)
                    {
                        for (int i = 1; i <= 5; i++)
                        {
                            if (dm_["GHKYJU_T_" + Field_ + "2_" + j.ToString() + "_" + i.ToString()].S != "0" &&
                                dm_["GHKYJU_T_" + Field_ + "2_" + j.ToString() + "_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                    }

                    if (dm_["GHKYJU_T_" + Field_ + "2_11_1"].S != "0" &&
                        dm_["GHKYJU_T_" + Field_ + "2_11_1"].S != string.Empty)
                    { return true; }

                    for (int j = 6; j <= 8; j++)
                    {
                        for (int i = 1; i <= 2; i++)
                        {
                            if (dm_["GHKYJU_T_" + Field_ + "2_" + j.ToString() + "_" + i.ToString()].S != "0" &&
                                dm_["GHKYJU_T_" + Field_ + "2_" + j.ToString() + "_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                    }

                    // 寡婦
                    if (dm_["GHKYJU_T_" + Field_ + "2_9_1"].S != "0" &&
                        dm_["GHKYJU_T_" + Field_ + "2_9_1"].S != string.Empty)
                    { return true; }

                    // 寡夫
                    if (dm_["GHKYJU_T_" + Field_ + "2_10_1"].S != "0" &&
                        dm_["GHKYJU_T_" + Field_ + "2_10_1"].S != string.Empty)
                    { return true; }

                    // 合計対象
                    if (dm_["GHKYJU_T_" + Field_ + "3_1_1"].S != string.Empty)
                    { return true; }
                    break;

                case "GHFUDO":
                    // Items 4 and 6 are skipped, and items 5 and 7 use the non-empty test. In
                    // group 2, rows 1, 2, 4 and 5 check items 1–4, while rows 3 and 6 check only
                    // items 1, 2 and 4.
                    for (int i = 1; i <= 10; i++)
                    {
                        if (i == 4 || i == 6)
                        {
                            continue;
                        }

                        // 控除対象
                        if (i == 5 || i == 7)
                        {
                            if (dm_["GHFUDO_T_" + Field_ + "1_1_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                        else
                        {
                            if (dm_["GHFUDO_T_" + Field_ + "1_1_" + i.ToString()].S != "0" &&
                                dm_["GHFUDO_T_" + Field_ + "1_1_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                    }

                    foreach (int j in new int[] { 1, 2, 4, 5 })
                    {
                        for (int i = 1; i <= 4; i++)
                        {
                            if (dm_["GHFUDO_T_" + Field_ + "2_" + j.ToString() + "_" + i.ToString()].S != "0" &&
                                dm_["GHFUDO_T_" + Field_ + "2_" + j.ToString() + "_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                    }

                    foreach (int j in new int[] { 3, 6 })
                    {
                        foreach (int i in new int[] { 1, 2, 4 })
                        {
                            if (dm_["GHFUDO_T_" + Field_ + "2_" + j.ToString() + "_" + i.ToString()].S != "0" &&
                                dm_["GHFUDO_T_" + Field_ + "2_" + j.ToString() + "_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                    }

                    // 合計対象
                    if (dm_["GHFUDO_T_" + Field_ + "3_1_1"].S != string.Empty)
                    { return true; }
                    break;

                // 配当の支払を受ける者
                case "GHAITO":
                    // Group 1 checks only items 1–3, 13–16 and 18; items 4–12, 17 and 19 are
                    // skipped, and items 13 and 18 use the non-empty test. Group 2 rows 1 to 8
                    // check six, two, six, four, six, two, six and four items. The last check is
                    // item 3_2_1.
                    for (int i = 1; i <= 19; i++)
                    {
                        if ((i >= 4 && i <= 12) || i == 17 || i == 19)
                        {
                            continue;
                        }

                        // 配当の支払を受ける者
                        if (i == 13 || i == 18)
                        {
                            if (dm_["GHAITO_T_" + Field_ + "1_1_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                        else
                        {
                            if (dm_["GHAITO_T_" + Field_ + "1_1_" + i.ToString()].S != "0" &&
                                dm_["GHAITO_T_" + Field_ + "1_1_" + i.ToString()].S != string.Empty)
                            { return true; }
                        }
                    }

                    for (int i = 1; i <= 6; i++)
                    {
                        if (dm_["GHAITO_T_" + Field_ + "2_1_" + i.ToString()].S != "0" &&
                            dm_["GHAITO_T_" + Field_ + "2_1_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    for (int i = 1; i <= 2; i++)
                    {
                        if (dm_["GHAITO_T_" + Field_ + "2_2_" + i.ToString()].S != "0" &&
                            dm_["GHAITO_T_" + Field_ + "2_2_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    for (int i = 1; i <= 6; i++)
                    {
                        if (dm_["GHAITO_T_" + Field_ + "2_3_" + i.ToString()].S != "0" &&
                            dm_["GHAITO_T_" + Field_ + "2_3_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    for (int i = 1; i <= 4; i++)
                    {
                        if (dm_["GHAITO_T_" + Field_ + "2_4_" + i.ToString()].S != "0" &&
                            dm_["GHAITO_T_" + Field_ + "2_4_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    for (int i = 1; i <= 6; i++)
                    {
                        if (dm_["GHAITO_T_" + Field_ + "2_5_" + i.ToString()].S != "0" &&
                            dm_["GHAITO_T_" + Field_ + "2_5_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    for (int i = 1; i <= 2; i++)
                    {
                        if (dm_["GHAITO_T_" + Field_ + "2_6_" + i.ToString()].S != "0" &&
                            dm_["GHAITO_T_" + Field_ + "2_6_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    for (int i = 1; i <= 6; i++)
                    {
                        if (dm_["GHAITO_T_" + Field_ + "2_7_" + i.ToString()].S != "0" &&
                            dm_["GHAITO_T_" + Field_ + "2_7_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    for (int i = 1; i <= 4; i++)
                    {
                        if (dm_["GHAITO_T_" + Field_ + "2_8_" + i.ToString()].S != "0" &&
                            dm_["GHAITO_T_" + Field_ + "2_8_" + i.ToString()].S != string.Empty)
                        { return true; }
                    }

                    // 合計対象
                    if (dm_["GHAITO_T_" + Field_ + "3_2_1"].S != string.Empty)
                    { return true; }
                    break;
            }

            // Reached only when no field in the style had input, or when the style is unknown.
            return false;
        }

        /// <summary>
        /// 電子申告 支払調書用の支払を受ける者が空のときに対象の従業員の名前を返す
        /// </summary>
        /// <param name="VIEWIDX_">従業員の番号</param>
        /// <returns></returns>
        public static string SyainName(DataManager dm_, int VIEWIDX_)
        {
            try
            {
                // The filter is built from an int, so it needs no quoting. Only the first matching
                // employee's C14 is returned. A DBNull C14 fails the string cast, and the catch
                // returns an empty string, the same as no match.
                System.Data.DataRow[] row = dm_.T.Tables["KSYAIN1"].Select("C1 = " + VIEWIDX_.ToString());

                if (row.Length != 0)
                {
                    return (string)row[0]["C14"];
                }
            }
            catch { }

            return string.Empty;
        }

        /// <summary>
        /// 電子申告 支払調書用の支払を受ける者が空のときに対象の従業員の名前を返す
        /// </summary>
        /// <param name="VIEWIDX_">従業員の番号</param>
        /// <returns></returns>
        public static string TeiseiName(DataManager dm_, int VIEWIDX_)
        {
            try
            {
                // Same lookup against KOBETU7 by VIEWIDX, returning C1200. No match or a DBNull
                // value gives an empty string.
                System.Data.DataRow[] row = dm_.T.Tables["KOBETU7"].Select("VIEWIDX = " + VIEWIDX_.ToString());

                if (row.Length != 0)
                {
                    return (string)row[0]["C1200"];
                }
            }
            catch { }

            return string.Empty;
        }

        /// <summary>
        /// 指定の文字列の長さをバイト数で返す
        /// </summary>
        /// <param name="str_"></param>
        /// <returns></returns>
        public static int GetStringByteSize(string str_)
        {
            try
            {
                // Code page 932 is Shift_JIS, so half-width characters count 1 byte and full-width
                // ones 2: "ｱA" is 2 and "あA" is 3. A null string throws in GetByteCount, and the
                // catch returns 0; it does the same if the code page is unavailable.
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding(932);

                return enc.GetByteCount(str_);
            }
            catch (Exception)
            {

            }

            return 0;
        }

        /// <summary>
        /// 指定したバイト数がオーバーしていた場合指定の文字数で「...」
        /// </summary>
        /// <param name="value_">対象の文字列</param>
        /// <param name="maxLength_">指定のバイト数</param>
        /// <returns></returns>
        public static string EditTextEllipsis(string value_, int maxLength_)
        {
            string str = value_;

            try
            {
                // Strings within maxLength_ bytes are returned unchanged.
                if (GetStringByteSize(str) > maxLength_)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    int count = 0;

                    for (int i = 0; i < str.Length; i++)
                    {
                        string strItem = str[i].ToString();
                        int size = GetStringByteSize(strItem);

                        // Characters are appended while the total stays within maxLength_ − 3,
                        // leaving room for the three-byte "...". With maxLength_ 10, "あいうえおか" (12
                        // bytes) keeps あいう (6 bytes; adding え would make 8 > 7) and returns
                        // "あいう...", 9 bytes in all.
                        if (count + size <= (maxLength_ - 3))
                        {
                            sb.Append(strItem);
                            count += size;
                        }
                        else
                        {
                            sb.Append("...");
                            break;
                        }
                    }

                    str = sb.ToString();
                }
            }
            catch { }

            return str;
        }

        /// <summary>
        /// 文字を指定の文字数未満で分ける
        /// </summary>
        /// <param name="inStr"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string[] mbStrSplit(string inStr, int length)
        {
            List<string> outStrings = new List<string>();
            string outStr = "";

            if (inStr == null || length < 1)
            {
                // Null input or a length below 1 gives one empty string. No path returns an empty
                // array: a fitting string is returned alone, and the final check below adds "" if
                // nothing was collected.
                outStrings.Add("");
                return outStrings.ToArray();
            }

            // A string that fits in length bytes is returned whole as the only element.
            if (GetStringByteSize(inStr) <= length)
            {
                return new string[] { inStr };
            }

            for (int i = 0; i < inStr.Length; i++)
            {
                string tmpStr = inStr[i].ToString();
                // Pieces grow one character at a time, measured in Shift_JIS bytes. A piece that
                // reaches exactly length bytes is closed with that character; one that would pass
                // length is closed without it, and that character starts the next piece. With
                // length 4, "あいう" gives "あい" then "う", and "aあい" gives "aあ" then "い". With length
                // 1, a full-width character emits an empty piece before forming its own 2-byte
                // piece.
                int mblength = GetStringByteSize(outStr) + GetStringByteSize(tmpStr);

                if (mblength == length)
                {
                    outStrings.Add(outStr + tmpStr);
                    outStr = "";
                }
                else if (mblength > length)
                {
                    outStrings.Add(outStr);
                    outStr = tmpStr;
                }
                else
                {
                    outStr = outStr + tmpStr;
                }
            }

            if (!outStr.Equals(""))
            {
                outStrings.Add(outStr);
            }

            if (outStrings.Count == 0)
            {
                outStrings.Add("");
            }

            return outStrings.ToArray();
        }

        /// <summary>
        /// 摘要欄の印字順を取得
        /// </summary>
        /// <returns>0:空欄、2:摘要のみ、3:訂正のみ、5:訂正+摘要</returns>
        public static int GetTekiyoHyoji(System.Data.DataRow row_, string ColumnName1_, string ColumnName2_, string ColumnName3_, string ColumnName4_, string ColumnName5_)
        {
            // Three correction columns and two text columns are trimmed and tested for emptiness;
            // DBNull becomes an empty string. The result is 3 when only correction columns have
            // text, 2 when only text columns do, 5 when both do, and 0 when none does. Column
            // names are passed in, so the same rule serves different tables.
            string teisei1 = row_[ColumnName1_].ToString().Trim();
            string teisei2 = row_[ColumnName2_].ToString().Trim();
            string teisei3 = row_[ColumnName3_].ToString().Trim();
            string tekiyo = row_[ColumnName4_].ToString().Trim();
            string other = row_[ColumnName5_].ToString().Trim();

            // 訂正印欄必要
            if ((teisei1 != "" || teisei2 != "" || teisei3 != "")
                && tekiyo == "" && other == "")
            {
                return 3;
            }
            // 摘要欄必要
            else if (teisei1 == "" && teisei2 == "" && teisei3 == ""
                && (tekiyo != "" || other != ""))
            {
                return 2;
            }
            // 摘要欄欄両方必要
            else if ((teisei1 != "" || teisei2 != "" || teisei3 != "")
                && (tekiyo != "" || other != ""))
            {
                return 5;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 摘要欄の文字列に応じて印刷サイズを判定する
        /// </summary>
        public static void JudgeTekiyoFontSize(System.Data.DataRow row_, ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, string ColumnName1_, string ColumnName2_, string ColumnName3_)
        {
            int printLine = (outrec_.FieldName.要素１ != "" && outrec_.FieldName.要素１ != null ? int.Parse(outrec_.FieldName.要素１) : 0);

            float newFontSize = outrec_.Font.Size;

            // 摘要欄の第1.2.3行文字列のbyte数を取得
            int retLength1 = GetStringByteSize((string)row_[ColumnName1_]);
            int retLength2 = GetStringByteSize((string)row_[ColumnName2_]);
            // Each text line is measured in Shift_JIS bytes. An empty ColumnName3_ substitutes 60,
            // which never exceeds the limit, so only two lines are checked in that case. Any line
            // over 60 bytes sets size 1.45 in the font's own unit; otherwise the size stays as it
            // is. The string casts throw on DBNull, and nothing here catches that.
            int retLength3 = (ColumnName3_ != "" ? GetStringByteSize((string)row_[ColumnName3_]) : 60);

            if (retLength1 > 60 || retLength2 > 60 || retLength3 > 60)
            {
                newFontSize = (float)1.45;
            }

            // A new Font is built only when the size actually changes. It keeps the family, style,
            // unit, GDI charset and vertical flag of the old one.
            if (newFontSize != outrec_.Font.Size)
            {
                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, newFontSize, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
            }
        }


        /// <summary>
        /// マイナンバーをマスク処理して印刷する
        /// </summary>
        /// <param name="outrec_"></param>
        /// <param name="injiSettei_"></param>
        public static void MaskMynumberPRINT(string id_, ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, int injiSettei_)
        {
            // injiSettei_ 1 replaces each ASCII digit 0–9 in the first text line with an asterisk.
            // 2 turns printing of the record off. Any other value leaves the record as it is.
            switch (injiSettei_)
            {
                case 1: // マスクするならマスク処理して印字
                    string mask;
                    if (outrec_.Font.FontFamily.Name == "OCRB")
                    {
                        mask = "＊"; outrec_.Text[0] = outrec_.Text[0].Replace(" ", "　"); // OCR系フォントの場合は全角スペース処理のみ行っておく。
                    }
                    else
                    {
                        mask = "*";
                    }
                    outrec_.Text[0] = System.Text.RegularExpressions.Regex.Replace(outrec_.Text[0], "[0-9]", mask);
                    break;

                case 2: // マスクするならスキップ
                    outrec_.IsPrint = false;
                    break;

                default: // マスクしないなら何もしない
                    break;
            }
        }

        public static string GetMynumber(ref Lambda.Print.OutRecClass outrec_, string id_, DataManager dm_)
        {
            string mynumber = "";

            if (id_ != "")
            {
                // 印刷条件判定行に個別判定としてクラウドを指定することが出来る
                if (outrec_.Jyoken.個別判定要素.IndexOf("クラウド") == -1)
                {
                    // IsPrint is set from the storage mode whether or not a number is found. A
                    // record whose condition mentions クラウド prints only in cloud mode (X_Cloud 1);
                    // any other prints only in local mode (X_Cloud 0).
                    outrec_.IsPrint = dm_["X_Cloud"].I == 0; // ローカル
                }
                else
                {
                    outrec_.IsPrint = dm_["X_Cloud"].I == 1; // クラウド
                }

                // Local mode reads the NUMBER1 table of the cipher DataManager. Single quotes in
                // id_ are doubled so the Select filter literal stays valid, and the first match's
                // mynumber column is returned. Cloud mode reads dm_.myHash instead and returns the
                // first element of the stored array. An X_Cloud other than 0 or 1, a blank id_, or
                // no match gives an empty string.
                if (dm_["X_Cloud"].I == 0)
                {
                    System.Data.DataRow[] numberRow = dm_.CipherD.T.Tables["NUMBER1"].Select("mynumber_id" + " = '" + (id_ == null ? null : id_.Replace("'", "''")) + "'");

                    if (numberRow.Length != 0)
                    {
                        mynumber = numberRow[0]["mynumber"].ToString();
                    }
                }
                else if (dm_["X_Cloud"].I == 1)
                {
                    // MYNUMBER参照処理は印刷のたび何度も回るので重い
                    string[] mn;
                    mynumber = dm_.myHash.TryGetValue(id_, out mn) ? mn[0] : "";
                }
            }

            return mynumber;
        }

        /// <summary>
        /// 内訳書作成で出力する所得税等の欄を返す
        /// </summary>
        /// <param name="value_"></param>
        /// <returns></returns>
        public static string GetNentyoKubun(string value_)
        {
            // Maps the stored codes "0" to "3" to their column names. Any other text, including
            // null, gives an empty string.
            switch (value_)
            {
                case "0": return "甲欄";
                case "1": return "甲欄(年調なし)";
                case "2": return "乙欄";
                case "3": return "丙欄";
                default: return "";
            }
        }
        #endregion

        #endregion

    }
}
