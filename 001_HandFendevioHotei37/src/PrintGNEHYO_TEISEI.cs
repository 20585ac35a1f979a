/*
 * Builds a print job for a withholding-slip form: each selected view index becomes one drawing
 * object that loads its data rows and hooks its handlers into events of the base drawing class.
 * SetViewIndex maps the index to rows in the KSYAIN1, KOBETU7 and KOBETU6 tables and sets
 * TeiseiFlg. The handlers then read that state while each field is drawn. JyokenPrint changes a
 * field's text, visibility, font and position. Zero decides fields whose condition element is
 * zero, and Inji recolors some fields. SetViewIndex must run before drawing, because every handler
 * reads DataRows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Text;
using Hand.Fendevio.UIParts;
using Hand.Fendevio.Hotei;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Print;


namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// Print job class; each call to SetSelectedItems adds one drawing object to drawClasses.
	/// </summary>
	class PrintGNEHYO_TEISEI : PrintClass
	{
		/// <summary>
		/// PrintClassオブジェクトの新しいインスタンスを初期化します
		/// </summary>
		/// <param name="dm_">オートマゲートのデータベース</param>
		/// <param name="id_"></param>
		public PrintGNEHYO_TEISEI(string id_, DataManager dm_)
			: base(id_, dm_)
		{
		}

		/// <summary>
		/// 印刷イベントを記録します
		/// </summary>
		/// <param name="item_">印字情報インデックス</param>
		public override void SetSelectedItems(int item_)
		{
			// A fresh drawing object is made on every call, so calling twice with the same index
			// adds two objects for the same rows.
			DrawGENHYO_TEISEI drawclass = new DrawGENHYO_TEISEI(this.ID, "HoteiPrn37.dll", this.DataManager);
			// Setting ViewIndex runs SetViewIndex at once, so the rows and TeiseiFlg are loaded
			// before the object is added.
			drawclass.ViewIndex = item_;
			drawClasses.Add(drawclass);
		}

		/// <summary>
		/// 給与所得の源泉徴収票（様式/修正）のDrawClassオブジェクト
		/// </summary>
		class DrawGENHYO_TEISEI : DrawClass
		{
			public override PrintAction PrintAction
			{
				get
				{
					return this.printAction;
				}
				set
				{
					this.printAction = value;
					// The log name is set only for real output; a preview keeps whatever
					// DocumentNameForLog the base already holds.
					if (printAction != PrintAction.PrintToPreview)
					{
						this.DocumentNameForLog = "給与所得の源泉徴収票";
					}
				}
			}

			/// <summary>
			/// チェックした印刷対象のビューインデックス
			/// </summary>
			public int ViewIndex { set { SetViewIndex(value); } }

			/// <summary>
			/// 修正の場合はTrueを入れます。
			/// </summary>
			private bool TeiseiFlg;

			/// <summary>
			/// DrawClassオブジェクトの新しいインスタンスを初期化します
			/// </summary>
			/// <param name="dm_">オートマゲートのデータベース</param>
			/// <param name="id_"></param>
			/// <param name="printdll_">印刷を担当するdllを指定</param>
			public DrawGENHYO_TEISEI(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				// A multicast delegate runs its handlers in the order they were added, so
				// JyokenPrint is listed before JyokenGuid.
				this.onJudgeJyoken += new judgeJyoken(this.JyokenPrint);
				//社保印字確認処理組込
				this.onJudgeJyoken += new judgeJyoken(ShiharaiTyosyoDrawClass.JyokenGuid);

				//判定要素が０の場合のハンドラを追加
				this.onJyokenZero += new JyokenZero(Zero);

				//マイナンバーが登録枚数以上の場合、出力ハンドラを追加
				this.onGetMynumber += new InvokeGetMynumber(GetMynumber);

				this.onInjiColor += new InjiColor(Inji);

			}


			/// <summary>
			/// ビューインデックスをセットします
			/// </summary>
			/// <param name="value_">ビューインデックス</param>
			public void SetViewIndex(int value_)
			{
				DataRow[] pickup = null;



				// MaxPageNo is set to 1 only when KSYAIN1 has rows; otherwise the base value
				// stays.
				if (this.DataManager != null && this.DataManager.T.Tables["KSYAIN1"].Rows.Count > 0)
				{
					this.MaxPageNo = 1;
				}



				// When KSYAIN1 has a row for the index, its C1 column gives the VIEWIDX used for
				// KOBETU7 and KOBETU6. For example, value_ 5 with C1 = 12 selects the rows whose
				// VIEWIDX is 12. With no match, value_ itself is used.
				pickup = this.DataManager.T.Tables["KSYAIN1"].Select("VIEWIDX = " + value_, "VIEWIDX");
				// There is one row set, so JyokenPrint always uses index 0, and Zero needs 要素１ to
				// be "1".
				this.DataRows = (DataRow[][])Array.CreateInstance(typeof(DataRow[]), 1);

				if (pickup.Length == 0)
				{
					this.DataRows[0] = this.DataManager.T.Tables["KOBETU7"].Select("VIEWIDX = " + value_, "VIEWIDX");
					pickup = this.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + value_, "VIEWIDX");
				}
				else
				{
					this.DataRows[0] = this.DataManager.T.Tables["KOBETU7"].Select("VIEWIDX = " + pickup[0]["C1"].ToString(), "VIEWIDX");
					pickup = this.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + pickup[0]["C1"].ToString(), "VIEWIDX");
				}

				// If KOBETU6 has no row, TeiseiFlg keeps its earlier value, which is false on a
				// new object. The cast to byte needs C1051 to be stored as a byte.
				if (pickup.Length != 0)
				{
					if ((byte)pickup[0]["C1051"] == 1 || (byte)pickup[0]["C1051"] == 3)
					{
						this.TeiseiFlg = true;
					}
					else
					{
						this.TeiseiFlg = false;
					}
				}
			}

			/// <summary>
			/// 分類と文字選別
			/// </summary>
			void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				// Index into DataRows; only slot 0 exists.
				int SNO = 0;
				switch (outrec_.FieldName.ToString() )
				{
					case "KKIHON_T_1_1_7":
						// This field prints only when TeiseiFlg is set, and then it shows "無効分" in
						// red.
						outrec_.IsPrint = TeiseiFlg;
						if (outrec_.IsPrint)
						{
							outrec_.Text[0] = "無効分";
							outrec_.Color = Color.Red;
						}
						else
						{
							outrec_.Text[0] = string.Empty;
						}
						break;
					case "X_NENBUN":
						// When X_NENBUN is 1, the field shows "元" at font size 4 and moves to Y
						// 9.75, keeping its X, width and height.
						if (dm_["X_NENBUN"].I == 1)
						{
							outrec_.Text[0] = "元";
							outrec_.Font = new Font(outrec_.Font.FontFamily, 4f, 
								outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
							outrec_.Range = new RectangleF(outrec_.Range.X, 9.75f, outrec_.Range.Width, outrec_.Range.Height);

						}
						break;
					case "KSYAIN_D_1_C14":
					case "KSYAIN_D_3_C14":
					case "KOBETU_D_1_C1297":
					case "KOBETU_D_1_C1344":
					case "KOBETU_D_1_C1348":
					case "KOBETU_D_1_C1352":
					case "KOBETU_D_1_C1356":
					case "KOBETU_D_1_C1360":
					case "KOBETU_D_1_C1364":
					case "KOBETU_D_1_C1368":
					case "KOBETU_D_1_C1372":
					case "KOBETU_D_1_C1376":
					case "KOBETU_D_2_C1194":
					case "KOBETU_D_2_C1198":
					case "KOBETU_D_2_C1202":
					case "KOBETU_D_2_C1206":
					case "KOBETU_D_2_C1210":
					case "KOBETU_D_2_C1214":
					case "KOBETU_D_2_C1218":
					case "KOBETU_D_2_C1222":
					case "KOBETU_D_2_C1226":
					case "KOBETU_D_4_C1194":
					case "KOBETU_D_4_C1198":
					case "KOBETU_D_4_C1202":
					case "KOBETU_D_4_C1206":
					case "KOBETU_D_4_C1210":
					case "KOBETU_D_4_C1214":
					case "KOBETU_D_4_C1218":
					case "KOBETU_D_4_C1222":
					case "KOBETU_D_4_C1226":
						// Thresholds are byte sizes. Up to 20 gives size 3 with stretch 1.0, and
						// 21 to 24 gives 2.4 with stretch 1.25. For example, 22 bytes gives 2.4.
						// Longer or hidden text keeps its font. The two-argument Font constructor
						// drops the earlier style.
						if (outrec_.IsPrint == true && HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 3f);
							outrec_.Stretch = 1.0f;
						}
						else if (outrec_.IsPrint == true && HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 2.4f);
							outrec_.Stretch = 1.25f;
						}
						break;
					case "X_TYOSYUGIMUSYAADR":
						// Addresses of 70 bytes or less get size 3; longer ones keep their font.
						if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 70)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 3f);
							outrec_.Stretch = 1.0f;
						}
						break;
					case "PRINT_RANGAI":
						// The text is cleared first, so it stays empty unless every check below
						// passes.
						outrec_.Text[0] = "";

 						// Applies only when X_NENBUN is 7 or less and the Kaiseimae option is 0.
 						if (this.DataManager["X_NENBUN"].I <= 7 && ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Kaiseimae == 0)
						{
							// An empty 個別判定要素 means no per-row condition, so the row-count check
							// is skipped; otherwise recno_ must fall within DataRows[SNO].
							if (outrec_.Jyoken.個別判定要素 == "" || this.DataRows[SNO].Length > recno_)
							{
								DB.KOBETU2Row k2 = null;
								if (this.DataRows[SNO].Length > recno_)
								{
									// Both lookups index the first match with [0], so a KOBETU2
									// and a KOBETU5 row must exist for the VIEWIDX of
									// DataRows[SNO][recno_]; an empty Select result throws here.
									k2 = (DB.KOBETU2Row)this.DataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", this.DataRows[SNO][recno_]["VIEWIDX"]))[0];
									DB.KOBETU5Row k5 = (DB.KOBETU5Row)this.DataManager.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", this.DataRows[SNO][recno_]["VIEWIDX"]))[0];
									// The configured KaiseimaeString is printed only when both
									// KOBETU5.C1051 and KOBETU2.C1925 equal 1.
									if (k5.C1051 == 1 && k2.C1925 == 1)
									{
										outrec_.Text[0] = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.KaiseimaeString;
									}
								}
							}
						}
						break;
				}
				// This second switch runs after the first one for every KOBETU field, so a field
				// can be changed by both.
				if (outrec_.FieldName.タグ名 == "KOBETU")
				{
					switch (outrec_.FieldName.要素３)
					{
						// 給一種
						case "1211":
						case "1213":
						case "1215":
						case "1235":
						case "1236":
						case "1237":
						case "1238":
						case "1239":
						case "1242":
						case "1243":
						case "1244":
						case "1245":
						case "1246":
						case "1247":
						case "1345":
						case "1365":
						case "1369":
						case "1373":
						case "1377":
						case "1459":
							{
								if (outrec_.Text[0] == "○")
								{
									// "○" becomes "＊" unless GaitouUmu is 0. Any other text is
									// left alone.
									outrec_.Text[0] = (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GaitouUmu == 0) ? "○" : "＊";
								}
							}
							break;
						// 給二種
						case "1252":
							{
								// Expands a one-character era to its full name; text that matches
								// no era is kept as it is.
								string season = outrec_.Text[0];
								if (season=="明")
								{
									outrec_.Text[0]="明治";
								}
								else if (season == "大")
								{
									outrec_.Text[0] = "大正";
								}
								else if (season == "昭")
								{
									outrec_.Text[0] = "昭和";
								}
								else if (season == "平")
								{
									outrec_.Text[0] = "平成";
								}
								else if (season == "令")
								{
									outrec_.Text[0] = "令和";
								}

							}
							break;
						// 給三種
						case "1379":
						case "1380":
						case "1428":
						case "1381":
						case "1382":
						case "1429":
						case "1383":
						case "1384":
						case "1430":
							{
								// These fields are hidden when PRINT12 is 2, or X_CloudID is 9, or
								// X_CloudID is 0 with no live cipher data, or X_CloudID is 1 with
								// no login.
								if (dm_[HoteiUtility.PRINT12].I == 2 || 
									dm_["X_CloudID"].I == 9 || 
									(dm_["X_CloudID"].I == 0 && dm_.CipherD.IsDataAlive == false) ||
									(dm_["X_CloudID"].I == 1 && dm_.LinkD.IsLogin == false))
								{
									outrec_.IsPrint = false;
								}
								else
								{
									// When the fields are not hidden, the "3行以下" layout shows only
									// when C1385 is empty and the other layout only when it is
									// not, so at most one layout prints per record.
									if(outrec_.Jyoken.個別判定要素.IndexOf("3行以下") !=-1)
									{
										outrec_.IsPrint = ((string)(this.DataRows[SNO][recno_])["C1385"] == "");
									}
									else
									{
										outrec_.IsPrint = ((string)(this.DataRows[SNO][recno_])["C1385"] != "");
									}
								}
							}
							break;
						//給四種
						case "1385":
						case "1386":
						case "1431":
						case "1387":
						case "1388":
						case "1432":
						case "1389":
						case "1390":
						case "1433":
							{
								// Same hiding rule as above, but otherwise IsPrint keeps the value
								// it already had.
								if (dm_[HoteiUtility.PRINT12].I == 2
									|| dm_["X_CloudID"].I == 9
									|| (dm_["X_CloudID"].I == 0 && dm_.CipherD.IsDataAlive == false)
									|| (dm_["X_CloudID"].I == 1 && dm_.LinkD.IsLogin == false))
								{
									outrec_.IsPrint = false;
								}
							}
							break;
						//摘要欄の枠外処理
						case "1258":
							{
								// Each non-empty remark column becomes one line. Half-width
								// characters count 1 and others count 2, and any line wider than
								// 80 lowers the size to 2.5. More than four lines then sets the
								// size by line count: for example, 6 lines give 2.5 and 7 give
								// 2.15, even when a line is long.
								float fontSize = 2.9f;
								int c = 0;
								StringBuilder sb = new StringBuilder();

								List<string> purls = new List<string>(new string[] {
			"C1258","C1259","C1260","C1261","C1325",
			"C1326","C1464","C1465","C1466"});

								foreach (string ele in purls)
								{

									if (((string)this.DataRows[SNO][recno_][ele]) != "")
									{
										int number = 0;
										foreach (char c1 in ((string)this.DataRows[SNO][recno_][ele]))
										{
											number = number + ((Row.IsHalfWidth(c1.ToString()) == true) ? 1 : 2);
										}
										if (number > 80)
										{
											fontSize = 2.5f;
										}
										sb.AppendLine((string)this.DataRows[SNO][recno_][ele]);
										c++;
									}
								}
								if (c > 4)
								{
									switch (c)
									{
										case 5:
										case 6:
											fontSize = 2.5f;
											break;
										case 7:
											fontSize = 2.15f;
											break;
										case 8:
											fontSize = 1.9f;
											break;
										case 9:
											fontSize = 1.7f;
											break;
										default:
											fontSize = 1.52f;
											break;
									}
								}
								// Only text left at the default size moves down 0.5.
								if (fontSize == 2.9f)
								{
									outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 0.5f, outrec_.Range.Width, outrec_.Range.Height);
								}

								// Removes the newline added by the last AppendLine; Math.Max keeps
								// the length at zero when nothing was appended.
								outrec_.Text[0] = sb.ToString(0, Math.Max(0, sb.Length - Environment.NewLine.Length));
								outrec_.Font = new Font(
									outrec_.Font.FontFamily,
									fontSize,
									outrec_.Font.Style,
									outrec_.Font.Unit,
									outrec_.Font.GdiCharSet,
									outrec_.Font.GdiVerticalFont);
							}
							break;
						default:
							break;
					}
				}
			}

			/// <summary>
			/// 黄色い紙用に印字文字の色をかえる
			/// </summary>
			void Inji(ref OutRecClass outrec_)
			{
				// These fields turn red only when their text is not empty; empty fields keep their
				// color.
				if (outrec_.FieldName.ToString() == "KOBETU_D_2_C1050" ||
						outrec_.FieldName.ToString() == "KOBETU_D_6_C1050" ||
						outrec_.FieldName.ToString() == "KOBETU_D_4_C1050" ||
						outrec_.FieldName.ToString() == "KOBETU_D_8_C1050" ||
						outrec_.FieldName.ToString() == "KKIHON_T_1_1_7" ||
						outrec_.FieldName.ToString() == "KOBETU_D_2_C1051")
				{
					if (outrec_.Text[0] != "")
					{
						outrec_.Color = System.Drawing.Color.Red;
					}
				}

			}

			/// <summary>
			/// 判定要素が０の場合
			/// </summary>
			/// <param name="fieldname_">フィールド名</param>
			/// <param name="dm_">オートマゲートのデータベース</param>
			/// <param name="recno_">行番号</param>
			bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				// 要素１ is a 1-based index into DataRows. int.Parse throws if 要素１ or 要素３ is not
				// numeric.
				int n = int.Parse(fieldname_.要素１) - 1;
				int n2 = int.Parse(fieldname_.要素３);
				DataRow dr = this.DataRows[n][recno_];

				switch (fieldname_.要素３)
				{
					case "1207":
						// True only when C1302 is "甲欄" and C1206 is above 0 and at most 20000000.
						if ((string)dr["C1302"] == "甲欄" && (decimal)dr["C1206"] > 0 && (decimal)dr["C1206"] <= 20000000)
						{
							return true;
						}
						else
						{
							return false;
						}
					case "1210":
						// True whenever C1206 is not zero.
						if ((decimal)dr["C1206"] != 0)
						{
							return true;
						}
						else
						{
							return false;
						}
					case "1234":
						// True whenever C1230 is not zero.
						if ((decimal)dr["C1230"] != 0)
						{
							return true;
						}
						else
						{
							return false;
						}
					case "1232":
						// True when C1344 holds any text.
						if ((string)dr["C1344"] != "")
						{
							return true;
						}
						else
						{
							return false;
						}
					case "1460":
						// Uses the same 甲欄 and C1206 range test as 1207, then also needs C1462
						// above 25000000 or C1463 equal to "○".
						if ((string)dr["C1302"] == "甲欄" && 0 < (decimal)dr["C1206"] && (decimal)dr["C1206"] <= 20000000)
						{
							if ((decimal)dr["C1462"] > 25000000)
							{
								return true;
							}
							else if ((string)dr["C1463"] == "○")
							{
								return true;
							}
							else
							{
								return false;
							}
						}
						else
						{
							return false;
						}
					// Any other element returns false.
					default:
						return false;
				}
			}

			/// <summary>
			/// マイナンバーを出力します。
			/// </summary>
			/// <param name="outrec_"></param>
			/// <param name="id_"></param>
			/// <param name="cipherD_"></param>
			/// <returns></returns>
			string GetMynumber(ref OutRecClass outrec_, string id_, Fendevio.FendevioCipher.CipherDataManager cipherD_)
			{
				// Passes this object's DataManager to HoteiUtility.GetMynumber instead of
				// cipherD_.
				return HoteiUtility.GetMynumber(ref outrec_, id_, this.DataManager);
			}

			/// <summary>
			/// 着力印刷のマイナンバーの取扱い設定
			/// </summary>
			/// <param name="outrec_"></param>
			/// <param name="str_"></param>
			/// <param name="recno_"></param>
			protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
			{
				// Masking depends on this object's ID and the PRINT12 value.
				HoteiUtility.MaskMynumberPRINT(this.ID, ref outrec_, DataManager[HoteiUtility.PRINT12].I);

			}


		}
	}
}
