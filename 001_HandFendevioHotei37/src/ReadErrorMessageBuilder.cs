/*
 * Builds the text of a dialog that lists problems found while reading data files, and shows it
 * through MessageManager. AddErrorMessage picks a row from the critical or the warning table by
 * number, formats one detail line per parameter array, and merges lines that share an error number
 * into one ErrorMessage, grouped by file name inside its NameValueCollection.
 * GetErrorMessageString walks the entries in the order each number was first added. For three
 * titles it pads tab-separated lines so their second column lines up on screen. It then lays out a
 * numbered, indented listing, which MessageShowCritical or MessageShowAlert passes to a dialog.
 */
using Hand.Fendevio.MahoujinCommon2;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 給与・源泉所得税データ読込エラー出力メッセージ作成を担当するクラスです
    /// </summary>
    public class ReadErrorMessageBuilder
    {
        /// <summary>
        /// エラー時にユーザへメッセージを表示する際に使用するメッセージファイルを管理するMessageManagerクラスのインスタンス
        /// </summary>
        public MessageManager MessageMan { get; set; }

        /// <summary>
        /// 保持しているエラーメッセージのリスト
        /// </summary>
        public List<ErrorMessage> ErrorMessageList
        {
            // Returns the same list that AddErrorMessage appends to and GetErrorMessageString
            // walks; ErrorExists counts it through this property.
            get { return _errorMessageList; }
            set { this._errorMessageList = value; }
        }

        /// <summary>
        /// 違反: エラーメッセージ配列
        /// </summary>
        private string[,] ERROR_MESSAGE_CRITICAL = new string[,]  
        {
              { "文字数(桁数)の超過", "", "{0}({1}行目)が「{2}文字(半角サイズ)」を超えています。" }
            , { "データ型変換エラー", "数値項目に、文字が入力されています。", "{0}({1}行目)" }
            , { "不正な日付", "日付は「平成8年4月1日」という形式で入力してください。", "{0}({1}行目)" }
            , { "不正な日付", "日付は「平080401」という形式で入力してください。", "{0}({1}行目)" }
            , { "不正な日付", "日付は「H08/04/01」という形式で入力してください。", "{0}({1}行目)" }
            , { "不正な日付", "日付は「1996/04/01」という形式で入力してください。", "{0}({1}行目)" }
            , { "社員の未登録", "社員情報に登録されていない社員の給与データ（賞与データ）が入力されています。", "社員No.：{0}\t氏名：{1}" }
            , { "社員の未登録", "社員情報に登録されていない社員の給与データ（賞与データ）が入力されています。", "氏名：{0}" }
            , { "複数の給与データ（賞与データ）", "一社員につき、複数の給与データ（賞与データ）が入力されています。", "社員No.：{0}\t氏名：{1}" }
            , { "市町村データの重複", "市町村が重複しています。", "市町村名：{0}" }
            , { "社員データの重複", "「社員No.」及び「氏名」の同じ社員が複数存在しています。", "社員No.：{0}\t氏名：{1}" }
            , { "受給者データの重複", "受給者が重複しています。", "氏名：{0}" }
            , { "社員データの重複", "「氏名」の同じ社員が複数存在しています。", "氏名：{0}" }
            , { "受給者の未登録", "受給者情報に登録されていない受給者のデータ（明細）が入力されています。", "{0}：{1}" }
            , { "不正な日付", "日付は「4月1日」という形式で入力してください。", "{0}({1}行目)" }
            , { "不正な日付", "日付は「04/01」という形式で入力してください。", "{0}({1}行目)" }
            , { "未払区分の読込不可", "「未払区分」に、「当年未払」「前年未払」以外の文言が入力されています。", "{0}({1}行目)" }
        };

        /// <summary>
        /// 警告: エラーメッセージ配列
        /// </summary>
        private string[,] ERROR_MESSAGE_ALART = new string[,]  
        {
              { "文字数(桁数)の超過", "※読込処理を続行した場合には、超過している部分を後ろから削除します。", "{0}({1}行目)が「{2}文字(半角サイズ)」を超えています。" }
            , { "データ型変換エラー", "数値項目に、文字が入力されています。" + System.Environment.NewLine + "　　※読込処理を続行した場合には、ゼロで読込を行います。", "{0}({1}行目)" }
            , { "提出市町村の未登録", "市町村情報に登録されていない市町村が、社員データの「提出市町村」に入力されています。" + System.Environment.NewLine + "　　※読込処理を続行した場合には、該当する社員の「提出市町村」は空欄で読込を行います。", "提出市町村：{0}" }
            , { "対象外の年号の入力", "入社年月日、退職年月日に読込対象外の年号が入力されています。" + System.Environment.NewLine + "　（対象となる年号：入社年月日…昭和／平成／令和、退職年月日…平成／令和）" + System.Environment.NewLine + "　　※読込処理を続行した場合には、該当する社員の「入社年月日」又は「退職年月日」は空欄で読込を行います。", "{0}({1}行目)" }
            , { "郵便番号の形式不正", "郵便番号は「123-0001」という形式で入力してください。" + System.Environment.NewLine + "　　※読込処理を続行した場合には、不正な形式で入力されている「郵便番号」は空欄で読込を行います。", "{0}({1}行目)" }
            , { "取込用IDの重複", "読み込もうとしているデータ内に、「取込用ID」の同じ社員が複数登録されています。" + System.Environment.NewLine + "　　※読込処理を続行した場合には、該当する社員の「取込用ID」は空欄で読込を行います。", "{0}({1}行目)" }
            , { "登録済の取込用ID", "この「取込用ID」は、他の社員のIDとして社員情報に既に登録されています。" + System.Environment.NewLine + "　　※読込処理を続行した場合には、該当する社員の「取込用ID」は空欄で読込を行います。", "{0}({1}行目)" }
            , { "取込用IDの形式不正", "「取込用ID」の形式が不正です。" + System.Environment.NewLine + "　　「取込用ID」は半角英数字かつ20文字以内で入力してください。" + System.Environment.NewLine + "　　※読込処理を続行した場合には、該当する社員の「取込用ID」は空欄で読込を行います。", "{0}({1}行目)" }
            , { "パスワードの形式不正", "「パスワード」の形式が不正です。" + System.Environment.NewLine + "　　「パスワード」は半角英数字かつ6桁以上20桁以内で入力してください。" + System.Environment.NewLine + "　　※読込処理を続行した場合には、該当する社員の「パスワード」は空欄で読込を行います。", "{0}({1}行目)" }
            , { "区分の読込不可", "「区分・上段（該当号）」が未入力か、入力されている数値が正しくありません。" + System.Environment.NewLine + "　　（読込可能な数値…1～8）" + System.Environment.NewLine + "　　※読込処理を続行した場合には、当該明細行の「区分・上段（該当号）」は空欄で読込を行います。", "{0}({1}行目)" }
            , { "納付書区分コードの読込不可", "「納付書区分コード」が未入力か、入力されているコードが正しくありません。" + System.Environment.NewLine + "　　「納付書区分コード」には、報酬区分に応じたコードを入力してください。" + System.Environment.NewLine + "　　※読込処理を続行した場合には、当該明細行の「納付書区分コード」は空欄で読込を行います。", "{0}({1}行目)" }
        };

        /// <summary>
        /// 保持しているエラーメッセージのリスト
        /// </summary>
        List<ErrorMessage> _errorMessageList = new List<ErrorMessage>();

        /// <summary>
        /// 一覧に追加済みのエラー等を保持する辞書
        /// </summary>
        private Dictionary<int, ErrorMessage> AddedMessageDictionary = new Dictionary<int, ErrorMessage>();

        /// <summary>
        /// ReadErrorMessageBuilder
        /// コンストラクタ
        /// </summary>
        /// <param name="mm_">
        /// エラー等のメッセージ表示で使用するMessageManagerのインスタンス
        /// </param>
        public ReadErrorMessageBuilder(MessageManager mm_)
        {
            this.MessageMan = mm_;
        }
        /// <summary>
        /// エラーメッセージリストに引数で指定した内容を追加します
        /// </summary>
        /// <param name="errNo_">追加するエラーの番号</param>
        /// <param name="fileName_">件数表記で使用するファイル名または表記</param>
        /// <param name="errInfoParam_">置換用パラメータ</param>
        /// <param name="isCritical_">致命的なエラーの場合はtrue</param>
        public void AddErrorMessage(int errNo_, string fileName_, string[][] errInfoParam_, bool isCritical_)
        {
            ErrorMessage errMessage = null;
            string errTitle = string.Empty;
            List<string> errInfoList = new List<string>();
            // Each table row holds a title, a description that may be empty, and a detail template
            // with {0}, {1}… placeholders; errNo_ is the row index in whichever table isCritical_
            // selects.
            var errMsgList = isCritical_ ? this.ERROR_MESSAGE_CRITICAL : this.ERROR_MESSAGE_ALART;

            //エラーメッセージの生成
            try
            {
                // An index outside the table throws here and is swallowed by the outer catch,
                // leaving the title empty and no detail lines.
                errTitle = "【" + errMsgList[errNo_, 0] + "】";

                if (errInfoParam_ == null)
                {
                    // With no parameters the template itself becomes the detail line, so its
                    // placeholders appear unformatted.
                    errInfoList.Add(errMsgList[errNo_, 2]);    // 汎用エラーメッセージ作成
                }
                else
                {
                    foreach (var errInfo in errInfoParam_)
                    {
                        // 行数表記を見やすい表記にするため1増やす
                        try
                        {
                            // Element 1 is treated as a zero-based row number and shown one-based,
                            // e.g. {"氏名","4","10"} becomes {"氏名","5","10"}. The caller's array is
                            // changed in place, so passing the same array again increments it
                            // again. A non-numeric or missing element 1 is left as it is.
                            int intTmp = int.Parse(errInfo[1]) + 1;
                            errInfo[1] = intTmp.ToString();
                        }
                        catch { }

                        // The string array fills the format arguments in order. If it has fewer
                        // elements than the template's placeholders, the FormatException ends the
                        // loop through the outer catch, and only the lines already built are kept.
                        errInfoList.Add(string.Format(errMsgList[errNo_, 2], errInfo));
                    }
                }
            }
            catch { }

            //エラーメッセージリストへ追加
            if (this.AddedMessageDictionary.TryGetValue(errNo_, out errMessage))
            {   // 既にキーがある場合は項目を追加
                // The lookup is by errNo_ alone. A later call with a number already seen appends
                // its lines under fileName_ to the existing entry, whose title and description
                // stay those of the first call.
                foreach (var tmp in errInfoList)
                {
                    errMessage.ErrInfoCollection.Add(fileName_, tmp);
                }
            }
            else
            {   // キーがない場合は項目もとも追加
                // The description comes from column 1, and the constructor files every detail line
                // under fileName_.
                errMessage = new ErrorMessage(errTitle, errMsgList[errNo_, 1], fileName_, errInfoList);
                this._errorMessageList.Add(errMessage);
                this.AddedMessageDictionary.Add(errNo_, errMessage);
            }
        }

        /// <summary>
        /// エラーメッセージ表示用の文字列取得
        /// </summary>
        /// <returns>
        /// エラーメッセージ表示用に整形された文字列
        /// </returns>
        public string GetErrorMessageString()
        {
            StringBuilder displayMessage = new StringBuilder();

            foreach (var errInfo in this._errorMessageList)
            {   // メッセージ作成
                // Rewrites the entry's collection in place before it is printed; entries with
                // other titles are left unchanged.
                this.AdjustErrInfoTabLength(errInfo); // ファイル名と行数が最後のタブの前に来るよう調整

                // 表示メッセージ作成
                var tab = "　　";

                // Each entry prints as title, optional description, then for each file a numbered
                // name line followed by its detail lines, and a blank line at the end.
                displayMessage.AppendLine(errInfo.ErrTitle);

                if (errInfo.ErrDescription != string.Empty)
                {
                    displayMessage.Append(tab);
                    displayMessage.AppendLine(errInfo.ErrDescription);
                    // With a description, file lines are indented three full-width spaces instead
                    // of two.
                    tab += "　";
                }

                // Keys keep their first-insertion order, and GetValues(i) returns every line added
                // under key i.
                for (int i = 0; i < errInfo.ErrInfoCollection.AllKeys.Length; i++)
                {
                    var keys = errInfo.ErrInfoCollection.AllKeys[i];
                    displayMessage.Append(tab);
                    displayMessage.Append((i + 1).ToString());
                    displayMessage.Append(". ");
                    displayMessage.AppendLine(keys);

                    foreach (var val in errInfo.ErrInfoCollection.GetValues(i))
                    {
                        // Detail lines always end up four full-width spaces deep: two plus two
                        // without a description, three plus one with one.
                        displayMessage.Append(tab + (errInfo.ErrDescription == string.Empty ? "　　" : "　"));
                        displayMessage.AppendLine(val);
                    }
                }
                displayMessage.AppendLine();
            }
            return displayMessage.ToString();
        }

        /// <summary>
        /// テキスト内容からファイル名と行数を読み、最後のタブの前に来るようにタブを追加
        /// </summary>
        /// <param name="em_">ファイル名と行数の表示を調整するエラー情報</param>
        private void AdjustErrInfoTabLength(ErrorMessage em_)
        {
            // Only entries whose title equals one of these bracketed strings get their columns
            // aligned.
            switch (em_.ErrTitle)
            {

                case "【社員の未登録】":
                case "【複数の給与データ】":
                case "【社員データの重複】":
                    string maxStr = string.Empty;

                    // 最長文字列を取得
                    for (int i = 0; i < em_.ErrInfoCollection.AllKeys.Length; i++)
                    {
                        foreach (var val in em_.ErrInfoCollection.GetValues(i))
                        {
                            var errText = val.Split('\t')[0];
                            // The longest first field is chosen by character count, e.g.
                            // "社員No.：123" (9 chars) over "社員No.：1" (7 chars). Its measured width
                            // becomes the target for every line.
                            maxStr = errText.Length > maxStr.Length ? errText : maxStr;
                        }
                    }

                    // 取得した文字列が一般的な表示環境（メイリオ9.75Regular）で1タブ以上の場合であるか判定
                    System.Drawing.Font font = null;
                    System.Drawing.Graphics g = null;
                    float drawMaxWidth = 0;

                    // Widths are measured with Meiryo 9.75pt on a scratch bitmap, so the padding
                    // matches a typical display rather than the real dialog.
                    font = new System.Drawing.Font("メイリオ", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                    g = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(400, 400));
                    // The four spaces mirror the detail indent. The trailing "あ" after the tab
                    // makes the measured width reach the next tab stop instead of ending at the
                    // whitespace.
                    drawMaxWidth = g.MeasureString("　　　　" + maxStr + "\tあ", font).Width;

                    // 行数表示とファイル名表示が一般表示環境でも一定の列になるように調整
                    var errMsg = new NameValueCollection();

                    for (int i = 0; i < em_.ErrInfoCollection.AllKeys.Length; i++)
                    {
                        var errMsgList = new List<string>();

                        foreach (var val in em_.ErrInfoCollection.GetValues(i))
                        {
                            var errTmp = val.Split('\t');
                            var valTmp = errTmp[0];

                            // Tabs are appended until this line's next tab stop is at least as far
                            // right as the longest one's. The 100-character cap stops the loop if
                            // widths never reach the target.
                            while (
                                g.MeasureString("　　　　" + valTmp + "\tあ", font).Width < drawMaxWidth && valTmp.Length < 100)
                            {
                                valTmp += "\t";
                            }
                            var errStr = string.Empty;

                            // The padded first field gets one more tab, and the remaining fields
                            // are joined with no separator, so a two-field line keeps its original
                            // text.
                            for (int j = 0; j < errTmp.Length; j++)
                            {
                                if (j == 0)
                                {
                                    errStr = valTmp + "\t";
                                }
                                else
                                {
                                    errStr += errTmp[j];
                                }
                            }

                            errMsgList.Add(errStr);
                        }

                        {
                            // Lines are re-added under the same key in the same order, so
                            // numbering and grouping are unchanged.
                            var k = em_.ErrInfoCollection.AllKeys[i];
                            foreach (var val in errMsgList)
                            {
                                errMsg.Add(k, val);
                            }
                        }
                    }

                    // Re-running the adjustment splits off the same first field and yields the
                    // same padding, as the added tabs only create empty fields.
                    em_.ErrInfoCollection = errMsg;
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// エラーメッセージが存在するかどうかを判定します
        /// </summary>
        /// <returns>エラーメッセージリストが空でなければtrue</returns>
        public bool ErrorExists()
        {
            // True once any AddErrorMessage call has created an entry.
            return this.ErrorMessageList.Count > 0;
        }
        /// <summary>
        /// 致命的であるか警告であるかでいずれかのエラーメッセージの表示を行います
        /// </summary>
        /// <param name="isCritical_">致命的なエラーの場合true</param>
        /// <returns>押下されたメッセージボタンの種類つまるところOKの場合はOK</returns>
        private string MessageShow(bool isCritical_)
        {
            // The message ID only selects the dialog's fixed message; the detail text is the same
            // listing for both kinds.
            var msgId = isCritical_ ? "HOTEI032" : "HOTEI033";
            // Detail display is switched on for this one call and switched back off after the
            // dialog returns.
            MessageMan.IsDetailMessageDisp = true;
            var msgRet = MessageMan.MessageShow(msgId, this.GetErrorMessageString());
            MessageMan.IsDetailMessageDisp = false;
            return msgRet;
        }
        
        /// <summary>
        /// 致命的であるメッセージを表示します
        /// </summary>
        /// <returns>押下されたメッセージボタンの種類つまるところOKの場合はOK</returns>
        public string MessageShowCritical(){
          // Shows the whole listing, whatever mix of critical and warning entries it holds.
          return MessageShow(true);
        }

        /// <summary>
        /// 警告であるメッセージを表示します
        /// </summary>
        /// <returns>押下されたメッセージボタンの種類つまるところOKの場合はOK</returns>
        public string MessageShowAlert()
        {
            // Same listing and flag handling as MessageShowCritical, with the warning message ID.
            return MessageShow(false);
        }

        /// <summary>
        /// エラーメッセージリストで使用するメッセージクラスです
        /// </summary>
        public class ErrorMessage
        {
            /// <summary>
            /// エラータイトルを取得または設定します。
            /// 例：文字列の長さが超過しています
            /// </summary>
            public string ErrTitle { get; set; }

            /// <summary>
            /// エラー説明文を取得、または設定します。
            /// 例：データ型変換エラーです文字列が入力されています
            /// </summary>
            public string ErrDescription { get; set; }

            /// <summary>
            /// ファイル名とエラー情報が格納されているコレクションを取得または設定します。
            /// </summary>
            public NameValueCollection ErrInfoCollection
            {
                get { return _errInfoCollection; }
                set { this._errInfoCollection = value; }
            }

            /// <summary>
            /// Each key is a file name and holds every detail line reported for it, in insertion
            /// order.
            /// </summary>
            private NameValueCollection _errInfoCollection = new NameValueCollection();

            /// <summary>
            /// コンストラクタ
            /// 引数を元にフィールドを初期化します。
            /// </summary>
            /// <param name="errTitle_">エラータイトル</param>
            /// <param name="errDescription_">エラー説明文</param>
            /// <param name="fileName_">ファイル名</param>
            /// <param name="errStrList_">エラー情報</param>
            public ErrorMessage(string errTitle_, string errDescription_, string fileName_, List<string> errStrList_)
            {
                this.ErrTitle = errTitle_;
                this.ErrDescription = errDescription_;

                // An empty list leaves the collection without keys, so only the title and
                // description are printed for this entry.
                foreach (var _errStrList in errStrList_)
                {
                    this._errInfoCollection.Add(fileName_, _errStrList);
                }
            }

        }
    }
}
