/*
 * Checks that MessageManager finds a message text by ID and that LicenseDataManager stays in trial
 * mode without an accepted key file.
 */
using System.IO;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.MahoujinCommon2;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;

namespace Hotei.Tests.Framework
{
    public class MessageAndLicenceTests
    {
        [Fact]
        public void MessageShowFindsTheTextByIdAndReportsAnUnknownId()
        {
            Fc.MessageSetting shown = null;
            // The static hook captures the setting that would be shown and answers "OK"; the
            // finally block clears it so other tests are unaffected.
            Fc.MessageManager.AnswerHook = s => { shown = s; return "OK"; };
            try
            {
                var man = new MessageManager();
                Assert.Equal("OK", man.MessageShow("M95"));
                Assert.Equal("M95", shown.ID);
                Assert.Contains("体験版", shown.MessageMain + shown.MessageDetail);

                // An unknown ID returns an empty answer, yet a message naming that ID is still
                // shown.
                Assert.Equal("", man.MessageShow("NO_SUCH_ID"));
                Assert.Contains("NO_SUCH_ID", shown.MessageMain + shown.MessageDetail);
                Assert.Null(Fc.MessageManager.GetMessageSetting("NO_SUCH_ID"));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        [Fact]
        public void WithoutAValidKeyFileTheProgramStaysTheTrialEdition()
        {
            var licence = new LicenseDataManager();
            Assert.True(licence.IsTrial);
            // The key file is deleted afterwards so later tests start with no key file.
            File.WriteAllText(licence.LicenseFilePath, "{00000000-0000-0000-0000-000000000000}\n2025\nAAAA\n");
            try { Assert.False(licence.IsLicensed); }
            finally { File.Delete(licence.LicenseFilePath); }
        }
    }
}
