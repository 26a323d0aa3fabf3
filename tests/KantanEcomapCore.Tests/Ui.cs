using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KantanEcomapCore.Base;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace KantanEcomapCore.Tests
{
    /// <summary>
    /// Answers, in order, the modal windows that open while an action runs, as a user would, and
    /// keeps what each one said. The editor's own windows (MainForm, the splash) are left alone.
    /// </summary>
    internal sealed class Modals
    {
        public readonly List<string> Shown = new List<string>();
        private Exception _failure;

        public static Modals Run(Action action, params Action<Form>[] answers)
        {
            var modals = new Modals();
            var handled = new Dictionary<Form, DateTime>();
            var shown = new Dictionary<Form, DateTime>();
            int next = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (!f.Modal || !f.Visible || f is MainForm || f is SplashScreen) continue;
                    if (handled.TryGetValue(f, out DateTime answeredAt))
                    {
                        // An answer that never arrived (or left the window open) must not hang the run.
                        if (DateTime.Now - answeredAt > TimeSpan.FromSeconds(20)) { modals._failure = modals._failure ?? new TimeoutException(f.Text); f.Close(); }
                        continue;
                    }
                    // A user's click makes the window the active one before it acts; Mono ignores a
                    // Close while another modal window (the print preview) is still active.
                    if (!shown.ContainsKey(f)) shown[f] = DateTime.Now;
                    if (Form.ActiveForm != f && DateTime.Now - shown[f] < TimeSpan.FromSeconds(5)) { f.Activate(); continue; }
                    handled[f] = DateTime.Now;
                    modals.Shown.Add(Ui.Field<string>(f, "msgbox_text") ?? f.Text);
                    Action<Form> answer = next < answers.Length ? answers[next++] : (Action<Form>)(x => x.Close());
                    f.BeginInvoke(new Action(() =>
                    {
                        try { answer(f); }
                        catch (Exception ex) { modals._failure = modals._failure ?? ex; f.Close(); }
                    }));
                    break;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (modals._failure != null) throw new InvalidOperationException("answering " + modals.Shown.Last() + " failed", modals._failure);
            return modals;
        }

        /// <summary>Clicks the button with this text (a message box's Yes, No or OK).</summary>
        public static Action<Form> Click(string text)
        {
            return f => Ui.Find<Button>(f, b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>Types a full path into a file dialog and confirms it.</summary>
        public static Action<Form> File(string path)
        {
            return f =>
            {
                Ui.Find<ComboBox>(f, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                Ui.Find<Button>(f, b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        public static readonly Action<Form> Yes = Click("Yes");
        public static readonly Action<Form> No = Click("No");
        public static readonly Action<Form> Ok = Click("OK");
    }

    /// <summary>Reaches into the editor's windows the way its own event wiring does.</summary>
    internal static class Ui
    {
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Field<T>(object target, string name) where T : class
        {
            for (Type t = target as Type ?? target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return f.GetValue(target is Type ? null : target) as T;
            }
            return null;
        }

        public static void SetField(object target, string name, object value)
        {
            for (Type t = target as Type ?? target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) { f.SetValue(target is Type ? null : target, value); return; }
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            for (Type t = target as Type ?? target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length
                    && x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
                if (m != null)
                {
                    try { return m.Invoke(target is Type ? null : target, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new MissingMethodException(name);
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t && match(t)) return t;
                T found = Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Lets the message loop run, so timers tick and posted calls run.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void WaitFor(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) Pump(50);
        }

        public static string TempDir()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ecomap-tests-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The empty key that the installer (and the example host) creates.</summary>
        public const string RegKey = @"SOFTWARE\SAMPLEWORKS\KantanEcomap";

        public static void EnsureRegKey()
        {
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(RegKey).Close();
        }

        public static void Down(Control control, Point location, MouseButtons button = MouseButtons.Left)
        {
            Cursor.Position = control.PointToScreen(location);
            Call(control, "OnMouseDown", new MouseEventArgs(button, 1, location.X, location.Y, 0));
        }

        public static void Move(Control control, Point location)
        {
            Call(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, location.X, location.Y, 0));
        }

        public static void Click(Control control, Point location, MouseButtons button = MouseButtons.Left, int clicks = 1)
        {
            var e = new MouseEventArgs(button, clicks, location.X, location.Y, 0);
            if (clicks == 1) Move(control, location);
            Cursor.Position = control.PointToScreen(location);
            Call(control, "OnMouseDown", e);
            Call(control, clicks == 2 ? "OnMouseDoubleClick" : "OnMouseClick", e);
            Call(control, "OnMouseUp", e);
            Pump(60);
        }

        public static void Key(Form form, Keys keys)
        {
            Call(form, "OnKeyDown", new KeyEventArgs(keys));
        }
    }

    /// <summary>
    /// The editor as the program builds it (MainForm with its own canvas and palettes), shown and
    /// initialised as MainForm_Shown does before the activation check; the test begins behind
    /// that check, which stays in force.
    /// </summary>
    internal sealed class Editor : IDisposable
    {
        public readonly MainForm Form;

        public Editor()
        {
            Config.SysConfig.ReadConfig();
            Form = new MainForm { ShowSplash = false };
            Form.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, typeof(MainForm).GetMethod("MainForm_Shown", BindingFlags.NonPublic | BindingFlags.Instance));
            Form.Show();
            Form.Activate();
            Ui.Call(Form, "Init");
            Ui.Pump(100);
        }

        public Canvas Canvas => Ui.Field<Canvas>(Form, "canvas");

        public T Get<T>(string name) where T : class => Ui.Field<T>(Form, name);

        public Save.SaveData Data => Canvas.GetSaveData();

        /// <summary>Screen point of a canvas point.</summary>
        public Point Screen(Point canvasPoint) => Canvas.PointToScreen(canvasPoint);

        /// <summary>Drags icon number index of the palette and drops it on this canvas point.</summary>
        public void DropIcon(int index, Point canvasPoint)
        {
            Ui.Down(Get<IconPalette>("iconPalette"), new Point(index % 3 * 53 + 10, index / 3 * 53 + 10));
            Cursor.Position = Screen(canvasPoint);
            Ui.Pump(150);
        }

        /// <summary>Presses the mouse on a canvas point, moves it to a screen point and lets go.</summary>
        public void Drag(Point from, Point toScreen)
        {
            Ui.Down(Canvas, from);
            Cursor.Position = toScreen;
            Ui.Pump(150);
        }

        /// <summary>Opens the text palette and makes a text as a user does.</summary>
        public void MakeText(string text)
        {
            Ui.Call(Form, "pnl_Click", Get<PictureBox>("picText"), EventArgs.Empty);
            var palette = Get<TextPalette>("textPalette");
            Ui.Field<TextBox>(palette, "_txtText").Text = text;
            Ui.Field<Button>(palette, "_btnMake").PerformClick();
        }

        /// <summary>Opens the line palette, picks the kind and presses 線を作成.</summary>
        public void StartLine(string mode, string kind, string arrow = "radArrowNone")
        {
            Ui.Call(Form, "pnl_Click", Get<PictureBox>("picLine"), EventArgs.Empty);
            var palette = Get<LinePalette>("linePalette");
            foreach (string name in new[] { mode, kind, arrow }) Ui.Field<RadioButton>(palette, name).Checked = true;
            Ui.Field<Button>(palette, "_btnMake").PerformClick();
        }

        public void Press(string button)
        {
            Get<Button>(button).PerformClick();
        }

        public void Dispose()
        {
            if (Form.IsDisposed) return;
            Ui.SetField(Form, "_abort", true);
            Form.Close();
            Form.Dispose();
        }
    }
}
