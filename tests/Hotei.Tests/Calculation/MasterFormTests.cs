/*
 * Runs the full registered calculation and checks how the basic-info settings decide which months
 * get a general payment slip: with both special halves set, none do, and a hand-overwritten start
 * month survives recalculation.
 */
using System;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Xunit;

namespace Hotei.Tests.Calculation
{
    /// <summary>基本情報などのマスタのフォームが計算する項目を、それを読む側から見る。</summary>
    public class MasterFormTests
    {
        /// <summary>納期の特例（上期・下期とも有）: 期間は 1～6 月と 7～12 月、一般の納付書の月はない。手で変えた開始月は残る。</summary>
        [Fact]
        public void SpecialPaymentPeriodsAreTheTwoHalfYears()
        {
            Hotei.Tests.Main.MainWindowTests.Window();   // the program's CalculateMain registers the calculation order
            var d = NewDataSet.Create();
            d["KKIHON_T_1_1_6"].I = 0;
            d["KKIHON_T_1_1_18"].I = 0;
            CalculateMain.AllExecute(d, EventArgs.Empty);
            Assert.All(PrintHakushiDialog.GetNIPPANEffectivelyMonth(d), month => Assert.False(month));

            // With start month 3 kept by the overwrite attribute, months 1 and 2 (indexes 0 and 1)
            // become general months and month 3 does not.
            d["KKIHON_T_1_1_10"].I = 3;
            d["KKIHON_T_1_1_10"].A = FieldAttribute.s;   // 上書き
            CalculateMain.AllExecute(d, EventArgs.Empty);
            var nippan = PrintHakushiDialog.GetNIPPANEffectivelyMonth(d);
            Assert.True(nippan[0] && nippan[1]);
            Assert.False(nippan[2]);
        }
    }
}
