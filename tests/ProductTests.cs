/*
 * Tests the product editor frmFactoryProductInfo against a logged-in data layer. Product builds a
 * DTO with a fixed name, maker, unit, list price 100 and quoting discount 1. AddFactoryProduct
 * stores such a DTO, and Stored reads back the rows matching a name, model and maker. The editor
 * shows the price formula as a grid of model, price, count and discount rows: Rows reads that grid
 * back as text, and ClickCell fires the cell-click handlers. The tests cover creation, validation,
 * editing, formula round trips, the remembered unit and the rule that decides between insert and
 * update.
 */
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SCM.Core.DTO;
using ScmClient.Components;
using Velnera.Common;
using Velnera.Common.DTO;
using Xunit;

namespace ScmClient.Tests
{
    public class ProductTests
    {
        /// <summary>
        /// Passes the single-product query and the dataset it fills to Ui.Stored and returns the
        /// rows found for this name, model and maker.
        /// </summary>
        public static DataRowCollection Stored(DataLayer2 store, string name, string model, string maker)
        {
            return Ui.Stored<QueryFactoryProductDTO>(store.GetFactoryProductOne2, () => store.DsFactoryProductOne, name, model, maker);
        }

        public static FactoryProductDTO Product(string model, string priceDetail)
        {
            FactoryProductDTO dto = new FactoryProductDTO();
            dto.F_Name = "断路器";
            dto.F_Model = model;
            dto.F_Manufacturer_Name = "正泰";
            dto.F_Unit = "台";
            dto.F_Price = 100;
            dto.F_PriceDetail = priceDetail;
            dto.F_Quoting_Discount = 1;
            return dto;
        }

        /// <summary>
        /// Skips the grid's blank new row and turns every cell into text, so a row compares as e.g.
        /// { "NM1", "100", "2", "0.8" }.
        /// </summary>
        static object[][] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => new[] { "Model", "Price", "Num", "Discount" }.Select(c => (object)r.Cells[c].Value.ToString()).ToArray()).ToArray();
        }

        static void ClickCell(DataGridView grid, string column, int row)
        {
            // OnCellContentClick is protected, so reflection is used to raise the same
            // CellContentClick handlers that a click on the cell would.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }

        [Fact]
        public void NewProductIsStoredWithTheEditorsPricesAndFormula()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            using (frmFactoryProductInfo form = new frmFactoryProductInfo(store, "new", null, "0"))
            {
                form.Show();
                Assert.Equal("新建企业物料", form.Text);
                DataGridView grid = Ui.Find<DataGridView>(form, "grid");
                // A new product starts with one row: empty model, price 0, count 1 and discount 1.
                Assert.Equal(new[] { new object[] { "", "0", "1", "1" } }, Rows(grid));
                Ui.Find<TextBox>(form, "tbName").Text = "断路器";
                grid.Rows[0].Cells["Model"].Value = "NM1-100";
                grid.Rows[0].Cells["Price"].Value = "200";
                grid.Rows[0].Cells["Discount"].Value = "0.8";
                grid.Rows.Add("AX", "50", "2", "0.5");
                // The model box follows the grid, joining the row models with +.
                Assert.Equal("NM1-100+AX", Ui.Find<TextBox>(form, "tbModel").Text);
                Ui.Find<TextBox>(form, "tbManufacturer").Text = "正泰";
                Ui.Find<ComboBox>(form, "cmbUnit").Text = "台";
                Ui.Find<NumericUpDown>(form, "dbInputQuotingDiscount").Value = 1.2m;
                Ui.Find<TextBox>(form, "tbRemark").Text = "常用";
                // Modal joins model, name, maker, unit, list price, purchase discount and quoting
                // discount. Price = 200×1 + 50×2 = 300; purchase = 200×1×0.8 + 50×2×0.5 = 210;
                // discount = 210 / 300 = 0.7.
                Assert.Equal("NM1-100+AX|断路器|正泰|台|300|0.7|1.2", form.Modal);
                Ui.Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.True(GlobalDefine.bChanged_FactoryProduct);
            DataRow row = Stored(store, "断路器", "NM1-100+AX", "正泰")[0];
            Assert.Equal(300.0, row["F_Price"]);
            Assert.Equal(210.0, row["F_Purchase_Price"]);
            Assert.Equal(0.7, row["F_Purchase_Discount"]);
            // Each grid row is written as price*count*discount inside =( ), which is the form the
            // editor parses back into rows.
            Assert.Equal("=(200*1*0.8+50*2*0.5)", row["F_PriceDetail"]);
            Assert.Equal(1.2, row["F_Quoting_Discount"]);
            Assert.Equal("台", row["F_Unit"]);
            Assert.Equal("常用", row["F_Remark"]);
            Assert.Equal("admin", row["F_Last_Modify_User_Account"]);
            // Products saved through this editor carry data-source type 0, against 1 and 2 for the
            // selection page's two insert paths.
            Assert.Equal("0", row["F_DataSourcesType"]);
        }

        [Fact]
        public void RefusesEmptyNameLongMakerAndAsksBeforeReplacingTheSameProduct()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            using (frmFactoryProductInfo form = new frmFactoryProductInfo(store, "new", null, "0"))
            {
                // NM1 is stored beforehand so that the final save meets an existing product.
                Assert.True(form.AddFactoryProduct(Product("NM1", "1")));
                form.Show();
                Button ok = Ui.Find<Button>(form, "btnOK");
                Assert.Equal(new[] { "“元件名称”不能为空！" }, Ui.Answering("确定", ok.PerformClick));
                Ui.Find<TextBox>(form, "tbName").Text = "断路器";
                // OK stays disabled while the model is empty.
                Assert.False(ok.Enabled);
                Ui.Find<TextBox>(form, "tbModel").Text = "NM1";
                Assert.True(ok.Enabled);
                Ui.Find<TextBox>(form, "tbManufacturer").Text = new string('厂', 51);
                // The maker name may have at most 50 characters, so 51 is refused.
                Assert.Equal(new[] { "厂家名称不可超过50个字符，请重新提交!" }, Ui.Answering("确定", ok.PerformClick));
                Ui.Find<TextBox>(form, "tbManufacturer").Text = "正泰";
                // Answering 否 leaves the form open and the stored product unchanged.
                Assert.Equal(new[] { "物料库中存在相同名称规格的元件，是否替换？" }, Ui.Answering("否", ok.PerformClick));
                Assert.True(form.Visible);
                Assert.Equal(1, Stored(store, "断路器", "NM1", "正泰").Count);
                Ui.Find<TextBox>(form, "tbRemark").Text = "替换";
                // Answering 是 replaces the product in place: there is still one row, now carrying
                // the new remark.
                Ui.Answering("是", ok.PerformClick);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            DataRowCollection rows = Stored(store, "断路器", "NM1", "正泰");
            Assert.Equal(1, rows.Count);
            Assert.Equal("替换", rows[0]["F_Remark"]);
        }

        [Fact]
        public void EditOpensFilledAndStoresTheChanges()
        {
            // With no tenant, jack is logged in, and he is recorded as the last editor below.
            DataLayer2 store = Ui.Login("", "jack");
            FactoryProductDTO dto = Product("NM1+AX", "=(100*2*0.8+30*0.9)");
            dto.F_Price = 230;
            using (frmFactoryProductInfo form = new frmFactoryProductInfo(store, "edit", dto, "0"))
            {
                form.AddFactoryProduct(dto);
                form.Show();
                Assert.Equal("编辑我的物料", form.Text);
                Assert.Equal("台", Ui.Find<ComboBox>(form, "cmbUnit").Text);
                DataGridView grid = Ui.Find<DataGridView>(form, "grid");
                // A term without a count reads as count 1, so 30*0.9 becomes AX, 30, 1, 0.9.
                Assert.Equal(new[] { new object[] { "NM1", "100", "2", "0.8" }, new object[] { "AX", "30", "1", "0.9" } }, Rows(grid));
                grid.Rows.Add("BX", "10", "1", "1");
                Assert.Equal("NM1+AX+BX", Ui.Find<TextBox>(form, "tbModel").Text);
                // The first row has no delete button, so the click on row 0 removes nothing, while
                // the click on row 2 removes BX.
                Assert.IsNotType<DataGridViewButtonCell>(grid.Rows[0].Cells["Delete"]);
                ClickCell(grid, "Delete", 0);
                ClickCell(grid, "Delete", 2);
                Assert.Equal("NM1+AX", Ui.Find<TextBox>(form, "tbModel").Text);
                grid.Rows[1].Cells["Discount"].Value = "0.5";
                Ui.Find<TextBox>(form, "tbRemark").Text = "改";
                Ui.Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            DataRow row = Stored(store, "断路器", "NM1+AX", "正泰")[0];
            Assert.Equal(dto.F_Product_ID, row["F_Product_ID"]);
            // Only AX's discount changed, so purchase = 100×2×0.8 + 30×1×0.5 = 160 + 15 = 175, and
            // the product id is kept.
            Assert.Equal("=(100*2*0.8+30*1*0.5)", row["F_PriceDetail"]);
            Assert.Equal(175.0, row["F_Purchase_Price"]);
            Assert.Equal("改", row["F_Remark"]);
            Assert.Equal("jack", row["F_Last_Modify_User_Account"]);
        }

        [Fact]
        public void PriceDetailIsReadTermByTermAndWrittenBackTheSameWay()
        {
            Ui.Login("acme", "admin");
            // Each case pairs a model and price detail with the grid they must produce. A lone
            // number term reads as price 1, count 1 and that number as discount. A plain number
            // puts the list price on the first model and price 0 on the rest. The IF formula,
            // which is not a sum, gives one row with the list price and its last number as
            // discount.
            var cases = new[]
            {
                new { Model = "A+B+C", Detail = "=(100*2*0.8+30*0.9+0.5)", Rows = "A,100,2,0.8;B,30,1,0.9;C,1,1,0.5" },
                new { Model = "A", Detail = "=IF(x>1,1,2,0.85)", Rows = "A,100,1,0.85" },
                new { Model = "A+B", Detail = "0.9", Rows = "A,100,1,0.9;B,0,1,1" },
                new { Model = "", Detail = "=(5*3*0.5)", Rows = ",5,3,0.5" },
            };
            foreach (var item in cases)
            {
                FactoryProductDTO dto = Product(item.Model, item.Detail);
                string written;
                using (frmFactoryProductInfo form = new frmFactoryProductInfo(GlobalDefine.m_DataLayer, "edit", dto, "0"))
                {
                    DataGridView grid = Ui.Find<DataGridView>(form, "grid");
                    // The constructor fills the grid, before the form is shown or the product
                    // stored.
                    Assert.Equal(item.Rows, string.Join(";", Rows(grid).Select(r => string.Join(",", r))));
                    form.AddFactoryProduct(dto);
                    // Modal must be the same after saving and reopening, so reading and writing
                    // the formula agree.
                    written = form.Modal;
                    Ui.Find<Button>(form, "btnOK").PerformClick();
                }
                using (frmFactoryProductInfo form = new frmFactoryProductInfo(GlobalDefine.m_DataLayer, "edit", dto, "0"))
                {
                    Assert.Equal(item.Rows, string.Join(";", Rows(Ui.Find<DataGridView>(form, "grid")).Select(r => string.Join(",", r))));
                    Assert.Equal(written, form.Modal);
                }
            }
        }

        [Fact]
        public void UnitOfANewProductIsRememberedForTheNext()
        {
            Ui.Login("acme", "admin");
            // The unit lives in a cache and in the configuration file, both outside the test, and
            // finally puts both back.
            string kept = ConfigCache.Unit;
            try
            {
                using (frmFactoryProductInfo form = new frmFactoryProductInfo(GlobalDefine.m_DataLayer, "new", null, "0"))
                {
                    // Setting the text is enough; no OK click is needed for the unit to be
                    // remembered.
                    Ui.Find<ComboBox>(form, "cmbUnit").Text = "套";
                }
                Assert.Equal("套", ConfigCache.Unit);
                Assert.Equal("套", CommonDefine.Configuration.AppSettings.Settings["Unit"].Value);
                using (frmFactoryProductInfo form = new frmFactoryProductInfo(GlobalDefine.m_DataLayer, "new", null, "0"))
                {
                    Assert.Equal("套", Ui.Find<ComboBox>(form, "cmbUnit").Text);
                }
            }
            finally
            {
                // Writes the old value back to the file and the cache, so later tests start from
                // the earlier default.
                Configuration config = CommonDefine.Configuration;
                config.AppSettings.Settings["Unit"].Value = kept;
                config.Save(ConfigurationSaveMode.Modified);
                ConfigCache.Unit = kept;
            }
        }

        [Fact]
        public void AddFactoryProductUpdatesTheMatchingProductElseInserts()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            using (frmFactoryProductInfo form = new frmFactoryProductInfo(store, "new", null, "0"))
            {
                // True is returned both for an insert and for an update, and the second NM1
                // replaces the first one's price detail instead of adding a row.
                Assert.True(form.AddFactoryProduct(Product("NM1", "1")));
                FactoryProductDTO again = Product("NM1", "0.5");
                Assert.True(form.AddFactoryProduct(again));
                Assert.True(form.AddFactoryProduct(Product("NM2", "1")));
                // A DTO with no fields set is refused.
                Assert.False(form.AddFactoryProduct(new FactoryProductDTO()));
            }
            DataRowCollection rows = Stored(store, "断路器", "NM1", "正泰");
            Assert.Equal(1, rows.Count);
            Assert.Equal("0.5", rows[0]["F_PriceDetail"]);
            Assert.Equal(1, Stored(store, "断路器", "NM2", "正泰").Count);
            // A store logged in with an empty tenant and no user accepts no product.
            Assert.False(new frmFactoryProductInfo(Ui.Login("", null), "new", null, "0").AddFactoryProduct(Product("NM3", "1")));
        }
    }
}
