// Stand-in for the maker's Velnera.Utils library: the result codes of its data layer, its
// message boxes and toasts (plain forms that a test can find in Application.OpenForms), and its
// shell-link writer (no shell links here: it writes a plain file naming the target).
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Velnera.Utils
{
    public enum DataLayerResult
    {
        Success = 0,
        Failure = 1
    }

    public static class MyMessageBox
    {
        public static DialogResult MessageBoxShowWarning(string text)
        {
            return Show(text, "警告", false);
        }

        public static DialogResult MessageBoxShowInformation(string text)
        {
            return Show(text, "提示", false);
        }

        public static DialogResult MessageBoxShowError(string text)
        {
            return Show(text, "错误", false);
        }

        public static DialogResult MessageBoxShowQuestion(string text)
        {
            return Show(text, "询问", true);
        }

        /// <summary>
        /// A box without buttons beside the owner's form that closes itself after three seconds.
        /// </summary>
        public static void ShowToastNotificationAddIcon(Control owner, string text)
        {
            Form toast = NewBox("ToastNotification", text, "");
            toast.StartPosition = FormStartPosition.CenterScreen;
            Timer timer = new Timer();
            timer.Interval = 3000;
            timer.Tick += delegate { toast.Close(); };
            toast.FormClosed += delegate { timer.Dispose(); };
            timer.Start();
            toast.Show(owner == null ? null : owner.FindForm());
        }

        private static DialogResult Show(string text, string caption, bool question)
        {
            using (Form box = NewBox("MyMessageBox", text, caption))
            {
                if (question)
                {
                    AddButton(box, "是", DialogResult.Yes, 60);
                    AddButton(box, "否", DialogResult.No, 150);
                }
                else
                {
                    AddButton(box, "确定", DialogResult.OK, 105);
                }
                return box.ShowDialog();
            }
        }

        private static Form NewBox(string name, string text, string caption)
        {
            Form box = new Form();
            box.Name = name;
            box.Text = caption;
            box.ClientSize = new Size(300, 110);
            box.FormBorderStyle = FormBorderStyle.FixedDialog;
            box.StartPosition = FormStartPosition.CenterParent;
            box.ShowInTaskbar = false;
            box.TopMost = true;
            Label label = new Label();
            label.Text = text;
            label.SetBounds(12, 12, 276, 50);
            box.Controls.Add(label);
            return box;
        }

        private static void AddButton(Form box, string text, DialogResult result, int left)
        {
            Button button = new Button();
            button.Text = text;
            button.DialogResult = result;
            button.SetBounds(left, 72, 75, 23);
            box.Controls.Add(button);
        }
    }

    public class Shortcut
    {
        public string Path;
        public string WorkingDirectory;
        public string Description;

        public void Save(string file)
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
            File.WriteAllLines(file, new string[] { "[Shortcut]", "Target=" + Path, "WorkingDirectory=" + WorkingDirectory, "Description=" + Description });
        }
    }
}
