/*
 * Collects search settings for a log search, checks them, runs the search on a worker thread
 * through GrepManager and opens a new FormResult window for each successful run. The constructor
 * fills the encoding list, sets defaults and then overwrites them from SaveDataManager. Choosing
 * an encoding keeps _selectedEncoding in step with the combo box by index. A run follows a fixed
 * order: lock the UI, save the settings, validate with CheckInput, parse the numbers, build a
 * GrepCondition, search, show the results and unlock. While IsUiUpdate is true the whole form is
 * disabled and closing is refused.
 */
using System.Text;
using AlmeRio.Common;

namespace AlmeRio.Forms
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// 選択中のエンコーディング
        /// </summary>
        private Encoding _selectedEncoding;

        /// <summary>
        /// ログ検索処理全体を管理するマネージャ
        /// 実際の条件作成、重複判定、転記範囲判定、出力行作成、保存の制御を担当する
        /// </summary>
        private readonly GrepManager _grepManager;

        /// <summary>
        /// 保存データ管理
        /// 起動時の復元や終了時の保存など、JSONファイルの入出力を担当する
        /// </summary>
        private readonly SaveDataManager _saveDataManager;

        /// <summary>
        /// 表示するエンコード情報
        /// </summary>
        private readonly List<Encoding> _encodingInfos = [];

        /// <summary>
        /// UI操作制御
        /// True: UI無効化中（処理中) False：UI有効化中（通常時）
        /// </summary>
        private bool IsUiUpdate
        {
            get => _isUiUpdate;
            set
            {
                // The backing field is written before Enabled so the getter already reports busy
                // while the form is being disabled.
                _isUiUpdate = value;
                // Disabling the whole form is what stops further clicks and edits during a run;
                // ExecButton_Click and FormMain_FormClosing read the flag to refuse re-entry and
                // closing.
                Enabled = !_isUiUpdate;
            }
        }

        /// <summary>
        /// 実行されたことを判断するためのカウンター
        /// </summary>
        private int _formResultCount;

        /// <summary>
        /// UI操作制御
        /// </summary>
        private bool _isUiUpdate;

        /// <summary>
        /// 画面初期化
        /// </summary>
        public FormMain()
        {
            // The designer controls must exist before the managers are created and before any
            // control is touched below.
            InitializeComponent();

            _grepManager = new GrepManager();
            _saveDataManager = new SaveDataManager();

            // Layout stays suspended while the many property changes below run, and the finally
            // block resumes it even if loading the saved data throws.
            SuspendLayout();
            try
            {
                // リサイズ最小値保持
                MinimumSize = Size;

                // 日時範囲
                DateTimeCheckBox.Checked = true;
                // キーワード検索
                KeywordCheckBox.Checked = true;

                // ドロップダウン幅にエンコーディング名のサイズを設定
                var maxWidth = EncodingComboBox.DropDownWidth;
                // The Graphics object is created from the combo box so text is measured with its
                // font and device; the using block releases it after the loop.
                using (var graphics = EncodingComboBox.CreateGraphics())
                {
                    // エンコーディング一覧を表示
                    foreach (var encoding in Encoding.GetEncodings())
                    {
                        // The encoding is appended here in the same iteration that adds its name
                        // to the combo box, so list index and combo index stay aligned;
                        // EncodingComboBox_SelectedIndexChanged depends on that.
                        _encodingInfos.Add(encoding.GetEncoding());
                        var encodingName = encoding.GetEncoding().EncodingName;
                        EncodingComboBox.Items.Add(encodingName);

                        // エンコーディング名の幅を測定
                        var textWidth = (int)graphics.MeasureString(encodingName, EncodingComboBox.Font).Width;
                        // The drop-down becomes as wide as the widest encoding name, but never
                        // narrower than its designer width.
                        if (textWidth > maxWidth)
                        {
                            maxWidth = textWidth;
                        }
                    }
                }
                // Example: if the widest name measures 250 pixels, the drop-down width becomes
                // 280.
                EncodingComboBox.DropDownWidth = maxWidth + 30; // スクロールバー分の余白

                // デフォルトのエンコーディングを選択（UTF-8を想定）
                if (EncodingComboBox.Items.Count > 0)
                {
                    // The selection is matched by display name, and it raises
                    // SelectedIndexChanged, which sets _selectedEncoding.
                    EncodingComboBox.SelectedItem = Encoding.UTF8.EncodingName;
                }

                // 終了日時を当日にしておく
                ToDateTimePicker.Value = DateTime.Now;

                // 開始日時を今日にしておく
                FromDateTimePicker.Value = DateTime.Now;

                // These defaults are written before ApplySaveData, which assigns every one of
                // these controls again from the saved values.
                SearchDirTextBox.Text = @"C:\Users\exampleuser\Desktop";
                SearchExtensionTextBox.Text = ".txt";
                // Both check boxes start unchecked in the designer, so they are first set to true
                // above and now back to false; each change raises CheckedChanged, which disables
                // the group's other controls. Assigning false directly would raise no event and
                // would leave them enabled.
                DateTimeCheckBox.Checked = false;
                KeywordCheckBox.Checked = false;
                FromPositionTextBox.Text = "0";
                DateTimeCharCountTextBox.Text = "19";
                OrRadioButton.Checked = true;

                // 保存した設定値から復元
                ApplySaveData();
            }
            finally
            {
                // ResumeLayout runs last so the restored values are laid out in one pass.
                ResumeLayout();
            }
        }

        /// <summary>
        /// 保存した設定値から復元
        /// </summary>
        private void ApplySaveData()
        {
            // 基本設定
            SearchDirTextBox.Text = _saveDataManager.SearchDir;
            // Each assignment raises the usual control events, so checking the boxes here also
            // enables or disables their groups.
            SubDirCheckBox.Checked = _saveDataManager.SearchSubDirectories;
            SearchExtensionTextBox.Text = _saveDataManager.Extension;
            // The saved encoding is selected by its display name, which is the text that
            // ExecButton_Click saves from the combo box.
            EncodingComboBox.SelectedItem = _saveDataManager.EncodingName;

            // 日時範囲
            DateTimeCheckBox.Checked = _saveDataManager.UseDateTimeFilter;
            // The From and To values are restored as saved; their order is checked only when a
            // search runs.
            FromDateTimePicker.Value = _saveDataManager.From;
            ToDateTimePicker.Value = _saveDataManager.To;
            // The numeric settings are stored as integers and shown as text, because the text
            // boxes are parsed again in CheckInput and ExecButton_Click.
            FromPositionTextBox.Text = _saveDataManager.DateTimeStartIndex.ToString();
            DateTimeCharCountTextBox.Text = _saveDataManager.DateTimeLength.ToString();

            // キーワード
            KeywordCheckBox.Checked = _saveDataManager.UseKeywordFilter;
            KeywordTextBox.Text = _saveDataManager.Keywords;
            // Any saved mode other than Or selects the AND button.
            if (_saveDataManager.KeywordSearchMode == GrepCondition.KeywordSearchMode.Or)
            {
                OrRadioButton.Checked = true;
            }
            else
            {
                AndRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// 必須化制御用イベント
        /// 日時必須化
        /// </summary>
        private void DateTimeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // 必須化対象を有効化・無効化
            foreach (Control control in DateTimeGroupBox.Controls)
            {
                // The check box sits inside the group it controls, so it is skipped by name;
                // otherwise unchecking it would disable the box itself.
                if (control.Name == nameof(DateTimeCheckBox))
                {
                    continue;
                }
                // The label and both date pickers follow the check box state.
                control.Enabled = DateTimeCheckBox.Checked;
            }
        }

        /// <summary>
        /// 必須化制御用イベント
        /// キーワード必須化
        /// </summary>
        private void KeywordCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // 必須化対象を有効化・無効化
            foreach (Control control in KeywordGroupBox.Controls)
            {
                // Skipped for the same reason as in the date handler, so the user can turn the
                // keyword filter back on.
                if (control.Name == nameof(KeywordCheckBox))
                {
                    continue;
                }
                // The keyword text box, its label and both mode buttons follow the check box
                // state.
                control.Enabled = KeywordCheckBox.Checked;
            }
        }

        /// <summary>
        /// 実行ボタン押下イベント
        /// 入力値に対応するログファイルをピックアップしマージ
        /// </summary>
        private async void ExecButton_Click(object sender, EventArgs e)
        {
            // Guards against a second run starting while the awaited search is still in progress.
            if (IsUiUpdate)
            {
                return;
            }
            // Set before any work so the finally block below unlocks the form on every path,
            // including the early returns.
            IsUiUpdate = true;
            try
            {
                // 終了時保存内容の保存
                _saveDataManager.Save(
                    SearchDirTextBox.Text,
                    SubDirCheckBox.Checked,
                    SearchExtensionTextBox.Text,
                    EncodingComboBox.Text,
                    DateTimeCheckBox.Checked,
                    FromDateTimePicker.Value,
                    ToDateTimePicker.Value,
                    // An empty or invalid box keeps the saved value; the check below reports it.
                    int.TryParse(FromPositionTextBox.Text, out var savedStartIndex) ? savedStartIndex : _saveDataManager.DateTimeStartIndex,
                    int.TryParse(DateTimeCharCountTextBox.Text, out var savedLength) ? savedLength : _saveDataManager.DateTimeLength,
                    KeywordCheckBox.Checked,
                    KeywordTextBox.Text,
                    OrRadioButton.Checked ? GrepCondition.KeywordSearchMode.Or : GrepCondition.KeywordSearchMode.And);

                // 入力値チェック
                if (!CheckInput(out var checkErrMsg)) // 入力ミスがあった場合、メッセージで通知し処理キャンセル
                {
                    // Settings were already saved above, so values that this check rejects are
                    // still restored at the next start.
                    MessageBox.Show(checkErrMsg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // キーワードリストを取り出し（複数環境でテストしたところ、複数回取り出してもOKだが、リストにして保持したほうが無難）
                var keywords = new List<string>();
                // Only whitespace-only lines are dropped; other lines are passed as typed,
                // including any spaces around them.
                foreach (var keyword in KeywordTextBox.Lines)
                {
                    if (string.IsNullOrWhiteSpace(keyword))
                    {
                        continue;
                    }
                    keywords.Add(keyword);
                }

                // 開始位置値を取り出し（チェック後なので失敗しないはず・・・かなぁ）
                if (!int.TryParse(FromPositionTextBox.Text, out var dateTimeFromIndex) || dateTimeFromIndex < 0)
                {
                    MessageBox.Show("開始位置に異常値を渡されました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 日時文字数を取り出し（チェック後なので失敗しないはず・・・かなぁ）
                if (!int.TryParse(DateTimeCharCountTextBox.Text, out var dateTimeLength) || dateTimeLength <= 0)
                {
                    MessageBox.Show("日時文字数に異常値を渡されました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 入力値をオブジェクト化する
                var grepCondition = new GrepCondition(
                    SearchDirTextBox.Text.Trim(),
                    SubDirCheckBox.Checked,
                    SearchExtensionTextBox.Text.Trim(),
                    _selectedEncoding,
                    DateTimeCheckBox.Checked,
                    RemoveDateTimeSeconds(FromDateTimePicker.Value),
                    RemoveDateTimeSeconds(ToDateTimePicker.Value),
                    dateTimeFromIndex,
                    dateTimeLength,
                    KeywordCheckBox.Checked,
                    [.. keywords], // C#はオブジェクト同士をイコールで値を渡すとアドレスをコピーするので、リストでは別動作の配慮が必要
                    OrRadioButton.Checked ? GrepCondition.KeywordSearchMode.Or : GrepCondition.KeywordSearchMode.And);

                /* 一般ログのパース結果を取得 */

                // ファイル取得はそこそこ時間がかかるので非同期で行う
                List<GrepResult> grepResults = null!;
                // The locals need initial values because assignment through the lambda's out
                // arguments isn't visible to the compiler after the await.
                var grepErrMsg = "";
                // The search runs on a thread-pool thread, and the await resumes on the UI thread,
                // so the message boxes and FormResult below are created on the UI thread.
                var grepSuccess = await Task.Run(() => _grepManager.Search(
                    grepCondition,
                    out grepResults,
                    out grepErrMsg));
                if (!grepSuccess)
                {
                    MessageBox.Show(grepErrMsg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 結果フォームの名称発行をユニークにするため循環的な数値increment
                if (_formResultCount >= int.MaxValue)
                {
                    // Resetting before the increment keeps the counter from overflowing; titles
                    // run from 1 to int.MaxValue and then start again at 1.
                    _formResultCount = 0;
                }
                _formResultCount++;

                // 結果画面を表示
                new FormResult(
                    $"実行結果{_formResultCount}",
                    grepCondition,
                    [.. grepResults]).Show(); // C#はオブジェクト同士をイコールで値を渡すとアドレスをコピーするので、リストでは別動作の配慮が必要
            }
            catch (Exception ex)
            {
                // Any exception from saving, checking, searching or opening the result window ends
                // up here instead of escaping the async void handler.
                MessageBox.Show(ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                IsUiUpdate = false;
            }
        }

        /// <summary>
        /// エラー判定用ロジック
        /// 形式だけ見てる感じで詳細に見れないけど、文中に変な数値があったらだめにゃー
        /// </summary>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>エラーが無い場合：True / エラーがある場合：False</returns>
        private bool CheckInput(out string errMsg)
        {
            // Every failed check adds a message instead of returning at once, so all problems are
            // reported together.
            errMsg = "";
            var msgs = new List<string>();

            // 対象のフォルダが存在するか
            if (!Directory.Exists(SearchDirTextBox.Text))
            {
                msgs.Add("検索フォルダが見つかりません");
            }

            // 対象の拡張子が入力されているか
            if (SearchExtensionTextBox.Text.Trim() == "")
            {
                msgs.Add("検索拡張子が未入力です");
            }

            // 文字コードが選択されているか
            if (EncodingComboBox.SelectedIndex < 0)
            {
                msgs.Add("文字コードを選択してください");
            }

            // 日時開始位置が入力できているか
            if (FromPositionTextBox.Text.Trim() == "" || !int.TryParse(FromPositionTextBox.Text, out var dateTimeFromIndex))
            {
                // An empty or non-numeric start position gives this message; only a valid number
                // goes on to the range check below.
                msgs.Add("日時開始位置が異常です");
            }
            else if (dateTimeFromIndex < 0)
            {
                msgs.Add("開始位置を0未満に設定することはできません（0始まり）");
            }

            // 日時長さが入力できているか
            if (DateTimeCharCountTextBox.Text.Trim() == "" || !int.TryParse(DateTimeCharCountTextBox.Text, out var dateTimeLength))
            {
                // A length must parse and be at least 1; 0 reaches the else branch.
                msgs.Add("日時文字数が異常です");
            }
            else if (dateTimeLength <= 0)
            {
                msgs.Add("日時文字数を1未満に設定することはできません");
            }

            // 日時範囲が使用設定される場合、日時の前後関係が正しいか
            if (DateTimeCheckBox.Checked)
            {
                // 秒以下は使わない機能なので除外
                var from = RemoveDateTimeSeconds(FromDateTimePicker.Value);
                // Both values are cut to the minute before comparing, so equal From and To values
                // pass.
                var to = RemoveDateTimeSeconds(ToDateTimePicker.Value);
                if (from > to)
                {
                    msgs.Add("終了日時は開始日時より前に設定できません");
                }
            }

            // キーワード必須の場合
            if (KeywordCheckBox.Checked)
            {
                // キーワードが入力されているか
                var isKeyword = false;
                // One non-blank line is enough to pass; the search uses the same rule when it
                // builds its keyword list.
                foreach (var keyword in KeywordTextBox.Lines)
                {
                    if (!string.IsNullOrWhiteSpace(keyword))
                    {
                        isKeyword = true;
                        break;
                    }
                }
                if (!isKeyword)
                {
                    msgs.Add("キーワードが入力されていません");
                }
            }

            // エラー出力
            if (msgs.Count > 0)
            {
                // Example: a missing folder and an empty extension give two messages joined by a
                // line break.
                errMsg = string.Join(Environment.NewLine, msgs);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 秒以降は要らないので切捨て
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        private DateTime RemoveDateTimeSeconds(DateTime dateTime)
        {
            // Seconds and smaller parts are dropped, so 10:42:37.5 becomes 10:42:00; the
            // DateTimeKind of the result is Unspecified.
            return new DateTime(
                dateTime.Year,
                dateTime.Month,
                dateTime.Day,
                dateTime.Hour,
                dateTime.Minute,
                0);
        }

        /// <summary>
        /// テキストはしっかり拡張子のフォーマットに整える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchExtensionTextBox_Leave(object sender, EventArgs e)
        {
            // A blank field is cleared.
            if (string.IsNullOrWhiteSpace(SearchExtensionTextBox.Text))
            {
                SearchExtensionTextBox.Text = "";
            }
            else
            {
                // Every dot is removed, the rest is trimmed and one leading dot is added: " log "
                // gives ".log" and "t.x.t" gives ".txt".
                SearchExtensionTextBox.Text = "." + SearchExtensionTextBox.Text.Replace(".", "").Trim();
            }

            // ドットだけだった場合は何も入力なし
            if (string.IsNullOrWhiteSpace(SearchExtensionTextBox.Text.Replace(".", "")))
            {
                // Input made only of dots, such as "...", becomes "." above and is cleared here.
                SearchExtensionTextBox.Text = "";
            }
        }

        /// <summary>
        /// 開始位置・キーワード長は数字以外入力できないようにする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PositionTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only typed keys are filtered; text pasted from the context menu does not pass
            // through KeyPress, which is why the values are still parsed before a search. A minus
            // sign is blocked, so negative values can't be typed.
            if (!char.IsControl(e.KeyChar) &&        // BackSpaceなどをの制御文字を許可
                !char.IsDigit(e.KeyChar))            // 0～9以外をキャンセル
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 検索フォルダ選択イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchDirButton_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the using block ends.
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = "検索フォルダを選択してください";
                // 入力済みのフォルダが存在する場合、初期選択を設定
                if (Directory.Exists(SearchDirTextBox.Text))
                {
                    // An existing folder is preselected so the dialog opens there.
                    dialog.SelectedPath = SearchDirTextBox.Text;
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled dialog leaves the current text unchanged.
                    SearchDirTextBox.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// エンコーディング方法が変更された場合の検出処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EncodingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 未選択の場合は選択なし
            if (EncodingComboBox.SelectedIndex < 0)
            {
                // With no selection the field is cleared, and CheckInput stops a run with no
                // encoding selected.
                _selectedEncoding = null!;
                return;
            }

            // エンコーディング情報を取得
            _selectedEncoding = _encodingInfos[EncodingComboBox.SelectedIndex];
        }

        /// <summary>
        /// 画面終了時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsUiUpdate)
            {
                // Closing is cancelled while a search is still running, so the form cannot close
                // before the awaited task finishes.
                e.Cancel = true;
                MessageBox.Show("バックグラウンド処理中です", "終了エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
    }
}
