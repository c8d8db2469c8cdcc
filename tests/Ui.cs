using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoStat.Tests
{
    /// <summary>
    /// Runs test bodies on one long-lived UI thread, as the add-in runs inside Excel, and closes
    /// the message boxes that the code under test shows, keeping their texts.
    /// </summary>
    public static class Ui
    {
        private static Form invoker;

        public static readonly List<string> Messages = new List<string>();

        // A failure inside a dialog's modal loop, reported when the test body returns.
        private static Exception dialogFailure;

        public static void Run(Action body)
        {
            if (invoker == null)
            {
                ManualResetEvent ready = new ManualResetEvent(false);
                Thread thread = new Thread(() =>
                {
                    invoker = new Form { ShowInTaskbar = false };
                    IntPtr handle = invoker.Handle;
                    ready.Set();
                    Application.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
            }
            Exception failure = null;
            invoker.Invoke((MethodInvoker)delegate
            {
                Messages.Clear();
                dialogFailure = null;
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) => CloseMessageBoxes();
                closer.Start();
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    closer.Dispose();
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != invoker).ToList())
                    {
                        f.Dispose();
                    }
                }
            });
            failure = failure ?? dialogFailure;
            if (failure != null)
            {
                throw new Exception(failure.Message, failure);
            }
        }

        /// <summary>
        /// Acts on the dialog of type T once it is shown, from inside its modal loop.
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer waiter = new System.Windows.Forms.Timer { Interval = 50 };
            waiter.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    waiter.Dispose();
                    try
                    {
                        act(form);
                    }
                    catch (Exception ex)
                    {
                        dialogFailure = ex;
                        form.Close();
                    }
                }
            };
            waiter.Start();
        }

        /// <summary>
        /// A form's field by name, such as one of its controls or its error provider.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(owner);
        }

        private static void CloseMessageBoxes()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    // Mono's message box draws its text itself and keeps it in a private field.
                    Messages.Add(string.Join(" ", f.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(fi => fi.FieldType == typeof(string)).Select(fi => (string)fi.GetValue(f))));
                    f.Close();
                }
                if (f is AutoStat.frmERROR)
                {
                    Messages.Add(Field<TextBox>(f, "txtError").Text);
                    f.Close();
                }
            }
        }
    }
}
