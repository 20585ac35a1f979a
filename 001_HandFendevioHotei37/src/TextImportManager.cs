/*
 * Holds the settings for one text or CSV import: data kind, pattern number, file names, delete
 * flag and the working HoteiImportPattern. It also holds default item tables whose rows are {item
 * index as string, item name, "true" or ""}. ImportItems picks the table for the current
 * ImportType and returns the table itself. IsHiddenRow reads a pattern's Shimei, Furigana, Address
 * and Yubin values to decide which item rows to hide, and for employee data it also rewrites the
 * third column of that table. LoadConfig fills ImportPatern from the ConfigManager slot chosen by
 * ImportType and InputPatern, and SaveConfig copies ImportPatern back out, so both properties must
 * be set before either call.
 */
using System;

using System.Data;

using System.Windows.Forms;


using Infragistics.Win.UltraWinGrid;

using Infragistics.Win;

using Infragistics.Win.Misc;

using Infragistics.Win.UltraWinTabControl;

using Infragistics.Win.UltraWinEditors;



using Hand.Fendevio.FendevioCommon2;

using Hand.Fendevio.Lambda;



namespace Hand.Fendevio.Hotei37
{
	/// <summary>

	/// TextImportManager の概要の説明です。

	/// </summary>

	public class TextImportManager

    {
        #region 定数

        // 選択CSVファイル

        public static readonly string TSITYO = "TEXT_T_0_SITYO";

        public static readonly string TSYAIN = "TEXT_T_0_SYAIN";

        public static readonly string TJUKYU = "TEXT_T_0_JUKYU";

        public static readonly string TFUDOU = "TEXT_T_0_FUDOU";

        public static readonly string TKYUYO = "TEXT_T_0_KYUYO";

        public static readonly string TSYOYO = "TEXT_T_0_SYOYO";

        public static readonly string GOTRAN = "TEXT_T_0_GOTRAN";



        // 同一人物の判断

        public static readonly string TSAMEPERSONJUDGE = "TEXT_T_0_SAMEPERSONJUDGE";
        #endregion

        #region 列挙子

        /// <summary>

        /// 入力データの種類

        /// </summary>

        public enum InputType { 市町村情報, 社員情報, 受給者情報, 不動産情報, 給与データ, 賞与データ, 支払毎入力 }

        /// <summary>

        /// 入力データの同一人物の判断

        /// </summary>

        public enum SamePersonJudgeType { 社員Noと氏名, 氏名のみ, 社員番号 = 社員Noと氏名 }
        #endregion

        #region 変数

        /// <summary>
        /// Picks the employee item table in ImportItems. A value of 0 selects KSYAIN_ITEM_NENCHO,
        /// which adds rows 27 and 28 (取込用ID, パスワード) to the rows of KSYAIN_ITEM; any other value
        /// selects KSYAIN_ITEM.
        /// </summary>
        private int _nenchoDataImport = 0;

        /// <summary>

        /// 同一人物の判断

        /// </summary>

        private TextImportManager.SamePersonJudgeType _samePersonJudge;

        /// <summary>

        /// 入力データの種類

        /// </summary>

        private InputType importType = InputType.社員情報;

        /// <summary>

        /// 選択されているパターン

        /// </summary>

        private int inputPatern = 0;

        /// <summary>

        /// true = csv false = txt

        /// </summary>

        private bool isCSV = true;

        /// <summary>

        /// 入力ファイル名

        /// </summary>

        private string fileName = "";



        /// <summary>

        /// を削除して登録するか

        /// </summary>

        private bool isDeleteRecord = false;



        /// <summary>

        /// 入力ファイル名

        /// </summary>

        private System.Collections.Generic.List<string> fileNames = new System.Collections.Generic.List<string>();



        /// <summary>

        /// 入力ファイル名Index

        /// </summary>

        private System.Collections.Generic.List<int> filesIndex = new System.Collections.Generic.List<int>();



        /// <summary>

        /// 入力データ

        /// </summary>

        private DataTable importTable = new DataTable();



        /// <summary>

        /// 入力データ(全体)

        /// </summary>

        private DataSet importDataSet = new DataSet();



        /// <summary>

        /// 入力パターン

        /// </summary>

        private HoteiImportPattern importPatern = new HoteiImportPattern();



        /// <summary>

        /// KEY1対象列INDEX

        /// </summary>

        private int key1Index = 0;



        /// <summary>

        /// KEY2対象列INDEX

        /// </summary>

        private int key2Index = 0;



        /// <summary>

        /// KEY3対象列INDEX

        /// </summary>

        private int key3Index = 0;



        /// <summary>

        /// 入力項目

        /// </summary>

        private string[,] importItems;
        #endregion

        /// <summary>

        /// デフォルト入力項目

        /// </summary>

        public string[,] KSITYO_ITEM = new string[,] {

			{"0","市町村名","true"},

			{"1","指定番号",""},

			{"2","郵便番号(前)",""},

			{"3","郵便番号(後)",""},

			{"4","郵便番号",""},

			{"5","提出先名称(上段)",""},

			{"6","提出先名称(下段)",""},

			{"7","提出先所在地(上段)",""},

			{"8","提出先所在地(下段)",""},

			{"9","提出先所在地",""}

		};



        /// <summary>

        /// デフォルト入力項目

        /// </summary>

        private string[,] KSYAIN_ITEM = new string[,] {

			{"0","社員No.","true"},

			{"1","氏名","true"},

			{"2","氏名・姓","true"},

			{"3","氏名・名","true"},

			{"4","氏名(カナ)",""},

			{"5","氏名(カナ)・姓",""},

			{"6","氏名(カナ)・名",""},

			{"7","所属",""},

			{"8","役職名",""},

			{"9","法人役員該当",""},

			{"10","生年月日",""},

			{"11","郵便番号(前)",""},

			{"12","郵便番号(後)",""},

			{"13","郵便番号",""},

			{"14","住所(上段)",""},

			{"15","住所(下段)",""},

			{"16","住所",""},

			{"17","提出市町村",""},

			{"18","住民税の徴収方法",""},

			{"19","普通徴収の切替理由(符号)",""},

			{"20","普通徴収の切替理由(退職予定日等)",""},

			{"21","年調区分",""},

			{"22","配偶者の有無",""},

			{"23","世帯主氏名",""},

			{"24","世帯主続柄",""},

			{"25","入社年月日",""},

            {"26","退職年月日",""}
		};



        /// <summary>

        /// デフォルト年調用入力項目

        /// </summary>

        private string[,] KSYAIN_ITEM_NENCHO = new string[,] {

			{"0","社員No.","true"},

			{"1","氏名","true"},

			{"2","氏名・姓","true"},

			{"3","氏名・名","true"},

			{"4","氏名(カナ)",""},

			{"5","氏名(カナ)・姓",""},

			{"6","氏名(カナ)・名",""},

			{"7","所属",""},

			{"8","役職名",""},

			{"9","法人役員該当",""},

			{"10","生年月日",""},

			{"11","郵便番号(前)",""},

			{"12","郵便番号(後)",""},

			{"13","郵便番号",""},

			{"14","住所(上段)",""},

			{"15","住所(下段)",""},

			{"16","住所",""},

			{"17","提出市町村",""},

			{"18","住民税の徴収方法",""},

			{"19","普通徴収の切替理由(符号)",""},

			{"20","普通徴収の切替理由(退職予定日等)",""},

			{"21","年調区分",""},

			{"22","配偶者の有無",""},

			{"23","世帯主氏名",""},

			{"24","世帯主続柄",""},

			{"25","入社年月日",""},

            {"26","退職年月日",""},

            {"27","取込用ID",""},

            {"28","パスワード",""}
		};



        /// <summary>

        /// デフォルト入力項目

        /// </summary>

        public string[,] KJUKYU_ITEM = new string[,] {

			{"0","受給者No.",""},

			{"1","郵便番号(前)",""},

			{"2","郵便番号(後)",""},

			{"3","郵便番号",""},

			{"4","住所",""},

			{"5","住所１",""},

			{"6","住所２",""},

			{"7","氏名(カナ)",""},

			{"8","氏名","true"}

		};



        /// <summary>

        /// デフォルト入力項目

        /// </summary>

        private string[,] KYUYO_SYOUYO_ITEM = new string[,] {

			{"0","社員No.","true"},

			{"1","氏名","true"},

			{"2","総支給金額",""},

			{"3","非課税分",""},

			{"4","差引",""},

			{"5","健康保険",""},

			{"6","介護保険",""},

			{"7","厚生年金",""},

			{"8","雇用保険",""},

			{"9","その他保険料",""},

			{"10","計",""},

			{"11","社保控除後",""},

			{"12","税率",""},

			{"13","所得税",""},

			{"14","住民税",""},

			{"15","その他控除額",""},

			{"16","控除額計",""},

			{"17","差引支給額",""},

			{"18","扶養者数",""}

		};



        /// <summary>

        /// デフォルト入力項目

        /// </summary>

        private string[,] GOTRAN_ITEM = new string[,] {

			{"0","支払月日",""},

			{"1","支払を受ける者(氏名)","true"},

			{"2","区分・上段(該当号)",""},

			{"3","区分・下段(種類・名称)",""},

            {"4","納付書区分コード",""},

			{"5","細目",""},

			{"6","摘要",""},

			{"7","支払金額",""},

			{"8","源泉税額",""},

			{"9","未払区分",""},

            {"10","納付書に集計しない",""}
		};



        /// <summary>

        /// コンストラクタ

        /// </summary>

        /// <param name="nenchoDataImport_"></param>

        /// <param name="samePersonJudge_"></param>

        public TextImportManager(int nenchoDataImport_ ,TextImportManager.SamePersonJudgeType samePersonJudge_)

		{

            // The item tables are instance fields created with each object, so the edits below
            // change only this instance's tables.
            _nenchoDataImport = nenchoDataImport_;

            _samePersonJudge = samePersonJudge_;

            

            // 同一人物の判断が

            if (samePersonJudge_ == SamePersonJudgeType.氏名のみ)

            {

                // Blanking the index cell of row 0 (社員No.) means GetItemMei("0") no longer finds
                // that row in the employee, nencho and salary/bonus tables, while the row's "true"
                // flag is left as it was. Since 社員番号 has the same value as 社員Noと氏名, only 氏名のみ
                // reaches this branch.
                KSYAIN_ITEM[0, 0] = "";

                KSYAIN_ITEM_NENCHO[0, 0] = "";

                KYUYO_SYOUYO_ITEM[0, 0] = "";

            }

        }



        /// <summary>

        /// プロパティー

        /// </summary>

        public InputType ImportType
		{

			// Changing this changes which table ImportItems returns, which rows IsHiddenRow hides,
			// and which ConfigManager slot GetConfigImportPatern reads.
			get { return this.importType; }

			set { this.importType = value; }

		}



        /// <summary>

        /// プロパティー

        /// </summary>

        public SamePersonJudgeType SamePersonJudge
        {

            // Setting this after construction does not redo the table edits made in the
            // constructor.
            get { return this._samePersonJudge; }

            set { this._samePersonJudge = value; }

        }

        

        /// <summary>

		/// プロパティー

		/// </summary>

		public int InputPatern

		{

			// Numbers 1 to 3 (1 to 6 for salary and bonus data) select a stored pattern in
			// GetConfigImportPatern. Any other number, including the initial 0, yields a new
			// default pattern.
			get{ return this.inputPatern; }

			set{ this.inputPatern = value; }

		}



		/// <summary>

		/// プロパティー

		/// </summary>

		public bool IsCSV

		{

			get{ return this.isCSV; }

			set{ this.isCSV = value; }

		}



		/// <summary>

		/// プロパティー

		/// </summary>

		public string FileName

		{

			get{ return this.fileName; }

			set{ this.fileName = value; }

		}



		/// <summary>

		/// プロパティー

		/// </summary>

		public bool IsDeleteRecord

		{

			get{ return this.isDeleteRecord; }

			set{ this.isDeleteRecord = value; }

		}



		/// <summary>

		/// プロパティー

		/// </summary>

		public System.Collections.Generic.List<string> FileNames

		{

            get { return this.fileNames; }

            set { this.fileNames = value; }

		}



        /// <summary>

        /// プロパティー

        /// </summary>

        public System.Collections.Generic.List<int> FilesIndex

		{

            get { return this.filesIndex; }

            set { this.filesIndex = value; }

		}



        /// <summary>

        /// プロパティー

        /// </summary>

        public DataTable ImportTable

		{

			get{ return this.importTable; }

			set{ this.importTable = value; }

		}



        /// <summary>

        /// プロパティー

        /// </summary>

        public DataSet ImportDataSet

		{

			get{ return this.importDataSet; }

			set{ this.importDataSet = value; }

		}



        /// <summary>

        /// プロパティー

        /// </summary>

        public HoteiImportPattern ImportPatern

		{

			// LoadConfig writes into whatever object this property holds. IsHiddenRow(int) and
			// GetColumnIndex read from it.
			get{ return this.importPatern; }

			set{ this.importPatern = value; }

		}



        /// <summary>

        /// プロパティー

        /// </summary>

        public int Key1Index

        {

            get { return this.key1Index; }

            set { this.key1Index = value; }

        }



        /// <summary>

        /// プロパティー

        /// </summary>

        public int Key2Index

        {

            get { return this.key2Index; }

            set { this.key2Index = value; }

        }



        /// <summary>

        /// プロパティー

        /// </summary>

        public int Key3Index

        {

            get { return this.key3Index; }

            set { this.key3Index = value; }

        }



        /// <summary>

        /// プロパティー

        /// </summary>

        public string[,] ImportItems

		{

			// Returns the table field itself rather than a copy, so writes made through the result
			// persist in this instance, which IsHiddenRow relies on. An ImportType value cast from
			// outside the enum matches no case and yields null.
			get

			{

                // 初期化

                this.importItems = null;



                // 入力データの種類によって表示するデフォルト項目を変える

                switch (ImportType)

				{

					case InputType.社員情報:

                        // With _nenchoDataImport at 0 this returns the 29-row table; any other
                        // value returns the 27-row table.
                        this.importItems = _nenchoDataImport == 0 ? KSYAIN_ITEM_NENCHO : KSYAIN_ITEM;

						break;

					case InputType.市町村情報:

						importItems = KSITYO_ITEM;

						break;

					case InputType.受給者情報:

					// Recipient and real-estate data share one table, and salary and bonus data
					// share another below, so row numbers in IsHiddenRow are the same for each
					// pair.
					case InputType.不動産情報:

						importItems = KJUKYU_ITEM;

						break;

					case InputType.給与データ:

					case InputType.賞与データ:

						importItems = KYUYO_SYOUYO_ITEM;

						break;

                    case InputType.支払毎入力:

						importItems = GOTRAN_ITEM;

						break;

				}



				return importItems;

			}

		}






        /// <summary>

        /// 項目INDEXから項目名称を取得する

        /// </summary>

        /// <param name="index_"></param>

        /// <returns></returns>

        public string GetItemMei(string index_)

		{

			string rtnValue = "";

			try

			{

				// A [n,3] array has Length 3n, so dividing by 3 gives the row count. For example,
				// KJUKYU_ITEM has 27 elements, which gives 9 rows.
				for (int i=0; i<ImportItems.Length/3; i++)

				{

					// The match is on the string in column 0, so a row whose index the constructor
					// blanked never matches. The first matching row wins.
					if (ImportItems[i,0] == index_)

					{

						rtnValue = ImportItems[i,1];

						break;

					}

				}

			}

			catch

			{

			}

			// Stays "" when no row matches or when any exception is caught, for example when
			// ImportItems is null.
			return rtnValue;

		}



        /// <summary>

        /// 項目INDEXから列INDEXを取得する

        /// </summary>

        /// <param name="index_"></param>

        /// <returns></returns>

        public int GetColumnIndex(int index_)

		{

			// Scans the working pattern's mapping items for the first whose Index equals index_
			// and returns its ColumnIndex. With no match, or after any caught exception, the
			// result stays 0.
			int rtnValue = 0;

			try

			{

				for (int i=0; i<ImportPatern.MappingData.Items.Count; i++)

				{

					// Each entry is cast to MappingItem; an entry of another type would throw, and
					// the catch would leave 0.
					MappingItem item = (MappingItem)ImportPatern.MappingData.Items[i];

					if (index_ == item.Index)

					{

						rtnValue = item.ColumnIndex;

						break;

					}

				}

			}

			catch

			{

			}

			return rtnValue;

		}



        /// <summary>

        /// 非表示行か

        /// </summary>

        /// <param name="index_"></param>

        /// <returns></returns>

        public bool IsHiddenRow(int index_)

        {

            // Tests against the working ImportPatern. The two-argument overload lets a caller test
            // a pattern that has not been loaded.
            return IsHiddenRow(index_, ImportPatern);

        }



		/// <summary>

		/// 非表示行か

		/// </summary>

		/// <param name="index_"></param>

		/// <returns></returns>

		public bool IsHiddenRow(int index_, HoteiImportPattern pattern_)

		{

			// Every check below can only set this flag to true, so a row is hidden if any one of
			// the pattern's settings hides it.
			bool isRowHidden = false;
            // Shimei 0 keeps the single 氏名 row 1 and hides the split 姓/名 rows 2 and 3; any other
            // value does the reverse. For employee data this branch also moves the required flag
            // in column 2 onto the rows that stay visible. The flags change only on calls for
            // index 1, 2 or 3, so they agree with Shimei once the caller has asked about index 1
            // and about 2 or 3.
            if (pattern_.Shimei == 0)
            {
                if (this.ImportType == InputType.社員情報)
                {
                    if (index_ == 2 || index_ == 3)
                    {
                        isRowHidden = true;
                        // These writes go into the table field that ImportItems returned, so they
                        // persist in the instance.
                        this.ImportItems[2, 2] = "";
                        this.ImportItems[3, 2] = "";
                    }
                    else if (index_ == 1)
                    {
                        this.ImportItems[1, 2] = "true";
                    }
                }
            }
            else
            {
                // With a non-zero Shimei, row 1 is hidden and loses its required flag, and a call
                // for row 2 or 3 marks both of those rows as required.
                if (this.ImportType == InputType.社員情報)
                {
                    if (index_ == 1)
                    {
                        isRowHidden = true;
                        this.ImportItems[1, 2] = "";
                    }
                    else if (index_ == 2 || index_ == 3)
                    {
                        this.ImportItems[2, 2] = "true";
                        this.ImportItems[3, 2] = "true";
                    }
                }
            }



            // Furigana 0 keeps the single kana row 4 and hides the split rows 5 and 6; any other
            // value hides row 4. Only employee data is affected.
            if (pattern_.Furigana == 0)

			{

				if (this.ImportType == InputType.社員情報 && (index_ == 5 || index_ == 6))

				{

					isRowHidden = true;

				}

			}

			else

			{

				if (this.ImportType == InputType.社員情報 && index_ == 4)

				{

					isRowHidden = true;

				}

			}



			// Address 0 hides the split address rows and keeps the combined one; any other value
			// hides the combined row. The row numbers differ by table: employee 14/15 against 16,
			// municipality 7/8 against 9, recipient and real estate 5/6 against 4.
			if (pattern_.Address == 0)

			{

				if (this.ImportType == InputType.社員情報)

				{

					if (index_ == 14 || index_ == 15)

					{

						isRowHidden = true;

					}

				}

				else if (this.ImportType == InputType.市町村情報)

				{

					if (index_ == 7 || index_ == 8)

					{

						isRowHidden = true;

					}

				}

				else if (this.ImportType == InputType.受給者情報 ||

					this.importType == InputType.不動産情報)

				{

					if (index_ == 5 || index_ == 6)

					{

						isRowHidden = true;

					}

				}

			}

			else

			{

				if (this.ImportType == InputType.社員情報)

				{

					if (index_ == 16)

					{

						isRowHidden = true;

					}

				}

				else if (this.ImportType == InputType.市町村情報)

				{

					if (index_ == 9)

					{

						isRowHidden = true;

					}

				}

				else if (this.ImportType == InputType.受給者情報 ||

					this.ImportType == InputType.不動産情報)

				{

					if (index_ == 4)

					{

						isRowHidden = true;

					}

				}

			}



			// Only Yubin 2 shows the split postal-code rows (前/後) and hides the combined one.
			// Every other value hides the split rows. For example, employee data with Yubin 1
			// hides rows 11 and 12 and shows row 13.
			if (pattern_.Yubin != 2)

			{

				if (this.ImportType == InputType.社員情報)

				{

					if (index_ == 11 || index_ == 12)

					{

						isRowHidden = true;

					}

				}

				else if (this.ImportType == InputType.市町村情報)

				{

					if (index_ == 2 || index_ == 3)

					{

						isRowHidden = true;

					}

				}

				else if (this.ImportType == InputType.受給者情報 ||

					this.ImportType == InputType.不動産情報)

				{

					if (index_ == 1 || index_ == 2)

					{

						isRowHidden = true;

					}

				}

			}

			else

			{

				if (this.importType == InputType.社員情報)

				{

					if (index_ == 13)

					{

						isRowHidden = true;

					}

				}

				else if (this.ImportType == InputType.市町村情報)

				{

					if (index_ == 4)

					{

						isRowHidden = true;

					}

				}

				else if (this.ImportType == InputType.受給者情報 ||

					this.ImportType == InputType.不動産情報)

				{

					if (index_ == 3)

					{

						isRowHidden = true;

					}

				}

			}



			// For salary and bonus data, rows 4, 10, 11, 16 and 17 are hidden whatever the pattern
			// says. Row 12 (税率) is hidden only for salary data, so it stays visible for bonus
			// data.
			if (importType  == InputType.給与データ || importType  == InputType.賞与データ)

			{

				// index_ is converted to a string so it can match these string case labels.
				switch(index_.ToString())

				{

					case "4":		// 差引

					case "10":		// 計

					case "11":		// 社保控除後

					case "16":		// 控除額計

					case "17":		// 差引支給額

						isRowHidden = true;

						break;

					case "12":		// 税率

						if (this.importType == InputType.給与データ)

						{

							isRowHidden = true;

						}

						break;

				}

			}



			return isRowHidden;

        }



        /// <summary>
        /// ConfigManagerからパターンを取得する
        /// </summary>
        /// <returns></returns>
        public HoteiImportPattern GetConfigImportPatern()
        {
            // Returns the object held by the ConfigManager slot for ImportType and InputPatern.
            // LoadConfig reads from that object, and SaveConfig(null) writes into it.
            HoteiImportPattern configPatern = new HoteiImportPattern();
            switch (ImportType)
            {
                case TextImportManager.InputType.市町村情報:
                    // For example, 市町村情報 with InputPatern 2 returns Sityou2, while InputPatern 0
                    // or 4 falls to the default and returns a new pattern.
                    switch (InputPatern.ToString())
                    {
                        case "1":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Sityou1;
                            break;
                        case "2":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Sityou2;
                            break;
                        case "3":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Sityou3;
                            break;
                        default:
                            configPatern = new HoteiImportPattern();
                            break;
                    }
                    break;
                case TextImportManager.InputType.社員情報:
                    switch (InputPatern.ToString())
                    {
                        case "1":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Syain1;
                            break;
                        case "2":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Syain2;
                            break;
                        case "3":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Syain3;
                            break;
                        default:
                            configPatern = new HoteiImportPattern();
                            break;
                    }
                    break;
                case TextImportManager.InputType.受給者情報:
                    switch (InputPatern.ToString())
                    {
                        case "1":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Jukyu1;
                            break;
                        case "2":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Jukyu2;
                            break;
                        case "3":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Jukyu3;
                            break;
                        default:
                            configPatern = new HoteiImportPattern();
                            // The default pattern for recipient data gets Address 0, so
                            // IsHiddenRow hides the split address rows 5 and 6 and shows the
                            // combined row 4.
                            configPatern.Address = 0;
                            break;
                    }
                    break;
                case TextImportManager.InputType.不動産情報:
                    switch (InputPatern.ToString())
                    {
                        case "1":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Fudou1;
                            break;
                        case "2":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Fudou2;
                            break;
                        case "3":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Fudou3;
                            break;
                        default:
                            configPatern = new HoteiImportPattern();
                            configPatern.Address = 0;
                            break;
                    }
                    break;
                case TextImportManager.InputType.賞与データ:
                    switch (InputPatern.ToString())
                    {
                        // Salary and bonus data have six slots each; the other kinds have three.
                        case "1":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Syoyo1;
                            break;
                        case "2":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Syoyo2;
                            break;
                        case "3":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Syoyo3;
                            break;
                        case "4":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Syoyo4;
                            break;
                        case "5":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Syoyo5;
                            break;
                        case "6":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Syoyo6;
                            break;
                        default:
                            configPatern = new HoteiImportPattern();
                            break;
                    }
                    break;
                case TextImportManager.InputType.給与データ:
                    switch (InputPatern.ToString())
                    {
                        case "1":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Kyuyo1;
                            break;
                        case "2":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Kyuyo2;
                            break;
                        case "3":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Kyuyo3;
                            break;
                        case "4":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Kyuyo4;
                            break;
                        case "5":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Kyuyo5;
                            break;
                        case "6":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Kyuyo6;
                            break;
                        default:
                            configPatern = new HoteiImportPattern();
                            break;
                    }
                    break;



                case TextImportManager.InputType.支払毎入力:
                    switch (InputPatern.ToString())
                    {
                        case "1":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Gotran1;
                            break;
                        case "2":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Gotran2;
                            break;
                        case "3":
                            configPatern = ConfigManager.GetInstance().Setting.HoteiSetting.Gotran3;
                            break;
                        default:
                            configPatern = new HoteiImportPattern();
                            break;
                    }
                    break;
            }



            return configPatern;
        }






        /// <summary>

        /// ConfigManagerからパターンを読み込む

        /// </summary>

        public void LoadConfig()
		{

			// Each setting is copied into the existing ImportPatern object instead of replacing
			// it, so code already holding that object sees the loaded values.
			HoteiImportPattern config = GetConfigImportPatern();



			// 情報

			this.ImportPatern.IsEmpty = config.IsEmpty;

			this.ImportPatern.PaternName = config.PaternName;

			this.ImportPatern.StartRowIndex = config.StartRowIndex;

			this.ImportPatern.TitleRowIndex = config.TitleRowIndex;

			this.ImportPatern.Shimei = config.Shimei;

			this.ImportPatern.Furigana = config.Furigana;

			this.ImportPatern.Address = config.Address;

			this.ImportPatern.Yubin = config.Yubin;

			this.ImportPatern.Date = config.Date;

			this.ImportPatern.ConvertWareki = config.ConvertWareki;

			this.ImportPatern.Date2 = config.Date2;

			this.ImportPatern.IsGokeiRow = config.IsGokeiRow;



			// The mapping list is cleared first so no items from an earlier pattern remain. It is
			// then refilled with new MappingItem objects built from Index, ColumnIndex and
			// ColumnName, so the working pattern and the config share no item objects.
			this.ImportPatern.MappingData.Items.Clear();

			for (int i = 0; i < config.MappingData.Items.Count; i++)

			{

				MappingItem config_item = (MappingItem)config.MappingData.Items[i];

				this.importPatern.MappingData.Items.Add(new MappingItem(config_item.Index, config_item.ColumnIndex, config_item.ColumnName));

			}



		}



		/// <summary>

		/// パターンをConfigManagerへ保存する

		/// </summary>

		/// <param name="importPattern_"></param>

		public void SaveConfig(HoteiImportPattern importPattern_)

		{

			// A non-null argument is written into directly. With null, the target is the slot
			// chosen by ImportType and InputPatern; in the default case that is a new pattern
			// returned by GetConfigImportPatern.
			HoteiImportPattern config = null;



			if (importPattern_ == null)

			{

				config = GetConfigImportPatern();

			}

			else

			{

				config = importPattern_;

			}



			// 情報

			config.IsEmpty = false;

			// IsEmpty was set to false just above instead of being copied like the settings below,
			// which come from the working ImportPatern.
			config.PaternName = this.ImportPatern.PaternName;

			config.StartRowIndex = this.ImportPatern.StartRowIndex;

			config.TitleRowIndex = this.ImportPatern.TitleRowIndex;

			config.Shimei = this.ImportPatern.Shimei;

			config.Furigana = this.ImportPatern.Furigana;

			config.Address = this.ImportPatern.Address;

			config.Yubin = this.ImportPatern.Yubin;

			config.Date = this.ImportPatern.Date;

			config.ConvertWareki = this.ImportPatern.ConvertWareki;

			config.Date2 = this.ImportPatern.Date2;

			config.IsGokeiRow = this.ImportPatern.IsGokeiRow;



			// The target's mapping list is cleared and refilled with new MappingItem objects, so
			// later edits to the working items do not reach the saved pattern. An empty working
			// list leaves the target's list empty.
			config.MappingData.Items.Clear();

			for (int i = 0; i < this.ImportPatern.MappingData.Items.Count; i++)

			{

				MappingItem item = (MappingItem)this.importPatern.MappingData.Items[i];

				config.MappingData.Items.Add(new MappingItem(item.Index, item.ColumnIndex, item.ColumnName));

			}

		}

	}

}
