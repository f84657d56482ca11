/*
 * Tests UtilTools: the recent-file list kept as a file in the user's documents folder, the
 * desktop-shortcut prompt, locking controls with the wait cursor, and the dated ERP log. Tests
 * that touch real user files save what was there and put it back afterwards. The shortcut test
 * answers its message boxes through Ui.Answering. The log test points the current directory at a
 * fresh temp folder so the log lands there.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScmClient.Components;
using Xunit;

namespace ScmClient.Tests
{
    public class UtilToolsTests
    {
        /// <summary>
        /// The list lives in the user's documents folder: the test keeps what was there.
        /// </summary>
        static void WithRecentList(Action<string> action)
        {
            // The list is read from and written to this fixed path, so the test works on the real
            // user file.
            string file = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\recMenuList.ini";
            string kept = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                // Deleting first makes the list start empty, which the first assertion checks.
                File.Delete(file);
                action(file);
            }
            finally
            {
                // The file is deleted and then rewritten only when one existed, so a user who had
                // no list is left without one.
                File.Delete(file);
                if (kept != null)
                {
                    File.WriteAllText(file, kept);
                }
            }
        }

        [Fact]
        public void RecentFilesMoveToTheTopKeepTenAndSkipBlankLines()
        {
            WithRecentList(file =>
            {
                Assert.Empty(UtilTools.getRecFileList());
                // Adding f0 to f11 keeps the newest ten, f11 down to f2, dropping f0 and f1.
                // Adding f5 again moves it to the top instead of adding a duplicate, giving f5,
                // f11 to f6, then f4 to f2.
                for (int i = 0; i < 12; i++)
                {
                    UtilTools.addRecFileList("f" + i);
                }
                UtilTools.addRecFileList("f5");
                Assert.Equal(new[] { "f5", "f11", "f10", "f9", "f8", "f7", "f6", "f4", "f3", "f2" }, UtilTools.getRecFileList().Cast<string>());
                UtilTools.delRecFileList("f9");
                // Blank lines written straight into the file must not come back as entries.
                File.AppendAllText(file, "\n\n");
                Assert.Equal(new[] { "f5", "f11", "f10", "f8", "f7", "f6", "f4", "f3", "f2" }, UtilTools.getRecFileList().Cast<string>());
            });
        }

        [Fact]
        public void CreateShortcutAsksOnceAndSavesTheLink()
        {
            string link = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/" + GlobalDefine.Application_Name + ".lnk";
            bool existed = File.Exists(link);
            try
            {
                File.Delete(link);
                // Answering No opens exactly one box and writes no link; answering Yes writes the
                // link; once the link exists, a third call opens no box at all.
                Assert.Single(Ui.Answering("否", UtilTools.CreateShortcut));
                Assert.False(File.Exists(link));
                Assert.Single(Ui.Answering("是", UtilTools.CreateShortcut));
                Assert.Contains(Path.GetDirectoryName(Application.StartupPath) + "\\AppStart.exe", File.ReadAllText(link));
                Assert.Empty(Ui.Answering("是", UtilTools.CreateShortcut));
            }
            finally
            {
                if (!existed)
                {
                    File.Delete(link);
                }
            }
        }

        [Fact]
        public void LockControlsShowsTheWaitCursorAndGreysTheControl()
        {
            using (Form form = new Form())
            {
                Button button = new Button();
                form.Controls.Add(button);
                form.Show();
                UtilTools.LockControls(form, true);
                Assert.Equal(Cursors.WaitCursor, form.Cursor);
                UtilTools.LockControls(form, false);
                Assert.Equal(Cursors.Arrow, form.Cursor);
                // Locking a child disables it and also sets the wait cursor on the form that holds
                // it.
                UtilTools.LockControls(button, true);
                Assert.False(button.Enabled);
                Assert.Equal(Cursors.WaitCursor, form.Cursor);
                UtilTools.LockControls(button, false);
                Assert.True(button.Enabled);
                Assert.Equal(Cursors.Arrow, form.Cursor);
            }
            // A button with no form stays enabled when locked.
            Button orphan = new Button();
            UtilTools.LockControls(orphan, true);
            Assert.True(orphan.Enabled);
        }

        [Fact]
        public void WriteErpLogAppendsADatedLine()
        {
            string before = Environment.CurrentDirectory;
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                Environment.CurrentDirectory = folder;
                new UtilTools().WriteErpLog("one");
                new UtilTools().WriteErpLog("two");
                // The log goes under ErpLog in the current directory, in a file named by today's
                // date in yyyyMMdd followed by log.txt.
                string[] lines = File.ReadAllLines(Path.Combine(folder, "ErpLog", DateTime.Now.ToString("yyyyMMdd") + "log.txt"));
                Assert.Equal(2, lines.Length);
                // Two calls give two lines, so writes append; each line ends with a tab and the
                // message.
                Assert.EndsWith("\ttwo", lines[1]);
            }
            finally
            {
                Environment.CurrentDirectory = before;
                Directory.Delete(folder, true);
            }
        }
    }
}
