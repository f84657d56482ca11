/*
 * Checks frmFactoryCabinetInfo, which serves both cabinets and drawers. The DTO type handed to its
 * constructor sets the title and the defaults, and decides which store table the rows land in.
 * Rows are read back with Cabinets or Drawers, which query by name, model and maker.
 * FirstEntryIsPainted reads the screen to confirm that the open maker list draws its first entry.
 * The tests cover defaults, the replace question, edits keeping the id, the empty-name warning,
 * the add methods on their own and a failing store.
 */
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SCM.Core.DTO;
using Velnera.Common;
using Velnera.Common.DTO;
using Xunit;

namespace ScmClient.Tests
{
    public class CabinetTests
    {
        /// <summary>
        /// Both helpers pass a getter for the result because DataLayer2 puts a new DataSet into
        /// DsFactoryCabinetOne or DsFactoryDrawerOne on each query.
        /// </summary>
        static DataRowCollection Cabinets(DataLayer2 store, string name, string model, string maker)
        {
            return Ui.Stored<QueryFactoryCabinetDTO>(store.GetFactoryCabinetOne2, () => store.DsFactoryCabinetOne, name, model, maker);
        }

        static DataRowCollection Drawers(DataLayer2 store, string name, string model, string maker)
        {
            return Ui.Stored<QueryFactoryDrawerDTO>(store.GetFactoryDrawerOne2, () => store.DsFactoryDrawerOne, name, model, maker);
        }

        static FactoryCabinetDTO Cabinet(string model, string maker)
        {
            FactoryCabinetDTO dto = new FactoryCabinetDTO();
            dto.F_Name = "柜体";
            dto.F_Model = model;
            dto.F_Manufacturer_Name = maker;
            return dto;
        }

        static FactoryDrawerDTO Drawer(string model, string maker)
        {
            FactoryDrawerDTO dto = new FactoryDrawerDTO();
            dto.F_Name = "抽屉";
            dto.F_Model = model;
            dto.F_Manufacturer_Name = maker;
            return dto;
        }

        /// <summary>
        /// Whether the open list shows dark pixels (text) inside its first entry, read off the
        /// screen.
        /// </summary>
        static bool FirstEntryIsPainted(ComboBox combo)
        {
            // The sampled strip starts 4 pixels in from the combo's left edge and 3 below its
            // bottom, where the open list's first entry lies. It is 8 pixels narrower than the
            // combo and 4 shorter than an entry. For example, a combo 121 wide with ItemHeight 15
            // gives a 113 by 11 bitmap.
            Rectangle below = combo.RectangleToScreen(combo.ClientRectangle);
            // A combo no wider than 8, or an ItemHeight of 4 or less, gives a zero or negative
            // size, which Bitmap rejects with ArgumentException.
            using (Bitmap shot = new Bitmap(below.Width - 8, combo.ItemHeight - 4))
            {
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.CopyFromScreen(below.Left + 4, below.Bottom + 3, 0, 0, shot.Size);
                }
                for (int x = 0; x < shot.Width; x++)
                {
                    for (int y = 0; y < shot.Height; y++)
                    {
                        // GetBrightness is the HSL lightness from 0 to 1. A pixel under 0.3 is
                        // taken as dark text on the list's light background, and one such pixel is
                        // enough.
                        if (shot.GetPixel(x, y).GetBrightness() < 0.3f)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        [Fact]
        public void NewCabinetStartsWithDefaultsAndAsksBeforeReplacing()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            FactoryCabinetDTO existing = Cabinet("GGD", "西电");
            // The seed dialog is built with the same DTO it adds; only its AddFactoryCabinet call
            // matters here.
            using (frmFactoryCabinetInfo seed = new frmFactoryCabinetInfo(store, "new", existing))
            {
                Assert.True(seed.AddFactoryCabinet(existing));
            }
            using (frmFactoryCabinetInfo form = new frmFactoryCabinetInfo(store, "new", new FactoryCabinetDTO()))
            {
                form.Show();
                Assert.Equal("新建我的柜体", form.Text);
                // A new cabinet dialog fills in the name 柜体 and the unit 台 before anything is
                // typed.
                Assert.Equal("柜体", form.tbName.Text);
                Assert.Equal("台", form.tbUnit.Text);
                ComboBox makers = Ui.Find<ComboBox>(form, "cbManufactureCpt");
                Assert.Equal(new object[] { "西电" }, new ArrayList(makers.Items).ToArray());
                makers.DroppedDown = true;
                // The list may be painted only after DroppedDown is set, so the screen check is
                // retried rather than made once.
                Assert.True(Ui.WaitFor(() => FirstEntryIsPainted(makers)));
                makers.DroppedDown = false;
                form.tbModel.Text = "GGD";
                // The price box accepts a group separator: 1,200.5 is stored as 1200.5.
                form.doubleInputPrice.Text = "1,200.5";
                makers.Text = "西电";
                Button ok = Ui.Find<Button>(form, "btnOK");
                // Answering 否 keeps the dialog open. Answering 是 replaces the existing cabinet, so
                // one row remains, with the new price and the default unit.
                Assert.Equal(new[] { "我的柜体库中存在相同名称规格的柜体，是否替换？" }, Ui.Answering("否", ok.PerformClick));
                Assert.True(form.Visible);
                Ui.Answering("是", ok.PerformClick);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            DataRowCollection rows = Cabinets(store, "柜体", "GGD", "西电");
            Assert.Equal(1, rows.Count);
            Assert.Equal(1200.5, rows[0]["F_Price"]);
            Assert.Equal("台", rows[0]["F_Unit"]);
        }

        [Fact]
        public void NewDrawerStartsWithDrawerDefaultsAndYesReplacesTheSameDrawer()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            // A FactoryDrawerDTO gives the drawer title and the unit 只. With no maker typed, the
            // drawer is stored under an empty maker name, which is why it is read back with "".
            using (frmFactoryCabinetInfo form = new frmFactoryCabinetInfo(store, "new", new FactoryDrawerDTO()))
            {
                form.Show();
                Assert.Equal("新建我的抽屉", form.Text);
                form.tbModel.Text = "1/2";
                Ui.Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("只", Drawers(store, "抽屉", "1/2", "")[0]["F_Unit"]);
            using (frmFactoryCabinetInfo form = new frmFactoryCabinetInfo(store, "new", new FactoryDrawerDTO()))
            {
                form.Show();
                form.tbModel.Text = "1/2";
                form.doubleInputPrice.Text = "80";
                // A second drawer with the same name, model and empty maker raises the drawer
                // replace question; 是 leaves one row, priced 80.
                Assert.Equal(new[] { "我的抽屉库中存在相同名称规格的抽屉，是否替换？" }, Ui.Answering("是", Ui.Find<Button>(form, "btnOK").PerformClick));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            DataRowCollection rows = Drawers(store, "抽屉", "1/2", "");
            Assert.Equal(1, rows.Count);
            Assert.Equal(80.0, rows[0]["F_Price"]);
        }

        [Fact]
        public void EditChangesTheStoredCabinetOrDrawer()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            FactoryCabinetDTO cabinet = Cabinet("GGD", "西电");
            cabinet.F_Unit = "面";
            FactoryDrawerDTO drawer = Drawer("1/2", "西电");
            using (frmFactoryCabinetInfo form = new frmFactoryCabinetInfo(store, "edit", cabinet))
            {
                // The dialog itself stores the DTO before it is shown, so the edit finds the row
                // it updates.
                form.AddFactoryCabinet(cabinet);
                form.Show();
                Assert.Equal("编辑我的柜体", form.Text);
                // The edit dialog shows the DTO's own unit 面, not the default 台.
                Assert.Equal("面", form.tbUnit.Text);
                form.tbModel.Text = "MNS";
                Ui.Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            using (frmFactoryCabinetInfo form = new frmFactoryCabinetInfo(store, "edit", drawer))
            {
                form.AddFactoryDrawer(drawer);
                form.Show();
                Assert.Equal("编辑我的抽屉", form.Text);
                form.tbModel.Text = "1/4";
                // This edit's dialog result is not checked; only the stored drawer below shows
                // that it was saved.
                Ui.Find<Button>(form, "btnOK").PerformClick();
            }
            // Both edits keep the row's id while moving it to the new model, and the old cabinet
            // model is gone.
            Assert.Equal(cabinet.F_Cabinet_ID, Cabinets(store, "柜体", "MNS", "西电")[0]["F_Cabinet_ID"]);
            Assert.Equal(0, Cabinets(store, "柜体", "GGD", "西电").Count);
            Assert.Equal(drawer.F_Drawer_ID, Drawers(store, "抽屉", "1/4", "西电")[0]["F_Drawer_ID"]);
        }

        [Fact]
        public void EmptyNameIsRefused()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            using (frmFactoryCabinetInfo form = new frmFactoryCabinetInfo(store, "new", new FactoryCabinetDTO()))
            {
                form.Show();
                form.tbName.Text = "";
                form.tbModel.Text = "GGD";
                // Clearing the default name makes OK show the empty-name warning. The dialog stays
                // open and nothing is stored under the empty name.
                Assert.Equal(new[] { "“名称”不能为空！" }, Ui.Answering("确定", Ui.Find<Button>(form, "btnOK").PerformClick));
                Assert.True(form.Visible);
            }
            Assert.Equal(0, Cabinets(store, "", "GGD", "").Count);
        }

        [Fact]
        public void AddUpdatesTheMatchingCabinetOrDrawerElseInserts()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            using (frmFactoryCabinetInfo form = new frmFactoryCabinetInfo(store, "new", Cabinet("GGD", "西电")))
            {
                // A repeat of the same name, model and maker updates the first cabinet, so one row
                // holds the price 5; the repeated drawer likewise leaves one row.
                Assert.True(form.AddFactoryCabinet(Cabinet("GGD", "西电")));
                FactoryCabinetDTO again = Cabinet("GGD", "西电");
                again.F_Price = 5;
                Assert.True(form.AddFactoryCabinet(again));
            }
            using (frmFactoryCabinetInfo form = new frmFactoryCabinetInfo(store, "new", Drawer("1/2", "西电")))
            {
                Assert.True(form.AddFactoryDrawer(Drawer("1/2", "西电")));
                Assert.True(form.AddFactoryDrawer(Drawer("1/2", "西电")));
            }
            Assert.Equal(5.0, Cabinets(store, "柜体", "GGD", "西电")[0]["F_Price"]);
            Assert.Equal(1, Cabinets(store, "柜体", "GGD", "西电").Count);
            Assert.Equal(1, Drawers(store, "抽屉", "1/2", "西电").Count);
        }

        [Fact]
        public void ServerFailureIsReportedAndNothingIsAdded()
        {
            frmFactoryCabinetInfo form = null;
            // Building the dialog over a failing store is expected to show the failure message
            // once. AddFactoryDrawer then returns false with the same message.
            var boxes = Ui.Answering("确定", () => form = new frmFactoryCabinetInfo(Ui.Login("", null), "new", Drawer("1/2", "西电")));
            Assert.Equal(new[] { "操作失败，请重新提交!" }, boxes);
            boxes = Ui.Answering("确定", () => Assert.False(form.AddFactoryDrawer(Drawer("1/2", "西电"))));
            Assert.Equal(new[] { "操作失败，请重新提交!" }, boxes);
            form.Dispose();
        }
    }
}
