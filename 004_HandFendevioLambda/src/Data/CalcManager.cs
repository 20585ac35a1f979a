/*
 * Carries single-item change notices and per-form calculations, and defines a calculation manager
 * base that attaches itself to a DataManager when constructed. Its Execute and AllExecute do
 * nothing unless a subclass overrides them.
 */
using System;

namespace Hand.Fendevio.Lambda
{
  /// <summary>単一項目（T/X 項目）の変更を知らせるイベント引数。fieldName はキー文字列。</summary>
  public class DataItemEventArgs : EventArgs
  {
    public string fieldName;

    public DataItemEventArgs(string fieldName_)
    {
      fieldName = fieldName_;
    }
  }

  /// <summary>フォーム単位の計算クラス</summary>
  public interface ICalculate
  {
    /// <summary>計算対象フォーム名（6文字）</summary>
    string FormName { get; }

    void Calculate(DataManager D, EventArgs e);
  }

  /// <summary>
  /// 計算マネージャ。生成時に DataManager に登録され、DataManager の変更イベント
  /// (DataItemEventArgs / DataColumnChangeEventArgs / DataRowChangeEventArgs) が Execute に渡る。
  /// </summary>
  public abstract class CalcManager
  {
    protected DataManager D;

    protected CalcManager(DataManager dataManager_)
    {
      D = dataManager_;
      // A null DataManager is accepted and simply leaves the manager unattached.
      if (dataManager_ != null)
      {
        // This runs in the base constructor, before any subclass constructor body.
        dataManager_.CalcManager = this;
      }
    }

    /// <summary>変更のあった項目から計算する</summary>
    public virtual void Execute(object sender, EventArgs e)
    {
    }

    /// <summary>全ての計算を実行する</summary>
    public virtual void AllExecute(EventArgs e)
    {
    }
  }
}
