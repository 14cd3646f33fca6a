/*
 * Checks that saved search settings persist across instances. The tests rely on SaveDataManager
 * keeping its files in the current directory, which TempFolder replaces with a fresh empty folder.
 * One test saves every field and then reads it back through a new instance, as on the next start.
 * The other test shows the defaults that a new instance holds when no saved files exist.
 */
using System.Text;
using AlmeRio.Common;
using static AlmeRio.Common.GrepCondition;

namespace AlmeRio.Tests;

public class SaveDataManagerTests
{
    [Fact]
    public void Save_IsReadBackByTheNextStart()
    {
        using var folder = new TempFolder();
        var from = new DateTime(2024, 1, 2, 3, 4, 5);
        var to = new DateTime(2024, 6, 7, 8, 9, 10);

        // Non-default values are used throughout, so a field that failed to load would show its
        // default and fail the test.
        new SaveDataManager().Save(@"C:\ログ\app", false, ".log", "Japanese (Shift-JIS)", true, from, to, 5, 23, true, "ERROR\r\nWARN", KeywordSearchMode.And);
        var loaded = new SaveDataManager();

        Assert.Equal(@"C:\ログ\app", loaded.SearchDir);
        Assert.False(loaded.SearchSubDirectories);
        Assert.Equal(".log", loaded.Extension);
        Assert.Equal("Japanese (Shift-JIS)", loaded.EncodingName);
        Assert.True(loaded.UseDateTimeFilter);
        Assert.Equal(from, loaded.From);
        Assert.Equal(to, loaded.To);
        Assert.Equal(5, loaded.DateTimeStartIndex);
        Assert.Equal(23, loaded.DateTimeLength);
        Assert.True(loaded.UseKeywordFilter);
        // The keyword text keeps its line breaks unchanged.
        Assert.Equal("ERROR\r\nWARN", loaded.Keywords);
        Assert.Equal(KeywordSearchMode.And, loaded.KeywordSearchMode);
    }

    [Fact]
    public void Load_WithoutFiles_HoldsTheDefaults()
    {
        using var folder = new TempFolder();

        var loaded = new SaveDataManager();

        // With no saved file there is an empty folder, subfolder search on, .txt, UTF-8, and a
        // 19-character timestamp at position 0 with Or mode.
        Assert.Equal("", loaded.SearchDir);
        Assert.True(loaded.SearchSubDirectories);
        Assert.Equal(".txt", loaded.Extension);
        Assert.Equal(Encoding.UTF8.EncodingName, loaded.EncodingName);
        Assert.Equal(0, loaded.DateTimeStartIndex);
        Assert.Equal(19, loaded.DateTimeLength);
        Assert.Equal(KeywordSearchMode.Or, loaded.KeywordSearchMode);
    }
}
