namespace ScmClient
{
    partial class frmPickset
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
            this.rb_discount = new System.Windows.Forms.RadioButton();
            this.rb_costprice = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rb_discount
            // 
            this.rb_discount.AutoSize = true;
            this.rb_discount.Checked = true;
            this.rb_discount.Location = new System.Drawing.Point(37, 25);
            this.rb_discount.Name = "rb_discount";
            this.rb_discount.Size = new System.Drawing.Size(95, 16);
            this.rb_discount.TabIndex = 2;
            this.rb_discount.TabStop = true;
            this.rb_discount.Text = "保留折扣不变";
            this.rb_discount.UseVisualStyleBackColor = true;
            // 
            // rb_costprice
            // 
            this.rb_costprice.AutoSize = true;
            this.rb_costprice.Location = new System.Drawing.Point(167, 25);
            this.rb_costprice.Name = "rb_costprice";
            this.rb_costprice.Size = new System.Drawing.Size(119, 16);
            this.rb_costprice.TabIndex = 3;
            this.rb_costprice.Text = "保留成本单价不变";
            this.rb_costprice.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Location = new System.Drawing.Point(229, 78);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(55, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "确认";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Location = new System.Drawing.Point(299, 78);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPickset
            // 
            this.ClientSize = new System.Drawing.Size(375, 113);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rb_costprice);
            this.Controls.Add(this.rb_discount);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPickset";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选项设置";
            this.Load += new System.EventHandler(this.frmPickset_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rb_discount;
        private System.Windows.Forms.RadioButton rb_costprice;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
