/*
 * Appends formatted log lines to a daily file, skipping messages below DefaultLv. The public
 * static defaults set the threshold, directory, file-name pattern and date formats.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace KantanEcomapCore
{
    /// <summary>
    /// ログ
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// レベル
        /// </summary>
        public enum Lv
        {
            Trace = 1,
            Debug = 2,
            Info = 3,
            Warn = 4,
            Error = 5,
            Fatal = 6,
            /// <summary>
            /// None sits above every real level, so with the default threshold nothing is written.
            /// </summary>
            None = int.MaxValue
        }

        /// <summary>
        /// 初期レベル：なし
        /// </summary>
        public static Lv DefaultLv = Lv.None;
        /// <summary>
        /// 初期出力先：ログディレクトリ
        /// </summary>
        public static string DefaultDir = SysConst.LogDir;
        /// <summary>
        /// 初期出力ファイル名：KantanEcomap_{0}.log
        /// </summary>
        public static string DefaultFile = "KantanEcomap_{0}.log";
        /// <summary>
        /// 初期出力日付フォーマット：yyyy/MM/dd HH:mm:ss
        /// </summary>
        public static string DefaultDateFormat = "yyyy/MM/dd HH:mm:ss";
        /// <summary>
        /// 初期出力ファイル日付フォーマット：yyyyMMdd
        /// </summary>
        public static string DefaultFileDateFormat = "yyyyMMdd";

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="msg"></param>
        public static void Write(Lv lv, string msg)
        {
            try
            {
                // Frame 1 is the method that called Write. The line number is 0 when no symbol
                // file is available.
                StackTrace trace = new StackTrace(true);

                msg = string.Format("{0} {1} [{2}.{3} : {4}] : {5}",
                    DateTime.Now.ToString(DefaultDateFormat),
                    lv.ToString(),
                    trace.GetFrame(1).GetMethod().ReflectedType.FullName,
                    trace.GetFrame(1).GetMethod().Name,
                    trace.GetFrame(1).GetFileLineNumber(),
                    msg);

                // The message is formatted before the level check, so even filtered calls pay for
                // the stack trace.
                if (lv < DefaultLv)
                    return;

                if (!Directory.Exists(DefaultDir))
                {
                    Directory.CreateDirectory(DefaultDir);
                }

                // DefaultFile's {0} is filled with the current date in yyyyMMdd, giving one file
                // per day. All failures, including I/O errors, are silently ignored.
                File.AppendAllText(Path.Combine(DefaultDir, string.Format(DefaultFile, DateTime.Now.ToString(DefaultFileDateFormat))), msg + Environment.NewLine);
            }
            catch
            {
            }

        }
    }
}
