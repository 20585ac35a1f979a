/*
 * Builds print jobs from the SIYORY1 table. PrintSIYORY_TEISEI turns a selection into
 * DrawSIYORY_TEISEI objects and adds them to drawClasses, each tied to the HoteiPrn37.dll layout
 * and the shared DataManager. A draw object selects its rows from SIYORY1 by VIEWIDX, and its
 * ViewIndex setter fills DataRows. Handlers hooked in its constructor then adjust each output
 * record's text, font, stretch, visibility and colour by field name. The
 * onMyNumberPrintIsPrintSetting override decides from the Hitokumi option and DataManager counters
 * whether a value prints as is, is hidden or has its digits masked.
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
	class PrintSIYORY_TEISEI : PrintClass
	{
		public PrintSIYORY_TEISEI(string id_, DataManager dm_) : base(id_, dm_) { }

		/// <summary>
		/// Adds one draw object for a single view index; assigning ViewIndex loads its SIYORY1 rows
		/// at once.
		/// </summary>
		public override void SetSelectedItems(int item_)
		{
			DrawSIYORY_TEISEI drawClass = new DrawSIYORY_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
			drawClass.ViewIndex = item_;
			drawClasses.Add(drawClass);
		}

		public override void SetSelectedItems(bool[] items_)
		{
			// An empty selection still produces one draw object, fixed to view index 1, rather
			// than none.
			if (items_.Length == 0)
			{
				DrawSIYORY_TEISEI drawClass = new DrawSIYORY_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
				drawClass.ViewIndex = 1;
				drawClasses.Add(drawClass);
			}
			else if (items_.Length > 0)
			{
				// GetPrintData narrows SIYORY1 to the selected items, and the loop builds draw
				// objects from the resulting rows.
				DataTable dt = ShiharaiTyosyoDrawClass.GetPrintData(items_, DataManager.T.Tables["SIYORY1"]);
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					DrawSIYORY_TEISEI drawClass = new DrawSIYORY_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
					// i is passed by ref, so SetDrawClass can advance the loop index and fewer
					// draw objects than rows may be made.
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
		/// Draw object for SIYORY1 rows, with field-level adjustments made through the judge and
		/// colour events.
		/// </summary>
		private class DrawSIYORY_TEISEI : ShiharaiTyosyoDrawClass
		{
            public override PrintAction PrintAction
            {
                get { return this.printAction; }
                set
                {
                    this.printAction = value;
                    // The log name is DocumentName with any （前回提出分） marker removed, and it is
                    // recomputed on every PrintAction assignment.
                    this.DocumentNameForLog = DocumentName.Replace("（前回提出分）", "");
                }
            }

			#region "公開プロパティ"
			/// <summary>
			/// Write-only; the value is not kept, it only triggers SetViewIndex.
			/// </summary>
			public int ViewIndex
			{
				set { SetViewIndex(value); }
			}
			#endregion


			#region "コンストラクタ"
			public DrawSIYORY_TEISEI(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_) 
			{
				// Both handlers run per output record through the base class events, so field
				// changes here take effect without overriding the draw loop.
				this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
				this.onInjiColor += new InjiColor(Inji);
			}
			#endregion

			#region "メソッド"
			private void SetViewIndex(int value_)
			{
				int rc = PrintUtility.RecordCount(this.DataManager.T.Tables["SIYORY1"], string.Empty);
				// MaxPageNo becomes 1 only when SIYORY1 has records; otherwise the base value
				// stays.
				if (this.DataManager != null && rc > 0)
				{
					this.MaxPageNo = 1;
				}
				// All four slots share the one selected array; for example, value 2 puts the rows
				// with VIEWIDX = 2 in every slot.
				this.DataRows = new DataRow[4][];
				this.DataRows[0] = this.DataManager.T.Tables["SIYORY1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
				this.DataRows[1] = this.DataRows[0];
				this.DataRows[2] = this.DataRows[0];
				this.DataRows[3] = this.DataRows[0];
			}

			//背景文字色かOutRecClassのfiledNameとかで条件分けで単に変更する場合
			//JyokenPrintメソッド内の条件文に加えwhenブロックを書くのみで意味ある
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				float charSpace = 0.0f;
				float posY = 0.0f;

				switch (outrec_.FieldName.ToString())
				{
					case "SIYORY_D_1_C122":
					case "SIYORY_D_1_C132":
					case "SIYORY_D_1_C142":
					case "SIYORY_D_1_C152":
					case "SIYORY_D_1_C162":
					case "SIYORY_D_2_C122":
					case "SIYORY_D_2_C132":
					case "SIYORY_D_2_C142":
					case "SIYORY_D_2_C152":
					case "SIYORY_D_2_C162":
					case "SIYORY_D_3_C122":
					case "SIYORY_D_3_C132":
					case "SIYORY_D_3_C142":
					case "SIYORY_D_3_C152":
					case "SIYORY_D_3_C162":
					case "SIYORY_D_4_C122":
					case "SIYORY_D_4_C132":
					case "SIYORY_D_4_C142":
					case "SIYORY_D_4_C152":
					case "SIYORY_D_4_C162":

						// Joins a multi-line value into a single line, e.g. {"12","34"} becomes
						// {"1234"}.
						if (outrec_.Text.Length > 1)
						{
							outrec_.Text = new string[] { string.Join("", outrec_.Text) };
						}
						break;
					case "SIYORY_D_1_C115":
					case "SIYORY_D_2_C115":
					case "SIYORY_D_3_C115":
					case "SIYORY_D_4_C115":
						Row rowConfig = new Row();
						Cell cellConfig = new Cell();
						cellConfig.MaxInt = 34;
						// If LimitInputCheckStr with a limit of 34 returns the same text, size 3.0
						// and stretch 1.0 are used; any change selects the smaller 2.3 with
						// stretch 1.2.
						if (outrec_.Text[0] == rowConfig.LimitInputCheckStr(cellConfig, outrec_.Text[0]))
						{
							charSpace = 3.0f;
							posY = 1.0f;
						}
						else
						{
							charSpace = 2.3f;
							posY = 1.2f;
						}
						// The font is rebuilt with only its size changed; family, style, unit and
						// GDI settings are carried over.
						outrec_.Font = new Font(outrec_.Font.FontFamily, charSpace, outrec_.Font.Style, outrec_.Font.Unit,
											 outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
						outrec_.Stretch = posY;
						break;
					case "X_NENBUN":
						// When X_NENBUN is 1 the text becomes 元, drawn at 3.6 and moved up 0.2
						// units.
						if (dm_["X_NENBUN"].I == 1)
						{
							outrec_.Text[0] = "元";

							outrec_.Font = new Font(outrec_.Font.FontFamily, 3.6f, outrec_.Font.Style, outrec_.Font.Unit,
											 outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);

							outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.2f,
														   outrec_.Range.Width, outrec_.Range.Height);
						}
						break;
					case "SIYORY_D_1_C114":
					case "SIYORY_D_2_C114":
					case "SIYORY_D_3_C114":
					case "SIYORY_D_4_C114":
					case "X_TYOSYUGIMUSYAADR":
						int strSize = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
						// The byte size picks the font: up to 60 gives 3.0/1.0, 61 to 70 gives
						// 2.6/1.1, e.g. 65 bytes gets 2.6; over 70 leaves font and stretch as they
						// were.
						if (strSize <= 60)
						{
							charSpace = 3f;
							posY = 1.0f;
							outrec_.Font = new Font(outrec_.Font.FontFamily, charSpace, outrec_.Font.Style, outrec_.Font.Unit,
                                                 outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = posY;
						}
						else if (strSize <= 70)
						{
							charSpace = 2.6f;
							posY = 1.1f;
							outrec_.Font = new Font(outrec_.Font.FontFamily, charSpace, outrec_.Font.Style, outrec_.Font.Unit,
                                                 outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = posY;
						}
						break;
                    case "SIYORY_D_1_C181":
                    case "SIYORY_D_2_C181":
                    case "SIYORY_D_3_C181":
                    case "SIYORY_D_4_C181":
                        // Values of up to 48 bytes get stretch 1.5; in every case the text array
                        // is replaced by the result of mbStrSplit at 48.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 48)
                        {
                            outrec_.Stretch = 1.5f;
                        }
                        outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 48);                        
                        break;
				}

				// For fields whose 要素３ is "17", the text 無効分 is printed only when KKIHON_T_1_1_7
				// is nonzero and the value is "1" or "3"; the return skips the hide below, and
				// every other case is hidden.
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

			//背景文字色かOutRecClassのfiledNameとかで条件分けで単に変更する場合
			//Injiメソッド内の条件文に加えwhenブロックを書くのみで意味ある
			private void Inji(ref OutRecClass outrec_)
			{
				//赤字確認
				switch (outrec_.FieldName.ToString())
				{
					case "SIYORY_D_1_C19":
					case "SIYORY_D_2_C19":
					case "SIYORY_D_3_C19":
					case "SIYORY_D_4_C19":
					case "SIYORY_D_1_C17":
					case "SIYORY_D_3_C17":	
						// Red is applied only to non-empty values; C17 is checked only for groups
						// 1 and 3.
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

				// print1 says whether the value prints unchanged; the limit compared against a
				// DataManager counter depends on the Hitokumi option and the 枚１組 marker in 個別判定要素.
				if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == (int)HoteiConst.HITOKUMI.NONPRINTONE)
				{
					// 2人組のスペースの場合
					if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1)
					{
						// E.g. with ２枚１組, PRINT15 values 0 to 2 print normally, and 3 or more fall
						// through to the branch below.
						print1 = (DataManager[HoteiUtility.PRINT15].I < 3);
					}
					// 3人組のスペースの場合
					else if (outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1)
					{
						print1 = (DataManager[HoteiUtility.PRINT15].I < 2);
					}
					// 4人組のスペースの場合
					else if (outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
					{
						print1 = (DataManager[HoteiUtility.PRINT15].I < 1);
					}
					// 6人組のスペースの場合
					else
					{
						print1 = (DataManager[HoteiUtility.PRINT15].I < 4);
					}
				}
				else if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == (int)HoteiConst.HITOKUMI.TWOTHREEPRINT)
				{
					// 2人組・4人組のスペースの場合
					if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1 || outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
					{
						// Under TWOTHREEPRINT, PRINT16 is used: ２枚１組 or ４枚１組 print only at 0,
						// others at 0 or 1.
						print1 = (DataManager[HoteiUtility.PRINT16].I < 1);
					}
					// それ以外の場合
					else
					{
						print1 = (DataManager[HoteiUtility.PRINT16].I < 2);
					}
				}
				else
				{
					// Any other option uses PRINT17 and prints only when it is 0.
					print1 = (DataManager[HoteiUtility.PRINT17].I < 1);
				}

				if (!print1)
				{
					// A 支払受者 value that is 13 characters once half- and full-width spaces are
					// removed still prints when PRINT21 is 1; IsPrint is left untouched when
					// print1 is true.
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
						// With PRINT18 at 0 the value is hidden; any other PRINT18 value keeps it
						// visible but masked.
						outrec_.IsPrint = false;
					}
					else
					{
						// Each digit becomes *, e.g. "1234 5678" becomes "**** ****"; spaces and
						// other characters stay.
						outrec_.Text[0] = Regex.Replace(outrec_.Text[0], "[0-9]", "*");
					}
				}
			}
			#endregion
		}
		#endregion
	}
}
