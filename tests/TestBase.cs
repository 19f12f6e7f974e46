using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanriZo.Tests
{
    /// <summary>
    /// Each test runs in a new temporary folder, so it gets its own lanrizo.db. Modal windows
    /// that a handler opens (message boxes, dialogs) are answered by a timer: OnModal sees each
    /// one first, then it is closed with Answer.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        private readonly string previousDir;
        private readonly string dir;
        private Timer timer;
        private readonly HashSet<Form> handling = new HashSet<Form>();

        protected readonly List<string> Messages = new List<string>();
        protected DialogResult Answer = DialogResult.Yes;
        protected Action<Form> OnModal;

        protected TestBase()
        {
            previousDir = Environment.CurrentDirectory;
            dir = Path.Combine(Path.GetTempPath(), "lanrizo-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;

            StartTimer();
        }

        private void StartTimer()
        {
            timer = new Timer();
            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>
        /// A new timer is started before the forms are handled, so that a modal window opened
        /// from OnModal (a message box from a dialog's handler) is answered as well.
        /// </summary>
        private void Tick(object sender, EventArgs e)
        {
            ((Timer)sender).Stop();
            StartTimer();
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                if (!form.Modal || !form.Visible || !handling.Add(form))
                    continue;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    Messages.Add((string)text.GetValue(form));
                else if (OnModal != null)
                    OnModal(form);
                if (form.Visible)
                    form.DialogResult = text != null ? Answer : DialogResult.Cancel;
                handling.Remove(form);
            }
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            Environment.CurrentDirectory = previousDir;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        protected static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        protected static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>Calls a button's Click handler, as a click on it would.</summary>
        protected static void Click(object owner, string handler)
        {
            Call(owner, handler, null, EventArgs.Empty);
        }

        protected static string Query(string sql)
        {
            DatosManager db = new DatosManager();
            string value = db.getUniqueValue(sql);
            db.dispose();
            return value;
        }

        protected static void Exec(string sql)
        {
            DatosManager db = new DatosManager();
            string error = db.executeNonQuery(sql);
            db.dispose();
            Assert.Equal("", error);
        }
    }
}
