using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SCM.Core.DTO;

namespace ScmClient.Components.OtherUserControl
{
    /// <summary>
    /// The product library control: the Excel template of the product import, and the import.
    /// </summary>
    public class MyProductControl : UserControl
    {
        /// <summary>
        /// The template's columns, the fields of the product dialog; name and model may not be
        /// empty.
        /// </summary>
        private static readonly string[] Columns = { "元件名称", "型号规格", "单位", "牌价", "折扣", "报出系数", "备注" };

        /// <summary>
        /// Asks where to save the import template and writes it there: one sheet named for the
        /// manufacturer, a header row with the columns that may not be empty marked yellow.
        /// </summary>
        public void DownLoadCommand()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel文件(*.xls)|*.xls";
                dialog.FileName = "元件导入模板.xls";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                IWorkbook book = new HSSFWorkbook();
                ICellStyle required = book.CreateCellStyle();
                required.FillForegroundColor = IndexedColors.Yellow.Index;
                required.FillPattern = FillPattern.SolidForeground;
                IRow header = book.CreateSheet("厂家名称").CreateRow(0);
                for (int i = 0; i < Columns.Length; i++)
                {
                    ICell cell = header.CreateCell(i);
                    cell.SetCellValue(Columns[i]);
                    if (i < 2)
                    {
                        cell.CellStyle = required;
                    }
                }
                using (FileStream stream = File.Create(dialog.FileName))
                {
                    book.Write(stream);
                }
            }
        }

        /// <summary>
        /// Reads every sheet of every file, the sheet's name being the manufacturer of its rows,
        /// and adds or updates each row with name and model in the product library; empty cells
        /// take the defaults of the selection page. Returns the summary that FrmImportFile matches.
        /// </summary>
        public string ImportFile2FactoryProduct(string[] files)
        {
            int read = 0;
            int stored = 0;
            using (frmFactoryProductInfo form = new frmFactoryProductInfo(GlobalDefine.m_DataLayer, "new", null, "1"))
            {
                foreach (string file in files)
                {
                    IWorkbook book;
                    using (FileStream stream = File.OpenRead(file))
                    {
                        book = WorkbookFactory.Create(stream);
                    }
                    for (int s = 0; s < book.NumberOfSheets; s++)
                    {
                        ISheet sheet = book.GetSheetAt(s);
                        for (int r = 1; r <= sheet.LastRowNum; r++)
                        {
                            IRow row = sheet.GetRow(r);
                            if (row == null || Text(row, 0) == "" || Text(row, 1) == "")
                            {
                                continue;
                            }
                            read++;
                            FactoryProductDTO dto = new FactoryProductDTO();
                            dto.F_Name = Text(row, 0);
                            dto.F_Model = Text(row, 1);
                            dto.F_Manufacturer_Name = sheet.SheetName;
                            dto.F_Unit = Text(row, 2) == "" ? "台" : Text(row, 2);
                            dto.F_Price = Number(row, 3, 0);
                            dto.F_Purchase_Discount = Number(row, 4, 1);
                            dto.F_PriceDetail = dto.F_Purchase_Discount.ToString();
                            dto.F_Purchase_Price = dto.F_Price * dto.F_Purchase_Discount;
                            dto.F_Quoting_Discount = Number(row, 5, 1);
                            dto.F_Remark = Text(row, 6);
                            dto.F_DataSourcesType = "1";
                            if (form.AddFactoryProduct(dto))
                            {
                                stored++;
                            }
                        }
                    }
                }
            }
            return "总共输入元件:" + read + "，成功导入:" + stored + "，失败:" + (read - stored);
        }

        private static string Text(IRow row, int column)
        {
            ICell cell = row.GetCell(column);
            return cell == null ? "" : cell.ToString().Trim();
        }

        private static double Number(IRow row, int column, double empty)
        {
            double value;
            return double.TryParse(Text(row, column), out value) ? value : empty;
        }
    }
}
