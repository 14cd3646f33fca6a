/*
 * Tests the log search engine against small files written to a temporary folder. Condition builds
 * a search over .log files with a 19-character timestamp at position 0, and turns the date and
 * keyword filters on only when their arguments are given. Search runs GrepManager and reduces each
 * result to its log text. The tests cover ordering across files, inclusive date bounds, Or and And
 * keywords, subfolders, error messages and the file encoding.
 */
using System.Text;
using AlmeRio.Common;
using static AlmeRio.Common.GrepCondition;

namespace AlmeRio.Tests;

public class GrepManagerTests
{
    private static GrepCondition Condition(string dir, bool sub = true, string[]? keywords = null, KeywordSearchMode mode = KeywordSearchMode.Or,
        DateTime? from = null, DateTime? to = null, Encoding? encoding = null) =>
        new(dir, sub, ".log", encoding ?? Encoding.UTF8, from.HasValue, from, to, 0, 19, keywords != null, keywords!, mode);

    private static List<string>? Search(GrepCondition condition, out string errMsg)
    {
        new GrepManager().Search(condition, out var results, out errMsg);
        // A null result list stays null, so the error tests can assert on it.
        return results?.Select(r => r.LogText).ToList();
    }

    private static TempFolder Logs()
    {
        var folder = new TempFolder();
        // The "short" line is too short for a timestamp, and the 2024/13/45 line has an impossible
        // date. Both are missing from every expected result, so such lines are dropped.
        folder.Write("a.log", "2024/01/02 10:00:00 a WARN disk\nshort\n2024/13/45 99:99:99 bad field\n2024/01/02 10:00:02 a INFO ok\n2024/01/02 09:59:59 a WARN early\n");
        folder.Write(Path.Combine("sub", "b.log"), "2024/01/02 10:00:01 b WARN cpu disk\n2024/01/02 10:00:03 b INFO late\n");
        // c.txt never appears in the results because its extension differs.
        folder.Write("c.txt", "2024/01/02 10:00:00 other extension\n");
        return folder;
    }

    [Fact]
    public void Search_MergesFilesInTimestampOrderAndKeepsTheInclusiveRange()
    {
        using var folder = Logs();

        // Results from a.log and sub/b.log are merged into one list ordered by timestamp.
        Assert.Equal(
            ["2024/01/02 09:59:59 a WARN early", "2024/01/02 10:00:00 a WARN disk", "2024/01/02 10:00:01 b WARN cpu disk", "2024/01/02 10:00:02 a INFO ok", "2024/01/02 10:00:03 b INFO late"],
            Search(Condition(folder.Path), out _));
        // Both bounds are inclusive: the 10:00:00 and 10:00:02 lines are kept.
        Assert.Equal(
            ["2024/01/02 10:00:00 a WARN disk", "2024/01/02 10:00:01 b WARN cpu disk", "2024/01/02 10:00:02 a INFO ok"],
            Search(Condition(folder.Path, from: new DateTime(2024, 1, 2, 10, 0, 0), to: new DateTime(2024, 1, 2, 10, 0, 2)), out _));
    }

    [Fact]
    public void Search_KeywordModesAndSubfolders()
    {
        using var folder = Logs();

        // In Or mode a line needs any one keyword, and in And mode it needs every keyword.
        Assert.Equal(["2024/01/02 09:59:59 a WARN early", "2024/01/02 10:00:01 b WARN cpu disk"],
            Search(Condition(folder.Path, keywords: ["early", "cpu"]), out _));
        Assert.Equal(["2024/01/02 10:00:00 a WARN disk", "2024/01/02 10:00:01 b WARN cpu disk"],
            Search(Condition(folder.Path, keywords: ["disk", "WARN"], mode: KeywordSearchMode.And), out _));
        // With subfolders off, sub/b.log is not read.
        Assert.DoesNotContain(Search(Condition(folder.Path, sub: false), out _)!, line => line.Contains(" b "));
    }

    [Fact]
    public void Search_ErrorsLeaveNoResults()
    {
        using var folder = Logs();

        // No .csv file exists, which gives a different message from files that exist but have no
        // matching line.
        Assert.Null(Search(new GrepCondition(folder.Path, true, ".csv", Encoding.UTF8, false, null, null, 0, 19, false, [], KeywordSearchMode.Or), out var noFile));
        Assert.Equal("ファイルが見つかりません", noFile);

        Assert.Null(Search(Condition(folder.Path, keywords: ["missing"]), out var noLine));
        Assert.Equal("条件に合致するファイルが見つかりません", noLine);

        var missing = Condition(Path.Combine(folder.Path, "missing"));
        // A missing folder returns false, leaves the results null, and puts the path in the
        // message.
        Assert.False(new GrepManager().Search(missing, out var results, out var message));
        Assert.Null(results);
        Assert.Contains("missing", message);
    }

    [Fact]
    public void Search_ReadsFilesInTheChosenEncoding()
    {
        using var folder = new TempFolder();
        var shiftJis = Encoding.GetEncoding("shift_jis");
        // The file is written in Shift-JIS and matches only because it is read with that same
        // encoding.
        folder.Write("jp.log", "2024/01/02 10:00:00 エラー発生\n", shiftJis);

        Assert.Equal(["2024/01/02 10:00:00 エラー発生"], Search(Condition(folder.Path, keywords: ["エラー"], encoding: shiftJis), out _));
    }
}
