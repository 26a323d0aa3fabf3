/*
 * Runs the editor's start path the way a host does. Each test builds a Launcher with a launcher
 * key and runs RunEcomap inside Modals.Run, which answers each modal window and records its text.
 * The test then checks those texts, what the launcher wrote back (SaveData, files, ImageData) and
 * side effects such as the pen cache. The first test deletes the registry key and recreates it in
 * finally, so later tests still find it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

namespace KantanEcomapCore.Tests
{
    /// <summary>J1, J2, J16: the host's start through Launcher, the launcher key and the splash.</summary>
    public class StartTests
    {
        /// <summary>
        /// The theory below expects lowercase and a trailing space to be refused, so this exact
        /// text is the only accepted key.
        /// </summary>
        private const string Key = "YOUR_LAUNCHER_KEY";

        [Fact]
        public void StartOnAMachineWithoutTheKeyShowsTheActivationErrorThenWritesWhatTheHostAskedFor()
        {
            // With false as the second argument, nothing is thrown when the key is already absent.
            Registry.LocalMachine.DeleteSubKeyTree(Ui.RegKey, false);
            try
            {
                string dir = Ui.TempDir();
                var launcher = new Launcher
                {
                    LauncherKey = Key, ShowSplash = false, SetSaveData = true, SetImageData = true,
                    SavePath = Path.Combine(dir, "map.eco"), SaveImagePath = Path.Combine(dir, "map.png"),
                };

                // Modals.Ok answers the first modal window; any later one would get the default
                // answer, which closes it.
                Modals modals = Modals.Run(() => launcher.RunEcomap(), Modals.Ok);

                Assert.Equal(new[] { "ライセンスの認証を確認できませんでした。終了します。" }, modals.Shown);
                // A document is still written to SavePath after the refusal, so the host receives
                // what it asked for.
                Assert.Equal("1.3.2", XDocument.Load(launcher.SavePath).Root.Element("version").Value);
                Assert.Contains("<canvas_x>20</canvas_x>", launcher.SaveData);
                // The check refused before anything could be drawn: an empty map gives no image.
                Assert.False(File.Exists(launcher.SaveImagePath));
                Assert.Null(launcher.ImageData);

                // Without the key the update information cannot be fetched either: that is logged, not
                // reported as a refused activation.
                InfoForm.LoadInfo();
                Ui.WaitFor(() => InfoForm.IsLoad);
                Assert.True(InfoForm.IsLoad);
                Assert.False(InfoForm.ActivationFail);
                Assert.Equal("", InfoForm.Html);
            }
            finally
            {
                Ui.EnsureRegKey();
            }
        }

        [Fact]
        public void StartWithAHandlerRunsItOnceThenClosesAndClearsThePens()
        {
            Ui.EnsureRegKey();
            // Putting a pen in the cache first means the empty check at the end shows the cache
            // was cleared, not merely never filled.
            Common.GetPen(Color.Red, 7);
            int calls = 0;
            bool editorShown = false;
            var launcher = new Launcher { LauncherKey = Key, ShowSplash = false, SetSaveData = true };

            Modals modals = Modals.Run(() => launcher.RunEcomap((sender, e) =>
            {
                calls++;
                // The handler is expected to run while the editor window is visible, with MainForm
                // as its sender.
                editorShown = sender is MainForm form && form.Visible;
            }));

            Assert.Equal(1, calls);
            Assert.True(editorShown);
            Assert.Empty(modals.Shown);
            Assert.NotNull(launcher.SaveData);
            Assert.Empty(Ui.Field<IDictionary>(typeof(Common), "_pens"));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("your_launcher_key")]
        [InlineData("YOUR_LAUNCHER_KEY ")]
        public void AWrongLauncherKeyShowsTheSystemErrorAndNoEditor(string key)
        {
            bool handled = false;
            var launcher = new Launcher { LauncherKey = key, SetSaveData = true, SavePath = Path.Combine(Ui.TempDir(), "map.eco") };

            Modals plain = Modals.Run(() => launcher.RunEcomap(), Modals.Ok);
            // The same launcher runs twice, and the handler must never run after a refused key.
            Modals withHandler = Modals.Run(() => launcher.RunEcomap((s, e) => handled = true), Modals.Ok);

            Assert.Equal(new[] { "システムエラーが発生しました。" }, plain.Shown);
            Assert.Equal(plain.Shown, withHandler.Shown);
            Assert.False(handled);
            Assert.Null(launcher.SaveData);
            Assert.False(File.Exists(launcher.SavePath));
        }

        [Fact]
        public void TheSplashFadesByItselfAndTheLogoShowsItUntilClicked()
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            SplashScreen.ShowSplash();
            // ShowSplash returns only after the fade ends by itself, so the call takes at least a
            // second.
            Assert.InRange(watch.ElapsedMilliseconds, 1000, 10000);

            using (var editor = new Editor())
            {
                bool stillShown = false;
                // This timer fires after the logo click has opened the splash. It records whether
                // the splash is still shown, then clicks it so the logo click can return.
                var timer = new System.Windows.Forms.Timer { Interval = 2500 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    // OpenForms is copied first because clicking the splash can close it while the
                    // loop runs.
                    foreach (System.Windows.Forms.Form f in new ArrayList(System.Windows.Forms.Application.OpenForms))
                    {
                        if (f is SplashScreen splash)
                        {
                            stillShown = splash.Visible;
                            Ui.Call(splash, "OnClick", EventArgs.Empty);
                        }
                    }
                };
                timer.Start();
                Ui.Call(editor.Get<System.Windows.Forms.PictureBox>("picLogo"), "OnClick", EventArgs.Empty);
                Assert.True(stillShown);
            }
        }
    }
}
