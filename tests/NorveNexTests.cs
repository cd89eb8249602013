/*
 * Unit tests for the NorveNex helpers: GS1 check-digit validation and repair, string encryption
 * round trips, and logging to the dated text file and to the event log. The logging tests write
 * real files and read them back.
 */
using System;
using System.IO;
using System.Linq;
using NorveNex;
using Xunit;

public class NorveNexTests
{
    [Fact]
    public void GS1ToolsCheckAndMendControlDigits()
    {
        // Both lengths pass, so ValidGTIN accepts at least 8- and 13-digit codes. A wrong last
        // digit, a letter or a 12-digit string is rejected.
        Assert.True(GS1Tools.ValidGTIN("5901234123457"));
        Assert.True(GS1Tools.ValidGTIN("40123455"));
        Assert.False(GS1Tools.ValidGTIN("5901234123458"));
        Assert.False(GS1Tools.ValidGTIN("59012341234A7"));
        Assert.False(GS1Tools.ValidGTIN("590123412345"));

        // The 13-digit input is left-padded to 14 digits and its wrong last digit is replaced by
        // the computed one. Too short an input gives an empty string instead.
        Assert.Equal("05901234123457", GS1Tools.FixControlDigit("5901234123450", 14));
        Assert.Equal(string.Empty, GS1Tools.FixControlDigit("59012341234", 14));
        Assert.Equal("7", GS1Tools.CalcControlDigit("106141411234567890"));
    }

    [Fact]
    public void DecryptGivesBackWhatEncryptHidOnlyUnderTheSameKey()
    {
        // The text includes non-ASCII letters, so the round trip also covers the text encoding.
        string secret = Tools.Encrypt("<licence>zażółć</licence>", "key-1");

        Assert.NotEqual("<licence>zażółć</licence>", secret);
        Assert.Equal("<licence>zażółć</licence>", Tools.Decrypt(secret, "key-1"));
        // A different key must not give back the plain text.
        Assert.NotEqual("<licence>zażółć</licence>", Tools.Decrypt(secret, "key-2"));
    }

    [Fact]
    public void LogsGoToTheDatedFileBesideTheProgram()
    {
        // The expected path is rebuilt from the program's base directory and today's date,
        // matching where logIt and LogErr write.
        string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("log-{0:yyyy-MM-dd}.txt", DateTime.Now));

        // The random GUIDs keep lines left by earlier runs from satisfying the assertions.
        Tools.logIt("plain entry " + Guid.NewGuid());
        Tools.LogErr(new InvalidOperationException("broken " + Guid.NewGuid()));

        string[] lines = File.ReadAllLines(log);
        Assert.Contains(lines, l => l.Contains(" -> plain entry "));
        Assert.Contains(lines, l => l.Contains(" -> [ERROR]: broken "));
    }

    [Fact]
    public void LogEventWritesToTheEventLog()
    {
        string folder = Path.Combine(Path.GetTempPath(), "etlog-events-" + Guid.NewGuid());
        // Mono's local event-log store is sent to a fresh temporary folder, so the test can look
        // for the entry on disk.
        Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
        try
        {
            Tools.logEvent("event " + folder);

            // Exactly one stored file must hold the message.
            Assert.Equal(1, Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .Count(f => File.ReadAllText(f).Contains("event " + folder)));
        }
        finally
        {
            // The variable is cleared and the folder removed even when an assertion fails.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
            Directory.Delete(folder, true);
        }
    }
}
