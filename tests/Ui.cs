/*
 * Runs the program's main form on an STA thread of its own and acts as the user. It sets controls
 * and clicks buttons through fields read by reflection, and a 50 ms WinForms timer answers message
 * boxes and the open-file dialog while they block that thread. Run builds a Ui, hands it to the
 * test body, closes it whether the body fails or not, and rethrows any failure on the calling
 * thread. ServerFixture keeps a server running for every test in the "server" collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XrGeocoder.Tests
{
    // Starts the server stand-in on loopback for the tests of the collection, and stops it.
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// Given the directory the tests run from.
        /// </summary>
        private readonly GeocoderServer.Server server = new GeocoderServer.Server(AppDomain.CurrentDomain.BaseDirectory);

        public ServerFixture()
        {
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }

    // Drives the program's forms as a user would, on a UI thread of their own.
    public class Ui
    {
        // Texts of the message boxes shown, each answered 예 (Yes).
        public readonly List<string> Messages = new List<string>();
        // What the user types into the next open-file dialog.
        public string FileToOpen;
        public readonly frmMain Main;
        /// <summary>
        /// A WinForms timer ticks on the UI thread even while a modal dialog runs its own message
        /// loop, which lets AnswerDialogs answer dialogs that a click has opened.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public static void Run(Action<Ui> body)
        {
            Exception failure = null;
            // The form and the body live on this thread, and failure carries any exception back to
            // the test's thread.
            Thread thread = new Thread(() =>
            {
                Ui ui = null;
                try
                {
                    ui = new Ui();
                    body(ui);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    // ui is null when the constructor itself threw, so there is nothing to close.
                    if (ui != null)
                        ui.Close();
                }
            });
            // WinForms dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // The original exception is kept as the inner exception.
            if (failure != null)
                throw new Exception("UI thread failed", failure);
        }

        private Ui()
        {
            // EPSGs is static on frmMain, so without clearing, entries from an earlier form would
            // carry over into this one.
            frmMain.EPSGs.Clear();
            Main = new frmMain();
            Main.Show();
            // Lets the shown form handle its pending messages before the test touches its
            // controls.
            Application.DoEvents();
            timer.Interval = 50;
            timer.Tick += AnswerDialogs;
            timer.Start();
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            // Copied first, since answering a message box closes it and changes
            // Application.OpenForms during the loop.
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            foreach (Form form in forms)
            {
                // Message boxes are recognized by the internal form type name, and their text is
                // read from a private field.
                if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                {
                    Messages.Add((string)Field(form, "msgbox_text"));
                    form.DialogResult = DialogResult.Yes;
                }
            }
            // The dialog's form comes from a private field, and the file name is typed and Open
            // pressed only while that form is visible.
            OpenFileDialog dialog = Get<OpenFileDialog>("openFileDialog");
            Form dialogForm = (Form)Field(dialog, "form");
            if (FileToOpen != null && dialogForm.Visible)
            {
                ((ComboBox)Field(dialog, "fileNameComboBox")).Text = FileToOpen;
                // Cleared before the click so the next tick does not fill the dialog again.
                FileToOpen = null;
                ((Button)Field(dialog, "openSaveButton")).PerformClick();
            }
        }

        private void Close()
        {
            // Stopped before disposal so no tick runs against a disposed form.
            timer.Stop();
            Main.Dispose();
        }

        public static object Field(object owner, string name)
        {
            // Walks up the base types because GetField does not return private fields declared on
            // a base class; if no type has the field, the exception names the owner's type and the
            // field.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        // A control or field of the main form.
        public T Get<T>(string name)
        {
            // The cast throws if the field does not hold a T.
            return (T)Field(Main, name);
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        // The list as the user sees it: one string array a row, subitems in order.
        public List<string[]> Rows()
        {
            List<string[]> rows = new List<string[]>();
            foreach (ListViewItem item in Get<ListView>("lvAddress").Items)
            {
                string[] row = new string[item.SubItems.Count];
                for (int i = 0; i < row.Length; i++)
                    row[i] = item.SubItems[i].Text;
                rows.Add(row);
            }
            return rows;
        }

        public static string TempDir()
        {
            // Each call makes a new directory under the temp path, named by a GUID written as 32
            // digits; nothing here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "xrgeocoder-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
