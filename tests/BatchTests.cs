/*
 * Checks the batch-edit dialog for products. Three products are stocked through the single-product
 * dialog, the batch dialog is opened on them, one choice box is changed and OK is clicked, and the
 * stored rows are then read back and compared. The choice lists expected in the first test match
 * the discounts and the remark of the stocked products. Edit returns the form still open or
 * closing, so each caller either waits for it to be disposed or disposes it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SCM.Core.DTO;
using ScmClient.Components;
using Velnera.Common;
using Xunit;

namespace ScmClient.Tests
{
    public class BatchTests
    {
        /// <summary>
        /// Stocks NM1 with the plain discount 0.9, NM2+AX with a formula whose two terms carry 0.9
        /// and 0.8, and NM3 with 0.8 and the remark 常用. The test stops at once if the dialog
        /// refuses any of them.
        /// </summary>
        static List<FactoryProductDTO> Stock(DataLayer2 store)
        {
            List<FactoryProductDTO> products = new List<FactoryProductDTO>
            {
                ProductTests.Product("NM1", "0.9"),
                ProductTests.Product("NM2+AX", "=(100*1*0.9+20*2*0.8)"),
                ProductTests.Product("NM3", "0.8"),
            };
            products[2].F_Remark = "常用";
            // This dialog is never shown; it is used only for AddFactoryProduct and disposed
            // straight after.
            using (frmFactoryProductInfo form = new frmFactoryProductInfo(store, "new", null, "0"))
            {
                products.ForEach(p => Assert.True(form.AddFactoryProduct(p)));
            }
            return products;
        }

        static frmFactoryProductBatchInfo Edit(DataLayer2 store, IList products, string combo, string value)
        {
            frmFactoryProductBatchInfo form = new frmFactoryProductBatchInfo(store, products);
            form.Show();
            Ui.Find<ComboBox>(form, combo).Text = value;
            Ui.Find<Button>(form, "btnOK").PerformClick();
            return form;
        }

        [Fact]
        public void ChangedMakerAndBodyDiscountAreStoredWithRebuiltFormulas()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            List<FactoryProductDTO> products = Stock(store);
            frmFactoryProductBatchInfo form = new frmFactoryProductBatchInfo(store, products);
            form.Show();
            // Apart from the keep-as-is entry, the discount choices are doubles, not strings, and
            // no third discount is expected.
            Assert.Equal(new object[] { "不变", 0.9, 0.8 }, new ArrayList(Ui.Find<ComboBox>(form, "cmbDiscount").Items).ToArray());
            Assert.Equal(new object[] { "不变", "常用" }, new ArrayList(Ui.Find<ComboBox>(form, "cmbRemark").Items).ToArray());
            Ui.Find<ComboBox>(form, "cmbManufacturer").Text = "西电";
            Ui.Find<ComboBox>(form, "cmbDiscount").Text = "0.5";
            Ui.Find<Button>(form, "btnOK").PerformClick();
            // The form need not be closed when PerformClick returns, so the result and the
            // changed-products flag are checked only after it has been disposed.
            Assert.True(Ui.WaitFor(() => form.IsDisposed));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.True(GlobalDefine.bChanged_FactoryProduct);

            DataRow row = ProductTests.Stored(store, "断路器", "NM2+AX", "西电")[0];
            // Only the body factor is rewritten: 100*1*0.9 becomes 100*1*0.5, the accessory term
            // 20*2*0.8 stays, and the price follows the formula: 50 + 32 = 82.
            Assert.Equal("=(100*1*0.5+20*2*0.8)", row["F_PriceDetail"]);
            Assert.Equal(82.0, row["F_Purchase_Price"]);
            Assert.Equal("admin", row["F_Last_Modify_User_Account"]);
            // NM3 had a plain discount, so its formula becomes just 0.5, which is also stored as
            // F_Purchase_Discount. Its remark and unit keep their values because those boxes were
            // left untouched.
            row = ProductTests.Stored(store, "断路器", "NM3", "西电")[0];
            Assert.Equal("0.5", row["F_PriceDetail"]);
            Assert.Equal(50.0, row["F_Purchase_Price"]);
            Assert.Equal(0.5, row["F_Purchase_Discount"]);
            Assert.Equal("常用", row["F_Remark"]);
            Assert.Equal("台", row["F_Unit"]);
            // NM1 was stocked under 正泰 and the maker change moved it away.
            Assert.Equal(0, ProductTests.Stored(store, "断路器", "NM1", "正泰").Count);
        }

        [Fact]
        public void AccessoryDiscountChangesOnlyProductsWithAccessories()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            List<FactoryProductDTO> products = Stock(store);
            frmFactoryProductBatchInfo form = Edit(store, products, "cmbAppendixDiscount", "0.6");
            Assert.True(Ui.WaitFor(() => form.IsDisposed));
            // The value 0.6 replaces only the accessory factor 0.8 in NM2+AX. NM1 has no accessory
            // term, so it keeps 0.9.
            Assert.Equal("=(100*1*0.9+20*2*0.6)", ProductTests.Stored(store, "断路器", "NM2+AX", "正泰")[0]["F_PriceDetail"]);
            Assert.Equal("0.9", ProductTests.Stored(store, "断路器", "NM1", "正泰")[0]["F_PriceDetail"]);
        }

        [Fact]
        public void FailedStoreOrBadValueIsToastedAndTheDialogStaysOpen()
        {
            List<FactoryProductDTO> products = Stock(Ui.Login("acme", "admin"));
            // The products were stocked through one store and the edit goes through another. The
            // update is expected to fail, show the failure toast and leave the dialog enabled and
            // open.
            using (frmFactoryProductBatchInfo form = Edit(Ui.Login("acme", null), products, "cmbUnit", "只"))
            {
                Assert.Equal("编辑失败，请重新提交!", Ui.Toast());
                Assert.True(Ui.WaitFor(() => form.Enabled));
                Assert.True(form.Visible);
            }
            using (frmFactoryProductBatchInfo form = Edit(Ui.Login("acme", "admin"), products, "cmbQuotingDiscount", "abc"))
            {
                // A discount that is not a number fails with the standard .NET FormatException
                // message, and that message is toasted.
                Assert.Equal("Input string was not in a correct format.", Ui.Toast());
                Assert.True(Ui.WaitFor(() => form.Enabled));
                Assert.True(form.Visible);
            }
        }
    }
}
