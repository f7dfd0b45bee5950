/*
 * Driving the program's screens from the tests as a user's clicks do: a control's private field,
 * a button's handler, the dialog that opened, and waiting while the UI thread goes on.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EmailExtractor.Tests
{
    internal static class Ui
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary> Runs a button handler as its click does </summary>
        public static void Call(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, null });
        }

        /// <summary> An open form other than host, or null </summary>
        public static Form OtherForm(Form host)
        {
            return OpenForm(form => form != host);
        }

        /// <summary> The first open form that matches, or null </summary>
        public static Form OpenForm(Func<Form, bool> match)
        {
            foreach (Form form in Application.OpenForms)
                if (match(form))
                    return form;
            return null;
        }

        public static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary> Waits, pumping the UI thread, for a message box (or dialog) to open and closes it </summary>
        public static void CloseMessageBox(Form host)
        {
            Form box = null;
            WaitFor(() => (box = OtherForm(host)) != null);
            box.Invoke(new MethodInvoker(box.Close));
        }
    }
}
