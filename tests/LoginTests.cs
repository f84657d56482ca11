/*
 * Exercises the login form in both of its modes. In the first, it is shown as a dialog and the
 * Shown handler fills the fields and clicks login. In the second, it is constructed with tenant,
 * user and password and logs in without being shown, leaving its DialogResult set. Each test first
 * replaces the global data layer and clears haveLogin4Manage, since both are static and would
 * carry over between tests.
 */
using System.Windows.Forms;
using ScmClient.Components;
using Velnera.Common;
using Xunit;

namespace ScmClient.Tests
{
    public class LoginTests
    {
        [Fact]
        public void InteractiveLoginAsAdministratorGrantsManaging()
        {
            GlobalDefine.m_DataLayer = new DataLayer2();
            GlobalDefine.haveLogin4Manage = false;
            using (frmLogin form = new frmLogin())
            {
                // Filling and clicking from Shown runs inside ShowDialog, so ShowDialog returns
                // the result that the click sets.
                form.Shown += delegate
                {
                    Ui.Find<TextBox>(form, "tbTenant").Text = "acme";
                    Ui.Find<TextBox>(form, "tbUser").Text = "admin";
                    Ui.Find<TextBox>(form, "tbPassword").Text = "pw";
                    Ui.Find<Button>(form, "btnLogin").PerformClick();
                };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            Assert.True(GlobalDefine.haveLogin4Manage);
            Assert.True(GlobalDefine.m_DataLayer.CurrentFactoryDTO.IsAdminLogin);
        }

        [Theory]
        [InlineData("", "jack", true)]
        [InlineData("acme", "jack", false)]
        public void BackgroundLoginGrantsManagingToIndividualsOnly(string tenant, string user, bool manage)
        {
            GlobalDefine.m_DataLayer = new DataLayer2();
            GlobalDefine.haveLogin4Manage = false;
            using (frmLogin form = new frmLogin(tenant, user, "pw"))
            {
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // An empty tenant grants managing rights, while a member of a tenant, such as jack in
            // acme, does not get them.
            Assert.Equal(manage, GlobalDefine.haveLogin4Manage);
            Assert.Equal("jack", GlobalDefine.m_DataLayer.CurrentMemberDTO.F_NickName);
        }

        [Fact]
        public void WrongLoginIsRefused()
        {
            GlobalDefine.m_DataLayer = new DataLayer2();
            GlobalDefine.haveLogin4Manage = false;
            frmLogin form = null;
            // An empty password fails: exactly one message box appears, it is answered 确定, and the
            // form is not accepted.
            var boxes = Ui.Answering("确定", () => form = new frmLogin("", "admin", ""));
            Assert.Single(boxes);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            Assert.False(GlobalDefine.haveLogin4Manage);
            form.Dispose();
        }
    }

    public class PicksetTests
    {
        [Theory]
        [InlineData(true, "btnOK", "costprice")]
        [InlineData(false, "btnOK", "discount")]
        [InlineData(true, "btnCancel", "discount")]
        public void OptionFollowsTheChoiceOnlyOnOk(bool costPrice, string button, string expected)
        {
            using (frmPickset form = new frmPickset())
            {
                form.Show();
                Ui.Find<RadioButton>(form, "rb_costprice").Checked = costPrice;
                // rb_tag follows the radio button only on OK; Cancel leaves it at discount even
                // when cost price is checked.
                Ui.Find<Button>(form, button).PerformClick();
                Assert.Equal(expected, form.rb_tag);
                Assert.Equal(button == "btnOK" ? DialogResult.OK : DialogResult.Cancel, form.DialogResult);
            }
        }
    }
}
