/*
 * Turns a user's selection of correction records into page-drawing objects for printing, and
 * builds one-row tables that copy correction values from a source row into another table's column
 * layout. SetSelectedItems sends a form ID to a per-form builder. Each builder reads three
 * parallel lists (selection flags, view indices, correction labels) and groups the selected
 * records into pages. The grouping comes from the configured Hitokumi value, the form ID, or fixed
 * pairing. The builder then appends one drawing object per page to the caller's ArrayList. The
 * SET_ methods each create a fresh table, copy fields column by column, and return its rows, or
 * null when any step throws.
 */
#region using

using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Forms;
using Hand.Fendevio.Lambda.ListControl;
using Hand.Fendevio.Lambda.Security;
using Hand.Fendevio.Lambda.Printing;

using static Hand.Fendevio.Hotei37.PrintGENHYO;
using static Hand.Fendevio.Hotei37.PrintGENHYO_A5;
using static Hand.Fendevio.Hotei37.PrintHIKYJU;
using static Hand.Fendevio.Hotei37.PrintHIFUDO;
using static Hand.Fendevio.Hotei37.PrintHAITOU;
using static Hand.Fendevio.Hotei37.PrintHOUSYU;
using static Hand.Fendevio.Hotei37.PrintASSENN;
using static Hand.Fendevio.Hotei37.PrintSIYORY;
using static Hand.Fendevio.Hotei37.PrintTAISYK;
using static Hand.Fendevio.Hotei37.PrintYZRIUK;

#endregion

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 訂正業務コントローラ共用クラス
    /// </summary>
    public class TeiseiControlClass
    {
        /// <summary>
        /// 印刷対象をArrayListにバインドする
        /// </summary>
        /// <param name="SelectItems_">対象アイテム配列</param>
        /// <returns></returns>
        public static void SetSelectedItems(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses, bool isSortSyozoku_ = false)
        {
            // Dispatch is an exact string match on ID_. An ID not listed here adds nothing to
            // drawClasses and raises no error. Only the two GENHYO builders receive
            // isSortSyozoku_; the other forms never see it. The caller can detect that nothing was
            // printed only by counting the entries in drawClasses afterwards.
            try
            {
                switch (ID_)
                {
                    // Both GENHYO_14 IDs share one builder. For pages built from selected records,
                    // that builder picks GENHYO_14 or GENHYO_14_H itself, so the incoming ID only
                    // matters when the selection list is empty.
                    case "GENHYO_14":
                    case "GENHYO_14_H":
                        SetSelectedItems_GENHYO_14(ID_, SelectItems_, ViewIdx_, TargetTeisei_, dm_, drawClasses, isSortSyozoku_); break;

                    case "GENHYO_18":
                        SetSelectedItems_GENHYO_18(ID_, SelectItems_, ViewIdx_, TargetTeisei_, dm_, drawClasses, isSortSyozoku_); break;

                    case "HIKYJU":
                        SetSelectedItems_HIKYJU(ID_, SelectItems_, ViewIdx_, TargetTeisei_, dm_, drawClasses); break;

                    case "HIFUDO":
                        SetSelectedItems_HIFUDO(ID_, SelectItems_, ViewIdx_, TargetTeisei_, dm_, drawClasses); break;

                    case "HOUSYU":
                        SetSelectedItems_HOUSYU(ID_, SelectItems_, ViewIdx_, TargetTeisei_, dm_, drawClasses); break;

                    // HAITOU_1 and HAITOU share a builder, which passes ID_ through unchanged to
                    // each DrawHAITOU. Each ID therefore keeps its own page definition.
                    case "HAITOU_1":
                    case "HAITOU":
                        SetSelectedItems_HAITOU(ID_, SelectItems_, ViewIdx_, TargetTeisei_, dm_, drawClasses); break;

                    case "ASSENN":
                        SetSelectedItems_ASSENN(ID_, SelectItems_, ViewIdx_, TargetTeisei_, dm_, drawClasses); break;

                    case "SIYORY":
                        SetSelectedItems_SIYORY(ID_, SelectItems_, ViewIdx_, TargetTeisei_, dm_, drawClasses); break;

                    // All these TAISYK IDs share one builder. That builder ignores the Hitokumi
                    // setting and splits again by ID to decide how many records go on a page.
                    case "TAISYK_2":
                    case "TAISYK_3":
                    case "TAISYK_4":
                    case "TAISYK_5":
                    case "TAISYK_6":
                    case "TAISYK_7":
                    case "TAISYK_8":
                        SetSelectedItems_TAISYK(ID_, SelectItems_, ViewIdx_, TargetTeisei_, dm_, drawClasses); break;

                    case "YZRIUK":
                        SetSelectedItems_YZRIUK(ID_, SelectItems_, ViewIdx_, TargetTeisei_, dm_, drawClasses); break;
                }
            }
            catch { }
        }

        /// <summary>
        /// 訂正被扶養者異動届書印刷クラスにバインドする
        /// </summary>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="dm_"></param>
        /// <param name="DrawClasses_"></param>
        private static void SetSelectedItems_HIKYJU(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses)
        {
            bool[] DrawMuko = new bool[4];
            int[] ViewIdx = new int[] { -1, -1, -1, -1 };
            int DrawCount = 0;

            try
            {
                // SelectItems_, ViewIdx_ and TargetTeisei_ are read with the same index i, so the
                // last two must be at least as long as the first. A shorter list throws
                // ArgumentOutOfRangeException. The catch below then ends the method, keeping only
                // the pages already added.
                if (SelectItems_.Count > 0)
                {
                    // Hitokumi from the global configuration decides how many records share a
                    // page. One puts each record in all four slots, Two gives each record two
                    // adjacent slots, and Four gives each record one slot. With a non-empty
                    // selection, a value matching none of these cases adds no page.
                    switch (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi)
                    {
                        case (int)DrawPage.HitokumiType.One:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                // Fresh arrays are made on every pass, selected or not. This way
                                // no two page objects are handed the same array instance.
                                ViewIdx = new int[] { -1, -1, -1, -1 };
                                DrawMuko = new bool[4];

                                if (SelectItems_[i])
                                {
                                    // This is an exact comparison that includes the full-width
                                    // space U+3000 between the two characters. A label written
                                    // with an ordinary space, or with no space, counts as a normal
                                    // record and sets all four flags false.
                                    if (TargetTeisei_[i] == "無\u3000効")
                                    {
                                        DrawMuko[0] = true;
                                        DrawMuko[1] = true;
                                        DrawMuko[2] = true;
                                        DrawMuko[3] = true;
                                    }
                                    else
                                    {
                                        DrawMuko[0] = false;
                                        DrawMuko[1] = false;
                                        DrawMuko[2] = false;
                                        DrawMuko[3] = false;
                                    }

                                    ViewIdx[0] = ViewIdx_[i];
                                    ViewIdx[1] = ViewIdx_[i];
                                    ViewIdx[2] = ViewIdx_[i];
                                    ViewIdx[3] = ViewIdx_[i];

                                    // Every page is a new drawing object for ID_ that is given dm_
                                    // as its data source. The DLL name passed here is the same
                                    // text for every form in this file.
                                    DrawHIKYJU TargetPrn = new DrawHIKYJU(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);
                                }
                            }
                            break;
                        // With two records per page, each selected record fills slots DrawCount
                        // and DrawCount+1 and DrawCount grows by 2, so it only takes the values 0,
                        // 2 and 4. For selected records a, b, c, page 1 gets {a,a,b,b}. The flush
                        // after the loop adds page 2 with {c,c,-1,-1}, whose last two flags are
                        // false.
                        case (int)DrawPage.HitokumiType.Two:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    ViewIdx[DrawCount + 1] = ViewIdx_[i];

                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawMuko[DrawCount + 1] = TargetTeisei_[i] == "無\u3000効" ? true : false;

                                    DrawCount = DrawCount + 2;
                                }

                                // This check runs on every pass, selected or not, but DrawCount
                                // can only reach 4 right after a record is placed. Resetting
                                // DrawCount and replacing both arrays starts the next page with
                                // all four slots empty.
                                if (DrawCount == 4)
                                {
                                    DrawHIKYJU TargetPrn = new DrawHIKYJU(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // A partly filled last page is added here, with its unused slots still
                            // -1 and false. When the selected records fill whole pages exactly,
                            // DrawCount is 0 and nothing more is added.
                            if (DrawCount > 0)
                            {
                                DrawHIKYJU TargetPrn = new DrawHIKYJU(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);

                            }
                            break;

                        // With four records per page, each gets one slot. For five selected
                        // records at view indices 3, 5, 8, 9, 12, page 1 gets {3,5,8,9} when
                        // DrawCount reaches 4. The flush after the loop adds page 2 with
                        // {12,-1,-1,-1}.
                        case (int)DrawPage.HitokumiType.Four:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawCount++;
                                }

                                if (DrawCount == 4)
                                {
                                    DrawHIKYJU TargetPrn = new DrawHIKYJU(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            if (DrawCount > 0)
                            {
                                DrawHIKYJU TargetPrn = new DrawHIKYJU(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);

                            }
                            break;
                    }
                }
                else
                {
                    // With an empty selection list, one page is still produced. It sets ViewIndex
                    // to 1 instead of calling SetViewIndex, so the form is drawn once even though
                    // nothing was chosen.
                    DrawHIKYJU TargetPrn = new DrawHIKYJU(ID_, "HoteiPrn37.dll", dm_);
                    TargetPrn.ViewIndex = 1;
                    drawClasses.Add(TargetPrn);
                }
            }
            catch { }
        }
        /// <summary>
        /// 訂正被扶養者状況変更届書印刷クラスにバインドする
        /// </summary>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="dm_"></param>
        /// <param name="DrawClasses_"></param>
        private static void SetSelectedItems_HIFUDO(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses)
        {
            bool[] DrawMuko = new bool[4];
            int[] ViewIdx = new int[] { -1, -1, -1, -1 };
            int DrawCount = 0;

            try
            {
                // The three parallel lists must be at least SelectItems_.Count long. An index
                // error ends the method through the catch below, keeping earlier pages.
                if (SelectItems_.Count > 0)
                {
                    // The Hitokumi value is read from the configuration singleton on each call, so
                    // a setting change takes effect on the next print. Values other than One, Two
                    // and Four produce no page.
                    switch (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi)
                    {
                        case (int)DrawPage.HitokumiType.One:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                // The arrays are reset for every record, so each One-layout page
                                // starts with four -1 slots before the selected record fills all
                                // of them.
                                ViewIdx = new int[] { -1, -1, -1, -1 };
                                DrawMuko = new bool[4];

                                if (SelectItems_[i])
                                {
                                    if (TargetTeisei_[i] == "無\u3000効")
                                    {
                                        DrawMuko[0] = true;
                                        DrawMuko[1] = true;
                                        DrawMuko[2] = true;
                                        DrawMuko[3] = true;
                                    }
                                    else
                                    {
                                        DrawMuko[0] = false;
                                        DrawMuko[1] = false;
                                        DrawMuko[2] = false;
                                        DrawMuko[3] = false;
                                    }

                                    ViewIdx[0] = ViewIdx_[i];
                                    ViewIdx[1] = ViewIdx_[i];
                                    ViewIdx[2] = ViewIdx_[i];
                                    ViewIdx[3] = ViewIdx_[i];

                                    DrawHIFUDO TargetPrn = new DrawHIFUDO(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);
                                }
                            }
                            break;

                        // Two records per page. A single selected record ends up as {v,v,-1,-1}
                        // through the flush after the loop.
                        case (int)DrawPage.HitokumiType.Two:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    ViewIdx[DrawCount + 1] = ViewIdx_[i];

                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawMuko[DrawCount + 1] = TargetTeisei_[i] == "無\u3000効" ? true : false;

                                    DrawCount = DrawCount + 2;
                                }

                                // A page is emitted once four slots are filled. Both arrays are
                                // then replaced so the next page begins empty.
                                if (DrawCount == 4)
                                {
                                    DrawHIFUDO TargetPrn = new DrawHIFUDO(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // Flushes a last page holding one record in the Two layout; empty
                            // slots keep -1 and false.
                            if (DrawCount > 0)
                            {
                                DrawHIFUDO TargetPrn = new DrawHIFUDO(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);

                            }
                            break;

                        // Four records per page. For example, six selected records make two pages:
                        // the first full, and the second {r5,r6,-1,-1} from the flush after the
                        // loop.
                        case (int)DrawPage.HitokumiType.Four:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawCount++;
                                }

                                // DrawCount reaches 4 only after the fourth selected record of a
                                // page, so unselected records between them do not close the page
                                // early.
                                if (DrawCount == 4)
                                {
                                    DrawHIFUDO TargetPrn = new DrawHIFUDO(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // Adds the final partial page, if any. When the selected count is a
                            // multiple of four, nothing is added here.
                            if (DrawCount > 0)
                            {
                                DrawHIFUDO TargetPrn = new DrawHIFUDO(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);
                            }

                            break;
                    }
                }
                else
                {
                    // An empty selection still yields one DrawHIFUDO page, with ViewIndex 1 and no
                    // slot arrays.
                    DrawHIFUDO TargetPrn = new DrawHIFUDO(ID_, "HoteiPrn37.dll", dm_);
                    TargetPrn.ViewIndex = 1;
                    drawClasses.Add(TargetPrn);
                }
            }
            catch { }
        }

        /// <summary>
        /// 訂正標準報酬月額変更通知書匯総表印刷クラスにバインドする
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="TargetTeisei_"></param>
        /// <param name="dm_"></param>
        /// <param name="drawClasses"></param>
        private static void SetSelectedItems_HOUSYU(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses)
        {
            // DrawHOUSYU pages follow the same four-slot paging as the other builders. ViewIdx
            // starts all -1, DrawMuko all false, and DrawCount at 0.
            bool[] DrawMuko = new bool[4];
            int[] ViewIdx = new int[] { -1, -1, -1, -1 };
            int DrawCount = 0;

            try
            {
                // An empty list skips paging and goes to the single-page fallback in the else
                // branch.
                if (SelectItems_.Count > 0)
                {
                    // The configured Hitokumi value picks the layout: One gives one record per
                    // page, Two gives two, and Four gives four.
                    switch (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi)
                    {
                        case (int)DrawPage.HitokumiType.One:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                ViewIdx = new int[] { -1, -1, -1, -1 };
                                DrawMuko = new bool[4];

                                if (SelectItems_[i])
                                {
                                    if (TargetTeisei_[i] == "無\u3000効")
                                    {
                                        DrawMuko[0] = true;
                                        DrawMuko[1] = true;
                                        DrawMuko[2] = true;
                                        DrawMuko[3] = true;
                                    }
                                    else
                                    {
                                        DrawMuko[0] = false;
                                        DrawMuko[1] = false;
                                        DrawMuko[2] = false;
                                        DrawMuko[3] = false;
                                    }

                                    ViewIdx[0] = ViewIdx_[i];
                                    ViewIdx[1] = ViewIdx_[i];
                                    ViewIdx[2] = ViewIdx_[i];
                                    ViewIdx[3] = ViewIdx_[i];

                                    DrawHOUSYU TargetPrn = new DrawHOUSYU(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);
                                }
                            }
                            break;

                        // Two-per-page layout. For selected view indices 4, 7, 9, the pages are
                        // {4,4,7,7} and then {9,9,-1,-1}.
                        case (int)DrawPage.HitokumiType.Two:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    ViewIdx[DrawCount + 1] = ViewIdx_[i];

                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawMuko[DrawCount + 1] = TargetTeisei_[i] == "無\u3000効" ? true : false;

                                    DrawCount = DrawCount + 2;
                                }

                                // Closes a full page and resets the slot state for the next pair.
                                if (DrawCount == 4)
                                {
                                    DrawHOUSYU TargetPrn = new DrawHOUSYU(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // Writes out the trailing half page when an odd number of records was
                            // selected.
                            if (DrawCount > 0)
                            {
                                DrawHOUSYU TargetPrn = new DrawHOUSYU(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);

                            }
                            break;

                        // One slot per record. Three selected records give a single page
                        // {a,b,c,-1}, added by the flush after the loop.
                        case (int)DrawPage.HitokumiType.Four:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawCount++;
                                }

                                // A page of four is added as soon as its last slot is filled.
                                // Fresh arrays follow so the added page's slots stay separate from
                                // the next page.
                                if (DrawCount == 4)
                                {
                                    DrawHOUSYU TargetPrn = new DrawHOUSYU(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // Any remainder of one to three records becomes a final page with the
                            // rest of its slots at -1.
                            if (DrawCount > 0)
                            {
                                DrawHOUSYU TargetPrn = new DrawHOUSYU(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);
                            }

                            break;
                    }
                }
                else
                {
                    // Fallback for no selected-record list: one page with ViewIndex 1.
                    DrawHOUSYU TargetPrn = new DrawHOUSYU(ID_, "HoteiPrn37.dll", dm_);
                    TargetPrn.ViewIndex = 1;
                    drawClasses.Add(TargetPrn);
                }
            }
            catch { }
        }

        /// <summary>
        /// 訂正再差出指示書印刷クラスにバインドする
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="TargetTeisei_"></param>
        /// <param name="dm_"></param>
        /// <param name="drawClasses"></param>
        private static void SetSelectedItems_HAITOU(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses)
        {
            // DrawHAITOU pages use the same slot arrays and page grouping as the builders above.
            // ID_ is either HAITOU or HAITOU_1 as routed by SetSelectedItems.
            bool[] DrawMuko = new bool[4];
            int[] ViewIdx = new int[] { -1, -1, -1, -1 };
            int DrawCount = 0;

            try
            {
                if (SelectItems_.Count > 0)
                {
                    // The layout comes from the Hitokumi setting. A value outside One, Two and
                    // Four leaves drawClasses unchanged for a non-empty selection.
                    switch (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi)
                    {
                        case (int)DrawPage.HitokumiType.One:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                // Fresh arrays per record keep each One-layout page independent of
                                // the previous one.
                                ViewIdx = new int[] { -1, -1, -1, -1 };
                                DrawMuko = new bool[4];

                                if (SelectItems_[i])
                                {
                                    if (TargetTeisei_[i] == "無\u3000効")
                                    {
                                        DrawMuko[0] = true;
                                        DrawMuko[1] = true;
                                        DrawMuko[2] = true;
                                        DrawMuko[3] = true;
                                    }
                                    else
                                    {
                                        DrawMuko[0] = false;
                                        DrawMuko[1] = false;
                                        DrawMuko[2] = false;
                                        DrawMuko[3] = false;
                                    }

                                    // The selected record's view index fills all four slots, so
                                    // the page shows the same record four times.
                                    ViewIdx[0] = ViewIdx_[i];
                                    ViewIdx[1] = ViewIdx_[i];
                                    ViewIdx[2] = ViewIdx_[i];
                                    ViewIdx[3] = ViewIdx_[i];

                                    DrawHAITOU TargetPrn = new DrawHAITOU(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);
                                }
                            }
                            break;

                        // Two-per-page layout: each selected record takes slots DrawCount and
                        // DrawCount+1.
                        case (int)DrawPage.HitokumiType.Two:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    ViewIdx[DrawCount + 1] = ViewIdx_[i];

                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawMuko[DrawCount + 1] = TargetTeisei_[i] == "無\u3000効" ? true : false;

                                    DrawCount = DrawCount + 2;
                                }

                                // When four slots are filled, the page is added and the slot state
                                // is reset.
                                if (DrawCount == 4)
                                {
                                    DrawHAITOU TargetPrn = new DrawHAITOU(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // A leftover record from an odd selection count is printed in the
                            // first two slots of a final page.
                            if (DrawCount > 0)
                            {
                                DrawHAITOU TargetPrn = new DrawHAITOU(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);

                            }
                            break;

                        // Four-per-page layout, with each selected record's flag and index stored
                        // at the same slot position.
                        case (int)DrawPage.HitokumiType.Four:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawCount++;
                                }

                                if (DrawCount == 4)
                                {
                                    DrawHAITOU TargetPrn = new DrawHAITOU(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // Adds the final page when fewer than four records remain.
                            if (DrawCount > 0)
                            {
                                DrawHAITOU TargetPrn = new DrawHAITOU(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);
                            }

                            break;
                    }
                }
                else
                {
                    // An empty list produces one HAITOU page with ViewIndex 1.
                    DrawHAITOU TargetPrn = new DrawHAITOU(ID_, "HoteiPrn37.dll", dm_);
                    TargetPrn.ViewIndex = 1;
                    drawClasses.Add(TargetPrn);
                }
            }
            catch { }
        }

        /// <summary>
        /// 訂正厚労省提出指示書印刷クラスにバインドする
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="TargetTeisei_"></param>
        /// <param name="dm_"></param>
        /// <param name="drawClasses"></param>
        private static void SetSelectedItems_ASSENN(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses)
        {
            bool[] DrawMuko = new bool[4];
            int[] ViewIdx = new int[] { -1, -1, -1, -1 };
            int DrawCount = 0;

            try
            {
                if (SelectItems_.Count > 0)
                {
                    // The Hitokumi configuration value decides whether one, two or four records
                    // share a page.
                    switch (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi)
                    {
                        case (int)DrawPage.HitokumiType.One:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                ViewIdx = new int[] { -1, -1, -1, -1 };
                                DrawMuko = new bool[4];

                                if (SelectItems_[i])
                                {
                                    if (TargetTeisei_[i] == "無\u3000効")
                                    {
                                        DrawMuko[0] = true;
                                        DrawMuko[1] = true;
                                        DrawMuko[2] = true;
                                        DrawMuko[3] = true;
                                    }
                                    else
                                    {
                                        DrawMuko[0] = false;
                                        DrawMuko[1] = false;
                                        DrawMuko[2] = false;
                                        DrawMuko[3] = false;
                                    }

                                    ViewIdx[0] = ViewIdx_[i];
                                    ViewIdx[1] = ViewIdx_[i];
                                    ViewIdx[2] = ViewIdx_[i];
                                    ViewIdx[3] = ViewIdx_[i];

                                    DrawASSENN TargetPrn = new DrawASSENN(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);
                                }
                            }
                            break;

                        // Two records per page. DrawCount advances by two per selected record and
                        // never goes past 4.
                        case (int)DrawPage.HitokumiType.Two:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    ViewIdx[DrawCount + 1] = ViewIdx_[i];

                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawMuko[DrawCount + 1] = TargetTeisei_[i] == "無\u3000効" ? true : false;

                                    DrawCount = DrawCount + 2;
                                }

                                // A completed page is added here, and both arrays are renewed for
                                // the next one.
                                if (DrawCount == 4)
                                {
                                    DrawASSENN TargetPrn = new DrawASSENN(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // A trailing single record is flushed as {v,v,-1,-1}.
                            if (DrawCount > 0)
                            {
                                DrawASSENN TargetPrn = new DrawASSENN(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);

                            }
                            break;

                        // Four records per page. Seven selected records give pages {r1..r4} and
                        // {r5,r6,r7,-1}.
                        case (int)DrawPage.HitokumiType.Four:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawCount++;
                                }

                                // The page closes exactly when the fourth slot is used.
                                if (DrawCount == 4)
                                {
                                    DrawASSENN TargetPrn = new DrawASSENN(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // Adds the remaining partial page, if any.
                            if (DrawCount > 0)
                            {
                                DrawASSENN TargetPrn = new DrawASSENN(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);
                            }

                            break;
                    }
                }
                else
                {
                    // An empty selection yields one ASSENN page with ViewIndex 1.
                    DrawASSENN TargetPrn = new DrawASSENN(ID_, "HoteiPrn37.dll", dm_);
                    TargetPrn.ViewIndex = 1;
                    drawClasses.Add(TargetPrn);
                }
            }
            catch { }
        }

        /// <summary>
        /// 訂正使用料計算結果通知書印刷クラスにバインドする
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="TargetTeisei_"></param>
        /// <param name="dm_"></param>
        /// <param name="drawClasses"></param>
        private static void SetSelectedItems_SIYORY(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses)
        {
            // DrawSIYORY pages follow the same slot rules as the other builders. The three
            // parallel lists must be long enough for every index below SelectItems_.Count.
            bool[] DrawMuko = new bool[4];
            int[] ViewIdx = new int[] { -1, -1, -1, -1 };
            int DrawCount = 0;

            try
            {
                if (SelectItems_.Count > 0)
                {
                    // The layout depends on the Hitokumi setting read here. A non-matching value
                    // adds no page.
                    switch (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi)
                    {
                        case (int)DrawPage.HitokumiType.One:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                // Per-record array reset for the One layout, so each page holds
                                // only the current record.
                                ViewIdx = new int[] { -1, -1, -1, -1 };
                                DrawMuko = new bool[4];

                                if (SelectItems_[i])
                                {
                                    if (TargetTeisei_[i] == "無\u3000効")
                                    {
                                        DrawMuko[0] = true;
                                        DrawMuko[1] = true;
                                        DrawMuko[2] = true;
                                        DrawMuko[3] = true;
                                    }
                                    else
                                    {
                                        DrawMuko[0] = false;
                                        DrawMuko[1] = false;
                                        DrawMuko[2] = false;
                                        DrawMuko[3] = false;
                                    }

                                    ViewIdx[0] = ViewIdx_[i];
                                    ViewIdx[1] = ViewIdx_[i];
                                    ViewIdx[2] = ViewIdx_[i];
                                    ViewIdx[3] = ViewIdx_[i];

                                    DrawSIYORY TargetPrn = new DrawSIYORY(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);
                                }
                            }
                            break;

                        // Two records per page, each using two adjacent slots.
                        case (int)DrawPage.HitokumiType.Two:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    ViewIdx[DrawCount + 1] = ViewIdx_[i];

                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawMuko[DrawCount + 1] = TargetTeisei_[i] == "無\u3000効" ? true : false;

                                    DrawCount = DrawCount + 2;
                                }

                                // Adds the full page and resets the slot state.
                                if (DrawCount == 4)
                                {
                                    DrawSIYORY TargetPrn = new DrawSIYORY(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // A half page remains when an odd number of records was selected; it
                            // is added here.
                            if (DrawCount > 0)
                            {
                                DrawSIYORY TargetPrn = new DrawSIYORY(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);
                            }
                            break;

                        // One slot per record, four per page.
                        case (int)DrawPage.HitokumiType.Four:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawCount++;
                                }

                                // The fourth filled slot triggers the page. The following reset
                                // means the next selected record lands in slot 0.
                                if (DrawCount == 4)
                                {
                                    DrawSIYORY TargetPrn = new DrawSIYORY(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // Flushes one to three leftover records as a final page.
                            if (DrawCount > 0)
                            {
                                DrawSIYORY TargetPrn = new DrawSIYORY(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);
                            }

                            break;
                    }
                }
                else
                {
                    // An empty selection yields one SIYORY page with ViewIndex 1.
                    DrawSIYORY TargetPrn = new DrawSIYORY(ID_, "HoteiPrn37.dll", dm_);
                    TargetPrn.ViewIndex = 1;
                    drawClasses.Add(TargetPrn);
                }
            }
            catch { }
        }

        /// <summary>
        /// 訂正対象者数一覧表印刷クラスにバインドする
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="TargetTeisei_"></param>
        /// <param name="dm_"></param>
        /// <param name="drawClasses"></param>
        private static void SetSelectedItems_TAISYK(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses)
        {
            // Unlike the sibling builders, this one never reads the Hitokumi configuration, so
            // changing that setting has no effect on these pages.
            bool[] DrawMuko = new bool[4];
            int[] ViewIdx = new int[] { -1, -1, -1, -1 };
            int DrawCount = 0;

            try
            {
                if (SelectItems_.Count > 0)
                {
                    // TAISYK_2 (TAISYK_6 from year 8) prints one record per page across all four
                    // slots; the IDs in the second group pack four records per page. With a
                    // non-empty list, an ID in neither group adds no page.
                    switch (ID_)
                    {
                        // Each selected record fills all four slots of its own page. For example,
                        // ViewIdx_[i] = 4 with a normal label gives {4,4,4,4} and four false
                        // flags.
                        case "TAISYK_2":
                        case "TAISYK_6":
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                ViewIdx = new int[] { -1, -1, -1, -1 };
                                DrawMuko = new bool[4];

                                if (SelectItems_[i])
                                {
                                    if (TargetTeisei_[i] == "無\u3000効")
                                    {
                                        DrawMuko[0] = true;
                                        DrawMuko[1] = true;
                                        DrawMuko[2] = true;
                                        DrawMuko[3] = true;
                                    }
                                    else
                                    {
                                        DrawMuko[0] = false;
                                        DrawMuko[1] = false;
                                        DrawMuko[2] = false;
                                        DrawMuko[3] = false;
                                    }

                                    ViewIdx[0] = ViewIdx_[i];
                                    ViewIdx[1] = ViewIdx_[i];
                                    ViewIdx[2] = ViewIdx_[i];
                                    ViewIdx[3] = ViewIdx_[i];

                                    DrawTAISYK TargetPrn = new DrawTAISYK(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);
                                }
                            }
                            break;

                        // Four records share a page, one slot each. DrawCount is used only in this
                        // branch and runs from 0 to 4 before resetting.
                        case "TAISYK_3":
                        case "TAISYK_4":
                        case "TAISYK_5":
                        case "TAISYK_7":
                        case "TAISYK_8":
                        case "TAISYK_9":
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawCount++;
                                }

                                // A full page is added after its fourth selected record, and fresh
                                // arrays start the next page.
                                if (DrawCount == 4)
                                {
                                    DrawTAISYK TargetPrn = new DrawTAISYK(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // One to three leftover records are added as a final page, with -1 in
                            // the unused slots.
                            if (DrawCount > 0)
                            {
                                DrawTAISYK TargetPrn = new DrawTAISYK(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);
                            }

                            break;
                    }
                }
                else
                {
                    // An empty selection produces one TAISYK page with ViewIndex 1, whatever the
                    // TAISYK ID.
                    DrawTAISYK TargetPrn = new DrawTAISYK(ID_, "HoteiPrn37.dll", dm_);
                    TargetPrn.ViewIndex = 1;
                    drawClasses.Add(TargetPrn);
                }
            }
            catch { }
        }
        /// <summary>
        /// 訂正一括納入告知書印刷クラスにバインドする
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="TargetTeisei_"></param>
        /// <param name="dm_"></param>
        /// <param name="drawClasses"></param>
        private static void SetSelectedItems_YZRIUK(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses)
        {
            bool[] DrawMuko = new bool[4];
            int[] ViewIdx = new int[] { -1, -1, -1, -1 };
            int DrawCount = 0;

            try
            {
                if (SelectItems_.Count > 0)
                {
                    // The Hitokumi setting selects one, two or four records per page. Other values
                    // add nothing.
                    switch (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi)
                    {
                        case (int)DrawPage.HitokumiType.One:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                // The One layout renews both arrays per record so each page is
                                // built from scratch.
                                ViewIdx = new int[] { -1, -1, -1, -1 };
                                DrawMuko = new bool[4];

                                if (SelectItems_[i])
                                {
                                    if (TargetTeisei_[i] == "無\u3000効")
                                    {
                                        DrawMuko[0] = true;
                                        DrawMuko[1] = true;
                                        DrawMuko[2] = true;
                                        DrawMuko[3] = true;
                                    }
                                    else
                                    {
                                        DrawMuko[0] = false;
                                        DrawMuko[1] = false;
                                        DrawMuko[2] = false;
                                        DrawMuko[3] = false;
                                    }

                                    ViewIdx[0] = ViewIdx_[i];
                                    ViewIdx[1] = ViewIdx_[i];
                                    ViewIdx[2] = ViewIdx_[i];
                                    ViewIdx[3] = ViewIdx_[i];

                                    DrawYZRIUK TargetPrn = new DrawYZRIUK(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);
                                }
                            }
                            break;

                        // Two-per-page layout. Two selected records fill one page exactly, and the
                        // flush below then adds nothing.
                        case (int)DrawPage.HitokumiType.Two:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    ViewIdx[DrawCount + 1] = ViewIdx_[i];

                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawMuko[DrawCount + 1] = TargetTeisei_[i] == "無\u3000効" ? true : false;

                                    DrawCount = DrawCount + 2;
                                }

                                // A page is added once four slots are filled, and the slot state
                                // is reset.
                                if (DrawCount == 4)
                                {
                                    DrawYZRIUK TargetPrn = new DrawYZRIUK(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // An odd selected count leaves one record for a final half page, added
                            // here.
                            if (DrawCount > 0)
                            {
                                DrawYZRIUK TargetPrn = new DrawYZRIUK(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);

                            }
                            break;

                        // Four-per-page layout, one record per slot.
                        case (int)DrawPage.HitokumiType.Four:
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                if (SelectItems_[i])
                                {
                                    ViewIdx[DrawCount] = ViewIdx_[i];
                                    DrawMuko[DrawCount] = TargetTeisei_[i] == "無\u3000効" ? true : false;
                                    DrawCount++;
                                }

                                // The page is added when its fourth slot is filled, and the arrays
                                // are renewed.
                                if (DrawCount == 4)
                                {
                                    DrawYZRIUK TargetPrn = new DrawYZRIUK(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                    drawClasses.Add(TargetPrn);

                                    DrawCount = 0;
                                    ViewIdx = new int[] { -1, -1, -1, -1 };
                                    DrawMuko = new bool[4];
                                }
                            }

                            // Adds the final page for any remaining one to three records.
                            if (DrawCount > 0)
                            {
                                DrawYZRIUK TargetPrn = new DrawYZRIUK(ID_, "HoteiPrn37.dll", dm_);
                                TargetPrn.SetViewIndex(ViewIdx, DrawMuko);
                                drawClasses.Add(TargetPrn);
                            }

                            break;
                    }
                }
                else
                {
                    // An empty list produces one YZRIUK page with ViewIndex 1.
                    DrawYZRIUK TargetPrn = new DrawYZRIUK(ID_, "HoteiPrn37.dll", dm_);
                    TargetPrn.ViewIndex = 1;
                    drawClasses.Add(TargetPrn);
                }
            }
            catch { }
        }
        /// <summary>
        /// 訂正現況現証案内印刷クラスにバインドする
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="TargetTeisei_"></param>
        /// <param name="dm_"></param>
        /// <param name="drawClasses"></param>
        private static void SetSelectedItems_GENHYO_14(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses, bool isSortSyozoku_)
        {
            List<string> DrawMuko = new List<string>();
            List<int> ViewIdx = new List<int>();

            try
            {
                // The sorted and unsorted paths feed the same two lists. The leftover check after
                // them handles one unpaired record from either path.
                if (SelectItems_.Count > 0)
                {
                    // 2012.04.10 所属でソートする
                    if (isSortSyozoku_)
                    {
                        #region コードのマスタに存在するデータの印刷

                        // The list keyed KSYAIN_D_1_C12 is read once per call. Column 0 of each
                        // row from index 2 onward is compared with a record's KSYAIN1.C12 value,
                        // and rows 0 and 1 are never compared.
                        string[,] syozoku = ListManager.GetList(dm_, "KSYAIN_D_1_C12", "");
                        // Records come out grouped by code in list order, and by selection order
                        // within each code. The lists are not cleared between codes, so a page can
                        // pair the last record of one code with the first record of the next. A
                        // record whose C12 is non-empty but matches no listed code is printed by
                        // neither this loop nor the next one.
                        for (int s = 2; s < syozoku.GetLength(0); s++)
                        {
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                // The KSYAIN1 row is looked up by VIEWIDX for every record under
                                // every code, before the selection flag is checked. If no row
                                // matches, indexing [0] throws, the catch ends the method, and
                                // earlier pages remain. With 20 codes and 100 records, that is
                                // 2,000 table queries.
                                DB.KSYAIN1Row sgyoinRow = (DB.KSYAIN1Row)dm_.T.Tables["KSYAIN1"].Select(string.Format("VIEWIDX = {0}", ViewIdx_[i]))[0];

                                if (SelectItems_[i] && sgyoinRow.C12 == syozoku[s, 0])
                                {
                                    if (TargetTeisei_[i] == "無\u3000効")
                                    {
                                        DrawMuko.Add("KOBETU7");
                                    }
                                    else
                                    {
                                        DrawMuko.Add("KOBETU6");
                                    }
                                    ViewIdx.Add(ViewIdx_[i]);

                                    // Two entries make a full page. It is built with the GENHYO_14
                                    // ID whatever ID_ was, and both lists are cleared for the next
                                    // pair.
                                    if (DrawMuko.Count == 2)
                                    {
                                        DrawGENHYO TargetPrn = new DrawGENHYO("GENHYO_14", "HoteiPrn37.dll", dm_);
                                        TargetPrn.SetDataRow(ViewIdx[0], DrawMuko[0], ViewIdx[1], DrawMuko[1]);
                                        drawClasses.Add(TargetPrn);

                                        DrawMuko.Clear();
                                        ViewIdx.Clear();
                                    }
                                }
                            }
                        }

                        #endregion

                        #region コードのマスタに存在しないデータの印刷

                        // A second pass picks up selected records whose C12 is null or empty and
                        // places them after all coded records. Pairing continues from whatever
                        // single record the first pass left in the lists.
                        for (int i = 0; i < SelectItems_.Count; i++)
                        {
                            DB.KSYAIN1Row sgyoinRow = (DB.KSYAIN1Row)dm_.T.Tables["KSYAIN1"].Select(string.Format("VIEWIDX = {0}", ViewIdx_[i]))[0];

                            if (SelectItems_[i] && string.IsNullOrEmpty(sgyoinRow.C12))
                            {
                                if (TargetTeisei_[i] == "無\u3000効")
                                {
                                    DrawMuko.Add("KOBETU7");
                                }
                                else
                                {
                                    DrawMuko.Add("KOBETU6");
                                }
                                ViewIdx.Add(ViewIdx_[i]);

                                if (DrawMuko.Count == 2)
                                {
                                    DrawGENHYO TargetPrn = new DrawGENHYO("GENHYO_14", "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetDataRow(ViewIdx[0], DrawMuko[0], ViewIdx[1], DrawMuko[1]);
                                    drawClasses.Add(TargetPrn);

                                    DrawMuko.Clear();
                                    ViewIdx.Clear();
                                }
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        #region 通常印刷(ソートなし)

                        for (int i = 0; i < SelectItems_.Count; i++)
                        {
                            if (SelectItems_[i])
                            {
                                if (TargetTeisei_[i] == "無\u3000効")
                                {
                                    DrawMuko.Add("KOBETU7");
                                }
                                else
                                {
                                    DrawMuko.Add("KOBETU6");
                                }
                                ViewIdx.Add(ViewIdx_[i]);

                                if (DrawMuko.Count == 2)
                                {
                                    DrawGENHYO TargetPrn = new DrawGENHYO("GENHYO_14", "HoteiPrn37.dll", dm_);
                                    TargetPrn.SetDataRow(ViewIdx[0], DrawMuko[0], ViewIdx[1], DrawMuko[1]);
                                    drawClasses.Add(TargetPrn);

                                    DrawMuko.Clear();
                                    ViewIdx.Clear();
                                }
                            }
                        }

                        #endregion
                    }

                    // 残り処理
                    if (DrawMuko.Count == 1)
                    {
                        // A single unpaired record is printed alone with the GENHYO_14_H ID and an
                        // empty second slot (view index -1, string.Empty). With an even count of
                        // printed records, the lists are empty here and no extra page is added.
                        DrawGENHYO TargetPrn = new DrawGENHYO("GENHYO_14_H", "HoteiPrn37.dll", dm_);
                        TargetPrn.SetDataRow(ViewIdx[0], DrawMuko[0], -1, string.Empty);
                        drawClasses.Add(TargetPrn);
                    }
                }
                else
                {
                    // With no selection, one page is built with the incoming ID_, passing -1 for
                    // both arguments to the two-argument SetDataRow.
                    DrawGENHYO TargetPrn = new DrawGENHYO(ID_, "HoteiPrn37.dll", dm_);
                    TargetPrn.SetDataRow(-1, -1);
                    drawClasses.Add(TargetPrn);
                }
            }
            catch { }
        }
        /// <summary>
        /// 訂正現況現証案内（凹判）印刷クラスにバインドする
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="TargetTeisei_"></param>
        /// <param name="dm_"></param>
        /// <param name="drawClasses"></param>
        private static void SetSelectedItems_GENHYO_18(string ID_, List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_, DataManager dm_, ArrayList drawClasses, bool isSortSyozoku_)
        {
            try
            {
                if (SelectItems_.Count > 0)
                {
                    // 2012.04.10 所属でソートする
                    if (isSortSyozoku_)
                    {
                        #region コードのマスタに存在するデータの印刷

                        // Ordering follows the GENHYO_14 builder: list rows from index 2 on in
                        // list order, then records with empty C12. Records carrying a non-empty
                        // code absent from the list are not printed.
                        string[,] syozoku = ListManager.GetList(dm_, "KSYAIN_D_1_C12", "");
                        for (int s = 2; s < syozoku.GetLength(0); s++)
                        {
                            for (int i = 0; i < SelectItems_.Count; i++)
                            {
                                // A missing KSYAIN1 row for any record, even an unselected one,
                                // throws on [0]. The catch then stops the whole method.
                                DB.KSYAIN1Row sgyoinRow = (DB.KSYAIN1Row)dm_.T.Tables["KSYAIN1"].Select(string.Format("VIEWIDX = {0}", ViewIdx_[i]))[0];

                                if (SelectItems_[i] && sgyoinRow.C12 == syozoku[s, 0])
                                {
                                    // 凹判の帳票は１行しか印刷しないので向きで分岐はしない
                                    if (TargetTeisei_[i] == "無\u3000効")
                                    {
                                        PrintGENHYO_A5.DrawGENHYO_A5_Teisei TargetPrn = new PrintGENHYO_A5.DrawGENHYO_A5_Teisei(ID_ + "_Teisei", "HoteiPrn37.dll", dm_);
                                        // In the sorted path, the page's ViewIndex comes from the
                                        // KSYAIN1 row's C1 column, whereas the unsorted path below
                                        // assigns ViewIdx_[i] directly.
                                        TargetPrn.ViewIndex = sgyoinRow.C1;
                                        drawClasses.Add(TargetPrn);
                                    }
                                    else
                                    {
                                        PrintGENHYO_A5.DrawGENHYO_A5 TargetPrn = new PrintGENHYO_A5.DrawGENHYO_A5(ID_, "HoteiPrn37.dll", dm_);
                                        TargetPrn.ViewIndex = sgyoinRow.C1;
                                        drawClasses.Add(TargetPrn);
                                    }
                                }
                            }
                        }

                        #endregion

                        #region コードのマスタに存在しないデータの印刷

                        // Second pass: selected records whose C12 is null or empty, appended after
                        // all coded records.
                        for (int i = 0; i < SelectItems_.Count; i++)
                        {
                            DB.KSYAIN1Row sgyoinRow = (DB.KSYAIN1Row)dm_.T.Tables["KSYAIN1"].Select(string.Format("VIEWIDX = {0}", ViewIdx_[i]))[0];

                            if (SelectItems_[i] && string.IsNullOrEmpty(sgyoinRow.C12))
                            {
                                if (TargetTeisei_[i] == "無\u3000効")
                                {
                                    PrintGENHYO_A5.DrawGENHYO_A5_Teisei TargetPrn = new PrintGENHYO_A5.DrawGENHYO_A5_Teisei(ID_ + "_Teisei", "HoteiPrn37.dll", dm_);
                                    TargetPrn.ViewIndex = sgyoinRow.C1;
                                    drawClasses.Add(TargetPrn);
                                }
                                else
                                {
                                    PrintGENHYO_A5.DrawGENHYO_A5 TargetPrn = new PrintGENHYO_A5.DrawGENHYO_A5(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.ViewIndex = sgyoinRow.C1;
                                    drawClasses.Add(TargetPrn);
                                }
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        #region 通常帳票印刷(ソートなし)

                        // Unsorted path, in selection order. No KSYAIN1 lookup happens, so the
                        // contents of that table do not affect which pages are added.
                        for (int i = 0; i < SelectItems_.Count; i++)
                        {
                            if (SelectItems_[i])
                            {
                                // 凹判の帳票は１行しか印刷しないので向きで分岐はしない
                                if (TargetTeisei_[i] == "無\u3000効")
                                {
                                    PrintGENHYO_A5.DrawGENHYO_A5_Teisei TargetPrn = new PrintGENHYO_A5.DrawGENHYO_A5_Teisei(ID_ + "_Teisei", "HoteiPrn37.dll", dm_);
                                    TargetPrn.ViewIndex = ViewIdx_[i];
                                    drawClasses.Add(TargetPrn);
                                }
                                else
                                {
                                    PrintGENHYO_A5.DrawGENHYO_A5 TargetPrn = new PrintGENHYO_A5.DrawGENHYO_A5(ID_, "HoteiPrn37.dll", dm_);
                                    TargetPrn.ViewIndex = ViewIdx_[i];
                                    drawClasses.Add(TargetPrn);
                                }                               
                            }
                        }

                        #endregion
                    }
                }
                else
                {
                    // An empty selection falls back to a DrawGENHYO page, not an A5 class, for
                    // ID_, with -1 for both SetDataRow arguments.
                    DrawGENHYO TargetPrn = new DrawGENHYO(ID_, "HoteiPrn37.dll", dm_);
                    TargetPrn.SetDataRow(-1, -1);
                    drawClasses.Add(TargetPrn);
                }
            }
            catch { }
        }

        #region 過去用訂正被扶養者管理データ

        /// <summary>
        /// Builds a new standalone KOBETU6 table holding one row copied from a KOBETU7 row, with
        /// VIEWIDX set to ViewIDX_. It returns that table's rows, an array of length one. Any
        /// exception, such as int.Parse failing on a non-numeric source value, is caught and null
        /// is returned, so callers must check for null before indexing.
        /// </summary>
        public static DataRow[] SET_KOBETU6(DB.KOBETU7Row row7_, int ViewIDX_, int nenbun_)
        {
            // The table is created per call and this code adds it to no DataSet, so the returned
            // row is separate from the tables held by dm_.
            DB.KOBETU6DataTable KOBETU6DataTable = new DB.KOBETU6DataTable();
            try
            {
                DB.KOBETU6Row row6 = KOBETU6DataTable.NewKOBETU6Row();
                // BeginEdit holds the row's changes as proposed values until EndEdit, so the many
                // assignments below commit together.
                row6.BeginEdit();
                // Target column numbers do not follow one fixed offset from the source. For
                // instance, C1063 reads C1203 (+140), while C1050 reads C1200 (+150) and C1053
                // reads C1201 (+148). Check each line on its own when changing this mapping.
                row6.VIEWIDX = ViewIDX_;                                            // 表示順INDEX
                row6.C1050 = row7_.C1200;                                           //訂正再々作成区分
                row6.C1053 = row7_.C1201;
                row6.C1063 = row7_.C1203;                                           // 被保険者整理番号
                row6.C1064 = row7_.C1204;                                           // 訂正現在被保険者整理番号
                row6.C1065 = row7_.C1205;                                           //保険者番号
                row6.C1066 = row7_.C1206;                                           //現保険者番号
                row6.C1067 = row7_.C1207;                                           // データ作成年月日
                row6.C1068 = row7_.C1208;                                           // 事由該当年月日
                row6.C1069 = row7_.C1209;                                           // 事由該当年月日
                row6.C1070 = row7_.C1210;                                           //被保険者取得年月日
                row6.C1071 = row7_.C1211;                                           //資格取得年月日
                row6.C1073 = row7_.C1213;                                           //国籍
                row6.C1075 = row7_.C1215;                                           //漢字氏名
                row6.C1076 = row7_.C1216;                                           //氏名
                // These columns go through int.Parse, so the source text must be a plain integer.
                // Text such as 123-4567, or an empty string, throws, and the method returns null
                // instead of a partial row. Leading zeros are lost: 007 becomes 7.
                row6.C1077 = int.Parse(row7_.C1217);                                //郵便番号
                row6.C1078 = int.Parse(row7_.C1218);                                //住所地JISコード
                row6.C1079 = int.Parse(row7_.C1219);                                //市区町村JISコード
                row6.C1080 = int.Parse(row7_.C1220);                                //都道府県JISコード
                row6.C1081 = int.Parse(row7_.C1221);                                //都道府県
                row6.C1082 = int.Parse(row7_.C1222);                                //市区町村
                row6.C1083 = int.Parse(row7_.C1223);                                //所在地名漢字
                // C1336 and C1337 read C1495 and C1496, well away from the offset of the
                // neighbouring lines.
                row6.C1336 = row7_.C1495;                                           //住所（エリア部）
                row6.C1337 = row7_.C1496;                                           //住所（文番・号）
                row6.C1084 = int.Parse(row7_.C1224);                                //電話番号
                row6.C1085 = int.Parse(row7_.C1225);                                //異動理由
                row6.C1086 = int.Parse(row7_.C1226);                                //被保険者であった理由
                row6.C1338 = row7_.C1497;                                           //取消事由コード
                row6.C1087 = row7_.C1227;                                           //特措：被保険者特定コード
                row6.C1088 = row7_.C1228;                                           //特措：被保険者記号
                row6.C1089 = row7_.C1229;                                           //特措：被保険者番号
                row6.C1090 = row7_.C1230;                                           //特措：受給資格コード
                row6.C1091 = row7_.C1231;                                           //特措：受給者氏名
                row6.C1092 = row7_.C1232;                                           //性別
                row6.C1154 = row7_.C1305;                                           //生年月日
                row6.C1155 = row7_.C1306;                                           //生年月日
                row6.C1156 = row7_.C1307;                                           //生年月日
                row6.C1157 = row7_.C1308;                                           //生年月日
                row6.C1093 = row7_.C1233;                                           //転貼
                row6.C1094 = row7_.C1234;                                           //内外
                row6.C1095 = row7_.C1235;                                           //訂正(転貼年金番号)
                row6.C1096 = row7_.C1236;                                           //訂正(内外第１号被保番)
                row6.C1097 = row7_.C1237;                                           //訂正(年金番号)
                row6.C1098 = row7_.C1238;                                           //訂正(基礎年金番号)
                row6.C1099 = row7_.C1239;                                           //特措選定対象フラグ
                row6.C1312 = row7_.C1459;                                           //年金番号
                row6.C1102 = row7_.C1242;                                           //事業所番号
                row6.C1103 = row7_.C1243;                                           //事業所名    
                row6.C1104 = row7_.C1244;                                           //事業所住所
                row6.C1105 = row7_.C1245;                                           //所属記号
                row6.C1106 = row7_.C1246;                                           //所属番号
                row6.C1107 = row7_.C1247;                                           //給与形態
                row6.C1108 = row7_.C1248;                                           //日雇損保関係
                row6.C1109 = row7_.C1249;                                           //建設区分
                row6.C1110 = row7_.C1250;                                           //表示番号
                row6.C1111 = row7_.C1251;                                           //決定料率
                // From here the offset is +139 (C1113 from C1252, C1118 from C1257). Further down
                // it changes again: C1141 reads C1282 and C1153 reads C1298.
                row6.C1113 = row7_.C1252;
                row6.C1114 = row7_.C1253;
                row6.C1115 = row7_.C1254;
                row6.C1116 = row7_.C1255;
                row6.C1118 = row7_.C1257;
                row6.C1119 = row7_.C1258;
                row6.C1120 = row7_.C1259;
                row6.C1121 = row7_.C1260;
                row6.C1122 = row7_.C1261;
                row6.C1125 = row7_.C1264;
                row6.C1129 = row7_.C1268;
                row6.C1130 = row7_.C1269;
                row6.C1131 = row7_.C1270;
                row6.C1132 = row7_.C1271;
                row6.C1133 = row7_.C1272;
                row6.C1134 = row7_.C1273;
                row6.C1135 = row7_.C1274;
                row6.C1136 = row7_.C1275;
                row6.C1137 = row7_.C1276;
                row6.C1138 = row7_.C1277;
                row6.C1139 = row7_.C1278;
                row6.C1140 = row7_.C1279;
                row6.C1141 = row7_.C1282;
                row6.C1153 = row7_.C1298;

                row6.C1264 = row7_.C1414;

                // This block runs at +150 (C1175 from C1325, C1240 from C1390). The exceptions are
                // C1199, C1203, C1207 and C1211, which read C1481 to C1484 in that order.
                row6.C1175 = row7_.C1325;
                row6.C1176 = row7_.C1326;
                row6.C1177 = row7_.C1327;
                row6.C1178 = row7_.C1328;
                row6.C1180 = row7_.C1330;
                row6.C1181 = row7_.C1331;
                row6.C1182 = row7_.C1332;
                row6.C1183 = row7_.C1333;
                row6.C1185 = row7_.C1335;
                row6.C1187 = row7_.C1337;
                row6.C1188 = row7_.C1338;
                row6.C1189 = row7_.C1339;
                row6.C1190 = row7_.C1340;
                row6.C1192 = row7_.C1342;
                row6.C1193 = row7_.C1343;
                row6.C1194 = row7_.C1344;
                row6.C1195 = row7_.C1345;
                row6.C1196 = row7_.C1346;
                row6.C1197 = row7_.C1347;
                row6.C1198 = row7_.C1348;
                row6.C1199 = row7_.C1481;
                row6.C1200 = row7_.C1350;
                row6.C1201 = row7_.C1351;
                row6.C1202 = row7_.C1352;
                row6.C1203 = row7_.C1482;
                row6.C1204 = row7_.C1354;
                row6.C1205 = row7_.C1355;
                row6.C1206 = row7_.C1356;
                row6.C1207 = row7_.C1483;
                row6.C1208 = row7_.C1358;
                row6.C1209 = row7_.C1359;
                row6.C1210 = row7_.C1360;
                row6.C1211 = row7_.C1484;
                row6.C1212 = row7_.C1362;
                row6.C1213 = row7_.C1363;
                row6.C1214 = row7_.C1364;
                row6.C1215 = row7_.C1365;
                row6.C1217 = row7_.C1367;
                row6.C1218 = row7_.C1368;
                row6.C1219 = row7_.C1369;
                row6.C1221 = row7_.C1371;
                row6.C1222 = row7_.C1372;
                row6.C1223 = row7_.C1373;
                row6.C1225 = row7_.C1375;
                row6.C1226 = row7_.C1376;
                row6.C1227 = row7_.C1377;
                row6.C1229 = row7_.C1379;
                row6.C1230 = row7_.C1380;
                row6.C1231 = row7_.C1381;
                row6.C1232 = row7_.C1382;
                row6.C1233 = row7_.C1383;
                row6.C1234 = row7_.C1384;
                row6.C1235 = row7_.C1385;
                row6.C1236 = row7_.C1386;
                row6.C1237 = row7_.C1387;
                row6.C1238 = row7_.C1388;
                row6.C1239 = row7_.C1389;
                row6.C1240 = row7_.C1390;

                row6.C1269 = row7_.C1419;
                row6.C1270 = row7_.C1420;
                row6.C1271 = row7_.C1421;
                row6.C1272 = row7_.C1422;
                row6.C1273 = row7_.C1423;


                row6.C1278 = row7_.C1428;
                row6.C1279 = row7_.C1429;
                row6.C1280 = row7_.C1430;
                row6.C1281 = row7_.C1431;
                row6.C1282 = row7_.C1432;
                row6.C1283 = row7_.C1433;

                row6.C1303 = row7_.C1440;
                row6.C1304 = row7_.C1441;

                row6.C1305 = row7_.C1454;
                row6.C1306 = row7_.C1455;
                row6.C1307 = row7_.C1456;
                // The order is not monotonic here: C1313 reads C1462, while C1314 and C1315 read
                // the lower C1460 and C1461.
                row6.C1313 = row7_.C1462;
                row6.C1314 = row7_.C1460;
                row6.C1315 = row7_.C1461;
                row6.C1317 = row7_.C1464;
                row6.C1318 = row7_.C1465;
                row6.C1319 = row7_.C1466;
                // EndEdit commits the proposed values. The row is then added to its own table, and
                // Select() with no filter returns exactly that one row.
                row6.EndEdit();
                KOBETU6DataTable.AddKOBETU6Row(row6);
                return KOBETU6DataTable.Select();
            }
            catch (Exception e) { string wkstr = e.Message; }
            // Reached only when the block above threw. Callers then get null, never a partly
            // filled row.
            return null;
        }
        public static DataRow[] SET_KSYAIN1(DB.KOBETU7Row row7_, int ViewIDX_)
        {
            try
            {
                // Builds an untyped table named KSYAIN1 containing only VIEWIDX and six string
                // columns, filled from a KOBETU7 row.
                DataTable KSYAIN1DataTable = new DataTable("KSYAIN1");
                KSYAIN1DataTable.Columns.Add("VIEWIDX", typeof(int));
                KSYAIN1DataTable.Columns.Add("C13", typeof(string));
                KSYAIN1DataTable.Columns.Add("C14", typeof(string));
                KSYAIN1DataTable.Columns.Add("C15", typeof(string));
                KSYAIN1DataTable.Columns.Add("C18", typeof(string));
                KSYAIN1DataTable.Columns.Add("C34", typeof(string));
                KSYAIN1DataTable.Columns.Add("C35", typeof(string));

                try
                {
                    // Values are matched to columns by position, so this array must follow the
                    // column order above: VIEWIDX, C13 from C1296, C14 from C1297, C15 from C1295,
                    // C18 from C1294, C34 from C1417, C35 from C1418. If building or adding the
                    // row throws, the inner catch leaves the table empty.
                    KSYAIN1DataTable.Rows.Add(new object[] { ViewIDX_, 
                                    row7_.C1296, row7_.C1297, row7_.C1295	,row7_.C1294	,
                                    row7_.C1417, row7_.C1418 });
                }
                catch (Exception e) { string wkstr = e.Message; }
                // Returns the single added row, or a zero-length array when the add failed. Null
                // is returned only when creating the table or its columns fails.
                return KSYAIN1DataTable.Select();
            }
            catch { }
            return null;
        }
        #endregion

        #region 過去用訂正リンク先への設定クラス

        /// <summary>
        /// 訂正被扶養者異動届書のリンク先に訂正データをセットする。
        /// </summary>
        /// <param name="TargetRow_"></param>
        /// <param name="ViewIDX_"></param>
        /// <returns></returns>
        public static DataRow[] SET_HIKYJU1(DB.HIKYJU1Row TargetRow_, int ViewIDX_)
        {
            // Same pattern as SET_KOBETU6: a new standalone HIKYJU1 table with one row copied from
            // TargetRow_, or null on any exception.
            DB.HIKYJU1DataTable HIKYJU1DataTable = new DB.HIKYJU1DataTable();
            try
            {
                DB.HIKYJU1Row row6 = HIKYJU1DataTable.NewHIKYJU1Row();
                row6.BeginEdit();
                row6.VIEWIDX = ViewIDX_;
                // Most targets read the source column 100 higher, for example C12 from C112. C16,
                // C17 and C18 read the same-numbered source columns instead. Targets not listed,
                // such as C27 to C30 and C84, are never assigned here.
                row6.C12 = TargetRow_.C112;
                row6.C13 = TargetRow_.C113;
                row6.C14 = TargetRow_.C114;
                row6.C15 = TargetRow_.C115;
                row6.C16 = TargetRow_.C16;
                row6.C17 = TargetRow_.C17;
                row6.C18 = TargetRow_.C18;
                row6.C19 = TargetRow_.C119;
                row6.C20 = TargetRow_.C120;
                row6.C21 = TargetRow_.C121;
                row6.C22 = TargetRow_.C122;
                row6.C23 = TargetRow_.C123;
                row6.C24 = TargetRow_.C124;
                row6.C25 = TargetRow_.C125;
                row6.C26 = TargetRow_.C126;
                row6.C31 = TargetRow_.C131;
                row6.C32 = TargetRow_.C132;
                row6.C33 = TargetRow_.C133;
                row6.C34 = TargetRow_.C134;
                row6.C35 = TargetRow_.C135;
                row6.C36 = TargetRow_.C136;
                row6.C41 = TargetRow_.C141;
                row6.C42 = TargetRow_.C142;
                row6.C43 = TargetRow_.C143;
                row6.C44 = TargetRow_.C144;
                row6.C45 = TargetRow_.C145;
                row6.C46 = TargetRow_.C146;
                row6.C51 = TargetRow_.C151;
                row6.C52 = TargetRow_.C152;
                row6.C53 = TargetRow_.C153;
                row6.C54 = TargetRow_.C154;
                row6.C55 = TargetRow_.C155;
                row6.C56 = TargetRow_.C156;
                row6.C61 = TargetRow_.C161;
                row6.C62 = TargetRow_.C162;
                row6.C71 = TargetRow_.C171;
                row6.C72 = TargetRow_.C172;
                row6.C73 = TargetRow_.C173;
                row6.C74 = TargetRow_.C174;
                row6.C75 = TargetRow_.C175;
                row6.C76 = TargetRow_.C176;
                row6.C77 = TargetRow_.C177;
                row6.C78 = TargetRow_.C178;
                row6.C79 = TargetRow_.C179;
                row6.C80 = TargetRow_.C180;
                row6.C81 = TargetRow_.C181;
                row6.C82 = TargetRow_.C182;
                row6.C83 = TargetRow_.C183;
                row6.C85 = TargetRow_.C185;
                row6.C86 = TargetRow_.C186;
                row6.C87 = TargetRow_.C187;
                row6.C88 = TargetRow_.C188;
                row6.EndEdit();
                HIKYJU1DataTable.AddHIKYJU1Row(row6);
                return HIKYJU1DataTable.Select();
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 訂正被扶養者状況変更届書のリンク先に訂正データをセットする。
        /// </summary>
        /// <param name="TargetRow_"></param>
        /// <param name="ViewIDX_"></param>
        /// <returns></returns>
        public static DataRow[] SET_HIFUDO1(DB.HIFUDO1Row TargetRow_, int ViewIDX_)
        {
            // New HIFUDO1 table per call, detached from dm_. One row is returned on success and
            // null after any exception.
            DB.HIFUDO1DataTable HIFUDO1DataTable = new DB.HIFUDO1DataTable();
            try
            {
                DB.HIFUDO1Row row6 = HIFUDO1DataTable.NewHIFUDO1Row();
                row6.BeginEdit();
                row6.VIEWIDX = ViewIDX_;
                // The offset is +100 throughout, except C16 to C18, which read the same-numbered
                // source columns. C78 is not assigned.
                row6.C12 = TargetRow_.C112;
                row6.C13 = TargetRow_.C113;
                row6.C14 = TargetRow_.C114;
                row6.C15 = TargetRow_.C115;
                row6.C16 = TargetRow_.C16;
                row6.C17 = TargetRow_.C17;
                row6.C18 = TargetRow_.C18;
                row6.C19 = TargetRow_.C119;
                row6.C20 = TargetRow_.C120;
                row6.C21 = TargetRow_.C121;
                row6.C22 = TargetRow_.C122;
                row6.C23 = TargetRow_.C123;
                row6.C24 = TargetRow_.C124;
                row6.C25 = TargetRow_.C125;
                row6.C26 = TargetRow_.C126;
                row6.C27 = TargetRow_.C127;
                row6.C31 = TargetRow_.C131;
                row6.C32 = TargetRow_.C132;
                row6.C33 = TargetRow_.C133;
                row6.C34 = TargetRow_.C134;
                row6.C35 = TargetRow_.C135;
                row6.C36 = TargetRow_.C136;
                row6.C37 = TargetRow_.C137;
                row6.C41 = TargetRow_.C141;
                row6.C42 = TargetRow_.C142;
                row6.C43 = TargetRow_.C143;
                row6.C44 = TargetRow_.C144;
                row6.C45 = TargetRow_.C145;
                row6.C46 = TargetRow_.C146;
                row6.C47 = TargetRow_.C147;
                row6.C51 = TargetRow_.C151;
                row6.C52 = TargetRow_.C152;
                row6.C53 = TargetRow_.C153;
                row6.C54 = TargetRow_.C154;
                row6.C55 = TargetRow_.C155;
                row6.C56 = TargetRow_.C156;
                row6.C57 = TargetRow_.C157;
                row6.C61 = TargetRow_.C161;
                row6.C62 = TargetRow_.C162;
                row6.C63 = TargetRow_.C163;
                row6.C64 = TargetRow_.C164;
                row6.C65 = TargetRow_.C165;
                row6.C66 = TargetRow_.C166;
                row6.C67 = TargetRow_.C167;
                row6.C71 = TargetRow_.C171;
                row6.C72 = TargetRow_.C172;
                row6.C73 = TargetRow_.C173;
                row6.C74 = TargetRow_.C174;
                row6.C75 = TargetRow_.C175;
                row6.C76 = TargetRow_.C176;
                row6.C77 = TargetRow_.C177;
                row6.C79 = TargetRow_.C179;
                row6.C80 = TargetRow_.C180;
                row6.EndEdit();
                HIFUDO1DataTable.AddHIFUDO1Row(row6);
                return HIFUDO1DataTable.Select();
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 訂正一括納入告知書のリンク先に訂正データをセットする。
        /// </summary>
        /// <param name="TargetRow_"></param>
        /// <param name="ViewIDX_"></param>
        /// <returns></returns>
        public static DataRow[] SET_YZRIUK1(DB.YZRIUK1Row TargetRow_, int ViewIDX_)
        {
            // New YZRIUK1 table per call with one copied row. Null is returned when any property
            // access or assignment throws.
            DB.YZRIUK1DataTable YZRIUK1DataTable = new DB.YZRIUK1DataTable();
            try
            {
                DB.YZRIUK1Row row6 = YZRIUK1DataTable.NewYZRIUK1Row();
                row6.BeginEdit();
                row6.VIEWIDX = ViewIDX_;
                // Only C16 and C17 read same-numbered columns here; C18 reads C118. From C99 the
                // offset drops to +99 (C99 from C198 up to C104 from C203), and C98 is not
                // assigned.
                row6.C12 = TargetRow_.C112;
                row6.C13 = TargetRow_.C113;
                row6.C14 = TargetRow_.C114;
                row6.C15 = TargetRow_.C115;
                row6.C16 = TargetRow_.C16;
                row6.C17 = TargetRow_.C17;
                row6.C18 = TargetRow_.C118;
                row6.C19 = TargetRow_.C119;
                row6.C21 = TargetRow_.C121;
                row6.C22 = TargetRow_.C122;
                row6.C23 = TargetRow_.C123;
                row6.C24 = TargetRow_.C124;
                row6.C25 = TargetRow_.C125;
                row6.C26 = TargetRow_.C126;
                row6.C27 = TargetRow_.C127;
                row6.C28 = TargetRow_.C128;
                row6.C29 = TargetRow_.C129;
                row6.C30 = TargetRow_.C130;
                row6.C41 = TargetRow_.C141;
                row6.C42 = TargetRow_.C142;
                row6.C43 = TargetRow_.C143;
                row6.C44 = TargetRow_.C144;
                row6.C45 = TargetRow_.C145;
                row6.C46 = TargetRow_.C146;
                row6.C47 = TargetRow_.C147;
                row6.C48 = TargetRow_.C148;
                row6.C49 = TargetRow_.C149;
                row6.C50 = TargetRow_.C150;
                row6.C61 = TargetRow_.C161;
                row6.C62 = TargetRow_.C162;
                row6.C63 = TargetRow_.C163;
                row6.C64 = TargetRow_.C164;
                row6.C65 = TargetRow_.C165;
                row6.C66 = TargetRow_.C166;
                row6.C67 = TargetRow_.C167;
                row6.C68 = TargetRow_.C168;
                row6.C69 = TargetRow_.C169;
                row6.C70 = TargetRow_.C170;
                row6.C80 = TargetRow_.C180;
                row6.C91 = TargetRow_.C191;
                row6.C92 = TargetRow_.C192;
                row6.C93 = TargetRow_.C193;
                row6.C94 = TargetRow_.C194;
                row6.C95 = TargetRow_.C195;
                row6.C96 = TargetRow_.C196;
                row6.C97 = TargetRow_.C197;
                row6.C99 = TargetRow_.C198;
                row6.C100 = TargetRow_.C199;
                row6.C101 = TargetRow_.C200;
                row6.C102 = TargetRow_.C201;
                row6.C103 = TargetRow_.C202;
                row6.C104 = TargetRow_.C203;
                row6.EndEdit();
                YZRIUK1DataTable.AddYZRIUK1Row(row6);
                return YZRIUK1DataTable.Select();
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 訂正対象見込額算定領収告知書（対象者数一覧表）のリンク先に訂正データをセットする。
        /// </summary>
        /// <param name="TargetRow_"></param>
        /// <param name="ViewIDX_"></param>
        /// <returns></returns>
        public static DataRow[] SET_TAISYK1(DB.TAISYK1Row TargetRow_, int ViewIDX_)
        {
            // New TAISYK1 table per call with one row copied from TargetRow_. Null is returned on
            // any exception.
            DB.TAISYK1DataTable TAISYK1DataTable = new DB.TAISYK1DataTable();
            try
            {
                DB.TAISYK1Row row6 = TAISYK1DataTable.NewTAISYK1Row();
                row6.BeginEdit();
                row6.VIEWIDX = ViewIDX_;
                // The offset is +100 apart from C20, C21 and C22, which read the same-numbered
                // source columns.
                row6.C14 = TargetRow_.C114;
                row6.C15 = TargetRow_.C115;
                row6.C16 = TargetRow_.C116;
                row6.C17 = TargetRow_.C117;
                row6.C18 = TargetRow_.C118;
                row6.C19 = TargetRow_.C119;
                row6.C20 = TargetRow_.C20;
                row6.C21 = TargetRow_.C21;
                row6.C22 = TargetRow_.C22;
                row6.C23 = TargetRow_.C123;
                row6.C30 = TargetRow_.C130;
                row6.C31 = TargetRow_.C131;
                row6.C32 = TargetRow_.C132;
                row6.C33 = TargetRow_.C133;
                row6.C34 = TargetRow_.C134;
                row6.C35 = TargetRow_.C135;
                row6.C40 = TargetRow_.C140;
                row6.C41 = TargetRow_.C141;
                row6.C42 = TargetRow_.C142;
                row6.C43 = TargetRow_.C143;
                row6.C44 = TargetRow_.C144;
                row6.C45 = TargetRow_.C145;
                row6.C50 = TargetRow_.C150;
                row6.C51 = TargetRow_.C151;
                row6.C52 = TargetRow_.C152;
                row6.C53 = TargetRow_.C153;
                row6.C54 = TargetRow_.C154;
                row6.C55 = TargetRow_.C155;
                row6.C60 = TargetRow_.C160;
                row6.C61 = TargetRow_.C161;
                row6.C62 = TargetRow_.C162;
                row6.C63 = TargetRow_.C163;
                row6.C64 = TargetRow_.C164;
                row6.C65 = TargetRow_.C165;
                row6.C66 = TargetRow_.C166;
                row6.C67 = TargetRow_.C167;
                row6.C68 = TargetRow_.C168;
                row6.C69 = TargetRow_.C169;
                row6.C70 = TargetRow_.C170;
                row6.C71 = TargetRow_.C171;
                row6.C80 = TargetRow_.C180;
                // From year 8 the forms print 摘要 from C313; the previous filing holds it in C180 only.
                row6.C313 = TargetRow_.C180;
                // C102 to C105 read C181 to C184, an offset of +79, so source C181 lands in C102
                // rather than C81.
                row6.C102 = TargetRow_.C181;
                row6.C103 = TargetRow_.C182;
                row6.C104 = TargetRow_.C183;
                row6.C105 = TargetRow_.C184;
                row6.EndEdit();
                TAISYK1DataTable.AddTAISYK1Row(row6);
                return TAISYK1DataTable.Select();
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 訂正使用料計算結果通知書のリンク先に訂正データをセットする。
        /// </summary>
        /// <param name="TargetRow_"></param>
        /// <param name="ViewIDX_"></param>
        /// <returns></returns>
        public static DataRow[] SET_SIYORY1(DB.SIYORY1Row TargetRow_, int ViewIDX_)
        {
            // New SIYORY1 table per call with one copied row, or null on failure.
            DB.SIYORY1DataTable SIYORY1DataTable = new DB.SIYORY1DataTable();
            try
            {
                DB.SIYORY1Row row6 = SIYORY1DataTable.NewSIYORY1Row();
                row6.BeginEdit();
                row6.VIEWIDX = ViewIDX_;
                // Only C16 and C17 are same-numbered; the rest start at +100. From C89 the offset
                // becomes +99 (C89 from C188 up to C94 from C193), and C88 is not assigned.
                row6.C12 = TargetRow_.C112;
                row6.C13 = TargetRow_.C113;
                row6.C14 = TargetRow_.C114;
                row6.C15 = TargetRow_.C115;
                row6.C16 = TargetRow_.C16;
                row6.C17 = TargetRow_.C17;
                row6.C18 = TargetRow_.C118;
                row6.C19 = TargetRow_.C119;
                row6.C21 = TargetRow_.C121;
                row6.C22 = TargetRow_.C122;
                row6.C23 = TargetRow_.C123;
                row6.C24 = TargetRow_.C124;
                row6.C25 = TargetRow_.C125;
                row6.C31 = TargetRow_.C131;
                row6.C32 = TargetRow_.C132;
                row6.C33 = TargetRow_.C133;
                row6.C34 = TargetRow_.C134;
                row6.C35 = TargetRow_.C135;
                row6.C41 = TargetRow_.C141;
                row6.C42 = TargetRow_.C142;
                row6.C43 = TargetRow_.C143;
                row6.C44 = TargetRow_.C144;
                row6.C45 = TargetRow_.C145;
                row6.C51 = TargetRow_.C151;
                row6.C52 = TargetRow_.C152;
                row6.C53 = TargetRow_.C153;
                row6.C54 = TargetRow_.C154;
                row6.C55 = TargetRow_.C155;
                row6.C61 = TargetRow_.C161;
                row6.C62 = TargetRow_.C162;
                row6.C63 = TargetRow_.C163;
                row6.C64 = TargetRow_.C164;
                row6.C65 = TargetRow_.C165;
                row6.C70 = TargetRow_.C170;
                row6.C81 = TargetRow_.C181;
                row6.C82 = TargetRow_.C182;
                row6.C83 = TargetRow_.C183;
                row6.C84 = TargetRow_.C184;
                row6.C85 = TargetRow_.C185;
                row6.C86 = TargetRow_.C186;
                row6.C87 = TargetRow_.C187;
                row6.C89 = TargetRow_.C188;
                row6.C90 = TargetRow_.C189;
                row6.C91 = TargetRow_.C190;
                row6.C92 = TargetRow_.C191;
                row6.C93 = TargetRow_.C192;
                row6.C94 = TargetRow_.C193;
                row6.EndEdit();
                SIYORY1DataTable.AddSIYORY1Row(row6);
                return SIYORY1DataTable.Select();
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 訂正厚生労働省提出用指示書のリンク先に訂正データをセットする。
        /// </summary>
        /// <param name="TargetRow_"></param>
        /// <param name="ViewIDX_"></param>
        /// <returns></returns>
        public static DataRow[] SET_ASSENN1(DB.ASSENN1Row TargetRow_, int ViewIDX_)
        {
            // New ASSENN1 table per call with one copied row, or null on failure.
            DB.ASSENN1DataTable ASSENN1DataTable = new DB.ASSENN1DataTable();
            try
            {
                DB.ASSENN1Row row6 = ASSENN1DataTable.NewASSENN1Row();
                row6.BeginEdit();
                row6.VIEWIDX = ViewIDX_;
                // +100 offset with C16 and C17 same-numbered. After C60 from C160, the offset
                // becomes +99 (C62 from C161 up to C65 from C164), and C61 is not assigned.
                row6.C12 = TargetRow_.C112;
                row6.C13 = TargetRow_.C113;
                row6.C14 = TargetRow_.C114;
                row6.C15 = TargetRow_.C115;
                row6.C16 = TargetRow_.C16;
                row6.C17 = TargetRow_.C17;
                row6.C18 = TargetRow_.C118;
                row6.C19 = TargetRow_.C119;
                row6.C21 = TargetRow_.C121;
                row6.C22 = TargetRow_.C122;
                row6.C23 = TargetRow_.C123;
                row6.C24 = TargetRow_.C124;
                row6.C25 = TargetRow_.C125;
                row6.C26 = TargetRow_.C126;
                row6.C31 = TargetRow_.C131;
                row6.C32 = TargetRow_.C132;
                row6.C33 = TargetRow_.C133;
                row6.C34 = TargetRow_.C134;
                row6.C35 = TargetRow_.C135;
                row6.C36 = TargetRow_.C136;
                row6.C41 = TargetRow_.C141;
                row6.C42 = TargetRow_.C142;
                row6.C43 = TargetRow_.C143;
                row6.C44 = TargetRow_.C144;
                row6.C45 = TargetRow_.C145;
                row6.C51 = TargetRow_.C151;
                row6.C52 = TargetRow_.C152;
                row6.C53 = TargetRow_.C153;
                row6.C54 = TargetRow_.C154;
                row6.C55 = TargetRow_.C155;
                row6.C60 = TargetRow_.C160;
                row6.C62 = TargetRow_.C161;
                row6.C63 = TargetRow_.C162;
                row6.C64 = TargetRow_.C163;
                row6.C65 = TargetRow_.C164;
                row6.EndEdit();
                ASSENN1DataTable.AddASSENN1Row(row6);
                return ASSENN1DataTable.Select();
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 訂正再差出指示書のリンク先に訂正データをセットする。
        /// </summary>
        /// <param name="TargetRow_"></param>
        /// <param name="ViewIDX_"></param>
        /// <returns></returns>
        public static DataRow[] SET_HAITOU1(DB.HAITOU1Row TargetRow_, int ViewIDX_)
        {
            // New HAITOU1 table per call with one copied row, or null on failure.
            DB.HAITOU1DataTable HAITOU1DataTable = new DB.HAITOU1DataTable();
            try
            {
                DB.HAITOU1Row row6 = HAITOU1DataTable.NewHAITOU1Row();
                row6.BeginEdit();
                row6.VIEWIDX = ViewIDX_;
                //題1号書類
                row6.C12 = TargetRow_.C112;//訂正_事業所整理記号
                row6.C13 = TargetRow_.C113;//訂正_事業所整理番号
                row6.C14 = TargetRow_.C114;//訂正_事業所名
                row6.C15 = TargetRow_.C115;//訂正_住所
                row6.C16 = TargetRow_.C16;//訂正後_事業所整理記号
                row6.C17 = TargetRow_.C17;//訂正後_事業所整理番号
                row6.C18 = TargetRow_.C18;//訂正後_事業所名
                row6.C19 = TargetRow_.C19;//訂正後_住所
                // C16 to C19 read same-numbered source columns, while C12 to C15 and C20 onward
                // read +100. C30 is not assigned.
                row6.C20 = TargetRow_.C120;//実施事由
                row6.C21 = TargetRow_.C121;//年金番号
                row6.C22 = TargetRow_.C122;//氏名
                row6.C23 = TargetRow_.C123;//氏名カナ
                row6.C24 = TargetRow_.C124;//月給
                row6.C25 = TargetRow_.C125;//残業
                row6.C26 = TargetRow_.C126;//その他
                row6.C27 = TargetRow_.C127;//合計
                row6.C28 = TargetRow_.C128;//健保
                row6.C29 = TargetRow_.C129;//厚生年金
                row6.C31 = TargetRow_.C131;//住所
                row6.C32 = TargetRow_.C132;//枝番
                row6.C33 = TargetRow_.C133;//訂正後_氏名
                row6.C34 = TargetRow_.C134;//訂正後_氏名カナ
                row6.C35 = TargetRow_.C135;//訂正後_月給
                row6.C36 = TargetRow_.C136;//訂正後_残業
                row6.C37 = TargetRow_.C137;//訂正後_その他
                row6.C38 = TargetRow_.C138;//訂正後_合計
                row6.C39 = TargetRow_.C139;//訂正後_健保
                row6.C40 = TargetRow_.C140;//訂正後_厚年
                row6.C41 = TargetRow_.C141;
                row6.C42 = TargetRow_.C142;//訂正後年金番号
                row6.C43 = TargetRow_.C143;//訂正後枝番
                row6.C44 = TargetRow_.C144;//金額内訳
                row6.C45 = TargetRow_.C145;//金額内訳
                row6.C46 = TargetRow_.C146;
                //題5号様式等
                row6.C47 = TargetRow_.C149;//作成日
                row6.C48 = TargetRow_.C150;//事業所整理記号
                row6.C49 = TargetRow_.C151;//事業所整理番号
                row6.C50 = TargetRow_.C152;//事業所名
                row6.C51 = TargetRow_.C154;//住所
                row6.C52 = TargetRow_.C155;//月給
                row6.C53 = TargetRow_.C156;//年金番号

                row6.EndEdit();
                HAITOU1DataTable.AddHAITOU1Row(row6);
                return HAITOU1DataTable.Select();
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 訂正標準報酬月額変更通知書匯総表のリンク先に訂正データをセットする。
        /// </summary>
        /// <param name="TargetRow_"></param>
        /// <param name="ViewIDX_"></param>
        /// <returns></returns>
        public static DataRow[] SET_HOUSYU1(DB.HOUSYU1Row TargetRow_, int ViewIDX_)
        {
            // New HOUSYU1 table per call with one copied row. Like the other SET_ methods, a
            // successful call returns exactly one row, and null means an exception occurred.
            DB.HOUSYU1DataTable HOUSYU1DataTable = new DB.HOUSYU1DataTable();
            try
            {
                DB.HOUSYU1Row row6 = HOUSYU1DataTable.NewHOUSYU1Row();
                row6.BeginEdit();
                row6.VIEWIDX = ViewIDX_;
                // C12 to C15 read C202 to C205, C101 to C106 read the same-numbered columns, and
                // C107 reads C207.
                row6.C12 = TargetRow_.C202;
                row6.C13 = TargetRow_.C203;
                row6.C14 = TargetRow_.C204;
                row6.C15 = TargetRow_.C205;
                row6.C101 = TargetRow_.C101;
                row6.C102 = TargetRow_.C102;
                row6.C103 = TargetRow_.C103;
                row6.C104 = TargetRow_.C104;
                row6.C105 = TargetRow_.C105;
                row6.C106 = TargetRow_.C106;
                row6.C107 = TargetRow_.C207;
                // From C111 each band of seven targets reads the source 99 higher, from C111
                // (C210) through C167 (C266). The last block switches to C171 from C271 and C174
                // to C177 from C273 to C276, leaving C172 and C173 unassigned.
                row6.C111 = TargetRow_.C210;
                row6.C112 = TargetRow_.C211;
                row6.C113 = TargetRow_.C212;
                row6.C114 = TargetRow_.C213;
                row6.C115 = TargetRow_.C214;
                row6.C116 = TargetRow_.C215;
                row6.C117 = TargetRow_.C216;
                row6.C121 = TargetRow_.C220;
                row6.C122 = TargetRow_.C221;
                row6.C123 = TargetRow_.C222;
                row6.C124 = TargetRow_.C223;
                row6.C125 = TargetRow_.C224;
                row6.C126 = TargetRow_.C225;
                row6.C127 = TargetRow_.C226;
                row6.C131 = TargetRow_.C230;
                row6.C132 = TargetRow_.C231;
                row6.C133 = TargetRow_.C232;
                row6.C134 = TargetRow_.C233;
                row6.C135 = TargetRow_.C234;
                row6.C136 = TargetRow_.C235;
                row6.C137 = TargetRow_.C236;
                row6.C141 = TargetRow_.C240;
                row6.C142 = TargetRow_.C241;
                row6.C143 = TargetRow_.C242;
                row6.C144 = TargetRow_.C243;
                row6.C145 = TargetRow_.C244;
                row6.C146 = TargetRow_.C245;
                row6.C147 = TargetRow_.C246;
                row6.C151 = TargetRow_.C250;
                row6.C152 = TargetRow_.C251;
                row6.C153 = TargetRow_.C252;
                row6.C154 = TargetRow_.C253;
                row6.C155 = TargetRow_.C254;
                row6.C156 = TargetRow_.C255;
                row6.C157 = TargetRow_.C256;
                row6.C161 = TargetRow_.C260;
                row6.C162 = TargetRow_.C261;
                row6.C163 = TargetRow_.C262;
                row6.C164 = TargetRow_.C263;
                row6.C165 = TargetRow_.C264;
                row6.C166 = TargetRow_.C265;
                row6.C167 = TargetRow_.C266;
                row6.C171 = TargetRow_.C271;
                row6.C174 = TargetRow_.C273;
                row6.C175 = TargetRow_.C274;
                row6.C176 = TargetRow_.C275;
                row6.C177 = TargetRow_.C276;
                row6.EndEdit();
                HOUSYU1DataTable.AddHOUSYU1Row(row6);
                return HOUSYU1DataTable.Select();
            }
            catch { }
            return null;
        }

        #endregion
    }
}
