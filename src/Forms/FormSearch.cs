/*
 * A small fixed-size find dialog holding the search text and two option boxes. When the previous
 * or next button is pressed, it checks the text and raises SearchUp or SearchDown. The owner
 * subscribes to those events and reads SearchText, MatchCase and ExactMatch to run the search
 * itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeRio.Forms
{
    public partial class FormSearch : Form
    {
        /// <summary>
        /// 検索文字列取得
        /// </summary>
        public string SearchText => SearchTextBox.Text;

        /// <summary>
        /// 大文字、小文字を区別する
        /// </summary>
        public bool MatchCase => MatchCaseCheckBox.Checked;

        /// <summary>
        /// 完全一致のみ
        /// </summary>
        public bool ExactMatch => ExactMatchCheckBox.Checked;

        /// <summary>
        /// 次を検索
        /// </summary>
        public event EventHandler SearchDown;

        /// <summary>
        /// 前を検索
        /// </summary>
        public event EventHandler SearchUp;

        public FormSearch(string parentName)
        {
            InitializeComponent();
            // Pinning both limits to the designed size, which InitializeComponent must already
            // have set, stops the user from resizing the dialog.
            MaximumSize = Size;
            MinimumSize = Size;
            Text = "検索(" + parentName + "）";
        }

        #region 検索条件チェック
        /// <summary>
        /// 検索条件チェック
        /// </summary>
        /// <returns>false:エラー有</returns>
        private bool CheckSearchText()
        {
            // Whitespace-only text counts as empty, and focus returns to the box so the user can
            // type at once.
            if (string.IsNullOrWhiteSpace(SearchTextBox.Text))
            {
                MessageBox.Show("検索文字列を入力してください。", "検索", MessageBoxButtons.OK, MessageBoxIcon.Information);
                SearchTextBox.Focus();
                return false;
            }
            return true;
        }
        #endregion

        // 前を検索
        private void SearchUpButton_Click(object sender, EventArgs e)
        {
            if (!CheckSearchText())
            {
                return;
            }
            // With no handler attached, the null-conditional call makes the button do nothing
            // further.
            SearchUp?.Invoke(this, EventArgs.Empty);
        }

        // 次を検索
        private void SearchDownButton_Click(object sender, EventArgs e)
        {
            if (!CheckSearchText())
            {
                return;
            }
            SearchDown?.Invoke(this, EventArgs.Empty);
        }

        // 閉じる
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
