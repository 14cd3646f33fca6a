/*
 * Displays the outcome of one grep run: the conditions as read-only text, and each hit as a row in
 * a three-column grid with a row count. On Load, the conditions text and the grid are filled from
 * the data passed to the constructor, and Shown moves focus to the grid. Ctrl+S or the File menu
 * writes every result to a CSV file on a worker task. That save is guarded by a busy flag, which
 * also blocks closing the form. Ctrl+F or the Search menu opens a single modeless search box,
 * whose up and down events scan the grid's message column starting from the current row.
 */
using AlmeRio.Common;
using System.Text;

namespace AlmeRio.Forms;

/// <summary>
/// 検索結果フォーム
/// </summary>
internal partial class FormResult : Form
{
    /// <summary>
    /// タイトル
    /// </summary>
    private readonly string _title;

    /// <summary>
    /// 検索条件
    /// </summary>
    private readonly GrepCondition _grepCondition;

    /// <summary>
    /// 検索結果
    /// </summary>
    private readonly GrepResult[] _grepResults;

    /// <summary>
    /// 検索ボックス
    /// </summary>
    private FormSearch? _formSearch;

    /// <summary>
    /// 保存処理のキャンセル
    /// </summary>
    private CancellationTokenSource? _cts;

    /// <summary>
    /// バックグラウンド処理中？
    /// </summary>
    private bool IsBackGroundProcessing { get; set; }

    /// <summary>
    /// 検索で選択した行
    /// </summary>
    private int _searchIndex = -1;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="title">タイトル</param>
    /// <param name="grepCondition">検索条件</param>
    /// <param name="grepResults">検索結果</param>
    public FormResult(string title, GrepCondition grepCondition, GrepResult[] grepResults)
    {
        InitializeComponent();
        _title = title;
        _grepCondition = grepCondition;
        _grepResults = grepResults;
        IsBackGroundProcessing = false;
        // Clears the designer placeholder text of the guidance label, so the status line stays
        // blank until a save is running.
        SetGuidance("");
    }

    #region ロード

    /// <summary>
    /// ロード時の処理
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">EventArgs</param>
    private void FormResult_Load(object sender, EventArgs e)
    {
        //フォーム初期化
        Text = _title;
        // Both steps replace designer placeholders; SetSearchResult also overwrites the count
        // label's placeholder text.
        SetSearchConditions(_grepCondition);
        SetSearchResult(_grepResults);
    }

    /// <summary>
    /// 検索結果一覧にフォーカスを設定
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">EventArgs</param>
    private void FormResult_Shown(object sender, EventArgs e)
    {
        // Focusing the grid lets arrow keys work at once, and since KeyPreview is set in the
        // designer, the form's KeyDown still sees Ctrl+S and Ctrl+F while the grid has focus.
        ResultDataGridView.Focus();
    }

    /// <summary>
    /// 検索条件にデータ設定
    /// </summary>
    /// <param name="grepCondition">検索条件</param>
    private void SetSearchConditions(GrepCondition grepCondition)
    {
        var sb = new StringBuilder();
        // The tabs after each label line up the colons in the read-only multiline box, which has
        // word wrap turned off.
        sb.AppendLine($"検索フォルダ\t：{grepCondition.DirectoryPath}");
        sb.AppendLine($"サブフォルダ\t\t：{(grepCondition.SearchSubDirectories ? "検索する" : "検索しない")}");
        sb.AppendLine($"検索拡張子\t：{grepCondition.Extension}");
        sb.AppendLine($"文字コード\t\t：{grepCondition.Encoding.EncodingName}");
        // 日時条件
        if (grepCondition.UseDateTimeFilter)
        {
            sb.AppendLine($"日時範囲\t\t：{grepCondition.From:yyyy/MM/dd HH:mm:ss} ～ {grepCondition.To:yyyy/MM/dd HH:mm:ss}");
            // The stored start index is zero-based and is shown one-based, so an index of 0
            // displays as 1.
            sb.AppendLine($"日時位置\t\t：{grepCondition.DateTimeStartIndex + 1}");
            sb.AppendLine($"日時文字数\t：{grepCondition.DateTimeLength}");
        }
        else
        {
            sb.AppendLine($"日時範囲\t\t：指定なし");
        }
        // キーワード条件
        if (grepCondition.UseKeywordFilter)
        {
            for (int i = 0; i < grepCondition.Keywords.Length; i++)
            {
                if (i == 0)
                {
                    sb.AppendLine($"キーワード\t\t：{grepCondition.Keywords[i]}");
                }
                else
                {
                    sb.AppendLine($"\t\t\u3000{grepCondition.Keywords[i]}");
                }
            }
            // Any mode other than Or is shown as AND.
            sb.AppendLine($"キーワード検索方式\t：{(grepCondition.SearchMode == GrepCondition.KeywordSearchMode.Or ? "OR検索" : "AND検索")}");
        }
        else
        {
            sb.AppendLine($"キーワード\t\t：指定なし");
        }

        SuspendLayout();
        GrepConditionsTextBox.Text = sb.ToString();
        ResumeLayout();
    }

    /// <summary>
    /// 検索結果にデータを設定
    /// </summary>
    /// <param name="grepResults">検索結果</param>
    private void SetSearchResult(GrepResult[] grepResults)
    {
        SuspendLayout();

        try
        {
            // 初期化
            ResultDataGridView.Rows.Clear();
            // Columns as well as rows are cleared, so calling this again rebuilds the grid instead
            // of adding duplicate columns.
            ResultDataGridView.Columns.Clear();
            ResultDataGridView.Columns.Add("TimeStamp", "日時");
            ResultDataGridView.Columns.Add("FilePath", "ファイル");
            ResultDataGridView.Columns.Add("Message", "内容");
            ResultDataGridView.Columns["TimeStamp"].Width = 150;
            // Only the timestamp column sorts; because its text is yyyy/MM/dd HH:mm:ss, text order
            // is also chronological. Sorting reorders grid rows, which the search follows, while
            // the CSV save still writes the original array order.
            ResultDataGridView.Columns["TimeStamp"].SortMode = DataGridViewColumnSortMode.Automatic;
            ResultDataGridView.Columns["FilePath"].Width = 300;
            ResultDataGridView.Columns["FilePath"].SortMode = DataGridViewColumnSortMode.NotSortable;
            ResultDataGridView.Columns["Message"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ResultDataGridView.Columns["Message"].SortMode = DataGridViewColumnSortMode.NotSortable;

            float timeStampMaxWidth = 0;
            float filePathMaxWidth = 0;
            float messageMaxWidth = 0;

            // One Graphics object from the grid measures every cell text as the rows are added,
            // keeping per column the widest text plus 20 pixels of padding.
            using (var g = ResultDataGridView.CreateGraphics())
            {
                foreach (GrepResult result in grepResults)
                {
                    var font = ResultDataGridView.Font;
                    string timeStamp = result.TimeStamp.ToString("yyyy/MM/dd HH:mm:ss");
                    string filePath = result.FilePath;
                    // A null log text becomes an empty cell and is measured as empty.
                    string message = result.LogText ?? "";

                    // グリッドに行を追加
                    ResultDataGridView.Rows.Add(timeStamp, filePath, message);

                    // 各列の文字列の幅を計算
                    float tsWidth = g.MeasureString(timeStamp, font).Width + 20;
                    if (tsWidth > timeStampMaxWidth) timeStampMaxWidth = tsWidth;

                    float fpWidth = g.MeasureString(filePath, font).Width + 20;
                    if (fpWidth > filePathMaxWidth) filePathMaxWidth = fpWidth;

                    float msgWidth = g.MeasureString(message, font).Width + 20;
                    if (msgWidth > messageMaxWidth) messageMaxWidth = msgWidth;
                }

                // 最大幅を適用
                int tsFinal = (int)Math.Ceiling(timeStampMaxWidth);
                int fpFinal = (int)Math.Ceiling(filePathMaxWidth);
                int msgFinal = (int)Math.Ceiling(messageMaxWidth);

                // Each width is capped at 65536, the largest width a DataGridView column accepts,
                // since long log lines could measure wider. These measured widths replace the
                // fixed 150 and 300 set above.
                ResultDataGridView.Columns["TimeStamp"].Width = tsFinal > 65536 ? 65536 : tsFinal;
                ResultDataGridView.Columns["FilePath"].Width = fpFinal > 65536 ? 65536 : fpFinal;
                ResultDataGridView.Columns["Message"].Width = msgFinal > 65536 ? 65536 : msgFinal;

                // 件数
                ResultCountLabel.Text = $"件数：{ResultDataGridView.Rows.Count}";
            }

            // Clearing the selection leaves no selected cell, so the first downward search starts
            // at the top row.
            ResultDataGridView.ClearSelection();
        }
        finally
        {
            // ResumeLayout sits in finally so the form's layout does not stay suspended if adding
            // or measuring a row throws.
            ResumeLayout();
        }
    }

    #endregion

    #region 保存

    /// <summary>
    /// 検索結果保存押下
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">EventArgs</param>
    private async void SaveToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // async void is the event-handler form; awaiting the save keeps the UI thread responsive
        // while rows are written.
        await ShowSaveFileDialog();
    }

    /// <summary>
    /// 保存ダイアログ表示
    /// </summary>
    /// <returns>タスク</returns>
    private async Task ShowSaveFileDialog()
    {
        // While a save is still writing, another one is not started: both would share _cts and the
        // busy flag.
        if (IsBackGroundProcessing)
        {
            return;
        }

        try
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Title = "検索結果保存";
                dialog.Filter = "CSVファイル (*.csv)|*.csv";
                dialog.DefaultExt = "csv";
                dialog.AddExtension = true;
                // The default file name carries the current local time to the second, giving
                // SearchResult_ followed by 14 digits and .csv.
                dialog.FileName = "SearchResult_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The guidance is set before the await so it shows while the worker writes;
                    // the finally below clears it on every exit, including the early return.
                    SetGuidance("検索結果保存中...");
                    // No completion box follows a save that failed or was cancelled.
                    if (!await SaveResult(dialog.FileName))
                    {
                        return;
                    }
                    SetGuidance("");
                    MessageBox.Show("検索結果の保存が完了しました。", "保存", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        finally
        {
            SetGuidance("");
        }
    }

    /// <summary>
    /// 保存処理
    /// </summary>
    /// <param name="fileName">ファイル名（フルパス）</param>
    /// <returns>保存できた場合：True / 失敗・中断した場合：False</returns>
    private async Task<bool> SaveResult(string fileName)
    {
        // バックグラウンド処理開始
        IsBackGroundProcessing = true;

        try
        {
            try
            {
                // The token source lives in the field only while the write runs; the using
                // disposes it and the finally resets the field to null.
                using (_cts = new CancellationTokenSource())
                {
                    await Task.Run(() =>
                    {
                        // Writes on a pool thread in the search condition's encoding, overwriting
                        // any existing file; the header and every row go through one writer that
                        // is closed when the task ends.
                        using (var sw = new StreamWriter(fileName, false, _grepCondition.Encoding))
                        {
                            // ヘッダー行
                            sw.WriteLine("日時,ファイル,内容");

                            // データ行
                            foreach (GrepResult result in _grepResults)
                            {
                                // The token is checked before each row; on cancellation the writer
                                // is closed by its using and the OperationCanceledException
                                // reaches the catch below, which deletes the partial file so the
                                // method returns false.
                                _cts.Token.ThrowIfCancellationRequested();

                                string col1 = EscapeCsv(result.TimeStamp.ToString("yyyy/MM/dd HH:mm:ss"));
                                string col2 = EscapeCsv(result.FilePath);
                                string col3 = EscapeCsv(result.LogText);

                                sw.WriteLine(col1 + "," + col2 + "," + col3);
                            }
                        }
                    }, _cts.Token);
                }
                // True is returned only after the task and its writer have finished.
                return true;
            }
            catch (OperationCanceledException)
            {
                // 中断した場合は作成ファイルを削除
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
        }
        catch (Exception ex)
        {
            // Any other failure, such as an unwritable path or a failed delete after cancellation,
            // is shown in an error box, and the method returns false.
            MessageBox.Show(ex.Message, "保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            // This runs on every path, so the busy flag is always cleared and cannot keep blocking
            // the form from closing.
            _cts = null;

            // バックグラウンド処理終了
            IsBackGroundProcessing = false;

            SetGuidance("");
        }
        return false;
    }

    /// <summary>
    /// Quotes are doubled first and the field is wrapped afterwards, so the wrapping quotes are not
    /// doubled: a,"b" becomes "a,""b""". Text with no comma, quote, CR or LF is returned unchanged.
    /// </summary>
    private string EscapeCsv(string? text)
    {
        if (text == null)
        {
            return "";
        }

        // ダブルクォートが含まれていたら、ダブルクォートを2つに置き換える
        if (text.Contains('\"'))
        {
            text = text.Replace("\"", "\"\"");
        }

        // カンマ、ダブルクォート、改行コードのいずれかが含まれていたら、ダブルクォートで囲む
        if (text.Contains(',') || text.Contains('\"') || text.Contains('\r') || text.Contains('\n'))
        {
            text = "\"" + text + "\"";
        }

        return text;
    }

    #endregion

    #region 検索

    /// <summary>
    /// 検索結果一覧のキー押下
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">KeyEventArgs</param>
    private async void FormResult_KeyDown(object sender, KeyEventArgs e)
    {
        // SuppressKeyPress keeps the grid from also handling the key after the form acts on it.
        if (e.Control && e.KeyCode == Keys.S)
        {
            e.SuppressKeyPress = true;
            await ShowSaveFileDialog();
        }
        else if (e.Control && e.KeyCode == Keys.F)
        {
            e.SuppressKeyPress = true;
            ShowFormSearch();
        }
    }

    /// <summary>
    /// 検索結果検索押下
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">EventArgs</param>
    private void SearchResultToolStripMenuItem_Click(object sender, EventArgs e)
    {
        ShowFormSearch();
    }

    private void ShowFormSearch()
    {
        // One search box is reused while it is open; a new one, with its handlers attached once,
        // is created only when none exists or the previous one has been disposed.
        if (_formSearch == null || _formSearch.IsDisposed)
        {
            _formSearch = new FormSearch(_title);
            _formSearch.SearchDown += FormSearch_SearchDown;
            _formSearch.SearchUp += FormSearch_SearchUp;
            // It is shown modeless and without an owner, so the grid stays usable between
            // searches.
            _formSearch.Show();
        }

        // Activate brings an already open box to the front.
        _formSearch.Activate();
        _formSearch.Focus();
    }

    private void FormSearch_SearchDown(object? sender, EventArgs e)
    {
        Search(true);
    }

    private void FormSearch_SearchUp(object? sender, EventArgs e)
    {
        Search(false);
    }

    private void Search(bool isDown)
    {
        if (_formSearch == null)
        {
            return;
        }

        string searchText = _formSearch.SearchText;
        if (string.IsNullOrWhiteSpace(searchText))
        {
            return;
        }

        // MatchCase picks ordinal or ordinal ignore-case comparison; with exact match the whole
        // message must equal the text, otherwise a substring hit is enough.
        StringComparison comparisonType = _formSearch.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
        bool exactMatch = _formSearch.ExactMatch;
        // With no cell selected this is -1: a downward search starts at row 0 and an upward search
        // reports no match at once.
        int currentRow = ResultDataGridView.SelectedCells.Count > 0 ? ResultDataGridView.CurrentCell?.RowIndex ?? -1 : -1;

        bool IsMatch(int r)
        {
            // Only the message column is searched. A null cell value never matches: string.Equals
            // with the non-blank search text is false, and the lifted comparison of a null index
            // with 0 is false.
            string? message = ResultDataGridView.Rows[r].Cells["Message"].Value?.ToString();
            return exactMatch ? string.Equals(message, searchText, comparisonType) : message?.IndexOf(searchText, comparisonType) >= 0;
        }

        if (isDown)
        {
            // Scans from the row after the current one to the end, with no wrap-around; with row 3
            // current it checks 4 onward, and the upward loop checks 2 down to 0.
            for (int r = currentRow + 1; r < ResultDataGridView.Rows.Count; r++)
            {
                if (IsMatch(r))
                {
                    SelectRow(r);
                    return;
                }
            }
        }
        else
        {
            for (int r = currentRow - 1; r >= 0; r--)
            {
                if (IsMatch(r))
                {
                    SelectRow(r);
                    return;
                }
            }
        }

        // 一致するデータがなかった
        MessageBox.Show("これ以上一致するデータはありません。", "検索", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void SelectRow(int rowIndex)
    {
        ResultDataGridView.ClearSelection();
        ResultDataGridView.Rows[rowIndex].Selected = true;
        // Setting CurrentCell makes the next search continue from this row, because the search
        // reads its starting row from CurrentCell.
        ResultDataGridView.CurrentCell = ResultDataGridView.Rows[rowIndex].Cells["Message"];
        _searchIndex = rowIndex;
    }

    #endregion

    /// <summary>
    /// ガイダンス設定
    /// </summary>
    /// <param name="msg">メッセージ</param>
    private void SetGuidance(string msg)
    {
        SuspendLayout();
        try
        {
            GuidanceLabel.Text = msg;
        }
        finally
        {
            ResumeLayout();
        }
    }

    private void FormResult_FormClosing(object? sender, FormClosingEventArgs e)
    {
        // While a save is writing, the close is cancelled with a warning.
        if (IsBackGroundProcessing)
        {
            e.Cancel = true;
            MessageBox.Show("バックグラウンド処理中のため終了できません", "終了エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // 検索ボックス終了
        _formSearch?.Dispose();
        // The search box has no owner, so it is disposed here instead of closing with this form;
        // clearing the field keeps later calls from touching the disposed box.
        _formSearch = null;
    }
}
