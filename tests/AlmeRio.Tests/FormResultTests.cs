using System.Text;
using AlmeRio.Common;
using AlmeRio.Forms;

namespace AlmeRio.Tests;

/// <summary>
/// Exercises the result window's find dialog and CSV export against a fixed set of rows. The Show
/// helper builds a form whose rows are stamped one second apart in input order, then shows it and
/// processes pending messages. Find drives the search dialog's text, options and buttons, and
/// returns the grid's current row. SaveResult is awaited only after the UI thread has pumped it to
/// completion.
/// </summary>
public class FormResultTests
{
    private static FormResult Show(Encoding encoding, params string[] lines)
    {
        var condition = new GrepCondition("/logs", true, ".log", encoding, false, null, null, 0, 19, false, [], GrepCondition.KeywordSearchMode.Or);
        // Row i gets the timestamp 10:00:0i, so grid order equals the order of the lines passed
        // in.
        var form = new FormResult("実行結果1", condition, lines.Select((line, i) => new GrepResult("/logs/a.log", new DateTime(2024, 1, 2, 10, 0, i), line)).ToArray());
        form.Show();
        // Pending messages are processed so the form is fully shown before its controls are used.
        Application.DoEvents();
        return form;
    }

    [Fact]
    public void Find_WalksTheMatchingRows()
    {
        Ui.Run(() =>
        {
            var form = Show(Encoding.UTF8, "WARN disk full", "warn disk full", "WARN disk", "INFO");
            var grid = Ui.Get<DataGridView>(form, "ResultDataGridView");
            Ui.Call(form, "ShowFormSearch");
            var search = Ui.Get<FormSearch>(form, "_formSearch");

            // Sets the dialog's options, clicks the named button, and returns the row the grid
            // moved to.
            int Find(string text, string button, bool matchCase = false, bool exactMatch = false)
            {
                Ui.Get<TextBox>(search, "SearchTextBox").Text = text;
                Ui.Get<CheckBox>(search, "MatchCaseCheckBox").Checked = matchCase;
                Ui.Get<CheckBox>(search, "ExactMatchCheckBox").Checked = exactMatch;
                Ui.Get<Button>(search, button).PerformClick();
                return grid.CurrentCell.RowIndex;
            }

            // Down finds row 0, then row 1, because matching ignores case. Up returns to 0. With
            // case matching, down from 0 skips the lowercase row 1 and lands on 2, and up from 2
            // skips it again back to 0. Exact match ignoring case finds only row 2, "WARN disk".
            Assert.Equal(0, Find("WARN", "SearchDownButton"));
            Assert.Equal(1, Find("WARN", "SearchDownButton"));
            Assert.Equal(0, Find("WARN", "SearchUpButton"));
            Assert.Equal(2, Find("WARN", "SearchDownButton", matchCase: true));
            Assert.Equal(0, Find("WARN", "SearchUpButton", matchCase: true));
            Assert.Equal(2, Find("warn disk", "SearchDownButton", exactMatch: true));
        });
    }

    [Fact]
    public async Task SaveResult_WritesCsvInTheSearchEncoding()
    {
        using var folder = new TempFolder();
        var shiftJis = Encoding.GetEncoding("shift_jis");
        string file = Path.Combine(folder.Path, "result.csv");
        // Declared outside the UI action so the task can be awaited after Run returns.
        Task<bool> save = null!;
        Ui.Run(() =>
        {
            var form = Show(shiftJis, "エラー a\"b,c", "plain");
            save = (Task<bool>)Ui.Call(form, "SaveResult", file)!;
            // The save's continuations run on the UI thread, so that thread is pumped here until
            // the task completes.
            Ui.PumpUntil(() => save.IsCompleted);
        });

        // True is what lets the completion box follow.
        Assert.True(await save);

        // The CSV has a header row, and each line in the file is date, file and message. A field
        // containing a quote or a comma is wrapped in quotes, with inner quotes doubled.
        Assert.Equal(
            "日時,ファイル,内容\r\n2024/01/02 10:00:00,/logs/a.log,\"エラー a\"\"b,c\"\r\n2024/01/02 10:00:01,/logs/a.log,plain\r\n".Replace("\r\n", Environment.NewLine),
            File.ReadAllText(file, shiftJis));
    }
}
