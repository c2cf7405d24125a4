/*
 * Checks two startup helpers of the export program: the private feed-URL helper, reached by
 * reflection, and the settings loader's fallbacks.
 */
using System.Reflection;
using SelteTro.ArticleExport.Config;
using Xunit;

namespace SelteTro.Tests;

public class StartTests
{
    /// <summary>
    /// Looked up by name, so renaming the private method makes these lookups fail.
    /// </summary>
    private static string? FeedUrl(string? configured) =>
        (string?)typeof(SelteTro.ArticleExport.Form1).Assembly.GetType("SelteTro.ArticleExport.Program")!
            .GetMethod("GetVeloPackFeedUrl", BindingFlags.NonPublic | BindingFlags.Static)!
            .Invoke(null, new object?[] { configured });

    [Fact]
    public void FeedUrlEndsInReleasesOnce()
    {
        // A trailing slash is dropped and "releases" is appended only when the path does not
        // already end in it.
        Assert.Equal("https://h/feed/releases", FeedUrl("https://h/feed"));
        Assert.Equal("https://h/feed/releases", FeedUrl("https://h/feed/"));
        Assert.Equal("https://h/feed/releases", FeedUrl("https://h/feed/releases/"));
        // Blank and null input come back unchanged.
        Assert.Equal("  ", FeedUrl("  "));
        Assert.Null(FeedUrl(null));
    }

    [Fact]
    public void SettingsFallBackToEmptyWhenTheFileIsMissingOrUnreadable()
    {
        var folder = Workbooks.NewFolder();
        string Write(string name, string json)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, json);
            return path;
        }

        // A missing file, a JSON null and truncated JSON all give a null URL instead of an
        // exception.
        Assert.Null(AppSettings.Load(Path.Combine(folder, "saknas.json")).VeloPack_UpdateUrl);
        Assert.Null(AppSettings.Load(Write("null.json", "null")).VeloPack_UpdateUrl);
        Assert.Null(AppSettings.Load(Write("bad.json", "{ \"VeloPack_UpdateUrl\": ")).VeloPack_UpdateUrl);
        // The property name matches regardless of case.
        Assert.Equal("https://h/feed", AppSettings.Load(Write("ok.json", "{ \"velopack_updateurl\": \"https://h/feed\" }")).VeloPack_UpdateUrl);
    }
}
