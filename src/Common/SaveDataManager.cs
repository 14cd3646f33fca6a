/*
 * Keeps the search screen's settings between runs. Most values live in an INI-style file read and
 * written through the Win32 private-profile functions, and the keyword text lives in a separate
 * plain text file. The constructor loads at once, so the properties are usable right after
 * construction, and Save updates the properties before writing both files. The typed Read helpers
 * fall back to a default when a key is missing or its text does not parse. Load falls back to
 * built-in defaults, with a message box, if anything throws.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using static AlmeRio.Common.GrepCondition;

namespace AlmeRio.Common
{
    internal class SaveDataManager
    {
        #region フィールド
        /// <summary>
        /// Both names begin with .\ and so depend on the current working directory at the time of
        /// each read or write.
        /// </summary>
        private const string SETTINGS_FILE_NAME = @".\AlmeRio.lgs";
        private const string KEYWORDS_FILE_NAME = @".\AlmeRio.lgk";
        #endregion

        #region WindowsAPI
        /// <summary>
        /// Writes the text to ini file
        /// </summary>
        /// <param name="lpAppName">Specifies the name of the section to which the string will be copied. </param>
        /// <param name="lpKeyName">Specifies the name of the entry to be associated with the string. </param>
        /// <param name="lpString">Specifies the null-terminated string to be copied.</param>
        /// <param name="lpFileName">Specifies the name of the initialization file.</param>
        /// <returns>Long</returns>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Unicode)]
        static extern long WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// Reads from the ini file
        /// </summary>
        /// <param name="lpAppName">[in] Pointer to a null-terminated string that specifies the section containing the key name. </param>
        /// <param name="lpKeyName">[in] Pointer to a null-terminated string containing the key name whose associated string is to be retrieved. </param>
        /// <param name="lpDefault">[in] Pointer to a null-terminated default string. </param>
        /// <param name="lpReturnedString">[out] Pointer to the buffer that receives the retrieved string. </param>
        /// <param name="nSize">[in] Specifies the size, in TCHARs, of the buffer pointed to by the <paramref name="lpReturnedString"/> parameter. </param>
        /// <param name="lpFileName">[in] Pointer to a null-terminated string that specifies the name of the initialization file.</param>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);
        #endregion

        #region プロパティ
        // 検索対象フォルダ
        public string SearchDir
        {
            get; private set;
        }

        // サブディレクトリも検索
        public bool SearchSubDirectories
        {
            get; private set;
        }

        // 検索拡張子
        public string Extension
        {
            get; private set;
        }

        // 文字コード名
        public string EncodingName
        {
            // Holds the encoding's name string, defaulting to Encoding.UTF8.EncodingName; turning
            // it back into an Encoding is left to the caller.
            get; private set;
        }

        // 日時範囲を使用するか
        public bool UseDateTimeFilter
        {
            get; private set;
        }

        // 検索開始日時
        public DateTime From
        {
            get; private set;
        }

        // 検索終了日時
        public DateTime To
        {
            get; private set;
        }

        // 日時開始位置
        public int DateTimeStartIndex
        {
            get; private set;
        }

        // 時刻文字数
        public int DateTimeLength
        {
            get; private set;
        }

        // キーワード検索を使用するか
        public bool UseKeywordFilter
        {
            get; private set;
        }

        // 検索キーワード（改行区切り）
        public string Keywords
        {
            // The text is stored as is in the keyword file, so its line breaks survive a Save and
            // Load round trip.
            get; private set;
        }

        // キーワード検索モード
        public KeywordSearchMode KeywordSearchMode
        {
            get; private set;
        }
        #endregion

        /// <summary>
        /// Because loading happens here, a new instance already reflects the files, and a read
        /// failure shows a dialog during construction.
        /// </summary>
        public SaveDataManager()
        {
            Load();
        }

        // 読込
        public void Load()
        {
            try
            {
                SearchDir = ReadString(SETTINGS_FILE_NAME, "Search", "Directory", "");
                SearchSubDirectories = ReadBool(SETTINGS_FILE_NAME, "Search", "SubDirectory", true);
                Extension = ReadString(SETTINGS_FILE_NAME, "Search", "Extension", ".txt");
                EncodingName = ReadString(SETTINGS_FILE_NAME, "Search", "Encoding", Encoding.UTF8.EncodingName);

                UseDateTimeFilter = ReadBool(SETTINGS_FILE_NAME, "DateTime", "Use", true);
                // Missing dates default to the moment of loading, so From and To start out equal.
                From = ReadDateTime(SETTINGS_FILE_NAME, "DateTime", "From", DateTime.Now);
                To = ReadDateTime(SETTINGS_FILE_NAME, "DateTime", "To", DateTime.Now);
                DateTimeStartIndex = ReadInt(SETTINGS_FILE_NAME, "DateTime", "StartIndex", 0);
                // 19 is also the length of text in the yyyy/MM/dd HH:mm:ss form that Save writes.
                DateTimeLength = ReadInt(SETTINGS_FILE_NAME, "DateTime", "Length", 19);

                UseKeywordFilter = ReadBool(SETTINGS_FILE_NAME, "Keyword", "Use", true);
                // A missing keyword file is not an error; it leaves the keyword text empty.
                if (File.Exists(KEYWORDS_FILE_NAME))
                {
                    using StreamReader sr = new StreamReader(KEYWORDS_FILE_NAME);
                    Keywords = sr.ReadToEnd();
                }
                else
                {
                    Keywords = "";
                }
                // The stored integer is cast straight to the enum: 0 gives Or and 1 gives And.
                KeywordSearchMode = (KeywordSearchMode)ReadInt(SETTINGS_FILE_NAME, "Keyword", "Mode", 0);

            }
            catch (Exception ex)
            {
                // Any exception from the reads lands here; after the dialog, the listed properties
                // are reset to the same defaults used above.
                MessageBox.Show("エラーのため初期値を使用します\n" + ex.Message, "セーブデータ読込エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SearchDir = "";
                SearchSubDirectories = true;
                Extension = ".txt";
                EncodingName = Encoding.UTF8.EncodingName;
                UseDateTimeFilter = true;
                From = DateTime.Now;
                To = DateTime.Now;
                DateTimeStartIndex = 0;
                DateTimeLength = 19;
                Keywords = "";
            }
        }

        // 保存
        public void Save(string searchDir, bool searchSubDirectories, string extension, string encodingName, bool useDateTimeFilter, DateTime from, DateTime to, int dateTimeStartIndex, int dateTimeLength, bool useKeywordFilter, string keywords, KeywordSearchMode keywordSearchMode)
        {
            // Properties are assigned before anything is written. If a write below throws, the
            // in-memory values already differ from the files, and since Save has no try block the
            // exception reaches the caller.
            SearchDir = searchDir;
            SearchSubDirectories = searchSubDirectories;
            Extension = extension;
            EncodingName = encodingName;

            UseDateTimeFilter = useDateTimeFilter;
            From = from;
            To = to;
            DateTimeStartIndex = dateTimeStartIndex;
            DateTimeLength = dateTimeLength;

            UseKeywordFilter = useKeywordFilter;
            Keywords = keywords;
            KeywordSearchMode = keywordSearchMode;

            WriteString(SETTINGS_FILE_NAME, "Search", "Directory", SearchDir);
            // Booleans are written as True or False, which bool.TryParse in ReadBool reads back.
            WriteString(SETTINGS_FILE_NAME, "Search", "SubDirectory", SearchSubDirectories.ToString());
            WriteString(SETTINGS_FILE_NAME, "Search", "Extension", Extension);
            WriteString(SETTINGS_FILE_NAME, "Search", "Encoding", EncodingName);

            WriteString(SETTINGS_FILE_NAME, "DateTime", "Use", UseDateTimeFilter.ToString());
            // Dates use a fixed custom format in which the slash is the culture's date separator,
            // and DateTime.TryParse reads them back.
            WriteString(SETTINGS_FILE_NAME, "DateTime", "From", From.ToString("yyyy/MM/dd HH:mm:ss"));
            WriteString(SETTINGS_FILE_NAME, "DateTime", "To", To.ToString("yyyy/MM/dd HH:mm:ss"));
            WriteString(SETTINGS_FILE_NAME, "DateTime", "StartIndex", DateTimeStartIndex.ToString());
            WriteString(SETTINGS_FILE_NAME, "DateTime", "Length", DateTimeLength.ToString());

            WriteString(SETTINGS_FILE_NAME, "Keyword", "Use", UseKeywordFilter.ToString());
            // The mode is stored as its integer value, the form that ReadInt and the cast in Load
            // expect.
            WriteString(SETTINGS_FILE_NAME, "Keyword", "Mode", ((int)KeywordSearchMode).ToString());

            using StreamWriter sw = new StreamWriter(KEYWORDS_FILE_NAME);
            sw.Write(Keywords);
        }

        private static void WriteString(string fileName, string section, string key, string value)
        {
            // Passing null to WritePrivateProfileString would delete the key, so null is written
            // as an empty value instead.
            WritePrivateProfileString(section, key, value ?? "", fileName);
        }

        private static string ReadString(string fileName, string section, string key, string defaultValue)
        {
            // Values longer than this 1024-character buffer come back cut to fit it.
            var sb = new StringBuilder(1024);

            // The returned count is ignored; the result is the buffer's text, which is the default
            // when the key is absent.
            GetPrivateProfileString(section, key, defaultValue, sb, sb.Capacity, fileName);

            return sb.ToString();
        }

        private static bool ReadBool(string fileName, string section, string key, bool defaultValue)
        {
            // The default goes in as text, so a missing key yields its string form and parses back
            // to the same value. Text that will not parse, such as "yes", returns the default.
            string value = ReadString(fileName, section, key, defaultValue.ToString());

            if (!bool.TryParse(value, out bool result))
            {
                return defaultValue;
            }

            return result;
        }

        private static int ReadInt(string fileName, string section, string key, int defaultValue)
        {
            string value = ReadString(fileName, section, key, defaultValue.ToString());

            if (!int.TryParse(value, out int result))
            {
                return defaultValue;
            }

            return result;
        }

        private static DateTime ReadDateTime(string fileName, string section, string key, DateTime defaultValue)
        {
            string value = ReadString(fileName, section, key, defaultValue.ToString("yyyy/MM/dd HH:mm:ss"));

            // Text that does not parse, such as an empty value, returns the default instead.
            if (!DateTime.TryParse(value, out DateTime result))
            {
                return defaultValue;
            }

            return result;
        }
    }
}
