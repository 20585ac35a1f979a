/*
 * Checks Config.ZIP_FILE_PATTERN against sample names: A001 with _pass.zip or _nopass.zip must
 * match, while a hyphenated ID, a .txt extension or a 21-letter ID must not.
 */
using System.Text.RegularExpressions;
using Hand.Fendevio.NenchoDataImport.UI;
using Xunit;

namespace Hotei.Tests.Nencho
{
    public class ImportRulesTests
    {
        [Theory]
        [InlineData("A001_pass.zip", true)]
        [InlineData("A001_nopass.zip", true)]
        [InlineData("A-001_pass.zip", false)]
        [InlineData("A001_pass.txt", false)]
        [InlineData("ABCDEFGHIJKLMNOPQRSTU_pass.zip", false)]
        public void ZipFileNameRule(string name, bool accepted)
        {
            Assert.Equal(accepted, Regex.IsMatch(name, Config.ZIP_FILE_PATTERN));
        }
    }
}
