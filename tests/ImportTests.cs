/*
 * Drives the import form end to end. Workbook writes throwaway .xlsx files into a per-instance
 * temp folder. Import hands a path to the form, clicks import and returns the toast text, and
 * ProductTests.Stored reads back what was saved. xUnit builds a new instance for each test, so
 * each test gets its own folder, and Dispose deletes it with every file written into it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using ScmClient.Components.OtherUserControl;
using Velnera.Common;
using Xunit;

namespace ScmClient.Tests
{
    public class ImportTests : IDisposable
    {
        /// <summary>
        /// The folder is created as the field initializes, so Workbook and the template test can
        /// write into it at once.
        /// </summary>
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        static string Import(FrmImportFile form, string file)
        {
            // A null file skips the browse step, so on a fresh form the import runs with no path
            // chosen.
            if (file != null)
            {
                Ui.ChoosingFile(file, Ui.Find<Button>(form, "btnBrowse").PerformClick);
                Assert.Equal(file, Ui.Find<TextBox>(form, "txtFilePath").Text);
            }
            Ui.Find<Button>(form, "btnImport").PerformClick();
            string toast = Ui.Toast();
            // Waiting for the form to be enabled again keeps a second Import call in the same test
            // from clicking while the first is still busy.
            Assert.True(Ui.WaitFor(() => form.Enabled));
            return toast;
        }

        /// <summary>
        /// In each sheet argument, the first row holds only the sheet name, and the rows after it
        /// become spreadsheet rows 0, 1, … as string cells. For example, { {"正泰"}, {"元件名称"},
        /// {"断路器","NM1"} } gives sheet 正泰 with a header row and one data row.
        /// </summary>
        string Workbook(params string[][][] sheets)
        {
            IWorkbook book = new XSSFWorkbook();
            for (int s = 0; s < sheets.Length; s++)
            {
                ISheet sheet = book.CreateSheet(sheets[s][0][0]);
                for (int r = 1; r < sheets[s].Length; r++)
                {
                    IRow row = sheet.CreateRow(r - 1);
                    for (int c = 0; c < sheets[s][r].Length; c++)
                    {
                        row.CreateCell(c).SetCellValue(sheets[s][r][c]);
                    }
                }
            }
            // A fresh Guid name lets one test write several workbooks without overwriting any of
            // them.
            string file = Path.Combine(folder, Guid.NewGuid() + ".xlsx");
            using (FileStream stream = File.Create(file))
            {
                book.Write(stream);
            }
            return file;
        }

        [Fact]
        public void TemplateHasTheManufacturerSheetAndTheProductColumns()
        {
            string file = Path.Combine(folder, "模板.xls");
            using (FrmImportFile form = new FrmImportFile())
            {
                form.Show();
                // Clicking labelX4 writes the template to the chosen path, and the file is read
                // back once the form is gone.
                Ui.ChoosingFile(file, () => Ui.Click(Ui.Find<Label>(form, "labelX4")));
            }
            IWorkbook book = WorkbookFactory.Create(file);
            Assert.Equal(1, book.NumberOfSheets);
            Assert.Equal("厂家名称", book.GetSheetAt(0).SheetName);
            IRow header = book.GetSheetAt(0).GetRow(0);
            Assert.Equal(new[] { "元件名称", "型号规格", "单位", "牌价", "折扣", "报出系数", "备注" }, new[] { 0, 1, 2, 3, 4, 5, 6 }.Select(i => header.GetCell(i).StringCellValue));
            // The third header cell is checked too, to show the yellow fill is not on every
            // header.
            Assert.Equal(IndexedColors.Yellow.Index, header.GetCell(1).CellStyle.FillForegroundColor);
            Assert.NotEqual(IndexedColors.Yellow.Index, header.GetCell(2).CellStyle.FillForegroundColor);
        }

        [Fact]
        public void RowsAreImportedUnderTheirSheetsManufacturerAndUpdatedOnASecondImport()
        {
            DataLayer2 store = Ui.Login("acme", "admin");
            // The two sheets are each named after a manufacturer and hold four data rows. The row
            // with an empty second cell is left out of the count, so the report reads 3 of 3.
            string file = Workbook(
                new[] { new[] { "正泰" }, new[] { "元件名称" }, new[] { "断路器", "NM1", "只", "200", "0.8", "1.2", "常用" }, new[] { "断路器", "" }, new[] { "接触器", "NC1" } },
                new[] { new[] { "西电" }, new[] { "元件名称" }, new[] { "断路器", "NM1", "", "100" } });
            using (FrmImportFile form = new FrmImportFile())
            {
                form.Show();
                Assert.Equal("导入成功！", Import(form, file));
                Assert.Equal("总共输入元件:3，成功导入:3，失败:0", Ui.Find<Label>(form, "labelX10").Text);
                // The second import of the same file must update rather than add, which the single
                // stored row below confirms.
                Assert.Equal("导入成功！", Import(form, file));
            }
            DataRowCollection rows = ProductTests.Stored(store, "断路器", "NM1", "正泰");
            Assert.Equal(1, rows.Count);
            // Purchase price is list price times discount, 200 × 0.8 = 160, while the discount
            // text itself is kept as the price detail.
            Assert.Equal(160.0, rows[0]["F_Purchase_Price"]);
            Assert.Equal("0.8", rows[0]["F_PriceDetail"]);
            Assert.Equal(1.2, rows[0]["F_Quoting_Discount"]);
            Assert.Equal("只", rows[0]["F_Unit"]);
            rows = ProductTests.Stored(store, "接触器", "NC1", "正泰");
            // A row with only name and model falls back to unit 台 and price detail 1.
            Assert.Equal("台", rows[0]["F_Unit"]);
            Assert.Equal("1", rows[0]["F_PriceDetail"]);
            // The same name and model under the second sheet's manufacturer is stored as a
            // separate product.
            Assert.Equal(1, ProductTests.Stored(store, "断路器", "NM1", "西电").Count);
        }

        [Fact]
        public void NoFileOrNoUsableRowIsRefused()
        {
            Ui.Login("acme", "admin");
            using (FrmImportFile form = new FrmImportFile())
            {
                form.Show();
                Assert.Equal("请选择需要导入的Excel文件！", Import(form, null));
                string file = Workbook(new[] { new[] { "正泰" }, new[] { "元件名称" }, new[] { "断路器" } });
                // A sheet whose only data row holds just a name has no usable row, so the whole
                // file is refused.
                Assert.Equal("你所选择的文件格式不符合要求或数据填写不完整！", Import(form, file));
            }
        }
    }
}
