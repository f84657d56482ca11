/*
 * Lets the user pick an Excel file and imports it on a BackgroundWorker through a MyProductControl
 * instance, then shows a toast chosen from the result text. The browse handler fills txtFilePath
 * from the file dialog. The import button reads the dialog's FileName and starts the worker.
 * DoWork shows the progress bar, disables the form, runs the import and stores either its result
 * or the exception message in e.Result. RunWorkerCompleted hides the bar, picks a message by
 * substring and re-enables the form.
 */
using System;
using System.Windows.Forms;
using log4net;

namespace ScmClient.Components.OtherUserControl
{
    public partial class FrmImportFile : Form
    {
        /// <summary>
        /// Entries from this form are logged under MyProductControl's logger name, not this form's.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(MyProductControl));
        /// <summary>
        /// One instance serves both the template download and the import.
        /// </summary>
        private MyProductControl myProductControl = new MyProductControl();
        private string[] files;
        public FrmImportFile()
        {
            InitializeComponent();
            // Under Mono, Invoke on a control without a handle runs on the calling thread and makes
            // the handle there: the hidden progress bar, which the worker invokes on, gets its
            // handle on this thread, or the completion handler's Invoke would wait forever.
            IntPtr progressHandle = progressBarX1.Handle;
        }

        /// <summary>
        /// Also wired to txtFilePath's Click, so clicking the path box opens the dialog too.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.txtFilePath.Text = this.openFileDialog1.FileName;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 下载excel模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelX4_Click(object sender, EventArgs e)
        {
            myProductControl.DownLoadCommand();
        }

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // The path is taken from the dialog's FileName, not from txtFilePath's text, so typing
            // into the box does not change what is imported.
            if (string.IsNullOrEmpty(this.openFileDialog1.FileName))
            {
               Velnera.Utils.MyMessageBox.ShowToastNotificationAddIcon(this, "请选择需要导入的Excel文件！");
                return;
            }
            // While an import is running, further clicks are ignored.
            if (!this.backgroundWorker1.IsBusy)
            {
                // The single path is wrapped in an array; DoWork casts the argument back to
                // string[].
                this.backgroundWorker1.RunWorkerAsync(new string[] { this.openFileDialog1.FileName });
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //如果backgroundWorker1在工作线程上操作控件的状态，应该重定义backgroundWorker1的ProgressChanged事件，
            //在主线程上来操作这些控件
            progressBarX1.Invoke(new EventHandler(delegate
            {
                labelX10.Visible = false;
                progressBarX1.Visible = true;
            }));
            this.Invoke(new EventHandler(delegate
            {
                // A disabled form blocks a second import and other input until the completion
                // handler turns it back on.
                this.Enabled = false;
            }));

            try
            {
                string[] files = (string[])e.Argument;
                e.Result = myProductControl.ImportFile2FactoryProduct(files);
                this.Invoke(new EventHandler(delegate { labelX10.Text = e.Result.ToString(); }));
            }
            catch (Exception ex)
            {
                // The message becomes the result, so the completion handler shows it through its
                // last branch.
                e.Result = ex.Message;
                log.Error(ex);
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                //若是后台工作完成，修改状态值为“完成”
                progressBarX1.Invoke(new EventHandler(delegate
                {
                    progressBarX1.Visible = false;
                    // The zero-count text is tested first because any result containing it also
                    // contains the shorter text tested next.
                    if (e.Result.ToString().IndexOf("总共输入元件:0") > -1)
                    {
                       Velnera.Utils.MyMessageBox.ShowToastNotificationAddIcon(this, "你所选择的文件格式不符合要求或数据填写不完整！");
                    }
                    else
                        if (e.Result.ToString().IndexOf("总共输入元件") > -1)
                    {
                       Velnera.Utils.MyMessageBox.ShowToastNotificationAddIcon(this, "导入成功！");
                    }
                    else
                    {
                       // Any other result, such as an exception message from DoWork, is shown as
                       // is.
                       Velnera.Utils.MyMessageBox.ShowToastNotificationAddIcon(this, e.Result.ToString());
                    }
                    
                }));

                //重新激活界面
                this.Invoke(new EventHandler(delegate
                {
                    this.Enabled = true;
                }));
            }
            catch (Exception ex)
            {
                // Errors here are only logged.
                log.Error(ex);
            }
        }
    }
}
