/*
 * Runs the form calculations for one data set and supplies the selection lists its fields show.
 * Each entry point first rebuilds a fixed set of DataRelations on D.T. AdjustCalc then pads
 * default rows, copies linked employee and recipient columns into their parent rows and refreshes
 * custom lists. Only after that do the registered ICalculate objects run, in registration order,
 * and the relations are cleared at the end. Execute starts that chain at the calculator for the
 * form that raised the event, the AllExecute methods run all of it, and ZeirishiCalcExecute runs
 * its own short list. The list methods map a field name and its row to a named list, to a code
 * list built from master files or family rows, or to the text to display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Athena.DenshiMaster2;

namespace Hand.Fendevio.Hotei37
{
  /// <summary>
  /// The calculator lists are static and private, so all instances and the static entry points
  /// share them; only the constructor fills them, so the static entry points have nothing to run
  /// until an instance has been built.
  /// </summary>
  public class CalculateMain : CalcManager
  {
    // 計算クラスのクラスインスタンスを入れるコレクション。
    // コレクションに登録する順番で、CalculateAllが計算する順序が決定される。
    private static List<ICalculate> calculateOrder = new List<ICalculate>();
    /// <summary>
    /// Calculators run by ZeirishiCalcExecute in place of calculateOrder.
    /// </summary>
    private static List<ICalculate> calculateOrderZeirishi = new List<ICalculate>();
    /// <summary>
    /// Both AllExecute methods run every entry here after calculateOrder; Execute runs only the
    /// first entry whose FormName matches the event's form.
    /// </summary>
    private static List<ICalculate> singleCalculateOrder = new List<ICalculate>();
    /// <summary>
    /// Created after the master file load in the constructor, so it stays null when that load
    /// throws; Execute checks for null before calling PreProcedure.
    /// </summary>
    private CalculateDENSHI _calculateDENSHI;

    /// <summary>
    /// すべての計算クラスを上記のコレクションで登録された順番に実行し、
    /// データベースを更新します。
    /// </summary>
    /// <param name="D">データマネージャ</param>
    /// <param name="eventArgs_">EventArgs</param>
    public static void AllExecute(DataManager D, EventArgs eventArgs_)
    {
      // The bare rethrow passes the exception on unchanged; the try exists so the finally block
      // clears the relations even when a calculator fails.
      try
      {
        // 登録された順番に計算処理を行う
        CreateRelation(D);
        // AdjustCalc must follow CreateRelation because RelationJyukyusya and RelationEmployee
        // find parent rows through R_HOUSYU1, R_KOBETU1 and R_KMESAI1.
        AdjustCalc(D);
        foreach (ICalculate c in calculateOrder)
        {
          c.Calculate(D, eventArgs_);
        }
        foreach (ICalculate c in singleCalculateOrder)
        {
          c.Calculate(D, eventArgs_);
        }
      }
      catch
      {
        throw;
      }
      finally
      {
        DisposeRelation(D);
      }
    }

    /// <summary>
    /// 税理士署名欄クリック時に呼ばれる
    /// </summary>
    /// <param name="D">データマネージャ</param>
    /// <param name="eventArgs_">EventArgs</param>
    public static void ZeirishiCalcExecute(DataManager D, EventArgs eventArgs_)
    {
      try
      {
        // Same setup and cleanup as AllExecute, but only the calculators in calculateOrderZeirishi
        // run.
        CreateRelation(D);
        AdjustCalc(D);
        foreach (ICalculate c in calculateOrderZeirishi)
        {
          c.Calculate(D, eventArgs_);
        }
      }
      catch
      {
        throw;
      }
      finally
      {
        DisposeRelation(D);
      }
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CalculateMain(DataManager dataManager_) : base(dataManager_)
    {
      // Every exception in the constructor is swallowed, so a failure part way leaves only the
      // calculators added before it registered and skips the later steps. The ListName and
      // CodeList hooks route list requests to GetListName, and for fields it flags as isDenshi, to
      // GetDenshiList; otherwise CodeList returns null.
      try
      {
        // 号に応じた種類・名称／納付書区分など、項目のリストの名前
        ListManager.ListName = (d, fieldName, row) => { bool isDenshi = false; return GetListName(d, fieldName, row, ref isDenshi); };
        // 家族の選択（扶養親族の所得等・扶養親族等の選択）など行から作るリスト（名称と保存するコード）
        ListManager.CodeList = (d, fieldName, row) => { bool isDenshi = false; GetListName(d, fieldName, row, ref isDenshi); return isDenshi ? GetDenshiList(d, fieldName, row) : null; };
        // Registration order is calculation order, and Execute restarts from the first entry whose
        // FormName matches the event form, so a calculator that reads another's results has to be
        // added after it.
        calculateOrder.Add(new CalculateKKIHON());
        calculateOrder.Add(new CalculateKSITYO());
        calculateOrder.Add(new CalculateKSYAIN());
        calculateOrder.Add(new CalculateKJUKYU());
        calculateOrder.Add(new CalculateKFUDOU());
        calculateOrder.Add(new CalculateKZKIHO());
        calculateOrder.Add(new CalculateDKIHON());
        calculateOrder.Add(new CalculateKMESAI());
        calculateOrder.Add(new CalculateKOBETU1());
        calculateOrder.Add(new CalculateTMESAI());
        calculateOrder.Add(new CalculateKOBETU6());
        calculateOrder.Add(new CalculateKOBETU7());
        calculateOrder.Add(new CalculateSOKATU());
        calculateOrder.Add(new CalculateTAISYK());
        calculateOrder.Add(new CalculateTSYKEI());
        calculateOrder.Add(new CalculateTNONYU());
        calculateOrder.Add(new CalculateGOTRAN());
        calculateOrder.Add(new CalculateHOUSYU());
        calculateOrder.Add(new CalculateSIYORY());
        calculateOrder.Add(new CalculateYZRIUK());
        calculateOrder.Add(new CalculateASSENN());
        calculateOrder.Add(new CalculateGHOTEI());
        calculateOrder.Add(new CalculateGHOTEI1());
        calculateOrder.Add(new CalculateHIKYJU());
        calculateOrder.Add(new CalculateGHKYJU());
        calculateOrder.Add(new CalculateGHKYJU1());
        calculateOrder.Add(new CalculateHIFUDO());
        calculateOrder.Add(new CalculateGHFUDO());
        calculateOrder.Add(new CalculateGHFUDO1());
        calculateOrder.Add(new CalculateGHAITO());
        calculateOrder.Add(new CalculateGHAITO1());
        calculateOrder.Add(new CalculateHAITOU());
        // GHAITO and GHAITO1 are registered again after HAITOU, so a full pass runs them both
        // before and after it; an event on their form starts at the first occurrence.
        calculateOrder.Add(new CalculateGHAITO());
        calculateOrder.Add(new CalculateGHAITO1());
        calculateOrder.Add(new CalculateNSYKEI());
        calculateOrder.Add(new CalculateNIPPAN());
        calculateOrder.Add(new CalculateNNOTOK());
        calculateOrder.Add(new CalculateNHOSYU());
        calculateOrder.Add(new CalculateMSYKEI());

        calculateOrder.Add(new CalculateNHAITO());

        calculateOrder.Add(new CalculateKZDAIA());

        // A separate KZDAIA instance from the one in calculateOrder.
        calculateOrderZeirishi.Add(new CalculateKZDAIA());
        // Loaded before CalculateDENSHI is created; if this throws, the catch below leaves
        // _calculateDENSHI null.
        Athena.DenshiMaster2.MasterFileLibrary.Load(FendevioCommon2.FendevioCommonConfigManager.GetInstance().MasterFilePath);

        _calculateDENSHI = new CalculateDENSHI();

      }
      catch (Exception)
      {
        // ﾏｽﾀ取込失敗時にﾌﾟﾛｸﾞﾗﾑが落ちないよう、例外は無視する
      }
    }

    /// <summary>
    /// 入力したデータに対して、計算を実行する。
    /// </summary>
    /// <param name="sender_">送信元</param>
    /// <param name="eventArgs_">引数</param>
    public override void Execute(object sender_, EventArgs eventArgs_)
    {
      // リレーションを作成する
      CreateRelation(D);

      // イベントをキャッチしたフォームを取得
      string eventFormName = "";
      // columnName is filled only for a DataColumnChangeEventArgs, which the PreProcedure check
      // below relies on for its cast.
      string columnName = "";
      string tableName = "";
      if (eventArgs_ is DataItemEventArgs)
      {
        // Field names starting with X_ count as KKIHON fields; for any other name its first six
        // characters give the form, e.g. KSITYO_D_1_C17 gives KSITYO.
        if ((eventArgs_ as DataItemEventArgs).fieldName.StartsWith("X_"))
        {
          eventFormName = "KKIHON";
        }
        else
        {
          eventFormName = (eventArgs_ as DataItemEventArgs).fieldName.Substring(0, 6);
          // ﾃｰﾌﾞﾙ名の表記がKOBETU1<->TMESAI、KOBETU6<->KOBETUで逆になっているため、暫定でこう変更。
          string fieldName = (eventArgs_ as DataItemEventArgs).fieldName;
          // These two field names force a start at the KOBETU1 group through the switch below.
          if (fieldName == "TMESAI_T_0_0_CALC" || fieldName == "KOBETU_T_0_0_CALC")
          {
            tableName = "KOBETU1";
          }
        }
      }
      else if (eventArgs_ is DataColumnChangeEventArgs)
      {
        // A column change is traced through its table: a change in KOBETU7 gives KOBETU here and
        // KOBETU6 after the switch.
        tableName = (eventArgs_ as DataColumnChangeEventArgs).Column.Table.TableName;
        eventFormName = (eventArgs_ as DataColumnChangeEventArgs).Column.Table.TableName.Substring(0, 6);
        columnName = (eventArgs_ as DataColumnChangeEventArgs).Column.ColumnName;
      }
      else if (eventArgs_ is DataRowChangeEventArgs)
      {
        eventFormName = (eventArgs_ as DataRowChangeEventArgs).Row.Table.TableName.Substring(0, 6);
        tableName = (eventArgs_ as DataRowChangeEventArgs).Row.Table.TableName;
      }

      // 繰り返しテーブルは先頭のフォームから計算させる
      switch (tableName)
      {
        // Repeating tables restart from the first form of their group: KOBETU1 to 5 and KOBETU8
        // from KOBETU1, KOBETU6 and 7 from KOBETU6; any other table keeps its six-character form
        // name.
        case "KOBETU1":
        case "KOBETU2":
        case "KOBETU3":
        case "KOBETU4":
        case "KOBETU5":
        case "KOBETU8":
          eventFormName = "KOBETU1";
          break;
        case "KOBETU6":
        case "KOBETU7":
          eventFormName = "KOBETU6";
          break;
        default:
          break;
      }

      // Only a C17 or C18 column change on a table whose name starts with KSITYO gets here, so the
      // DataColumnChangeEventArgs cast is never null; PreProcedure runs before AdjustCalc so the
      // calculators see its changes.
      if (_calculateDENSHI != null && ((eventFormName == "KSITYO" && columnName == "C17") || (eventFormName == "KSITYO" && columnName == "C18")))
      {
        _calculateDENSHI.PreProcedure(D, eventFormName, columnName, (eventArgs_ as DataColumnChangeEventArgs).Row);
      }

      AdjustCalc(D);

      // int.MaxValue marks no match: the loop over calculateOrder then runs nothing and only
      // singleCalculateOrder can still react.
      int nEventIndex = int.MaxValue;

      // Linear search for the first registered calculator whose FormName equals eventFormName; if
      // it is found at index 10, every entry from 10 to the end runs and those before it are
      // skipped.
      for (int i = 0; i < calculateOrder.Count; ++i)
      {
        if (eventFormName == calculateOrder[i].FormName)
        {
          nEventIndex = i;
          break;
        }
      }
      // 登録された順番に計算処理を行うが、変更されたフォームからのみの計算を行う。

      for (int i = nEventIndex; i < calculateOrder.Count; ++i)
      {
        try
        {
          calculateOrder[i].Calculate(D, eventArgs_);
        }
        catch (Exception ex_)
        {
          // A LambdaException keeps its inner exception and gets the form name appended to its
          // message; any other exception becomes the inner exception of a new LambdaException, so
          // callers only ever see LambdaException from here.
          string message = "Calculation FormName = " +calculateOrder[i].FormName;

          if (ex_ is LambdaException)
          {
            throw new LambdaException(ex_.Message + Environment.NewLine + message, ex_.InnerException);
          }
          else
          {
            throw new LambdaException(message, ex_);
          }
        }
      }
      foreach (ICalculate c in singleCalculateOrder)
      {
        if (eventFormName == c.FormName)
        {
          try
          {
            c.Calculate(D, eventArgs_);
          }
          catch (Exception ex_)
          {
            string message = "Calculation FormName = " + c.FormName;

            if (ex_ is LambdaException)
            {
              throw new LambdaException(ex_.Message + Environment.NewLine + message, ex_.InnerException);
            }
            else
            {
              throw new LambdaException(message, ex_);
            }
          }

          // Only the first matching single calculator runs.
          break;
        }
      }

      // リレーションを破棄する
      DisposeRelation(D);

    }

    /// <summary>
    /// 全ての計算を実行する。
    /// </summary>
    /// <param name="eventArgs_"></param>
    public override void AllExecute(EventArgs eventArgs_)
    {
      // Unlike the static AllExecute, failures here are swallowed: the remaining calculators are
      // skipped, the relations are still cleared and the caller gets no error.
      try
      {
        CreateRelation(D);
        AdjustCalc(D);
        foreach (ICalculate c in calculateOrder)
        {
          c.Calculate(D, eventArgs_);
        }
        foreach (ICalculate c in singleCalculateOrder)
        {
          c.Calculate(D, eventArgs_);
        }
      }
      catch
      {
      }
      finally
      {
        DisposeRelation(D);
      }

    }

    #region リスト

    /// <summary>
    /// Chooses the list name for a field from its name and, for some fields, from another column of
    /// its row. Fields whose lists come from GetDenshiList only set isDenshi_ and leave the name
    /// empty. Unknown fields get an empty string, and because every exception is swallowed, a
    /// failing lookup returns whatever name had been set before it failed.
    /// </summary>
    public static string GetListName(DataManager D, string fieldName_, DataRow row_, ref bool isDenshi_)
    {
      string listName = string.Empty;
      string columnName = string.Empty;
      try
      {
        switch (fieldName_)
        {
          // Each field in this group reads the value in the column chosen below, e.g.
          // HOUSYU_D_1_C112 reads C111, and looks it up in GO_LIST.
          case "KJUKYU_D_1_C17":
          case "HOUSYU_D_1_C112":
          case "HOUSYU_D_1_C122":
          case "HOUSYU_D_1_C132":
          case "HOUSYU_D_1_C142":
          case "HOUSYU_D_1_C152":
          case "HOUSYU_D_1_C162":
          case "HOUSYU_D_1_C211":
          case "HOUSYU_D_1_C221":
          case "HOUSYU_D_1_C231":
          case "HOUSYU_D_1_C241":
          case "HOUSYU_D_1_C251":
          case "HOUSYU_D_1_C261":
          case "GOTRAN_D_1_C305":

            switch (fieldName_)
            {
              case "KJUKYU_D_1_C17":
                columnName = "C16";
                break;
              case "HOUSYU_D_1_C112":
                columnName = "C111";
                break;
              case "HOUSYU_D_1_C122":
                columnName = "C121";
                break;
              case "HOUSYU_D_1_C132":
                columnName = "C131";
                break;
              case "HOUSYU_D_1_C142":
                columnName = "C141";
                break;
              case "HOUSYU_D_1_C152":
                columnName = "C151";
                break;
              case "HOUSYU_D_1_C162":
                columnName = "C161";
                break;
              case "HOUSYU_D_1_C211":
                columnName = "C210";
                break;
              case "HOUSYU_D_1_C221":
                columnName = "C220";
                break;
              case "HOUSYU_D_1_C231":
                columnName = "C230";
                break;
              case "HOUSYU_D_1_C241":
                columnName = "C240";
                break;
              case "HOUSYU_D_1_C251":
                columnName = "C250";
                break;
              case "HOUSYU_D_1_C261":
                columnName = "C260";
                break;
              case "GOTRAN_D_1_C305":
                columnName = "C304";
                break;
            }

            // Without a row the name stays empty, not the 0号 default set below.
            if (row_ == null)
            {
              break;
            }

            listName = "0号";

            string[,] gotranGOKData;
            // GO_LIST is read as a two-column array, so Length / 2 is its row count.
            gotranGOKData = D[(object)"GO_LIST"].L[Utility.GetDummyDataRow()];

            for (int i = 0, n = gotranGOKData.Length / 2; i < n; ++i)
            {
              // The index of the first GO_LIST row whose first column equals the stored value
              // picks the name: indices 2 to 9 give 1号 to 8号, so a match at index 4 gives 3号;
              // index 0, index 1, a higher index or no match keeps 0号.
              if (gotranGOKData[i, 0] == row_[columnName].ToString())
              {
                switch (i.ToString())
                {
                  case "2":
                    listName = "1号";
                    break;
                  case "3":
                    listName = "2号";
                    break;
                  case "4":
                    listName = "3号";
                    break;
                  case "5":
                    listName = "4号";
                    break;
                  case "6":
                    listName = "5号";
                    break;
                  case "7":
                    listName = "6号";
                    break;
                  case "8":
                    listName = "7号";
                    break;
                  case "9":
                    listName = "8号";
                    break;
                }
                break;
              }
            }
            break;
          case "KJUKYU_D_1_C18":
          case "GOTRAN_D_1_C306":
            switch (fieldName_)
            {
              case "KJUKYU_D_1_C18":
                columnName = "C16";
                break;
              case "GOTRAN_D_1_C306":
                columnName = "C304";
                break;
            }

            // Here the default is set before the null check, so a missing row still yields
            // CODE(0号用).
            listName = "CODE(0号用)";

            if (row_ == null)
            {
              break;
            }

            string[,] gotranCodeData;
            gotranCodeData = D[(object)"GO_LIST"].L[Utility.GetDummyDataRow()];

            for (int i = 0, n = gotranCodeData.Length / 2; i < n; ++i)
            {
              // Same lookup as above; indices 2 and 4 to 9 pick their CODE list, and every other
              // index keeps CODE(0号用).
              if (gotranCodeData[i, 0] == row_[columnName].ToString())
              {
                switch (i.ToString())
                {
                  case "2":
                    listName = "CODE(1号用)";
                    break;
                  case "4":
                    listName = "CODE(3号用)";
                    break;
                  case "5":
                    listName = "CODE(4号用)";
                    break;
                  case "6":
                    listName = "CODE(5号用)";
                    break;
                  case "7":
                    listName = "CODE(6号用)";
                    break;
                  case "8":
                    listName = "CODE(7号用)";
                    break;
                  case "9":
                    listName = "CODE(8号用)";
                    break;
                }
                break;
              }
            }
            break;

          // Master-file lists: the name stays empty and isDenshi_ sends the field to
          // GetDenshiList.
          case "KSITYO_D_1_C17":
            // 市区町村
            isDenshi_ = true;
            break;
          case "KSITYO_D_1_C18":
            // 所轄税務署
            isDenshi_ = true;
            break;

          case "HAITOU_D_1_C21":
            listName = "HAITOU_1";
            break;
          case "KOBETU_D_5_C1036":
          case "KOBETU_D_5_C1042":
            listName = "TEKIYO_1_LIST";
            break;
          case "KOBETU_D_6_C1146":
          case "KOBETU_D_6_C1151":
          case "KOBETU_D_7_C1287":
          case "KOBETU_D_7_C1292":
            listName = "TEKIYO_2_LIST";
            break;
          // The list follows C157 of the same row; any value other than the two below leaves the
          // name empty.
          case "HAITOU_D_1_C147":
            if (row_ == null)
            {
              break;
            }
            switch (row_["C157"].ToString())
            {
              case "個人":
                listName = "個人";
                break;
              case "法人":
                listName = "法人";
                break;
            }
            break;
          // Resident and domestic corporation share one list, and non-resident and foreign
          // corporation share the other.
          case "HAITOU_D_1_C148":
            if (row_ == null)
            {
              break;
            }
            switch (row_["C147"].ToString())
            {
              case "居住者":
              case "内国法人":
                listName = "居住者";
                break;
              case "非居住者":
              case "外国法人":
                listName = "非居住者";
                break;
            }
            break;
          case "KOBETU_D_6_C1183":
          case "KOBETU_D_6_C1190":
          case "KOBETU_D_7_C1333":
          case "KOBETU_D_7_C1340":
          case "KOBETU_D_2_C1920":
          case "KOBETU_D_8_C1950":
          // Code lists that GetDenshiList builds from ListManager or from the family rows.
          case "NHAITO_T_3_1_1":
            isDenshi_ = true;
            break;
          default:
            // 扶養親族 1～10 の区分（C448+20n、同居）、非居住者（C1520+20n、○）、対象（C1537+20n、控除対象外）、翌年分の印刷（C1538+20n）、
            // 理由（C1539+20n）は、どの行も 1 人目の列の名前のリスト。D 欄の同居（C1744/C1752+30n）は区分と同じリスト
            int no;
            // "KOBETU_D_2_C" is 12 characters long, so Substring(12) is the column number; names
            // that do not parse fall through with an empty name.
            if (fieldName_.StartsWith("KOBETU_D_2_C") && int.TryParse(fieldName_.Substring(12), out no))
            {
              // && binds tighter than ||: C448 to C628 in steps of 20 and C1744 or C1752 plus
              // multiples of 30 up to C1842 all use the C448 list. Otherwise offsets 0, 17, 18 or
              // 19 within each 20-column block from C1520 reuse the first block's column, e.g.
              // C1557 gives (1557 − 1520) % 20 = 17, so KOBETU_D_2_C1537.
              if (448 <= no && no <= 628 && (no - 448) % 20 == 0 || 1744 <= no && no <= 1842 && ((no - 1744) % 30 == 0 || (no - 1752) % 30 == 0))
                listName = "KOBETU_D_2_C448";
              else if (1520 <= no && no <= 1719 && Array.IndexOf(new[] { 0, 17, 18, 19 }, (no - 1520) % 20) >= 0)
                listName = "KOBETU_D_2_C" + (1520 + (no - 1520) % 20);
            }
            break;
        }
      }
      catch
      { }

      return listName;
    }

    /// <summary>
    /// Builds name and code rows for the fields flagged by GetListName. It never returns null: a
    /// null result falls back to one empty 1×2 row, fields without a case get a 0×0 array, and a
    /// thrown error leaves the array that was set before the switch.
    /// </summary>
    public static string[,] GetDenshiList(DataManager D, string fieldName_, DataRow row_)
    {
      string[,] List = new string[1, 2];

      // The NHAITO list stores its displayed text as the code by copying column 0 into column 1;
      // this copy is what comes back when row_ is null.
      if (fieldName_ == "NHAITO_T_3_1_1")
      {
        List = ListManager.GetList(D, fieldName_, string.Empty);
        for (int i = 0, n = List.GetLength(0); i < n; ++i)
        {
          List[i, 1] = List[i, 0];
        }
      }

      if (row_ == null)
      {
        return List;
      }

      DateTime dtNow = DateTime.Now;

      try
      {
        string prefectureCode = string.Empty;

        switch (fieldName_)
        {
          case "KSITYO_D_1_C17":
            // The prefecture code is derived from C16 of the row, then the city list for that
            // prefecture is loaded.
            prefectureCode = new MasterFileLibrary().GetPrefectureCode(row_["C16"].ToString());
            List = new MasterFileLibrary().GetCityList(prefectureCode, true);
            break;
          case "KSITYO_D_1_C18":
            // Tax offices are looked up for the city in C17 at today's date, passed as an
            // eight-digit year-month-day string.
            List = new MasterFileLibrary().GetJimusyoList(row_["C17"].ToString(), dtNow.Year.ToString() + (dtNow.Month).ToString("00") + (dtNow.Day).ToString("00"), "502");
            break;
          case "KOBETU_D_6_C1183":
          case "KOBETU_D_6_C1190":
          case "KOBETU_D_7_C1333":
          case "KOBETU_D_7_C1340":
            List = ListManager.GetList(D, fieldName_, string.Empty);
            break;
          case "KOBETU_D_2_C1920":
            List = GetKazokuList2(row_);
            break;
          case "KOBETU_D_8_C1950":
            List = GetKazokuList(D, row_);
            break;
          default:
            List = new string[,] { };
            break;
        }
      }
      catch (Exception ex)
      {
        // The error is shown to the user, and List keeps its value from before the switch.
        MessageManager.SimpleMessageShow("error", ex.Message, ex.StackTrace);
      }

      // Turns a null list from the master library or ListManager into one empty row, so callers
      // can index it.
      if (List == null)
      {
        List = new string[1, 2];
      }

      return List;

    }

    /// <summary>
    /// Returns the display text for a field's current value. The result is empty when nothing
    /// matches or a lookup throws, because both try blocks swallow errors.
    /// </summary>
    public static string GetDenshiListView(DataManager D, string fieldName_, DataRow row_)
    {
      string strView = "";

      if (fieldName_ == "NHAITO_T_3_1_1")
      {
        try
        {
          string[,] List = ListManager.GetList(D, fieldName_, string.Empty);
          for (int i = 0, n = List.GetLength(0); i < n; ++i)
          {
            // Compares list names with the field's current string value, which works because
            // GetDenshiList stores the display text itself as the code.
            if (List[i, 0] == D[(object)fieldName_].S)
            {
              strView = List[i, 0];
              break;
            }
          }
        }
        catch { }
      }

      if (row_ == null)
      {
        return strView;
      }
      try
      {
        string[,] List;
        switch (fieldName_)
        {
          // City and tax office keep their display text in C19 and C20 of the same row.
          case "KSITYO_D_1_C17":
            // 市区町村
            strView = row_["C19"].ToString();
            break;
          case "KSITYO_D_1_C18":
            // 所轄税務署
            strView = row_["C20"].ToString();
            break;

          case "KOBETU_D_6_C1183":
          case "KOBETU_D_6_C1190":
          case "KOBETU_D_7_C1333":
          case "KOBETU_D_7_C1340":
            List = ListManager.GetList(D, fieldName_, string.Empty);
            // The scan starts at 1 and skips the first list row; the row column compared is the
            // fourth underscore part of the field name, e.g. KOBETU_D_6_C1183 gives C1183.
            for (int i = 1, n = List.GetLength(0); i < n; ++i)
            {
              if (List[i, 1] == row_[fieldName_.Split('_')[3]].ToString())
              {
                strView = List[i, 0];
                break;
              }
            }
            break;
          case "KOBETU_D_2_C1920":
            // Same code-to-name lookup against the family list built from this row.
            List = GetKazokuList2(row_);

            for (int i = 1, n = List.GetLength(0); i < n; ++i)
            {
              if (List[i, 1] == row_[fieldName_.Split('_')[3]].ToString())
              {
                strView = List[i, 0];
                break;
              }
            }
            break;
          case "KOBETU_D_8_C1950":
            List = GetKazokuList(D, row_);
            for (int i = 1, n = List.GetLength(0); i < n; ++i)
            {
              if (List[i, 1] == row_[fieldName_.Split('_')[3]].ToString())
              {
                strView = List[i, 0];
                break;
              }
            }
            break;
          default:
            break;
        }
      }
      catch { }

      return strView;
    }

    /// <summary>
    /// リストをクリア時
    /// </summary>
    /// <param name="fieldName_"></param>
    public static bool ListDeleteClickAfter(DataManager D, string fieldName_, string deleteItem_)
    {
      // Lets every list clear go ahead without further work.
      return true;
    }

    #endregion

    #region リレーション
    /// <summary>
    /// Clears first because adding a relation whose name already exists in the DataSet throws.
    /// Every relation is added with createConstraints set to false, so no unique or foreign key
    /// constraints are created and rows without a match are allowed.
    /// </summary>
    public static void CreateRelation(DataManager D)
    {
      DisposeRelation(D);
      // KSITYO1.C1 is the parent key for C2 of KSYAIN1, TAISYK1 and TNONYU1; GetList reaches a
      // KSYAIN1 row's parent through R_KSITYO1.
      D.T.Relations.Add("R_KSITYO1",
        D.T.Tables["KSITYO1"].Columns["C1"],
        D.T.Tables["KSYAIN1"].Columns["C2"],
        false);
      D.T.Relations.Add("R_TAISYK1",
        D.T.Tables["KSITYO1"].Columns["C1"],
        D.T.Tables["TAISYK1"].Columns["C2"],
        false);
      D.T.Relations.Add("R_TNONYU1",
        D.T.Tables["KSITYO1"].Columns["C1"],
        D.T.Tables["TNONYU1"].Columns["C2"],
        false);
      // The parent is the form table keyed by VIEWIDX, and the child is the KSYAIN1 row whose C1
      // equals it; RelationEmployee walks from child to parent to copy employee data.
      D.T.Relations.Add("R_KMESAI1",
        D.T.Tables["KMESAI1"].Columns["VIEWIDX"],
        D.T.Tables["KSYAIN1"].Columns["C1"],
        false);
      D.T.Relations.Add("R_KOBETU1",
        D.T.Tables["KOBETU1"].Columns["VIEWIDX"],
        D.T.Tables["KSYAIN1"].Columns["C1"],
        false);
      // KOBETU1 and KOBETU2 rows are also paired with the KOBETU6 row of the same VIEWIDX.
      D.T.Relations.Add("R_KOBETU1_1",
        D.T.Tables["KOBETU1"].Columns["VIEWIDX"],
        D.T.Tables["KOBETU6"].Columns["VIEWIDX"],
        false);
      D.T.Relations.Add("R_KOBETU2",
        D.T.Tables["KOBETU2"].Columns["VIEWIDX"],
        D.T.Tables["KOBETU1"].Columns["VIEWIDX"],
        false);
      D.T.Relations.Add("R_KOBETU2_1",
        D.T.Tables["KOBETU2"].Columns["VIEWIDX"],
        D.T.Tables["KOBETU6"].Columns["VIEWIDX"],
        false);
      D.T.Relations.Add("R_KOBETU6",
        D.T.Tables["KOBETU6"].Columns["VIEWIDX"],
        D.T.Tables["KSYAIN1"].Columns["C1"],
        false);
      D.T.Relations.Add("R_KOBETU7",
        D.T.Tables["KOBETU7"].Columns["VIEWIDX"],
        D.T.Tables["KSYAIN1"].Columns["C1"],
        false);
      // Links each KJUKYU1 row to the HOUSYU1 row whose VIEWIDX equals its C1; RelationJyukyusya
      // copies along this link.
      D.T.Relations.Add("R_HOUSYU1",
        D.T.Tables["HOUSYU1"].Columns["VIEWIDX"],
        D.T.Tables["KJUKYU1"].Columns["C1"],
        false);

    }

    public static void DisposeRelation(DataManager D)
    {
      // Removes every relation of the DataSet, including any not added by CreateRelation.
      D.T.Relations.Clear();
    }
    #endregion

    #region リレーション設定
    /// <summary>
    /// For each KSYAIN1 row in VIEWIDX order, copies its VIEWIDX, C11 and C14 into C1, C11 and C14
    /// of its parent KOBETU1 and KMESAI1 rows. It needs the relations from CreateRelation. A row
    /// without a parent throws inside the per-row try and is skipped, and any failure outside the
    /// loop is ignored.
    /// </summary>
    public static void RelationEmployee(DataManager D)
    {
      if (D.T.Tables["KSYAIN1"].Rows.Count == 0)
      {
        return;
      }

      try
      {
        System.Data.DataTable tableKobetu1 = D.T.Tables["KOBETU1"];
        int index1Kobetu1 = tableKobetu1.Columns.IndexOf("C1");
        int index9Kobetu1 = tableKobetu1.Columns.IndexOf("C11");
        int index12Kobetu1 = tableKobetu1.Columns.IndexOf("C14");
        System.Data.DataTable tableKmesai1 = D.T.Tables["KMESAI1"];
        int index1Kmesai1 = tableKmesai1.Columns.IndexOf("C1");
        int index9Kmesai1 = tableKmesai1.Columns.IndexOf("C11");
        int index12Kmesai1 = tableKmesai1.Columns.IndexOf("C14");
        System.Data.DataTable table = D.T.Tables["KSYAIN1"];
        int index0 = table.Columns.IndexOf("VIEWIDX");
        int index8 = table.Columns.IndexOf("C11");
        int index11 = table.Columns.IndexOf("C14");
        // An empty filter selects every row, and sorting by VIEWIDX fixes the processing order.
        DataRow[] selectedRows = table.Select("", "VIEWIDX");
        for (int i = 0; i < selectedRows.Length; ++i)
        {
          try
          {
            // Both copies share one try, so if the KOBETU1 copy fails, the KMESAI1 copy for the
            // same row is skipped too.
            DataRow kobetu1Row = selectedRows[i].GetParentRow("R_KOBETU1");
            kobetu1Row.BeginEdit();
            kobetu1Row[index1Kobetu1] = selectedRows[i][index0];
            kobetu1Row[index9Kobetu1] = selectedRows[i][index8];
            kobetu1Row[index12Kobetu1] = selectedRows[i][index11];
            kobetu1Row.EndEdit();
            DataRow kmesai1Row = selectedRows[i].GetParentRow("R_KMESAI1");
            kmesai1Row.BeginEdit();
            kmesai1Row[index1Kmesai1] = selectedRows[i][index0];
            kmesai1Row[index9Kmesai1] = selectedRows[i][index8];
            kmesai1Row[index12Kmesai1] = selectedRows[i][index11];
            kmesai1Row.EndEdit();
          }
          catch
          {
          }
        }
      }
      catch
      {
      }
    }
    /// <summary>
    /// Copies KJUKYU1 C11 to C15 into the same columns of the parent HOUSYU1 row, and C21 to C24
    /// into C174, C175, C273 and C274. Failures for single rows are skipped silently, and a failure
    /// outside the loop is shown through DebugMessageShow.
    /// </summary>
    public static void RelationJyukyusya(DataManager D)
    {

      if (D.T.Tables["KJUKYU1"].Rows.Count == 0)
      {
        return;
      }

      try
      {
        System.Data.DataTable tableHousyu1 = D.T.Tables["HOUSYU1"];
        int index9Housyu1 = tableHousyu1.Columns.IndexOf("C11");
        int index10Housyu1 = tableHousyu1.Columns.IndexOf("C12");
        int index11Housyu1 = tableHousyu1.Columns.IndexOf("C13");
        int index13Housyu1 = tableHousyu1.Columns.IndexOf("C14");
        int index14Housyu1 = tableHousyu1.Columns.IndexOf("C15");
        int index173Housyu1 = tableHousyu1.Columns.IndexOf("C174");
        int index174Housyu1 = tableHousyu1.Columns.IndexOf("C175");
        int index272Housyu1 = tableHousyu1.Columns.IndexOf("C273");
        int index273Housyu1 = tableHousyu1.Columns.IndexOf("C274");
        System.Data.DataTable tableKjukyu1 = D.T.Tables["KJUKYU1"];
        int index9Kjukyu1 = tableKjukyu1.Columns.IndexOf("C11");
        int index10Kjukyu1 = tableKjukyu1.Columns.IndexOf("C12");
        int index11Kjukyu1 = tableKjukyu1.Columns.IndexOf("C13");
        int index13Kjukyu1 = tableKjukyu1.Columns.IndexOf("C14");
        int index14Kjukyu1 = tableKjukyu1.Columns.IndexOf("C15");
        int index20Kjukyu1 = tableKjukyu1.Columns.IndexOf("C21");
        int index21Kjukyu1 = tableKjukyu1.Columns.IndexOf("C22");
        int index22Kjukyu1 = tableKjukyu1.Columns.IndexOf("C23");
        int index23Kjukyu1 = tableKjukyu1.Columns.IndexOf("C24");
        DataRow[] selectedRows = tableKjukyu1.Select("", "VIEWIDX");
        for (int i = 0; i < selectedRows.Length; ++i)
        {
          try
          {
            DataRow housyu1Row = selectedRows[i].GetParentRow("R_HOUSYU1");
            housyu1Row.BeginEdit();
            housyu1Row[index9Housyu1] = selectedRows[i][index9Kjukyu1];
            housyu1Row[index10Housyu1] = selectedRows[i][index10Kjukyu1];
            housyu1Row[index11Housyu1] = selectedRows[i][index11Kjukyu1];
            housyu1Row[index13Housyu1] = selectedRows[i][index13Kjukyu1];
            housyu1Row[index14Housyu1] = selectedRows[i][index14Kjukyu1];
            housyu1Row[index173Housyu1] = selectedRows[i][index20Kjukyu1];
            housyu1Row[index174Housyu1] = selectedRows[i][index21Kjukyu1];
            housyu1Row[index272Housyu1] = selectedRows[i][index22Kjukyu1];
            housyu1Row[index273Housyu1] = selectedRows[i][index23Kjukyu1];
            housyu1Row.EndEdit();
          }
          catch { }
        }
      }
      catch (Exception e)
      {
        HoteiUtility.DebugMessageShow(e.ToString());
      }
    }
    #endregion

    #region 固有
    /// <summary>
    /// Static and marked new, so the unqualified AdjustCalc calls in this class bind here rather
    /// than to the CalcManager member. It fills default rows first, then runs the relation copies,
    /// then rebuilds the custom lists from the updated tables. CreateRelation must have run before
    /// it, as each caller in this class arranges.
    /// </summary>
    public static new void AdjustCalc(DataManager D)
    {
      D.CreateInitDBRows("NIPPAN1", 12);
      D.CreateInitDBRows("NNOTOK1", 2);
      NHOSYU_DEFAULT(D);
      TNONYU_DEFAULT(D);
      HoteiUtility.AdjustRelation(D);
      RelationJyukyusya(D);
      RelationEmployee(D);
      // Each call turns one table column into a selectable list, e.g. the C15 values of the
      // KJUKYU1 rows become the choices for GOTRAN_D_1_C303.
      SetCustomList(D, "GOTRAN_D_1_C303", "KJUKYU1", "C15");
      SetCustomList(D, "KSYAIN_D_1_C19", "KSITYO1", "C11");
      SetCustomList(D, "FUDOUSAN_LIST", "KFUDOU1", "C16");
      HoteiUtility.SetConfigToUserData(D);
    }

    /// <summary>
    /// Rows are created, and C165 of every row is overwritten with the integer value of
    /// KKIHON_T_1_1_5, only when NHOSYU1 does not hold exactly 12 rows; a table already at 12 keeps
    /// its values. Errors are ignored.
    /// </summary>
    private static void NHOSYU_DEFAULT(DataManager D)
    {
      try
      {
        if (D.T.Tables["NHOSYU1"].Rows.Count != 12)
        {
          D.CreateInitDBRows("NHOSYU1", 12);
          for (int i = 0, n = D.T.Tables["NHOSYU1"].Rows.Count; i < n; ++i)
          {
            D.T.Tables["NHOSYU1"].Rows[i]["C165"] = D[(object)"KKIHON_T_1_1_5"].I;
          }
        }
      }
      catch
      { }
    }

    /// <summary>
    /// Same 12-row check for TNONYU2, without filling any column.
    /// </summary>
    private static void TNONYU_DEFAULT(DataManager D)
    {
      try
      {
        if (D.T.Tables["TNONYU2"].Rows.Count != 12)
        {
          D.CreateInitDBRows("TNONYU2", 12);
        }
      }
      catch
      { }
    }

    /// <summary>
    /// Rewrites a list from one table column, with CAN_ADD switched on while the list is replaced
    /// and set back afterwards. For example, three KJUKYU1 rows give a 5×2 array: two leading rows
    /// without a code, then the three C15 values in VIEWIDX order. The name column is always empty.
    /// </summary>
    public static void SetCustomList(DataManager D, string listName_, string tableName_, string columnName_)
    {
      try
      {
        LISTDB.LISTTABLERow originalRow;
        originalRow = ListManager.SelectDataRow(listName_, "");
        bool originalCanAdd = originalRow.CAN_ADD;
        originalRow.CAN_ADD = true;
        List<string> listBranchNumber = new List<string>();
        DataRow[] branchRows = D.T.Tables[tableName_].Select("", "VIEWIDX");
        foreach (DataRow row in branchRows)
        {
          listBranchNumber.Add(row[columnName_].ToString());
        }
        // Length / 2 in the loop below is the row count, listBranchNumber.Count + 2.
        string[,] updateList = new string[listBranchNumber.Count + 2, 2];
        for (int i = 0; i < updateList.Length / 2; i++)
        {
          if (i == 0 || i == 1)
          {
            // 1行目,2行目はﾚｲｱｳﾄ対策で表示しない
            updateList[0, 0] = string.Empty;
          }
          else
          {
            updateList[i, 0] = listBranchNumber[i - 2];
          }
          // 名称は使用しない
          updateList[i, 1] = string.Empty;
        }
        D[(object)listName_].L[Utility.GetDummyDataRow()] = updateList;
        originalRow.CAN_ADD = originalCanAdd;
      }
      catch (Exception e)
      {
        HoteiUtility.DebugMessageShow(e.ToString());
      }
    }

    public static void SetCustomList(DataManager D, string listName_, string tableName_, string[] columnName_)
    {
      try
      {
        LISTDB.LISTTABLERow originalRow;
        originalRow = ListManager.SelectDataRow(listName_, "");
        bool originalCanAdd = originalRow.CAN_ADD;
        originalRow.CAN_ADD = true;
      }
      catch (Exception e)
      {
        HoteiUtility.DebugMessageShow(e.ToString());
      }
    }

    /// <summary>
    /// 選択用リスト作成
    /// </summary>
    /// <param name="D">データマネージャ</param>
    /// <param name="fieldName_">項目名</param>
    /// <param name="row_">自Rowが入ってくる</param>
    /// <returns></returns>
    public static string[,] GetList(DataManager D, string fieldName_, DataRow row_)
    {
      // Only KSYAIN_D_1_C39 gets a list; any other field, a null row or a failure returns null.
      string[,] List = null;

      if ("KSYAIN_D_1_C39" == fieldName_)
      {
        // 個□所得者リスト
        try
        {
          // Builds its own relations and clears all of them in finally, so relations that a caller
          // set up before calling this are gone afterwards.
          CreateRelation(D);
          DataRow syotokuSyaRow = row_.GetParentRow("R_KSITYO1");
          if (syotokuSyaRow != null)
          {
            // The first pass counts the filled columns C69, C71 … C87 (69 + 2i for i from 0 to 9)
            // so the array can be sized; the second pass fills it.
            bool[] userSettingWitholdAmount = new bool[10];
            int userSettingCount = 0;
            for (int i = 0; i <= 9; i++)
            {
              if (!string.IsNullOrEmpty(syotokuSyaRow[string.Format("C{0}", ((69 + i * 2)).ToString())].ToString()))
              {
                userSettingWitholdAmount[i] = true;
                userSettingCount++;
              }
              else
              {
                userSettingWitholdAmount[i] = false;

              }
            }
            // Two blank leading rows, as in the other lists here.
            List = new string[userSettingCount + 2, 2];
            List[0, 0] = "";
            List[0, 1] = "";
            List[1, 0] = "";
            List[1, 1] = "";

            userSettingCount = 0;
            for (int i = 0; i <= 9; i++)
            {
              if (userSettingWitholdAmount[i])
              {
                string value1 = syotokuSyaRow[string.Format("C{0}", ((69 + i * 2)).ToString())].ToString();
                string value2 = syotokuSyaRow[string.Format("C{0}", ((70 + i * 2)).ToString())].ToString();

                // Pads value1 to 10 bytes as measured by GetStringByteSize: for 3 characters
                // measured as 5 bytes, PaddingCount is 8 and PadRight adds 5 spaces. The paired
                // column C70 + 2i follows, and value1 alone is stored as the code.
                int PaddingCount = 10 - (HoteiUtility.GetStringByteSize(value1) - value1.Length);
                List[userSettingCount + 2, 0] = value1.PadRight(PaddingCount) + value2;
                List[userSettingCount + 2, 1] = value1;
                userSettingCount++;
              }
            }
          }
        }
        catch
        {

        }
        finally
        {
          DisposeRelation(D);
        }
      }

      return List;
    }

    /// <summary>
    /// 電子ではない場合の選択用リスト作成
    /// </summary>
    /// <param name="D">データマネージャ</param>
    /// <param name="kobetu8Row_">個別8Rowが入ってくる</param>
    /// <returns></returns>
    private static string[,] GetKazokuList(DataManager D, DataRow kobetu8Row_)
    {
      // Lists the family members allowed by the ○ flags of the KOBETU8 row, reading their names
      // from the KOBETU2 row with the same VIEWIDX; if there is no such row, the [0] index throws.
      List<string> nameList = new List<string>();
      List<string> codeList = new List<string>();

      DataRow kobetu2Row = D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = '{0}'", kobetu8Row_["VIEWIDX"]))[0];

      // 配偶者判定
      List<string> haigushaList = new List<string>();
      List<string> haigushaForKakokuList = new List<string>();
      // C1935 ○ adds the C421 name when KOBETU2 C1515 is 2, and admits code 6 for the second group
      // below.
      if (kobetu8Row_["C1935"].ToString() == "○")
      {
        if (kobetu2Row["C1515"].ToString() == "2")
        {
          codeList.Add("KOBETU_D_2_C421");
          nameList.Add(kobetu2Row["C421"].ToString());
        }
        haigushaForKakokuList.AddRange(new string[] { "6" });
      }

      // 控除対象扶養親族判定
      if (kobetu8Row_["C1936"].ToString() == "○")
      {
        // The code sets of the two flags overlap on 4 and 8; the duplicates make no difference to
        // Contains.
        haigushaList.AddRange(new string[] { "3", "4" });
        haigushaForKakokuList.AddRange(new string[] { "7", "8" });
      }

      // 特定扶養親族判定
      if (kobetu8Row_["C1937"].ToString() == "○")
      {
        haigushaList.AddRange(new string[] { "4", "5" });
        haigushaForKakokuList.AddRange(new string[] { "8", "9" });
      }

      // Ten entries: category C1535 + 20i and name C441 + 20i, so i = 9 reads C1715 and C621.
      for (int i = 0; i <= 9; i++)
      {
        if (haigushaList.Contains(kobetu2Row[string.Format("C{0}", (1535 + 20 * i))].ToString()))
        {
          string codeNumber = string.Format("C{0}", (441 + 20 * i));
          codeList.Add(string.Format("KOBETU_D_2_{0}", codeNumber));
          nameList.Add(kobetu2Row[codeNumber].ToString());
        }
      }

      // Four entries: category C1761 + 30i and name C1742 + 30i, so i = 3 reads C1851 and C1832.
      for (int i = 0; i <= 3; i++)
      {
        if (haigushaForKakokuList.Contains(kobetu2Row[string.Format("C{0}", (1761 + 30 * i))].ToString()))
        {
          string codeNumber = string.Format("C{0}", (1742 + 30 * i));
          codeList.Add(string.Format("KOBETU_D_2_{0}", codeNumber));
          nameList.Add(kobetu2Row[codeNumber].ToString());
        }
      }

      // Two blank rows first, then name and code pairs in the order they were added.
      string[,] returnList = new string[codeList.Count + 2, 2];
      returnList[0, 1] = returnList[0, 0] = returnList[1, 1] = returnList[1, 0] = string.Empty;

      for (int i = 0; i < codeList.Count; i++)
      {
        returnList[i + 2, 0] = nameList[i];
        returnList[i + 2, 1] = codeList[i];
      }

      return returnList;
    }

    private static string[,] GetKazokuList2(DataRow kobetu2Row_)
    {
      // Lists up to 11 people: the name in C421 + 20i (C421 to C621) is taken when it is non-empty
      // and its neighbour C420 + 20i converts to a value of at least 0. Convert.ToInt32 throws on
      // an empty database value, which ends the whole build.
      List<string> nameList = new List<string>();
      List<string> codeList = new List<string>();

      for (int i = 0; i <= 10; i++)
      {
        string code = string.Format("C{0}", (421 + 20 * i));
        string katsuyo = string.Format("C{0}", (420 + 20 * i));
        if ((kobetu2Row_[code].ToString() != string.Empty) && ((Convert.ToInt32(kobetu2Row_[katsuyo])) >= 0))
        {
          codeList.Add("KOBETU_D_2_" + code);
          nameList.Add(kobetu2Row_[code].ToString());
        }
      }

      string[,] returnList = new string[codeList.Count + 2, 2];
      returnList[0, 1] = returnList[0, 0] = returnList[1, 1] = returnList[1, 0] = string.Empty;

      for (int i = 0; i < codeList.Count; i++)
      {
        returnList[i + 2, 0] = nameList[i];
        returnList[i + 2, 1] = codeList[i];
      }

      return returnList;
    }
    #endregion
  }
}
