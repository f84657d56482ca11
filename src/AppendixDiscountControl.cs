using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScmClient
{
    /// <summary>
    /// The discount editor of the product dialog: one row per part of the model (the body first,
    /// then its accessories) with its price, count, discount and amount. Every edit recomputes the
    /// prices and the price detail formula that the dialog stores.
    /// </summary>
    public class AppendixDiscountControl : UserControl
    {
        /// <summary>
        /// Sum of price × count.
        /// </summary>
        public double _marked_Price;
        /// <summary>
        /// Sum of price × count × discount.
        /// </summary>
        public double _purchase_Price;
        public double _purchase_Discount;
        /// <summary>
        /// The product's F_PriceDetail.
        /// </summary>
        public string _discountString;

        /// <summary>
        /// Raised with the parts joined by '+' when a part is edited, added or deleted here.
        /// </summary>
        public event Action<string> modelChanged;

        private readonly DataGridView grid = new DataGridView();
        private bool _filling;
        private string _model;

        public AppendixDiscountControl()
        {
            grid.Name = "grid";
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Model", "型号规格");
            grid.Columns.Add("Price", "单价");
            grid.Columns.Add("Num", "数量");
            grid.Columns.Add("Discount", "折扣");
            grid.Columns.Add("Amount", "金额");
            grid.Columns["Amount"].ReadOnly = true;
            grid.DefaultValuesNeeded += delegate(object sender, DataGridViewRowEventArgs e)
            {
                e.Row.Cells["Price"].Value = 0;
                e.Row.Cells["Num"].Value = 1;
                e.Row.Cells["Discount"].Value = 1;
            };
            grid.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex >= 0 && grid.Columns[e.ColumnIndex].Name != "Amount")
                {
                    Recalculate();
                }
            };
            grid.RowsAdded += delegate { Recalculate(); };
            grid.RowsRemoved += delegate { Recalculate(); };
            grid.CellContentClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex > 0 && grid.Columns[e.ColumnIndex].Name == "Delete" && !grid.Rows[e.RowIndex].IsNewRow)
                {
                    grid.Rows.RemoveAt(e.RowIndex);
                }
            };
            Controls.Add(grid);
        }

        /// <summary>
        /// Fills the rows from the model and the price detail, read as PriceDetail.Init reads it.
        /// </summary>
        public void Init(string model, double price, string priceDetail)
        {
            PriceDetail detail = new PriceDetail();
            detail.Init(model, price, priceDetail);
            _filling = true;
            grid.Rows.Clear();
            for (int i = 0; i < Math.Max(1, Math.Max(detail._modelList.Count, detail._priceList.Count)); i++)
            {
                grid.Rows.Add(i < detail._modelList.Count ? detail._modelList[i] : "",
                    i < detail._priceList.Count ? detail._priceList[i] : 0,
                    i < detail._numList.Count ? detail._numList[i] : 1,
                    i < detail._discountList.Count ? detail._discountList[i] : 1);
            }
            if (grid.Columns.Contains("Delete"))
            {
                grid.Rows[0].Cells["Delete"] = new DataGridViewTextBoxCell();
                grid.Rows[0].Cells["Delete"].ReadOnly = true;
            }
            _filling = false;
            _model = null;
            Recalculate();
        }

        /// <summary>
        /// Gives each accessory row a delete button; the body row can't be deleted.
        /// </summary>
        public void SetDeleteBtn()
        {
            DataGridViewButtonColumn delete = new DataGridViewButtonColumn();
            delete.Name = "Delete";
            delete.HeaderText = "";
            delete.Text = "删除";
            delete.UseColumnTextForButtonValue = true;
            grid.Columns.Add(delete);
        }

        private void Recalculate()
        {
            if (_filling)
            {
                return;
            }
            PriceDetail detail = new PriceDetail();
            detail._modelList = new List<string>();
            detail._priceList = new List<double>();
            detail._numList = new List<int>();
            detail._discountList = new List<double>();
            _filling = true;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                double price, discount;
                int num;
                double.TryParse(Convert.ToString(row.Cells["Price"].Value), out price);
                int.TryParse(Convert.ToString(row.Cells["Num"].Value), out num);
                double.TryParse(Convert.ToString(row.Cells["Discount"].Value), out discount);
                row.Cells["Amount"].Value = price * num * discount;
                string part = Convert.ToString(row.Cells["Model"].Value);
                if (part != "")
                {
                    detail._modelList.Add(part);
                }
                detail._priceList.Add(price);
                detail._numList.Add(num);
                detail._discountList.Add(discount);
            }
            _filling = false;
            if (detail._priceList.Count == 0)
            {
                // no body row: before Init, or while the grid is disposed
                return;
            }
            _marked_Price = detail.MarkedPrice();
            _purchase_Price = detail.PurchasePrice();
            _purchase_Discount = detail.PurchaseDiscount();
            _discountString = detail.DiscountString();
            string model = string.Join("+", detail._modelList);
            if (_model != null && model != _model && modelChanged != null)
            {
                modelChanged(model);
            }
            _model = model;
        }
    }
}
