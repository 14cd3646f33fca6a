/*
 * Drives the main window on the shared UI thread, checking its start state, extension
 * normalisation, enabling of grouped controls, key filtering, validation messages and a full
 * search run. Each test gets a fresh FormMain from WithFormMain, together with a temporary folder
 * that is also the current directory. Controls and private methods are reached by field and method
 * name through reflection, so renaming a designer field or handler breaks these tests. The last
 * test writes log files, clicks Exec, pumps messages until a result window opens, and then reads
 * that window's grid, count and conditions.
 */
using System.Text;
using AlmeRio.Forms;

namespace AlmeRio.Tests;

public class FormMainTests
{
    /// <summary>
    /// The form is built inside Ui.Run so that it lives on the STA thread. The folder is disposed
    /// only after Run returns, which restores the current directory and deletes the files.
    /// </summary>
    private static void WithFormMain(Action<FormMain, TempFolder> test)
    {
        using var folder = new TempFolder();
        Ui.Run(() => test(new FormMain(), folder));
    }

    /// <summary>
    /// Shorthand that reads a private control field by its designer name.
    /// </summary>
    private static T Control<T>(FormMain form, string name) => Ui.Get<T>(form, name);

    [Fact]
    public void Start_ListsEncodingsWithUtf8Selected()
    {
        WithFormMain((form, _) =>
        {
            var encodings = Control<ComboBox>(form, "EncodingComboBox");
            // The combo box holds one entry per encoding the runtime reports, and the selection is
            // stored both as the display name and as the private _selectedEncoding field.
            Assert.Equal(Encoding.GetEncodings().Length, encodings.Items.Count);
            Assert.Equal(Encoding.UTF8.EncodingName, encodings.SelectedItem);
            Assert.Equal(Encoding.UTF8, Ui.Get<Encoding>(form, "_selectedEncoding"));
            // Each picker or text box starts enabled exactly when its check box starts checked.
            Assert.Equal(Control<CheckBox>(form, "DateTimeCheckBox").Checked, Control<DateTimePicker>(form, "FromDateTimePicker").Enabled);
            Assert.Equal(Control<CheckBox>(form, "KeywordCheckBox").Checked, Control<TextBox>(form, "KeywordTextBox").Enabled);
        });
    }

    [Fact]
    public void LeavingExtension_NormalizesIt()
    {
        WithFormMain((form, _) =>
        {
            var extension = Control<TextBox>(form, "SearchExtensionTextBox");
            // Each pair is typed text and the expected result after leaving the box. "..log "
            // becomes ".log", "t.xt" becomes ".txt", and "..." collapses to an empty string.
            foreach (var (typed, expected) in new[] { ("..log ", ".log"), ("t.xt", ".txt"), ("...", "") })
            {
                extension.Text = typed;
                // OnLeave is protected, so it is invoked through reflection to raise Leave as if
                // focus had moved away.
                Ui.Call(extension, "OnLeave", EventArgs.Empty);
                Assert.Equal(expected, extension.Text);
            }
        });
    }

    [Fact]
    public void Unchecking_DisablesTheGroupButNotItsCheckBox()
    {
        WithFormMain((form, _) =>
        {
            foreach (var (checkBox, controls) in new[] { ("DateTimeCheckBox", new[] { "FromDateTimePicker", "ToDateTimePicker" }), ("KeywordCheckBox", new[] { "KeywordTextBox", "OrRadioButton", "AndRadioButton" }) })
            {
                var box = Control<CheckBox>(form, checkBox);
                // The box is checked first so that unchecking is a real change and the handler
                // runs, whatever the box's starting state.
                box.Checked = true;
                box.Checked = false;
                Assert.True(box.Enabled);
                Assert.All(controls, name => Assert.False(Control<Control>(form, name).Enabled));
            }
        });
    }

    [Fact]
    public void PositionBoxes_TakeDigitsOnly()
    {
        WithFormMain((form, _) =>
        {
            foreach (var name in new[] { "FromPositionTextBox", "DateTimeCharCountTextBox" })
            {
                // Handled true means the key is rejected. A digit and backspace must get through,
                // or the user could not type or delete.
                foreach (var (key, handled) in new[] { ('a', true), ('7', false), ('\b', false) })
                {
                    var e = new KeyPressEventArgs(key);
                    Ui.Call(Control<TextBox>(form, name), "OnKeyPress", e);
                    Assert.Equal(handled, e.Handled);
                }
            }
        });
    }

    [Fact]
    public void CheckInput_ListsEveryProblemInOrder()
    {
        WithFormMain((form, folder) =>
        {
            Control<TextBox>(form, "SearchDirTextBox").Text = Path.Combine(folder.Path, "missing");
            Control<TextBox>(form, "SearchExtensionTextBox").Text = " ";
            Control<TextBox>(form, "FromPositionTextBox").Text = "x";
            Control<CheckBox>(form, "DateTimeCheckBox").Checked = true;
            Control<DateTimePicker>(form, "FromDateTimePicker").Value = new DateTime(2024, 1, 2);
            Control<DateTimePicker>(form, "ToDateTimePicker").Value = new DateTime(2024, 1, 1);
            Control<CheckBox>(form, "KeywordCheckBox").Checked = true;
            Control<TextBox>(form, "KeywordTextBox").Text = " \r\n\r\n";

            // CheckInput takes the error text as an out parameter, and reflection writes it back
            // into args[0].
            object?[] args = [null];
            Assert.False((bool)Ui.Call(form, "CheckInput", args)!);
            // Every invalid field adds its own line, joined by Environment.NewLine in this order.
            // A keyword box holding only blanks and empty lines counts as having no keyword.
            Assert.Equal(string.Join(Environment.NewLine, "検索フォルダが見つかりません", "検索拡張子が未入力です", "日時開始位置が異常です",
                "終了日時は開始日時より前に設定できません", "キーワードが入力されていません"), args[0]);

            // Fixing each field, with the end date now equal to the start date, makes validation
            // pass.
            Control<TextBox>(form, "SearchDirTextBox").Text = folder.Path;
            Control<TextBox>(form, "SearchExtensionTextBox").Text = ".log";
            Control<TextBox>(form, "FromPositionTextBox").Text = "0";
            Control<DateTimePicker>(form, "ToDateTimePicker").Value = new DateTime(2024, 1, 2);
            Control<TextBox>(form, "KeywordTextBox").Text = "WARN";
            Assert.True((bool)Ui.Call(form, "CheckInput", args)!);
        });
    }

    [Fact]
    public void Exec_OpensTheResultsInTimestampOrder()
    {
        WithFormMain((form, folder) =>
        {
            // Only the WARN lines match. The 10:00:01 line from b.log must appear before the
            // 10:00:02 line from a.log, so the results are sorted across files and not read file
            // by file.
            folder.Write("a.log", "2024/01/02 10:00:02 WARN second\n2024/01/02 10:00:00 INFO skipped\n");
            folder.Write("b.log", "2024/01/02 10:00:01 WARN first\n");
            Control<TextBox>(form, "SearchDirTextBox").Text = folder.Path;
            Control<TextBox>(form, "SearchExtensionTextBox").Text = ".log";
            // The date filter is turned off so that only the keyword decides which lines are kept.
            Control<CheckBox>(form, "DateTimeCheckBox").Checked = false;
            Control<CheckBox>(form, "KeywordCheckBox").Checked = true;
            Control<TextBox>(form, "KeywordTextBox").Text = "WARN";
            form.Show();

            Ui.Call(form, "ExecButton_Click", form, EventArgs.Empty);
            // The search finishes asynchronously, so messages are pumped until the continuation
            // has opened the result window.
            Ui.PumpUntil(() => Application.OpenForms.OfType<FormResult>().Any());

            var result = Application.OpenForms.OfType<FormResult>().Single();
            // The first result window's title ends in 1.
            Assert.Equal("実行結果1", result.Text);
            var grid = Ui.Get<DataGridView>(result, "ResultDataGridView");
            Assert.Equal(["2024/01/02 10:00:01 WARN first", "2024/01/02 10:00:02 WARN second"],
                grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells["Message"].Value));
            Assert.Equal("件数：2", Ui.Get<Label>(result, "ResultCountLabel").Text);
            string conditions = Ui.Get<TextBox>(result, "GrepConditionsTextBox").Text;
            Assert.Contains(folder.Path, conditions);
            Assert.Contains(".log", conditions);
            Assert.Contains("WARN", conditions);
        });
    }
}
