/*
 * Holds one immutable set of search settings for GrepManager.Search and checks them in the
 * constructor. A built instance therefore always has a folder, an extension, an encoding and, when
 * enabled, a valid date window and keyword list. The date and keyword rules are enforced only when
 * their Use flag is on. The start index and length are checked every time, because the search cuts
 * a timestamp out of each line whatever the flag says.
 */
using System;
using System.Linq;
using System.Text;

namespace AlmeRio.Common
{
    internal class GrepCondition
    {
        public string DirectoryPath { get; }

        public bool SearchSubDirectories { get; }

        public string Extension { get; }

        public Encoding Encoding { get; }

        public bool UseDateTimeFilter { get; }

        public DateTime? From { get; }

        public DateTime? To { get; }

        public int DateTimeStartIndex { get; }

        public int DateTimeLength { get; }

        public bool UseKeywordFilter { get; }

        public string[] Keywords { get; }

        public KeywordSearchMode SearchMode { get; }

        // キーワード検出モード
        public enum KeywordSearchMode
        {
            /// <summary>
            /// Or keeps a line holding at least one keyword. GrepManager.Search treats And, and any
            /// other value, as requiring every keyword.
            /// </summary>
            Or,
            And
        }

        public GrepCondition(string directoryPath, bool searchSubDirectories, string extension, Encoding encoding, bool useDateTimeFilter, DateTime? from, DateTime? to, int dateTimeStartIndex,int dateTimeLength, bool useKeywordFilter, string[] keywords, KeywordSearchMode searchMode)
        {
            if (string.IsNullOrWhiteSpace(directoryPath))
                throw new ArgumentException("検索対象フォルダを指定してください。", nameof(directoryPath));

            if (string.IsNullOrWhiteSpace(extension))
                throw new ArgumentException("検索拡張子を指定してください。", nameof(extension));

            if (encoding == null)
                throw new ArgumentNullException(nameof(encoding), "文字コードを指定してください。");

            // These are tested even with the date filter off, since GrepManager always reads a
            // timestamp at this position; a length of 0 would leave nothing to parse.
            if (dateTimeStartIndex < 0)
                throw new ArgumentException("日時開始位置は0以上である必要があります。", nameof(dateTimeStartIndex));

            if (dateTimeLength <= 0)
                throw new ArgumentException("日時文字数は1以上である必要があります。", nameof(dateTimeLength));

            if (useDateTimeFilter)
            {
                if (!from.HasValue || !to.HasValue)
                    throw new ArgumentException("日時範囲を使用する場合は検索開始日時と検索終了日時を指定してください。");

                // Equal From and To pass and give a one-instant window, because the search
                // compares both ends inclusively.
                if (from.Value > to.Value)
                    throw new ArgumentException("検索開始日時は検索終了日時以前である必要があります。");
            }

            if (useKeywordFilter)
            {
                if (keywords == null || keywords.Length == 0)
                    throw new ArgumentException("キーワード検索を有効にする場合は検索キーワードを指定してください。", nameof(keywords));

                // An empty keyword would make Contains succeed on every line.
                if (keywords.Any(string.IsNullOrWhiteSpace))
                    throw new ArgumentException("検索キーワードに空文字は指定できません。", nameof(keywords));
            }

            DirectoryPath = directoryPath;
            SearchSubDirectories = searchSubDirectories;
            Extension = extension;
            Encoding = encoding;

            UseDateTimeFilter = useDateTimeFilter;
            From = from;
            To = to;
            DateTimeStartIndex = dateTimeStartIndex;
            DateTimeLength = dateTimeLength;

            UseKeywordFilter = useKeywordFilter;
            Keywords = keywords;
            SearchMode = searchMode;
        }
    }
}
