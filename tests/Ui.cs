using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Velnera.Common;
using Velnera.Common.DTO;
using Velnera.Utils;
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
        /// Runs the action; each form that it opens is handed once, while shown, to the handler.
        /// </summary>
        public static void WhileOpen(Action<Form> handler, Action action)
        {
            HashSet<Form> seen = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && seen.Add(f)).ToList())
                {
                    handler(form);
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
        /// Runs the action; each message box it opens is read and answered with the button whose
        /// text is <paramref name="answer"/> (its only button where it has no such one).
        /// </summary>
        public static List<string> Answering(string answer, Action action)
        {
            List<string> texts = new List<string>();
            WhileOpen(box =>
            {
                if (box.Name == "MyMessageBox")
                {
                    texts.Add(box.Controls.OfType<Label>().First().Text);
                    List<Button> buttons = box.Controls.OfType<Button>().ToList();
                    (buttons.FirstOrDefault(b => b.Text == answer) ?? buttons[0]).PerformClick();
                }
            }, action);
            return texts;
        }

        /// <summary>
        /// Runs the action; the file dialog it opens is given the path and confirmed.
        /// </summary>
        public static void ChoosingFile(string path, Action action)
        {
            WhileOpen(dialog =>
            {
                if (dialog.GetType().Name == "DialogForm")
                {
                    dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
            }, action);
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
        /// The stored rows with that name, model and manufacturer, read through one of the store's
        /// lookups.
        /// </summary>
        public static DataRowCollection Stored<TQuery>(Func<TQuery, DataLayerResult> lookup, Func<DataSet> result, string name, string model, string maker) where TQuery : QueryFactoryDTO, new()
        {
            TQuery query = new TQuery();
            query.F_Name = name;
            query.F_Model = model;
            query.F_Manufacturer_Name = maker;
            lookup(query);
            return result().Tables[0].Rows;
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
