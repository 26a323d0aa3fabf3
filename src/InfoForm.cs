/*
 * Fetches notices on a background thread into static fields and shows them as HTML in a fixed tool
 * window. The thread joins the strings from ActivationHelper.UpdateCheck with <hr>. An
 * ApplicationException sets ActivationFail instead, and other exceptions are only logged. IsLoad
 * is set in every case.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using KantanEcomapCore.Properties;

namespace KantanEcomapCore
{
    /// <summary>
    /// お知らせ画面
    /// </summary>
    internal class InfoForm : Form
    {
        /// <summary>取得が終わったか</summary>
        private static volatile bool _isLoad;
        /// <summary>有効化に失敗した</summary>
        private static volatile bool _activationFail;
        /// <summary>お知らせ</summary>
        private static volatile string _html = "";

        /// <summary>取得が終わったか</summary>
        public static bool IsLoad => _isLoad;
        /// <summary>有効化に失敗した</summary>
        public static bool ActivationFail => _activationFail;
        /// <summary>お知らせ</summary>
        public static string Html => _html;

        /// <summary>
        /// お知らせをバックグラウンドで取得する
        /// </summary>
        public static void LoadInfo()
        {
            // The flags are reset before the thread starts, so anyone polling IsLoad does not see
            // the previous run's result.
            _isLoad = false;
            _activationFail = false;
            _html = "";

            Thread thread = new Thread(() =>
            {
                try
                {
                    _html = string.Join("<hr>", ActivationHelper.UpdateCheck());
                }
                catch (ApplicationException)
                {
                    _activationFail = true;
                }
                catch (Exception ex)
                {
                    Logger.Write(Logger.Lv.Error, "お知らせの取得に失敗しました。 " + ex.Message);
                }
                finally
                {
                    _isLoad = true;
                }
            });
            // A background thread does not keep the process alive if the fetch is still running at
            // exit.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// お知らせ画面
        /// </summary>
        public InfoForm()
        {
            Text = "お知らせ - かんたんエコマップ";
            Icon = Resources.logoicon;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(400, 300);

            WebBrowser browser = new WebBrowser();
            browser.Dock = DockStyle.Fill;
            // Html is copied when the form is built, so a form made before IsLoad turns true shows
            // whatever had been fetched at that moment, or nothing.
            browser.DocumentText = _html;
            Controls.Add(browser);
        }
    }
}
