namespace ScmClient
{
    partial class frmFactoryProductBatchInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.panInfo = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.cmbRemark = new System.Windows.Forms.ComboBox();
            this.labRemark = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.labUnit = new System.Windows.Forms.Label();
            this.cmbQuotingDiscount = new System.Windows.Forms.ComboBox();
            this.labQuotingDiscount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbAppendixDiscount = new System.Windows.Forms.ComboBox();
            this.labAppendixDiscount = new System.Windows.Forms.Label();
            this.cmbDiscount = new System.Windows.Forms.ComboBox();
            this.labDiscount = new System.Windows.Forms.Label();
            this.cmbManufacturer = new System.Windows.Forms.ComboBox();
            this.lbFactory = new System.Windows.Forms.Label();
            this.cmbName = new System.Windows.Forms.ComboBox();
            this.lbName = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Location = new System.Drawing.Point(274, 301);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 23);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "保  存";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panInfo
            // 
            this.panInfo.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panInfo.Controls.Add(this.progressBar1);
            this.panInfo.Controls.Add(this.cmbRemark);
            this.panInfo.Controls.Add(this.btnOK);
            this.panInfo.Controls.Add(this.labRemark);
            this.panInfo.Controls.Add(this.cmbUnit);
            this.panInfo.Controls.Add(this.labUnit);
            this.panInfo.Controls.Add(this.cmbQuotingDiscount);
            this.panInfo.Controls.Add(this.labQuotingDiscount);
            this.panInfo.Controls.Add(this.label1);
            this.panInfo.Controls.Add(this.cmbAppendixDiscount);
            this.panInfo.Controls.Add(this.labAppendixDiscount);
            this.panInfo.Controls.Add(this.cmbDiscount);
            this.panInfo.Controls.Add(this.labDiscount);
            this.panInfo.Controls.Add(this.cmbManufacturer);
            this.panInfo.Controls.Add(this.lbFactory);
            this.panInfo.Controls.Add(this.cmbName);
            this.panInfo.Controls.Add(this.lbName);
            this.panInfo.Location = new System.Drawing.Point(0, -1);
            this.panInfo.Name = "panInfo";
            this.panInfo.Size = new System.Drawing.Size(640, 369);
            this.panInfo.TabIndex = 23;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(264, 152);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(141, 17);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 20;
            this.progressBar1.Visible = false;
            // 
            // cmbRemark
            // 
            this.cmbRemark.Location = new System.Drawing.Point(107, 249);
            this.cmbRemark.MaxLength = 200;
            this.cmbRemark.Name = "cmbRemark";
            this.cmbRemark.Size = new System.Drawing.Size(495, 20);
            this.cmbRemark.TabIndex = 18;
            // 
            // labRemark
            // 
            this.labRemark.AutoSize = true;
            this.labRemark.Location = new System.Drawing.Point(36, 252);
            this.labRemark.Name = "labRemark";
            this.labRemark.Size = new System.Drawing.Size(41, 12);
            this.labRemark.TabIndex = 17;
            this.labRemark.Text = "备注：";
            // 
            // cmbUnit
            // 
            this.cmbUnit.Location = new System.Drawing.Point(107, 208);
            this.cmbUnit.MaxLength = 3;
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(139, 20);
            this.cmbUnit.TabIndex = 16;
            // 
            // labUnit
            // 
            this.labUnit.AutoSize = true;
            this.labUnit.Location = new System.Drawing.Point(36, 214);
            this.labUnit.Name = "labUnit";
            this.labUnit.Size = new System.Drawing.Size(41, 12);
            this.labUnit.TabIndex = 15;
            this.labUnit.Text = "单位：";
            // 
            // cmbQuotingDiscount
            // 
            this.cmbQuotingDiscount.Location = new System.Drawing.Point(107, 164);
            this.cmbQuotingDiscount.MaxLength = 10;
            this.cmbQuotingDiscount.Name = "cmbQuotingDiscount";
            this.cmbQuotingDiscount.Size = new System.Drawing.Size(139, 20);
            this.cmbQuotingDiscount.TabIndex = 14;
            // 
            // labQuotingDiscount
            // 
            this.labQuotingDiscount.AutoSize = true;
            this.labQuotingDiscount.Location = new System.Drawing.Point(36, 170);
            this.labQuotingDiscount.Name = "labQuotingDiscount";
            this.labQuotingDiscount.Size = new System.Drawing.Size(65, 12);
            this.labQuotingDiscount.TabIndex = 13;
            this.labQuotingDiscount.Text = "报出系数：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.label1.Location = new System.Drawing.Point(489, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "无附件元件不受影响";
            // 
            // cmbAppendixDiscount
            // 
            this.cmbAppendixDiscount.Location = new System.Drawing.Point(343, 118);
            this.cmbAppendixDiscount.MaxLength = 10;
            this.cmbAppendixDiscount.Name = "cmbAppendixDiscount";
            this.cmbAppendixDiscount.Size = new System.Drawing.Size(139, 20);
            this.cmbAppendixDiscount.TabIndex = 11;
            // 
            // labAppendixDiscount
            // 
            this.labAppendixDiscount.AutoSize = true;
            this.labAppendixDiscount.Location = new System.Drawing.Point(272, 122);
            this.labAppendixDiscount.Name = "labAppendixDiscount";
            this.labAppendixDiscount.Size = new System.Drawing.Size(65, 12);
            this.labAppendixDiscount.TabIndex = 10;
            this.labAppendixDiscount.Text = "附件折扣：";
            // 
            // cmbDiscount
            // 
            this.cmbDiscount.Location = new System.Drawing.Point(107, 116);
            this.cmbDiscount.MaxLength = 10;
            this.cmbDiscount.Name = "cmbDiscount";
            this.cmbDiscount.Size = new System.Drawing.Size(139, 20);
            this.cmbDiscount.TabIndex = 9;
            // 
            // labDiscount
            // 
            this.labDiscount.AutoSize = true;
            this.labDiscount.Location = new System.Drawing.Point(36, 122);
            this.labDiscount.Name = "labDiscount";
            this.labDiscount.Size = new System.Drawing.Size(65, 12);
            this.labDiscount.TabIndex = 8;
            this.labDiscount.Text = "本体折扣：";
            // 
            // cmbManufacturer
            // 
            this.cmbManufacturer.Location = new System.Drawing.Point(107, 74);
            this.cmbManufacturer.MaxLength = 128;
            this.cmbManufacturer.Name = "cmbManufacturer";
            this.cmbManufacturer.Size = new System.Drawing.Size(495, 20);
            this.cmbManufacturer.TabIndex = 7;
            // 
            // lbFactory
            // 
            this.lbFactory.AutoSize = true;
            this.lbFactory.Location = new System.Drawing.Point(36, 77);
            this.lbFactory.Name = "lbFactory";
            this.lbFactory.Size = new System.Drawing.Size(65, 12);
            this.lbFactory.TabIndex = 6;
            this.lbFactory.Text = "生产厂家：";
            // 
            // cmbName
            // 
            this.cmbName.Location = new System.Drawing.Point(107, 31);
            this.cmbName.MaxLength = 128;
            this.cmbName.Name = "cmbName";
            this.cmbName.Size = new System.Drawing.Size(495, 20);
            this.cmbName.TabIndex = 5;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(36, 34);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(65, 12);
            this.lbName.TabIndex = 1;
            this.lbName.Text = "元件名称：";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // frmFactoryProductBatchInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(641, 368);
            this.Controls.Add(this.panInfo);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFactoryProductBatchInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(375, 310);
            this.Text = "批量编辑物料库元件";
            this.TopMost = true;
            this.panInfo.ResumeLayout(false);
            this.panInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panInfo;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.ComboBox cmbName;
        private System.Windows.Forms.ComboBox cmbDiscount;
        private System.Windows.Forms.Label labDiscount;
        private System.Windows.Forms.ComboBox cmbManufacturer;
        private System.Windows.Forms.Label lbFactory;
        private System.Windows.Forms.ComboBox cmbRemark;
        private System.Windows.Forms.Label labRemark;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label labUnit;
        private System.Windows.Forms.ComboBox cmbQuotingDiscount;
        private System.Windows.Forms.Label labQuotingDiscount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbAppendixDiscount;
        private System.Windows.Forms.Label labAppendixDiscount;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
