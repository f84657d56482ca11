using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Velnera.Common;
using ScmClient.Components;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScmClient.Tests
{
    /// <summary>
    /// Drives the library's dialogs as a user would: answers the message boxes that open while an
    /// action runs, waits for background work, reads toasts.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Runs the action; each message box it opens is read and answered with the button whose
        /// text is <paramref name="answer"/> (its only button where it has no such one).
        /// </summary>
        public static List<string> Answering(string answer, Action action)
        {
            List<string> texts = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Boxes("MyMessageBox").Where(f => f.Visible && answered.Add(f)))
                {
                    texts.Add(box.Controls.OfType<Label>().First().Text);
                    List<Button> buttons = box.Controls.OfType<Button>().ToList();
                    (buttons.FirstOrDefault(b => b.Text == answer) ?? buttons[0]).PerformClick();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// Runs the action; the file dialog it opens is given the path and confirmed.
        /// </summary>
        public static void ChoosingFile(string path, Action action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (dialog != null)
                {
                    timer.Stop();
                    dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// A click on a control that has no PerformClick, such as a label.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static List<Form> Boxes(string name)
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.Name == name).ToList();
        }

        /// <summary>
        /// Pumps messages until the condition holds or ten seconds have passed.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>
        /// Waits for a toast and returns its text, closing it.
        /// </summary>
        public static string Toast()
        {
            WaitFor(() => Boxes("ToastNotification").Any());
            Form toast = Boxes("ToastNotification").FirstOrDefault();
            if (toast == null)
            {
                return null;
            }
            string text = toast.Controls.OfType<Label>().First().Text;
            toast.Close();
            return text;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>
        /// A fresh store, logged in as the given user (nobody when null).
        /// </summary>
        public static DataLayer2 Login(string tenant, string user)
        {
            GlobalDefine.m_DataLayer = new DataLayer2();
            if (user != null)
            {
                GlobalDefine.m_DataLayer.NewLogin(tenant, user, "secret", 10000);
            }
            return GlobalDefine.m_DataLayer;
        }
    }
}
