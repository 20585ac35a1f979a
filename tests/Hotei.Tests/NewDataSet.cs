using Hand.Fendevio.Lambda;
using HoteiDB = Hand.Fendevio.Hotei37.DB;

namespace Hotei.Tests
{
    /// <summary>A new data set of the program's typed DataSet, as 新規作成 makes it.</summary>
    static class NewDataSet
    {
        /// <summary>The empty data set; with <paramref name="year_"/>, for 令和7 with the change events off (tests call the calculations themselves).</summary>
        internal static DataManager Create(bool year_ = true)
        {
            DataManager.DataSetType = typeof(HoteiDB);
            var d = new DataManager();
            d.New();
            if (year_)
            {
                d.InvokeEvent = false;
                d["X_NENBUN"].I = 7;
            }
            return d;
        }
    }
}
