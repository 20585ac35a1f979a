/*
 * Holds one form as an ordered list of DrawClass objects, together with its id and a data source:
 * a DataManager or a DataSet, chosen by the constructor. Subclasses fill drawClasses in their
 * constructor or in a SetSelectedItems override; the base overrides do nothing. DocumentName and
 * TargetFlags read from or write to that list, so they depend on it being filled first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// 帳票ひとつ。印字クラス（DrawClass）を drawClasses に持ち、HandDocument がそれを順に印刷する。
  /// 派生クラスはコンストラクタまたは SetSelectedItems で drawClasses を組み立てる。
  /// </summary>
  public class PrintClass
  {
    /// <summary>印字クラス（DrawClass）の並び</summary>
    protected ArrayList drawClasses = new ArrayList();

    private string id;
    private DataManager dataManager;
    private DataSet dataSetManager;
    private string documentName;

    public PrintClass(string id_, DataManager dm_)
    {
      this.id = id_;
      this.dataManager = dm_;
    }

    public PrintClass(string id_, DataSet ds_)
    {
      this.id = id_;
      this.dataSetManager = ds_;
    }

    /// <summary>印字クラス（DrawClass）の並び</summary>
    public ArrayList DrawClasses
    {
      get { return this.drawClasses; }
    }

    /// <summary>帳票ID</summary>
    public string ID
    {
      get { return this.id; }
      set { this.id = value; }
    }

    public DataManager DataManager
    {
      get { return this.dataManager; }
      set { this.dataManager = value; }
    }

    /// <summary>文書名。設定がなければ最初の印字クラスの文書名（帳票情報の表題）。</summary>
    public string DocumentName
    {
      get
      {
        if (this.documentName == null && this.drawClasses.Count > 0)
        {
          // With no name set, the first DrawClass supplies it; with an empty list the result is an
          // empty string.
          return ((DrawClass)this.drawClasses[0]).DocumentName;
        }
        return this.documentName ?? "";
      }
      set { this.documentName = value; }
    }

    /// <summary>印刷する部数（1=提出用、4=控用）。すべての印字クラスに設定する。</summary>
    public int TargetFlags
    {
      set
      {
        // Only the DrawClass objects present now receive the flags, so set this after the list is
        // built; objects added later keep their own value.
        foreach (DrawClass dc in this.drawClasses)
        {
          dc.TargetFlags = value;
        }
      }
    }

    /// <summary>1件（VIEWIDX）を印刷対象にする。派生クラスが印字クラスを足す。</summary>
    public virtual void SetSelectedItems(int item_)
    {
    }

    /// <summary>VIEWIDX 順の選択フラグで印刷対象を決める。派生クラスが印字クラスを足す。</summary>
    public virtual void SetSelectedItems(bool[] items_)
    {
    }

    /// <summary>訂正印刷の対象を決める。派生クラスが印字クラスを足す。</summary>
    public virtual void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
    {
    }
  }
}
