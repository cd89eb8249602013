/*
 * Checks Config against the settings file beside the test assemblies, read back as XML: Set
 * overwrites, Get and Settings see the value, Remove deletes the element, and SetCulture follows
 * the Language setting.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using EtLogResources.Resources.Localization;
using TaltaLin;
using Xunit;

public class ConfigTests
{
    static string FileValue(string key)
    {
        var doc = new XmlDocument();
        doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Config.Nazwa_pliku));
        // Returns null when the file has no setting element with that key.
        return ((XmlElement)doc.SelectSingleNode($"//setting[@key = '{key}']"))?.GetAttribute("value");
    }

    [Fact]
    public void SetGetAndRemovePersistInTheFileBesideTheAssemblies()
    {
        Config.Set("TestSetting", "first");
        Config.Set("TestSetting", "second");
        Assert.Equal("second", FileValue("TestSetting"));
        Assert.Equal("second", Config.Get("TestSetting"));
        Assert.Equal("second", Config.Settings["TestSetting"]);

        Config.Remove("TestSetting");
        Assert.Null(FileValue("TestSetting"));
        // A removed key reads back as an empty string, not as null.
        Assert.Equal(string.Empty, Config.Get("TestSetting"));
        // AppPath is the base directory with any trailing slash removed.
        Assert.Equal(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'), Config.Get("AppPath"));
    }

    [Fact]
    public void SetCultureFollowsTheLanguageSettingAndPicksTheStrings()
    {
        CultureInfo before = Thread.CurrentThread.CurrentUICulture;
        string language = Config.Get("Language");
        try
        {
            // Each Language value is stored first; SetCulture then reads it from the settings.
            Config.Set("Language", "pl");
            Config.SetCulture();
            Assert.Equal("pl", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("Zamknij", EtLogStrings.General_buttonClose);

            Config.Set("Language", "de");
            Config.SetCulture();
            Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("Close", EtLogStrings.General_buttonClose);

            Config.Set("Language", "auto");
            Config.SetCulture();
            // The value auto falls back to the installed UI culture instead of a named one.
            Assert.Equal(CultureInfo.InstalledUICulture, Thread.CurrentThread.CurrentUICulture);
        }
        finally
        {
            Config.Set("Language", language);
            Thread.CurrentThread.CurrentUICulture = before;
        }
    }
}
