using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SelveTec.Tests
{
    /// <summary>
    /// The program as a user runs it: SelrovelMainForm built and run on its own UI thread, in the
    /// build output folder, with the CAN stand-in's RX and TX files set once the form is up. The
    /// tests play the bike by appending frames to RX and reading what the program wrote to TX.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        public readonly string RxFile = Path.Combine(Path.GetTempPath(), "selvetec-test-rx-" + Guid.NewGuid().ToString("N") + ".txt");
        public readonly string TxFile = Path.Combine(Path.GetTempPath(), "selvetec-test-tx-" + Guid.NewGuid().ToString("N") + ".txt");
        public SelrovelMainForm Form;
        public Exception StartError;

        public RunningProgram()
        {
            Environment.SetEnvironmentVariable("PCAN_STANDIN_RX", null);
            Environment.SetEnvironmentVariable("PCAN_STANDIN_TX", null);
            Form = Start();
            File.WriteAllText(RxFile, "");
            File.WriteAllText(TxFile, "");
            Environment.SetEnvironmentVariable("PCAN_STANDIN_RX", RxFile);
            Environment.SetEnvironmentVariable("PCAN_STANDIN_TX", TxFile);
        }

        /// <summary>Builds SelrovelMainForm and runs it on a UI thread of its own, as Program.Main does; returns it once shown.</summary>
        public SelrovelMainForm Start()
        {
            SelrovelMainForm form = null;
            var started = new ManualResetEventSlim();
            var uiThread = new Thread(() =>
            {
                try
                {
                    form = new SelrovelMainForm();
                    form.Shown += (s, e) => started.Set();
                    Application.Run(form);
                }
                catch (Exception ex)
                {
                    StartError = ex;
                    started.Set();
                }
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            started.Wait(TimeSpan.FromSeconds(60));
            if (form == null || StartError != null)
                throw new InvalidOperationException("The program did not start", StartError);
            return form;
        }

        public string Folder { get { return Path.GetDirectoryName(typeof(SelrovelMainForm).Assembly.Location); } }

        /// <summary>A private field of the form (a control, a flag, a path).</summary>
        public T Get<T>(string name)
        {
            FieldInfo f = typeof(SelrovelMainForm).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)f.GetValue(Form);
        }

        public void Set(string name, object value)
        {
            typeof(SelrovelMainForm).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(Form, value);
        }

        public void OnUi(Action action) { Form.Invoke(action); }

        public T OnUi<T>(Func<T> func) { return (T)Form.Invoke(func); }

        /// <summary>A control's text, read on the UI thread.</summary>
        public string Text(string control) { return OnUi(() => Get<Control>(control).Text); }

        /// <summary>Raises Click on the control as a user's click does, through what is subscribed.</summary>
        public void Click(string control)
        {
            OnUi(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Get<Control>(control), new object[] { EventArgs.Empty }));
        }

        /// <summary>Starts a click on the UI thread and returns at once, for clicks that open a modal box.</summary>
        public void BeginClick(string control)
        {
            Form.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Get<Control>(control), new object[] { EventArgs.Empty })));
        }

        public void Check(string radioOrCheckBox, bool value = true)
        {
            OnUi(() =>
            {
                Control c = Get<Control>(radioOrCheckBox);
                if (c is RadioButton) ((RadioButton)c).Checked = value; else ((CheckBox)c).Checked = value;
            });
        }

        public void Type(string textBox, string text) { OnUi(() => Get<Control>(textBox).Text = text); }

        /// <summary>Presses a key in a control, through its KeyDown and KeyPress handlers.</summary>
        public void PressKey(string control, Keys key)
        {
            OnUi(() =>
            {
                Control c = Get<Control>(control);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(key) });
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyPressEventArgs((char)key) });
            });
        }

        /// <summary>Appends frames ("ID DLC B0 ...") to the stand-in's RX file, as the bike sends them.</summary>
        public void Receive(params string[] frames)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(string.Concat(frames.Select(f => f + "\n")));
            using (var stream = new FileStream(RxFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
                stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>The frames the program has written to the stand-in's TX file.</summary>
        public string[] Sent()
        {
            // Shared for writing, so the program's writes go on while the test reads.
            using (var stream = new FileStream(TxFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public void ClearSent()
        {
            using (new FileStream(TxFile, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete)) { }
        }

        /// <summary>Waits until the condition, read on the UI thread, holds.</summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                if (OnUi(condition))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        readonly HashSet<Form> closedBoxes = new HashSet<Form>();

        /// <summary>
        /// Waits for a message box (or any other modal form) to open, closes it and returns its
        /// text and the texts of its labels, or null when none opens.
        /// </summary>
        public string CloseMessageBox(int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                string text = OnUi(() =>
                {
                    // A job thread shows its boxes on its own thread: a box closed a moment ago may
                    // still be listed, and the list may change while it is read.
                    Form box;
                    try { box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Modal && !closedBoxes.Contains(f)); }
                    catch (InvalidOperationException) { return null; }
                    if (box == null)
                        return null;
                    closedBoxes.Add(box);
                    // Mono's message box draws its text itself and keeps it in a field of its own.
                    FieldInfo message = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    string all = box.Text + "|" + (message == null ? "" : message.GetValue(box) + "|") + string.Join("|", AllText(box));
                    box.Close();
                    return all;
                });
                if (text != null)
                    return text;
                Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>Waits for a modal dialog (a file or folder dialog a click opened) to show and returns its form.</summary>
        public Form WaitForDialog()
        {
            Form dialog = null;
            Assert.True(WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Modal && f.Visible)) != null));
            return dialog;
        }

        /// <summary>Waits until the dialog has closed and the click that opened it has gone on past ShowDialog.</summary>
        public void WaitForClosed(Form dialog)
        {
            Assert.True(WaitFor(() => !dialog.Visible));
            OnUi(() => { });
        }

        /// <summary>
        /// Answers the open or save dialog a click opened as a user does: types the path into its
        /// file name box and presses Open or Save. Mono's dialog form keeps its FileDialog as "owner".
        /// </summary>
        public void AnswerFileDialog(string path)
        {
            Form box = WaitForDialog();
            // Let the dialog settle: an Open pressed just as it showed was seen to be lost.
            Thread.Sleep(500);
            OnUi(() =>
            {
                object dialog = box.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                Func<string, Control> part = name => (Control)typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                part("fileNameComboBox").Text = path;
                ((Button)part("openSaveButton")).PerformClick();
            });
            // Only this dialog: what the click does next may open a message box of its own.
            WaitForClosed(box);
        }

        static string[] AllText(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x.Text }.Concat(AllText(x))).Where(t => !string.IsNullOrEmpty(t)).ToArray();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PCAN_STANDIN_RX", null);
            Environment.SetEnvironmentVariable("PCAN_STANDIN_TX", null);
            File.Delete(RxFile);
            File.Delete(TxFile);
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<RunningProgram> { }
}
