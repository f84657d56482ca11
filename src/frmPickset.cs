/*
 * A two-option dialog: OK sets rb_tag to "costprice" when the cost-price button is checked and
 * leaves it at "discount" otherwise, then closes with OK; Cancel closes without changing rb_tag.
 */
using System.Windows.Forms;

namespace ScmClient
{
    public partial class frmPickset : Form
    {
        /// <summary>
        /// Starts as "discount", matching the radio button checked by default.
        /// </summary>
        public string rb_tag = "discount";
        public frmPickset()
        {
            InitializeComponent();
        }

        private void frmPickset_Load(object sender, System.EventArgs e)
        {

        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (this.rb_costprice.Checked)
            {
                this.rb_tag = "costprice";
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
