/*
 * Builds HIFUDO print jobs. PrintHIFUDO turns a selection into DrawHIFUDO objects in drawClasses;
 * the selection can be one view index, a bool array of rows, or lists carrying correction flags.
 * Each DrawHIFUDO loads rows of table HIFUDO1 by VIEWIDX into four DataRows slots. Its constructor
 * hooks JyokenPrint, Zero and Inji onto base-class events, and these adjust a field's font, text,
 * visibility and colour. Those handlers index DataRows, so a SetViewIndex overload must fill it
 * before fields are drawn. The overrides at the end decide whether the My Number field prints, is
 * masked or is hidden, and whether printing it is logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SystemColor = System.Drawing.Color;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Print.Print39;
using Hand.Fendevio.Lambda.Print.Barcode;
using Hand.Fendevio.Shiharai34.Info;
using Hand.Fendevio.Shiharai34.UncPath;
using System.Text.RegularExpressions;
using System.Drawing;
using Hand.Fendevio.Hotei37;

namespace Hand.Fendevio.Hotei37
{
	class PrintHIFUDO : ShiharaiTyusyuPrintClass
	{
		public PrintHIFUDO(string id_, DataManager dm_) : base(id_, dm_) { }
		public PrintHIFUDO(string id_, DataManager dm_, bool PreviewFlg_) : base(id_, dm_, PreviewFlg_) { }

		#region Public メソッド

		// 選択したオブジェクトのＩＮＤＥＸ番号を配列にセットする。
		public override void SetSelectedItems(int item_)
		{
			// This is the only overload that builds with the preview flag. Assigning ViewIndex
			// immediately loads the rows through SetViewIndex.
			DrawHIFUDO drawHIFUDO = new DrawHIFUDO(base.ID, "HoteiPrn37.dll", base.DataManager, this.camelPreviewFlg);
			drawHIFUDO.ViewIndex = item_;
			this.drawClasses.Add(drawHIFUDO);
		}

		// 選択したオブジェクトのＩＮＤＥＸ番号を配列にセットする。
		public override void SetSelectedItems(bool[] items_)
		{
			if (items_.Length != 0)
			{
				// SetDrawClass takes the loop counter by ref, so that call can move i as well as
				// the loop.
				DataTable dataTable = ShiharaiTyosyoDrawClass.GetPrintData(items_, base.DataManager.T.Tables["HIFUDO1"]);
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					DrawHIFUDO drawHIFUDO = new DrawHIFUDO(base.ID, "HoteiPrn37.dll", base.DataManager);
					this.drawClasses.Add(ShiharaiTyosyoDrawClass.SetDrawClass(drawHIFUDO, dataTable, ref i));
				}
			}
			else
			{
				// An empty selection array falls back to a single object showing view index 1.
				DrawHIFUDO drawHIFUDO2 = new DrawHIFUDO(base.ID, "HoteiPrn37.dll", base.DataManager);
				drawHIFUDO2.ViewIndex = 1;
				this.drawClasses.Add(drawHIFUDO2);
			}
		}

		// 選択したオブジェクトのＩＮＤＥＸ番号を配列にセットする。
		public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
		{
			TeiseiControlClass.SetSelectedItems(this.ID, SelectItems_, ViewIdx_, TargetTeisei_, base.DataManager, drawClasses, false);
		}

		#endregion

		public class DrawHIFUDO : ShiharaiTyosyoDrawClass
		{
			public int ViewIndex
			{
				set
				{
					// The property is write-only; setting it reloads DataRows.
					SetViewIndex(value);
				}
			}

			public DrawHIFUDO(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
			{
				this.onJudgeJyoken += JyokenPrint;
				this.onJyokenZero += Zero;
				this.onInjiColor += Inji;
			}

			public DrawHIFUDO(string id_, string printdll_, DataManager dm_, bool PreviewFlg_) : base(id_, printdll_, dm_, PreviewFlg_)
			{
				this.onJudgeJyoken += JyokenPrint;
				this.onJyokenZero += Zero;
				this.onInjiColor += Inji;
				// For ID HIFUDO_2 the logged document name has its "（A6印刷）" label swapped for
				// "(PDF出力)".
				if (id_ == "HIFUDO_2") this.DocumentNameForLog = this.DocumentNameForLog.Replace("（A6印刷）", "(PDF出力)");
			}

			// 表示データセット
			public void SetViewIndex(int value_)
			{
				int nRecs = PrintUtility.RecordCount(DataManager.T.Tables["HIFUDO1"], string.Empty);
				// The type test holds for any non-null DataManager, so MaxPageNo becomes 1 only
				// when HIFUDO1 has records.
				if (DataManager is DataManager && (nRecs > 0))
				{
					MaxPageNo = 1;
				}
				// All four slots share one row array, so every copy prints the same record.
				DataRows = new DataRow[4][];
				DataRows[0] = DataManager.T.Tables["HIFUDO1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
				DataRows[1] = DataRows[0];
				DataRows[2] = DataRows[0];
				DataRows[3] = DataRows[0];
			}

			/// <summary>
			/// ViewIdx_ and IsTeisei_ are read in step, one entry per copy slot, and DataRows holds
			/// four slots.
			/// </summary>
			public void SetViewIndex(int[] ViewIdx_, bool[] IsTeisei_)
			{
				DataRow[] dr = null;
				int viewIdx_ = 0;
				int nRecs = PrintUtility.RecordCount(DataManager.T.Tables["HIFUDO1"], string.Empty);
				if (DataManager is DataManager && (nRecs > 0))
				{
					MaxPageNo = 1;
				}
				DataRows = new DataRow[4][];
				for (int i = 0; i < ViewIdx_.Length; i++)
				{
					viewIdx_ = ViewIdx_[i];
					dr = DataManager.T.Tables["HIFUDO1"].Select("VIEWIDX = " + viewIdx_.ToString(), "VIEWIDX");
					// For a corrected entry, the first matching row is replaced by the rows that
					// SET_HIFUDO1 builds, so a match must exist.
					if (IsTeisei_[i]) dr = TeiseiControlClass.SET_HIFUDO1((DB.HIFUDO1Row)dr[0], viewIdx_);
					DataRows[i] = dr;

					// A view index of -1 marks copies 2 to 4 through the preview flags; slot 0 has
					// no flag.
					if (i == 1) IsPreview2 = viewIdx_ == -1;
					if (i == 2) IsPreview3 = viewIdx_ == -1;
					if (i == 3) IsPreview4 = viewIdx_ == -1;
				}
			}

			// 判定条件印刷
			void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				int len = 0;

				switch (outrec_.FieldName.ToString())
				{
					case "X_NENBUN":
						// When X_NENBUN is 1, the text becomes "元" at size 2.8, raised by 0.3.
						if (dm_["X_NENBUN"].I == 1)
						{
							outrec_.Text[0] = "元";
							outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8F,
								outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet,
								outrec_.Font.GdiVerticalFont);
							outrec_.Range = new RectangleF(outrec_.Range.X,
								outrec_.Range.Y - (float)0.3, outrec_.Range.Width,
								outrec_.Range.Height);
						}
						break;

					case "X_TYOSYUGIMUSYAADR":
						// Up to 60 bytes gives size 3 with stretch 1, and 61 to 70 bytes gives 2.6
						// with stretch 1.1. Longer text keeps the layout's font.
						len = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
						if (len <= 60)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 3F,
							outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet,
							outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = 1F;
						}
						else if (len <= 70)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6F,
							outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet,
							outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = 1.1F;
						}
						break;

					case "PRINT_RANGAI":
						outrec_.Text[0] = "";
						// The field stays blank unless PRINT35 is 0, in which case it shows
						// PRINT34.
						if (dm_[HoteiUtility.PRINT35].I == 0) outrec_.Text[0] = dm_[HoteiUtility.PRINT34].S;
						break;

					default:
						break;
				}

				// 印刷条件の判定
				switch (outrec_.FieldName.要素３)
				{
					case "25":
					case "35":
					case "45":
					case "55":
					case "65":
						// 要素１ picks the copy slot (1 to 4 maps to 0 to 3). For example, 要素１ "2"
						// with 要素３ "35" prints only if DataRows[1] has record recno_ and its C35
						// is nonzero.
						if (outrec_.IsPrint && outrec_.Jyoken.実体なし)
						{
							int i = int.Parse(outrec_.FieldName.要素１) - 1;
							if (DataRows[i].Length <= recno_)
							{
								outrec_.IsPrint = false;
							}
							else
							{
								outrec_.IsPrint = (decimal)DataRows[i][recno_]["C" + outrec_.FieldName.要素３] != decimal.Zero;
							}
						}
						break;

					case "20":
						InjiHantei_Muko(ref outrec_, dm_);
						break;

					case "14":
						// This uses the same byte limits as the address field, but it stores the
						// chosen size and stretch in the C14 fields. Past 70 bytes it copies the
						// field's current values there.
						len = HoteiUtility.GetStringByteSize(outrec_.Text[0]);

						if (len <= 60)
						{
							this.C14FontSize = 3F;
							this.C14FontStretch = 1F;

							outrec_.Font = new Font(outrec_.Font.FontFamily, this.C14FontSize,
								outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet,
								outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = this.C14FontStretch;
						}
						else if (len <= 70)
						{
							this.C14FontSize = 2.6F;
							this.C14FontStretch = 1.1F;

							outrec_.Font = new Font(outrec_.Font.FontFamily, this.C14FontSize,
								outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet,
								outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = this.C14FontStretch;
						}
						else
						{
							this.C14FontSize = outrec_.Font.Size;
							this.C14FontStretch = outrec_.Stretch;
						}
						break;

					case "15":
						// Text of 36 bytes or less is set to size 2.8 with stretch 1; longer text
						// is left unchanged.
						if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 36)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8F,
								outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet,
								outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = 1F;
						}
						break;

					case "71":
						len = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
						// Up to 48 bytes prints on one line at 1.6, stretched 1.5; longer text is
						// split into 48-byte pieces.
						if (len <= 48)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 1.6F,
								outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet,
								outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = 1.5F;
						}
						else
						{
							outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 48);
						}
						break;

					case "72":
						if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 28)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6F,
								outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet,
								outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = 1F;
						}
						break;
				}
			}

			// 値が0の場合に印刷しない
			bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				// For 要素３ 27 to 67 the result is whether the matching "6" column is nonzero: "47"
				// reads C46 of that slot's record. Every other field returns false.
				bool yushu = false;
				switch (fieldname_.要素３)
				{
					case "27":
					case "37":
					case "47":
					case "57":
					case "67":
						yushu =
							(decimal)DataRows[int.Parse(fieldname_.要素１) - 1][recno_]["C" + fieldname_.要素３.Substring(0, 1) + "6"] != decimal.Zero;
						break;
				}
				return yushu;
			}
			// 訂正部位印字色
			void Inji(ref OutRecClass outrec_)
			{
				// The C20 field of every copy, and C18 of copies 1 and 3, turn red whenever their
				// text is non-empty.
				switch (outrec_.FieldName.ToString())
				{
					case "HIFUDO_D_1_C20":
					case "HIFUDO_D_2_C20":
					case "HIFUDO_D_3_C20":
					case "HIFUDO_D_4_C20":
					case "HIFUDO_D_1_C18":
					case "HIFUDO_D_3_C18":
						if (outrec_.Text[0] != "")
						{
							outrec_.Color = SystemColor.Red;
						}
						break;
				}
			}

			#region Private 変数

			/// <summary>
			/// These defaults stand until the first "14" field is judged, and they carry over
			/// between fields.
			/// </summary>
			float C14FontSize = 2.28F;
			float C14FontStretch = 1.2F;

			#endregion

			#region オーバーライド オーバーライドメソッド

			protected override void onMyNumberPrintIsPrintSetting(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, string str_, int recno_)
			{
				// When flag stays true the field is left as it is; the fallback chain below runs
				// only when flag is false.
				bool flag = true;
				if (this.ID == "HIFUDO_2")
				{
					flag = DataManager[HoteiUtility.PRINT36].I == 0;

					if (!flag)
					{
						// A payee value counts as 13 characters after half- and full-width spaces
						// are removed. The order is: show the payee field if PRINT38 is 1, show
						// the payer field if PRINT39 is 1, hide the field if PRINT37 is 0, and
						// otherwise replace every digit with '*'.
						if (DataManager[HoteiUtility.PRINT38].I == 1 && outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
						{
							outrec_.IsPrint = true;
						}
						else if (DataManager[HoteiUtility.PRINT39].I == 1 && outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1)
						{
							outrec_.IsPrint = true;
						}
						else if (DataManager[HoteiUtility.PRINT37].I == 0)
						{
							outrec_.IsPrint = false;
						}
						else
						{
							outrec_.Text[0] = Regex.Replace(outrec_.Text[0], "[0-9]", "*");
						}
					}
				}
				else
				{
					// Hitokumi 0 compares PRINT15 against a limit set by the copies per set. For
					// example, PRINT15 = 2 leaves a 2-per-set field (2 < 3) but not a 3-per-set
					// one. Hitokumi 1 uses PRINT16, and any other value uses PRINT17 < 1.
					int hitokumi = Hand.Fendevio.Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi;
					switch (hitokumi)
					{
						case 0:
							if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1)
							{
								flag = DataManager[HoteiUtility.PRINT15].I < 3;
							}
							else if (outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1)
							{
								flag = DataManager[HoteiUtility.PRINT15].I < 2;
							}
							else if (outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
							{
								flag = DataManager[HoteiUtility.PRINT15].I < 1;
							}
							else
							{
								flag = DataManager[HoteiUtility.PRINT15].I < 4;
							}
							break;
						case 1:
							if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1 || outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
							{
								flag = DataManager[HoteiUtility.PRINT16].I < 1;
							}
							else
							{
								flag = DataManager[HoteiUtility.PRINT16].I < 2;
							}
							break;
						default:
							flag = DataManager[HoteiUtility.PRINT17].I < 1;
							break;
					}
					if (!flag)
					{
						// The same chain as for HIFUDO_2 runs here, driven by PRINT21, PRINT22 and
						// PRINT18.
						if (DataManager[HoteiUtility.PRINT21].I == 1 && outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
						{
							outrec_.IsPrint = true;
						}
						else if (DataManager[HoteiUtility.PRINT22].I == 1 && outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1)
						{
							outrec_.IsPrint = true;
						}
						else if (DataManager[HoteiUtility.PRINT18].I == 0)
						{
							outrec_.IsPrint = false;
						}
						else
						{
							outrec_.Text[0] = Regex.Replace(outrec_.Text[0], "[0-9]", "*");
						}
					}
				}
			}
			public override bool onMyNumberPrintLogFlgSet(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, int recno_)
			{
				if (this.ID == "HIFUDO_2")
				{
					try
					{
						// For HIFUDO_2 a print is logged only when the field prints, its trimmed
						// text is non-blank and it contains no half- or full-width asterisk.
						// Masked text therefore returns false.
						return outrec_.IsPrint && !string.IsNullOrEmpty(outrec_.Text[0]?.Trim()) && outrec_.Text[0]?.Trim().IndexOf("*") < 0 && outrec_.Text[0]?.Trim().IndexOf("＊") < 0;
					}
					catch
					{
						// Any exception while reading the text, such as an empty Text array, falls
						// back to IsPrint alone.
						return outrec_.IsPrint;
					}
				}
				return base.onMyNumberPrintLogFlgSet(ref outrec_, recno_);
			}
			#endregion
		}
	}
}
