using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using norleVo.Common;
using norleVo.Designer;
using wyDay.Controls;
using Xunit;

// Settings keeps its files in ApplicationData, which Mono takes from XDG_CONFIG_HOME: each test
// points it at a fresh temp folder.
public class SettingsLanguageTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "set" + Guid.NewGuid().ToString("N"));
    readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    readonly IWebProxy oldProxy = WebRequest.DefaultWebProxy;

    public SettingsLanguageTests()
    {
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
        WebRequest.DefaultWebProxy = oldProxy;
        Directory.Delete(dir, true);
    }

    [Fact]
    public void Settings_bin_saves_and_loads()
    {
        var s = new Settings
        {
            WindowSize = new Size(800, 600), WindowPosition = new Point(10, 20), WindowState = FormWindowState.Maximized,
            DesignerToolboxCollapsed = true, ProxyType = ProxyType.NoProxy, ProxyAddress = "proxy", ProxyPort = 8080,
            ProxyBypassForLocal = true, DesignerUpdate = UpdateType.OnlyCheck, ErrorWindowSize = new Size(300, 200)
        };
        s.History.Add(new ProjectHistory("") { FullPath = "/p/a.wyp", DateModified = new DateTime(2020, 1, 2, 3, 4, 5) });
        s.SaveSettings();

        var t = new Settings();
        t.LoadSettings(false);

        Assert.Equal(new object[] { new Size(800, 600), true, new Point(10, 20), FormWindowState.Maximized, true, ProxyType.NoProxy, "proxy", 8080, true, UpdateType.OnlyCheck, new Size(300, 200) },
            new object[] { t.WindowSize, t.WindowPositionSet, t.WindowPosition, t.WindowState, t.DesignerToolboxCollapsed, t.ProxyType, t.ProxyAddress, t.ProxyPort, t.ProxyBypassForLocal, t.DesignerUpdate, t.ErrorWindowSize });
        Assert.Equal(new object[] { "[Untitled project]", "/p/a.wyp", new DateTime(2020, 1, 2, 3, 4, 5) },
            new object[] { t.History[0].Title, t.History[0].FullPath, t.History[0].DateModified });
        Assert.Null(WebRequest.DefaultWebProxy);
    }

    [Fact]
    public void Themes_load_with_a_user_override_merged()
    {
        var s = new Settings();
        s.LoadSettings(false);
        s.LoadImageTemplates();
        string builtinSide = s[0].SideFilename, builtinTop = s[0].TopFilename;
        Assert.True(File.Exists(s[0].TopFilename) && File.Exists(builtinSide));

        string top = Path.Combine(dir, "mytop.png");
        s.EditTheme(new ClientTheme { Name = "Plain", TopFilename = top, Align = ImageAlign.Fill, TextIndent = 12, TextColor = "#FF0000" }, 0);
        Assert.True(s.AddTheme(new ClientTheme { Name = "Mine", SideFilename = "s.png" }));
        s.SaveSettings();

        var t = new Settings();
        t.LoadImageTemplates();

        Assert.Equal(2, t.ImageThemes.Count);
        Assert.Equal(new object[] { "Plain", "Plain", top, ImageAlign.Fill, 12, "#FF0000", builtinSide, false },
            new object[] { t[0].Name, t[0].OverridesName, t[0].TopFilename, t[0].Align, t[0].TextIndent, t[0].TextColor, t[0].SideFilename, t[0].UserTheme });
        Assert.Equal(new object[] { "Mine", Path.Combine(dir, "norleVo", "s.png"), true },
            new object[] { t[1].Name, t[1].SideFilename, t[1].UserTheme });

        // an override of a theme that is not among the defaults leaves the defaults alone
        string file = Path.Combine(dir, "norleVo", "ImageTemplates.xml");
        File.WriteAllText(file, File.ReadAllText(file).Replace("<Overrides>Plain</Overrides>", "<Overrides>Gone</Overrides>"));
        var u = new Settings();
        u.LoadImageTemplates();
        Assert.Equal(builtinTop, u[0].TopFilename);
    }

    [Fact]
    public void Language_is_saved_added_and_found()
    {
        var lang = new ClientLanguage { Name = "Deutsch", EnglishName = "German", NextButton = "Weiter" };
        lang.Checking.Title = "Suche nach Updates";
        string file = Path.Combine(dir, "German.xml");
        lang.Save(file);

        var s = new Settings();
        s.LoadLanguages();
        Assert.Equal("English", s.Languages[s.FindLanguage("english")].CombinedName);

        int i = s.AddLanguage(file, null);

        Assert.Equal(i, s.FindLanguage("GERMAN"));
        Assert.Equal(new object[] { "German (Deutsch)", true }, new object[] { s.Languages[i].CombinedName, s.Languages[i].UserLanguage });

        var back = new ClientLanguage();
        back.Open(file);
        string again = Path.Combine(dir, "again.xml");
        back.Save(again);
        Assert.Equal(File.ReadAllText(file), File.ReadAllText(again));
    }

    [Fact]
    public void Open_keeps_the_English_texts_the_file_lacks()
    {
        string file = Path.Combine(dir, "part.xml");
        File.WriteAllText(file, "<Translation><LangEn>Dutch</LangEn><NextButton>Volgende</NextButton><Checking><SubTitle>Zoeken</SubTitle></Checking></Translation>");

        var lang = new ClientLanguage();
        lang.Open(file);

        Assert.Equal(new object[] { "Dutch", null, "Volgende", "Finish", "Zoeken", "Searching for updates" },
            new object[] { lang.EnglishName, lang.Name, lang.NextButton, lang.FinishButton, lang.Checking.SubTitle, lang.Checking.Title });
    }

    [Fact]
    public void A_fresh_trial_runs_and_keeps_its_start_date()
    {
        var s = new Settings();
        s.LoadSettings(true);
        Assert.False(s.IsTrialExpired);
        Assert.Equal(30, s.TrialDaysRemaining);

        var t = new Settings();
        t.LoadSettings(true);
        Assert.False(t.IsTrialExpired);
        byte[] stored = (byte[])typeof(Settings).GetField("TrialEncryptedDate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(t);
        Assert.NotNull(stored);
        Assert.Equal(stored, (byte[])typeof(Settings).GetField("TrialEncryptedDate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s));
    }

    [Theory]
    [InlineData(-31)]   // older than the trial period
    [InlineData(2)]     // after today: the clock was turned back
    [InlineData(null)]  // bytes that do not decrypt
    public void Trial_is_expired_for_an_old_future_or_unreadable_date(int? daysFromNow)
    {
        byte[] date = daysFromNow == null ? new byte[16]
            : (byte[])typeof(Trial).GetMethod("EncryptDate", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { DateTime.UtcNow.AddDays(daysFromNow.Value) });
        byte[] given = date;
        int days = -1;

        Assert.True(Trial.IsTrialExpired(ref date, ref days));
        Assert.Equal(0, days);
        Assert.Same(given, date);
    }
}
