/*
 * Static helpers for a WinForms client, plus two instance methods that write daily text logs. A
 * recent-file list is kept as UTF-8 lines in recMenuList.ini under the user's Personal folder.
 * addRecFileList and delRecFileList each read that file and rewrite it in full, and getRecFileList
 * reads it back with the newest entry first. Other helpers bring a window to the front, compare
 * objects while allowing null, offer to create a desktop shortcut, and switch wait cursors and
 * enabled state for a form or a control.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Xml.Serialization;
using log4net;

namespace ScmClient.Components
{
    public class UtilTools
    {
        /// <summary>
        /// Win32 import, so it only resolves where user32.dll exists.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);//设置window窗口最前台

        private static readonly ILog log = LogManager.GetLogger(typeof(UtilTools));

        public UtilTools()
        {
        }

        /// <summary>
        /// Two nulls are equal, and a single null is not. Otherwise A's Equals decides, so
        /// objectEqual(1, 1L) is false because a boxed int does not equal a boxed long.
        /// </summary>
        public static bool objectEqual(object A, object B)
        {
            if (A == null && B == null) return true;
            if (A == null || B == null) return false;
            return A.Equals(B);
        }

        /// <summary>
        /// 菜单最近打开文件记录
        /// </summary>
        private static string recMenuFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\recMenuList.ini";

        /// <summary>
        /// 菜单最近打开文件记录
        /// </summary>
        public static void addRecFileList(string filePath)
        {
            ArrayList newList = new ArrayList();
            Encoding enc = Encoding.UTF8;

            // Any read or write failure is swallowed without logging, so callers never see an
            // error.
            try
            {
                ArrayList curList = new ArrayList();

                // 读入列表
                if (File.Exists(recMenuFile))
                {
                    StreamReader srRead = new StreamReader(recMenuFile, enc);
                    string line;
                    while ((line = srRead.ReadLine()) != null)
                    {
                        curList.Add(line);
                    }
                    srRead.Close();
                }

                // 放置最新
                newList.Add(filePath);

                // 放置原列表的最前9位
                foreach (string li in curList)
                {
                    // Matching is exact and case-sensitive. An earlier copy of the path is
                    // dropped, which moves it to the top rather than duplicating it.
                    if (!li.Equals(filePath))
                    {
                        newList.Add(li);
                    }
                    // Checked after each add, so the list stops at 10. With 12 old entries not
                    // matching the path, the file ends up as the path plus the first 9 old
                    // entries.
                    if (newList.Count > 9)
                        break;
                }

                // 书写列表
                StreamWriter swWrite = new StreamWriter(recMenuFile, false, enc);
                foreach (string li in newList)
                {
                    swWrite.WriteLine(li);
                }
                swWrite.Flush();
                swWrite.Close();
            }
            catch { }
        }

        /// <summary>
        /// 菜单最近打开文件记录处理（删除操作）
        /// </summary>
        /// <param name="filePath"></param>
        public static void delRecFileList(string filePath)
        {
            // Same pass as addRecFileList without inserting the path. Every exact match is removed
            // and the list is still capped at 10. If the file is missing, an empty file is
            // written.
            ArrayList newList = new ArrayList();
            Encoding enc = Encoding.UTF8;

            try
            {
                ArrayList curList = new ArrayList();

                // 读入列表
                if (File.Exists(recMenuFile))
                {
                    StreamReader srRead = new StreamReader(recMenuFile, enc);
                    string line;
                    while ((line = srRead.ReadLine()) != null)
                    {
                        curList.Add(line);
                    }
                    srRead.Close();
                }

                // 放置原列表的最前9位
                foreach (string li in curList)
                {
                    if (!li.Equals(filePath))
                    {
                        newList.Add(li);
                    }
                    if (newList.Count > 9)
                        break;
                }

                // 书写列表
                StreamWriter swWrite = new StreamWriter(recMenuFile, false, enc);
                foreach (string li in newList)
                {
                    swWrite.WriteLine(li);
                }
                swWrite.Flush();
                swWrite.Close();
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// 菜单最近打开文件记录
        /// </summary>
        public static ArrayList getRecFileList()
        {
            // A missing file makes the reader throw; the error is logged and an empty list is
            // returned. Blank lines are skipped here, although the add and delete methods keep
            // them.
            ArrayList newList = new ArrayList();
            try
            {
                Encoding enc = Encoding.UTF8;

                // 读入列表
                StreamReader srRead = new StreamReader(recMenuFile, enc);
                string line;
                while ((line = srRead.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        newList.Add(line);
                    }
                }
                srRead.Close();

                return newList;
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
                return newList;
            }
        }

        /// <summary>
        /// 创建AppStart.exe的桌面快捷方式
        /// </summary>
        public static void CreateShortcut()
        {
            // The question is only asked when the .lnk named after Application_Name is absent from
            // the desktop.
            string strDesktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            //如果不存在桌面快捷方式，则提问是否创建，如果存在则不提示
            if (!File.Exists(strDesktopPath + "/" + GlobalDefine.Application_Name + ".lnk"))
            {
                if (Velnera.Utils.MyMessageBox.MessageBoxShowQuestion(GlobalDefine.Application_Name + "\n" + @"没有桌面快捷键，是否添加？") == DialogResult.Yes)
                {
                    Velnera.Utils.Shortcut oShortcut = new Velnera.Utils.Shortcut();
                    // GetDirectoryName of StartupPath gives its parent folder, so a startup folder
                    // X\bin yields a target of X\AppStart.exe.
                    string strPath = Path.GetDirectoryName(Application.StartupPath);
                    oShortcut.Path = strPath + "\\AppStart.exe";
                    oShortcut.WorkingDirectory = strPath;
                    oShortcut.Description = "欢迎使用" + GlobalDefine.Application_ExeName;
                    oShortcut.Save(strDesktopPath + "/" + GlobalDefine.Application_Name + ".lnk");
                }
            }
        }

        /// <summary>
        /// 窗口设置等待光标
        /// </summary>
        public static void LockControls(Form frm, bool lockValue)
        {
            try
            {
                if (lockValue)
                {
                    frm.Cursor = Cursors.WaitCursor;
                    // DoEvents lets the message loop run so the cursor change is shown before the
                    // caller's blocking work starts.
                    Application.DoEvents();
                }
                else
                {
                    frm.Cursor = Cursors.Arrow;
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
                frm.Cursor = Cursors.Arrow;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// control置灰
        /// </summary>
        public static void LockControls(Control control, bool lockValue)
        {
            // A control with no parent is left untouched.
            if (control.Parent == null)
            {
                return;
            }
            try
            {
                if (lockValue)
                {
                    // Invoke runs the change on the control's UI thread, so this overload can be
                    // called from a worker thread. The control and its parent both get the cursor
                    // change.
                    control.Invoke(new EventHandler(delegate
                       {
                           control.Enabled = false;
                           control.Cursor = Cursors.WaitCursor;
                       }));

                    control.Parent.Invoke(new EventHandler(delegate
                    {
                        control.Parent.Cursor = Cursors.WaitCursor;
                    }));

                    Application.DoEvents();
                }
                else
                {
                    control.Invoke(new EventHandler(delegate
                  {
                      control.Enabled = true;
                      control.Cursor = Cursors.Arrow;
                  }));

                    control.Parent.Invoke(new EventHandler(delegate
                   {
                       control.Parent.Cursor = Cursors.Arrow;
                   }));

                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Relative paths resolve against the process's current directory.
        /// </summary>
        public void CreateDir(string strDir)
        {
            if (!Directory.Exists(strDir))
            {
                Directory.CreateDirectory(strDir);
            }
        }
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="strLog"></param>
        public void WriteErpLog(string strLog)//记录日志
        {
            // "ErpLog" is relative, so logs land under the current working directory.
            CreateDir("ErpLog");
            WriteLog(strLog, "ErpLog");
        }
        /// <summary>
        /// 记录日志
        /// </summary>
        public void WriteLog(string strLog, string path)
        {
            // An eight-digit date stamp is placed before "log.txt", so each day gets its own file.
            string logFile = "" + DateTime.Now.ToString("yyyyMMdd") + "log.txt";
            // A separator is added only when the folder path does not already end with one.
            if (path.EndsWith("/") || path.EndsWith("\\"))
            {
                logFile = path + logFile;
            }
            else
            {
                logFile = path + "/" + logFile;
            }
            // Append mode creates the file if needed. Each entry is one line made of the local
            // time, a tab and the text.
            FileStream fs = new FileStream(logFile, FileMode.Append);
            StreamWriter strmw = new StreamWriter(fs);
            strmw.WriteLine(System.DateTime.Now.ToString() + "\t" + strLog);
            strmw.Flush();
            strmw.Close();
            fs.Close();
        }
    }
}
