/*
 * Configures printing of one form type: the outer class registers a single drawing class bound to
 * the "HoteiPrn37.dll" layout. The drawing class hooks two base-class events, one deciding per
 * field whether it prints and one rewriting each field's text, font, position and print flag just
 * before output. JyokenPrint runs two switches in a row, so a field name may be handled in both;
 * the first turns stored values into printed codes and shrinks the address font, and the second
 * lays out the tax-accountant block. Zero suppresses certain amount fields unless a paired field
 * is nonzero.
 */
using System;
using System.Drawing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Common = Hand.Fendevio.Hotei37.HoteiUtility;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 給与支払報告書（総括表）を印刷するクラスを宣言しているクラスです。
	/// PrintClassを基底クラスとしています。
	/// </summary>
	internal class PrintGHKYJU : PrintClass 
	{
		/// <summary>
		/// 給与支払報告書（総括表）印刷情報クラスを宣言しています。
		/// 引数１：プログラムＩＤ
		/// 引数２：ＤａｔａＭａｎａｇｅｒクラス
		/// </summary>
		public PrintGHKYJU(string id_, DataManager dm_):base(id_, dm_)
		{
			// Only one drawing class is added, so every page of this form is drawn by DrawGHKYJU.
			drawClasses.Add(new DrawGHKYJU(id_, "HoteiPrn37.dll", dm_));
		}
        
		#region 給与支払報告書（総括表）印刷クラス

		/// <summary>
		/// 給与支払報告書（総括表）印刷クラスを宣言しています。
		/// 引数１：プログラムＩＤ
		/// 引数２：印刷様式のＤＬＬファイル名
		/// 引数３：ＤａｔａＭａｎａｇｅｒクラス
		/// </summary>
		private class DrawGHKYJU : COMMONGOKEIH
		{
			public DrawGHKYJU(string id_, string printdll_, DataManager dm_): base(id_, printdll_, dm_)
			{
				// Zero decides printing for fields whose print condition depends on another value;
				// JyokenPrint below adjusts the text of fields that do print.
				onJyokenZero += new JyokenZero(Zero);
				
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
			}

			/// <summary>
			/// 印刷情報クラスのonJudgeJyokenイベントに関連付けられ、項目ごとの印字内容を設定します。
			/// 引数１：印刷情報クラスのＯＵＴ用レコード
			/// 引数２：保守プログラムのDataManagerクラス
			/// 引数３：行Index
			/// </summary>
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				// 区分コード
				string kakeiyu = String.Empty;

				// This marker value triggers the base-class Hantei() call before any field
				// handling, so it runs before the is*Print flags are read in the second switch for
				// that record.
				if (outrec_.Jyoken.個別判定要素 == "DrawClass初期設定")
				{
					//対象判定
					Hantei();
				}
				// The four field names in each group are the same item repeated in four blocks of
				// the layout (1, 11, 21, 31), and each reads its own value from the DataManager.
				switch (outrec_.FieldName.ToString())
				{
					//提出区分
					case "GHKYJU_T_1_1_8":
					case "GHKYJU_T_11_1_8":
					case "GHKYJU_T_21_1_8":
					case "GHKYJU_T_31_1_8":
						switch (dm_[outrec_.FieldName.ToString()].S)
						{
							case "新\u3000規":
								kakeiyu = "１";
								break;
							case "追\u3000加":
								kakeiyu = "２";
								break;
							case "訂\u3000正":
								kakeiyu = "３";
								break;
							case "無\u3000効":
								kakeiyu = "４";
								break;
						}
						// Any value not listed leaves kakeiyu empty, so an unmatched or blank
						// entry prints as an empty field, not as the raw text.
						outrec_.Text[0] = kakeiyu;
						break;

					//提出媒体
					case "GHKYJU_T_1_1_9":
					case "GHKYJU_T_11_1_9":
					case "GHKYJU_T_21_1_9":
					case "GHKYJU_T_31_1_9":
						// Both half-width and full-width spellings are accepted for the letter
						// media, so "FD" and "ＦＤ" both print "１５".
						switch (dm_[outrec_.FieldName.ToString()].S)
						{
							case "電子":
								kakeiyu = "１４";
								break;
							case "FD":
							case "ＦＤ":
								kakeiyu = "１５";
								break;
							case "MO":
							case "ＭＯ":
								kakeiyu = "１６";
								break;
							case "CD":
							case "ＣＤ":
								kakeiyu = "１７";
								break;
							case "DVD":
							case "ＤＶＤ":
								kakeiyu = "１８";
								break;
							case "書面":
								kakeiyu = "３０";
								break;
							case "他":
								kakeiyu = "９９";
								break;
						}
						outrec_.Text[0] = kakeiyu;
						break;

					//有無
					case "GHKYJU_T_1_1_10":
						// A stored 0 prints "有" and any other integer prints "無"; only the first
						// block has this field.
						outrec_.Text[0] = dm_[outrec_.FieldName.ToString()].I == 0 ? "有" : "無";
						break;

					//元号
					case "GHKYJU_T_1_1_12":
					case "GHKYJU_T_11_1_12":
					case "GHKYJU_T_21_1_12":
					case "GHKYJU_T_31_1_12":
						// Replaces the text already placed in the record with the result of
						// GengoFromShort, so the input is the record's current text and not the
						// DataManager value.
						outrec_.Text[0] = Hand.Fendevio.Lambda.Utility.GengoFromShort(outrec_.Text[0]); 
						break;

					//徴収義務者住所
					case "X_TYOSYUGIMUSYAADR":
						// The thresholds work on byte length from GetStringByteSize, not on
						// character count; addresses longer than 64 bytes keep the layout's own
						// font and stretch.
						int Bytes = Common.GetStringByteSize(outrec_.Text[0]);
                        if (Bytes <= 48)
                        {
                            // Only the size changes; family, style, unit, charset and vertical
                            // flag are copied from the existing font. Up to 48 bytes uses size 3
                            // with no stretch.
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3f, outrec_.Font.Style,
                                    outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
						}
                        else if (Bytes <= 64)
						{
                            // From 49 to 64 bytes the size drops to 2.2 and Stretch becomes 1.36,
                            // widening the smaller glyphs so the line still fills the same space.
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.2f, outrec_.Font.Style,
                                    outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.36f;	
						}
						break;
				}
			

				// The second switch runs after the first on every call, so a field handled in both
				// would get both sets of changes; the names here are distinct from those above.
				switch (outrec_.FieldName.ToString())
				{
					//税理士番号
					case "X_ZEIRISHINumber":
						// Passes 6 and true to ZeimushoNumber, which reformats the number already
						// in the record.
						outrec_.Text[0] = Common.ZeimushoNumber(outrec_.Text[0], 6, true);
						break;
					//代表者名
					case "X_DAIHYONM":
						outrec_.IsPrint = IsDaihyoushaPrint;
						break;
					//代表者名（カナ）
					case "X_DAIHYONMKN":
						outrec_.IsPrint = IsDaihyoushaKanaPrint;
						break;
					//税理士事務所名
					case "X_ZEIRISHIJIMUSYONM":
						outrec_.IsPrint = this.isZeirishiJimushoPrint;
						break;
					//税理士等の肩書
					case "X_ZEIRISHIKATAGAKI":
						outrec_.IsPrint = this.isZeirishiPrint;
						// When the office-name line is hidden, every item in this block moves up 2
						// units in Y to close the gap.
						if (this.isZeirishiJimushoPrint == false)
						{
							//直接受任が空白
							if (base.DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == string.Empty)
							{
								// An empty direct-appointment value moves the title to X=213 and
								// sets size 2.8; this Font(FontFamily, float) overload uses points
								// and a regular style, dropping the layout's unit and style.
								outrec_.Range = new RectangleF(213F, outrec_.Range.Y - 2f,
									outrec_.Range.Width, outrec_.Range.Height);
								outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8F);
							}
							else
							{
                                outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 2f,
									outrec_.Range.Width, outrec_.Range.Height);
							}
						}
						else
						{
							//直接受任が空白
							if (base.DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == string.Empty)
							{
								outrec_.Range = new RectangleF(213F, outrec_.Range.Y,
									outrec_.Range.Width, outrec_.Range.Height);
								outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8F);
							}
						}
						break;
					//税理士等の氏名
					case "X_ZEIRISHINM":
						outrec_.IsPrint = this.isZeirishiPrint;
						// The name's X depends on which neighbours are empty: title empty gives
						// X=213 and size 3.5, title present but direct-appointment empty gives
						// X=230 and size 3.5, both present keeps the layout X.
						if (this.isZeirishiJimushoPrint == false)
						{
							//肩書が空白
							if (base.DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
							{
								outrec_.Range = new RectangleF(213F, outrec_.Range.Y - 2f,
									outrec_.Range.Width, outrec_.Range.Height);
								outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5F);
							}
							else
							{
								//直接受任が空白
								if (base.DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == string.Empty)
								{
									outrec_.Range = new RectangleF(230F, outrec_.Range.Y - 2f,
										outrec_.Range.Width, outrec_.Range.Height);
									outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5F);
								}
								else
								{
									outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 2f,
										outrec_.Range.Width, outrec_.Range.Height);
								}

							}
						}
						else
						{
							//肩書が空白
							if (base.DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
							{
								outrec_.Range = new RectangleF(213F, outrec_.Range.Y,
									outrec_.Range.Width, outrec_.Range.Height);
								outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5F);
							}
							else
							{
								if (base.DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == string.Empty)
								{
									outrec_.Range = new RectangleF(230F, outrec_.Range.Y,
										outrec_.Range.Width, outrec_.Range.Height);
									outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5F);
								}
							}

						}
						break;
					//税理士等の直接受任
					case "X_ZEIRISHITYOKUSETUZYUNIN":
						outrec_.IsPrint = this.isZeirishiPrint;
						// When the title is empty this item moves to X=245.5 with size 2.8;
						// otherwise only the Y shift applies, and only when the office-name line
						// is hidden.
						if (this.isZeirishiJimushoPrint == false)
						{
							//肩書が空白
							if (base.DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
							{
								outrec_.Range = new RectangleF(245.5F, outrec_.Range.Y - 2f,
									outrec_.Range.Width, outrec_.Range.Height);
								outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8F);
							}
							else
							{
								outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 2f,
									outrec_.Range.Width, outrec_.Range.Height);
							}
						}
						else
						{
							//肩書が空白
							if (base.DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
							{
								outrec_.Range = new RectangleF(245.5F, outrec_.Range.Y,
									outrec_.Range.Width, outrec_.Range.Height);
								outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8F);
							}
						}
						break;
					//税理士等の電話番号
					case "X_ZEIRISHITELtel1":
					case "X_ZEIRISHITELtel2":
					case "X_ZEIRISHITELtel3":
						// All three parts of the telephone number share one flag, so they print or
						// hide together.
						outrec_.IsPrint = this.isZeirishiTelPrint;
						break;
					//年分
					case "X_NENBUN":
						//元年の場合は「元」を印字
						if (dm_["X_NENBUN"].I == 1)
						{
							outrec_.Text[0] = "元";
							outrec_.Font = new Font(outrec_.Font.FontFamily, 4.8F, outrec_.Font.Style,
												outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
							outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 5.3F,
									outrec_.Range.Width, outrec_.Range.Height);
							outrec_.Position.LineAlignment = StringAlignment.Near;

						}
						break;
				}

			}


			/// <summary>
			/// 給与支払報告書（総括表）クラスのＤＬＬ配置座標の追加項目を条件で印刷の要／不要判定するメソッドです。
			/// 対応する金額が０円の場合に印刷しない処理
			/// 戻る：印刷の要／不要（true:印刷する、false:印刷しない）
			/// 引数１：フィールド名
			/// 引数２：保守プログラムのDataManagerクラス
			/// 引数３：行Index
			/// </summary>
			private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{

				// Each "_3_n" field prints only when the matching "_2_n" value is nonzero, and
				// each "_8_2" field only when "_7_2" is nonzero, repeated for blocks 2, 12, 22 and
				// 32.
				switch (fieldname_.ToString())
				{
					case "GHKYJU_T_2_3_2":
						if (dm_["GHKYJU_T_2_2_2"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_2_3_4":
						if (dm_["GHKYJU_T_2_2_4"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_2_3_6":
						if (dm_["GHKYJU_T_2_2_6"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_2_3_8":
						if (dm_["GHKYJU_T_2_2_8"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_2_3_10":
						if (dm_["GHKYJU_T_2_2_10"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_2_8_2":
						if (dm_["GHKYJU_T_2_7_2"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_12_3_2":
						if (dm_["GHKYJU_T_12_2_2"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_12_3_4":
						if (dm_["GHKYJU_T_12_2_4"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_12_3_6":
						if (dm_["GHKYJU_T_12_2_6"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_12_3_8":
						if (dm_["GHKYJU_T_12_2_8"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_12_3_10":
						if (dm_["GHKYJU_T_12_2_10"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_12_8_2":
						if (dm_["GHKYJU_T_12_7_2"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_22_3_2":
						if (dm_["GHKYJU_T_22_2_2"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_22_3_4":
						if (dm_["GHKYJU_T_22_2_4"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_22_3_6":
						if (dm_["GHKYJU_T_22_2_6"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_22_3_8":
						if (dm_["GHKYJU_T_22_2_8"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_22_3_10":
						if (dm_["GHKYJU_T_22_2_10"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_22_8_2":
						if (dm_["GHKYJU_T_22_7_2"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_32_3_2":
						if (dm_["GHKYJU_T_32_2_2"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_32_3_4":
						if (dm_["GHKYJU_T_32_2_4"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_32_3_6":
						if (dm_["GHKYJU_T_32_2_6"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_32_3_8":
						if (dm_["GHKYJU_T_32_2_8"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_32_3_10":
						if (dm_["GHKYJU_T_32_2_10"].C != 0)
						{
							return true;
						}
						break;
					case "GHKYJU_T_32_8_2":
						if (dm_["GHKYJU_T_32_7_2"].C != 0)
						{
							return true;
						}
						break;
				} 
				// Any field name not listed, and any listed field whose paired value is 0, is not
				// printed.
				return false; 
			}

			protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
				// Delegates masking to HoteiUtility, passing the program ID, the record by
				// reference and the integer value stored under HoteiUtility.PRINT12.
				Hand.Fendevio.Hotei37.HoteiUtility.MaskMynumberPRINT(base.ID, ref outrec_, base.DataManager[Hand.Fendevio.Hotei37.HoteiUtility.PRINT12].I);
            }

		}
		#endregion

	}
}
