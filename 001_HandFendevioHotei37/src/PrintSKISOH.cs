/*
 * Builds the pages for one print job and decides, field by field, what each page shows.
 * PrintSKISOH turns either one view index or a selection mask over KSYAIN1 rows into DrawSKISOH
 * objects, which it appends to drawClasses. The layout ID of each page ("SKISOH_1" or "SKISOH_2")
 * comes from X_NENBUN and the KOBETU2 column C1925. Each DrawSKISOH loads its KSYAIN1, KOBETU8,
 * KOBETU2 and KOBETU5 rows when its ViewIndex is set, and the callbacks registered in its
 * constructor read those rows. JyokenPrint, Zero and onMyNumberPrintIsPrintSetting then combine
 * configuration print options with row values to set visibility, text, font and stretch on each
 * OutRecClass.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Printing;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Interface;
using Hand.Fendevio.FendevioCipher;

using DB = Hand.Fendevio.Hotei37.DB;
 

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Collects one DrawSKISOH per printed employee into drawClasses, and each page's layout ID
    /// comes from GetDrawID.
    /// </summary>
    class PrintSKISOH :
        PrintClass
    {
        /// <summary>
        /// When true, the mask overload emits pages grouped in the order of the KSYAIN_D_1_C12 list
        /// and then the rows with blank C12. When false, pages follow KSYAIN1 VIEWIDX order.
        /// </summary>
        private bool isSortSyozoku;

        /// <summary>
        /// ID, set through the base constructor, is compared with "SKISOH_1" later to decide which
        /// C1925 value the mask overload keeps.
        /// </summary>
        public PrintSKISOH( string id_, DataManager dm_ , bool isSortSyozoku_)
            : base( id_, dm_)
        {
            isSortSyozoku = isSortSyozoku_;
        }

        /// <summary>
        /// Adds one page for one employee. item_ is a KSYAIN1 VIEWIDX, and that row's C1 is the
        /// VIEWIDX of the KOBETU2 row whose C1925 picks the layout. Each Select(...)[0] needs at
        /// least one matching row.
        /// </summary>
        public override void SetSelectedItems( int item_ )
        {
            
            DB.KSYAIN1Row syain1 = (DB.KSYAIN1Row)DataManager.T.Tables["KSYAIN1"].Select( string.Format("VIEWIDX = {0}", item_ ) )[0] ;
            DB.KOBETU2Row kobetu2 = (DB.KOBETU2Row)DataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", syain1.C1))[0];

			DrawSKISOH skisoh = new DrawSKISOH(GetDrawID(kobetu2.C1925), "HoteiPrn37.dll", DataManager);

            // The KSYAIN1 index item_ is passed, not C1, because SetViewIndex follows C1 from the
            // KSYAIN1 row to the KOBETU tables itself.
            skisoh.ViewIndex = item_;
            drawClasses.Add( skisoh );
        }

        /// <summary>
        /// Position j of items_ marks the j-th KSYAIN1 row in VIEWIDX order, counted after the year
        /// filter below. An empty mask produces a single page at view index 1 instead.
        /// </summary>
        public override void SetSelectedItems( bool[] items_ )
        {
            if( items_.Length != 0 )
            {
                // An empty filter with sort "VIEWIDX" returns every KSYAIN1 row in ascending
                // VIEWIDX, which is the order items_ is matched against.
                System.Data.DataRow[] ksyain1Rows = DataManager.T.Tables["KSYAIN1"].Select(string.Empty, "VIEWIDX");

                // For X_NENBUN of 7 or less, only employees whose KOBETU2 C1925 fits this print's
                // ID are kept: 1 for "SKISOH_1" and 0 for any other ID. kobetu2Row[i] is read
                // beside ksyain1Rows[i], so the sorted KOBETU2 rows must be in the same order and
                // at least as many.
                if( DataManager[ "X_NENBUN" ].I <= 7 )
                {
                    System.Data.DataRow[]  kobetu2Row  = HoteiUtility.GetSortKOBETU( DataManager, "2" );
                    List<System.Data.DataRow> ksyain1sList = new List< System.Data.DataRow >();

                    if( this.ID == "SKISOH_1" )
                    {
                        for( int i = 0; i < ksyain1Rows.Length; i++ )
                        {
                            if( ( (DB.KOBETU2Row)kobetu2Row[i] ).C1925 == 1 )
                            {
                                ksyain1sList.Add( ksyain1Rows[i] );
                            }
                        }
                    }
                    else
                    {
                        for( int i = 0; i < ksyain1Rows.Length; i++ )
                        {
                            if( ( (DB.KOBETU2Row)kobetu2Row[i] ).C1925 == 0 )
                            {
                                ksyain1sList.Add( ksyain1Rows[i] );
                            }
                        }
                    }

                    // From here on, items_[j] refers to the j-th kept row, not the j-th row of the
                    // whole table.
                    ksyain1Rows = ksyain1sList.ToArray();
                }
               
                if (isSortSyozoku)
                {
                    // Rows of lstSyozoku from index 2 upward are matched on column 0 against each
                    // employee's C12; rows 0 and 1 are not compared.
                    string[ , ] lstSyozoku = ListManager.GetList( DataManager, "KSYAIN_D_1_C12", "" );

                    // The list is the outer loop and the mask the inner one, so pages come out
                    // grouped by list order. For example, list entries A at row 2 and B at row 3
                    // with selected employees whose C12 are B, A, A give pages for the two A
                    // employees first, then the B one.
                    for ( int i = 2 , cntI = lstSyozoku.GetLength(0) ; i < cntI ; i++ )
                    {
                        for ( int j = 0 ; j < items_.Length ; j++ )
                        {
                            if (items_[j] &&
                                ksyain1Rows[j]["C12"].ToString() == lstSyozoku[i, 0])
                            {
                                // Same lookup as the single-item overload: the employee's C1 finds
                                // the KOBETU2 row whose C1925 picks the layout.
                                DB.KOBETU2Row kobetu2 = (DB.KOBETU2Row)DataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", ksyain1Rows[j]["C1"]))[0];
                                DrawSKISOH skisoh = new DrawSKISOH(GetDrawID(kobetu2.C1925), "HoteiPrn37.dll", DataManager);

                                skisoh.ViewIndex = (int)ksyain1Rows[j]["VIEWIDX"];
                                drawClasses.Add(skisoh);
                            }
                        }
                    }

                    // Selected employees with blank C12 match no list entry above, so they are
                    // added after all grouped pages. A selected employee whose non-blank C12 is
                    // absent from the list gets no page in this branch.
                    for (int j = 0; j < items_.Length; j++)
                    {
                        if ( items_[j] && ksyain1Rows[j]["C12"].ToString() == "")
                        {
                            DB.KOBETU2Row kobetu2 = (DB.KOBETU2Row)DataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", ksyain1Rows[j]["C1"]))[0];
                            DrawSKISOH skisoh = new DrawSKISOH(GetDrawID(kobetu2.C1925), "HoteiPrn37.dll", DataManager);

                            skisoh.ViewIndex = (int)ksyain1Rows[j]["VIEWIDX"];
                            drawClasses.Add(skisoh);
                        }
                    }
                }
                else
                {
                    // Unsorted mode gives one page per selected position, in VIEWIDX order.
                    for (int i = 0; i < items_.Length; i++)
                    {
                        if ( items_[i])
                        {
                            DB.KOBETU2Row kobetu2 = (DB.KOBETU2Row)DataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", ksyain1Rows[i]["C1"]))[0];
                            DrawSKISOH skisoh = new DrawSKISOH(GetDrawID(kobetu2.C1925), "HoteiPrn37.dll", DataManager);

                            skisoh.ViewIndex = (int)ksyain1Rows[i]["VIEWIDX"];
                            drawClasses.Add(skisoh);
                        }
                    }
                }
            }
            else
            {
                // GetDrawID(0) always returns "SKISOH_2", because "SKISOH_1" needs a non-zero
                // argument.
                DrawSKISOH skisoh = new DrawSKISOH(GetDrawID(0), "HoteiPrn37.dll", DataManager);

                skisoh.ViewIndex = 1;
                drawClasses.Add(skisoh);
            }
        }

		/// <summary>
		/// Returns "SKISOH_1" only when X_NENBUN is 7 or less and C1925 is non-zero. For example,
		/// X_NENBUN 7 with C1925 1 gives "SKISOH_1", while X_NENBUN 8 gives "SKISOH_2" whatever
		/// C1925 holds.
		/// </summary>
		private string GetDrawID(byte kobetu2C1925_)
		{
			if (DataManager["X_NENBUN"].I <= 7 && kobetu2C1925_ != 0)
			{
				return "SKISOH_1";
			}
			else
			{
				return "SKISOH_2";
			}
		}
        /// <summary>
        /// One printable form for one employee. DataRows[0] to DataRows[3] hold the KSYAIN1,
        /// KOBETU8, KOBETU2 and KOBETU5 rows, and the hooks below index the last three by record
        /// number.
        /// </summary>
        class DrawSKISOH : DrawClass
        {
            public override System.Drawing.Printing.PrintAction PrintAction
            {
                get
                {
                    return this.printAction;
                }

                // Besides storing the action, picks the document name used for logging from ID.
                // "SKISOH_1" gets the title that includes 定額減税, and every other ID gets the title
                // that includes 特定親族特別控除.
                set
                {
                    this.printAction = value;
                    if( this.ID == "SKISOH_1")
                    {
                        this.DocumentNameForLog = "給与所得者の基礎控除申告書 兼 給与所得者の配偶者控除等申告書 兼 年末調整に係る定額減税のための申告書 兼 所得金額調整控除申告書";
                    }
                    else
                    {
                        this.DocumentNameForLog = "給与所得者の基礎控除申告書 兼 給与所得者の配偶者控除等申告書 兼 給与所得者の特定親族特別控除申告書 兼 所得金額調整控除申告書";
                    }
                }
            }

            /// <summary>
            /// Write-only; each assignment reloads DataRows and, in the found case, MaxPageNo
            /// through SetViewIndex.
            /// </summary>
            public int ViewIndex
            {
                set
                {
                    this.SetViewIndex( value );
                }
            }

            /// <summary>
            /// Hooks JyokenPrint, GetMynumber and Zero onto the base class events. JyokenPrint and
            /// Zero read DataRows, so ViewIndex has to be set before they run.
            /// </summary>
            public DrawSKISOH( string id_ , string printdll_, DataManager dm_ )
                : base( id_, printdll_, dm_ )
            {
                this.onJudgeJyoken += new judgeJyoken( JyokenPrint );
                this.onGetMynumber += new InvokeGetMynumber(GetMynumber);
                this.onJyokenZero += new JyokenZero(Zero);
            }

            /// <summary>
            /// value_ is first looked up as a KSYAIN1 VIEWIDX. If a row is found, its C1 becomes
            /// the VIEWIDX for KOBETU8, KOBETU2 and KOBETU5. If not, value_ itself is used for
            /// those tables and the method returns before MaxPageNo is computed, leaving it
            /// unchanged.
            /// </summary>
            public void SetViewIndex( int value_ )
            {
                // A fresh array on every call, so rows from an earlier view index are not kept.
                this.DataRows = new DataRow[ 4 ][];

                this.DataRows[0] = this.DataManager.T.Tables[ "KSYAIN1" ].Select( "VIEWIDX = " + value_.ToString() );

                if ( this.DataRows[0].Length == 0 )
                {
                    this.DataRows[1] = this.DataManager.T.Tables[ "KOBETU8" ].Select( "VIEWIDX = " + value_.ToString() );
                    this.DataRows[2] = this.DataManager.T.Tables[ "KOBETU2" ].Select( "VIEWIDX = " + value_.ToString() );
                    this.DataRows[3] = this.DataManager.T.Tables[ "KOBETU5" ].Select( "VIEWIDX = " + value_.ToString() );

                    return;
                }
                else
                {
                    this.DataRows[1] = this.DataManager.T.Tables[ "KOBETU8" ].Select( "VIEWIDX = " + this.DataRows[0][0]["C1"].ToString() );
                    this.DataRows[2] = this.DataManager.T.Tables[ "KOBETU2" ].Select( "VIEWIDX = " + this.DataRows[0][0]["C1"].ToString() );
                    this.DataRows[3] = this.DataManager.T.Tables[ "KOBETU5" ].Select( "VIEWIDX = " + this.DataRows[0][0]["C1"].ToString() );
                }

                // Starts at one page. Only "SKISOH_2" with a non-zero KOBETU5 C1051 can get more,
                // and in that case DataRows[2][0] and DataRows[3][0] must exist.
                this.MaxPageNo = 1;
                if( this.ID == "SKISOH_2" )
                {
                    if ( ( (DB.KOBETU5Row) DataRows[3][0] ).C1051 != 0 )
                    {
                        // Counts how many of the ten KOBETU2 columns C449 to C629, in steps of 20,
                        // hold exactly "特定親族".
                        int cnt = 0;
                        DB.KOBETU2Row  kobetu2Row = (DB.KOBETU2Row)DataRows[2][0];

                        if( kobetu2Row.C449 == "特定親族" ) { cnt++; }
                        if( kobetu2Row.C469 == "特定親族" ) { cnt++; }
                        if( kobetu2Row.C489 == "特定親族" ) { cnt++; }
                        if( kobetu2Row.C509 == "特定親族" ) { cnt++; }
                        if( kobetu2Row.C529 == "特定親族" ) { cnt++; }
                        if( kobetu2Row.C549 == "特定親族" ) { cnt++; }
                        if( kobetu2Row.C569 == "特定親族" ) { cnt++; }
                        if( kobetu2Row.C589 == "特定親族" ) { cnt++; }
                        if( kobetu2Row.C609 == "特定親族" ) { cnt++; }
                        if( kobetu2Row.C629 == "特定親族" ) { cnt++; }

                        // Pages are ceil(cnt / 2) with a floor of 1: cnt 0, 1 or 2 gives 1 page, 3
                        // gives 2, and 10 gives 5. JyokenPrint uses this value to show the page
                        // number fields and the per-page 特定親族 fields.
                        this.MaxPageNo = Math.Max( 1, (int)Math.Ceiling( (double)cnt / 2 ) );
                    }
                }
            }

            /// <summary>
            /// Returns false for every field unless the HaigusyaGoukei option is 1. Otherwise it
            /// answers from the current record for a fixed set of fields, and returns false for all
            /// the rest.
            /// </summary>
            private bool Zero( FieldNameClass fieldname_ , DataManager dm_, int recno_ )
            {
                if( ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.HaigusyaGoukei != 1 )
                {
                    return false;
                }

                switch( fieldname_.ToString() )
                {
                    case "KOBETU_D_2_C1902":
                        // The (decimal) unboxing requires C1901, and C1922 below, to be stored as
                        // decimal. Any other stored type throws instead of comparing.
                        return (decimal)DataRows[1][recno_]["C1901"] != 0;
                    case "KOBETU_D_2_C1923":
                        return (decimal)DataRows[1][recno_]["C1922"] != 0;
                    case "KOBETU_D_2_C1904": case "KOBETU_D_2_C1912":
                        return this.IsConditions1ForZeroPrinting( recno_ );
					case "KOBETU_D_2_C1925":
						return this.IsConditions2ForZeroPrinting(recno_);
                    case "KOBETU_D_2_C1947":
                        return this.IsPrintingC1940( recno_ );
                    // For the ten slot fields C2012, C2032 … C2192, the KOBETU8 column whose
                    // number is 要素３ minus 10 is tested for non-blank text. If 要素３ holds 2032,
                    // column C2022 is read.
                    case "KOBETU_D_2_C2012": case "KOBETU_D_2_C2032": case "KOBETU_D_2_C2052": case "KOBETU_D_2_C2072":
                    case "KOBETU_D_2_C2092": case "KOBETU_D_2_C2112": case "KOBETU_D_2_C2132": case "KOBETU_D_2_C2152": case "KOBETU_D_2_C2172": case "KOBETU_D_2_C2192":
                        return this.DataRows[1][recno_][string.Format("C{0}", int.Parse( fieldname_.要素３) - 10 )].ToString() != "";
                    default:
                        return false;
                }
            }


            /// <summary>
            /// ゼロ出力条件
            /// 	C1051 = 1
            /// 	C1952 = 0
            /// 	C1901 ≠ 0
            /// </summary>
            /// <param name="recordNo"></param>
            /// <returns></returns>
            private bool IsConditions1ForZeroPrinting(int recordNo)
            {
                // A record number past either array yields null here, and the check below then
                // returns false instead of throwing.
                DB.KOBETU8Row kobetu8 = (this.DataRows[1].Length > recordNo) ? (DB.KOBETU8Row)this.DataRows[1][recordNo] : null;
                DB.KOBETU5Row kobetu5 = (this.DataRows[3].Length > recordNo) ? (DB.KOBETU5Row)this.DataRows[3][recordNo] : null;
                if( kobetu8 == null || kobetu5 == null )
                {
                    return false;
                }

                return ( kobetu5.C1051 == 1 ) &&
                       ( kobetu8.C1952 == 0 ) &&
                       ( kobetu8.C1901 != 0 );
            }

			/// <summary>
			/// 特定親族特別控除申告書の出力条件(前画面に支払者氏名なしを除く)
			/// </summary>
			/// <param name="recordNo"></param>
			/// <returns></returns>
			private bool IsConditions2ForZeroPrinting(int recordNo)
			{
				// Checked first, so a record past the KOBETU8 rows returns false before the row is
				// cast.
				if (this.DataRows[1].Length <= recordNo)
				{
					return false;
				}
				return (((DB.KOBETU8Row)this.DataRows[1][recordNo]).C1914 != "");
			}

            /// <summary>
            /// 所得金額調整控除申告書の出力条件が揃っているか
            /// </summary>
            /// <param name="recordNo"></param>
            /// <returns></returns>
            bool IsPrintingConditionsForShotokuKingakuTyouseiKoujoShinkokusho(int recordNo)
            {
                // With HaigusyaGoukei 0 this always passes. Otherwise it passes when TyouseiKoujo
                // is not 1, or when a KOBETU5 row exists and its C1047 is non-zero. && binds
                // tighter than ||, so the length check only guards the C1047 read.
                if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.HaigusyaGoukei == 0)
                {
                    return true;
                }
                else
                {
                    return (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.TyouseiKoujo != 1
                            || DataRows[3].Length > recordNo &&
                             ((DB.KOBETU5Row)DataRows[3][recordNo]).C1047 != 0);
                }
            }

            /// <summary>
            /// Adds a non-empty KOBETU8 C1940 to the condition above. The KOBETU8 row is indexed
            /// directly, so recordNo must be within DataRows[1].
            /// </summary>
            bool IsPrintingC1940(int recordNo)
            {
                return IsPrintingConditionsForShotokuKingakuTyouseiKoujoShinkokusho(recordNo) && !string.IsNullOrEmpty(this.DataRows[1][recordNo]["C1940"].ToString());
            }

            private void JyokenPrint( ref OutRecClass outrec_, DataManager dm_, int recno_ )
            {
                // Each row is null when recno_ is past its array, and the cases below that read a
                // row test it for null first.
                DB.KOBETU8Row kobetu8 = (this.DataRows[1].Length > recno_)? (DB.KOBETU8Row)this.DataRows[1][recno_] : null;
                DB.KOBETU2Row kobetu2 = (this.DataRows[2].Length > recno_) ? (DB.KOBETU2Row)this.DataRows[2][recno_] : null;
                DB.KOBETU5Row kobetu5 = (this.DataRows[3].Length > recno_) ? (DB.KOBETU5Row)this.DataRows[3][recno_] : null;

                //SPECIAL（判定用だが判定用だと使われていないので、個別で出力制御使う） 
                if (outrec_.Jyoken.個別判定要素 == "ページ数")
                {
                    // A field whose condition is "ページ数" is hidden on single-page forms.
                    if( this.MaxPageNo == 1 )
                    {
                        outrec_.IsPrint = false;
                    }
                }

                // A condition containing "特定親族" carries a page number after a ';'. For example,
                // "特定親族;2" prints only when CurPageNo is 2. Split(';')[1] needs the ';' to be
                // present, and a part after it that is not a number leaves IsPrint unchanged.
                if (outrec_.Jyoken.個別判定要素.IndexOf("特定親族") >= 0)
                {
                    int cpN;

                    if (int.TryParse(outrec_.Jyoken.個別判定要素.Split(';')[1], out cpN) && this.CurPageNo != cpN)
                    {
                        outrec_.IsPrint = false;
                    }
                }

                //JYOKEN
                ConfigManager config = ConfigManager.GetInstance();
                int nenbun = dm_["X_NENBUN"].I;

                // This switch runs after the two checks above, and cases that assign IsPrint
                // directly replace whatever those checks set.
                switch (outrec_.FieldName.ToString())
                {
                    case "PRINT_PageNo":
                        outrec_.Text[0] = this.CurPageNo.ToString();
                        // Page numbers show only on multi-page forms, so single-page forms print
                        // no "1 / 1".
                        outrec_.IsPrint = (this.MaxPageNo > 1);
                        break;
                    case "PRINT_MaxPageNo":
                        outrec_.Text[0] = this.MaxPageNo.ToString();
                        outrec_.IsPrint = (this.MaxPageNo > 1);
                        break;
                    case "PRINT_NEN1":
                        // Prints nenbun plus 24; for example, nenbun 7 prints "31".
                        outrec_.Text[0] = (nenbun + 24).ToString();
                        break;
                    case "PRINT_NENGO2":
                        // The character chosen flips when nenbun + 8 reaches 32: nenbun 23 gives
                        // 31 and 平, while nenbun 24 gives 32 and 令.
                        outrec_.Text[0] = (nenbun + 8) < 32 ? "平" : "令";
                        break;
                    case "PRINT_NEN2":
                        // Subtracts 30 once nenbun + 8 reaches 32, so nenbun 7 prints 15 and
                        // nenbun 25 prints 3.
                        outrec_.Text[0] = (nenbun + 8 - ((nenbun + 8) < 32 ? 0 : 30)).ToString();
                        break;
                    case "PRINT_TOKUTEISHINZOKU":
                        // Writes Text[1] and leaves Text[0] as it was. The range runs from year
                        // nenbun + 8 to nenbun + 12 with the same 32/30 rule. For example, nenbun
                        // 7 gives "(平15.1.2生～平19.1.1生)" and nenbun 22 gives "(平30.1.2生～令4.1.1生)".
                        outrec_.Text[1] = string.Format("({0}{1}.1.2生～{2}{3}.1.1生)",
                            (nenbun + 8) < 32 ? "平" : "令",
                            (nenbun + 8) < 32 ? (nenbun + 8) : (nenbun + 8 - 30),
                            (nenbun + 12) < 32 ? "平" : "令",
                            (nenbun + 12) < 32 ? (nenbun + 12) : (nenbun + 12 - 30));
                        break;
                    case "PRINT_SOUINAI":
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.Souinai == 1);
                        break;
                    case "PRINT_OUIN":
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.Ouin == 1);
                        break;
                    case "X_TYOSYUGIMUSYAADR":
                        {
                            // Sizes the address by its byte size from GetStringByteSize. 48 or
                            // less gets the larger font, 49 to 64 a smaller font with more
                            // stretch, and anything longer keeps the layout's font. "SKISOH_1" and
                            // "SKISOH_2" use slightly different values. A new Font is built
                            // because a System.Drawing Font's size cannot be changed in place.
                            int result = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (result <= 48)
                            {
                                if (this.ID == "SKISOH_1")
                                {
                                    // Copies family, style, unit, character set and vertical flag
                                    // from the layout font, so only the size changes.
                                    var font = new Font(outrec_.Font.FontFamily, 2.3f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                    outrec_.Font = font;
                                    outrec_.Stretch = 1.2f;
                                }
                                else
                                {
                                    var font = new Font(outrec_.Font.FontFamily, 2.2f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                    outrec_.Font = font;
                                    outrec_.Stretch = 1.25f;
                                }
                            }
                            else if (result <= 64)
                            {
                                if (this.ID == "SKISOH_1")
                                {
                                    var font = new Font(outrec_.Font.FontFamily, 1.7f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                    outrec_.Font = font;
                                    outrec_.Stretch = 1.6f;
                                }
                                else
                                {
                                    var font = new Font(outrec_.Font.FontFamily, 1.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                    outrec_.Font = font;
                                    outrec_.Stretch = 1.7f;
                                }
                            }
                            break;
                        }
                    case "KSYAIN_D_1_C14":
                        // With the Anatanoshimei option at 0 the name is hidden; with any other
                        // value the layout's visibility is kept.
                        if (config.Setting.HoteiSetting.PrintOption.Anatanoshimei == 0)
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KSYAIN_D_1_C18":
                        {
                            // Joins every Text part into one line before measuring, so the size
                            // test sees the full length. For example, {"ab","cd"} becomes
                            // {"abcd"}.
                            string result = string.Join("", outrec_.Text);
                            outrec_.Text = new string[] { result };
                            int result2 = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (result2 <= 48)
                            {
                                var font = new Font(outrec_.Font.FontFamily, 2.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Font = font;
                                outrec_.Stretch = 1f;
                            }
                            else if (result2 <= 64)
                            {
                                var font = new Font(outrec_.Font.FontFamily, 2.4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Font = font;
                                outrec_.Stretch = 1.1f;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C1901":
                    case "KOBETU_D_2_C1902":
                    case "KOBETU_D_2_C1903":
                    case "KOBETU_D_2_C1904":
                        // These fields need HaigusyaGoukei 1 and a KOBETU8 row whose C1952 is 0.
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.HaigusyaGoukei == 1 && kobetu8 != null && kobetu8.C1952 == 0);
                        break;
                    case "KOBETU_D_2_C1911":
                    case "KOBETU_D_2_C1912":
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.HaigusyaGoukei == 1);
                        break;
                    case "KOBETU_D_2_C1905":
                    case "KOBETU_D_2_C1906":
                    case "KOBETU_D_2_C1907":
                    case "KOBETU_D_2_C1961":
                    case "KOBETU_D_2_C1962":
                    case "KOBETU_D_2_C1909":
                    case "KOBETU_D_2_C1910":
                    case "KOBETU_D_2_C1981":
                    case "KOBETU_D_2_C1982":
                    case "KOBETU_D_2_C1983":
                    case "KOBETU_D_2_C1984":
                    case "KOBETU_D_2_C1985":
                    case "KOBETU_D_2_C1986":
                    case "KOBETU_D_2_C1987":
                    case "KOBETU_D_2_C1988":
                    case "KOBETU_D_2_C1989":
                    case "KOBETU_D_2_C1990":
                    case "KOBETU_D_2_C1991":
                    case "KOBETU_D_2_C1926":
                    case "KOBETU_D_2_C1927":
                    case "KOBETU_D_2_C1928":
                    case "KOBETU_D_2_C1929":
                    case "KOBETU_D_2_C1993":
                    case "KOBETU_D_2_C1994":
                    case "KOBETU_D_2_C1995":
                    case "KOBETU_D_2_C1996":
                        // Each of these checkbox fields prints only when the KOBETU8 column named
                        // by Utility.GetColumnName for the field holds "○" and HaigusyaGoukei is
                        // 1. The (string) cast requires that column to hold a string.
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.HaigusyaGoukei == 1 && kobetu8 != null && (string)kobetu8[Utility.GetColumnName(((object)outrec_.FieldName).ToString())] == "○");
                        break;
                    case "KOBETU_D_2_C1914":
                        // Only resizes text that is already visible. Text of 20 bytes or less gets
                        // a 3-point font of the same family, with default style and unit.
                        if (outrec_.IsPrint == true && HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20)
                        {
                            var font = new Font(outrec_.Font.FontFamily, 3f);
                            outrec_.Font = font;
                            outrec_.Stretch = 1f;
                        }
                        break;
                    case "KOBETU_D_2_C1916":
                        // Seinengappi picks which of C1916 and C1971 prints: 0 shows C1916 and 1
                        // shows C1971.
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.Seinengappi == 0);
                        break;
                    case "KOBETU_D_2_C1971":
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.Seinengappi == 1);
                        break;
                    case "KOBETU_D_2_C1917":
                        // kobetu8 is null-checked here, as in the neighbouring cases.
                        if (config.Setting.HoteiSetting.PrintOption.Seinengappi == 1 && kobetu8 != null && kobetu8.C1972 != 0)
                        {
                            outrec_.Text[0] = kobetu8.C1972.ToString();
                        }
                        break;
                    case "KOBETU_D_2_C1915":
                        // Printed only when KOBETU8 C1952 and C1953 are both 0. Text containing
                        // CRLF is split on it, keeping empty lines. Otherwise mbStrSplit breaks it
                        // at 40.
                        if (kobetu8 != null && kobetu8.C1952 == 0 && kobetu8.C1953 == 0)
                        {
                            if (kobetu8.C1915.IndexOf("\r\n") > -1)
                            {
                                outrec_.Text = kobetu8.C1915.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                            }
                            else
                            {
                                outrec_.Text = HoteiUtility.mbStrSplit(kobetu8.C1915, 40);
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KOBETU_D_2_C1921":
                    case "KOBETU_D_2_C1930":
                    case "KOBETU_D_2_C1931":
                    case "KOBETU_D_2_C1932":
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.HaigusyaGoukei == 1);
                        break;
                    case "KOBETU_D_2_C1922":
                    case "KOBETU_D_2_C1923":
                    case "KOBETU_D_2_C1924":
                    case "KOBETU_D_2_C1925":
                        // Needs HaigusyaGoukei 1, a blank KOBETU2 C1517, and KOBETU8 C1952 and
                        // C1953 both 0. A missing row of either table hides the field.
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.HaigusyaGoukei == 1 && kobetu2 != null && kobetu2.C1517 == "" && kobetu8 != null && kobetu8.C1952 == 0 && kobetu8.C1953 == 0);
                        break;
                    case "KOBETU_D_2_C2004":
                    case "KOBETU_D_2_C2024":
                    case "KOBETU_D_2_C2044":
                    case "KOBETU_D_2_C2064":
                    case "KOBETU_D_2_C2084":
                    case "KOBETU_D_2_C2104":
                    case "KOBETU_D_2_C2124":
                    case "KOBETU_D_2_C2144":
                    case "KOBETU_D_2_C2164":
                    case "KOBETU_D_2_C2184":
                        // Era field for each slot; a hidden field stays hidden. The field is kept
                        // when its text is 平, or when Seinengappi is 1 and the KOBETU8 column
                        // numbered 要素３ plus 4 holds 平. A kept field is shown as 平成 and any other
                        // is hidden. If 要素３ is 2004, column C2008 is checked.
                        if (outrec_.IsPrint == true)
                        {
                            if (outrec_.Text[0] == "平" || (config.Setting.HoteiSetting.PrintOption.Seinengappi == 1 && kobetu8 != null && kobetu8[string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) + 4)].ToString() == "平"))
                            {
                                outrec_.Text[0] = "平成";
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    case "KOBETU_D_2_C2005":
                    case "KOBETU_D_2_C2025":
                    case "KOBETU_D_2_C2045":
                    case "KOBETU_D_2_C2065":
                    case "KOBETU_D_2_C2085":
                    case "KOBETU_D_2_C2105":
                    case "KOBETU_D_2_C2125":
                    case "KOBETU_D_2_C2145":
                    case "KOBETU_D_2_C2165":
                    case "KOBETU_D_2_C2185":
                        {
                            // Uses the same plus-4 column: with Seinengappi 1 and a non-zero value
                            // there, that value replaces the text. If 要素３ is 2005, C2009 is read.
                            // The (int) unboxing requires the column to be stored as int.
                            string columnName = string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) + 4);
                            if (config.Setting.HoteiSetting.PrintOption.Seinengappi == 1 && kobetu8 != null && (int)kobetu8[columnName] != 0)
                            {
                                outrec_.Text[0] = kobetu8[columnName].ToString();
                            }
                            break;
                        }
                    case "KOBETU_D_2_C2013":
                    case "KOBETU_D_2_C2033":
                    case "KOBETU_D_2_C2053":
                    case "KOBETU_D_2_C2073":
                    case "KOBETU_D_2_C2093":
                    case "KOBETU_D_2_C2113":
                    case "KOBETU_D_2_C2133":
                    case "KOBETU_D_2_C2153":
                    case "KOBETU_D_2_C2173":
                    case "KOBETU_D_2_C2193":
                        if (outrec_.IsPrint == true)
                        {
                            // Visible text is replaced by the pieces mbStrSplit makes at 40, for
                            // multi-line output.
                            outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 40);
                        }
                        break;
                    case "KOBETU_D_2_C2011":
                    case "KOBETU_D_2_C2031":
                    case "KOBETU_D_2_C2051":
                    case "KOBETU_D_2_C2071":
                    case "KOBETU_D_2_C2091":
                    case "KOBETU_D_2_C2111":
                    case "KOBETU_D_2_C2131":
                    case "KOBETU_D_2_C2151":
                    case "KOBETU_D_2_C2171":
                    case "KOBETU_D_2_C2191":
                    case "KOBETU_D_2_C2012":
                    case "KOBETU_D_2_C2032":
                    case "KOBETU_D_2_C2052":
                    case "KOBETU_D_2_C2072":
                    case "KOBETU_D_2_C2092":
                    case "KOBETU_D_2_C2112":
                    case "KOBETU_D_2_C2132":
                    case "KOBETU_D_2_C2152":
                    case "KOBETU_D_2_C2172":
                    case "KOBETU_D_2_C2192":
                    case "KOBETU_D_2_C2014":
                    case "KOBETU_D_2_C2034":
                    case "KOBETU_D_2_C2054":
                    case "KOBETU_D_2_C2074":
                    case "KOBETU_D_2_C2094":
                    case "KOBETU_D_2_C2114":
                    case "KOBETU_D_2_C2134":
                    case "KOBETU_D_2_C2154":
                    case "KOBETU_D_2_C2174":
                    case "KOBETU_D_2_C2194":
                        // Only narrows visibility: a hidden field stays hidden, and a shown one is
                        // kept only with HaigusyaGoukei 1.
                        if (outrec_.IsPrint == true)
                        {
                            outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.HaigusyaGoukei == 1);
                        }
                        break;
                    case "KOBETU_D_2_C1934":
                    case "KOBETU_D_2_C1935":
                    case "KOBETU_D_2_C1936":
                    case "KOBETU_D_2_C1937":
                        // Checkbox fields of the income adjustment section print when their
                        // KOBETU8 column holds "○" and that section's print condition passes.
                        outrec_.IsPrint = (kobetu8 != null && (string)kobetu8[Utility.GetColumnName(((object)outrec_.FieldName).ToString())] == "○" && IsPrintingConditionsForShotokuKingakuTyouseiKoujoShinkokusho(recno_));
                        break;
                    case "KOBETU_D_2_C1939":
                    case "KOBETU_D_2_C1944":
                    case "KOBETU_D_2_C1945":
                    case "KOBETU_D_2_C1946":
                    case "KOBETU_D_2_C1938":
                        outrec_.IsPrint = (IsPrintingConditionsForShotokuKingakuTyouseiKoujoShinkokusho(recno_));
                        break;
                    case "KOBETU_D_2_C1973":
                        // Needs Seinengappi 1, the section condition, and a non-zero KOBETU8
                        // C1974.
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.Seinengappi == 1 && IsPrintingConditionsForShotokuKingakuTyouseiKoujoShinkokusho(recno_) && kobetu8 != null && kobetu8.C1974 != 0);
                        break;
                    case "KOBETU_D_2_C1940":
                        outrec_.IsPrint = (IsPrintingConditionsForShotokuKingakuTyouseiKoujoShinkokusho(recno_));
                        if (outrec_.IsPrint == true)
                        {
                            if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20)
                            {
                                var font = new Font(outrec_.Font.FontFamily, 3f);
                                outrec_.Font = font;
                                outrec_.Stretch = 1f;
                            }
                        }
                        break;
                    case "KOBETU_D_2_C1941":
                        outrec_.IsPrint = (IsPrintingConditionsForShotokuKingakuTyouseiKoujoShinkokusho(recno_));
                        if (outrec_.IsPrint == true)
                        {
                            outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 40);
                        }
                        break;
                    case "KOBETU_D_2_C1942":
                        // C1942 and C1943 alternate on Seinengappi. With 0, C1942 shows. With 1,
                        // C1943 shows with KOBETU8 C1974 as its text, or is hidden when C1974 is 0
                        // or the row is missing.
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.Seinengappi == 0 && IsPrintingConditionsForShotokuKingakuTyouseiKoujoShinkokusho(recno_));
                        break;
                    case "KOBETU_D_2_C1943":
                        outrec_.IsPrint = (IsPrintingConditionsForShotokuKingakuTyouseiKoujoShinkokusho(recno_));
                        if (outrec_.IsPrint == true)
                        {
                            if (config.Setting.HoteiSetting.PrintOption.Seinengappi == 1)
                            {
                                if (kobetu8 != null && kobetu8.C1974 != 0)
                                {
                                    outrec_.Text[0] = kobetu8.C1974.ToString();
                                }
                                else
                                {
                                    outrec_.IsPrint = false;
                                }
                            }
                        }
                        break;
                    case "KOBETU_D_2_C1947":
                        // Close to the section helper but stricter: HaigusyaGoukei 0 hides this
                        // field here, and a TyouseiKoujo value other than 0 or 1 hides it as well.
                        outrec_.IsPrint = (config.Setting.HoteiSetting.PrintOption.HaigusyaGoukei == 1) && (config.Setting.HoteiSetting.PrintOption.TyouseiKoujo == 0 || (config.Setting.HoteiSetting.PrintOption.TyouseiKoujo == 1 && kobetu5 != null && kobetu5.C1047 != 0));
                        break;
                    case "KOBETU_D_8_C1956":
                        // Shown when KOBETU8 C1956 is 1, provided HaigusyaGoukei is 0 or the
                        // TyouseiKoujo test passes; otherwise hidden.
                        if (config.Setting.HoteiSetting.PrintOption.HaigusyaGoukei == 0)
                        {
                            outrec_.IsPrint = (kobetu8 != null && kobetu8.C1956 == 1);
                        }
                        else if (config.Setting.HoteiSetting.PrintOption.TyouseiKoujo == 0 || (config.Setting.HoteiSetting.PrintOption.TyouseiKoujo == 1 && kobetu5 != null && kobetu5.C1047 != 0))
                        {
                            outrec_.IsPrint = (kobetu8 != null && kobetu8.C1956 == 1);
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                }
            }
            #region 個人番号処理

            /// <summary>
            /// 個人番号情報の取得処理をオーバーライド
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="id_"></param>
            /// <param name="cipherD_"></param>
            /// <returns></returns>
            private string GetMynumber(ref OutRecClass outrec_, string id_, CipherDataManager cipherD_)
            {
                // Reads the number through HoteiUtility using this page's DataManager; only
                // KKIHON_T_3_1_1 gets the extra length check below.
                string myNumber = HoteiUtility.GetMynumber(ref outrec_, id_, this.DataManager);

                // [ BEGIN ] 桁数が13文字じゃないならブランクにする(2017/05/23)
                if (outrec_.FieldName.ToString() == "KKIHON_T_3_1_1" && myNumber.Length != 13)
                {
                    myNumber = string.Empty;
                }
                // [  END  ] 桁数が13文字じゃないならブランクにする(2017/05/23)

                return myNumber;
            }
            #region カスタマイズメソッド(movedEvent削除用)

            /// <summary>
            /// Starts by showing the field. For the number fields listed below, it hides the field
            /// when the linked KOBETU8 value is empty and otherwise masks it through
            /// MaskMynumberPRINT. The dependant fields use the PRINT14 setting and KKIHON_T_3_1_1
            /// uses PRINT13.
            /// </summary>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                outrec_.IsPrint = true;

                switch (outrec_.FieldName.ToString())
                {
                    case "KOBETU_D_2_C2015": case "KOBETU_D_2_C2035": case "KOBETU_D_2_C2055": case "KOBETU_D_2_C2075":
                    case "KOBETU_D_2_C2095": case "KOBETU_D_2_C2115": case "KOBETU_D_2_C2135": case "KOBETU_D_2_C2155": case "KOBETU_D_2_C2175": case "KOBETU_D_2_C2195":
                        if (recno_ < this.DataRows[1].Length)
                        {
                            // The linked column is numbered 要素３ minus 13, so if 要素３ is 2015, C2002
                            // is tested for a non-empty value.
                            if (string.IsNullOrEmpty(this.DataRows[1][recno_][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 13)].ToString()))
                            {
                                outrec_.IsPrint = false;
                            }
                            else
                            {
                                HoteiUtility.MaskMynumberPRINT(this.ID, ref outrec_, this.DataManager[HoteiUtility.PRINT14].I);
                            }
                        }
                        break;

                    case "KOBETU_D_3_C1502":
                        if (recno_ < this.DataRows[1].Length)
                        {
                            // Shown only when KOBETU8 C1914 is non-empty, the same test as
                            // IsConditions2ForZeroPrinting.
                            if (string.IsNullOrEmpty(this.DataRows[1][recno_]["C1914"].ToString()))
                            {
                                outrec_.IsPrint = false;
                            }
                            else
                            {
                                HoteiUtility.MaskMynumberPRINT(this.ID, ref outrec_, this.DataManager[HoteiUtility.PRINT14].I);
                            }
                        }
                        break;

                    case "KOBETU_D_2_C1948":
                        if (recno_ < this.DataRows[1].Length)
                        {
                            // Follows IsPrintingC1940, the rule Zero applies to C1947, so the
                            // number prints only when that section does.
                            if (this.IsPrintingC1940(recno_))
                            {
                                HoteiUtility.MaskMynumberPRINT(this.ID, ref outrec_, this.DataManager[HoteiUtility.PRINT14].I);
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;

                    case "KKIHON_T_3_1_1":
                        // The employee's own number is always shown and masked by the PRINT13
                        // setting, with no row condition.
                        HoteiUtility.MaskMynumberPRINT(this.ID, ref outrec_, this.DataManager[HoteiUtility.PRINT13].I);
                        break;
                }
            }
            #endregion
            #endregion
        }
    }
}
