/*
 * Checks the busbar dialog frmFactoryBusInfo. It covers the new and edit modes, the replace
 * question for a bus with the same name, model and maker, the OK button's dependence on the model
 * box, and AddFactoryBus on its own. Buses are read back with Stored, which queries by name, model
 * and maker. Seeding is done by calling AddFactoryBus on a dialog that is never shown.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using SCM.Core.DTO;
using Velnera.Common;
using Velnera.Common.DTO;
using ScmClient.Components;
using Xunit;

namespace ScmClient.Tests
{
    public class BusTests
    {
        /// <summary>
        /// The data set is passed as a getter because each query in DataLayer2 puts a new DataSet
        /// into DsFactoryBusOne. A value read before the query would be the previous result.
        /// </summary>
        static DataRowCollection Stored(DataLayer2 store, string name, string model, string maker)
        {
            return Ui.Stored<QueryFactoryBusDTO>(store.GetFactoryBusOne2, () => store.DsFactoryBusOne, name, model, maker);
        }

        /// <summary>
        /// A copper bus named 铜排 with the unit 元/米; every other field keeps the value the DTO
        /// starts with.
        /// </summary>
        static FactoryBusDTO Bus(string model, string maker)
        {
            FactoryBusDTO dto = new FactoryBusDTO();
            dto.F_Name = "铜排";
            dto.F_Model = model;
            dto.F_Manufacturer_Name = maker;
            dto.F_Unit = "元/米";
            return dto;
        }

        [Fact]
        public void NewAluminiumBusIsStoredWithTheChosenUnitAndMaker()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            // The seeded bus under 西电 makes 西电 the only maker the new dialog offers.
            using (frmFactoryBusInfo seed = new frmFactoryBusInfo(store, "new", new FactoryBusDTO()))
            {
                Assert.True(seed.AddFactoryBus(Bus("80*8", "西电")));
            }
            using (frmFactoryBusInfo form = new frmFactoryBusInfo(store, "new", new FactoryBusDTO()))
            {
                form.Show();
                ComboBox makers = Ui.Find<ComboBox>(form, "cbManufactureCpt");
                Assert.Equal(new object[] { "西电" }, new ArrayList(makers.Items).ToArray());
                Assert.Equal("新建我的母排", form.Text);
                // Choosing aluminium makes the save store the name 铝排 and MaterialType.Alu in
                // F_Type, and the KG price unit is stored as 元/公斤.
                Ui.Find<RadioButton>(form, "rbtnAl").Checked = true;
                form.tbModel.Text = "100*10";
                Ui.Find<NumericUpDown>(form, "doubleInputPrice").Value = 120.5m;
                Ui.Find<ComboBox>(form, "cbPriceUnit").SelectedValue = "KG";
                makers.Text = "西电";
                Ui.Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            DataRow row = Stored(store, "铝排", "100*10", "西电")[0];
            Assert.Equal((int)YL_GZDataItem.Wire.SABus.MaterialType.Alu, row["F_Type"]);
            Assert.Equal("元/公斤", row["F_Unit"]);
            // The decimal 120.5 from the price box comes back as the double 120.5.
            Assert.Equal(120.5, row["F_Price"]);
        }

        [Fact]
        public void SameBusAsksBeforeReplacingAndYesReplacesIt()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            using (frmFactoryBusInfo form = new frmFactoryBusInfo(store, "new", new FactoryBusDTO()))
            {
                Assert.True(form.AddFactoryBus(Bus("80*8", "西电")));
                form.Show();
                form.tbModel.Text = "80*8";
                Ui.Find<NumericUpDown>(form, "doubleInputPrice").Value = 30m;
                Ui.Find<ComboBox>(form, "cbManufactureCpt").Text = "西电";
                Button ok = Ui.Find<Button>(form, "btnOK");
                // Answering 否 leaves the dialog open and the stored bus untouched. Answering 是
                // then replaces it in place, so one row remains, with the new price 30.
                Assert.Equal(new[] { "我的母排库中存在相同名称规格的母排，是否替换？" }, Ui.Answering("否", ok.PerformClick));
                Assert.True(form.Visible);
                Assert.Equal(1, Stored(store, "铜排", "80*8", "西电").Count);
                Ui.Answering("是", ok.PerformClick);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            DataRowCollection rows = Stored(store, "铜排", "80*8", "西电");
            Assert.Equal(1, rows.Count);
            Assert.Equal(30.0, rows[0]["F_Price"]);
        }

        [Fact]
        public void EditChangesTheStoredBus()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            FactoryBusDTO dto = Bus("80*8", "西电");
            dto.F_Type = (int)YL_GZDataItem.Wire.SABus.MaterialType.Alu;
            dto.F_Unit = "元/公斤";
            dto.F_Price = 12.25;
            using (frmFactoryBusInfo seed = new frmFactoryBusInfo(store, "new", new FactoryBusDTO()))
            {
                seed.AddFactoryBus(dto);
            }
            using (frmFactoryBusInfo form = new frmFactoryBusInfo(store, "edit", dto))
            {
                form.Show();
                Assert.Equal("编辑我的母排", form.Text);
                // The dialog reads the edited DTO back: F_Type Alu checks the aluminium button and
                // 元/公斤 selects KG.
                Assert.True(Ui.Find<RadioButton>(form, "rbtnAl").Checked);
                Assert.Equal("KG", Ui.Find<ComboBox>(form, "cbPriceUnit").SelectedValue);
                form.tbModel.Text = "100*10";
                Ui.Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            DataRow row = Stored(store, "铝排", "100*10", "西电")[0];
            // Changing the model updates the same row, keeping F_Bus_ID and the price 12.25, so
            // the old model is no longer found.
            Assert.Equal(dto.F_Bus_ID, row["F_Bus_ID"]);
            Assert.Equal(12.25, row["F_Price"]);
            Assert.Equal(0, Stored(store, "铝排", "80*8", "西电").Count);

            // With an empty F_Unit, saving stores the unit 元/米.
            dto.F_Unit = "";
            using (frmFactoryBusInfo form = new frmFactoryBusInfo(store, "edit", dto))
            {
                form.Show();
                Ui.Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("元/米", Stored(store, "铝排", "100*10", "西电")[0]["F_Unit"]);
        }

        [Fact]
        public void EmptySpecificationCannotBeConfirmed()
        {
            Ui.Login("acme", "admin");
            using (frmFactoryBusInfo form = new frmFactoryBusInfo(GlobalDefine.m_DataLayer, "new", new FactoryBusDTO()))
            {
                form.Show();
                Button ok = Ui.Find<Button>(form, "btnOK");
                // OK is enabled only while the model has a non-blank character, so a model of two
                // spaces counts as empty.
                Assert.False(ok.Enabled);
                form.tbModel.Text = "80*8";
                Assert.True(ok.Enabled);
                form.tbModel.Text = "  ";
                Assert.False(ok.Enabled);
            }
        }

        [Fact]
        public void AddFactoryBusUpdatesTheMatchingBusElseInserts()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            using (frmFactoryBusInfo form = new frmFactoryBusInfo(store, "new", new FactoryBusDTO()))
            {
                // A repeat of the same name, model and maker updates the first bus (one row, price
                // 99), another maker inserts a separate row, and an empty DTO is refused with
                // false.
                Assert.True(form.AddFactoryBus(Bus("80*8", "西电")));
                FactoryBusDTO again = Bus("80*8", "西电");
                again.F_Price = 99;
                Assert.True(form.AddFactoryBus(again));
                Assert.True(form.AddFactoryBus(Bus("80*8", "正泰")));
                Assert.False(form.AddFactoryBus(new FactoryBusDTO()));
            }
            DataRowCollection rows = Stored(store, "铜排", "80*8", "西电");
            Assert.Equal(1, rows.Count);
            Assert.Equal(99.0, rows[0]["F_Price"]);
            Assert.Equal(1, Stored(store, "铜排", "80*8", "正泰").Count);
        }

        [Fact]
        public void AddFactoryBusWarnsWhenTheServerFails()
        {
            DataLayer2 store = null;
            frmFactoryBusInfo form = null;
            // Building the dialog over a failing store is expected to show the failure message
            // once. AddFactoryBus then returns false with the same message.
            var boxes = Ui.Answering("确定", () => form = new frmFactoryBusInfo(store = Ui.Login("", null), "new", new FactoryBusDTO()));
            Assert.Equal(new[] { "操作失败，请重新提交!" }, boxes);
            boxes = Ui.Answering("确定", () => Assert.False(form.AddFactoryBus(Bus("80*8", "西电"))));
            Assert.Equal(new[] { "操作失败，请重新提交!" }, boxes);
            form.Dispose();
        }
    }
}
