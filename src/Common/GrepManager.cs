/*
 * Runs a grep-like scan over log files. It lists the files under the condition's folder and reads
 * each line with the chosen encoding. It takes the fixed-width slice at DateTimeStartIndex as a
 * timestamp, then applies the optional date window and keyword test. Matching lines are collected
 * as GrepResult objects sorted by time. The outcome comes back through a bool and two out
 * parameters rather than through exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlmeRio.Common
{
    internal class GrepManager
    {
        /// <summary>
        /// Returns true only with a non-empty list. On false the list is null and errMsg says why:
        /// no file matched the pattern, no line passed the filters, or an exception such as a
        /// missing folder was raised.
        /// </summary>
        public bool Search(GrepCondition grepCondition, out List<GrepResult>? grepResults, out string errMsg)
        {
            grepResults = null;
            errMsg = "";
            try
            {
                SearchOption option = grepCondition.SearchSubDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

                // The extension is used as a wildcard suffix, so ".txt" becomes the pattern
                // "*.txt".
                string[] files = Directory.GetFiles(grepCondition.DirectoryPath, "*" + grepCondition.Extension, option);
                if (files.Length == 0)
                {
                    grepResults = null;
                    errMsg = "ファイルが見つかりません";
                    return false;
                }

                grepResults = new List<GrepResult>();

                foreach (string file in files)
                {
                    IEnumerable<string> lines = File.ReadLines(file, grepCondition.Encoding);

                    foreach (string line in lines)
                    {
                        // Lines too short for the slice are skipped; with start 5 and length 19, a
                        // line needs at least 24 characters.
                        if (line.Length < grepCondition.DateTimeStartIndex + grepCondition.DateTimeLength)
                        {
                            continue;
                        }

                        string timeText = line.Substring(grepCondition.DateTimeStartIndex, grepCondition.DateTimeLength);
                         
                        // A line whose slice does not parse with the current culture is dropped
                        // even when the date filter is off, so only timestamped lines can ever be
                        // returned.
                        if (!DateTime.TryParse(timeText, out DateTime timestamp))
                            continue;

                        if (grepCondition.UseDateTimeFilter)
                        {
                            // Both bounds are inclusive, so a timestamp equal to From or To is
                            // kept.
                            if (grepCondition.From.HasValue && timestamp < grepCondition.From.Value)
                            {
                                continue;
                            }

                            if (grepCondition.To.HasValue && timestamp > grepCondition.To.Value)
                            {
                                continue;
                            }
                        }

                        if (grepCondition.UseKeywordFilter)
                        {
                            bool matched;

                            if (grepCondition.SearchMode == GrepCondition.KeywordSearchMode.Or)
                            {
                                matched = false;
                                foreach (string keyword in grepCondition.Keywords)
                                {
                                    // Contains is an ordinal, case-sensitive test. With keywords
                                    // ERROR and WARN, a line holding only WARN passes in Or mode
                                    // and fails in And mode.
                                    if (line.Contains(keyword))
                                    {
                                        matched = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                matched = true;
                                foreach (string keyword in grepCondition.Keywords)
                                {
                                    if (!line.Contains(keyword))
                                    {
                                        matched = false;
                                        break;
                                    }
                                }
                            }

                            if (!matched)
                            {
                                continue;
                            }
                        }

                        grepResults.Add(new GrepResult(file, timestamp, line));
                    }
                }

                if (grepResults.Count <= 0)
                {
                    grepResults = null;
                    errMsg = "条件に合致するファイルが見つかりません";
                    return false;
                }

                // OrderBy is stable, so lines with equal timestamps keep their file and line
                // order.
                grepResults = grepResults.OrderBy(x => x.TimeStamp).ToList();


                return true;
            }
            catch (Exception ex)
            {
                grepResults = null;
                errMsg = ex.Message;
                return false;
            }
        }
    }
}
