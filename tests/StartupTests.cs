/*
 * These tests check what the add-in does at startup for each license state. Each test clears the
 * per-user AutoStat registry key and may seed encrypted License and Validation values. It then
 * starts the host on a sample CSV and checks three things: the ribbon's two status labels, the
 * message texts that Ui collected, and which data buttons are enabled. Ui.Run runs every test
 * body, so any message box shown during startup is closed and its text recorded.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace AutoStat.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// The path is built from the test assembly's base directory, so sample.csv has to sit
        /// beside the test binaries.
        /// </summary>
        private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.csv");

        private static void ClearRegistry()
        {
            // Passing false means an absent key is not an error, so a clean machine passes this
            // step.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\AutoStat", false);
        }

        private static RibbonButton[] DataButtons(AutoStatRibbon r)
        {
            // Select Data must stay first, because the first test skips exactly one button and
            // expects only that one enabled.
            return new[] { r.btnSelData, r.btnDefineData, r.btnAuto, r.btnManual, r.btnTestCaus, r.btnTornado, r.btnQRpt, r.btnQRptConfig, r.btnScenario, r.btnModelCompare, r.btnDecom, r.btnDataVis, r.btnOtherTests };
        }

        [Fact]
        public void FirstStartWritesTrialAndEnablesSelectDataOnly()
        {
            Ui.Run(() =>
            {
                // With no License value stored, startup takes the first-run path and writes a new
                // trial.
                ClearRegistry();
                AutoStatHost.Program.Start(Sample);
                AutoStatRibbon ribbon = Globals.Ribbons.AutoStatRibbon;

                ModifyRegistry reg = new ModifyRegistry();
                // The stored License value is encrypted, so it is decrypted with SimpleAES before
                // its prefix is checked.
                Assert.StartsWith("Trial;", new SimpleAES().Decrypt(reg.Read("License")));
                Assert.Equal("■ Free Trial ■", ribbon.label2.Label);
                Assert.Equal("30 Day(s) Left", ribbon.label3.Label);
                // A first start must not show any message box or error form.
                Assert.Empty(Ui.Messages);
                Assert.True(ribbon.btnSelData.Enabled);
                // The button's label is the failure message, which names the button that was
                // wrongly enabled.
                Assert.All(DataButtons(ribbon).Skip(1), b => Assert.False(b.Enabled, b.Label));
            });
        }

        // A 30-day trial whose stored expiry lies 60 days ahead (the clock set back) is refused as
        // an expired one is, and Select Data stays off after the host opens the sample.
        [Theory]
        [InlineData("2020/01/31", "trial period has expired")]
        [InlineData(null, "Outside of licensed period")]
        public void ExpiredTrialDisablesEveryDataButton(string expiresOn, string message)
        {
            Ui.Run(() =>
            {
                ClearRegistry();
                SimpleAES aes = new SimpleAES();
                ModifyRegistry reg = new ModifyRegistry();
                // The License value is the same in both cases, so only the Validation value
                // decides the result.
                reg.Write("License", aes.Encrypt("Trial;1.0.0.0;Evaluation;TempKey;30"));
                // The date is formatted with the invariant culture so the slashes do not depend on
                // the machine's locale.
                expiresOn = expiresOn ?? DateTime.UtcNow.AddDays(60).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
                reg.Write("Validation", aes.Encrypt("2020/01/01;" + expiresOn + ";2020/01/01;2020/01/01;1"));

                AutoStatHost.Program.Start(Sample);
                AutoStatRibbon ribbon = Globals.Ribbons.AutoStatRibbon;

                // Ui joins every text field of a box into one message, so the expected text is
                // matched as a substring.
                Assert.Contains(Ui.Messages, m => m.Contains(message));
                Assert.Equal("■ Expired ■", ribbon.label2.Label);
                Assert.Equal("Please Purchase", ribbon.label3.Label);
                Assert.All(DataButtons(ribbon), b => Assert.False(b.Enabled, b.Label));
            });
        }

        [Theory]
        [InlineData("")]
        [InlineData("not a stored value")]
        public void MissingOrUnreadableValidationShowsTheMessage(string validation)
        {
            Ui.Run(() =>
            {
                ClearRegistry();
                ModifyRegistry reg = new ModifyRegistry();
                reg.Write("License", new SimpleAES().Encrypt("Trial;1.0.0.0;Evaluation;TempKey;30"));
                // This value is written as it is, not encrypted, so an empty string and plain text
                // both reach the startup check unreadable.
                reg.Write("Validation", validation);

                AutoStatHost.Program.Start(Sample);
                AutoStatRibbon ribbon = Globals.Ribbons.AutoStatRibbon;

                Assert.Contains(Ui.Messages, m => m.Contains("does not exist or is corrupted"));
                Assert.Equal("■ Expired ■", ribbon.label2.Label);
                Assert.All(DataButtons(ribbon), b => Assert.False(b.Enabled, b.Label));
            });
        }
    }
}
