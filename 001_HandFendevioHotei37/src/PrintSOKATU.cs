/*
 * Prints the summary-sheet form from the KSITYO1 table, queuing one DrawSOKATU per sheet, where
 * each sheet holds up to two layers of rows picked by VIEWIDX. PrintSOKATU's SetSelectedItems
 * overloads work out which VIEWIDX values go on each sheet and pass them to SetDataRow. SetDataRow
 * selects the rows and records in Isprint which layers have data. During drawing, the delegates
 * registered in the DrawSOKATU constructor run for each output record: JyokenPrint adjusts fonts,
 * texts and visibility per field, Zero lists fields printed even when zero, and the
 * personal-number hooks delegate to HoteiUtility. SetDataRow must run before drawing, because
 * JyokenPrint reads Isprint.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 施行者総括表印刷クラス
	/// </summary>
	class PrintSOKATU : PrintClass
	{
		/// <summary>
		/// 給与支払報告書（総括表）
		/// （専用）印刷クラス
		/// </summary>
		private class DrawSOKATU : DrawClass
		{
			#region Fields

			/// <summary>
			/// 印刷対象ページが条件を満たしているか
			/// </summary>
			private bool[] Isprint = new bool[2];
			#endregion

			#region Constructors

			public DrawSOKATU(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				//条件判定で使用するデリゲート
				onJudgeJyoken += new judgeJyoken(ShiharaiTyosyoDrawClass.JyokenGuid);
				// Added after the shared GUID check, so JyokenPrint is invoked second when the
				// multicast delegate fires.
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				//「０」の場合の印刷変更
				onJyokenZero += new JyokenZero(Zero);
				//個人番号を取得する
				onGetMynumber += new InvokeGetMynumber(GetMynumber);
			}
			#endregion

			#region Properties

			/// <summary>
			/// 印刷実行するか
			/// </summary>
			public override PrintAction PrintAction
			{
				get
				{
					return this.printAction;
				}
				// Besides storing the action, every assignment also sets the log's document name
				// to this form's title.
				set
				{
					base.printAction = value;
					base.DocumentNameForLog = "給与支払報告書（総括表）";
				}
			}
			#endregion

			#region Methods

			/// <summary>
			/// 表示データの設定
			/// </summary>
			public void SetDataRow(int one_, int two_)
			{
				//最初の１ページは印刷する
				if (base.DataManager != null && base.DataManager.T.Tables["KSITYO1"].Rows.Count > 0)
				{
					// Set to one whenever KSITYO1 has any rows, even if both indexes are -1.
					base.MaxPageNo = 1;
				}
				// 施行者総括表印刷情報
				base.DataRows = new DataRow[2][];
				// Layer 0 and layer 1 each hold the rows whose VIEWIDX equals the given index.
				base.DataRows[0] =  base.DataManager.T.Tables["KSITYO1"].Select(
					"VIEWIDX = " + one_.ToString() , "VIEWIDX");
				base.DataRows[1] =  base.DataManager.T.Tables["KSITYO1"].Select(
					"VIEWIDX = " + two_.ToString(), "VIEWIDX");
				//各ページにデータがあるかどうかチェック
				SetKanyoZeirishi(new int[] { one_, two_ });
			}
			//各ページにデータがあるかの確認
			private void SetKanyoZeirishi(int[] IndexNum_)
			{
				//すべてのレイヤー
				for (int i = 0; i < IndexNum_.Length; i++)
				{
					// A layer counts as printable only when it has rows and its index is not the
					// -1 placeholder; otherwise its Isprint entry keeps its default false.
					if ((base.DataRows[i].Length != 0) && (IndexNum_[i] != -1))
					{
						//登録がある場合はページがあるのでtrue
						Isprint[i] = true;
					}
				}
			}
			
			/// <summary>
			/// 印刷条件指定
			/// </summary>
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				//付加条件があるか (例:"GUID;ISMYNUMBERTEXT")
				string guid = outrec_.Jyoken.個別判定要素.Split(';')[0];

				// Receives the layer number parsed from the first ';'-separated part of 個別判定要素.
				int nouseIndex = 0;	//レイヤー番号



				//フォントのサイズ切り替えなど
				switch (outrec_.FieldName.要素３)
				{
					//施行者元号
					case "21":
						{
							//印刷バイト数が12以下である場合、フォントサイズを変更する
							if (System.Text.Encoding.GetEncoding(932)
								.GetByteCount(outrec_.Text[0])  <= 12 )
							{
								// Text of at most 12 bytes in code page 932 is drawn at 3.9; for
								// example, four double-byte characters make 8 bytes and qualify.
								// Longer text keeps the layout font.
								outrec_.Font = new Font(outrec_.Font.FontFamily, 3.9f, outrec_.Font.Style,
									outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
					
							}
						}
						break;

					//西暦年（支払日）
					//元号年（支払日）
					case "69":
					case "71":
						{
							// For codes 69 and 71, the text is replaced by
							// Utility.GengoFromShort's result.
							string str = Utility.GengoFromShort(outrec_.Text[0]);
							outrec_.Text[0] = str;
						}
						break;

					//提出先書類名
					case "34":
						{
							// Up to 48 bytes uses size 2.6 with stretch 1, 49 to 64 bytes uses
							// 1.95 with stretch 1.3, and longer text keeps its layout font and
							// stretch; for example, 50 bytes takes the second branch.
							int cunt = HoteiUtility.GetStringByteSize(outrec_.Text[0]);

							//48以下
							if (cunt <= 48)
							{
								outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style,
									outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
								outrec_.Stretch = 1f;
							}
							//64以下
							else if (cunt <= 64)
							{
								outrec_.Font = new Font(outrec_.Font.FontFamily, 1.95f, outrec_.Font.Style,
									outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
								outrec_.Stretch = 1.3f;
							}
							else
							{
								break;
							}

						}
						break;

					//事務所名並び
					case "37":
						{
							// Same byte thresholds as code 34, but with stretches of 1.15 and 1.5.
							int cunt = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
							//48以下
							if (cunt <= 48)
							{
								outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style,
									outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
								outrec_.Stretch = 1.15f;
							}
							//64以下
							else if (cunt <= 64)
							{
								outrec_.Font = new Font(outrec_.Font.FontFamily, 1.95f, outrec_.Font.Style,
									outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
								outrec_.Stretch = 1.5f;
							}
							else
							{
								break;
							}

						}
						break;
					//施行者総括を次葉に行送りする場合の備考
					case "46":
						{
							// Text longer than 28 bytes keeps its layout unchanged.
							if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) > 28)
							{
								break;
							}
							//28バイト以下である場合、フォントサイズを変更する

							outrec_.Font = new Font(outrec_.Font.FontFamily, 2.5f, outrec_.Font.Style,
								outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
							
							// Only X moves, 0.6 to the left; Y, width and height are copied, and
							// the whole rectangle is assigned back.
							RectangleF range = new RectangleF();
							range.X = outrec_.Range.X - 0.6F;
							range.Y = outrec_.Range.Y;
							range.Width = outrec_.Range.Width;
							range.Height = outrec_.Range.Height;
							outrec_.Range = range;

							outrec_.Stretch = 1;

						}
						break;

					case "56": //施行者総括個人処理上主の摘要
						// Replaces the Text array with the pieces HoteiUtility.mbStrSplit produces
						// at a size of 32.
						outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 32);
						break;
				}



				//特別扱い
				switch (outrec_.FieldName.ToString())
				{
					//該当ページにデータがない場合は印刷しない
					case "X_ZEIRISHIJIMUSYONM":
					case "X_ZEIRISHIKATAGAKI":
					case "X_ZEIRISHINM":
					case "X_ZEIRISHITYOKUSETUZYUNIN":
					case "X_ZEIRISHITELtel1":
					case "X_ZEIRISHITELtel2":
					case "X_ZEIRISHITELtel3":
					case "KKIHON_T_3_1_1":
					case "KKIHON_T_3_1_2":
						{
							// These fields are hidden when the layer named by the parsed number
							// has no data. If the first part of 個別判定要素 is not an integer, their
							// visibility is left as it is.
							if (int.TryParse(guid, out nouseIndex))
							{
								//該当ページ
								if (Isprint[nouseIndex] == false)
								{
									outrec_.IsPrint = false;
									
								}
							}
						}
						break;

					case "X_NENBUN":
						// Prints the stored year value plus one; for example, a stored 5 prints as
						// 6.
						outrec_.Text[0] = (dm_["X_NENBUN"].I + 1).ToString();
						break;

					case "X_TYOSYUGIMUSYAADR":
						//事業所の番地の印刷バイト数が70以下のとき
						if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 70)
						{
							// Address text of at most 70 bytes gets a size-3 font built from the
							// family alone, so it is in Regular style and points; its stretch is
							// reset to 1.
							outrec_.Font = new Font(outrec_.Font.FontFamily, 3f);
							outrec_.Stretch = 1;
						}
						break;
				}
			}

			/// <summary>
			/// ゼロ印刷リスト
			/// </summary>
			/// <param name="fieldname_"></param>
			/// <param name="dm_"></param>
			/// <param name="recno_"></param>
			/// <returns></returns>
			private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				//印刷する場合のリスト
				if (fieldname_.ToString() == "X_NENBUN")
				{
					//年分
					return true;
				}

				// Along with X_NENBUN, only these five codes return true and are printed when
				// zero; every other field returns false.
				switch (fieldname_.要素３)
				{
					case "47":
					case "49":
					case "58":
					case "59":
					case "48":
						return true;


				}

				return false;
			}

			/// <summary>
			/// マイナンバーを取得する
			/// </summary>
			/// <param name="outrec_"></param>
			/// <returns></returns>
			private string GetMynumber(ref OutRecClass outrec_, string id_, Hand.Fendevio.MahoujinCipher.CipherDataManager cipherD_)
			{
				// cipherD_ is not used; the lookup goes through this draw object's DataManager.
				return HoteiUtility.GetMynumber(ref outrec_, id_, base.DataManager);
			}
	
			/// <summary>
			/// 個人番号印刷
			/// </summary>
			protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
			{
				// Masking depends on the integer value of the PRINT12 setting; str_ and recno_ are
				// not used.
				HoteiUtility.MaskMynumberPRINT(this.ID, ref outrec_, base.DataManager[HoteiUtility.PRINT12].I);
			}
		}
		#endregion

		#region Constructors

		public PrintSOKATU(string id_, DataManager dm_)
			: base(id_, dm_)
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// 印刷対象を指定
		/// </summary>
		/// <param name="item_">印刷対象ページ番号</param>
		public override void SetSelectedItems(int item_)
		{
			

			DrawSOKATU draw = new DrawSOKATU(base.ID, "HoteiPrn37.dll", base.DataManager);

			// -1 marks an empty layer.
			int[] rn = new int[] { -1, -1 };
			try
			{
				DataRow[] drow = base.DataManager.T.Tables["KSITYO1"].Select("VIEWIDX = " + item_.ToString());
				if (drow.Length != 0)
				{
					// A C67 value of 0 fills only layer 0, 1 puts the same index on both layers,
					// and any other value leaves both layers -1. If the select or the byte cast
					// throws, rn stays -1,-1 and an empty sheet is still queued.
					switch ((byte)drow[0]["C67"])
					{
						case 0:
							rn[0] = item_;
							rn[1] = -1;
							break;
						case 1:
							rn[0] = item_;
							rn[1] = item_;
							break;
					}
				}
			}
			catch
			{
			}
			draw.SetDataRow(rn[0], rn[1]);
			drawClasses.Add(draw);

		}

		/// <summary>
		/// 連続印刷
		/// </summary>
		/// <param name="items_">印刷するかどうかのフラグ配列</param>
		public override void SetSelectedItems(bool[] items_)
		{
			
			DataRow[] drow = base.DataManager.T.Tables["KSITYO1"].Select(string.Empty, "VIEWIDX");
			
			// An empty flag array queues a single sheet with no layers.
			if (items_.Length == 0)
			{
				DrawSOKATU draw = new DrawSOKATU(base.ID, "HoteiPrn37.dll", base.DataManager);

				draw.SetDataRow(-1, -1);
				drawClasses.Add(draw);
			}
			else
			{
				// GetPrintData duplicates rows whose C67 is 1, and sorting keeps the copies
				// adjacent. For example, VIEWIDX 1 (C67=1), 2 and 3 become 1,1,2,3 and print as
				// sheets (1,1) and (2,3).
				drow = GetPrintData(items_).Select("", "VIEWIDX");
				//事務所が行送りできない
				if (base.ID == "SOKATU_1" || base.ID == "SOKATU_3")
				{
					// For these IDs, each selected row, duplicates included, gets its own sheet on
					// layer 0 only.
					for (int i = 0; i < drow.Length; i++)
					{
						//一致した行だけ印刷する
						DrawSOKATU draw = new DrawSOKATU(base.ID, "HoteiPrn37.dll", base.DataManager);

						draw.SetDataRow((int)drow[i]["VIEWIDX"], -1);
						drawClasses.Add(draw);
					}

					return;
				}
				
				//半端な処理用
				int[] rn = new int[2];

				//偶数だけ見る
				for (int i = 0; i < drow.Length; i+=2)
				{
					//一致した行だけ印刷する
					DrawSOKATU draw = new DrawSOKATU(base.ID, "HoteiPrn37.dll", base.DataManager);

					
					rn[0] = (i < drow.Length )
						? (int)drow[i]["VIEWIDX"]
						: -1;

					// An odd row count leaves the last sheet with layer 1 set to -1; for example,
					// 1,2,2 gives sheets (1,2) and (2,-1).
					rn[1] = (i + 1 < drow.Length)
						? (int)drow[i + 1]["VIEWIDX"]
						: -1;

					draw.SetDataRow(rn[0],rn[1]);
					drawClasses.Add(draw);
				}
			}
		}

		/// <summary>
		/// 印刷対象ページを取得
		/// </summary>
		/// <param name="items_">印刷する場合、true</param>
		/// <returns>印刷対象ページのみの表示データテーブル</returns>
		private DataTable GetPrintData(bool[] items_)
		{
			DataTable orgDataTable = base.DataManager.T.Tables["KSITYO1"];
			// items_[i] is matched to the i-th row in VIEWIDX order.
			DataRow[] drow = orgDataTable.Select(string.Empty, "VIEWIDX");

			DataTable newT = new DataTable();


			//カラム情報を入れ込む
			newT = orgDataTable.Copy();

			//カラム情報を入れ込むが、データ部は消す
			newT.Rows.Clear();
			for (int i = 0; i < items_.Length; i++)
			{
				if (items_[i])
				{
					DataRow newRow = newT.NewRow();
					newRow.ItemArray = drow[i].ItemArray;
					newT.Rows.Add(newRow);

					//偶数頁を追加
					if ((byte)newRow["C67"] == 1)
					{
						// Adds a second copy of the row just added, which later fills the sheet's
						// second layer.
						newT.ImportRow(newRow);
					}
					
				}
			}
			// Holds only the flagged rows, with C67=1 rows appearing twice.
			return newT;
		}
		#endregion
	}
}
