/*
 * Imports delimited text files (comma-separated .csv or tab-separated .txt) into the application's
 * data tables, or writes those tables out to such files, depending on the TextIO mode passed to
 * the constructor. MakeIOTable turns the title, identifier and mapping constants into one
 * TextIODef per data kind and one TextIOTable per file, pairing each file name with its checkbox;
 * the 18 KMESAI files share one definition but each gets its own month-specific mapping. On OK,
 * Execute checks the selection, the folder and the files, then runs CheckInput followed by
 * InputExecute for reading, or OutPutExecute for writing. CheckInput stores per-file state on each
 * TextIOTable (field list, identifier list, identifier row, non-empty data rows) that InputExecute
 * reuses, so CheckInput must always run first on the same files. In the file, a row of identifiers
 * such as B001 decides which database field each column feeds, so the column order in the file
 * does not matter.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static Hand.Fendevio.Hotei37.DB;
using System.Globalization;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Microsoft.VisualBasic.FileIO;
using ValueType = Hand.Fendevio.Lambda.Controls.ValueType;

namespace Hand.Fendevio.Hotei37
{
    public partial class FormTextIO : FormDialogBaseHotei
    {
        private DataManager D;
        private CalcManager C;
        /// <summary>
        /// One entry per file this dialog can handle, in processing order. CheckInput writes parse
        /// state onto these entries and InputExecute reads it back, so both must walk this same
        /// list without rebuilding it in between.
        /// </summary>
        private List<TextIOTable> IOTable = new List<TextIOTable>();
        /// <summary>
        /// Definitions built in MakeIOTable. One definition can back several IOTable entries (all
        /// KMESAI files share one), so the forms and table names that SetFormMDI caches on a
        /// definition are shared by all of those files.
        /// </summary>
        private List<TextIODef> IODef = new List<TextIODef>();
        private TextIO Type;
        /// <summary>
        /// Result of the last Execute call, set in buttonOK_Click; the dialog only closes with OK
        /// while this is true. It starts true, so it keeps that value whenever Execute is skipped.
        /// </summary>
        private bool IsEnd = true;
        /// <summary>
        /// Owner passed to the constructor; cast to FormMain after a successful run (to redraw its
        /// children) and when the dialog closes (to detach it).
        /// </summary>
        private object Sender = new object();
        private const int PROGRESS_INCREMENT = 5;
        /// <summary>
        /// Header text written as the first line on export and used as column captions in error
        /// messages. Each comma-separated title matches, by position, the identifier at the same
        /// position in the matching *_IDENTIFIER_CSV list, e.g. the third KSITYO title pairs with
        /// A002.
        /// </summary>
        private const string KSITYO_TITLE_CSV = @"市町村名,指定番号,郵便番号(前),郵便番号(後),提出先名称(上段),提出先名称(下段),提出先所在地(上段),提出先所在地(下段)";
        private const string KSYAIN_TITLE_CSV = @"社員No.,氏名,氏名(カナ),所属,役職名,法人役員該当,生年月日,郵便番号(前),郵便番号(後),住所(上段),住所(下段),提出市町村,住民税の徴収方法,普通徴収の切替理由(符号),普通徴収の切替理由(退職予定日等),年調区分,配偶者の有無,世帯主氏名,世帯主続柄,入社年月日,退職年月日";
        /// <summary>
        /// Same titles as KSYAIN_TITLE_CSV plus two more at the end, matching B022 and B023 in the
        /// longer identifier list; MakeIOTable picks one of the two sets.
        /// </summary>
        private const string KSYAIN_TITLE_CSV_NENCHO_DATA_IMPORT = @"社員No.,氏名,氏名(カナ),所属,役職名,法人役員該当,生年月日,郵便番号(前),郵便番号(後),住所(上段),住所(下段),提出市町村,住民税の徴収方法,普通徴収の切替理由(符号),普通徴収の切替理由(退職予定日等),年調区分,配偶者の有無,世帯主氏名,世帯主続柄,入社年月日,退職年月日,取込用ID,パスワード";
        /// <summary>
        /// Nineteen titles for C001 to C019; the thirteenth, 税率, pairs with C013, and salary
        /// (non-bonus) files drop it on export by removing ",税率," from the header.
        /// </summary>
        private const string KMESAI_TITLE_CSV = @"社員No.,氏名,総支給金額,非課税分,差引,健康保険,介護保険,厚生年金,雇用保険,その他保険料,計,社保控除後,税率,所得税,住民税,その他控除額,控除額計,差引支給額,扶養者数";
        private const string KJUKYU_TITLE_CSV = @"受給者No.,郵便番号(前),郵便番号(後),住所,氏名(カナ),氏名";
        /// <summary>
        /// Sixty titles for F001 to F060: number, department and name, then salary/social
        /// insurance/withholding triples for twelve months (December appears twice), five bonus
        /// triples and a final total triple.
        /// </summary>
        private const string TUKIRN_TITLE_CSV = @"No.,所属,氏名,１月・給与,１月・社保,１月・源泉,２月・給与,２月・社保,２月・源泉,３月・給与,３月・社保,３月・源泉,４月・給与,４月・社保,４月・源泉,５月・給与,５月・社保,５月・源泉,６月・給与,６月・社保,６月・源泉,７月・給与,７月・社保,７月・源泉,８月・給与,８月・社保,８月・源泉,９月・給与,９月・社保,９月・源泉,１０月・給与,１０月・社保,１０月・源泉,１１月・給与,１１月・社保,１１月・源泉,１２月・給与,１２月・社保,１２月・源泉,１２月・給与,１２月・社保,１２月・源泉,賞１・賞与,賞１・社保,賞１・源泉,賞２・賞与,賞２・社保,賞２・源泉,賞３・賞与,賞３・社保,賞３・源泉,賞４・賞与,賞４・社保,賞４・源泉,賞５・賞与,賞５・社保,賞５・源泉,合計・給与賞与,合計・社保,合計・源泉";
        /// <summary>
        /// Thirty-seven titles, one per G001 to G037. On export each title starts its own line,
        /// because this table is written transposed; the full-width spaces indent sub-items under
        /// their heading.
        /// </summary>
        private const string NENRN_TITLE_CSV = "No.,所属,氏名,受給者番号,区分,改正前適用,支給総額,\u3000\u3000給料・手当等,\u3000\u3000賞与等,\u3000\u3000計,給与所得控除後の金額,所得金額調整控除額,給与所得控除後の金額（調整控除後）,所得控除,\u3000\u3000社会保険料控除,\u3000\u3000小規模企業共済掛金控除,\u3000\u3000生命保険料控除,\u3000\u3000地震保険料控除,\u3000\u3000配偶者（特別）控除,\u3000\u3000特定親族特別控除,\u3000\u3000扶養控除・障害者控除等,\u3000\u3000基礎控除,\u3000\u3000計,差引課税給与所得金額,算出所得税額,住宅借入金等特別控除額,年調年税額,源泉徴収税額,\u3000\u3000給料・手当等,\u3000\u3000賞与等,\u3000\u3000計,超過額,不足額,前職分,\u3000\u3000支払金額,\u3000\u3000社会保険料,\u3000\u3000源泉徴収税額";
        /// <summary>
        /// Variant without the 改正前適用 title, used with NENRN_MAPPING_NENBUN8 when the X_NENBUN value
        /// is above 7, so both lists have 36 entries.
        /// </summary>
        private const string NENRN_TITLE_CSV_NENBUN8 = "No.,所属,氏名,受給者番号,区分,支給総額,\u3000\u3000給料・手当等,\u3000\u3000賞与等,\u3000\u3000計,給与所得控除後の金額,所得金額調整控除額,給与所得控除後の金額（調整控除後）,所得控除,\u3000\u3000社会保険料控除,\u3000\u3000小規模企業共済掛金控除,\u3000\u3000生命保険料控除,\u3000\u3000地震保険料控除,\u3000\u3000配偶者（特別）控除,\u3000\u3000特定親族特別控除,\u3000\u3000扶養控除・障害者控除等,\u3000\u3000基礎控除,\u3000\u3000計,差引課税給与所得金額,算出所得税額,住宅借入金等特別控除額,年調年税額,源泉徴収税額,\u3000\u3000給料・手当等,\u3000\u3000賞与等,\u3000\u3000計,超過額,不足額,前職分,\u3000\u3000支払金額,\u3000\u3000社会保険料,\u3000\u3000源泉徴収税額";
        private const string GOTRAN_TITLE_CSV = @"支払月日,支払を受ける者(氏名),区分・上段(該当号),区分・下段(種類・名称),納付書区分コード,細目,摘要,支払金額,源泉税額,差引,未払区分,納付書に集計しない";
        /// <summary>
        /// Export column order (IdentifierOut). The list is also searched to find a title for an
        /// identifier, so every identifier used in a message must appear here. KSITYO writes A008
        /// second and A007 after A004, so file order is not numeric order.
        /// </summary>
        private const string KSITYO_IDENTIFIER_CSV = @"A001,A008,A002,A003,A004,A007,A005,A006";
        private const string KSYAIN_IDENTIFIER_CSV = @"B001,B002,B003,B004,B005,B006,B007,B008,B009,B010,B011,B012,B013,B014,B015,B016,B017,B018,B019,B020,B021";
        private const string KSYAIN_IDENTIFIER_CSV_NENCHO_DATA_IMPORT = @"B001,B002,B003,B004,B005,B006,B007,B008,B009,B010,B011,B012,B013,B014,B015,B016,B017,B018,B019,B020,B021,B022,B023";
        private const string KMESAI_IDENTIFIER_CSV = @"C001,C002,C003,C004,C005,C006,C007,C008,C009,C010,C011,C012,C013,C014,C015,C016,C017,C018,C019";
        private const string KJUKYU_IDENTIFIER_CSV = @"D001,D002,D003,D004,D005,D006";
        private const string KFUDOU_IDENTIFIER_CSV = @"E001,E002,E003,E004,E005,E006";
        /// <summary>
        /// Sixty identifiers, one per TUKIRN title; on export they drive the line order of the
        /// transposed output.
        /// </summary>
        private const string TUKIRN_IDENTIFIER_CSV = @"F001,F002,F003,F004,F005,F006,F007,F008,F009,F010,F011,F012,F013,F014,F015,F016,F017,F018,F019,F020,F021,F022,F023,F024,F025,F026,F027,F028,F029,F030,F031,F032,F033,F034,F035,F036,F037,F038,F039,F040,F041,F042,F043,F044,F045,F046,F047,F048,F049,F050,F051,F052,F053,F054,F055,F056,F057,F058,F059,F060";
        private const string NENRN_IDENTIFIER_CSV = @"G001,G002,G003,G004,G005,G006,G007,G008,G009,G010,G011,G012,G013,G014,G015,G016,G017,G018,G019,G020,G021,G022,G023,G024,G025,G026,G027,G028,G029,G030,G031,G032,G033,G034,G035,G036,G037";
        private const string NENRN_IDENTIFIER_CSV_NENBUN8 = @"G001,G002,G003,G004,G005,G006,G007,G008,G009,G010,G011,G012,G013,G014,G015,G016,G017,G018,G019,G020,G021,G022,G023,G024,G025,G026,G027,G028,G029,G030,G031,G032,G033,G034,G035,G036";
        private const string GOTRAN_IDENTIFIER_CSV = @"H001,H002,H003,H004,H005,H006,H007,H008,H009,H010,H011,H012";
        /// <summary>
        /// Identifiers accepted in an input file's identifier row (IdentifierIn). checkIdentifier
        /// gives a column whose identifier maps to a field but is missing here an empty field name,
        /// so its data is neither checked nor stored.
        /// </summary>
        private const string KSITYO_IDENTIFIER_READ_CSV = @"A001,A008,A002,A003,A004,A007,A005,A006";
        private const string KSYAIN_IDENTIFIER_READ_CSV = @"B001,B002,B003,B004,B005,B006,B007,B008,B009,B010,B011,B012,B013,B014,B015,B016,B017,B018,B019,B020,B021";
        private const string KSYAIN_IDENTIFIER_READ_CSV_NENCHO_DATA_IMPORT = @"B001,B002,B003,B004,B005,B006,B007,B008,B009,B010,B011,B012,B013,B014,B015,B016,B017,B018,B019,B020,B021,B022,B023";
        /// <summary>
        /// KMESAI accepts fourteen of its nineteen identifiers on input; C005, C011, C012, C017 and
        /// C018 are left out, so those columns are ignored when reading.
        /// </summary>
        private const string KMESAI_IDENTIFIER_READ_CSV = @"C001,C002,C003,C004,C006,C007,C008,C009,C010,C013,C014,C015,C016,C019";
        /// <summary>
        /// GOTRAN accepts every export identifier except H010 on input.
        /// </summary>
        private const string GOTRAN_IDENTIFIER_READ_CSV = @"H001,H002,H003,H004,H005,H006,H007,H008,H009,H011,H012";
        /// <summary>
        /// Identifiers that must all be present in the identifier row (IdentifierInKey). Their
        /// values, joined with "_" in this order, form the row key used to detect duplicates and
        /// match rows, e.g. B001 "12" and B004 "Sales" give "12_Sales".
        /// </summary>
        private const string KSITYO_IDENTIFIER_READ_KEY_CSV = @"A001";
        private const string KSYAIN_IDENTIFIER_READ_KEY_CSV = @"B001,B004";
        private const string KMESAI_IDENTIFIER_READ_KEY_CSV = @"C001,C002";
        private const string GOTRAN_IDENTIFIER_READ_KEY_CSV = @"H002";
        /// <summary>
        /// Identifiers whose values are validated as critical errors (IdentifierInImportant); a
        /// failure marks the row as erroneous and blocks the import.
        /// </summary>
        private const string KSITYO_IDENTIFIER_READ_IMPORTANT_CSV = @"A001";
        private const string KSYAIN_IDENTIFIER_READ_IMPORTANT_CSV = @"B001,B004";
        /// <summary>
        /// Empty for KMESAI: splitting "" gives one empty entry, which never matches a real
        /// identifier, so no KMESAI column is validated as critical.
        /// </summary>
        private const string KMESAI_IDENTIFIER_READ_IMPORTANT_CSV = "";
        private const string GOTRAN_IDENTIFIER_READ_IMPORTANT_CSV = @"H002";
        /// <summary>
        /// Identifiers whose absence from the identifier row only raises an alert
        /// (IdentifierInAlert). checkIdentifier skips the split when the string is empty, so KSITYO
        /// and KSYAIN never raise that alert.
        /// </summary>
        private const string KSITYO_IDENTIFIER_READ_ALERT_CSV = @"";
        private const string KSYAIN_IDENTIFIER_READ_ALERT_CSV = @"";
        /// <summary>
        /// KMESAI columns the user is warned about if the identifier row lacks them: C003, C006 to
        /// C009, C014 and C019.
        /// </summary>
        private const string KMESAI_IDENTIFIER_READ_ALERT_CSV = @"C003,C006,C007,C008,C009,C014,C019";
        /// <summary>
        /// Base file names without extension; GetExtension adds ".csv" or ".txt" according to the
        /// selected file type, and the result is combined with the folder shown in
        /// lblFileDirectory.
        /// </summary>
        private const string KSITYO_FILENAME = @"市町村";
        private const string KSYAIN_FILENAME = @"社員";
        private const string KJUKYU_FILENAME = @"受給者(報酬料金等)";
        private const string KFUDOU_FILENAME = @"受給者(不動産)";
        private const string GOTRAN_FILENAME = @"支払毎入力(報酬料金等)";
        /// <summary>
        /// The {0} placeholder is filled with the X_NENBUN value as text in MakeIOTable, so these
        /// two file names change with that value.
        /// </summary>
        private const string TUKIRN_FILENAME = @"支給月別一覧({0}年分)";
        private const string NENRN_FILENAME = @"年末調整一覧({0}年分)";

        /// <summary>
        /// Maps identifiers to field names of the form TABLE_D_n_Cxx, which Utility.GetTableName
        /// and Utility.GetColumnName split elsewhere. A004/A007 share C14 and A005/A006 share C15:
        /// each pair is the upper and lower line of one two-line field, joined on input and split
        /// on output.
        /// </summary>
        private string[,] KSITYO_MAPPING = new string[,]
        {
            { "A001", "KSITYO_D_1_C11"  },
            { "A008", "KSITYO_D_1_C74"  },
            { "A002", "KSITYO_D_1_C12"  },                    
            { "A003", "KSITYO_D_1_C13"  },
            { "A004", "KSITYO_D_1_C14"  },
            { "A007", "KSITYO_D_1_C14"  },
            { "A005", "KSITYO_D_1_C15"  },
            { "A006", "KSITYO_D_1_C15" }                 
        };

        /// <summary>
        /// Employee identifiers that map to the employee table; B010 and B011 are the two lines of
        /// C18. B007 and B016 to B021 are in KSYAIN_KOBETU_MAPPING, and GetFieldNo searches this
        /// array first.
        /// </summary>
        private string[,] KSYAIN_KSYAIN_MAPPING =
        {
            { "B001", "KSYAIN_D_1_C11" },
            { "B002", "KSYAIN_D_1_C14" },
            { "B003", "KSYAIN_D_1_C13" },
            { "B004", "KSYAIN_D_1_C12" },
            { "B005", "KSYAIN_D_1_C15" },
            { "B006", "KSYAIN_D_1_C20" },
            { "B008", "KSYAIN_D_1_C16" },
            { "B009", "KSYAIN_D_1_C17" },
            { "B010", "KSYAIN_D_1_C18" },
            { "B011", "KSYAIN_D_1_C18" },
            { "B012", "KSYAIN_D_1_C19" },
            { "B013", "KSYAIN_D_1_C23" },
            { "B014", "KSYAIN_D_1_C39" },
            { "B015", "KSYAIN_D_1_C40" }
        };

        /// <summary>
        /// Same as KSYAIN_KSYAIN_MAPPING plus B022 and B023 (C42 and C43). It is chosen when the
        /// KKIHON_T_1_1_21 value is 0, both in MakeIOTable and in GetFieldNo; the two tests must
        /// stay in step.
        /// </summary>
        private string[,] KSYAIN_KSYAIN_MAPPING_NENCHO_DATA_IMPORT =
        {
            { "B001", "KSYAIN_D_1_C11" },
            { "B002", "KSYAIN_D_1_C14" },
            { "B003", "KSYAIN_D_1_C13" },
            { "B004", "KSYAIN_D_1_C12" },
            { "B005", "KSYAIN_D_1_C15" },
            { "B006", "KSYAIN_D_1_C20" },
            { "B008", "KSYAIN_D_1_C16" },
            { "B009", "KSYAIN_D_1_C17" },
            { "B010", "KSYAIN_D_1_C18" },
            { "B011", "KSYAIN_D_1_C18" },
            { "B012", "KSYAIN_D_1_C19" },
            { "B013", "KSYAIN_D_1_C23" },
            { "B014", "KSYAIN_D_1_C39" },
            { "B015", "KSYAIN_D_1_C40" },
            { "B022", "KSYAIN_D_1_C42" },
            { "B023", "KSYAIN_D_1_C43" }
        };

        /// <summary>
        /// Second KSYAIN mapping, searched after the first. Despite its name it mixes KOBETU2
        /// fields with KSYAIN fields (B007, B020, B021); which form supplies the cell depends on
        /// the table part of each field name.
        /// </summary>
        private string[,] KSYAIN_KOBETU_MAPPING =
        {
            { "B007", "KSYAIN_D_1_C55" },
            { "B016", "KOBETU_D_2_C401" },
            { "B017", "KOBETU_D_2_C720" },
            { "B018", "KOBETU_D_2_C407" },
            { "B019", "KOBETU_D_2_C408" },
            { "B020", "KSYAIN_D_1_C25" },
            { "B021", "KSYAIN_D_1_C28" }
        };

        /// <summary>
        /// Employee number and name columns for salary files; their values form the KMESAI key,
        /// which GetDBRows and CheckInput match against the employee table's C11 and C14.
        /// </summary>
        private string[,] KMESAI_KSYAIN_MAPPING =
        {
            { "C001", "KMESAI_D_1_C11" },
            { "C002", "KMESAI_D_1_C14" }
        };

        /// <summary>
        /// Export-only mapping: KJUKYU has no input identifier lists, so GetFieldNo finds no fields
        /// for it.
        /// </summary>
        private string[,] KJUKYU_MAPPING =
        {
            { "D001", "KJUKYU_D_1_C11" },
            { "D002", "KJUKYU_D_1_C12" },
            { "D003", "KJUKYU_D_1_C13" },
            { "D004", "KJUKYU_D_1_C14" },
            { "D005", "KJUKYU_D_1_C20" },
            { "D006", "KJUKYU_D_1_C15" },
        };

        /// <summary>
        /// Export-only mapping like KJUKYU_MAPPING, with its own KFUDOU field names.
        /// </summary>
        private string[,] KFUDOU_MAPPING =
        {
            { "E001", "KFUDOU_D_1_C11" },
            { "E002", "KFUDOU_D_1_C12" },
            { "E003", "KFUDOU_D_1_C13" },
            { "E004", "KFUDOU_D_1_C14" },
            { "E005", "KFUDOU_D_1_C15" },
            { "E006", "KFUDOU_D_1_C16" },
        };

        /// <summary>
        /// Export mapping for TUKIRN. F001 to F003 come from the employee table and the rest from
        /// KOBETU1. F058 to F060 (the total triple) name C154, C174 and C244, to which
        /// OutPutExecute adds C160, C180 and C250.
        /// </summary>
        private string[,] TUKIRN_MAPPING =
        {
            { "F001", "KSYAIN_D_1_C11" },
            { "F002", "KSYAIN_D_1_C12" },
            { "F003", "KSYAIN_D_1_C14" },
            { "F004", "KOBETU_D_1_C141" },
            { "F005", "KOBETU_D_1_C161" },
            { "F006", "KOBETU_D_1_C231" },
            { "F007", "KOBETU_D_1_C142" },
            { "F008", "KOBETU_D_1_C162" },
            { "F009", "KOBETU_D_1_C232" },
            { "F010", "KOBETU_D_1_C143" },
            { "F011", "KOBETU_D_1_C163" },
            { "F012", "KOBETU_D_1_C233" },
            { "F013", "KOBETU_D_1_C144" },
            { "F014", "KOBETU_D_1_C164" },
            { "F015", "KOBETU_D_1_C234" },
            { "F016", "KOBETU_D_1_C145" },
            { "F017", "KOBETU_D_1_C165" },
            { "F018", "KOBETU_D_1_C235" },
            { "F019", "KOBETU_D_1_C146" },
            { "F020", "KOBETU_D_1_C166" },
            { "F021", "KOBETU_D_1_C236" },
            { "F022", "KOBETU_D_1_C147" },
            { "F023", "KOBETU_D_1_C167" },
            { "F024", "KOBETU_D_1_C237" },
            { "F025", "KOBETU_D_1_C148" },
            { "F026", "KOBETU_D_1_C168" },
            { "F027", "KOBETU_D_1_C238" },
            { "F028", "KOBETU_D_1_C149" },
            { "F029", "KOBETU_D_1_C169" },
            { "F030", "KOBETU_D_1_C239" },
            { "F031", "KOBETU_D_1_C150" },
            { "F032", "KOBETU_D_1_C170" },
            { "F033", "KOBETU_D_1_C240" },
            { "F034", "KOBETU_D_1_C151" },
            { "F035", "KOBETU_D_1_C171" },
            { "F036", "KOBETU_D_1_C241" },
            { "F037", "KOBETU_D_1_C152" },
            { "F038", "KOBETU_D_1_C172" },
            { "F039", "KOBETU_D_1_C242" },
            { "F040", "KOBETU_D_1_C153" },
            { "F041", "KOBETU_D_1_C173" },
            { "F042", "KOBETU_D_1_C243" },
            { "F043", "KOBETU_D_1_C155" },
            { "F044", "KOBETU_D_1_C175" },
            { "F045", "KOBETU_D_1_C245" },
            { "F046", "KOBETU_D_1_C156" },
            { "F047", "KOBETU_D_1_C176" },
            { "F048", "KOBETU_D_1_C246" },
            { "F049", "KOBETU_D_1_C157" },
            { "F050", "KOBETU_D_1_C177" },
            { "F051", "KOBETU_D_1_C247" },
            { "F052", "KOBETU_D_1_C158" },
            { "F053", "KOBETU_D_1_C178" },
            { "F054", "KOBETU_D_1_C248" },
            { "F055", "KOBETU_D_1_C159" },
            { "F056", "KOBETU_D_1_C179" },
            { "F057", "KOBETU_D_1_C249" },
            { "F058", "KOBETU_D_1_C154" },
            { "F059", "KOBETU_D_1_C174" },
            { "F060", "KOBETU_D_1_C244" },
        };

        /// <summary>
        /// Export mapping for NENRN. An empty field name writes a heading-only line. 社会保険料控除, 超過額
        /// and 不足額 are not field names: OutPutExecute computes them per employee from KOBETU5 and
        /// totals them itself.
        /// </summary>
        private string[,] NENRN_MAPPING =
        {
            { "G001", "KSYAIN_D_1_C11" },
            { "G002", "KSYAIN_D_1_C12" },
            { "G003", "KSYAIN_D_1_C14" },
            { "G004", "KOBETU_D_6_C1063" },
            { "G005", "KOBETU_D_2_C401" },
            { "G006", "KOBETU_D_2_C1925" },
            { "G007", ""                 },
            { "G008", "KOBETU_D_5_C1001" },
            { "G009", "KOBETU_D_5_C1003" },
            { "G010", "KOBETU_D_5_C1005" },
            { "G011", "KOBETU_D_5_C1007" },
            { "G012", "KOBETU_D_5_C1047" },
            { "G013", "KOBETU_D_5_C1048" },
            { "G014", ""                 },
            { "G015", "社会保険料控除"   },
            { "G016", "KOBETU_D_5_C1011" },
            { "G017", "KOBETU_D_5_C1012" },
            { "G018", "KOBETU_D_5_C1013" },
            { "G019", "KOBETU_D_5_C1014" },
            { "G020", "KOBETU_D_5_C1064" },
            { "G021", "KOBETU_D_5_C1015" },
            { "G022", "KOBETU_D_5_C1049" },
            { "G023", "KOBETU_D_5_C1016" },
            { "G024", "KOBETU_D_5_C1017" },
            { "G025", "KOBETU_D_5_C1018" },
            { "G026", "KOBETU_D_5_C1022" },
            { "G027", "KOBETU_D_5_C1023" },
            { "G028", ""                 },
            { "G029", "KOBETU_D_5_C1002" },
            { "G030", "KOBETU_D_5_C1004" },
            { "G031", "KOBETU_D_5_C1006" },
            { "G032", "超過額" },
            { "G033", "不足額" },
            { "G034", ""                 },
            { "G035", "KOBETU_D_1_C326"  },
            { "G036", "KOBETU_D_1_C328"  },
            { "G037", "KOBETU_D_1_C327"  }
        };

        /// <summary>
        /// Variant of NENRN_MAPPING without the C1925 line; every later identifier moves down by
        /// one (G007 here matches G008 there), in step with NENRN_IDENTIFIER_CSV_NENBUN8.
        /// </summary>
        private string[,] NENRN_MAPPING_NENBUN8 =
        {
            { "G001", "KSYAIN_D_1_C11" },
            { "G002", "KSYAIN_D_1_C12" },
            { "G003", "KSYAIN_D_1_C14" },
            { "G004", "KOBETU_D_6_C1063" },
            { "G005", "KOBETU_D_2_C401" },
            { "G006", "" },
            { "G007", "KOBETU_D_5_C1001" },
            { "G008", "KOBETU_D_5_C1003" },
            { "G009", "KOBETU_D_5_C1005" },
            { "G010", "KOBETU_D_5_C1007" },
            { "G011", "KOBETU_D_5_C1047" },
            { "G012", "KOBETU_D_5_C1048" },
            { "G013", "" },
            { "G014", "社会保険料控除" },
            { "G015", "KOBETU_D_5_C1011" },
            { "G016", "KOBETU_D_5_C1012" },
            { "G017", "KOBETU_D_5_C1013" },
            { "G018", "KOBETU_D_5_C1014" },
            { "G019", "KOBETU_D_5_C1064" },
            { "G020", "KOBETU_D_5_C1015" },
            { "G021", "KOBETU_D_5_C1049" },
            { "G022", "KOBETU_D_5_C1016" },
            { "G023", "KOBETU_D_5_C1017" },
            { "G024", "KOBETU_D_5_C1018" },
            { "G025", "KOBETU_D_5_C1022" },
            { "G026", "KOBETU_D_5_C1023" },
            { "G027", "" },
            { "G028", "KOBETU_D_5_C1002" },
            { "G029", "KOBETU_D_5_C1004" },
            { "G030", "KOBETU_D_5_C1006" },
            { "G031", "超過額" },
            { "G032", "不足額" },
            { "G033", "" },
            { "G034", "KOBETU_D_1_C326" },
            { "G035", "KOBETU_D_1_C328" },
            { "G036", "KOBETU_D_1_C327" }
        };

        /// <summary>
        /// GOTRAN mapping; H010 and H011 map to C312 and C311, out of numeric order. On export,
        /// C301, C304 and C306 are formatted specially.
        /// </summary>
        private string[,] GOTRAN_MAPPING =
        {
            { "H001", "GOTRAN_D_1_C301" },
            { "H002", "GOTRAN_D_1_C303" },
            { "H003", "GOTRAN_D_1_C304" },
            { "H004", "GOTRAN_D_1_C305" },
            { "H005", "GOTRAN_D_1_C306" },
            { "H006", "GOTRAN_D_1_C307" },
            { "H007", "GOTRAN_D_1_C308" },
            { "H008", "GOTRAN_D_1_C309" },
            { "H009", "GOTRAN_D_1_C310" },
            { "H010", "GOTRAN_D_1_C312" },
            { "H011", "GOTRAN_D_1_C311" },
            { "H012", "GOTRAN_D_1_C313" },
        };

        private string[] KSITYO_TABLES = new string[] { "KSITYO1" };
        private string[] KSYAIN_TABLES = new string[] { "KSYAIN1", "KOBETU2" };
        private string[] KMESAI_TABLES = new string[] { "KMESAI1", "KSYAIN1" };
        private string[] KJUKYU_TABLES = new string[] { "KJUKYU1" };
        private string[] KFUDOU_TABLES = new string[] { "KFUDOU1" };
        private string[] TUKIRN_TABLES = new string[] { "KSYAIN1", "KOBETU2" };
        /// <summary>
        /// The 18 salary checkboxes in month order, filled by MakeIOTable; null until then, so the
        /// select-all helpers must not run before the constructor has called MakeIOTable.
        /// </summary>
        private CheckBox[] KMESAICheckBoxList = null;
        /// <summary>
        /// Path of the file being written most recently on export. The error handler uses it to
        /// delete a zero-length file left behind by a failed write.
        /// </summary>
        private string _errFileName = null;

        /// <summary>
        /// Holder returned by GetDBRows as object; SetTextDataToDataRow casts it back according to
        /// the table's Id.
        /// </summary>
        private class KSITYO_DataRows
        {
            public KSITYO1Row KSITYO1Row { get; set; }
        }

        /// <summary>
        /// Employee row plus its KOBETU2 row with VIEWIDX equal to the employee's C1; KOBETU2Row
        /// stays null when no such row exists.
        /// </summary>
        private class KSYAIN_DataRows
        {
            public KSYAIN1Row KSYAIN1Row { get; set; }
            public KOBETU2Row KOBETU2Row { get; set; }
        }

        /// <summary>
        /// Employee row found by number and name, plus the KMESAI1 row whose VIEWIDX equals that
        /// employee's C1.
        /// </summary>
        private class KMESAI_DataRows
        {
            public KSYAIN1Row KSYAIN1Row { get; set; }
            public KMESAI1Row KMESAI1Row { get; set; }
        }

        /// <summary>
        /// Alert codes passed as ints to ReadErrorMessageBuilder with the critical flag false. The
        /// same numbers mean different things in ErrID_Critical, so the flag passed alongside
        /// decides which meaning applies.
        /// </summary>
        private enum ErrID_Alert
        {
            文字数_桁数_の超過 = 0,
            データ型変換エラー = 1,
            提出市町村の未登録 = 2,
            識別子の未入力 = 3,
        }

        /// <summary>
        /// Critical codes; any one of these recorded in CheckInput stops the import after the
        /// messages are shown.
        /// </summary>
        private enum ErrID_Critical
        {
            文字数_桁数_の超過 = 0,
            データ型変換エラー = 1,
            不正な日付 = 2,
            必須識別子の未入力 = 3,
            不正な識別子 = 4,
            識別子の重複 = 5,
            社員の未登録 = 6,
            複数の給与データ = 7,
            市町村データの重複 = 8,
            社員データの重複 = 9,
        }

        /// <summary>
        /// CSV files are comma-delimited with extension .csv; TAB files are tab-delimited with
        /// extension .txt (see GetExtension and GetFileType).
        /// </summary>
        public enum FileType
        {
            CSV = 0,
            TAB = 1,
        }

        /// <summary>
        /// 読込 runs the import path and 出力 the export path, in Execute, CheckFolderAndFileExists and
        /// the folder and file-type handlers.
        /// </summary>
        public enum TextIO
        {
            読込 = 0,
            出力 = 1,
        }

        /// <summary>
        /// Builds the 17-row map from C003 to C019 onto KMESAI1 fields named "KMESAI_D_1_C" +
        /// prefix + a two-digit suffix. The prefix is "13" for chkKMESAI1 up to "30" for
        /// chkKMESAI18, e.g. chkKMESAI3 gives "15", so C006 becomes KMESAI_D_1_C1504.
        /// </summary>
        private string[,] KMESAI_KMESAI_MAPPING(CheckBox chkbox_, bool isDef_)
        {
            string columnNoBegin = "";

            // The definition map (isDef_ true) always uses the first month's prefix, so chkbox_
            // may be null here; it is read only when isDef_ is false.
            if(isDef_)
            {
                columnNoBegin = "13";
            }
            else
            {
                // An unknown name leaves the prefix empty, which yields field names such as
                // KMESAI_D_1_C01.
                switch(chkbox_.Name)
                {
                    case "chkKMESAI1" : columnNoBegin = "13"; break;
                    case "chkKMESAI2" : columnNoBegin = "14"; break;
                    case "chkKMESAI3" : columnNoBegin = "15"; break;
                    case "chkKMESAI4" : columnNoBegin = "16"; break;
                    case "chkKMESAI5" : columnNoBegin = "17"; break;
                    case "chkKMESAI6" : columnNoBegin = "18"; break;
                    case "chkKMESAI7" : columnNoBegin = "19"; break;
                    case "chkKMESAI8" : columnNoBegin = "20"; break;
                    case "chkKMESAI9" : columnNoBegin = "21"; break;
                    case "chkKMESAI10": columnNoBegin = "22"; break;
                    case "chkKMESAI11": columnNoBegin = "23"; break;
                    case "chkKMESAI12": columnNoBegin = "24"; break;
                    case "chkKMESAI13": columnNoBegin = "25"; break;
                    case "chkKMESAI14": columnNoBegin = "26"; break;
                    case "chkKMESAI15": columnNoBegin = "27"; break;
                    case "chkKMESAI16": columnNoBegin = "28"; break;
                    case "chkKMESAI17": columnNoBegin = "29"; break;
                    case "chkKMESAI18": columnNoBegin = "30"; break;
                }
            }

            // C007 takes suffix 19 instead of following the sequence. The array is declared with
            // 17 rows so the rows left as null can be filled in below.
            string[,] map = new string[,]
            {
                { "C003", "KMESAI_D_1_C" + columnNoBegin + "01" },
                { "C004", "KMESAI_D_1_C" + columnNoBegin + "02" },
                { "C005", "KMESAI_D_1_C" + columnNoBegin + "03" },
                { "C006", "KMESAI_D_1_C" + columnNoBegin + "04" },
                { "C007", "KMESAI_D_1_C" + columnNoBegin + "19" },
                { "C008", "KMESAI_D_1_C" + columnNoBegin + "05" },
                { "C009", "KMESAI_D_1_C" + columnNoBegin + "06" },
                { "C010", "KMESAI_D_1_C" + columnNoBegin + "07" },
                { "C011", "KMESAI_D_1_C" + columnNoBegin + "08" },
                { "C012", "KMESAI_D_1_C" + columnNoBegin + "09" },
                { "C013", null},
                { null, null },
                { null, null },
                { null, null },
                { null, null },
                { null, null },
                { null, null },
            };

            // C013 maps to KMESAI_D_1_C2 in the definition map and to prefix + "10" per month,
            // e.g. chkKMESAI14 gives KMESAI_D_1_C2610. SetTextDataToDataRow and OutPutExecute
            // compare against the definition name to find the tax-rate column.
            map[10,1] = isDef_ ? "KMESAI_D_1_C2": ("KMESAI_D_1_C" + columnNoBegin + "10");
            // The remaining rows, C014 to C019, continue with suffixes 11 to 16.
            map[11,0] = "C014";
            map[11,1] = "KMESAI_D_1_C" + columnNoBegin + "11";
            map[12,0] = "C015";
            map[12,1] = "KMESAI_D_1_C" + columnNoBegin + "12";
            map[13,0] = "C016";
            map[13,1] = "KMESAI_D_1_C" + columnNoBegin + "13";
            map[14,0] = "C017";
            map[14,1] = "KMESAI_D_1_C" + columnNoBegin + "14";
            map[15,0] = "C018";
            map[15,1] = "KMESAI_D_1_C" + columnNoBegin + "15";
            map[16,0] = "C019";
            map[16,1] = "KMESAI_D_1_C" + columnNoBegin + "16";

            return map;
        }

        /// <summary>
        /// Base file name for each salary checkbox, e.g. chkKMESAI12 gives 給与(１２月分１回目); an unknown
        /// name gives "", which would turn into just the extension.
        /// </summary>
        private string KMESAI_FILENAME(string chkname_)
        {
            switch(chkname_)
            {
                case "chkKMESAI1" : return @"給与(１月分)";
                case "chkKMESAI2" : return @"給与(２月分)";
                case "chkKMESAI3" : return @"給与(３月分)";
                case "chkKMESAI4" : return @"給与(４月分)";
                case "chkKMESAI5" : return @"給与(５月分)";
                case "chkKMESAI6" : return @"給与(６月分)";
                case "chkKMESAI7" : return @"給与(７月分)";
                case "chkKMESAI8" : return @"給与(８月分)";
                case "chkKMESAI9" : return @"給与(９月分)";
                case "chkKMESAI10": return @"給与(１０月分)";
                case "chkKMESAI11": return @"給与(１１月分)";
                case "chkKMESAI12": return @"給与(１２月分１回目)";
                case "chkKMESAI13": return @"給与(１２月分２回目)";
                case "chkKMESAI14": return @"賞与(１回目)";
                case "chkKMESAI15": return @"賞与(２回目)";
                case "chkKMESAI16": return @"賞与(３回目)";
                case "chkKMESAI17": return @"賞与(４回目)";
                case "chkKMESAI18": return @"賞与(５回目)";
                default           : return @"";
            }
        }

        /// <summary>
        /// Parameterless constructor: only builds the controls. No data, tables or mode are set, so
        /// Execute and the other handlers cannot work on an instance made this way.
        /// </summary>
        public FormTextIO()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Working constructor. InitializeComponent has to run before MakeIOTable, which reads the
        /// checkboxes and the values behind D, and MakeIOTable has to run before FormSetting, which
        /// walks IOTable and KMESAICheckBoxList.
        /// </summary>
        public FormTextIO(object sender_, TextIO type_, DataManager D_, Hand.Fendevio.FendevioCommon2.MessageManager M_, CalcManager C_ )
        {
            Sender = new object();
            IOTable = new List<TextIOTable>();
            IODef = new List<TextIODef>();
            IsEnd = true;

            // The fields reset above are assigned again after the controls exist, so only the
            // values set below are in effect.
            InitializeComponent();

            Sender = sender_;
            Type = type_;
            D = D_;
            this.C = C_;
            // M_ must really be of the MahoujinCommon2 type; otherwise this cast throws
            // InvalidCastException and the dialog is not created.
            MessageMan = (Hand.Fendevio.MahoujinCommon2.MessageManager)M_;

            // Overrides the designer's top-left anchor so the cancel button follows the
            // bottom-right corner when the sizable form is resized.
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // Builds the file list first, because FormSetting calls InputSetting, which walks
            // IOTable to enable the checkboxes.
            MakeIOTable();
            FormSetting();

            //日本語の全選択チェックボックスが隠れる場合、右に伸ばす。
            Graphics g = Graphics.FromImage(new Bitmap(100, 100));
            // Places the select-all checkbox 10 px after the measured width of the caption prefix,
            // then pads the caption with full-width spaces until the padding is at least as wide
            // as the checkbox, at most 10 spaces, so the checkbox covers a blank gap in the group
            // caption.
            chkKMESAIAll.Left = 10 + TextRenderer.MeasureText(g, @"給与明細入力（", this.grpReadableData_Kyuyo.Font).Width;
            string space = @"";
            while(TextRenderer.MeasureText(g, space, this.grpReadableData_Kyuyo.Font).Width < this.chkKMESAIAll.Size.Width && space.Length < 10)
            {
                space = space + @"　";
            }
            // The caption becomes the prefix, the padding, one more full-width space and the
            // closing bracket.
            grpReadableData_Kyuyo.Text = @"給与明細入力（" + space + @"　）";

            // Tooltip wording follows the mode: the same radio buttons describe reading or
            // writing.
            string suffix = type_ == TextIO.出力 ? "のファイルを出力します" : "のファイルを読込みます";
            SetTooltip(rdoFileTypeCSV, "CSV形式（カンマ区切り）" + suffix, "CSV形式");
            SetTooltip(rdoFileTypeText, "テキスト形式（タブ区切り）" + suffix, "テキスト形式");

            // The date-format radios only affect export; InputExecute never reads them.
            SetTooltip(radioButtonSyainDateTypeOrg, "日付を入力されている形式のまま出力します", "入力のまま");
            SetTooltip(radioButtonSyainDateTypeWareki, "日付をすべて和暦に変換して出力します", "和暦");
            SetTooltip(radioButtonSyainDateTypeSeireki, "日付をすべて西暦に変換して出力します", "西暦");

            // The folder button tooltip says output or source folder according to the mode.
            SetTooltip(btnChangeFolder, (type_ == TextIO.出力 ? "出力先" : "読込元") + @"のフォルダを変更します", "フォルダ変更");
        }

        #region Events

        /// <summary>
        /// Lets the user pick the folder, starting from the current label text. In read mode
        /// InputSetting runs again so the checkboxes follow the files in the new folder; in output
        /// mode the selection is kept.
        /// </summary>
        private void button_SelectDir_Click(object sender, EventArgs e)
        {
            folderDialog.SelectedPath = lblFileDirectory.Text;
            folderDialog.Description = @"フォルダの選択";

            // Cancelling the folder dialog leaves both the label and the checkbox states
            // unchanged.
            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                lblFileDirectory.Text = folderDialog.SelectedPath;

                if (Type == TextIO.読込)
                {
                    InputSetting();
                }
            }
        }

        /// <summary>
        /// Changing the file type changes the extension searched for, so in read mode
        /// DataTypeChange re-runs InputSetting to re-enable only the checkboxes whose files exist.
        /// </summary>
        private void rdoFileType_Click(object sender, EventArgs e)
        {
            DataTypeChange();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates the definitions and the file list. Definitions that get read lists support input
        /// validation; the shorter constructor used for KJUKYU, KFUDOU, TUKIRN and NENRN passes
        /// only titles, export identifiers and mappings.
        /// </summary>
        private void MakeIOTable()
        {
            // Each definition gets, in order: id, titles, export identifiers, mapping arrays,
            // input identifiers, key identifiers, important identifiers and alert identifiers.
            TextIODef KSITYO_DEF = new TextIODef(@"KSITYO"
                                   , KSITYO_TITLE_CSV
                                   , KSITYO_IDENTIFIER_CSV
                                   , new string[][,] { KSITYO_MAPPING }
                                   , KSITYO_IDENTIFIER_READ_CSV
                                   , KSITYO_IDENTIFIER_READ_KEY_CSV
                                   , KSITYO_IDENTIFIER_READ_IMPORTANT_CSV
                                   , KSITYO_IDENTIFIER_READ_ALERT_CSV
                                   );
            
            TextIODef KSYAIN_DEF;

            // A KKIHON_T_1_1_21 value of 0 selects the layout with B022 and B023; GetFieldNo makes
            // the same choice, so a file read with either layout resolves fields from the matching
            // array.
            if (D[@"KKIHON_T_1_1_21"].I == 0)
            {
                KSYAIN_DEF = new TextIODef(@"KSYAIN"
                                       , KSYAIN_TITLE_CSV_NENCHO_DATA_IMPORT
                                       , KSYAIN_IDENTIFIER_CSV_NENCHO_DATA_IMPORT
                                       , new string[][,] { KSYAIN_KSYAIN_MAPPING_NENCHO_DATA_IMPORT, KSYAIN_KOBETU_MAPPING }
                                       , KSYAIN_IDENTIFIER_READ_CSV_NENCHO_DATA_IMPORT
                                       , KSYAIN_IDENTIFIER_READ_KEY_CSV
                                       , KSYAIN_IDENTIFIER_READ_IMPORTANT_CSV
                                       , KSYAIN_IDENTIFIER_READ_ALERT_CSV
                                       );
            }
            else
            {
                KSYAIN_DEF = new TextIODef(@"KSYAIN"
                                       , KSYAIN_TITLE_CSV
                                       , KSYAIN_IDENTIFIER_CSV
                                       , new string[][,] { KSYAIN_KSYAIN_MAPPING, KSYAIN_KOBETU_MAPPING }
                                       , KSYAIN_IDENTIFIER_READ_CSV
                                       , KSYAIN_IDENTIFIER_READ_KEY_CSV
                                       , KSYAIN_IDENTIFIER_READ_IMPORTANT_CSV
                                       , KSYAIN_IDENTIFIER_READ_ALERT_CSV
                                       );
            }

            // The definition uses the first month's map; each KMESAI file later gets its own month
            // map through addMappings.
            TextIODef KMESAI_DEF = new TextIODef(@"KMESAI"
                                   , KMESAI_TITLE_CSV
                                   , KMESAI_IDENTIFIER_CSV
                                   , new string[][,] { KMESAI_KSYAIN_MAPPING, KMESAI_KMESAI_MAPPING(null, true) }
                                   , KMESAI_IDENTIFIER_READ_CSV
                                   , KMESAI_IDENTIFIER_READ_KEY_CSV
                                   , KMESAI_IDENTIFIER_READ_IMPORTANT_CSV
                                   , KMESAI_IDENTIFIER_READ_ALERT_CSV
                                   );

            // Built without input lists; the checkboxes of these files still follow file existence
            // on input.
            TextIODef KJUKYU_DEF = new TextIODef(@"KJUKYU"
                                   , KJUKYU_TITLE_CSV
                                   , KJUKYU_IDENTIFIER_CSV
                                   , new string[][,] { KJUKYU_MAPPING }
                                   );

            // KFUDOU is given the KJUKYU titles, paired with its own E identifiers by position.
            TextIODef KFUDOU_DEF = new TextIODef(@"KFUDOU"
                                   , KJUKYU_TITLE_CSV
                                   , KFUDOU_IDENTIFIER_CSV
                                   , new string[][,] { KFUDOU_MAPPING }
                                   );

            // GOTRAN has no alert identifiers, so the seven-argument constructor is used.
            TextIODef GOTRAN_DEF = new TextIODef(@"GOTRAN"
                                   , GOTRAN_TITLE_CSV
                                   , GOTRAN_IDENTIFIER_CSV
                                   , new string[][,] { GOTRAN_MAPPING }
                                   , GOTRAN_IDENTIFIER_READ_CSV
                                   , GOTRAN_IDENTIFIER_READ_KEY_CSV
                                   , GOTRAN_IDENTIFIER_READ_IMPORTANT_CSV
                                   );

            // TUKIRN is written transposed by OutPutExecute, with its titles as the first column.
            TextIODef TUKIRN_DEF = new TextIODef(@"TUKIRN"
                                   , TUKIRN_TITLE_CSV
                                   , TUKIRN_IDENTIFIER_CSV
                                   , new string[][,] { TUKIRN_MAPPING }
                                   );

            TextIODef NENRN_DEF;
            // A X_NENBUN value of 7 or below keeps the variant with G006; OutPutExecute repeats
            // the same test when it chooses the titles, so both choices agree.
            if (D[@"X_NENBUN"].I <= 7)
            {
                NENRN_DEF = new TextIODef(@"NENRN"
                                   , NENRN_TITLE_CSV
                                   , NENRN_IDENTIFIER_CSV
                                   , new string[][,] { NENRN_MAPPING }
                                   );
            }
            else
            {
                NENRN_DEF = new TextIODef(@"NENRN"
                    , NENRN_TITLE_CSV_NENBUN8
                    , NENRN_IDENTIFIER_CSV_NENBUN8
                    , new string[][,] { NENRN_MAPPING_NENBUN8 }
                );
            }

            // Definitions are kept in this list in the same order as the IOTable entries below.
            IODef.Add(KSITYO_DEF);
            IODef.Add(KSYAIN_DEF);
            IODef.Add(KMESAI_DEF);
            IODef.Add(KJUKYU_DEF);
            IODef.Add(KFUDOU_DEF);
            IODef.Add(GOTRAN_DEF);
            IODef.Add(TUKIRN_DEF);
            IODef.Add(NENRN_DEF);

            // Order matters on input: KSITYO and KSYAIN come before the 18 KMESAI entries, so
            // InputExecute writes employees before salary rows look them up in the employee table.
            IOTable.Add(new TextIOTable(@"KSITYO", KSITYO_FILENAME, chkKSITYO, KSITYO_DEF));
            IOTable.Add(new TextIOTable(@"KSYAIN", KSYAIN_FILENAME, chkKSYAIN, KSYAIN_DEF));
            IOTable.Add(new TextIOTable(@"KJUKYU", KJUKYU_FILENAME, chkKJUKYU, KJUKYU_DEF));
            IOTable.Add(new TextIOTable(@"KFUDOU", KFUDOU_FILENAME, chkKFUDOU, KFUDOU_DEF));
            IOTable.Add(new TextIOTable(@"GOTRAN", GOTRAN_FILENAME, chkGOTRAN, GOTRAN_DEF));
            // The year-dependent file names are fixed here; the X_NENBUN value is not read again
            // while the dialog is open.
            IOTable.Add(new TextIOTable(@"TUKIRN", string.Format(TUKIRN_FILENAME, D[@"X_NENBUN"].S), chkTUKIRN, TUKIRN_DEF));
            IOTable.Add(new TextIOTable(@"NENRN", string.Format(NENRN_FILENAME, D[@"X_NENBUN"].S), chkNENRN, NENRN_DEF));

            // Fixed month order; the select-all helpers and OutPutSetting walk this array.
            KMESAICheckBoxList =new CheckBox[] {chkKMESAI1 ,chkKMESAI2 ,chkKMESAI3 ,chkKMESAI4 ,chkKMESAI5 ,chkKMESAI6 ,
                                               chkKMESAI7 ,chkKMESAI8 ,chkKMESAI9 ,chkKMESAI10,chkKMESAI11,chkKMESAI12,
                                               chkKMESAI13,chkKMESAI14,chkKMESAI15,chkKMESAI16,chkKMESAI17,chkKMESAI18};
            // One IOTable entry per salary checkbox, all sharing KMESAI_DEF.
            foreach (var chkKMESAI in KMESAICheckBoxList)
            {
                // The file name comes from the checkbox name through KMESAI_FILENAME.
                TextIOTable tmpIOTable = new TextIOTable(@"KMESAI", KMESAI_FILENAME(chkKMESAI.Name), chkKMESAI, KMESAI_DEF);
                // The per-file mapping decides which month's columns are written, while
                // checkInputVal and SetTextDataToDataRow look up cells through the definition's
                // mapping (first month's names), so all months share the first month's format
                // rules.
                tmpIOTable.addMappings(new string[][,] { KMESAI_KSYAIN_MAPPING, KMESAI_KMESAI_MAPPING(chkKMESAI, false) });
                IOTable.Add(tmpIOTable);
            }
        }

        /// <summary>
        /// Default state: CSV selected, delete option cleared, folder taken from the stored
        /// InputDirectory setting (which export also reads and updates), then mode-specific setup.
        /// </summary>
        private void FormSetting()
        {
            // 拡張子
            rdoFileTypeCSV.Checked = true;

            // 読込ファイル削除
            chkDelDataBeforeReadFile.Checked = false;

            // フォルダパス
            lblFileDirectory.Text = ConfigManager.GetInstance().Setting.InputDirectory;

            // 入出力種別
            if (Type == TextIO.読込) { 
                InputSetting();
            } else {
                OutPutSetting();
            }
        }
 
        /// <summary>
        /// Enables and checks each file's checkbox only when its file exists in the chosen folder
        /// with the current extension, and unchecks and disables it otherwise. Any exception, for
        /// example from an invalid folder text, disables every checkbox. Each call overrides the
        /// user's previous ticks.
        /// </summary>
        private void InputSetting()
        {
            //読込データの指定
            try
            {
                // Enabled first so that the salary checkboxes inside the group can be set; it is
                // adjusted again below.
                grpReadableData_Kyuyo.Enabled = true;

                // Every entry, salary months included, is matched against a file of the same base
                // name.
                foreach(TextIOTable tmpIOTable in IOTable)
                {
                    // Path.Combine joins the folder label and the file name plus the extension of
                    // the selected type.
                    if(File.Exists(Path.Combine(this.lblFileDirectory.Text, tmpIOTable.FileName + this.GetExtension())))
                    {
                        tmpIOTable.CheckBox.Enabled = true;
                        tmpIOTable.CheckBox.Checked = true;
                    }
                    else
                    {
                        tmpIOTable.CheckBox.Enabled = false;
                        tmpIOTable.CheckBox.Checked = false;
                    }
                }

                // Shows the load-option group in read mode; OutPutSetting hides it.
                grpLoadOption.Visible = true;
            }
            catch
            {
                // On failure every checkbox ends up disabled and unchecked, so IsProcessingData
                // will report nothing selected.
                foreach(var tmpIOTable in IOTable)
                {
                    tmpIOTable.CheckBox.Enabled = false;
                    tmpIOTable.CheckBox.Checked = false;
                }
            }

            // With no salary file present, the salary group, select-all and the delete-before-read
            // option are all disabled, because ClearKMESAI only touches KMESAI data.
            if (isKMESAICheckBoxAllDisabled())
            {
                chkKMESAIAll.Checked = false;
                chkKMESAIAll.Enabled = false;

                grpReadableData_Kyuyo.Enabled = false;

                chkDelDataBeforeReadFile.Checked = false;
                chkDelDataBeforeReadFile.Enabled = false;
            }
            else
            {
                //チェックボックスに依存しない非活性設定
                grpReadableData_Kyuyo.Enabled = true;
                //全チェック初期化
                chkKMESAIAll.Checked = isKMESAICheckBoxAllChecked();
                // Setting Checked above raises CheckedChanged, which runs chkKMESAIAll_Click; with
                // the value taken from the current boxes that handler changes nothing.
                chkKMESAIAll.Enabled = true;

                // The delete option becomes available whenever at least one salary file exists; it
                // stays unticked until the user ticks it.
                chkDelDataBeforeReadFile.Enabled = true;
            }
        }

        /// <summary>
        /// Changes titles and captions for export, hides the load options and shrinks the form by
        /// their height, and unticks every salary box so nothing is exported unless the user picks
        /// it.
        /// </summary>
        private void OutPutSetting()
        {
            //Title変更
            this.Name = @"FormTextIO2";
            // The header label mirrors the window caption.
            this.Text = @"テキストファイルの出力";
            titleLabel.Text = this.Text;
            this.grpReadableData.Text = @"出力データ選択";
            this.grpFileFolder.Text = @"出力先フォルダ";

            //読込オプション非表示
            int height = this.Height - this.grpLoadOption.Height;
            // Height was measured before hiding; both MinimumSize and Height drop by the group's
            // height so the form cannot be enlarged back over the gap.
            this.grpLoadOption.Visible = false;
            this.MinimumSize = new Size(this.MinimumSize.Width, height);
            this.Height = height;

            //給与チェック区間選択不可
            foreach (var chkKMESAI in KMESAICheckBoxList)
            {
                // The salary checkboxes keep their designer-enabled state in output mode; only
                // their ticks are cleared.
                chkKMESAI.Checked = false;
            }
            chkKMESAIAll.Checked = false;
        }

        /// <summary>
        /// Runs one import or export on OK and returns whether it succeeded; any failed precheck
        /// returns false so the dialog stays open.
        /// </summary>
        private bool Execute()
        {
            bool isExec = false;

            #region 入出力対象データ未選択
            // With no checkbox ticked nothing happens except the message.
            if (!IsProcessingData())
            {
                // 入出力対象データが選択されていません。
                bool detailDisp = MessageMan.IsDetailMessageDisp;
                // Forces the detailed message display for this one message, then restores the
                // user's setting.
                MessageMan.IsDetailMessageDisp = true;
                MessageMan.MessageShow("HOTEI025", this);
                MessageMan.IsDetailMessageDisp = detailDisp;
                return false;
            }
            #endregion

            //===== 実行前チェック =====
            //ファイル・フォルダ未存在チェック
            if (!CheckFolderAndFileExists())
            {
                return false;
            }

            // CheckInput has to run before InputExecute, because it fills FieldNoList,
            // IdentifierList, IdentifierRowNo and NotEmptyRowNoList, which InputExecute relies on
            // to find and write rows.
            if (Type == TextIO.読込)
            {
                if (!CheckInput())
                {
                    return false;
                }

                // In read mode the result is InputExecute's, which is reached only after
                // validation passed or the user accepted the alerts.
                isExec = InputExecute();
            }
            else
            {
                // Export needs no content check; existing files are confirmed one by one inside
                // OutPutExecute.
                isExec = OutPutExecute();
            }

            return isExec;
        }

        /// <summary>
        /// Validates every ticked input file before anything is written. Inside a progress dialog
        /// it finds each file's identifier row, checks the data rows, collects row keys and detects
        /// duplicates, then checks salary keys against employees and employee municipality names
        /// against municipalities. Critical errors abort; alerts ask the user whether to go on.
        /// Returns true when reading may proceed.
        /// </summary>
        private bool CheckInput()
        {
            // Set when the worker fails or the user refuses to continue after alerts.
            bool abort = false;
            // Two collectors: critical messages block the import, alert messages only ask.
            ReadErrorMessageBuilder errMsgCritical = new ReadErrorMessageBuilder(MessageMan);
            ReadErrorMessageBuilder errMsgAlert = new ReadErrorMessageBuilder(MessageMan);

            // Stay null until the KSITYO or KSYAIN file is read; later checks treat null as "no
            // keys from that file".
            Dictionary<string, object> keyDicKSITYO = null;
            Dictionary<string, object> keyDicKSYAIN = null;
            // Salary key "number_name" mapped to the salary files in which it appears on
            // error-free rows; each file is listed once per key.
            Dictionary<string, List<string>> keyDicKMESAI = new Dictionary<string, List<string>>();
            // Same as keyDicKMESAI, but for rows that had a validation error; these keys are
            // reported as unregistered employees.
            Dictionary<string, List<string>> keyDicKMESAI_InputCheckErrorKey = new Dictionary<string, List<string>>();
            // Municipality name from each employee row, mapped to its data row number; a
            // NameValueCollection keeps several row numbers under one name, and AllKeys later
            // gives each name once.
            NameValueCollection KSYAIN_TeisyutsuSityoCollection = new NameValueCollection();
            

            #region アナウンスダイアログ
            // Created outside the try so the finally block can dispose it.
            DialogProgress1 dialog = new DialogProgress1();

            try
            {
                // step is a double so that step / tblcnt does not round to zero in integer
                // division; tblcnt counts all 25 entries, ticked or not, so 5 ticked files move
                // the bar only to 5/25*60 = 12 before it jumps to 60.
                double step = 0;
                int tblcnt = IOTable.Count;
                dialog.Text = @"テキストファイルの検査中";
                dialog.SetFileName("");
                dialog.SetCopySize("");
                dialog.SetCancelButtonVisible(false);

                // All checking lives in this delegate; the dialog is shown once it is assigned,
                // and the results come back through captured locals and the per-table lists.
                dialog.Worker = delegate(object e)
                {
                    try
                    {
                        // Files are checked in IOTable order; unticked or missing files are
                        // skipped.
                        foreach (TextIOTable t in IOTable)
                        {
                            // Built from the current folder label and extension, the same way as
                            // in InputExecute, so both methods read the same file.
                            string inputFile = Path.Combine(this.lblFileDirectory.Text, t.FileName + this.GetExtension());

                            if (t.CheckBox.Checked && File.Exists(inputFile))
                            {
                                step++;
                                dialog.SetFileName(t.FileName + this.GetExtension());
                                // Progress 0 to 60 covers the per-file pass.
                                dialog.SetPosition((int)(step / tblcnt * 60));

                                // Setting TextEncoding 1 reads UTF-8 and any other value
                                // Shift_JIS; InputExecute and OutPutExecute use the same rule.
                                TextFieldParser inputData = new TextFieldParser(inputFile, (ConfigManager.GetInstance().Setting.TextEncoding == 1 ? Encoding.UTF8 : Encoding.GetEncoding("Shift_JIS")));
                                inputData.TextFieldType = FieldType.Delimited;
                                // Leading spaces in fields are kept; only trailing blanks are
                                // removed below.
                                inputData.TrimWhiteSpace = false;
                                // The delimiter follows the radio selection, and InputExecute must
                                // use the same so that record counting matches.
                                if (GetFileType() == FileType.CSV) { inputData.SetDelimiters(","); } else { inputData.SetDelimiters("\t"); }

                                // Counts every record read, including the identifier row and blank
                                // rows; the numbers stored in NotEmptyRowNoList only make sense if
                                // InputExecute counts records the same way.
                                int rowNumber = 0; //1から起算

                                // Lists from an earlier OK press are replaced, so state from a
                                // previous run or file type never carries over.
                                if (t.FieldNoList.Count > 0)
                                {
                                    t.FieldNoList = new List<string>();
                                }
                                if (t.IdentifierList.Count > 0)
                                {
                                    t.IdentifierList = new List<string>();
                                }
                                if (t.ErrRowNoList.Count > 0)
                                {
                                    t.ErrRowNoList = new List<int>();
                                }
                                if (t.NotEmptyRowNoList.Count > 0)
                                {
                                    t.NotEmptyRowNoList = new List<int>();
                                }

                                // 0 means the identifier row has not been found yet.
                                t.IdentifierRowNo = 0;

                                // Every key seen in this file, used to detect duplicates within
                                // the file.
                                Dictionary<string, object> tmpKeyDic = new Dictionary<string, object>();
                                // Keys of rows with no validation error; published as keyDicKSITYO
                                // or keyDicKSYAIN after the file.
                                Dictionary<string, object> okKeyDic = new Dictionary<string, object>();
                                // Keys of rows that had errors; they count as seen but are not
                                // published.
                                Dictionary<string, object> errKeyDic = new Dictionary<string, object>();
                                // Keys already reported as duplicates, so each duplicated key
                                // gives one message however often it repeats.
                                Dictionary<string, object> keyErrExist = new Dictionary<string, object>();

                                // Each ReadFields call returns one record as an array of field
                                // strings.
                                while (!inputData.EndOfData)
                                {
                                    // A row counts as blank only once the identifier row is known
                                    // and every cleaned field is empty.
                                    bool isBlankRow = true;
                                    string[] row = inputData.ReadFields();

                                    // 識別子が確定済みで、データ行であるとき、空行かどうかをチェックする
                                    for (int j = 0; j < row.Length; j++)
                                    {
                                        // 数値項目や日付項目のために、タブ・改行・空白を削除する
                                        row[j] = row[j].Replace("\t", "");
                                        // Embedded line breaks inside quoted fields are removed
                                        // too, so numeric and date checks see a single line.
                                        row[j] = row[j].Replace("\r", "").Replace("\n", "");
                                        row[j] = row[j].TrimEnd();
                                        // Rows before the identifier row never count as blank, so
                                        // they reach the identifier check.
                                        if (isBlankRow && t.IdentifierRowNo != 0 && row[j] != string.Empty)
                                        {
                                            isBlankRow = false;
                                        }
                                    }

                                    // Incremented before the identifier test, so the first record
                                    // is row 1.
                                    rowNumber++;

                                    // 最初の二行では識別子としてこの行が適切であるかどうかチェック
                                    // 二行目まで行数カウントした時点で識別子が確定しない場合、入力を中止
                                    if (t.IdentifierRowNo == 0 && rowNumber <= 2)
                                    {
                                        // checkIdentifier also returns true when it accepted the
                                        // row but recorded critical errors (missing key
                                        // identifiers, unknown or duplicated identifiers), so
                                        // those messages are already in errMsgCritical.
                                        if (checkIdentifier(row, t, errMsgCritical, errMsgAlert))
                                        {
                                            // The identifier row itself is not a data row; e.g. a
                                            // title line followed by identifiers gives
                                            // IdentifierRowNo 2.
                                            t.IdentifierRowNo = rowNumber;
                                            continue;
                                        }
                                        else
                                        {
                                            // A first row without identifiers may be a caption, so
                                            // the second row gets a chance.
                                            if (rowNumber == 1)
                                            {
                                                continue;
                                            }
                                            // If neither of the first two rows qualifies, the file
                                            // gets one critical error listing its key identifiers
                                            // and the rest of it is not read.
                                            if (rowNumber == 2)
                                            {
                                                errMsgCritical.AddErrorMessage((int)ErrID_Critical.必須識別子の未入力
                                                                              ,t.FileName + this.GetExtension()
                                                                              ,GetIdentifierAndTitleForErrMsg(t.TextIODef.IdentifierInKey, t.TextIODef)
                                                                              , true);
                                                // Leaves the record loop; okKeyDic stays empty for
                                                // this file.
                                                break;
                                            }
                                        }
                                    }

                                    #region カウント・・・識別子を読んだ後の社員表内データ行を読んだとき
                                    // From here on only data rows after the identifier row are
                                    // handled.
                                    if (t.IdentifierRowNo != 0)
                                    {
                                        // Blank rows are left out of NotEmptyRowNoList, so
                                        // InputExecute skips them as well.
                                        if (isBlankRow)
                                        {
                                            //空行を保存しない
                                            continue;
                                        }
                                        // Records the data row so InputExecute imports it, even if
                                        // validation below fails; CheckInput's errors stop the
                                        // whole import instead.
                                        t.NotEmptyRowNoList.Add(rowNumber);
                                    }
                                    #endregion

                                    // Creates the hidden forms on first use so GetCell can return
                                    // cell settings; later calls return at once.
                                    SetFormMDI(t.TextIODef);

                                    #region データ行の入力チェック
                                    // Column j of the row lines up with entry j of FieldNoList and
                                    // IdentifierList, which checkIdentifier built from the
                                    // identifier row.
                                    for (int j = 0; j < t.FieldNoList.Count; j++)
                                    {
                                        // Columns with no mapped field are neither checked nor
                                        // stored.
                                        if (t.FieldNoList[j] == string.Empty) { continue; }
                                        // A row shorter than the identifier row is checked only up
                                        // to its last column.
                                        if (row.Length <= j) { break; }

                                        // Key columns are checked as critical; row numbers in
                                        // messages count from the identifier row, e.g. identifier
                                        // row 2 and record 5 give data row 3.
                                        if (System.Array.IndexOf(t.TextIODef.IdentifierInImportant.Split(','), t.IdentifierList[j])>-1)
                                        {
                                            // A failed key value marks the row so its key goes to
                                            // errKeyDic rather than okKeyDic.
                                            if (!checkInputVal(row[j], t.IdentifierList[j], t.FieldNoList[j], t, rowNumber - t.IdentifierRowNo, errMsgCritical, true))
                                            {
                                                t.ErrRowNoList.Add(rowNumber);
                                            }
                                        }
                                        else if (t.FieldNoList[j] == "KOBETU_D_2_C402")
                                        {
                                            // Blank and "0" pass; otherwise six digits, or an era
                                            // character plus six digits (see isDateStr).
                                            if (!isDateStr(row[j]))
                                            {
                                                // A bad date is critical but does not mark the row
                                                // in ErrRowNoList.
                                                errMsgCritical.AddErrorMessage((int)ErrID_Critical.不正な日付
                                                                              , t.FileName + this.GetExtension()
                                                                              , new string[][] { new string[]{GetColumnTitleFromIdentifier(t.IdentifierList[j],t.TextIODef)
                                                                                                             , (rowNumber - t.IdentifierRowNo).ToString()} }
                                                                              , true);
                                            }
                                        }
                                        else if (!errMsgCritical.ErrorExists())
                                        {
                                            // Non-key columns are only checked while no critical
                                            // error exists in any file read so far; the builder is
                                            // shared across files, so once one file fails, later
                                            // files get no alerts.
                                            if (t.FieldNoList[j] == "KSYAIN_D_1_C23")
                                            {
                                                // Checked as a one-digit integer whatever the form's
                                                // cell allows, e.g. "12" raises a length alert.
                                                Cell cellAlertMax1Char = new Cell();
                                                cellAlertMax1Char.ValueType = ValueType.Number;
                                                cellAlertMax1Char.MaxInt    = 1;
                                                cellAlertMax1Char.MaxDec    = 0;

                                                // Alerts never mark the row, so the row is still
                                                // imported if the user continues.
                                                checkInputVal(row[j], t.IdentifierList[j], t.FieldNoList[j], t, rowNumber - t.IdentifierRowNo, errMsgAlert, false, cellAlertMax1Char);
                                            }
                                            else if(t.IdentifierList[j] == "C012")
                                            {
                                                // Only bonus files (checkboxes 14 to 18) check C012;
                                                // salary files skip it.
                                                if (t.CheckBox.Name == "chkKMESAI14" 
                                                    || t.CheckBox.Name == "chkKMESAI15" 
                                                    || t.CheckBox.Name == "chkKMESAI16"
                                                    || t.CheckBox.Name == "chkKMESAI17"
                                                    || t.CheckBox.Name == "chkKMESAI18")
                                                {
                                                    //「支給月」は日付のように扱い桁数が異なるため、チェックできない
                                                    Cell cellAlertMax99 = new Cell();
                                                    // At most 2 integer and 3 decimal digits; a blank
                                                    // value is checked as "0".
                                                    cellAlertMax99.ValueType = ValueType.Number;
                                                    cellAlertMax99.MaxInt    = 2;
                                                    cellAlertMax99.MaxDec    = 3;

                                                    // Validated as an alert with the fixed cell rather
                                                    // than the form's cell.
                                                    checkInputVal(row[j] == string.Empty ? "0" : row[j] , t.IdentifierList[j], t.FieldNoList[j], t, rowNumber - t.IdentifierRowNo, errMsgAlert, false, cellAlertMax99);
                                                }
                                            }
                                            else
                                            {
                                                // All other columns use the format rules of the form
                                                // cell mapped to the identifier.
                                                checkInputVal(row[j], t.IdentifierList[j], t.FieldNoList[j], t, rowNumber - t.IdentifierRowNo, errMsgAlert, false);
                                            }
                                        }
                                    }
                                    #endregion
                                    #region 識別子キーの相違を確認する
                                    // The -1 entry is added by checkIdentifier when key
                                    // identifiers are missing; then no key can be built for any
                                    // row of the file.
                                    if (!t.ErrRowNoList.Contains(-1))
                                    {
                                        // Turns false when a key identifier has no column in this
                                        // file.
                                        bool identifierfieldExists = true;
                                        // Built from the key identifiers' values in
                                        // IdentifierInKey order, separated by "_".
                                        string key = string.Empty;

                                        // キー識別子の値を連結してキーを作る
                                        string[] identifiers = t.TextIODef.IdentifierInKey.Split(',');
                                        // Counts appended parts so "_" goes only between them.
                                        int i2 = 0;
                                        // Walks the key identifiers, e.g. B001 then B004 for
                                        // employees.
                                        foreach (string id in identifiers)
                                        {
                                            // Position of the key column in the row, found through
                                            // the identifier row.
                                            int idIdx = t.IdentifierList.IndexOf(id);
                                            if (0 <= idIdx)
                                            {
                                                // e.g. "12" then "Sales" gives "12_Sales".
                                                if (0 < i2) { key += "_"; }
                                                ++i2;

                                                // Employee numbers lose their commas, and a blank
                                                // number becomes "0", the same as in GetDBRows, so
                                                // "1,234" and "1234" are one key.
                                                if (id == @"B001" || id == @"C001")
                                                {
                                                    // Trim and comma removal are applied to the numeric
                                                    // part only.
                                                    key += ((row[idIdx].Trim().Replace(@",", string.Empty) != string.Empty)
                                                                ? row[idIdx].Trim().Replace(@",", string.Empty)
                                                                : @"0");
                                                }
                                                else
                                                {
                                                    // Other key parts are used as read, after the
                                                    // trailing trim done above.
                                                    key += row[idIdx];
                                                }
                                            }
                                            else
                                            {
                                                // Stops building the key; the row is not stored in
                                                // any key dictionary.
                                                identifierfieldExists = false;
                                                break;
                                            }
                                        }
                                        //識別子のフィールドが存在する行
                                        if (identifierfieldExists)
                                        {
                                            // The first occurrence of a key is kept; later ones
                                            // are reported as duplicates for KSITYO, KSYAIN and
                                            // KMESAI.
                                            if (!tmpKeyDic.ContainsKey(key))
                                            {
                                                //ファイル内重複チェック用辞書に格納
                                                tmpKeyDic.Add(key, t);

                                                //識別子以外の入力チェックエラーがない行
                                                if (!t.ErrRowNoList.Contains(rowNumber))
                                                {
                                                    //キーチェック用辞書に格納
                                                    okKeyDic.Add(key, t);
                                                    // Salary keys from all 18 files are collected in one
                                                    // dictionary so the employee check below runs once
                                                    // per key.
                                                    if (t.Id == "KMESAI")
                                                    {
                                                        // A new key starts its list with this file; an
                                                        // existing key gets the file added if not already
                                                        // listed.
                                                        if (!keyDicKMESAI.ContainsKey(key))
                                                        {
                                                            keyDicKMESAI.Add(key, new List<string>(){ t.FileName });
                                                        }
                                                        else if (!keyDicKMESAI[key].Contains(t.FileName))
                                                        {
                                                            keyDicKMESAI[key].Add(t.FileName);
                                                        }
                                                    }
                                                }
                                                //識別子に入力チェックエラーがある行
                                                else
                                                {
                                                    //キーチェック用辞書に格納
                                                    errKeyDic.Add(key, t);
                                                    // Keys from rows with errors are collected the same
                                                    // way, and are reported for every file that holds
                                                    // them.
                                                    if (t.Id == "KMESAI")
                                                    {
                                                        if (!keyDicKMESAI_InputCheckErrorKey.ContainsKey(key))
                                                        {
                                                            keyDicKMESAI_InputCheckErrorKey.Add(key, new List<string> { t.FileName });
                                                        }
                                                        else if (!keyDicKMESAI_InputCheckErrorKey[key].Contains(t.FileName))
                                                        {
                                                            keyDicKMESAI_InputCheckErrorKey[key].Add(t.FileName);
                                                        }
                                                    }
                                                }
                                            }
                                            else if (!keyErrExist.ContainsKey(key))
                                            {
                                                // Message parameters depend on the kind: the
                                                // municipality name, or the number and the second
                                                // key value. Other kinds, such as GOTRAN, record the
                                                // key but get no duplicate message.
                                                switch(t.Id)
                                                {
                                                    // A duplicated municipality name is critical.
                                                    case "KSITYO":
                                                        errMsgCritical.AddErrorMessage((int)ErrID_Critical.市町村データの重複
                                                        , t.FileName + this.GetExtension()
                                                        , new string[][] { new string[]{row[t.IdentifierList.IndexOf("A001")]} }
                                                        , true);
                                                        break;

                                                    // A duplicated employee number and department is
                                                    // critical.
                                                    case "KSYAIN":
                                                        errMsgCritical.AddErrorMessage((int)ErrID_Critical.社員データの重複
                                                        , t.FileName + this.GetExtension()
                                                        , new string[][] { new string[]{row[t.IdentifierList.IndexOf("B001")]
                                                                                       ,row[t.IdentifierList.IndexOf("B004")]} }
                                                        , true);
                                                        break;

                                                    // The same employee twice in one salary file is
                                                    // critical.
                                                    case "KMESAI":
                                                        errMsgCritical.AddErrorMessage((int)ErrID_Critical.複数の給与データ
                                                        , t.FileName + this.GetExtension()
                                                        , new string[][] { new string[]{row[t.IdentifierList.IndexOf("C001")]
                                                                                       ,row[t.IdentifierList.IndexOf("C002")]} }
                                                        , true);
                                                        break;
                                                }

                                                //エラーが出る識別子のキーをキーエラー辞書に格納
                                                keyErrExist.Add(key, null);
                                            }

                                            // Runs for every employee row whose key columns exist,
                                            // duplicates included.
                                            if (t.Id == "KSYAIN")
                                            {
                                                //社員表のとき以下の処理を行う

                                                //提出先市町村名を控える
                                                int j = t.FieldNoList.IndexOf("KSYAIN_D_1_C19");
                                                // Only when the file has a municipality column
                                                // (C19).
                                                if (j >= 0)
                                                {
                                                    string sityoName = row[j];
                                                    if (sityoName != string.Empty)
                                                    {
                                                        // The row number stored is relative to the
                                                        // identifier row.
                                                        KSYAIN_TeisyutsuSityoCollection.Add(sityoName, (rowNumber - t.IdentifierRowNo).ToString());
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    #endregion

                                }
                                // Only error-free keys are published for the later cross-checks.
                                switch(t.Id)
                                {
                                    case "KSITYO":
                                        keyDicKSITYO = okKeyDic;
                                        break;
                                    case "KSYAIN" : 
                                        keyDicKSYAIN = okKeyDic;
                                        break;
                                }
                            }
                        }
                        // The per-file pass always ends at 60, however many files were read.
                        dialog.SetPosition(60);
                        // Reset for the 60 to 80 salary check.
                        step = 0;
                        #region 給与データのキーチェック ⇒ エラーメッセージ出力
                        // For each salary key not among the employee file's keys, the employee
                        // table is searched by number (C11) and name (C14); a count of 0 reports
                        // every salary file that used the key.
                        foreach (string key in keyDicKMESAI.Keys)
                        {
                            // Shows one fixed caption for the whole consistency check.
                            dialog.SetFileName(@"給与データと社員データの整合性チェック");
                            step++;
                            // Progress moves from 60 to 80 over the salary keys.
                            dialog.SetPosition((int)(step/keyDicKMESAI.Count *20) + 60);
                            // A missing or empty employee file leaves only the table lookup.
                            if (keyDicKSYAIN == null || !keyDicKSYAIN.ContainsKey(key))
                            {
                                // The key splits at the first "_": "12_Taro_A" gives number "12"
                                // and name "Taro_A", so names may contain "_".
                                string id1 = key.Substring(0, key.IndexOf('_'));
                                string id2 = key.Substring(key.IndexOf('_') + 1);
                                int cnt = 0;
                                // A filter that cannot be evaluated, e.g. a non-numeric number
                                // part, counts as no employee.
                                try
                                {
                                    // The number goes in unquoted as a numeric literal; single
                                    // quotes in the name are doubled for the filter string.
                                    cnt = D.T.Tables["KSYAIN1"].Select("C11=" + id1 + " AND C14='" + id2.Replace("'", "''") + "'").Length;
                                }
                                catch
                                {
                                    cnt = 0;
                                }
                                // Found employees raise no message.
                                if (cnt == 0)
                                {
                                    // One message per salary file that contains the key.
                                    foreach (String fileName in keyDicKMESAI[key])
                                    {
                                        errMsgCritical.AddErrorMessage((int)ErrID_Critical.社員の未登録
                                                                        , fileName + GetExtension()
                                                                        , new string[][] { new string[]{id1, id2} }
                                                                        , true);
                                    }
                                }
                            }
                        }
                        // Keys from rows with errors are reported without a lookup, once per file.
                        foreach (string key in keyDicKMESAI_InputCheckErrorKey.Keys)
                        {
                            string id1 = key.Substring(0, key.IndexOf('_'));
                            string id2 = key.Substring(key.IndexOf('_') + 1);
                            foreach (String fileName in keyDicKMESAI_InputCheckErrorKey[key])
                            {
                                errMsgCritical.AddErrorMessage((int)ErrID_Critical.社員の未登録
                                                                , fileName + GetExtension()
                                                                , new string[][] { new string[]{id1, id2} }
                                                                , true);
                            }
                        }
                        #endregion
                        // Salary checks end at 80.
                        dialog.SetPosition(80);
                        #region 提出先市町村名の存在チェック ⇒ エラーメッセージ出力
                        // Municipality names are only checked when no critical error exists.
                        if (!errMsgCritical.ErrorExists())
                        {
                            // Caption set only when there are names to check.
                            if (KSYAIN_TeisyutsuSityoCollection.Keys.Count > 0)
                            {
                                dialog.SetFileName(KSYAIN_FILENAME + GetExtension() + @" の提出市町村名データ整合性チェック");
                            }
                            step = 0;
                            // AllKeys returns each name once, however many employees use it.
                            foreach (string sityoName in KSYAIN_TeisyutsuSityoCollection.AllKeys)
                            {
                                step++;
                                // Progress moves from 80 to 100 over the distinct names.
                                dialog.SetPosition((int)(step / KSYAIN_TeisyutsuSityoCollection.Count * 20) + 80);
                                // Looks for the name in the municipality table; quotes are doubled
                                // for the filter.
                                int cnt = D.T.Tables["KSITYO1"].Select("C11='" + sityoName.Replace("'", "''") + "'").Length;
                                int errType = -1;
                                // A name missing from the table is still accepted when the
                                // municipality file read in this run contains it.
                                if (cnt == 0)
                                {
                                    // keyDicKSITYO holds the error-free A001 values of the
                                    // municipality file, so its keys are plain names.
                                    if (keyDicKSITYO == null || !keyDicKSITYO.ContainsKey(sityoName))
                                    {
                                        errType = (int)ErrID_Alert.提出市町村の未登録;
                                    }
                                }
                                // Only one error type is possible; -1 means the name was found.
                                if (errType != -1)
                                {
                                    // An unknown municipality is only an alert;
                                    // SetTextDataToDataRow clears such a name when writing.
                                    errMsgAlert.AddErrorMessage(errType
                                                                , KSYAIN_FILENAME + GetExtension()
                                                                , new string[][] { new string[]{sityoName} }
                                                                , false);
                                }
                            }
                        }
                        #endregion
                        // Success closes the progress dialog with OK.
                        dialog.SetPosition(100);
                        dialog.DialogResult = DialogResult.OK;
                    }
                    #region 処理終了処理
                    catch (Exception ex)
                    {
                        // Any exception during checking is shown with its details and aborts the
                        // import.
                        Hand.Fendevio.FendevioCommon2.LambdaException le = new Hand.Fendevio.FendevioCommon2.LambdaException("", ex);
                        // テキストファイルの入力中にエラーが発生しました。\n\nエラー内容：{0}\n\n{1}
                        MessageMan.IsDetailMessageDisp = true;
                        dialog.MessageShow(MessageMan, "HOTEI032", new string[] { ex.Message, le.GetExceptionDetailString() });
                        MessageMan.IsDetailMessageDisp = false;
                        // Cancel closes the progress dialog; abort makes CheckInput return false.
                        dialog.DialogResult = DialogResult.Cancel;
                        abort = true;
                    }
                    #endregion
                } ;
                // Returns when the worker has set the dialog result; the finally block disposes
                // the dialog.
                dialog.ShowDialog();
            #endregion

            }
            finally
            {
                // Disposed even when ShowDialog throws.
                if (dialog != null)
                {
                    dialog.Dispose();
                }
            }

            #region 入力エラーチェック
            // Critical errors win: they are shown and the import stops; alerts are shown only when
            // there are no critical errors.
            if (errMsgCritical.ErrorExists())
            {
                // Shows every collected critical message.
                errMsgCritical.MessageShowCritical();
                abort = true;
            }
            else if (errMsgAlert.ErrorExists())
            {
                // The alert dialog answers with a string; "No" or an empty answer stops the
                // import.
                string res = errMsgAlert.MessageShowAlert();
                if (res == "No" || res == string.Empty)
                {
                    abort = true;
                }
            }
            #endregion

            // True means InputExecute may run.
            return !abort;
        }

        /// <summary>
        /// 識別子が適切に入力されているかどうかをチェックする
        /// </summary>
        /// <param name="t_">ファイルの区分</param>
        /// <param name="row_">csvの行</param>
        /// <param name="emCritical_">重大エラー</param>
        /// <param name="emAlert_">警告情報</param>
        /// <returns>識別子として適切か</returns>
        private bool checkIdentifier(string[] row_, 
                                     TextIOTable t_, 
                                     ReadErrorMessageBuilder emCritical_, 
                                     ReadErrorMessageBuilder emAlert_)
        {
            // Tests whether row_ is the identifier row. For each cell, GetFieldNo maps the text to
            // a field (only for KSITYO, KSYAIN and KMESAI); accepted cells keep it, while cells
            // whose identifier is mapped but not accepted for input get an empty field name.
            // Returns false only when no accepted identifier was found; otherwise true, with any
            // problems already recorded as errors.
            bool ret = false;
            // Set as soon as one accepted identifier is found.
            bool idInFieldExists = false;
            // Rebuilt on each call, because the method may run for row 1 and again for row 2.
            if (t_.FieldNoList.Count > 0) { t_.FieldNoList = new List<string>(); }
            if (t_.IdentifierList.Count > 0) { t_.IdentifierList = new List<string>(); }

            //識別子として必須な項目を取り出す
            List<string> restInKey = new List<string>(t_.TextIODef.IdentifierInKey.Split(','));
            //識別子として重要だが、必要ではない項目のうち、まだカウントしていないものを取り出す
            List<string> restInAlert = new List<string>();
            // Alert identifiers are optional; anything still in restInAlert at the end raises an
            // alert.
            if (t_.TextIODef.IdentifierInAlert != string.Empty){restInAlert.AddRange(t_.TextIODef.IdentifierInAlert.Split(','));}
            //識別子として存在しない文字列を控える
            List<string> notIdentifier = new List<string>();
            //欄を一つずつ識別子として適合するかどうかチェックする
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Identifiers seen more than once, each listed once.
            List<string> notOnlyIDExist = new List<string>();
            // e.g. a KSYAIN row "B001,B004,foo" gives field names [C11 field, C12 field, ""] and
            // "foo" as an invalid identifier, so the method returns true with a critical error.
            foreach (string col in row_)
            {
                // fieldNo = DBのフィールド名、行に欄が存在しないとき String.Empty
                string fieldNo = GetFieldNo(t_.Id, col, t_.CheckBox);
                // An empty result means the text is blank, unknown or of a kind GetFieldNo does
                // not handle.
                if (fieldNo != string.Empty)
                {
                    // DBフィールドが存在する識別子があるとき
                    if (Array.IndexOf(t_.TextIODef.IdentifierIn.Split(','), col) > -1)
                    {
                        // At least one usable identifier makes the row count as the identifier
                        // row.
                        idInFieldExists = true;
                        // The second and later occurrences are reported, and their column keeps
                        // the field name.
                        if (dic.ContainsKey(col))
                        {   //重複した識別子が存在するとき

                            //重複した識別子をエラー情報に保存
                            if (notOnlyIDExist.IndexOf(col) == -1)
                            {
                                notOnlyIDExist.Add(col);
                            }
                        }
                        else
                        {   //識別子になりえないものを除いたリストに保存
                            // The first occurrence is recorded and counts against the required and
                            // alert lists.
                            dic.Add(col, null);
                            // Whatever remains in restInKey after the loop is a missing required
                            // identifier.
                            restInKey.Remove(col);
                            restInAlert.Remove(col);
                        }
                    }
                    else
                    {   //識別子ではない欄のとき
                        //fieldNoは識別子のセルの配置を控えるものなので、上書き
                        fieldNo = "";
                    }
                }
                else if(fieldNo == string.Empty && col.Trim() != string.Empty)
                {   //該当する欄が無く、かつ、欄の中身が「String.Empty」ではないとき、カウントする
                    // Non-blank unknown text counts as an invalid identifier; blank cells are
                    // allowed.
                    notIdentifier.Add(col);
                }
                // 識別子のセルの位置
                t_.FieldNoList.Add(fieldNo);
                // Exactly one entry per cell, so list index j always matches data column j.
                t_.IdentifierList.Add(fieldNo == string.Empty ? string.Empty : col);
            }
            #region 識別子処理方針の調整
            #region 識別子として適切なセルが存在しないとき
            // Without any usable identifier the row is rejected without messages, letting
            // CheckInput try the next row.
            if (!idInFieldExists){ret = false;}
            #endregion

            #region 存在するが、識別子の必須項目が存在しないことを出力
            // Missing key identifiers: the row is still taken as the identifier row, but keys
            // cannot be built.
            if (idInFieldExists && restInKey.Count>0)
            {
                ret = true;
                // -1 is a sentinel in ErrRowNoList; CheckInput skips key handling for the whole
                // file when it is present.
                t_.ErrRowNoList.Add(-1);
                emCritical_.AddErrorMessage((int)ErrID_Critical.必須識別子の未入力, 
                                            t_.FileName+GetExtension(), 
                                            GetIdentifierAndTitleForErrMsg(String.Join(",",restInKey.ToArray()), t_.TextIODef), 
                                            true);
            }
            #endregion
            #region 存在するが、識別子以外の欄が文字列であることを出力
            // Unknown identifier text is critical, listing each offending cell value.
            if (idInFieldExists && notIdentifier.Count>0)
            {
                ret = true;
                emCritical_.AddErrorMessage((int)ErrID_Critical.不正な識別子, 
                                            t_.FileName + GetExtension(), 
                                            GetParamArrayFromListString(notIdentifier), 
                                            true);
            }
            #endregion
            #region 存在するが、重複した識別子が存在するとき
            // Duplicated identifiers are critical, each listed once.
            if (idInFieldExists && notOnlyIDExist.Count>0)
            {
                ret = true;
                emCritical_.AddErrorMessage((int)ErrID_Critical.識別子の重複, 
                                            t_.FileName + GetExtension(), 
                                            GetParamArrayFromListString(notOnlyIDExist), 
                                            true);
            }
            #endregion
            #region 存在するが識別子として重要な項目が存在しないことを出力
            // The alert for missing optional identifiers is added only while no critical error has
            // been recorded anywhere.
            if (idInFieldExists && (restInAlert.Count > 0 && !emCritical_.ErrorExists()))
            {
                emAlert_.AddErrorMessage((int)ErrID_Alert.識別子の未入力, 
                                            t_.FileName + GetExtension(), 
                                            GetIdentifierAndTitleForErrMsg(String.Join(",", restInAlert.ToArray()), t_.TextIODef), 
                                            false);
            }
            #endregion
            #region 存在する
            // A row with no problem at all is accepted too.
            if (idInFieldExists && restInKey.Count == 0 && notIdentifier.Count == 0 && notOnlyIDExist.Count==0)
            {
                ret = true;
            }
            #endregion
            #endregion

            // False only when no usable identifier exists.
            return ret;
        }
        /// <summary>
        /// 入力値の文字数・桁数・型をチェックする
        /// </summary>
        /// <param name="text_">入力値</param>
        /// <param name="s_">識別子</param>
        /// <param name="realfno_">DBのフィールド名</param>
        /// <param name="t_">入出力テーブル</param>
        /// <param name="rowNo_">行番号</param>
        /// <param name="em_">エラー情報</param>
        /// <param name="isCritical_">重大エラーとして扱うか</param>
        /// <param name="cell_">チェックに使うセル設定</param>
        /// <returns></returns>
        private bool checkInputVal(string text_, 
                                   string s_, 
                                   string realfno_, 
                                   TextIOTable t_, 
                                   int rowNo_, 
                                   ReadErrorMessageBuilder em_, 
                                   bool isCritical_, 
                                   Cell cell_ = null)
        {
            // Validates one value against a cell's format and records a critical or alert message
            // on failure. Without cell_, the cell comes from the main form when the field's table
            // is the definition's main table, otherwise from the sub form, and is looked up
            // through the definition's mapping for the identifier. Returns false on a length or
            // type error; value types other than String and Number always pass.
            bool ret = true;
            FormMDIBase fm = null;
            Cell cell = null;
            // An explicit cell replaces the form's settings for special columns.
            if (cell_ == null)
            {
                // realfno_ is used only to decide which form supplies the cell.
                if (Utility.GetTableName(realfno_) == t_.TextIODef.TableName_Main)
                {
                    fm = t_.TextIODef.FormMDI_Main;
                }
                else
                {
                    fm = t_.TextIODef.FormMDI_Sub;
                }
                // The definition mapping is used, so salary files of every month share the first
                // month's cell.
                cell = fm.GetCell(t_.TextIODef.Mappings[s_]);
            }
            else
            {
                // Caller-supplied cell, e.g. the one-digit check.
                cell = cell_;
            }

            //文字入力型・・・文字数が枠を超えている場合には、警告表示
            if (cell.ValueType == ValueType.String)
            {
                // Column title for the message; empty when the identifier is not in the export
                // list.
                var columnTitle = GetColumnTitleFromIdentifier(s_, t_.TextIODef);
                // For string cells MaxInt holds the width limit in half-width units.
                int maxLength = cell.MaxInt;
                // Full-width characters count twice: with a limit of 4, "ab漢" (1+1+2) passes and
                // "abc漢" (5) fails.
                if (!isStrLengthOK(text_, maxLength))
                {
                    em_.AddErrorMessage((isCritical_ ? (int)ErrID_Critical.文字数_桁数_の超過
                                                     : (int)ErrID_Alert.文字数_桁数_の超過) 
                                        , t_.FileName + GetExtension()
                                        , new string[][] { new string[]{ columnTitle, rowNo_.ToString(), maxLength.ToString() } }
                                        , isCritical_);
                    ret = false;
                }
            }
            //数値入力型・・・数値入力できなかった場合にはエラー表示を行う
            else if (cell.ValueType == ValueType.Number)
            {
                // Blank numbers always pass; InputCheck later turns them into "0" unless the cell
                // holds numbers as text.
                if (text_ == string.Empty) { return true; }

                //整数のとき
                if (cell.MaxDec == 0)
                {
                    // Integer path when the cell allows no decimals.
                    long iVal = 0;
                    //文字列がロングとして認識できるとき
                    if (isSeisu(text_, out iVal))
                    {
                        //桁数チェック
                        if (!isSeisuLengthOK(iVal, cell.MaxInt))
                        {
                            // Too many digits: the message gives the allowed digit count.
                            var columnTitle = GetColumnTitleFromIdentifier(s_, t_.TextIODef);
                            em_.AddErrorMessage((isCritical_ ? (int)ErrID_Critical.文字数_桁数_の超過
                                                             : (int)ErrID_Alert.文字数_桁数_の超過)
                                                , t_.FileName + GetExtension()
                                                , new string[][] { new string[]{ columnTitle, rowNo_.ToString(), cell.MaxInt.ToString() } }
                                                , isCritical_);
                            ret = false;
                        }
                    }
                    else
                    {
                        // Text that is not an integer after removing commas is a type error.
                        em_.AddErrorMessage((isCritical_ ? (int)ErrID_Critical.データ型変換エラー
                                                         : (int)ErrID_Alert.データ型変換エラー) 
                                            , t_.FileName + GetExtension()
                                            , new string[][] { new string[]{ GetColumnTitleFromIdentifier(s_, t_.TextIODef), rowNo_.ToString() } }
                                            , isCritical_);
                        ret = false;
                    }
                }
                else {
                    // Decimal path: parsed with NumberStyles.Any under the current culture, then
                    // checked for integer and decimal digits.
                    if (isSyosu(text_))
                    {
                        // Example: "1,234.56" against 4 integer and 2 decimal digits passes.
                        if (!isSyosuLengthOK(text_, cell.MaxInt, cell.MaxDec))
                        {
                            var columnTitle = GetColumnTitleFromIdentifier(s_, t_.TextIODef);
                            em_.AddErrorMessage((isCritical_ ? (int)ErrID_Critical.文字数_桁数_の超過
                                                             : (int)ErrID_Alert.文字数_桁数_の超過)
                                                , t_.FileName + GetExtension()
                                                , new string[][] { new string[]{ columnTitle, rowNo_.ToString(), cell.MaxInt.ToString() +@"."+ cell.MaxDec.ToString()} }
                                                , isCritical_);
                            ret = false;
                        }
                    }
                    else
                    {
                        // Text that is not a number is a type error.
                        em_.AddErrorMessage((isCritical_ ? (int)ErrID_Critical.データ型変換エラー 
                                                         : (int)ErrID_Alert.データ型変換エラー) 
                                            , t_.FileName + GetExtension()
                                            , new string[][]{ new string[]{ GetColumnTitleFromIdentifier(s_, t_.TextIODef), rowNo_.ToString() } }, 
                                            isCritical_);
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        ///  文字列が決まった桁数以内かどうかのチェック
        /// </summary>
        /// <param name="val_"></param>
        /// <param name="maxlength_"></param>
        /// <returns></returns>
        private bool isStrLengthOK(string val_, int maxlength_)
        {
            // Line breaks are not counted; each remaining character adds 1 if Row.IsHalfWidth says
            // half-width, else 2.
            string val = val_.Replace("\r", "").Replace("\n", "");
            try
            {
                int charCount = 0;
                // A limit of 0 leaves the count at 0, so any text passes.
                if (maxlength_ > 0)
                {
                    for (int i = 0; i < val.Length; i++)
                    {
                        //全角文字は２文字にカウントする。
                        charCount += Row.IsHalfWidth(val[i].ToString()) ? 1 : 2;
                    }
                }
                // Width equal to the limit still passes.
                if (charCount > maxlength_)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 文字列から整数に変換可能かどうかチェックする
        /// </summary>
        /// <param name="val_">文字列</param>
        /// <param name="intval_">数値</param>
        /// <returns></returns>
        private bool isSeisu(string val_, out long intval_)
        {
            // Only commas are removed, so "1,2,3" parses as 123; spaces or a decimal point make it
            // fail.
            return Int64.TryParse(val_.Replace(@",", string.Empty), out intval_);
        }

        /// <summary>
        /// 数値にしたときに必要な桁数が規定値以下かどうかをチェックする
        /// </summary>
        /// <param name="val_">数値</param>
        /// <param name="maxlength_">許容桁数</param>
        /// <returns></returns>
        private bool isSeisuLengthOK(Int64 val_, int maxlength_)
        {
            //マイナス記号を取る
            if (val_.ToString().Replace("-", "").ToString().Length <= maxlength_)
            {
                // Counts digits of the parsed value, not of the text: "007" is 7 and needs only
                // one digit, and -12345 needs five.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 文字列が小数型かどうかチェックする
        /// </summary>
        /// <param name="val_">文字列</param>
        /// <returns></returns>
        private bool isSyosu(string val_)
        {
            // The parsed value is discarded; only success matters.
            decimal val_out_dummy = new decimal(1);
            // NumberStyles.Any accepts signs, thousands separators, currency symbols and exponents
            // under the current culture.
            return decimal.TryParse(val_, NumberStyles.Any, null, out val_out_dummy);
        }

        /// <summary>
        /// 小数が必要とする桁数が規定値以下かどうかをチェックする
        /// </summary>
        /// <param name="val_">文字列</param>
        /// <param name="maxInt_">許容整数桁数</param>
        /// <param name="maxDec_">許容小数桁数</param>
        /// <returns></returns>
        private bool isSyosuLengthOK(string val_, int maxInt_, int maxDec_)
        {
            // Splits at the first "." and counts integer digits without "-" and commas, then the
            // digits after the point.
            string valInt = string.Empty;

            // e.g. "-1,234.5" gives "-1,234" as the integer part.
            if (val_.IndexOf(".") >= 0)
            {
                valInt = val_.Substring(0, val_.IndexOf("."));
            }
            else
            {
                valInt = val_;
            }
            // "-1,234" becomes "1234", four digits.
            valInt= valInt.Replace("-", "").Replace(",", "");

            //小数点前の整数チェック
            if (valInt.Length > maxInt_)
            {
                return false;
            }

            //小数点以下のチェック
            if (val_.Substring(val_.IndexOf(".") + 1).Length > maxDec_)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 元号かどうかをチェックする
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private bool IsNengo(string val)
        {
            // HoteiUtility.GetDenshNendoCode returning 0 is treated as "not an era character"; any
            // other code accepts it.
            if (HoteiUtility.GetDenshNendoCode(val) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 日付入力の桁数・入力データ種別が適切かどうか
        /// </summary>
        /// <param name="datestr_">文字列</param>
        /// <returns></returns>
        private bool isDateStr(string datestr_)
        {
            // Accepts blank or "0", or exactly six digits, or seven characters whose first one
            // IsNengo accepts followed by six digits, e.g. "120315" passes and "12031" fails.
            string datestrTrimmed = datestr_.Trim();

            // 白紙許容
            if (datestr_ == string.Empty || datestr_ == @"0") { return true; }

            // Length is taken from the untrimmed text, so surrounding spaces change the result.
            int strLength = datestr_.Length;

            try
            {
                // Only 6 or 7 characters can pass.
                if (strLength != 6 && strLength != 7) { return false; }

                // The last six characters must all be ASCII digits.
                string strWithOutGengo = datestr_.Substring(strLength - 6, 6);
                // Checked character by character, so full-width digits fail.
                foreach (char c in strWithOutGengo)
                {
                    if (c < '0' || '9' < c)
                    {
                        return false;
                    }
                }
                //文字列の長さと、元号の種類をチェック
                if (strLength == 7 && !IsNengo(datestrTrimmed.Substring(0, 1))) { return false; }

                // Seven characters with a valid first character, or six digits.
                return true;
            }
            catch
            {
                // Any exception while checking counts as an invalid date.
                return false;
            }
        }

        /// <summary>
        /// エラーメッセージ用に識別子と列名を含む文字列を作る
        /// </summary>
        /// <param name="_identifierCSV">識別子の文字列配列</param>
        /// <param name="_def">入出力設定</param>
        /// <returns></returns>
        private string[][] GetIdentifierAndTitleForErrMsg(string _identifierCSV, TextIODef _def)
        {
            // Turns a comma list of identifiers into one [identifier, title] pair each, for
            // message parameters; e.g. KSYAIN "B001,B004" gives ["B001","社員No."] and
            // ["B004","所属"].
            string[] ids = _identifierCSV.Split(',');
            //Identifierは、識別子を表す番号
            string[] idOut = _def.IdentifierOut.Split(',');
            //Titleは、識別子が所属する欄の項目名
            string[] ttl = _def.Title.Split(',');
            // One parameter set per identifier.
            string[][] lis = new string[ids.Length][];
            for (int j = 0; j < ids.Length; j++)
            {
                // Every identifier passed must appear in IdentifierOut; an index of -1 would make
                // the title lookup throw.
                int idx = System.Array.IndexOf(idOut, ids[j]);
                // The title at the same position as the identifier in the export list.
                lis[j] = new string[] { ids[j], ttl[idx] };
            }
            return lis;
        }
        /// <summary>
        /// 文字列リストを二重配列に変換する
        /// </summary>
        /// <param name="list_">入力する文字列リスト</param>
        /// <returns></returns>
        private string[][] GetParamArrayFromListString(List<string> list_)
        {
            // One single-value parameter set per list entry, giving one message line per
            // identifier.
            string[][] res = new string[list_.Count][];
            for (int j = 0; j < list_.Count; j++)
            {
                // Wraps each string in its own array.
                res[j] = new string[] { list_[j] };
            }
            return res;
        }

        /// <summary>
        /// Writes every ticked, existing file into the tables, using the rows CheckInput recorded.
        /// Data events are switched off throughout, the KMESAI month may be cleared first, a lone
        /// placeholder row may be removed, each non-empty data row is written, and everything is
        /// recalculated once at the end. On success the folder is saved and the owner is redrawn.
        /// </summary>
        private bool InputExecute()
        {
            // Not changed anywhere below.
            bool ret = true;
            #region CSV入力処理
            // Comma list of files read, shown in the success message; cleared on failure so no
            // success is reported.
            StringBuilder endFiles = new StringBuilder();

            // 読込中はデータのイベントを止める
            D.InvokeEvent = false;
            // The finally block below turns data events back on even after an exception.
            try
            {
                #region アナウンスダイアログ
                // Disposed by the using block when the worker finishes.
                using (DialogProgress1 dialog = new DialogProgress1())
                {
                    // Incremented for every entry, ticked or not, so progress follows the position
                    // in IOTable.
                    double step = 0;
                    int tblcnt = IOTable.Count;
                    dialog.Text = @"テキストファイルを読込中";
                    dialog.SetFileName("");
                    dialog.SetCopySize("");
                    dialog.SetCancelButtonVisible(false);

                    // All reading happens inside this delegate; the dialog is shown when it is
                    // assigned.
                    dialog.Worker = delegate(object e)
                    {
                        try
                        {
                            foreach (TextIOTable t in IOTable)
                            {
                                // e.g. the 7th of 25 entries sets the bar to 7/25*90 = 25.
                                step++;

                                // Same path construction as in CheckInput.
                                String inputFile = Path.Combine(this.lblFileDirectory.Text, t.FileName + this.GetExtension());

                                // Only ticked files that still exist are read.
                                if (t.CheckBox.Checked && File.Exists(inputFile))
                                {
                                    dialog.SetFileName(t.FileName + this.GetExtension());
                                    // Progress 0 to 90 covers reading; recalculation takes the
                                    // rest.
                                    dialog.SetPosition((int)(step / tblcnt * 90));

                                    // Same encoding and delimiter rules as CheckInput, so the
                                    // record count matches the stored row numbers.
                                    TextFieldParser inputData = new TextFieldParser(inputFile, (ConfigManager.GetInstance().Setting.TextEncoding == 1 ? Encoding.UTF8 : Encoding.GetEncoding("Shift_JIS")));
                                    inputData.TextFieldType = FieldType.Delimited;
                                    inputData.TrimWhiteSpace = false;
                                    if (GetFileType() == FileType.CSV) { inputData.SetDelimiters(","); } else { inputData.SetDelimiters("\t"); }

                                    // Clears this month's KMESAI columns before its file is read,
                                    // so months missing from the file end up as zero.
                                    if (chkDelDataBeforeReadFile.Checked)
                                    {
                                        // Does nothing for non-KMESAI entries.
                                        ClearKMESAI(t);
                                    }

                                    // Removes the table's single placeholder row if it still
                                    // equals a fresh row, so imported rows do not follow an empty
                                    // one.
                                    DeleteInitialEmptyRow(t);

                                    #region 読込処理（「識別子」を読んだ後の行より下を取り出す)
                                    // Counted the same way as in CheckInput.
                                    int rowNumber = 0; //1から起算
                                    // Every record is read again, including the identifier row and
                                    // blank rows.
                                    while (!inputData.EndOfData)
                                    {
                                        string[] row = inputData.ReadFields();
                                        rowNumber++;

                                        // Only rows CheckInput recorded as non-empty data rows are
                                        // written.
                                        if (rowNumber > t.IdentifierRowNo && t.NotEmptyRowNoList.Contains(rowNumber) )
                                        {
                                            //タブ・改行・末尾空白の除去
                                            for (int i = 0; i < row.Length; i++)
                                            {
                                                // Same cleaning as in CheckInput: tabs, line breaks
                                                // and trailing whitespace removed.
                                                row[i] = row[i].Replace("\t", "");
                                                row[i] = row[i].Replace("\r", "").Replace("\n", "");
                                                row[i] = row[i].TrimEnd();

                                                // 空白変換
                                                row[i] = Utility.SpaceConvert(row[i]);
                                            }
                                            // A failure in one row is ignored and that row is
                                            // skipped; later rows are still read.
                                            try
                                            {
                                                // Finds or creates the target rows and writes the
                                                // converted values.
                                                this.SetTextDataToDataRow(t, row);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }

                                    // Each file read is listed, even if some of its rows were
                                    // skipped.
                                    if (endFiles.ToString() != string.Empty) { endFiles.Append(","); }
                                    endFiles.Append(t.FileName + this.GetExtension());
                                    #endregion
                                }
                            }
                            // Recalculation runs once, after every file has been read.
                            dialog.SetPosition(90);
                            dialog.SetFileName("再計算中");
                            // CalculateMain.AllExecute recalculates dependent values over the
                            // updated data.
                            CalculateMain.AllExecute(D, EventArgs.Empty);

                            dialog.DialogResult = DialogResult.OK;
                        }
                        catch (Exception exp)
                        {
                            // Any exception empties the file list, which suppresses the success
                            // message and keeps the folder setting.
                            endFiles = new StringBuilder();
                            Hand.Fendevio.FendevioCommon2.LambdaException le = new Hand.Fendevio.FendevioCommon2.LambdaException("", exp);
                            // テキストファイルの入力中にエラーが発生しました。\n\nエラー内容：{0}\n\n{1}
                            MessageMan.IsDetailMessageDisp = true;
                            dialog.MessageShow(MessageMan, "HOTEI032", new string[] { exp.Message, le.GetExceptionDetailString() });
                            MessageMan.IsDetailMessageDisp = false;
                            dialog.DialogResult = DialogResult.Cancel;
                        }
                    };
                    // Runs the worker and waits for it.
                    dialog.ShowDialog();
                }
                #endregion

                // Only when at least one file was read.
                if (endFiles.ToString() != string.Empty)
                {
                    // The folder is remembered for the next time the dialog is opened, in either
                    // mode.
                    ConfigManager.GetInstance().Setting.InputDirectory = this.lblFileDirectory.Text;
                    (Sender as FormMain).RedrawMDIChildren();
                    // Reports the files read and their folder.
                    MessageMan.MessageShow("HOTEI034", endFiles.ToString(), this.lblFileDirectory.Text);
                }
            }
            catch (Exception exp)
            {
                // Exceptions from the dialog itself are shown the same way.
                endFiles = new StringBuilder();
                Hand.Fendevio.FendevioCommon2.LambdaException le = new Hand.Fendevio.FendevioCommon2.LambdaException("", exp);
                // テキストファイルの入力中にエラーが発生しました。\n\nエラー内容：{0}\n\n{1}
                MessageMan.IsDetailMessageDisp = true;
                MessageMan.MessageShow("HOTEI032", new string[] { exp.Message, le.GetExceptionDetailString() });
            }
            finally
            {
                //データのイベント状態を戻す
                D.InvokeEvent = true;
            }
            #endregion
            // The caller closes the dialog when this is true.
            return ret;
        }

        /// <summary>
        /// 取り込み対象の行を取り出す
        /// </summary>
        /// <param name="t_">入出力テーブル</param>
        /// <param name="row_">読み込んだ行</param>
        /// <returns></returns>
        private object GetDBRows(TextIOTable t_, string[] row_)
        {

            // Returns the row holder for one data row: an existing row matched by its key values,
            // or a new row. KSITYO matches C11 with the A001 value; KSYAIN matches C11 and C12
            // with B001 and B004; KMESAI matches an employee by C11 and C14, then the KMESAI1 row
            // with the employee's C1 as VIEWIDX. Other kinds return null.
            string id, pw, i;
            DataRow[] rows = null;

            // Table choice follows the file's Id.
            switch (t_.Id)
            {
                case @"KSITYO":
                    // Holder for one municipality row.
                    KSITYO_DataRows dsDRows = new KSITYO_DataRows();

                    // Position of the A001 column from the identifier list.
                    id = row_[t_.IdentifierList.IndexOf("A001")];  //市町村名を取り出す
                    // The name is quoted with single quotes doubled.
                    i = "C11='" + id.Replace("'", "''") + "'";
                    // The first match in VIEWIDX order is used when names repeat.
                    rows = D.T.Tables[@"KSITYO1"].Select(i, @"VIEWIDX");
                    if (rows.Length != 0)
                    {
                        dsDRows.KSITYO1Row = (KSITYO1Row)rows[0];
                    }
                    else
                    {
                        // A new municipality row is appended when the name is unknown.
                        dsDRows.KSITYO1Row = (KSITYO1Row)CreateNewDataRow(@"KSITYO1");
                    }
                    return dsDRows;

                case @"KSYAIN":
                    KSYAIN_DataRows syDRows = new KSYAIN_DataRows();

                    // Commas removed so "1,234" matches number 1234, as in the CheckInput key.
                    id = row_[t_.IdentifierList.IndexOf("B001")].Trim().Replace(@",", string.Empty);
                    pw = row_[t_.IdentifierList.IndexOf("B004")];
                    // A blank number matches number 0, as in the CheckInput key.
                    if (id == string.Empty) { id = "0"; } //Noの白紙はNo0に丸める
                    // The number goes in unquoted, so it must be numeric for the filter to
                    // evaluate.
                    i = "C11=" + id + " AND C12='" + pw.Replace("'", "''") + "'";
                    // The first match in VIEWIDX order.
                    rows = D.T.Tables[@"KSYAIN1"].Select(i, @"VIEWIDX");
                    if (rows != null && rows.Length != 0)
                    {
                        syDRows.KSYAIN1Row = (KSYAIN1Row)rows[0];
                    }
                    else
                    {
                        // A new employee is created through CreateNewDataRow when no row matches.
                        syDRows.KSYAIN1Row = (KSYAIN1Row)CreateNewDataRow(@"KSYAIN1");
                    }
                    // The KOBETU2 row is linked through VIEWIDX equal to the employee's C1.
                    i = "VIEWIDX=" + syDRows.KSYAIN1Row.C1.ToString();
                    // With no KOBETU2 row the holder keeps KOBETU2Row null.
                    rows = D.T.Tables[@"KOBETU2"].Select(i, @"VIEWIDX");
                    if (rows.Length != 0)
                    {
                        syDRows.KOBETU2Row = (KOBETU2Row)rows[0];
                    }
                    return syDRows;

                case @"KMESAI":
                    KMESAI_DataRows meDRows = new KMESAI_DataRows();

                    // Same number normalisation as for employees.
                    id = row_[t_.IdentifierList.IndexOf("C001")].Trim().Replace(@",", string.Empty);
                    pw = row_[t_.IdentifierList.IndexOf("C002")];
                    if (id == string.Empty) { id = "0"; } //Noの白紙はNo0に丸める
                    // Salary rows match the employee by number and name (C14), not by department.
                    i = "C11=" + id + " AND C14='" + pw.Replace("'", "''") + "'";
                    // Salary data never creates an employee; CheckInput has already reported
                    // unknown ones.
                    rows = D.T.Tables[@"KSYAIN1"].Select(i, @"VIEWIDX");
                    if (rows.Length != 0)
                    {
                        meDRows.KSYAIN1Row = (KSYAIN1Row)rows[0];
                    }
                    // The KMESAI1 row shares the employee's C1 as its VIEWIDX.
                    i = "VIEWIDX=" + meDRows.KSYAIN1Row.C1.ToString();
                    // The first KMESAI1 row with that VIEWIDX.
                    rows = D.T.Tables[@"KMESAI1"].Select(i, @"VIEWIDX");
                    if (rows.Length != 0)
                    {
                        meDRows.KMESAI1Row = (KMESAI1Row)rows[0];
                    }
                    return meDRows;
                default:
                    // No target rows for the other kinds.
                    return null;
            }
        }

        /// <summary>
        /// Adds a row to KSITYO1 or KSYAIN1 and returns it; other names return null. Exceptions are
        /// rethrown to SetTextDataToDataRow's caller, which skips the row.
        /// </summary>
        private DataRow CreateNewDataRow(string tableName_)
        {
            try
            {
                // Index used to reach the table through D.T.Tables.
                int tableIndex = D.T.Tables.IndexOf(tableName_);
                DataRow dr = null;

                switch (tableName_)
                {
                    // A plain new row with the next VIEWIDX, followed by Table_KSITYO_0.Saiban on
                    // the data.
                    case @"KSITYO1":
                        // See CreateInitDBRow for the VIEWIDX rule.
                        dr = this.CreateInitDBRow(tableIndex);
                        Table_KSITYO_0.Saiban(D);
                        break;

                    // Employees are created through HoteiUtility.CreateNewData, which takes the
                    // next position.
                    case @"KSYAIN1":
                        // e.g. 3 existing rows give position 4.
                        int idx = D.T.Tables[tableIndex].Rows.Count + 1;
                        // The new row is taken below from VIEWIDX order, so it must sort last.
                        HoteiUtility.CreateNewData(D, idx, tableName_);
                        // 新規作成後、イベントを止めた状態に戻す
                        D.InvokeEvent = false;
                        // D.InvokeEvent is switched off again above because CreateNewData leaves
                        // it on; the 4th row by VIEWIDX is index 3.
                        dr = D.T.Tables[tableIndex].Select("", @"VIEWIDX")[idx-1];
                        break;
                }
                // null for table names without a case.
                return dr;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Appends a new row with VIEWIDX one past the current row count, e.g. 5 rows give 6; other
        /// columns keep the table's defaults. Returns null when the index finds no table.
        /// </summary>
        private DataRow CreateInitDBRow(int tableIndex_)
        {
            try
            {
                DataTable dt = D.T.Tables[tableIndex_];
                // No table, no row.
                if (dt == null){ return null; }
                int rnum = dt.Rows.Count;

                DataRow dr = dt.NewRow();
                // Numbering follows the row count, so deleted rows can leave VIEWIDX values that
                // repeat.
                dr["VIEWIDX"] = rnum + 1;
                // The row is added to the table before it is returned.
                dt.Rows.Add(dr);
                
                return dr;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// csvから読み込んだ文字列を指定した行に上書きする
        /// </summary>
        /// <param name="t_"></param>
        /// <param name="row_"></param>
        private void SetTextDataToDataRow(TextIOTable t_, string[] row_)
        {
            // Writes one file row into the rows GetDBRows found, column by column, converting each
            // value with InputCheck against its form cell. Fields without a case are ignored.
            // Two-line fields collect their upper and lower parts during the loop and are joined
            // once afterwards, keeping the old text for a part the file lacks.
            try
            {
                // Finds or creates the target rows for this row's key.
                object rows = GetDBRows(t_, row_);
                Cell cell = null;

                // val1 holds the field name and val2 the identifier of the current column.
                string val1, val2 = null;
                // flg1/flg2 and flg3/flg4 mark which upper and lower parts appeared in the file.
                bool flg1 = false, flg2 = false, flg3 = false, flg4 = false;
                string txt1 = string.Empty, txt2 = string.Empty, txt3 = string.Empty, txt4 = string.Empty;

                // Each kind has its own write logic.
                switch (t_.Id)
                {
                    case "KSITYO":
                        KSITYO1Row dsRow = ((KSITYO_DataRows)rows).KSITYO1Row;
                        // Edits are batched until EndEdit.
                        dsRow.BeginEdit();
                        // Loops over the identifier row's columns.
                        for (int i = 0; i < t_.FieldNoList.Count; i++)
                        {
                            // Stops at the end of a short row; missing columns leave the fields
                            // unchanged.
                            if(row_.Length <= i){break;}
                            val1 = t_.FieldNoList[i];

                            if (val1 != string.Empty)
                            {
                                // The municipality form supplies every cell, including the parts
                                // of two-line fields.
                                cell = t_.TextIODef.FormMDI_Main.GetCell(val1);
                                #region 要セルフィールド変換
                                // Single-line fields are written directly.
                                switch (val1)
                                {
                                    case "KSITYO_D_1_C11":
                                        dsRow.C11 = InputCheck(row_[i], cell);
                                        break;
                                    case "KSITYO_D_1_C74":
                                        dsRow.C74 = InputCheck(row_[i], cell);
                                        break;
                                    case "KSITYO_D_1_C12":
                                        dsRow.C12 = InputCheck(row_[i], cell);
                                        break;
                                    case "KSITYO_D_1_C13":
                                        dsRow.C13 = InputCheck(row_[i], cell);
                                        break;
                                    case "KSITYO_D_1_C14":
                                        // A004 is the upper part of C14 and A007 the lower part.
                                        if (t_.IdentifierList[i] == "A004") { flg3 = true; txt3 = InputCheck(row_[i], cell); }
                                        else { flg4 = true; txt4 = InputCheck(row_[i], cell); }
                                        break;
                                }
                                // A005 and A006 are the parts of C15; C15 has no case above, so
                                // only this switch handles them.
                                val2 = t_.IdentifierList[i];
                                switch (val2)
                                {
                                    case "A005":
                                        flg1 = true;
                                        txt1 = InputCheck(row_[i], cell);
                                        break;
                                    case "A006":
                                        flg2 = true;
                                        txt2 = InputCheck(row_[i], cell);
                                        break;
                                }
                                #endregion
                            }

                        }
                        // e.g. old C15 "X" + newline + "Y" and only A005 "Z" in the file gives "Z"
                        // + newline + "Y".
                        if(flg1|| flg2)
                        {
                            dsRow.C15 = GetMultilineStr_ForSetTextDataProc(flg1, flg2, txt1, txt2, dsRow.C15);
                        }
                        // Address lines joined the same way.
                        if(flg3 || flg4)
                        {
                            dsRow.C14 = GetMultilineStr_ForSetTextDataProc(flg3, flg4, txt3, txt4, dsRow.C14);
                        }
                        // Commits the municipality row.
                        dsRow.EndEdit();

                        break;

                    case "KSYAIN":
                        // Employee row and its KOBETU2 row, both edited in this row pass.
                        KSYAIN1Row syRow = ((KSYAIN_DataRows)rows).KSYAIN1Row;
                        // Fields of the second mapping go into this row.
                        KOBETU2Row ko2Row = ((KSYAIN_DataRows)rows).KOBETU2Row;
                        // Name-to-C1 list of municipalities, built once per call and only when a
                        // name is present.
                        NameValueCollection collection = null;
                        syRow.BeginEdit();
                        ko2Row.BeginEdit();
                        // Column by column as for municipalities.
                        for (int i = 0; i < t_.FieldNoList.Count; i++)
                        {
                            if (row_.Length <= i) { break; }
                            val1 = t_.FieldNoList[i];

                            #region 要セルフィールド変換
                            if (val1 != string.Empty)
                            {
                                // The main (employee) form supplies the cell; the default branch
                                // switches to the sub form.
                                cell = t_.TextIODef.FormMDI_Main.GetCell(val1);
                                switch (val1)
                                {
                                    case "KSYAIN_D_1_C11":
                                        // InputCheck gives "0" for a blank number, so
                                        // Convert.ToDecimal gets a numeric string.
                                        syRow.C11 = Convert.ToDecimal(InputCheck(row_[i], cell));
                                        break;
                                    case "KSYAIN_D_1_C12":
                                        syRow.C12 = InputCheck(row_[i], cell);
                                        break;
                                    case "KSYAIN_D_1_C13":
                                        syRow.C13 = InputCheck(row_[i], cell);
                                        break;
                                    case "KSYAIN_D_1_C14":
                                        syRow.C14 = InputCheck(row_[i], cell);
                                        break;
                                    case "KSYAIN_D_1_C15":
                                        syRow.C15 = InputCheck(row_[i], cell);
                                        break;
                                    case "KSYAIN_D_1_C16":
                                        syRow.C16 = InputCheck(row_[i], cell);
                                        break;
                                    case "KSYAIN_D_1_C17":
                                        syRow.C17 = InputCheck(row_[i], cell);
                                        break;
                                    // Municipality name and link: the name is checked against the
                                    // municipality table, and C2 receives that municipality's C1.
                                    case "KSYAIN_D_1_C19":
                                        syRow.C19 = InputCheck(row_[i], cell);
                                        // A blank name clears the link (C2 = 0).
                                        if (syRow.C19 != string.Empty)
                                        {
                                            // Built on first use from every municipality row, in
                                            // VIEWIDX order.
                                            if (collection == null)
                                            {
                                                collection = new NameValueCollection();
                                                // A name can appear more than once in the
                                                // collection.
                                                KSITYO1Row[] sityoList = (KSITYO1Row[])D.T.Tables[@"KSITYO1"].Select("", @"VIEWIDX");
                                                foreach (KSITYO1Row sityo in sityoList)
                                                {
                                                    collection.Add(sityo.C11, sityo.C1.ToString());
                                                }
                                            }
                                            // All C1 values stored under this name.
                                            string[] keys = collection.GetValues(syRow.C19);
                                            // Unknown or repeated names clear both the link and
                                            // the name, e.g. two municipalities named "X" leave
                                            // C19 empty.
                                            if (keys == null || keys.Length>1)
                                            {
                                                syRow.C2 = 0;
                                                syRow.C19 = string.Empty;
                                            }
                                            else
                                            {
                                                // Exactly one match: C2 becomes its C1.
                                                syRow.C2 = Convert.ToInt32(collection.GetValues(syRow.C19)[0]);
                                            }
                                        }
                                        else
                                        {
                                            // No name means no link.
                                            syRow.C2 = 0;
                                        }
                                        break;
                                    case "KSYAIN_D_1_C20":
                                        // Only "0" or "1" are stored; any other text stores 0.
                                        if (row_[i] == "0" || row_[i] == "1") { syRow.C20 = Convert.ToByte(row_[i]); }
                                        else{ syRow.C20 = 0; }
                                        break;
                                    // C23 is validated in CheckInput, but nothing is written for
                                    // it here.
                                    case "KSYAIN_D_1_C23":
                                        break;
                                    case "KSYAIN_D_1_C39":
                                        syRow.C39 = InputCheck(row_[i], cell);
                                        break;
                                    case "KSYAIN_D_1_C40":
                                        syRow.C40 = InputCheck(row_[i], cell);
                                        break;
                                    // Fields with no case of their own: the employee address lines
                                    // and the KOBETU2 fields.
                                    default:
                                        // B010 and B011 are the upper and lower lines of C18.
                                        val2 = t_.IdentifierList[i];
                                        switch (val2)
                                        {
                                            case "B010":
                                                flg1 = true;
                                                txt1 = InputCheck(row_[i], cell);
                                                break;
                                            case "B011":
                                                flg2 = true;
                                                txt2 = InputCheck(row_[i], cell);
                                                break;
                                        }
                                        // KOBETU2 fields use cells from the sub form.
                                        cell = t_.TextIODef.FormMDI_Sub.GetCell(val1);
                                        switch (val1)
                                        {
                                            // Splits a date string from the right: last two digits
                                            // day, the two before month, the two before year, and
                                            // a 7th leading character as era; e.g. "120315" gives
                                            // year 12, month 3, day 15 and no era.
                                            case "KOBETU_D_2_C402":
                                                string seireki = string.Empty;
                                                string nengou = @"0";
                                                string tuki = @"0";
                                                string nitizi = @"0";
                                                // Blank or "0" leaves every part 0 and the era
                                                // empty.
                                                string str = row_[i].Trim();
                                                // Lengths below 6 would make Substring throw;
                                                // isDateStr guards the C402 field in CheckInput.
                                                if (str != string.Empty && str != @"0")
                                                {
                                                    int strLength = str.Length;

                                                    // Each part is two digits.
                                                    nitizi = str.Substring(strLength - 2, 2);
                                                    tuki = str.Substring(strLength - 4, 2);
                                                    nengou = str.Substring(strLength - 6, 2);

                                                    // Only a seven-character value carries an era
                                                    // character.
                                                    if (strLength == 7)
                                                    {
                                                        seireki = str.Substring(0, 1);
                                                    }
                                                }
                                                // Era text and three integers; Convert.ToInt32
                                                // throws on non-digits.
                                                ko2Row.C402 = seireki;
                                                ko2Row.C403 = Convert.ToInt32(nengou);
                                                ko2Row.C404 = Convert.ToInt32(tuki);
                                                ko2Row.C405 = Convert.ToInt32(nitizi);
                                                break;
                                            // "0" sets C720 only, "1" sets C721 only, anything
                                            // else clears both; export maps them back to "0", "1"
                                            // or "".
                                            case "KOBETU_D_2_C720":
                                                switch (row_[i])
                                                {
                                                    case "0":
                                                        ko2Row.C720 = 1;
                                                        ko2Row.C721 = 0;
                                                        break;
                                                    case "1":
                                                        ko2Row.C720 = 0;
                                                        ko2Row.C721 = 1;
                                                        break;
                                                    default:
                                                        ko2Row.C720 = 0;
                                                        ko2Row.C721 = 0;
                                                        break;
                                                }
                                                break;
                                            // Plain text fields of KOBETU2.
                                            case "KOBETU_D_2_C407":
                                                ko2Row.C407 = InputCheck(row_[i], cell);
                                                break;
                                            case "KOBETU_D_2_C408":
                                                ko2Row.C408 = InputCheck(row_[i], cell);
                                                break;
                                        }
                                        break;
                                }
                            }
                            #endregion
                        }
                        // C18 is joined after the loop so each part can keep its old text.
                        if (flg1 | flg2)
                        {
                            syRow.C18 = GetMultilineStr_ForSetTextDataProc(flg1, flg2, txt1, txt2, syRow.C18);
                        }
                        
                        syRow.EndEdit();
                        ko2Row.EndEdit();

                        break;

                    case "KMESAI":
                        // The KMESAI1 row from GetDBRows.
                        DataRow meRow = ((KMESAI_DataRows)rows).KMESAI1Row;
                        meRow.BeginEdit();
                        // Loops over all identifier columns; FieldNoList gives the month-specific
                        // field.
                        for (int i = 0; i < t_.IdentifierList.Count; i++)
                        {
                            // Empty for columns not accepted on input.
                            val1 = t_.FieldNoList[i];
                            //列が該当しないとき読み飛ばす
                            if (val1 != string.Empty)
                            {
                                // Unlike the other kinds, the row length is not checked here.
                                string inVal = row_[i];
                                // The definition field name, used to find the cell and spot the
                                // tax-rate column.
                                string tmpfno = t_.TextIODef.Mappings[t_.IdentifierList[i]];
                                // Column name in KMESAI1 for this month, e.g. C1504.
                                string colName = Utility.GetColumnName(val1);

                                // The first month's cell, shared by every month.
                                cell = t_.TextIODef.FormMDI_Main.GetCell(tmpfno);

                                //税率の入力値を制御
                                if (tmpfno == "KMESAI_D_1_C2")
                                {
                                    // Bonus files keep the file's tax rate and force the cell to
                                    // Number; salary files always store 0.
                                    switch (t_.CheckBox.Name)
                                    {
                                        case "chkKMESAI14":
                                        case "chkKMESAI15":
                                        case "chkKMESAI16":
                                        case "chkKMESAI17":
                                        case "chkKMESAI18":
                                            cell.ValueType = ValueType.Number;
                                            inVal = row_[i];
                                            break;
                                        default:
                                            // Salary months ignore any tax rate in the file.
                                            inVal = "0";
                                            break;
                                    }
                                }
                                
                                // Writes the converted text into the month's column.
                                meRow[colName] = InputCheck(inVal, cell);
                            }
                        }
                        // Commits the salary row.
                        meRow.EndEdit();
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Zeroes every column of one salary month in every KMESAI1 row, when that month's file is
        /// ticked and exists; other kinds are left alone.
        /// </summary>
        private void ClearKMESAI(TextIOTable t_)
        {
            // Only salary files clear anything.
            if (t_.Id == "KMESAI")
            {
                // Same path rule as the reader.
                string inputFile = Path.Combine(this.lblFileDirectory.Text, t_.FileName + this.GetExtension());
                if (t_.CheckBox.Checked && File.Exists(inputFile))
                {
                    // The KMESAI1 table is looked up by name.
                    int kmesai1 = D.T.Tables.IndexOf("KMESAI1");
                    DataTable kmesai1Table = D.T.Tables[kmesai1];
                    // Month map from the checkbox, e.g. chkKMESAI2 gives the C14xx columns.
                    string[,] KMESAI_MAPPING = KMESAI_KMESAI_MAPPING(t_.CheckBox, false);

                    // Every employee's row is cleared, not only those present in the file.
                    foreach (DataRow kmesai1Row in kmesai1Table.Rows)
                    {
                        // A [17,2] array has Length 34, so this covers the 17 mapped rows.
                        for (int j = 0; j < KMESAI_MAPPING.Length / 2; j++)
                        {
                            string colName = Utility.GetColumnName(KMESAI_MAPPING[j, 1]);
                            // Each of the month's mapped columns is set to 0.
                            kmesai1Row[colName] = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the lone starter row from KSITYO1 or KSYAIN1 when it still matches a freshly
        /// created row, so imported data does not follow a blank entry. A probe row is created,
        /// everything is recalculated, both are compared without C1, and the probe is then removed.
        /// For employees the related rows in KOBETU1 to KOBETU8 and KMESAI1 must also be unchanged.
        /// </summary>
        private void DeleteInitialEmptyRow(TextIOTable t_)
        {
            try
            {
                // Same path rule as the reader.
                string inputFile = Path.Combine(this.lblFileDirectory.Text, t_.FileName + this.GetExtension());
                if (t_.CheckBox.Checked && File.Exists(inputFile))
                {
                    // A file without data rows leaves the table untouched.
                    if (t_.NotEmptyRowNoList.Count == 0) { return; }

                    DataTable table = null;
                    // Only municipalities and employees have starter rows.
                    switch (t_.Id)
                    {
                        case "KSITYO":
                            // Only a table with exactly one row is examined.
                            table = D.T.Tables[@"KSITYO1"];
                            // 行数が１行のKSITYOは初期化時に生成されているため、初期行と比較して判定する
                            if (table.Rows.Count == 1)
                            {
                                // The existing starter candidate.
                                KSITYO1Row exists = (KSITYO1Row)table.Rows[0];
                                // Probe row built the same way as a new import row.
                                KSITYO1Row initialRow = (KSITYO1Row)CreateNewDataRow(@"KSITYO1");
                                // Recalculation gives the probe the same derived values as the
                                // existing row.
                                CalculateMain.AllExecute(D, new EventArgs());

                                // C1 differs by construction, so it is excluded.
                                string[] ExcludeColumn = new string[]{ @"C1"};
                                // Every other column beginning with C must match as text.
                                if (IsEmptyRow_CompareData(exists, initialRow, ExcludeColumn ))
                                {
                                    // The existing row is removed only when it equals the probe.
                                    table.Rows.Remove(exists);
                                }

                                // The probe is always removed.
                                table.Rows.Remove(initialRow);
                            }
                            break;

                        case "KSYAIN":
                            // Same approach for employees, plus the related rows.
                            table = D.T.Tables[@"KSYAIN1"];
                            // Only a single employee row is examined.
                            if (table.Rows.Count == 1)
                            {
                                KSYAIN1Row syExists = (KSYAIN1Row)table.Rows[0];
                                // Creating the probe through CreateNewDataRow also creates its
                                // related rows.
                                KSYAIN1Row syinitialRow = (KSYAIN1Row)CreateNewDataRow(@"KSYAIN1");
                                // Recalculated so both sets of rows carry derived values.
                                CalculateMain.AllExecute(D, new EventArgs());

                                // Tables whose rows share the employee's C1 as VIEWIDX.
                                string[] subTables = new string[]{@"KOBETU1",
                                                                  @"KOBETU2",
                                                                  @"KOBETU3",
                                                                  @"KOBETU4",
                                                                  @"KOBETU5",
                                                                  @"KOBETU6",
                                                                  @"KOBETU7",
                                                                  @"KOBETU8",
                                                                  @"KMESAI1",
                                                                  };

                                // Related rows to delete with the employee once all checks pass.
                                List<DataRow> DeleteNotEmptySubTableRow = new List<DataRow>();
                                // Turns false as soon as one related row differs.
                                bool deleteSy = true;
                                // Whether the employee row itself matches the probe.
                                bool syEmpty = false;
                                string[] ExcludeColumn = new string[] { @"C1" };// 比較しない列の名称
                                // C1 excluded as for municipalities.
                                if (IsEmptyRow_CompareData(syExists, syinitialRow, ExcludeColumn))
                                {
                                    syEmpty = true;
                                }

                                //社員と同じ要素番号のレコードを探し、空かどうかを検査する
                                if (deleteSy)
                                {
                                    // Filters for the existing and the probe employee's related
                                    // rows.
                                    string vstr1 = "VIEWIDX = " + syExists.C1.ToString();
                                    string vstr2 = "VIEWIDX = " + syinitialRow.C1.ToString();
                                    // Each related table is compared, and its probe row is
                                    // removed.
                                    foreach (string subTblName in subTables)
                                    {
                                        DataTable subTbl = D.T.Tables[subTblName];
                                        // The existing employee's related row, if any.
                                        DataRow[] exist = subTbl.Select(vstr1, "");
                                        DataRow[] initial = subTbl.Select(vstr2, "");
                                        if (deleteSy)
                                        {
                                            // KMESAI1 and KOBETU1 exclude C1; the other tables
                                            // compare every C column.
                                            if (subTblName == @"KMESAI1" || subTblName == @"KOBETU1")
                                            {
                                                ExcludeColumn = new string[] { @"C1" };
                                            }
                                            else
                                            {
                                                ExcludeColumn = new string[] { };
                                            }
                                            // A missing related row does not block the deletion.
                                            if (exist.Length != 0)
                                            {
                                                // Equal related rows are queued for deletion.
                                                if (IsEmptyRow_CompareData(exist[0],
                                                                      initial[0],
                                                                      ExcludeColumn))
                                                {
                                                    DeleteNotEmptySubTableRow.Add(exist[0]);
                                                }
                                                else
                                                {
                                                    // Any difference keeps the employee and all related
                                                    // rows.
                                                    deleteSy = false;
                                                }
                                            }
                                        }
                                        // The probe's related row is removed whatever the result.
                                        initial[0].Table.Rows.Remove(initial[0]);
                                    }
                                }
                                // The probe employee row goes only after all related comparisons,
                                // since its C1 was used in the filters.
                                table.Rows.Remove(syinitialRow);
                                // 後のチェックで使いまわすのでEmptyチェックの途中で消さない。
                                if (deleteSy && syEmpty)
                                {
                                    // Related rows are deleted first, then the employee.
                                    foreach (DataRow rw in DeleteNotEmptySubTableRow)
                                    {
                                        rw.Table.Rows.Remove(rw);
                                    }
                                    // Only when the employee and all its related rows matched.
                                    table.Rows.Remove(syExists);
                                }
                            }
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// データ行として追加する必要があるか判断する。
        /// </summary>
        /// <param name="Data_"></param>
        /// <param name="Table_"></param>
        /// <param name="ExcludeColumn_"></param>
        /// <returns></returns>
        private bool IsEmptyRow_ForTextIO(DataRow Data_, DataTable Table_, string[] ExcludeColumn_)
        {
            // Returns true when every column starting with "C", except the excluded ones, holds 0
            // for integer and decimal types or "" for strings; other types are ignored.
            try
            {
                // Columns are read from Table_, values from Data_.
                foreach (DataColumn dc in Table_.Columns)
                {
                    //"C"で始まる列名の列の場合
                    if (dc.ColumnName[0] == 'C' &&
                        Array.IndexOf(ExcludeColumn_, dc.ColumnName) < 0)
                    {
                        // short, int and long are all read with an int cast.
                        if (dc.DataType.Equals(typeof(short)) ||
                            dc.DataType.Equals(typeof(int)) ||
                            dc.DataType.Equals(typeof(long)))
                        {
                            // Any non-zero integer makes the row non-empty.
                            if ((int)Data_[dc] != 0)
                            {
                                return false;
                            }
                        }
                        else if (dc.DataType.Equals(typeof(decimal)))
                        {
                            // Any non-zero decimal makes the row non-empty.
                            if ((decimal)Data_[dc] != decimal.Zero)
                            {
                                return false;
                            }
                        }
                        else if (dc.DataType.Equals(typeof(string)))
                        {
                            // Any non-empty string makes the row non-empty.
                            if ((string)Data_[dc] != string.Empty)
                            {
                                return false;
                            }
                        }
                    }
                }
                // Every checked column was empty.
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 白紙Rowとして扱う必要があるか判断する
        /// </summary>
        /// <param name="Row_"></param>
        /// <param name="InitialRow_"></param>
        /// <param name="ExcludeColumn_"></param>
        /// <returns></returns>
        private bool IsEmptyRow_CompareData(DataRow Row_, DataRow InitialRow_, string[] ExcludeColumn_)
        {
            // Compares two rows column by column, as text, over columns whose name starts with "C"
            // and is not excluded; e.g. VIEWIDX is never compared. True when all of them match.
            for (int i = 0; i < Row_.Table.Columns.Count; i++)
            {
                string columnName = Row_.Table.Columns[i].ColumnName;
                // The exclusion list is matched by exact name.
                if (columnName[0] == 'C' && !Array.Exists<string>(ExcludeColumn_, p => { return p == columnName; }))
                {
                    // Comparing ToString output treats DBNull and "" as equal.
                    if (InitialRow_[columnName].ToString() != Row_[columnName].ToString())
                    {
                        return false;
                    }
                }
            }
            // No difference found.
            return true;
        }

        /// <summary>
        /// 値をセルに表示される文字列に変換する
        /// </summary>
        /// <param name="text_">値文字列</param>
        /// <param name="cell_">表示するセルの設定値</param>
        /// <returns></returns>
        private string InputCheck(string text_, Cell cell_)
        {
            try
            {
                //改行コードの種類を揃える
                text_ = text_.Replace(System.Environment.NewLine, "\n");
                // First CRLF becomes LF, then every LF becomes the platform newline, so mixed line
                // endings end up uniform.
                text_ = text_.Replace("\n", System.Environment.NewLine);

                // 入力後のトリム
                text_ = text_.TrimEnd(new char[] { ' ', '\u3000' });

                // Strings are limited by Row.LimitInputCheckStr against the cell; numbers go
                // through the display conversion.
                if (cell_.ValueType == ValueType.String)
                {
                    // A throwaway Row gives access to LimitInputCheckStr.
                    Row CheckRow = new Row();
                    // The cell's settings decide how the text is cut.
                    text_ = CheckRow.LimitInputCheckStr(cell_, text_);
                }
                else
                {
                    //カンマを取る
                    text_ = text_.Replace(@",", string.Empty);

                    //表示値に変換する
                    text_ = Row.GetDisplayValue(cell_, text_);

                    //カンマを取る
                    text_ = text_.Replace(@",", string.Empty);

                    // Cells that store numbers as text keep a blank value blank but lose a
                    // trailing decimal point.
                    if (cell_.StringNum == true)  //文字列
                    {
                        // e.g. "12." becomes "12".
                        if (text_.IndexOf(".") != -1 && text_.IndexOf(".") == (text_.Length - 1))
                        {
                            //末尾の小数点を取る
                            text_ = text_.Substring(0, (text_.Length - 1));
                        }
                    }
                    else
                    {
                        // A blank value in a real numeric cell becomes "0".
                        if (text_ == string.Empty)
                        {
                            text_ = "0";
                        }
                    }
                }
                // Text ready to be stored in the row.
                return text_;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 上段・下段の値を改行で連結して返す。指定のない段は上書き前のデータを使う
        /// </summary>
        /// <param name="upperRowTextExists_">上段が存在する</param>
        /// <param name="lowerRowTextExists_">下段が存在する</param>
        /// <param name="upperRowNewText_">上段に設定する項目</param>
        /// <param name="lowerRowNewText_">下段に設定する項目</param>
        /// <param name="oldData_">上書き前のデータ</param>
        /// <returns></returns>
        private string GetMultilineStr_ForSetTextDataProc(bool upperRowTextExists_
                                                        , bool lowerRowTextExists_
                                                        , string upperRowNewText_
                                                        , string lowerRowNewText_
                                                        , string oldData_)
        {
            // Joins upper and lower parts with a newline, taking any part not supplied from the
            // old text split on newlines; e.g. old "A" + newline + "B" and new lower "C" gives "A"
            // + newline + "C". With neither part supplied the old text is returned.
            if (upperRowTextExists_ | lowerRowTextExists_)
            {
                // StringSplitOptions.None keeps empty parts, so an empty first line stays in
                // position 0.
                string[] arr = oldData_.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                string upper = string.Empty;
                string lower = string.Empty;
                // A supplied part is used even when empty.
                if (upperRowTextExists_) { upper = upperRowNewText_; }
                else { upper = (0 < arr.Length) ? arr[0] : string.Empty; }
                // The old second line, or empty.
                if (lowerRowTextExists_) { lower = lowerRowNewText_; }
                else { lower = (1 < arr.Length) ? arr[1] : string.Empty; }

                // An empty lower part drops the newline; an empty upper part with a lower part
                // gives a leading newline.
                return upper
                       + ((lower != string.Empty)
                           ? (Environment.NewLine + lower) : string.Empty);
            }

            // Unchanged when neither part was supplied.
            return oldData_;
        }

        /// <summary>
        /// Writes every ticked table to its file and returns false if the user skipped or cancelled
        /// a file or an error occurred. Existing files are confirmed one by one (yes, yes to all,
        /// no, cancel). TUKIRN and NENRN are written transposed, one line per title with employees
        /// across and a total at the end; the other kinds write a header and one line per record.
        /// </summary>
        private bool OutPutExecute()
        {
            // Cleared when the user skips or cancels, or on error; the dialog stays open then.
            bool isEnd = true;

            // Comma list of files written, for the success message.
            StringBuilder endFiles = new StringBuilder();

            // Exceptions outside the worker are swallowed by the empty catch below.
            try
            {
                #region アナウンスダイアログ
                // Disposed by the using block.
                using (DialogProgress1 dialog = new DialogProgress1())
                {
                    dialog.Text = @"テキストファイルへ出力中";
                    dialog.SetCopySize("");
                    dialog.SetCancelButtonVisible(false);

                    // All writing happens in this delegate.
                    dialog.Worker = delegate(object e)
                    {
                        try
                        {
                            // Set by "yes to all", which ends further overwrite prompts.
                            bool allYes = false;
                            string fileName = "";
                            // Built anew for each file.
                            StringBuilder output = null;
                            // Export identifiers of the current definition, split only when the
                            // definition changes.
                            string[] identifiersInDef = null;
                            // Comma or tab, replaced below by the radio selection.
                            string separatorForClient = ",";
                            int selectedTableCount = 0; // 選択された表数
                            int finishedTableCount = 0; // 出力された表数
                            // Quoted text produced for an all-zero date; the date cases below
                            // compare against it and write an empty field instead.
                            string syunousyoExtraHeader = "\t0年0月0日";
                            syunousyoExtraHeader = @"""" + syunousyoExtraHeader + @"""";
                            // Comma for CSV, tab otherwise.
                            separatorForClient = (GetFileType() == FileType.CSV ? "," : "\t");
                            // Counted first so progress can be shown as a fraction of ticked
                            // tables.
                            foreach (TextIOTable t in IOTable) { if (t.CheckBox.Checked) { selectedTableCount++; } }

                            // Files are written in IOTable order.
                            foreach (TextIOTable t in IOTable)
                            {
                                // Unticked tables are skipped and not counted.
                                if (t.CheckBox.Checked)
                                {
                                    // Without a prompt the file is simply written.
                                    string yes = "Yes024";
                                    #region アナウンスダイアログ
                                    // Shows the file being written.
                                    dialog.SetFileName(t.FileName + this.GetExtension());
                                    // Existing files are overwritten.
                                    string outputFile = Path.Combine(this.lblFileDirectory.Text, t.FileName + this.GetExtension());
                                    // Remembered so the error handler can find the file.
                                    this._errFileName = outputFile;
                                    #endregion

                                    #region 確認ダイアログ
                                    // Asks only when the file exists and "yes to all" was not
                                    // chosen.
                                    if (!allYes && File.Exists(outputFile))
                                    {
                                        try
                                        {
                                            // The answer comes back as a string code.
                                            yes = dialog.MessageShow(MessageMan
                                                    , "HOTEI024"
                                                    , "\"" + t.FileName + this.GetExtension() + "\""
                                                    , this.lblFileDirectory.Text
                                                    );
                                            // "AllYes024" writes this file and suppresses later
                                            // prompts.
                                            if (yes == "AllYes024")
                                            {
                                                allYes = true;
                                            }
                                        }
                                        catch
                                        {
                                            // Failure to ask ends the loop; files already written
                                            // stay.
                                            break;
                                        }
                                    }
                                    #endregion
                                    

                                    #region 出力処理
                                    // "No024" skips this file, continues with the next and makes
                                    // the method return false.
                                    if (yes == "No024")
                                    {
                                        isEnd = false; // ユーザが出力しないことを選んだ
                                    }
                                    else if (yes == "Cancel024" || yes == string.Empty)
                                    {
                                        // Cancel or no answer stops everything and suppresses the
                                        // success message.
                                        isEnd = false;
                                        // Clearing the list hides files written before the cancel.
                                        endFiles = new StringBuilder();
                                        // Leaves the file loop.
                                        break;
                                    }
                                    else
                                    {
                                        // Definition shared by all files of the same kind.
                                        TextIODef def = t.TextIODef;
                                        // Whole file content built in memory, written once at the
                                        // end.
                                        output = new StringBuilder();

                                        // Header line for the normal and GOTRAN formats.
                                        string columnTitles = def.Title;
                                        // Salary months drop the tax-rate title; their data rows
                                        // skip the matching column below.
                                        switch (t.CheckBox.Name)
                                        {
                                            case "chkKMESAI1":
                                            case "chkKMESAI2":
                                            case "chkKMESAI3":
                                            case "chkKMESAI4":
                                            case "chkKMESAI5":
                                            case "chkKMESAI6":
                                            case "chkKMESAI7":
                                            case "chkKMESAI8":
                                            case "chkKMESAI9":
                                            case "chkKMESAI10":
                                            case "chkKMESAI11":
                                            case "chkKMESAI12":
                                            case "chkKMESAI13":
                                                // Removes the comma pair around 税率, keeping the
                                                // other titles.
                                                columnTitles = columnTitles.Replace(@",税率,", @",");
                                                break;
                                        }


                                        {
                                            // Consecutive files of the same kind (the 18 salary
                                            // months) reuse the forms and identifiers.
                                            if (fileName != def.Id)
                                            {
                                                // Tracks the definition id last prepared.
                                                fileName = def.Id;
                                                // Ensures cells can be read from the forms.
                                                this.SetFormMDI(def);
                                                // Export order of columns for this kind.
                                                identifiersInDef = def.IdentifierOut.Split(',');
                                            }
                                            // Row of the sub table for the current record; set by
                                            // the per-row lookups below.
                                            DataRow drSub = null;

                                            #region 支給月別一覧の出力処理
                                            // Transposed layout: each title starts a line followed
                                            // by one value per employee, then a total.
                                            if (t.Id == "TUKIRN")
                                            {
                                                string[] titles;
                                                // One line per title.
                                                titles = def.Title.Split(',');
                                                // i2 indexes both the titles and the export
                                                // identifiers.
                                                for (int i2 = 0; i2 < titles.Length; i2++)
                                                {
                                                    // The title opens the line.
                                                    output.Append(titles[i2]);
                                                    // Employees in the definition's sort order, queried
                                                    // again for every title line.
                                                    foreach (DataRow dr in this.D.T.Tables[def.TableName_Main].Select("", def.SortCol))
                                                    {
                                                        // Each employee's KOBETU1 row is looked up.
                                                        if (t.Id == "TUKIRN")
                                                        {
                                                            KSYAIN1Row syainRow = (KSYAIN1Row)dr;
                                                            // First sub row whose VIEWIDX equals the employee's
                                                            // C1.
                                                            DataRow[] rows = D.T.Tables[def.TableName_Sub].Select(@"VIEWIDX=" + syainRow.C1.ToString(), @"VIEWIDX");
                                                            if (rows != null && rows.Length != 0)
                                                            {
                                                                drSub = rows[0];
                                                            }
                                                        }
                                                        // Field for this title line.
                                                        string fieldName = t.Mappings[identifiersInDef[i2]];
                                                        FormMDIBase fm = null;
                                                        DataRow dr1 = null;
                                                        // Main-table fields read the employee row; others
                                                        // read the sub row.
                                                        if (Utility.GetTableName(fieldName) == def.TableName_Main)
                                                        {
                                                            fm = (def.FormMDI_Main as FormMDIBase);
                                                            dr1 = dr;
                                                        }
                                                        else
                                                        {
                                                            fm = (def.FormMDI_Sub as FormMDIBase);
                                                            dr1 = drSub;
                                                        }
                                                        //特殊指定セルの制御
                                                        string tmp = string.Empty;
                                                        // The three total lines add a companion column: e.g.
                                                        // C154 100,000 and C160 5,000 give "105,000".
                                                        switch (t.Mappings[identifiersInDef[i2]])
                                                        {
                                                            case @"KOBETU_D_1_C154":
                                                                KOBETU1Row tmpROW = (KOBETU1Row)dr1;
                                                                // Formatted with thousands separators, no decimals.
                                                                tmp += (tmpROW.C154 + tmpROW.C160).ToString("N0");
                                                                break;
                                                            case @"KOBETU_D_1_C174":
                                                                tmpROW = (KOBETU1Row)dr1;
                                                                tmp += (tmpROW.C174 + tmpROW.C180).ToString("N0");
                                                                break;
                                                            case @"KOBETU_D_1_C244":
                                                                tmpROW = (KOBETU1Row)dr1;
                                                                tmp += (tmpROW.C244 + tmpROW.C250).ToString("N0");
                                                                break;

                                                            default:
                                                                Cell cell = fm.GetCell(t.TextIODef.Mappings[identifiersInDef[i2]]);
                                                                tmp += Row.GetDisplayValue(cell, dr1[Utility.GetColumnName(fieldName)].ToString());
                                                                break;
                                                        }
                                                        // Escapes quotes when the text contains a comma.
                                                        tmp = GetOutTextEx(tmp);
                                                        // Quotes text containing a tab, newline or comma,
                                                        // e.g. "105,000".
                                                        tmp = SetDoubleQuotation(tmp);
                                                        // Every value is preceded by the separator, so a
                                                        // line reads title, value, value, ...
                                                        tmp = (GetFileType() == FileType.CSV ? (separatorForClient + tmp) : ("\t" + tmp));
                                                        // Appends the employee's value.
                                                        output.Append(tmp);
                                                    }
                                                    // The total column is written only when there is at
                                                    // least one employee.
                                                    if (this.D.T.Tables[def.TableName_Main].Select("", def.SortCol).Length != 0)
                                                    {
                                                        //合計欄が個別データの項目であるとき
                                                        if (Utility.GetTableName(t.Mappings[identifiersInDef[i2]]) == def.TableName_Sub)
                                                        {
                                                            // Sub-table fields get a column sum.
                                                            decimal res = 0;
                                                            string tmp = string.Empty;
                                                            // The special totals add the companion column's sum.
                                                            switch (t.Mappings[identifiersInDef[i2]])
                                                            {
                                                                case @"KOBETU_D_1_C154":
                                                                    // DataTable.Compute sums the column over every row
                                                                    // of the sub table.
                                                                    object kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(@"SUM(C154)", null);
                                                                    // DBNull, e.g. from an empty table, counts as 0.
                                                                    res = kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(@"SUM(C160)", null);
                                                                    res += kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    break;
                                                                case @"KOBETU_D_1_C174":
                                                                    kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(@"SUM(C174)", null);
                                                                    res = kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(@"SUM(C180)", null);
                                                                    res += kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    break;
                                                                case @"KOBETU_D_1_C244":
                                                                    kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(@"SUM(C244)", null);
                                                                    res = kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(@"SUM(C250)", null);
                                                                    res += kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    break;
                                                                case @"KOBETU_D_1_C384":
                                                                    kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(@"SUM(C384)", null);
                                                                    res = kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(@"SUM(C390)", null);
                                                                    res += kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    break;
                                                                case @"KOBETU_D_1_C364":
                                                                    kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(@"SUM(C364)", null);
                                                                    res = kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(@"SUM(C370)", null);
                                                                    res += kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    break;
                                                                default:
                                                                    // Any other sub field is summed directly.
                                                                    kakusyu = this.D.T.Tables[def.TableName_Sub].Compute(String.Format(@"SUM({0})", Utility.GetColumnName(t.Mappings[identifiersInDef[i2]])), null);
                                                                    res = kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    break;
                                                            }

                                                            // Totals use thousands separators.
                                                            tmp = res.ToString(@"N0");
                                                            tmp = SetDoubleQuotation(tmp);
                                                            // Same separator rule as the values.
                                                            tmp = (GetFileType() == FileType.CSV ? @"," + tmp : "\t" + tmp);
                                                            output.Append(tmp);
                                                        }
                                                        else if (t.Mappings[identifiersInDef[i2]] == @"KSYAIN_D_1_C14") { output.Append((GetFileType() == FileType.CSV ? @",合計" : "\t合計")); }
                                                    }

                                                    // Ends the title's line.
                                                    output.Append(Environment.NewLine);
                                                }
                                            }
                                            #endregion
                                            #region 年末調整一覧の出力処理
                                            else if (t.Id == "NENRN")
                                            {
                                                // Transposed year-end list: titles down, employees
                                                // across, with per-employee computed lines and
                                                // totals.
                                                string[] titles;
                                                // Same X_NENBUN test as in MakeIOTable, so titles
                                                // and mapping stay aligned.
                                                titles = (D[@"X_NENBUN"].I <= 7 ? NENRN_TITLE_CSV : NENRN_TITLE_CSV_NENBUN8).Split(',');
                                                #region 一行ごとに出力を制御
                                                // One line per title.
                                                for (int i2 = 0; i2 < titles.Length; i2++)
                                                {
                                                    // The title opens the line.
                                                    output.Append(titles[i2]);
                                                    // Field or computed name for this line.
                                                    string inRow = t.Mappings[identifiersInDef[i2]];
                                                    // A heading line has no values and no total.
                                                    if (inRow == "") { output.Append(Environment.NewLine); continue; }
                                                    // Table of the field, or the computed name itself.
                                                    string tableName = string.Empty;
                                                    // Computed names have no table.
                                                    switch (inRow)
                                                    {
                                                        case "社会保険料控除": tableName = @"社会保険料控除"; break;
                                                        case "超過額": tableName = @"超過額"; break;
                                                        case "不足額": tableName = @"不足額"; break;
                                                        default: tableName = Utility.GetTableName(inRow); break;
                                                    }
                                                    // Running totals of the three computed lines, filled
                                                    // while the employees are walked.
                                                    Dictionary<string, decimal> totalingEachPerson = new Dictionary<string, decimal>
                                                    {
                                                        { "社会保険料控除", 0 }, { "超過額", 0 }, { "不足額", 0 }
                                                    };
                                                    // Employees in sort order.
                                                    foreach (DataRow dr in this.D.T.Tables[def.TableName_Main].Select("", def.SortCol))
                                                    {
                                                        // Every main row is an employee row.
                                                        KSYAIN1Row syainRow = (KSYAIN1Row)dr;
                                                        FormMDIBase fm = null;
                                                        DataRow dr1 = null;
                                                        // Employee fields read the employee row; table
                                                        // fields look up the employee's row in their own
                                                        // table.
                                                        if (tableName == def.TableName_Main)
                                                        {
                                                            fm = (def.FormMDI_Main as FormMDIBase);
                                                            dr1 = dr;
                                                        }
                                                        else if (!totalingEachPerson.ContainsKey(tableName))
                                                        {
                                                            // Sub row from the field's own table (e.g. KOBETU5),
                                                            // by VIEWIDX.
                                                            DataRow[] rows = D.T.Tables[tableName].Select(string.Format(@"VIEWIDX={0}", syainRow.C1), @"VIEWIDX");
                                                            if (rows != null && rows.Length != 0)
                                                            {
                                                                drSub = rows[0];
                                                            }
                                                            // The sub form supplies the cell.
                                                            fm = (def.FormMDI_Sub as FormMDIBase);
                                                            dr1 = drSub;
                                                        }
                                                        // Text for this employee's cell.
                                                        string tmp = string.Empty;
                                                        // Special fields get their own text.
                                                        switch (t.Mappings[identifiersInDef[i2]])
                                                        {
                                                            // Code to label: 0 甲欄, 1 甲欄（年調なし）, 2 乙欄, 3 丙欄; any
                                                            // other code leaves the cell blank.
                                                            case @"KOBETU_D_2_C401":
                                                                // Read from the employee's KOBETU2 row.
                                                                switch (((KOBETU2Row)D.T.Tables["KOBETU2"].Select(string.Format(@"VIEWIDX={0}", syainRow.C1), "VIEWIDX")[0]).C401)
                                                                {
                                                                    case 0:
                                                                        tmp += @"甲欄";
                                                                        break;
                                                                    case 1:
                                                                        tmp += @"甲欄（年調なし）";
                                                                        break;
                                                                    case 2:
                                                                        tmp += @"乙欄";
                                                                        break;
                                                                    case 3:
                                                                        tmp += @"丙欄";
                                                                        break;
                                                                }
                                                                break;
                                                            // A C1925 value of 1 writes 改正前適用; anything else
                                                            // leaves it blank.
                                                            case @"KOBETU_D_2_C1925":
                                                                if (((KOBETU2Row)D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX={0}", syainRow.C1), "VIEWIDX")[0]).C1925 == 1)
                                                                {
                                                                    tmp += @"改正前適用";
                                                                }
                                                                break;
                                                            // Sum of C1008 and C1010 from KOBETU5, e.g. 30,000 +
                                                            // 2,000 gives "32,000", also added to the line
                                                            // total.
                                                            case @"社会保険料控除":
                                                                KOBETU5Row kobetu5 = (KOBETU5Row)D.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX={0}", syainRow.C1), "VIEWIDX")[0];
                                                                // Computed from two stored columns.
                                                                decimal socialInsurance = kobetu5.C1008 + kobetu5.C1010;
                                                                tmp += socialInsurance.ToString("N0");
                                                                totalingEachPerson[t.Mappings[identifiersInDef[i2]]] = totalingEachPerson[t.Mappings[identifiersInDef[i2]]] + socialInsurance;
                                                                break;
                                                            // Written only when C1051 is 1 and C1006 exceeds
                                                            // C1023, as C1006 - C1023, e.g. 50,000 and 45,000
                                                            // give "5,000"; otherwise "0".
                                                            case @"超過額":
                                                                KOBETU2Row kobetu2 = (KOBETU2Row)D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX={0}", syainRow.C1), "VIEWIDX")[0];
                                                                kobetu5 = (KOBETU5Row)D.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX={0}", syainRow.C1), "VIEWIDX")[0];
                                                                decimal exceedingAmount = 0;
                                                                // Other C1051 values always give 0.
                                                                if (kobetu5.C1051 == 1)
                                                                {
                                                                    // Equal values give 0.
                                                                    if (kobetu5.C1006 > kobetu5.C1023)
                                                                    {
                                                                        exceedingAmount = kobetu5.C1006 - kobetu5.C1023;
                                                                        tmp += exceedingAmount.ToString("N0");
                                                                    }
                                                                    else
                                                                    {
                                                                        tmp += @"0";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    tmp += @"0";
                                                                }
                                                                totalingEachPerson[t.Mappings[identifiersInDef[i2]]] = totalingEachPerson[t.Mappings[identifiersInDef[i2]]] + exceedingAmount;
                                                                break;
                                                            // The mirror case: C1023 - C1006 when C1006 is
                                                            // smaller and C1051 is 1, otherwise "0".
                                                            case @"不足額":
                                                                kobetu2 = (KOBETU2Row)D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX={0}", syainRow.C1), "VIEWIDX")[0];
                                                                kobetu5 = (KOBETU5Row)D.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX={0}", syainRow.C1), "VIEWIDX")[0];
                                                                decimal deficiency = 0;
                                                                if (kobetu5.C1051 == 1)
                                                                {
                                                                    if (kobetu5.C1006 < kobetu5.C1023)
                                                                    {
                                                                        deficiency = kobetu5.C1023 - kobetu5.C1006;
                                                                        tmp += deficiency.ToString("N0");
                                                                    }
                                                                    else
                                                                    {
                                                                        tmp += @"0";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    tmp += @"0";
                                                                }
                                                                totalingEachPerson[t.Mappings[identifiersInDef[i2]]] = totalingEachPerson[t.Mappings[identifiersInDef[i2]]] + deficiency;
                                                                break;

                                                            default:
                                                                // Plain fields use the form cell's display format.
                                                                Cell cell = fm.GetCell(t.TextIODef.Mappings[identifiersInDef[i2]]);
                                                                tmp += Row.GetDisplayValue(cell, dr1[Utility.GetColumnName(inRow)].ToString());
                                                                // A non-blank C1063 value gets a leading tab, as do
                                                                // the fields listed in the normal format.
                                                                if (t.Mappings[identifiersInDef[i2]] == @"KOBETU_D_6_C1063" && tmp != "")
                                                                {
                                                                    tmp = "\t" + tmp;
                                                                }
                                                                break;
                                                        }
                                                        // Same escaping and quoting as the other values.
                                                        tmp = GetOutTextEx(tmp);
                                                        tmp = SetDoubleQuotation(tmp);
                                                        tmp = (GetFileType() == FileType.CSV ? (separatorForClient + tmp) : ("\t" + tmp));
                                                        output.Append(tmp);
                                                    }
                                                    #region 合計欄を最後に挿入する
                                                    // Totals only when there is at least one employee.
                                                    if (this.D.T.Tables[def.TableName_Main].Select("", def.SortCol).Length != 0)
                                                    {
                                                        // Lines that get a total; other lines end after the
                                                        // employees, except the name line, which gets 合計.
                                                        List<string> tblTakesTotal = new List<string> {
                                                                                "KOBETU_D_5_C1001",
                                                                                "KOBETU_D_5_C1003",
                                                                                "KOBETU_D_5_C1005",
                                                                                "KOBETU_D_5_C1007",
                                                                                "KOBETU_D_5_C1047",
                                                                                "KOBETU_D_5_C1048",
                                                                                "社会保険料控除",
                                                                                "KOBETU_D_5_C1011",
                                                                                "KOBETU_D_5_C1012",
                                                                                "KOBETU_D_5_C1013",
                                                                                "KOBETU_D_5_C1014",
                                                                                "KOBETU_D_5_C1064",
                                                                                "KOBETU_D_5_C1015",
                                                                                "KOBETU_D_5_C1049",
                                                                                "KOBETU_D_5_C1016",
                                                                                "KOBETU_D_5_C1017",
                                                                                "KOBETU_D_5_C1018",
                                                                                "KOBETU_D_5_C1022",
                                                                                "KOBETU_D_5_C1023",
                                                                                "KOBETU_D_5_C1002",
                                                                                "KOBETU_D_5_C1004",
                                                                                "KOBETU_D_5_C1006",
                                                                                "超過額",
                                                                                "不足額",
                                                                                "KOBETU_D_1_C326",
                                                                                "KOBETU_D_1_C328",
                                                                                "KOBETU_D_1_C327"
                                                        };
                                                        //合計を取る項目であるとき
                                                        if (tblTakesTotal.Contains(t.Mappings[identifiersInDef[i2]]))
                                                        {
                                                            // Total for this line.
                                                            decimal res = 0;
                                                            string tmp = string.Empty;
                                                            // Computed lines use the running totals.
                                                            switch (t.Mappings[identifiersInDef[i2]])
                                                            {
                                                                // Computed lines were summed while writing values.
                                                                case @"社会保険料控除":
                                                                case @"超過額":
                                                                case @"不足額":
                                                                    res += totalingEachPerson[t.Mappings[identifiersInDef[i2]]];
                                                                    break;
                                                                default:
                                                                    // Stored fields are summed over their whole table.
                                                                    object kakusyu = this.D.T.Tables[tableName].Compute(String.Format(@"SUM({0})", Utility.GetColumnName(t.Mappings[identifiersInDef[i2]])), null);
                                                                    res = kakusyu == System.DBNull.Value ? 0 : (decimal)kakusyu;
                                                                    break;
                                                            }
                                                            // Totals use thousands separators.
                                                            tmp = res.ToString(@"N0");
                                                            tmp = SetDoubleQuotation(tmp);
                                                            tmp = (GetFileType() == FileType.CSV ? @"," + tmp : "\t" + tmp);
                                                            output.Append(tmp);
                                                        }
                                                        else if (t.Mappings[identifiersInDef[i2]] == @"KSYAIN_D_1_C14") { output.Append((GetFileType() == FileType.CSV ? @",合計" : "\t合計")); }
                                                    }

                                                    // Ends the title's line.
                                                    output.Append(Environment.NewLine);
                                                    #endregion
                                                }
                                                #endregion
                                            }
                                            #endregion
                                            #region 支払毎入力の出力処理
                                            else if (t.Id == "GOTRAN")
                                            {
                                                //ヘッダの出力
                                                output.Append((GetFileType() == FileType.CSV ? columnTitles : columnTitles.Replace(',', '\t')));
                                                // Header line, then one line per non-empty record.
                                                output.Append(Environment.NewLine);
                                                #region データ行の出力
                                                // Records in the definition's sort order.
                                                foreach (DataRow dr in this.D.T.Tables[def.TableName_Main].Select("", def.SortCol))
                                                {
                                                    //不要行ではない時
                                                    if (!Table_GOTRAN_0.IsGOTRANEmptyRow(dr, D , true))
                                                    {
                                                        // Suppresses the separator before the first value.
                                                        bool isLeft = true;
                                                        // Columns in export order.
                                                        foreach (string identifier in identifiersInDef)
                                                        {
                                                            // Field for this column.
                                                            string fieldName = t.Mappings[identifier];
                                                            FormMDIBase fm = null;
                                                            DataRow dr1 = null;
                                                            // Main-table fields read the record itself.
                                                            if (Utility.GetTableName(fieldName) == def.TableName_Main)
                                                            {
                                                                fm = (def.FormMDI_Main as FormMDIBase);
                                                                dr1 = dr;
                                                            }
                                                            else
                                                            {
                                                                fm = (def.FormMDI_Sub as FormMDIBase);
                                                                dr1 = drSub;
                                                            }
                                                            string tmp = string.Empty;

                                                            // Date, category and code columns get special text.
                                                            switch (t.TextIODef.Mappings[identifier])
                                                            {

                                                                case @"GOTRAN_D_1_C301"://月日ボックス
                                                                    // Month and day from C301 and C302, e.g. 4 and 15
                                                                    // give "4月15日".
                                                                    tmp = string.Format("{0}月{1}日", dr1["C301"], dr1["C302"]);

                                                                    // "0月0日" (both parts zero) is written as an empty
                                                                    // field.
                                                                    if (tmp == "0月0日")
                                                                    {
                                                                        tmp = "";
                                                                    }
                                                                    else
                                                                    {
                                                                        tmp = @"""" + tmp + @"""";
                                                                    }
                                                                    break;
                                                                case @"GOTRAN_D_1_C304"://区分・上段(C304);出力時は頭一文字を使う
                                                                    // Only the first character of C304 is written.
                                                                    tmp = dr1["C304"].ToString();
                                                                    if(String.IsNullOrEmpty(tmp)== false)
                                                                    {
                                                                        // Empty values stay empty.
                                                                        tmp = tmp.Substring(0, 1);
                                                                    }
                                                                    
                                                                    break;
                                                                case @"GOTRAN_D_1_C306"://納付書区分コード(C306);出力時は文字列の頭二桁を使う
                                                                    // Only the first two characters of C306 are written.
                                                                    tmp = dr1["C306"].ToString();
                                                                    if(String.IsNullOrEmpty(tmp) == false)
                                                                    {
                                                                        // Takes the first two characters.
                                                                        tmp = tmp.Substring(0, 2);
                                                                    }
                                                                    break;
                                                                default:
                                                                    // Everything else uses the cell's display format and
                                                                    // the usual quoting.
                                                                    Cell cell = fm.GetCell(t.TextIODef.Mappings[identifier]);
                                                                    tmp += Row.GetDisplayValue(cell, dr1[Utility.GetColumnName(fieldName)].ToString());
                                                                    tmp = GetOutTextEx(tmp);
                                                                    tmp = SetDoubleQuotation(tmp);
                                                                    break;
                                                            }
                                                            // Separator before every value except the first.
                                                            if (!isLeft)
                                                            {
                                                                tmp = (separatorForClient + tmp);
                                                            }
                                                            output.Append(tmp);
                                                            isLeft = false;
                                                        }
                                                        // Ends the record's line.
                                                        output.Append(Environment.NewLine);
                                                    }
                                                }
                                                #endregion
                                            }
                                            #endregion
                                            #region 通常データ行の処理
                                            else
                                            {
                                                //ヘッダの出力
                                                output.Append((GetFileType() == FileType.CSV ? columnTitles : columnTitles.Replace(',', '\t')));
                                                // Header line, then one line per record in sort
                                                // order.
                                                output.Append(Environment.NewLine);

                                                #region データ行の出力
                                                // Records of the main table.
                                                foreach (DataRow dr in this.D.T.Tables[def.TableName_Main].Select("", def.SortCol))
                                                {
                                                    // Employees also need their KOBETU2 row.
                                                    if (t.Id == "KSYAIN")
                                                    {
                                                        KSYAIN1Row syainRow = (KSYAIN1Row)dr;
                                                        // KOBETU2 row with the employee's C1 as VIEWIDX.
                                                        DataRow[] rows = D.T.Tables[def.TableName_Sub].Select(@"VIEWIDX=" + syainRow.C1.ToString(), @"VIEWIDX");
                                                        if (rows != null && rows.Length != 0)
                                                        {
                                                            drSub = rows[0];
                                                        }
                                                    }
                                                    // Suppresses the separator before the first value.
                                                    bool isLeft = true;
                                                    // Columns in export order.
                                                    foreach (string identifier in identifiersInDef)
                                                    {
                                                        // Field for this column.
                                                        string fieldName = t.Mappings[identifier];
                                                        FormMDIBase fm = null;
                                                        DataRow dr1 = null;
                                                        if (Utility.GetTableName(fieldName) == def.TableName_Main)
                                                        {
                                                            fm = (def.FormMDI_Main as FormMDIBase);
                                                            dr1 = dr;
                                                        }
                                                        else
                                                        {
                                                            fm = (def.FormMDI_Sub as FormMDIBase);
                                                            dr1 = drSub;
                                                        }
                                                        // Text for this column.
                                                        string tmp = string.Empty;
                                                        // Era flag used by the date cases.
                                                        string seirekiFlag = string.Empty;
                                                        // Year text used by the date cases.
                                                        string yearTxt = string.Empty;
                                                        KSYAIN1Row row = null;
                                                        // Typed employee row for the date cases; null for
                                                        // other tables.
                                                        if (dr1.Table.TableName == "KSYAIN1") { row = (KSYAIN1Row)dr1; }

                                                        // Special columns first, the rest in the default
                                                        // case.
                                                        switch (t.TextIODef.Mappings[identifier])
                                                        {
                                                            // Tax-rate column (KMESAI_D_1_C2): written for bonus
                                                            // months as a number, skipped for salary months.
                                                            case @"KMESAI_D_1_C2":
                                                                // Decided by the checkbox of the file being written.
                                                                switch (t.CheckBox.Name)
                                                                {
                                                                    case "chkKMESAI14":
                                                                    case "chkKMESAI15":
                                                                    case "chkKMESAI16":
                                                                    case "chkKMESAI17":
                                                                    case "chkKMESAI18":
                                                                        // The cell type is forced to Number before
                                                                        // formatting.
                                                                        Cell cell = fm.GetCell(t.TextIODef.Mappings[identifier]);
                                                                        // The change stays on the shared cell.
                                                                        cell.ValueType = ValueType.Number;
                                                                        tmp += Row.GetDisplayValue(cell, dr1[Utility.GetColumnName(fieldName)].ToString());
                                                                        break;
                                                                    default:
                                                                        // 給与の税率欄は出力しない
                                                                        continue;
                                                                }
                                                                break;
                                                            // These fields are written as display values with a
                                                            // leading tab when not blank, always in double
                                                            // quotes.
                                                            case @"KSITYO_D_1_C12":
                                                            case @"KSITYO_D_1_C13":
                                                            case @"KSITYO_D_1_C74":
                                                            case @"KSYAIN_D_1_C16":
                                                            case @"KSYAIN_D_1_C17":
                                                            case @"KSYAIN_D_1_C42":
                                                            case @"KSYAIN_D_1_C43":
                                                            case @"KJUKYU_D_1_C12":
                                                            case @"KJUKYU_D_1_C13":
                                                            case @"KFUDOU_D_1_C12":
                                                            case @"KFUDOU_D_1_C13":
                                                                // Display value from the cell.
                                                                Cell cel = fm.GetCell(t.TextIODef.Mappings[identifier]);
                                                                tmp += Row.GetDisplayValue(cel, dr1[Utility.GetColumnName(fieldName)].ToString());
                                                                // e.g. "123" becomes tab + "123".
                                                                if (tmp != "") { tmp = "\t" + tmp; }
                                                                // Always quoted, even when empty.
                                                                tmp = @"""" + tmp + @"""";
                                                                break;
                                                            // Birth date: C55 era flag with C56 year, or C51
                                                            // flag with C52 year, plus C53 month and C54 day,
                                                            // formatted as the date radios ask.
                                                            case @"KSYAIN_D_1_C55":
                                                                // Starts from C55 and C56.
                                                                seirekiFlag = row.C55;
                                                                yearTxt = row.C56.ToString();

                                                                // Era format prefers C51 and C52 when both are set.
                                                                if (radioButtonSyainDateTypeWareki.Checked)
                                                                {
                                                                    // Requires a non-empty flag and a non-zero year.
                                                                    if (row.C51 != "" && row.C52 != 0)
                                                                    {
                                                                        seirekiFlag = row.C51;
                                                                        yearTxt = row.C52.ToString();
                                                                    }
                                                                }
                                                                else if (radioButtonSyainDateTypeSeireki.Checked)
                                                                {
                                                                    // Western format converts C51/C52 with
                                                                    // Utility.WarekiToDateTime as January 1 of that year
                                                                    // and keeps only the year.
                                                                    if (row.C51 != "" && row.C52 != 0)
                                                                    {
                                                                        // DateTime.MinValue means the conversion failed.
                                                                        DateTime wareki = Utility.WarekiToDateTime(row.C51, row.C52.ToString(), "1", "1");
                                                                        // The year is used only when conversion succeeded.
                                                                        if (wareki != DateTime.MinValue)
                                                                        {
                                                                            seirekiFlag = "";
                                                                            yearTxt = wareki.ToString("yyyy");
                                                                        }
                                                                    }
                                                                    else if (seirekiFlag != "" && yearTxt != "0")
                                                                    {
                                                                        // Without C51/C52 a C55 flag is converted with a
                                                                        // fixed start year plus year - 1, e.g. 昭 with 50
                                                                        // gives 1926 + 49 = 1975.
                                                                        switch (seirekiFlag)
                                                                        {
                                                                            // Math.Max keeps a year of 0 at the start year.
                                                                            case "明": yearTxt = (1900 + Math.Max(0, row.C56 - 1)).ToString(); break;
                                                                            case "大": yearTxt = (1912 + Math.Max(0, row.C56 - 1)).ToString(); break;
                                                                            case "昭": yearTxt = (1926 + Math.Max(0, row.C56 - 1)).ToString(); break;
                                                                            case "平": yearTxt = (1989 + Math.Max(0, row.C56 - 1)).ToString(); break;
                                                                            case "令": yearTxt = (2019 + Math.Max(0, row.C56 - 1)).ToString(); break;
                                                                        }
                                                                        // The flag is cleared so the western branch below is
                                                                        // used.
                                                                        seirekiFlag = "";
                                                                    }
                                                                }

                                                                // Western output for the western radio, or for the
                                                                // as-entered radio when there is no era flag.
                                                                if (radioButtonSyainDateTypeSeireki.Checked || (radioButtonSyainDateTypeOrg.Checked && seirekiFlag == ""))//西暦か、入力のままかつ和暦ではない年
                                                                {
                                                                    // An all-zero date writes the placeholder, which
                                                                    // becomes an empty field below.
                                                                    if (!(seirekiFlag == "" && yearTxt == "0" && row.C53 == 0 && row.C54 == 0))
                                                                    {
                                                                        // e.g. 1975, 4, 1 gives "1975/04/01".
                                                                        tmp = yearTxt + @"/" + row.C53.ToString("D2") + @"/" + row.C54.ToString("D2");
                                                                    }
                                                                    else
                                                                    {
                                                                        // Same text as syunousyoExtraHeader once quoted.
                                                                        tmp = "\t0年0月0日";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Era output: the flag letter becomes the era name;
                                                                    // an empty or unknown flag becomes a tab.
                                                                    switch (seirekiFlag)
                                                                    {
                                                                        case "明": seirekiFlag = "明治"; break;
                                                                        case "大": seirekiFlag = "大正"; break;
                                                                        case "昭": seirekiFlag = "昭和"; break;
                                                                        case "平": seirekiFlag = "平成"; break;
                                                                        case "令": seirekiFlag = "令和"; break;
                                                                        default: seirekiFlag = "\t"; break;
                                                                    }
                                                                    // e.g. 昭和50年4月1日.
                                                                    tmp = seirekiFlag + yearTxt + @"年" + row.C53.ToString() + @"月" + row.C54.ToString() + @"日";
                                                                }

                                                                // Always quoted.
                                                                tmp = @"""" + tmp + @"""";
                                                                // The all-zero date becomes an empty field.
                                                                if (tmp == syunousyoExtraHeader)
                                                                {
                                                                    tmp = "";
                                                                }
                                                                break;
                                                            case @"KOBETU_D_2_C720":
                                                                // Reverse of the input rule: C720 = 1 gives "0",
                                                                // C721 = 1 gives "1", else "".
                                                                byte C720 = ((KOBETU2Row)dr1).C720;
                                                                byte C721 = ((KOBETU2Row)dr1).C721;
                                                                // C720 wins when both flags are set.
                                                                tmp = (C720 == 1 ? "0" : (C721 == 1 ? "1" : ""));
                                                                break;
                                                            // Date from C32 (era), C25 (year), C26 and C27;
                                                            // converted to western only for the western radio,
                                                            // otherwise written in era format.
                                                            case @"KSYAIN_D_1_C25":
                                                                seirekiFlag = row.C32;
                                                                yearTxt = row.C25.ToString();

                                                                // Conversion needs a flag and a non-zero year.
                                                                if (radioButtonSyainDateTypeSeireki.Checked && seirekiFlag != "" && yearTxt != "0")
                                                                {
                                                                    DateTime wareki = Utility.WarekiToDateTime(row.C32, row.C25.ToString(), "1", "1");
                                                                    if (wareki != DateTime.MinValue)
                                                                    {
                                                                        seirekiFlag = "";
                                                                        yearTxt = wareki.ToString("yyyy");
                                                                    }
                                                                }

                                                                // Western format when that radio is selected.
                                                                if (radioButtonSyainDateTypeSeireki.Checked) //西暦
                                                                {
                                                                    if (!(seirekiFlag == "" && yearTxt == "0" && row.C26 == 0 && row.C27 == 0))
                                                                    {
                                                                        tmp = yearTxt + @"/" + row.C26.ToString("D2") + @"/" + row.C27.ToString("D2");
                                                                    }
                                                                    else
                                                                    {
                                                                        // Placeholder for an all-zero date.
                                                                        tmp = "\t0年0月0日";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Era name or tab, as for the birth date.
                                                                    switch (seirekiFlag)
                                                                    {
                                                                        case "明": seirekiFlag = "明治"; break;
                                                                        case "大": seirekiFlag = "大正"; break;
                                                                        case "昭": seirekiFlag = "昭和"; break;
                                                                        case "平": seirekiFlag = "平成"; break;
                                                                        case "令": seirekiFlag = "令和"; break;
                                                                        default: seirekiFlag = "\t"; break;
                                                                    }
                                                                    tmp = seirekiFlag + yearTxt + @"年" + row.C26.ToString() + @"月" + row.C27.ToString() + @"日";
                                                                }

                                                                // Quoted; the placeholder becomes empty.
                                                                tmp = @"""" + tmp + @"""";
                                                                if (tmp == syunousyoExtraHeader)
                                                                {
                                                                    tmp = "";
                                                                }
                                                                break;
                                                            // Date from C33, C28, C29 and C30, handled exactly
                                                            // like the previous date.
                                                            case @"KSYAIN_D_1_C28":
                                                                seirekiFlag = row.C33;
                                                                yearTxt = row.C28.ToString();

                                                                // Same conversion rule.
                                                                if (radioButtonSyainDateTypeSeireki.Checked && seirekiFlag != "" && yearTxt != "0")
                                                                {
                                                                    DateTime wareki = Utility.WarekiToDateTime(row.C33, row.C28.ToString(), "1", "1");
                                                                    if (wareki != DateTime.MinValue)
                                                                    {
                                                                        seirekiFlag = "";
                                                                        yearTxt = wareki.ToString("yyyy");
                                                                    }
                                                                }

                                                                if (radioButtonSyainDateTypeSeireki.Checked)  //西暦
                                                                {
                                                                    if (!(seirekiFlag == "" && yearTxt == "0" && row.C29 == 0 && row.C30 == 0))
                                                                    {
                                                                        tmp = yearTxt + @"/" + row.C29.ToString("D2") + @"/" + row.C30.ToString("D2");
                                                                    }
                                                                    else
                                                                    {
                                                                        tmp = "\t0年0月0日";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    switch (seirekiFlag)
                                                                    {
                                                                        case "明": seirekiFlag = "明治"; break;
                                                                        case "大": seirekiFlag = "大正"; break;
                                                                        case "昭": seirekiFlag = "昭和"; break;
                                                                        case "平": seirekiFlag = "平成"; break;
                                                                        case "令": seirekiFlag = "令和"; break;
                                                                        default: seirekiFlag = "\t"; break;
                                                                    }
                                                                    tmp = seirekiFlag + yearTxt + @"年" + row.C29.ToString() + @"月" + row.C30.ToString() + @"日";
                                                                }
                                                                tmp = @"""" + tmp + @"""";
                                                                if (tmp == syunousyoExtraHeader)
                                                                {
                                                                    tmp = "";
                                                                }
                                                                break;
                                                            // C23 is written as its raw number.
                                                            case @"KSYAIN_D_1_C23":
                                                                byte val = row.C23;
                                                                tmp = val.ToString();
                                                                break;
                                                            case @"KSITYO_D_1_C15":
                                                            case @"KSYAIN_D_1_C18":
                                                            case @"KSITYO_D_1_C14":
                                                                // Split on the platform newline.
                                                                string[] vals = dr1[Utility.GetColumnName(fieldName)].ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                                                                // Text with only LF line breaks is split on "\n"
                                                                // instead.
                                                                if (vals.Length < 2)
                                                                {
                                                                    // Fallback split.
                                                                    vals = dr1[Utility.GetColumnName(fieldName)].ToString().Split(new string[] { "\n" }, StringSplitOptions.None);
                                                                }

                                                                switch (identifier)
                                                                {
                                                                    case @"A005":
                                                                    case @"B010":
                                                                    case @"A004":
                                                                        // Split always returns at least one element.
                                                                        if (vals.Length == 0) { tmp = string.Empty; } else { tmp = vals[0]; }
                                                                        break;
                                                                    case @"A006":
                                                                    case @"B011":
                                                                    case @"A007":
                                                                        // Empty when there is no second line.
                                                                        if (vals.Length <= 1) { tmp = string.Empty; } else { tmp = vals[1]; }
                                                                        break;
                                                                }
                                                                break;
                                                            // Same month/day rule as in the GOTRAN branch.
                                                            case @"GOTRAN_D_1_C301"://月日ボックス
                                                                tmp = string.Format("{0}月{1}日", dr1["C301"], dr1["C302"]);
                                                                if (tmp == "0月0日")
                                                                {
                                                                    tmp = "";
                                                                }
                                                                else
                                                                {
                                                                    tmp = @"""" + tmp + @"""";
                                                                }
                                                                break;
                                                            case @"GOTRAN_D_1_C304"://区分・上段(C304);出力時は頭一文字を使う
                                                                tmp = dr1["C304"].ToString();
                                                                if (String.IsNullOrEmpty(tmp) == false)
                                                                {
                                                                    tmp = tmp.Substring(0, 1);
                                                                }

                                                                break;
                                                            case @"GOTRAN_D_1_C306"://納付書区分コード(C306);出力時は文字列の頭二桁を使う
                                                                tmp = dr1["C306"].ToString();
                                                                if (String.IsNullOrEmpty(tmp) == false)
                                                                {
                                                                    tmp = tmp.Substring(0, 2);
                                                                }
                                                                break;
                                                            // Plain fields: display value, escaped and quoted as
                                                            // needed.
                                                            default:
                                                                Cell cell2 = fm.GetCell(t.TextIODef.Mappings[identifier]);
                                                                tmp += Row.GetDisplayValue(cell2, dr1[Utility.GetColumnName(fieldName)].ToString());
                                                                tmp = GetOutTextEx(tmp);
                                                                tmp = SetDoubleQuotation(tmp);
                                                                break;
                                                        }
                                                        if (!isLeft)
                                                        {
                                                            tmp = (separatorForClient + tmp);
                                                        }
                                                        output.Append(tmp);
                                                        isLeft = false;
                                                    }
                                                    output.Append(Environment.NewLine);
                                                }
                                                #endregion
                                            }
                                            #endregion

                                            // Writes only when something was built; the header
                                            // alone is enough.
                                            if (output.ToString() != string.Empty)
                                            {
                                                // The file is overwritten (append false) with the
                                                // configured encoding.
                                                StreamWriter writer = new StreamWriter(outputFile, false, (ConfigManager.GetInstance().Setting.TextEncoding == 1 ? Encoding.UTF8 : Encoding.GetEncoding("Shift_JIS")));
                                                try
                                                {
                                                    // Whole content written at once.
                                                    writer.Write(output);

                                                    // The file is listed only after a successful write.
                                                    if (endFiles.ToString() != string.Empty) { endFiles.Append(","); }
                                                    endFiles.Append(t.FileName + this.GetExtension());
                                                }
                                                finally
                                                {
                                                    // Closes the file even if writing fails.
                                                    writer.Close();
                                                }
                                            }
                                        }
                                    }
                                    #endregion

                                    // Counts ticked files, including skipped ones.
                                    finishedTableCount++;
                                    // e.g. 3 ticked files give 33, 66, then 100.
                                    dialog.SetPosition(finishedTableCount < selectedTableCount
                                                        ? (finishedTableCount * 100 / selectedTableCount) : 100);
                                }
                            }
                            // Success closes the progress dialog with OK.
                            dialog.DialogResult = DialogResult.OK;
                        }
                        catch (Exception exp)
                        {
                            // Any error empties the file list and makes the method return false.
                            isEnd = false;
                            endFiles = new StringBuilder();

                            // Default message, replaced below according to the classified error.
                            string readyMsg = @"HOTEI022";
                            Hand.Fendevio.FendevioCommon2.LambdaException le
                                = new Hand.Fendevio.FendevioCommon2.LambdaException("", exp);
                            // LambdaException.JudgmentException classifies the exception into a
                            // code string.
                            string ex = le.JudgmentException(Hand.Fendevio.FendevioCommon2.ExceptionSituation.積込エラー);
                            // Codes M17 to M20 choose specific messages.
                            switch (ex)
                            {
                                // Each code has its own message id.
                                case "M17":
                                    readyMsg = @"HOTEI018";
                                    break;
                                case "M18":
                                    readyMsg = @"HOTEI019";
                                    break;
                                case "M19":
                                    readyMsg = @"HOTEI020";
                                    break;
                                // M20 also deletes a zero-length output file left behind by the
                                // failed write.
                                case "M20":
                                    readyMsg = @"HOTEI021";
                                    try
                                    {
                                        // _errFileName is the file being written when the error
                                        // occurred.
                                        FileInfo tmp = new FileInfo(this._errFileName);
                                        // Only an existing empty file is deleted.
                                        if (tmp.Exists && tmp.Length == 0)
                                        {
                                            tmp.Delete();
                                        }
                                    }
                                    catch { }
                                    break;
                            }
                            // Details are shown for this message only.
                            MessageMan.IsDetailMessageDisp = true;
                            dialog.MessageShow(MessageMan
                                                , readyMsg
                                                , new string[] { exp.Message, le.GetExceptionDetailString() }
                                                );
                            MessageMan.IsDetailMessageDisp = false;
                            // Cancel closes the progress dialog.
                            dialog.DialogResult = DialogResult.Cancel;
                        }
                    };
                    // Runs the worker.
                    dialog.ShowDialog();
                }
                #endregion

                // Only when some file was written.
                if (!string.IsNullOrEmpty(endFiles.ToString()))
                {
                    // Stored under the same setting the import reads, so both modes share the
                    // folder.
                    ConfigManager.GetInstance().Setting.InputDirectory = this.lblFileDirectory.Text;
                    (Sender as FormMain).RedrawMDIChildren();
                    // Reports the files written and their folder.
                    MessageMan.MessageShow("HOTEI023", endFiles.ToString(), this.lblFileDirectory.Text);
                }
            }
            catch
            {
            }

            // False after a skip, cancel or error.
            return isEnd;
        }

        /// <summary>
        /// CSV escaping: when the text contains a comma, each double quote is doubled, e.g. a"b,c
        /// becomes a""b,c.
        /// </summary>
        private string GetOutTextEx(string text_)
        {
            //テキスト出力時整形
            if (text_.IndexOf(@",") != -1) { text_ = text_.Replace("\"", "\"\""); }

            // Text without a comma is returned unchanged.
            return text_;
        }

        /// <summary>
        /// Wraps text containing a tab, newline or comma in double quotes, e.g. a""b,c becomes
        /// "a""b,c"; commas trigger this in tab mode too.
        /// </summary>
        private string SetDoubleQuotation(string text_)
        {
            // Set when any of the three characters occurs.
            bool flg = false;
            // Environment.NewLine is the platform newline.
            if (text_.IndexOf("\t") != -1 || text_.IndexOf(Environment.NewLine) != -1 || text_.IndexOf(@",") != -1) { flg = true; }
            // Adds the surrounding quotes.
            if (flg) { text_ = @"""" + text_ + @""""; }
            return text_;
        }

        /// <summary>
        /// True when any file checkbox, salary months included, is ticked.
        /// </summary>
        private bool IsProcessingData()
        {
            bool isProc = false;

            // Stops at the first ticked entry.
            foreach (TextIOTable ioTbl in IOTable)
            {
                if (ioTbl.CheckBox.Checked)
                {
                    isProc = true;
                    break;
                }
            }

            // False means Execute shows the "nothing selected" message.
            return isProc;
        }

        /// <summary>
        /// The folder must exist in both modes; in read mode every ticked file must also exist with
        /// the current extension.
        /// </summary>
        private bool CheckFolderAndFileExists()
        {
            // Tested with the label text as it stands.
            if (!Directory.Exists(lblFileDirectory.Text))
            {
                // The message shows the missing folder.
                MessageMan.MessageShow("HOTEI035", lblFileDirectory.Text);
                return false;
            }

            // Export creates files, so only import checks them.
            if (Type == TextIO.読込)
            {
                // One missing ticked file stops the run.
                foreach (TextIOTable ioTbl in IOTable)
                {
                    // Same path rule as the readers.
                    String fileName = Path.Combine(this.lblFileDirectory.Text, ioTbl.FileName + this.GetExtension());
                    // A file deleted after InputSetting is caught here.
                    if (ioTbl.CheckBox.Checked && !File.Exists(fileName))
                    {
                        MessageMan.MessageShow("HOTEI036");
                        return false;
                    }
                }
            }

            // All required paths exist.
            return true;
        }

        /// <summary>
        /// Output mode keeps the ticks when the file type changes.
        /// </summary>
        private void DataTypeChange()
        {
            // Read mode re-evaluates checkboxes against files of the new extension.
            if (Type == TextIO.読込)
            {
                InputSetting();
            }
        }

        /// <summary>
        /// Anything other than the CSV radio means tab-delimited.
        /// </summary>
        private FileType GetFileType()
        {
            // The CSV radio is the default from FormSetting.
            if (this.rdoFileTypeCSV.Checked) { return FileType.CSV; }
            return FileType.TAB;
        }

        /// <summary>
        /// Delimiter matching GetFileType: comma or tab.
        /// </summary>
        private string GetSeparator()
        {
            if (this.GetFileType() == FileType.CSV) { return ","; }
            return "\t";
        }

        /// <summary>
        /// Extension matching GetFileType: ".csv" or ".txt".
        /// </summary>
        private string GetExtension()
        {
            if (this.GetFileType() == FileType.CSV) { return ".csv"; }
            return ".txt";
        }

        /// <summary>
        /// Appends "1" to an id, e.g. "KSYAIN" becomes "KSYAIN1".
        /// </summary>
        private string GetTableName(string id_)
        {
            return id_ + @"1";
        }

        /// <summary>
        /// Creates, once per definition, the hidden forms whose cells give each field's format, and
        /// sets the main and sub table names and the sort column. Their RowList is rebuilt from the
        /// form controls so GetCell works. Exceptions are swallowed, leaving the definition partly
        /// set.
        /// </summary>
        private void SetFormMDI(TextIODef iodef_)
        {
            // Already prepared definitions return at once, so the setup runs once per kind.
            if (iodef_.FormMDI_Main != null) { return; }
            FormMDIBase mdiForm = null;
            try
            {
                // Form and table choice per kind.
                switch (iodef_.Id)
                {
                    // Municipalities: one form, sorted by VIEWIDX.
                    case @"KSITYO":
                        iodef_.FormMDI_Main = new Table_KSITYO_1();
                        mdiForm = (FormMDIBase)iodef_.FormMDI_Main;
                        iodef_.TableName_Main = @"KSITYO1";
                        iodef_.SortCol = @"VIEWIDX";
                        break;

                    // Employees: the employee form plus a Table_KOBETU form for KOBETU2 fields.
                    case @"KSYAIN":
                        // The KSYAIN form instance.
                        Table_KSYAIN mdiSyain = new Table_KSYAIN();
                        {
                            iodef_.FormMDI_Main = mdiSyain;
                            mdiForm = (FormMDIBase)iodef_.FormMDI_Main;
                            iodef_.TableName_Main = @"KSYAIN1";
                            // Sub form for KOBETU2 fields.
                            Table_KOBETU mdiKobetu = new Table_KOBETU();
                            iodef_.FormMDI_Sub = mdiKobetu;
                            iodef_.TableName_Sub = @"KOBETU2";
                            iodef_.SortCol = @"VIEWIDX";
                        }
                        break;

                    // Salary rows are sorted by C1, not VIEWIDX.
                    case @"KMESAI":
                        iodef_.FormMDI_Main = new Table_KMESAI();
                        mdiForm = (FormMDIBase)iodef_.FormMDI_Main;
                        iodef_.TableName_Main = @"KMESAI1";
                        // C1 order for the salary table.
                        iodef_.SortCol = @"C1";
                        break;

                    case @"KJUKYU":
                        iodef_.FormMDI_Main = new Table_KJUKYU();
                        mdiForm = (FormMDIBase)iodef_.FormMDI_Main;
                        iodef_.TableName_Main = @"KJUKYU1";
                        iodef_.SortCol = @"VIEWIDX";
                        break;

                    case @"KFUDOU":
                        iodef_.FormMDI_Main = new Table_KFUDOU();
                        mdiForm = (FormMDIBase)iodef_.FormMDI_Main;
                        iodef_.TableName_Main = @"KFUDOU1";
                        iodef_.SortCol = @"VIEWIDX";
                        break;
                    case @"GOTRAN":
                        iodef_.FormMDI_Main = new Table_GOTRAN_0();
                        mdiForm = (FormMDIBase)iodef_.FormMDI_Main;
                        iodef_.TableName_Main = @"GOTRAN1";
                        iodef_.SortCol = @"VIEWIDX";
                        break;

                    // Both transposed lists read employees with KOBETU1 as the sub table; NENRN
                    // may still read other tables named by its fields.
                    case "TUKIRN":
                    case "NENRN":
                        iodef_.FormMDI_Main = new Table_KSYAIN();
                        mdiForm = (FormMDIBase)iodef_.FormMDI_Main;
                        iodef_.TableName_Main = @"KSYAIN1";
                        iodef_.FormMDI_Sub = new Table_KOBETU();
                        // Sub table for the transposed lists.
                        iodef_.TableName_Sub = @"KOBETU1";
                        iodef_.SortCol = @"VIEWIDX";
                        break;
                }
                // Rebuilds the cell list from the form's controls so lookups reflect the form
                // layout.
                mdiForm.RowList.Clear();
                // RowSetting walks the form's controls.
                mdiForm.RowSetting(mdiForm.Controls);
                // Forms with a sub form rebuild that list too.
                if (iodef_.FormMDI_Sub != null)
                {
                    FormMDIBase mdiFormSub = (FormMDIBase)iodef_.FormMDI_Sub;
                    mdiFormSub.RowList.Clear();
                    mdiFormSub.RowSetting(mdiFormSub.Controls);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// エラー情報出力のために、識別子名から欄名を取る
        /// </summary>
        /// <param name="s_">識別子名</param>
        /// <param name="def_">入出力定義</param>
        /// <returns></returns>
        private string GetColumnTitleFromIdentifier(string s_, TextIODef def_)
        {
            // Title at the identifier's position in IdentifierOut, e.g. "B004" gives 所属; an
            // unknown identifier gives "".
            string res = string.Empty;
            int idx = -1;
            // Position in the export list.
            idx = System.Array.IndexOf(def_.IdentifierOut.Split(','), s_);
            // -1 means not found.
            if (idx >= 0)
            {
                res = def_.Title.Split(',')[idx];
            }
            return res;
        }

        /// <summary>
        /// DataBaseFieldNameを取る
        /// </summary>
        /// <param name="id_">市町村か社員かなど</param>
        /// <param name="identifier_">欄の内容</param>
        /// <returns></returns>
        private string GetFieldNo(string id_, string identifier_, CheckBox chk_ = null)
        {
            // Maps an identifier to its field name for KSITYO, KSYAIN and KMESAI, searching the
            // kind's mapping arrays in order and taking the first match, e.g. KSYAIN "B016" is not
            // in the first array and resolves to KOBETU_D_2_C401 in the second. Other kinds,
            // blanks, unknown text and exceptions give "".
            string res = string.Empty;
            #region 欄が空欄のとき
            // Blank cells never map.
            if (identifier_.Trim() == string.Empty)
            {
                return string.Empty;
            }
            #endregion
            // Any exception, e.g. a null checkbox for KMESAI, is swallowed and gives "".
            try
            {
                //識別子とDBの関連づけ情報を取る
                List<string[,]> IDMaps = new List<string[,]>();
                // Arrays to search for this kind.
                switch (id_)
                {
                    case @"KSITYO":
                        IDMaps.Add(KSITYO_MAPPING);
                        break;
                    case @"KSYAIN":
                        // Same KKIHON_T_1_1_21 test as MakeIOTable, written the other way round:
                        // non-zero uses the shorter employee array.
                        IDMaps.Add(D[@"KKIHON_T_1_1_21"].I != 0
                            ? KSYAIN_KSYAIN_MAPPING
                            : KSYAIN_KSYAIN_MAPPING_NENCHO_DATA_IMPORT
                        );
                        IDMaps.Add(KSYAIN_KOBETU_MAPPING);
                        break;
                    case @"KMESAI":
                        IDMaps.Add(KMESAI_KSYAIN_MAPPING);
                        IDMaps.Add(KMESAI_KMESAI_MAPPING(chk_,false));
                        break;
                }

                // Earlier arrays take priority.
                foreach (string[,] IDconv in IDMaps)
                {
                    //identifier_の位置を配列から取り出す
                    for (int j = 0; j < IDconv.Length / 2; j++)
                    {
                        // Exact, case-sensitive match on the identifier text.
                        if (identifier_ == IDconv[j, 0])
                        {
                            res = IDconv[j, 1];
                            break;
                        }
                    }
                    // Stops at the first array that matched.
                    if (res != string.Empty)
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
            // "" when no array matched.
            return res;
        }

        /// <summary>
        /// Runs the operation unless the data is read-only in read mode. When Execute is skipped,
        /// IsEnd keeps its last value (true at first), so a read-only import closes with OK without
        /// reading anything.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Export is allowed on read-only data.
            if(!D.IsReadOnly || Type == TextIO.出力)
            {
                // Execute returns false when a check failed or the user skipped or cancelled.
                IsEnd = this.Execute();
                // Marks the data modified after any success, export included.
                if (IsEnd) { D.Modified = true; }
            }

            // Closing happens only on success; otherwise the dialog stays open for another try.
            if(IsEnd)
            {
                this.DialogResult = DialogResult.OK;
            }
            
        }

        /// <summary>
        /// Empty handler; the button's own dialog result, if any, decides what happens.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty handler; closing is never cancelled here.
        /// </summary>
        private void FormTextIO_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// ・Ownしているフォーム群から自身を剥がす
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormTextIO_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches this dialog from the main form's owned forms when the owner is a FormMain;
            // any error is ignored.
            try
            {
                // Other owners are left alone.
                if (this.Sender is FormMain)
                {
                    ((FormMain)Sender).RemoveOwnedForm(this);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 給与明細のチェックボックスを全選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkKMESAIAll_Click(object sender, EventArgs e)
        {
            // Wired to CheckedChanged. Ticking select-all ticks every enabled salary box; clearing
            // it unticks all boxes only if every enabled one was ticked, so when select-all is
            // cleared because one box was unticked, the others stay ticked.
            if (this.chkKMESAIAll.Checked)
            {
                // Disabled boxes, whose files are missing, stay unticked.
                foreach (var chkKMESAI in KMESAICheckBoxList)
                {
                    // Only enabled boxes are changed.
                    if (chkKMESAI.Enabled)
                    {
                        chkKMESAI.Checked = true;
                    }
                }
            }
            else if (isKMESAICheckBoxAllChecked())
            {
                // Unticks every box, disabled ones included.
                foreach (var chkKMESAI in KMESAICheckBoxList)
                {
                    chkKMESAI.Checked = false;
                }
            }
        }

        /// <summary>
        /// 給与明細のチェックボックスを全て選択したかどうか
        /// </summary>
        /// <returns></returns>
        private bool isKMESAICheckBoxAllChecked()
        {
            // True when every enabled salary box is ticked; disabled boxes are ignored, so with
            // none enabled the result is true.
            bool flag = true;
            foreach (var chkKMESAI in KMESAICheckBoxList)
            {
                // One enabled unticked box decides.
                if (chkKMESAI.Enabled && (chkKMESAI.Checked == false))
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 給与明細のチェックボックスを使用不可にしているかどうか
        /// </summary>
        /// <returns></returns>
        private bool isKMESAICheckBoxAllDisabled()
        {
            // True when no salary box is enabled; InputSetting then disables the salary group and
            // the delete option.
            bool flag = true;
            foreach (var chkKMESAI in KMESAICheckBoxList)
            {
                if (chkKMESAI.Enabled == true)
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 給与明細のチェックボックスから全選択を操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkKMESAI_Click(object sender, EventArgs e)
        {
            // Keeps select-all in step with the individual boxes.
            if (isKMESAICheckBoxAllChecked())
            {
                this.chkKMESAIAll.Checked = true;
            }
            else
            {
                this.chkKMESAIAll.Checked = false;
            }
        }

        /// <summary>
        /// Centres the folder button vertically in its panel whenever the panel's size changes.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            // e.g. panel height 112 and button height 30 give a top of 41.
            this.btnChangeFolder.Top = (panel1.Height - this.btnChangeFolder.Height) / 2;
        }

        /// <summary>
        /// Centres the button once the form is first shown.
        /// </summary>
        private void FormTextIO_Shown(object sender, EventArgs e)
        {
            // Same centring as on resize.
            this.btnChangeFolder.Top = (panel1.Height - this.btnChangeFolder.Height) / 2;
        }
        #endregion
    }
}
