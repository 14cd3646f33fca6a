/*
 * Immutable record of one matched log line: the file it came from, the timestamp parsed from it
 * and the full line text.
 */
using System;

namespace AlmeRio.Common
{
    internal class GrepResult
    {
        // ファイルパス
        public string FilePath { get; }

        // 時刻
        public DateTime TimeStamp { get; }

        // ログ内容
        public string LogText { get; }

        public GrepResult(string filePath, DateTime timeStamp, string logText)
        {
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentException("ログファイルパスを指定してください。", nameof(filePath));

            // GrepManager never trips this check, because a line whose slice parsed as a date
            // cannot be blank.
            if (string.IsNullOrWhiteSpace(logText))
                throw new ArgumentException("ログ内容を指定してください。", nameof(logText));

            FilePath = filePath;
            TimeStamp = timeStamp;
            LogText = logText;
        }
    }
}
