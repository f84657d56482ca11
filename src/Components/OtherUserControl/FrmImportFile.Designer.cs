namespace ScmClient.Components.OtherUserControl
{
    partial class FrmImportFile
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelX10 = new System.Windows.Forms.Label();
            this.labelX8 = new System.Windows.Forms.Label();
            this.labelX11 = new System.Windows.Forms.Label();
            this.labelX9 = new System.Windows.Forms.Label();
            this.labelX5 = new System.Windows.Forms.Label();
            this.labelX4 = new System.Windows.Forms.Label();
            this.labelX3 = new System.Windows.Forms.Label();
            this.labelX1 = new System.Windows.Forms.Label();
            this.labelX6 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.progressBarX1 = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX10
            // 
            this.labelX10.ForeColor = System.Drawing.Color.Red;
            this.labelX10.Location = new System.Drawing.Point(414, 192);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(86, 23);
            this.labelX10.TabIndex = 19;
            this.labelX10.Text = "导入成功！";
            this.labelX10.Visible = false;
            // 
            // labelX8
            // 
            this.labelX8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelX8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelX8.Location = new System.Drawing.Point(47, 66);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(45, 26);
            this.labelX8.TabIndex = 3;
            this.labelX8.Text = "注意：";
            // 
            // labelX11
            // 
            this.labelX11.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelX11.Location = new System.Drawing.Point(89, 69);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(330, 48);
            this.labelX11.TabIndex = 13;
            this.labelX11.Text = "模板中sheet名为元件厂家名称；\n\n模板中黄色标记列不允许为空。";
            // 
            // labelX9
            // 
            this.labelX9.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelX9.Location = new System.Drawing.Point(130, 43);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(141, 23);
            this.labelX9.TabIndex = 4;
            this.labelX9.Text = "（点击，目标另存为）";
            // 
            // labelX5
            // 
            this.labelX5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelX5.Location = new System.Drawing.Point(25, 117);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(188, 23);
            this.labelX5.TabIndex = 5;
            this.labelX5.Text = "2、选择文件导入";
            // 
            // labelX4
            // 
            this.labelX4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.labelX4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelX4.Location = new System.Drawing.Point(47, 43);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(89, 23);
            this.labelX4.TabIndex = 6;
            this.labelX4.Text = "元件导入模板";
            this.labelX4.Click += new System.EventHandler(this.labelX4_Click);
            // 
            // labelX3
            // 
            this.labelX3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelX3.Location = new System.Drawing.Point(25, 19);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(262, 23);
            this.labelX3.TabIndex = 7;
            this.labelX3.Text = "1、获取excel导入摸版，并填写内容";
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(44, 149);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(48, 21);
            this.labelX1.TabIndex = 8;
            this.labelX1.Text = "路径：";
            // 
            // labelX6
            // 
            this.labelX6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelX6.Location = new System.Drawing.Point(25, 21);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(170, 23);
            this.labelX6.TabIndex = 11;
            this.labelX6.Text = "3、确认文件，导入元件";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Excel文件(*.xls,*.xlsx)|*.xls;*.xlsx";
            this.openFileDialog1.Title = "导入文件";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Controls.Add(this.btnBrowse);
            this.panel1.Controls.Add(this.txtFilePath);
            this.panel1.Controls.Add(this.progressBarX1);
            this.panel1.Controls.Add(this.labelX10);
            this.panel1.Controls.Add(this.labelX3);
            this.panel1.Controls.Add(this.labelX5);
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Controls.Add(this.labelX6);
            this.panel1.Controls.Add(this.labelX8);
            this.panel1.Controls.Add(this.labelX4);
            this.panel1.Controls.Add(this.labelX11);
            this.panel1.Controls.Add(this.labelX9);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(615, 262);
            this.panel1.TabIndex = 2;
            // 
            // btnImport
            // 
            this.btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImport.Location = new System.Drawing.Point(547, 192);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(55, 23);
            this.btnImport.TabIndex = 23;
            this.btnImport.Text = "导入";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowse.Location = new System.Drawing.Point(547, 147);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(55, 23);
            this.btnBrowse.TabIndex = 22;
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFilePath.Location = new System.Drawing.Point(98, 149);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(443, 21);
            this.txtFilePath.TabIndex = 21;
            this.txtFilePath.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // progressBarX1
            // 
            this.progressBarX1.Location = new System.Drawing.Point(263, 89);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(75, 14);
            this.progressBarX1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarX1.TabIndex = 20;
            this.progressBarX1.Visible = false;
            // 
            // FrmImportFile
            // 
            this.ClientSize = new System.Drawing.Size(615, 262);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportFile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "元件导入物料库";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.Label labelX4;
        private System.Windows.Forms.Label labelX5;
        private System.Windows.Forms.Label labelX6;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label labelX8;
        private System.Windows.Forms.Label labelX9;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label labelX10;
        private System.Windows.Forms.Label labelX11;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBarX1;
        public System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnBrowse;
    }
}
