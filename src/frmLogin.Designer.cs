namespace ScmClient
{
    partial class frmLogin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.loginUserControl2 = new Velnera.Common.LoginUserControl2();
            this.SuspendLayout();
            // 
            // loginUserControl2
            // 
            resources.ApplyResources(this.loginUserControl2, "loginUserControl2");
            this.loginUserControl2.Name = "loginUserControl2";
            // 
            // frmLogin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.loginUserControl2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private Velnera.Common.LoginUserControl2 loginUserControl2;
    }
}
