/*
 * Round-trips the data object from NewDataSet.Create through a temp file: a KSYAIN1 row and keyed
 * values are set, saved, then read back by a fresh instance and by FendevioData. Two more tests
 * check that opening a non-data file throws and that indexer keys naming an unknown table or
 * column throw ArgumentException.
 */
using System;
using System.IO;
using Hand.Fendevio.Lambda;
using Xunit;
using HoteiDB = Hand.Fendevio.Hotei37.DB;

namespace Hotei.Tests.Framework
{
    /// <summary>新規 → 保存 → 開く: the data file keeps the DataSet, the single (_T_) values and the X_ header.</summary>
    public class DataFileTests
    {
                [Fact]
        public void SavedDataSetOpensWithItsValues()
        {
            var d = NewDataSet.Create(false);
            var row = ((HoteiDB)d.T).KSYAIN1.NewKSYAIN1Row();
            row.VIEWIDX = 1;
            row["C14"] = "山田　太郎";
            ((HoteiDB)d.T).KSYAIN1.AddKSYAIN1Row(row);
            d["GHOTEI_T_1_1_1"].C = 1234567m;
            d["X_NENBUN"].I = 7;
            // A GUID file name keeps each run's temp file separate from other tests.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dat");
            d.Save(path);

            // A second instance, so every asserted value must come from the file rather than from
            // memory.
            var e = NewDataSet.Create(false);
            e.Open(path);
            Assert.IsType<HoteiDB>(e.T);
            Assert.Equal("山田　太郎", e.T.Tables["KSYAIN1"].Rows[0]["C14"]);
            Assert.Equal(1234567m, e["GHOTEI_T_1_1_1"].C);
            Assert.Equal(7, e["X_NENBUN"].I);
            // FendevioData reads the header straight from the file and returns it as the text "7".
            Assert.Equal("7", new FendevioData(path).ItItem("X_NENBUN"));
        }

        [Fact]
        public void FileThatIsNotADataSetIsRefused()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dat");
            File.WriteAllText(path, "not a data set");
            var d = NewDataSet.Create(false);
            d["X_NENBUN"].I = 7;
            Assert.ThrowsAny<Exception>(() => d.Open(path));
            // The failed Open must leave the values already held unchanged.
            Assert.Equal(7, d["X_NENBUN"].I);
        }

        [Fact]
        public void KeyOfAnUnknownTableOrColumnIsAnError()
        {
            var d = NewDataSet.Create(false);
            // Creates one KSYAIN1 row so the key below has a row to write; the assertion shows row
            // 1 of the key lands in Rows[0].
            d.CreateInitDBRows("KSYAIN1", 1);
            d["KSYAIN_D_1_C14"].S = "鈴木";
            Assert.Equal("鈴木", d.T.Tables["KSYAIN1"].Rows[0]["C14"]);
            Assert.Throws<ArgumentException>(() => d["NOSUCH_D_1_C14"].S);
            Assert.Throws<ArgumentException>(() => d["KSYAIN_D_1_C99999"].S);
        }
    }
}
