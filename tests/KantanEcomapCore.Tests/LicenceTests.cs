/*
 * Exercises the licence and activation helpers against a server that refuses every request, and
 * the editor's reaction to the update information. The hardware calls have no hardware data to
 * read, so each one fails with the same message. The last two tests set the static state of
 * `InfoForm` and then call the editor's private `_timer_Tick` handler. This shows how the loaded
 * information either closes the editor or opens a popup.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;

namespace KantanEcomapCore.Tests
{
    /// <summary>J3, J4: the licence calls against the licence-server stand-in, which always refuses.</summary>
    public class LicenceTests
    {
        [Fact]
        public void LicenceCallsReachTheServerAndAreRefused()
        {
            // The registry key must exist before the calls that read or delete the activation
            // entries.
            Ui.EnsureRegKey();

            Assert.True(ActivationHelper.CheckInternetConnection());
            Assert.False(ActivationHelper.CheckLicence("ABCD-EFGH-IJKL"));
            // The hardware string is passed encrypted with `Common.TripleDesEnc`, which is the
            // form `Activation` receives it in.
            string hardData = Common.TripleDesEnc("cpu,hdd,nic");
            Assert.Null(ActivationHelper.Activation("ABCD-EFGH-IJKL", hardData, "org", "name", "kana", "100-0001", "東京都", "千代田区", "1-1", "03-0000-0000", "a@example.com", "job", "use"));
            Assert.False(ActivationHelper.Deactivation());
            Assert.Equal("", ActivationHelper.GetActivationId());
            // With nothing registered, deleting the registry entry throws instead of returning
            // quietly.
            Assert.Throws<ArgumentException>(() => ActivationHelper.DeleteReg());
            Assert.False(ActivationHelper.CheckActivation());
        }

        [Fact]
        public void HardwareCallsEndInCpuNotFoundWithoutWmi()
        {
            // `GetHardData` fails first, and the registration and activation overloads both fail
            // with its message, so none of them reaches the server.
            Assert.Equal("cpu not found", Assert.Throws<ApplicationException>(() => ActivationHelper.GetHardData()).Message);
            Assert.Equal("cpu not found", Assert.Throws<ApplicationException>(() => ActivationHelper.Regist(Common.TripleDesEnc("key,cpu,hdd,nic,id"))).Message);
            Assert.Equal("cpu not found", Assert.Throws<ApplicationException>(() => ActivationHelper.Activation("key", "org", "name", "kana", "zip", "pref", "city", "addr", "tel", "mail", "job", "use")).Message);
        }

        [Fact]
        public void UpdateInformationRefusedClosesTheEditorWithoutTheExitPrompt()
        {
            Ui.EnsureRegKey();
            // The update check fails against the refusing server; `LoadInfo` below records this as
            // `ActivationFail`.
            Assert.Throws<ApplicationException>(() => ActivationHelper.UpdateCheck());

            InfoForm.LoadInfo();
            // `LoadInfo` finishes in the background, so the test waits for `IsLoad` before reading
            // the result.
            Ui.WaitFor(() => InfoForm.IsLoad);
            Assert.True(InfoForm.ActivationFail);

            using (var editor = new Editor())
            {
                // The private timer handler is invoked with the form as sender; it reads the
                // failed `InfoForm` state and shows a single message, which OK answers.
                Modals modals = Modals.Run(() => Ui.Call(editor.Form, "_timer_Tick", editor.Form, EventArgs.Empty), Modals.Ok);

                Assert.Equal(new[] { "ライセンスの認証を確認できませんでした。終了します。" }, modals.Shown);
                // Either outcome shows the editor has been closed.
                Assert.True(editor.Form.IsDisposed || !editor.Form.Visible);
            }
        }

        [Fact]
        public void UpdateInformationWithHtmlOpensThePopup()
        {
            using (var editor = new Editor())
            {
                // The static `InfoForm` fields are set directly to look like a finished,
                // successful load that carries HTML, with no call to the server.
                Ui.SetField(typeof(InfoForm), "_activationFail", false);
                Ui.SetField(typeof(InfoForm), "_html", "<p>新しいバージョンがあります</p>");
                Ui.SetField(typeof(InfoForm), "_isLoad", true);

                Ui.Call(editor.Form, "_timer_Tick", editor.Form, EventArgs.Empty);

                InfoForm popup = null;
                // `OpenForms` is copied before it is walked, so a form opening or closing does not
                // break the loop; the last `InfoForm` found is kept.
                foreach (Form f in new ArrayList(Application.OpenForms)) popup = f as InfoForm ?? popup;
                Assert.NotNull(popup);
                Assert.True(editor.Form.Visible);
                popup.Close();
            }
        }
    }
}
