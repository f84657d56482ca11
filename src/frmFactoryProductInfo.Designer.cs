namespace ScmClient
{
    partial class frmFactoryProductInfo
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
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tbManufacturer = new System.Windows.Forms.TextBox();
            this.lbManufacturer = new System.Windows.Forms.Label();
            this.tbModel = new System.Windows.Forms.TextBox();
            this.tbRemark = new System.Windows.Forms.TextBox();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbModel = new System.Windows.Forms.Label();
            this.lbRemark = new System.Windows.Forms.Label();
            this.lbUnit = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.labelX3 = new System.Windows.Forms.Label();
            this.labelX10 = new System.Windows.Forms.Label();
            this.appendixDiscountControl = new AppendixDiscountControl();
            this.dbInputQuotingDiscount = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.dbInputQuotingDiscount)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancle
            // 
            this.btnCancle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancle.Location = new System.Drawing.Point(706, 447);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 20;
            this.btnCancle.Text = "取消";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Location = new System.Drawing.Point(625, 447);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tbManufacturer
            // 
            this.tbManufacturer.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbManufacturer.Location = new System.Drawing.Point(105, 102);
            this.tbManufacturer.MaxLength = 128;
            this.tbManufacturer.Name = "tbManufacturer";
            this.tbManufacturer.Size = new System.Drawing.Size(262, 21);
            this.tbManufacturer.TabIndex = 10;
            // 
            // lbManufacturer
            // 
            this.lbManufacturer.AutoSize = true;
            this.lbManufacturer.Location = new System.Drawing.Point(37, 106);
            this.lbManufacturer.Name = "lbManufacturer";
            this.lbManufacturer.Size = new System.Drawing.Size(53, 12);
            this.lbManufacturer.TabIndex = 9;
            this.lbManufacturer.Text = "生产厂家";
            // 
            // tbModel
            // 
            this.tbModel.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbModel.Location = new System.Drawing.Point(105, 65);
            this.tbModel.MaxLength = 128;
            this.tbModel.Name = "tbModel";
            this.tbModel.Size = new System.Drawing.Size(262, 21);
            this.tbModel.TabIndex = 6;
            this.tbModel.TextChanged += new System.EventHandler(this.textChanged);
            // 
            // tbRemark
            // 
            this.tbRemark.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbRemark.Location = new System.Drawing.Point(506, 65);
            this.tbRemark.MaxLength = 500;
            this.tbRemark.Multiline = true;
            this.tbRemark.Name = "tbRemark";
            this.tbRemark.Size = new System.Drawing.Size(262, 21);
            this.tbRemark.TabIndex = 16;
            // 
            // cmbUnit
            // 
            this.cmbUnit.Location = new System.Drawing.Point(506, 28);
            this.cmbUnit.MaxLength = 3;
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(82, 20);
            this.cmbUnit.TabIndex = 4;
            this.cmbUnit.TextChanged += new System.EventHandler(this.tbUnit_TextChanged);
            // 
            // tbName
            // 
            this.tbName.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbName.Location = new System.Drawing.Point(105, 28);
            this.tbName.MaxLength = 128;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(262, 21);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.textChanged);
            // 
            // lbModel
            // 
            this.lbModel.AutoSize = true;
            this.lbModel.Location = new System.Drawing.Point(37, 69);
            this.lbModel.Name = "lbModel";
            this.lbModel.Size = new System.Drawing.Size(53, 12);
            this.lbModel.TabIndex = 5;
            this.lbModel.Text = "型号规格";
            // 
            // lbRemark
            // 
            this.lbRemark.AutoSize = true;
            this.lbRemark.Location = new System.Drawing.Point(463, 69);
            this.lbRemark.Name = "lbRemark";
            this.lbRemark.Size = new System.Drawing.Size(29, 12);
            this.lbRemark.TabIndex = 15;
            this.lbRemark.Text = "备注";
            // 
            // lbUnit
            // 
            this.lbUnit.AutoSize = true;
            this.lbUnit.Location = new System.Drawing.Point(463, 32);
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Size = new System.Drawing.Size(29, 12);
            this.lbUnit.TabIndex = 3;
            this.lbUnit.Text = "单位";
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(37, 32);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(53, 12);
            this.lbName.TabIndex = 0;
            this.lbName.Text = "元件名称";
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.Location = new System.Drawing.Point(37, 143);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(53, 12);
            this.labelX3.TabIndex = 13;
            this.labelX3.Text = "报出系数";
            // 
            // labelX10
            // 
            this.labelX10.ForeColor = System.Drawing.Color.Red;
            this.labelX10.Location = new System.Drawing.Point(373, 27);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(16, 23);
            this.labelX10.TabIndex = 2;
            this.labelX10.Text = "*";
            // 
            // appendixDiscountControl
            // 
            this.appendixDiscountControl.BackColor = System.Drawing.Color.Transparent;
            this.appendixDiscountControl.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.appendixDiscountControl.Location = new System.Drawing.Point(37, 176);
            this.appendixDiscountControl.Name = "appendixDiscountControl";
            this.appendixDiscountControl.Size = new System.Drawing.Size(731, 238);
            this.appendixDiscountControl.TabIndex = 17;
            // 
            // dbInputQuotingDiscount
            // 
            this.dbInputQuotingDiscount.DecimalPlaces = 3;
            this.dbInputQuotingDiscount.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.dbInputQuotingDiscount.Location = new System.Drawing.Point(107, 139);
            this.dbInputQuotingDiscount.Name = "dbInputQuotingDiscount";
            this.dbInputQuotingDiscount.Size = new System.Drawing.Size(82, 21);
            this.dbInputQuotingDiscount.TabIndex = 21;
            this.dbInputQuotingDiscount.Value = new decimal(new int[] {
            1000,
            0,
            0,
            196608});
            // 
            // frmFactoryProductInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(793, 483);
            this.Controls.Add(this.dbInputQuotingDiscount);
            this.Controls.Add(this.labelX10);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbManufacturer);
            this.Controls.Add(this.lbManufacturer);
            this.Controls.Add(this.tbModel);
            this.Controls.Add(this.tbRemark);
            this.Controls.Add(this.cmbUnit);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbModel);
            this.Controls.Add(this.lbRemark);
            this.Controls.Add(this.lbUnit);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.appendixDiscountControl);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFactoryProductInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmFactoryProductInfo";
            ((System.ComponentModel.ISupportInitialize)(this.dbInputQuotingDiscount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lbManufacturer;
        private System.Windows.Forms.Label lbModel;
        private System.Windows.Forms.Label lbRemark;
        private System.Windows.Forms.Label lbUnit;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.TextBox tbManufacturer;
        private System.Windows.Forms.TextBox tbModel;
        private System.Windows.Forms.TextBox tbRemark;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.Label labelX10;
        private AppendixDiscountControl appendixDiscountControl;
        private System.Windows.Forms.NumericUpDown dbInputQuotingDiscount;
    }
}
