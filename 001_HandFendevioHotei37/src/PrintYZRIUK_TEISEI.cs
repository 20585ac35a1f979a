/*
 * Builds print jobs from the YZRIUK1 table. PrintYZRIUK_TEISEI converts a selection into
 * DrawYZRIUK_TEISEI objects in drawClasses, each using the HoteiPrn37.dll layout and the shared
 * DataManager. Setting ViewIndex makes a draw object pick the YZRIUK1 rows with a matching VIEWIDX
 * into DataRows. Its JyokenPrint and Inji handlers, hooked in the constructor, then resize, split,
 * recolour, replace or hide individual output fields. The onMyNumberPrintIsPrintSetting override
 * uses the Hitokumi print option and DataManager counters to print, hide or mask a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Drawing; 
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37 
{
	class PrintYZRIUK_TEISEI : PrintClass
	{
		public PrintYZRIUK_TEISEI(string id_, DataManager dm_) : base(id_, dm_) { }

		/// <summary>
		/// Adds a single draw object; its rows are fetched as soon as ViewIndex is assigned.
		/// </summary>
		public override void SetSelectedItems(int item_)
		{
			DrawYZRIUK_TEISEI drawClass = new DrawYZRIUK_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
			drawClass.ViewIndex = item_;
			drawClasses.Add(drawClass);
		}

		public override void SetSelectedItems(bool[] items_)
		{
            // With nothing selected, one draw object for view index 1 is still added.
            if (items_.Length == 0)
            {
                DrawYZRIUK_TEISEI drawClass = new DrawYZRIUK_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
                drawClass.ViewIndex = 1;
                drawClasses.Add(drawClass);
            }
            else if (items_.Length > 0)
            {
                // One draw object is made per pass over the rows that GetPrintData keeps from
                // YZRIUK1.
                DataTable dt = ShiharaiTyosyoDrawClass.GetPrintData(items_, DataManager.T.Tables["YZRIUK1"]);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DrawYZRIUK_TEISEI drawClass = new DrawYZRIUK_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
                    // Because i is a ref argument, SetDrawClass can move it forward, consuming
                    // several rows for one draw object.
                    drawClasses.Add(ShiharaiTyosyoDrawClass.SetDrawClass(drawClass, dt, ref i));
                }
            }
		}

        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
        {
            base.SetSelectedItems(SelectItems_, ViewIdx_, TargetTeisei_);
        }

		#region "DrawClass"

		/// <summary>
		/// Draw object for YZRIUK1 rows; its field changes are applied through the judge and colour
		/// events.
		/// </summary>
		private class DrawYZRIUK_TEISEI : ShiharaiTyosyoDrawClass
		{
            public override PrintAction PrintAction
            {
                get { return this.printAction; }
                set
                {
                    this.printAction = value;
                    // Each PrintAction assignment also resets the log name to DocumentName without
                    // the （前回提出分） marker.
                    this.DocumentNameForLog = DocumentName.Replace("（前回提出分）", "");
                }
            }

			#region "公開プロパティ"
			/// <summary>
			/// Setter only; assigning it runs SetViewIndex.
			/// </summary>
			public int ViewIndex
			{
				set { SetViewIndex(value); }
			}
			#endregion

			#region "コンストラクタ"
			public DrawYZRIUK_TEISEI(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_) 
			{
				this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
				this.onInjiColor += new InjiColor(Inji);
			}
			#endregion

			#region "メソッド"
			public void SetViewIndex(int value_)
			{
				// MaxPageNo is set to 1 only if YZRIUK1 has any record.
				int rc = PrintUtility.RecordCount(this.DataManager.T.Tables["YZRIUK1"], string.Empty);
				if (this.DataManager != null && rc > 0)
				{
					this.MaxPageNo = 1;
				}
				// The four slots all reference the same array, e.g. value 3 gives the VIEWIDX = 3
				// rows in each slot.
				this.DataRows = new DataRow[4][];
				this.DataRows[0] = this.DataManager.T.Tables["YZRIUK1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
				this.DataRows[1] = this.DataRows[0];
				this.DataRows[2] = this.DataRows[0];
				this.DataRows[3] = this.DataRows[0];
			}

			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
                // Shared by the C114 and address cases below.
                int strSize = 0;
                
				switch (outrec_.FieldName.ToString())
				{
					case "YZRIUK_D_1_C115":
					case "YZRIUK_D_2_C115":
					case "YZRIUK_D_3_C115":
					case "YZRIUK_D_4_C115":
						Row rowConfigC115 = new Row();
						Cell cellConfigC115 = new Cell();
						cellConfigC115.MaxInt = 34;
						float charSpaceC115;
						float posYC115;
						// An unchanged result from LimitInputCheckStr at 34 means the normal 3.0
						// size with stretch 1.0; a changed result means 2.3 with stretch 1.2.
						if (outrec_.Text[0] == rowConfigC115.LimitInputCheckStr(cellConfigC115, outrec_.Text[0]))
						{
							charSpaceC115 = 3.0f;
							posYC115 = 1.0f;
						}
						else
						{
							charSpaceC115 = 2.3f;
							posYC115 = 1.2f;
						}
						// Only the size changes; the rest of the font is copied from the existing
						// one.
						outrec_.Font = new Font(outrec_.Font.FontFamily, charSpaceC115, outrec_.Font.Style, outrec_.Font.Unit,
											 outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
						outrec_.Stretch = posYC115;
						break;
					case "X_NENBUN":
						// When X_NENBUN is 1 the field shows 元 at size 3.7, shifted 0.2 units up.
						if (dm_["X_NENBUN"].I == 1)
						{
							outrec_.Text[0] = "元";

							outrec_.Font = new Font(outrec_.Font.FontFamily, 3.7f, outrec_.Font.Style, outrec_.Font.Unit,
											 outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);

							outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.2f,
														   outrec_.Range.Width, outrec_.Range.Height);
						}
						break;
                    case "YZRIUK_D_1_C191":
                    case "YZRIUK_D_2_C191":
                    case "YZRIUK_D_3_C191":
                    case "YZRIUK_D_4_C191":
                        // Stretch 1.5 applies only to values of at most 48 bytes; mbStrSplit at 48
                        // replaces the text either way.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 48)
                        {
                            outrec_.Stretch = 1.5f;
                        }
                        outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 48);                        
                        break;
					case "YZRIUK_D_1_C114":
					case "YZRIUK_D_2_C114":
					case "YZRIUK_D_3_C114":
					case "YZRIUK_D_4_C114":
					case "X_TYOSYUGIMUSYAADR":
                        strSize = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        // Up to 60 bytes uses 3.0 with stretch 1.0, 61 to 70 uses 2.6 with 1.1,
                        // e.g. 62 bytes gets 2.6; beyond 70 nothing is changed.
                        if (strSize <= 60)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 3f, outrec_.Font.Style, outrec_.Font.Unit,
                                                 outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = 1.0f;
						}
                        else if (strSize <= 70)
						{
							outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit,
                                                 outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = 1.1f;
						}
						break;
				}

				// 要素３ "17" fields show 無効分 only for value "1" or "3" while KKIHON_T_1_1_7 is
				// nonzero; the early return keeps them visible, and all other cases are hidden.
				if (outrec_.FieldName.要素３ == "17")
				{
                    if (dm_["KKIHON_T_1_1_7"].I != 0)
                    {
                        if (outrec_.Text[0] == "1" || outrec_.Text[0] == "3")
                        {
                            outrec_.Text[0] = "無効分";
                            return;
                        }
                    }
                    outrec_.IsPrint = false;
				}
			}

			private void Inji(ref OutRecClass outrec_)
			{
				switch (outrec_.FieldName.ToString())
				{
					case "YZRIUK_D_1_C19":
					case "YZRIUK_D_2_C19":
					case "YZRIUK_D_3_C19":
					case "YZRIUK_D_4_C19":
					case "YZRIUK_D_1_C17":
					case "YZRIUK_D_3_C17":
						// Only non-empty values turn red, and C17 only in groups 1 and 3.
						if (outrec_.Text[0] != "")
						{
							outrec_.Color = Color.Red;
						}
						break;
				}
			}
			protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
			{
				bool print1 = true;

				// The counter and limit depend on the Hitokumi option and which 枚１組 marker 個別判定要素
				// contains; when print1 stays true, IsPrint is not touched.
				if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == (int)HoteiConst.HITOKUMI.NONPRINTONE)
				{
					// 2人組のスペースの場合
					if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1)
					{
						print1 = DataManager[HoteiUtility.PRINT15].I < 3;
					}
					// 3人組のスペースの場合
					else if (outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1)
					{
						print1 = DataManager[HoteiUtility.PRINT15].I < 2;
					}
					// 4人組のスペースの場合
					else if (outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
					{
						// E.g. with ４枚１組, only a PRINT15 of 0 prints normally.
						print1 = DataManager[HoteiUtility.PRINT15].I < 1;
					}
					// 6人組のスペースの場合
					else
					{
						print1 = DataManager[HoteiUtility.PRINT15].I < 4;
					}
				}
				else if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == (int)HoteiConst.HITOKUMI.TWOTHREEPRINT)
				{
					// 2人組・4人組のスペースの場合
					if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1 || outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
					{
						// ２枚１組 or ４枚１組 allow PRINT16 of 0 only; other layouts allow 0 or 1.
						print1 = DataManager[HoteiUtility.PRINT16].I < 1;
					}
					// それ以外の場合
					else
					{
						print1 = DataManager[HoteiUtility.PRINT16].I < 2;
					}
				}
				else
				{
					// Any remaining option prints only when PRINT17 is 0.
					print1 = DataManager[HoteiUtility.PRINT17].I < 1;
				}

				if (!print1)
				{
					// A 支払受者 value of 13 characters after removing half- and full-width spaces
					// prints when PRINT21 is 1; a 支払者 value prints when PRINT22 is 1.
					if (outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 && DataManager[HoteiUtility.PRINT21].I == 1 &&
						outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
					{
						outrec_.IsPrint = true;
					}
					else if (outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1 && DataManager[HoteiUtility.PRINT22].I == 1)
					{
						outrec_.IsPrint = true;
					}
					else if (DataManager[HoteiUtility.PRINT18].I == 0)
					{
						// PRINT18 at 0 hides the value; otherwise it is printed with digits
						// masked.
						outrec_.IsPrint = false;
					}
					else
					{
						// Digits are replaced one for one with *, so "0123" becomes "****".
						outrec_.Text[0] = Regex.Replace(outrec_.Text[0], "[0-9]", "*");
					}
				}
			}
			#endregion
		}
		#endregion
	}
}
