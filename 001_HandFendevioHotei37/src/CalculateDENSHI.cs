/*
 * Supports the KSITYO form. When a row's C17 or C18 is edited, PreProcedure looks up a name for
 * that code through a new MasterFileLibrary and writes it into C19 or C20. Calculate does nothing.
 */
using System;
using Hand.Fendevio.Lambda;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
    class CalculateDENSHI : Hand.Fendevio.Lambda.ICalculate
    {
        public string FormName { get { return "KSITYO"; } }

        public void PreProcedure(DataManager D_,string formName_, string columnName_, DataRow row_)
        {
            if (formName_ == "KSITYO")
            {
                if (columnName_ == "C17")
                {
                    // Other column names and other forms leave the row untouched.
                    row_["C19"] = new Athena.DenshiMaster2.MasterFileLibrary().GetCityName(row_[columnName_].ToString());
                }
                else if (columnName_ == "C18")
                {
                    row_["C20"] = new Athena.DenshiMaster2.MasterFileLibrary().GetJimusyoName(row_[columnName_].ToString());
                }
            }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
        }
    }
}
