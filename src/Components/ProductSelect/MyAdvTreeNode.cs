/*
 * Builds one row of a DevComponents AdvTree for product selection from a DataRow: each constructor
 * copies the model, inner model, manufacturer and class ID from the row, then fills the row's
 * cells with prices and discounts in one of several column layouts. The first constructor also
 * adds one child node for each supplier that has a class discount row, built by the last
 * constructor in its "replace" layout. The node keeps a DataLayer2 and lazily loads, then caches,
 * the class data set, the class, the product and the appendix dictionary on first access; the
 * class and appendix lookups read the same cached data set. Double-clicks are relayed to the
 * handler passed in, with the node as sender.
 */
using System;
using System.Collections.Generic;
using Velnera.Common;
using System.Data;
using DevComponents.AdvTree;

namespace ScmClient.Components.ProductSelect
{
    /// <summary>
    /// A tree node whose Text is the model, or the supplier name in the last constructor, and whose
    /// cells follow a price layout chosen by the constructor used.
    /// </summary>
    public class MyAdvTreeNode : Node
    {
        /// <summary>
        /// Handler supplied by the caller; nodeDoubleClick forwards to it, and the first
        /// constructor passes it on to its supplier child nodes.
        /// </summary>
        private EventHandler _nodeDoubleClick;
        /// <summary>
        /// Data access for the lazy getters below; Initialize sets it, so every constructor
        /// provides it.
        /// </summary>
        private DataLayer2 _dataLayer;
        
        public string F_Model;
        public string F_InnerModel;
        public string F_ManufacturerName;
        public string F_Class_ID;

        /// <summary>
        /// Discounted total; only the "supplier" layout of the last constructor sets it, otherwise
        /// it stays 0.
        /// </summary>
        public double TotalDiscountPrice;
        public int SupplierOrderID;

        /// <summary>
        /// Backing field for DsDataSet; stays null until a load succeeds.
        /// </summary>
        private DataSet _dsDataSet;

        private DataSet DsDataSet
        {
            get
            {
                // A successful load happens at most once. If there is no class ID or the result
                // check fails, the getter returns null and the next access tries again.
                if (_dsDataSet == null
                    && !string.IsNullOrEmpty(F_Class_ID))
                {
                    Velnera.Utils.DataLayerResult result = _dataLayer.GetData4ProductSelect(F_Class_ID);
                    if (GlobalDefine.CheckResult(result) == DlgCheckResult.Ok && _dataLayer.DsData4ProductSelect != null)
                    {
                        // The rows are merged into a fresh DataSet, so this node keeps its own
                        // copy whatever the data layer's DsData4ProductSelect holds after later
                        // calls.
                        _dsDataSet = new DataSet();
                        _dsDataSet.Merge(_dataLayer.DsData4ProductSelect);
                    }
                }
                return _dsDataSet;
            }
        }
        
        private T_Class _T_Class;

        public T_Class T_Class
        {
            get
            {
                // Built once. Without a class ID a placeholder with an empty name is used, and in
                // both cases the row's manufacturer name is copied in.
                if (_T_Class == null)
                {
                    if (!string.IsNullOrEmpty(F_Class_ID))
                    {
                        // Reading DsDataSet here may trigger the data load.
                        _T_Class = new T_Class(F_Class_ID, DsDataSet, _dataLayer);
                    }
                    else
                    {
                        _T_Class = new T_Class();
                        _T_Class.F_Name = "";
                    }
                    _T_Class._manufacturerName = F_ManufacturerName;
                }
                return _T_Class;
            }
        }
        
        private T_Product _T_Product;

        public T_Product T_Product
        {
            get
            {
                // Without both a class ID and an inner model, a placeholder product carries only
                // the row's model, with an empty name and unit and a price of 0.
                if (_T_Product == null)
                {
                    if (!string.IsNullOrEmpty(F_Class_ID) && !string.IsNullOrEmpty(F_InnerModel))
                    {
                        _T_Product = new T_Product(F_Class_ID, F_InnerModel, _dataLayer);
                    }
                    else
                    {
                        _T_Product = new T_Product();
                        _T_Product.F_Name = "";
                        _T_Product.F_Model = F_Model;
                        _T_Product.F_Unit = "";
                        _T_Product.F_Price = 0;
                    }
                }
                return _T_Product;
            }
        }

        private Dictionary<string, T_ProductAppendix> _productAppendixDictionary;

        /// <summary>
        /// Built once, on first access, and cached. Without a class ID, an inner model or the
        /// class data it stays an empty dictionary.
        /// </summary>
        public Dictionary<string, T_ProductAppendix> ProductAppendixDictionary
        {
            get
            {
                if (_productAppendixDictionary == null)
                {
                    _productAppendixDictionary = new Dictionary<string, T_ProductAppendix>();
                    if (!string.IsNullOrEmpty(F_Class_ID)
                        && !string.IsNullOrEmpty(F_InnerModel))
                    {
                        // The appendix IDs are a comma-separated list. Only entries ending in "*"
                        // are kept, with all trailing stars removed, so "A*,B,C**" becomes A and
                        // C; the split drops empty entries.
                        string[] f_ProductAppendix_CustomIDs = this.T_Product.F_ProductAppendix_CustomID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        List<string> _ProductAppendix_CustomIDs = new List<string>(f_ProductAppendix_CustomIDs);
                        for (int i = 0; i < _ProductAppendix_CustomIDs.Count; i++)
                        {
                            if (!_ProductAppendix_CustomIDs[i].EndsWith("*"))
                            {
                                // Decrementing i after RemoveAt makes the loop test the element
                                // that moved into slot i; without it the entry after each removed
                                // one would be skipped.
                                _ProductAppendix_CustomIDs.RemoveAt(i);
                                i--;
                            }
                            else
                            {
                                _ProductAppendix_CustomIDs[i] = _ProductAppendix_CustomIDs[i].TrimEnd(new char[] { '*' });
                            }
                        }
                        // If no starred IDs remain, or the class data could not be loaded, the
                        // dictionary stays empty.
                        if (_ProductAppendix_CustomIDs.Count > 0 && DsDataSet != null)
                        {
                            // Scans every class except this node's own. The values are escaped
                            // because Select parses the filter as an expression string. Reading
                            // T_Class here may build it.
                            foreach (DataRow drClass in DsDataSet.Tables["T_Class"].Select("F_Class_ID <>'" + EscapeFilterValue(this.T_Class.F_Class_ID) + "'"))
                            {
                                foreach (DataRow dr in DsDataSet.Tables["T_ProductAppendix"].Select("F_Class_ID ='" + EscapeFilterValue(drClass["F_Class_ID"].ToString()) + "'"))
                                {
                                    if (_ProductAppendix_CustomIDs.Contains(dr["F_CustomID"].ToString()))
                                    {
                                        // Keyed by inner model: when several classes hold the same
                                        // inner model, the first row found is kept.
                                        if (!_productAppendixDictionary.ContainsKey(dr["F_InnerModel"].ToString()))
                                        {
                                            T_ProductAppendix t_ProductAppendix = new T_ProductAppendix(dr);
                                            _productAppendixDictionary.Add(t_ProductAppendix.F_InnerModel, t_ProductAppendix);
                                        }
                                        // For a class with a non-empty F_InnerSpecifications only
                                        // the first matching appendix row is taken; the break ends
                                        // the scan of that class's rows, and the outer loop goes
                                        // on with the next class.
                                        if (!string.IsNullOrEmpty(drClass["F_InnerSpecifications"].ToString()))
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return _productAppendixDictionary;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value such as a'b stays one literal inside a quoted Select
        /// filter. Null comes back as null, which concatenates as an empty string.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Copies the four identifying columns with ToString, so a DBNull column becomes an empty
        /// string, which the IsNullOrEmpty checks elsewhere rely on. Also stores the data layer for
        /// the lazy getters.
        /// </summary>
        private void Initialize(DataRow dr, DataLayer2 dataLayer)
        {
            F_Model = dr["F_Model"].ToString();
            F_InnerModel = dr["F_InnerModel"].ToString();
            F_ManufacturerName = dr["F_ManufacturerName"].ToString();
            F_Class_ID = dr["F_Class_ID"].ToString();
            _dataLayer = dataLayer;
        }

        public string Supplier_Name = "";
        /// <summary>
        /// Discount factors, not percentages: 1 means full price. The constructors overwrite them
        /// with the row's or the supplier's factors; the appendix factor applies to the part of the
        /// total above the base price.
        /// </summary>
        public double Supplier_Discount = 1;
        public double Supplier_Discount4Appendix = 1;

        /// <summary>
        /// 原始品牌调价Node
        /// </summary>
        /// <param name="dsData4ReplaceProduct"></param>
        public MyAdvTreeNode(DataRow dr, Dictionary<string, T_Supplier> supplierDictionary, DataSet dsData4ReplaceProduct, string currentManufacturerName, string currentF_Model, DevComponents.DotNetBar.ButtonItem contextMenu, EventHandler nodeDoubleClickEvent, DataLayer2 dataLayer)
            : base()
        {
            // Initialize must run first, because Text, the highlight check and the class ID test
            // all read fields it sets.
            Initialize(dr, dataLayer);
            this.Text = F_Model;
            this.ContextMenu = contextMenu;

            _nodeDoubleClick = nodeDoubleClickEvent;
            this.NodeDoubleClick += new EventHandler(nodeDoubleClick);
            // The blue style marks the row that matches the current manufacturer and model; the
            // comparison ignores the "+附件" suffix on the node text.
            if (F_ManufacturerName == currentManufacturerName && this.Text.Replace("+附件", "") == currentF_Model)
            {
                this.Style = new DevComponents.DotNetBar.ElementStyle(System.Drawing.Color.Blue);
            }
            if (!string.IsNullOrEmpty(F_Class_ID))
            {
                if (!string.IsNullOrEmpty(dr["F_Price"].ToString()))
                {
                    string isNoPriceStr = "";
                    // F_IsNoPrice is read as a boolean string; when it is true, every price cell
                    // gets a "?" suffix.
                    bool F_IsNoPrice = !string.IsNullOrEmpty(dr["F_IsNoPrice"].ToString()) && bool.Parse(dr["F_IsNoPrice"].ToString());
                    if (F_IsNoPrice) isNoPriceStr = "?";

                    double my_Price = (double)dr["F_Price"];
                    double my_TotalPrice = (double)dr["F_TotalPrice"];
                    // Here the row's single discount factor applies to the whole total. With
                    // F_Discount 0.85 and F_TotalPrice 200 the cells hold 30 saved, 200, 85% and
                    // 170.
                    if (!string.IsNullOrEmpty(dr["F_Discount"].ToString()))
                    {
                        this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble((1.0 - (double)dr["F_Discount"]) * my_TotalPrice) + isNoPriceStr));
                    }
                    else
                    {
                        // Without a discount the saved amount is 0 and the price cell shows the
                        // full total.
                        this.Cells.Add(new Cell("0"));
                    }
                    this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble(my_TotalPrice) + isNoPriceStr));
                    if (!string.IsNullOrEmpty(dr["F_Discount"].ToString()))
                    {
                        this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble((double)dr["F_Discount"] * 100) + "%"));
                        Cell cell = new Cell(Velnera.Utils.StringUtils.ConvertDouble((double)dr["F_Discount"] * my_TotalPrice) + isNoPriceStr);
                        cell.Name = "price";
                        this.Cells.Add(cell);
                        Supplier_Discount = (double)dr["F_Discount"];
                        Supplier_Discount4Appendix = (double)dr["F_Discount"];
                    }
                    else
                    {
                        //这里默认为折扣为100%

                        this.Cells.Add(new Cell("100%"));
                        Cell cell = new Cell(Velnera.Utils.StringUtils.ConvertDouble(my_TotalPrice) + isNoPriceStr);
                        cell.Name = "price";
                        this.Cells.Add(cell);
                    }


                    //根据主供应商的折扣来确定哪个的厂家应该显示折扣，候选的厂家需要把折扣显示出来
                    foreach (KeyValuePair<string, T_Supplier> supplierPair in supplierDictionary)
                    {
                        // One child for each supplier in the dictionary that has a discount row
                        // for this class. Only the first matching row is used, and suppliers
                        // without one get no child.
                        DataRow[] rows = dsData4ReplaceProduct.Tables["T_ClassDiscount"].Select("F_Supplier_ID ='" + EscapeFilterValue(supplierPair.Key) + "' and F_Class_ID ='" + EscapeFilterValue(dr["F_Class_ID"].ToString()) + "'");
                        if(rows.Length>=1)
                        {
                            double tmpF_Discount=(double)rows[0]["F_Discount"];
                            double tmpF_Discount4Appendix=(double)rows[0]["F_Discount4Appendix"];
                            string tmpIssueDateStr="";
                            if(rows[0]["F_Issue_Date"].ToString()!="")
                            {
                                // The issue date is reformatted to year-month-day; an empty column
                                // stays empty.
                                tmpIssueDateStr=DateTime.Parse(rows[0]["F_Issue_Date"].ToString()).ToString("yyyy-MM-dd");
                            }
                            string tmpContact=rows[0]["F_Contact"]==null?"":rows[0]["F_Contact"].ToString();
                            string tmpTel=rows[0]["F_Tel"]==null?"":rows[0]["F_Tel"].ToString();
                            // Children use the "replace" layout, with separate base and appendix
                            // discounts, and reuse this node's menu and double-click handler.
                            MyAdvTreeNode myNode1 = new MyAdvTreeNode(dr, supplierPair.Value.F_Name, my_Price, my_TotalPrice, tmpF_Discount, tmpF_Discount4Appendix, isNoPriceStr,tmpIssueDateStr ,tmpContact, tmpTel,contextMenu, _nodeDoubleClick, dataLayer, "replace", true, "");
                            
                            this.Nodes.Add(myNode1);
                        }
                    }


                }
                else
                {
                    // With a class but no price, a single cell marks the product as unpriced and
                    // no supplier children are added.
                    this.Cells.Add(new Cell("未定价"));
                }
            }
            else
            {
                this.Cells.Add(new Cell("未定价"));
            }
        }

        /// <summary>
        /// 用于显示多个品牌的时候
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="supplier"></param>
        /// <param name="supplierDiscount"></param>
        public MyAdvTreeNode(DataRow dr, string supplier, double supplierDiscount, double supplierDiscount4Appendix, string F_Issue_Date, DataSet dsData4ReplaceProduct, string currentManufacturerName, string currentF_Model, DevComponents.DotNetBar.ButtonItem contextMenu, EventHandler nodeDoubleClickEvent, DataLayer2 dataLayer)
            : base()
        {
            // Unlike the first constructor, the discounts come from the caller and are split
            // between the base price and the appendix part, and no child nodes are built.
            Initialize(dr, dataLayer);
            this.Text = F_Model;
            this.ContextMenu = contextMenu;

            _nodeDoubleClick = nodeDoubleClickEvent;
            this.NodeDoubleClick += new EventHandler(nodeDoubleClick);
            if (F_ManufacturerName == currentManufacturerName && this.Text.Replace("+附件", "") == currentF_Model)
            {
                this.Style = new DevComponents.DotNetBar.ElementStyle(System.Drawing.Color.Blue);
            }
            string isNoPriceStr = "";
            bool F_IsNoPrice = !string.IsNullOrEmpty(dr["F_IsNoPrice"].ToString()) && bool.Parse(dr["F_IsNoPrice"].ToString());
            if (F_IsNoPrice) isNoPriceStr = "?";

            Supplier_Name = supplier;
            Supplier_Discount = supplierDiscount;
            Supplier_Discount4Appendix = supplierDiscount4Appendix;
            double price = (double)dr["F_Price"];
            double totalPrice = (double)dr["F_TotalPrice"];
            // The appendix part is the total minus the base price. With price 100, total 150,
            // supplierDiscount 0.8 and supplierDiscount4Appendix 0.9, the appendix part is 50, the
            // saved amount is 20 + 5 = 25 and the discounted total is 80 + 45 = 125.
            double appendixTotalPrice = totalPrice - price;
            this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble((1.0 - supplierDiscount) * price + (1.0 - supplierDiscount4Appendix) * appendixTotalPrice) + isNoPriceStr));
            this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble(totalPrice) + isNoPriceStr));
            // The effective discount is the discounted total over the list total. With the numbers
            // above this is 125 * 100 / 150, shown as about 83.33%. A zero total leaves the cell
            // blank, as in the last constructor.
            if (totalPrice != 0)
            {
                this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble((supplierDiscount * price + supplierDiscount4Appendix * appendixTotalPrice) * 100 / totalPrice) + "%"));
            }
            else
            {
                this.Cells.Add(new Cell());
            }
            Cell cell = new Cell(Velnera.Utils.StringUtils.ConvertDouble(supplierDiscount * price + supplierDiscount4Appendix * appendixTotalPrice) + isNoPriceStr);
            cell.Name = "price";
            this.Cells.Add(cell);
            // The issue date is the fifth cell, after the price cell.
            this.Cells.Add(new Cell(F_Issue_Date));
        }

        /// <summary>
        /// Plain layout: one cell with the undiscounted base price, or the unpriced marker. No
        /// highlight is applied and no supplier fields are set, so the discount factors stay 1.
        /// </summary>
        public MyAdvTreeNode(DataRow dr, DataSet dsData4ReplaceProduct, DevComponents.DotNetBar.ButtonItem contextMenu, EventHandler nodeDoubleClickEvent, DataLayer2 dataLayer)
            : base()
        {
            Initialize(dr, dataLayer);
            this.Text = F_Model;
            this.ContextMenu = contextMenu;

            _nodeDoubleClick = nodeDoubleClickEvent;
            this.NodeDoubleClick += new EventHandler(nodeDoubleClick);

            if (!string.IsNullOrEmpty(F_Class_ID))
            {
                if (!string.IsNullOrEmpty(dr["F_Price"].ToString()))
                {
                    string isNoPriceStr = "";
                    bool F_IsNoPrice = !string.IsNullOrEmpty(dr["F_IsNoPrice"].ToString()) && bool.Parse(dr["F_IsNoPrice"].ToString());
                    if (F_IsNoPrice) isNoPriceStr = "?";
                    double price = (double)dr["F_Price"];
                    Cell cell = new Cell(Velnera.Utils.StringUtils.ConvertDouble(price) + isNoPriceStr);
                    cell.Name = "price";
                    this.Cells.Add(cell);
                }
                else
                {
                    this.Cells.Add(new Cell("未定价"));
                }
            }
            else
            {
                this.Cells.Add(new Cell("未定价"));
            }
        }

        /// <summary>
        /// 最后的选择节点
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="F_Name"></param>
        /// <param name="price"></param>
        /// <param name="totalPrice"></param>
        /// <param name="doubleDisCount"></param>
        /// <param name="doubleDisCount4Appendix"></param>
        /// <param name="contextMenu"></param>
        /// <param name="nodeDoubleClickEvent"></param>
        /// <param name="dataLayer"></param>
        /// <param name="treeName"></param>
        /// <param name="isMySupplier"></param>
        /// <param name="F_OrderID"></param>
        public MyAdvTreeNode(DataRow dr, string F_Name, double price, double totalPrice, double doubleDisCount, double doubleDisCount4Appendix, string isNoPriceStr, string F_Issue_Date, string F_Contact, string F_Tel, DevComponents.DotNetBar.ButtonItem contextMenu, EventHandler nodeDoubleClickEvent, DataLayer2 dataLayer, string treeName, bool isMySupplier, string F_OrderID)
            : base()
        {
            // The supplier fields are set before Initialize; the order does not matter, since
            // Initialize touches only the four identifying columns and the data layer.
            Supplier_Name = F_Name;
            Supplier_Discount = doubleDisCount;
            Supplier_Discount4Appendix = doubleDisCount4Appendix;
            Initialize(dr, dataLayer);
            // Here the node text is the supplier name, not the model.
            this.Text = F_Name;
            // The store icon and the "MySupplier" key are set only in the supplier tree, and only
            // when isMySupplier is true.
            if (treeName == "supplier")
            {
                if (isMySupplier)
                {
                    this.Image = ScmClient.Properties.Resources.store_16.GetThumbnailImage(16, 16, null, System.IntPtr.Zero);
                    this.DataKeyString = "MySupplier";
                }
            }
            this.ContextMenu = contextMenu;

            _nodeDoubleClick = nodeDoubleClickEvent;
            this.NodeDoubleClick += new EventHandler(nodeDoubleClick);

            double appendixTotalPrice = totalPrice - price;
            // Both layouts share the saved amount, the effective percent, the discounted price,
            // the date, the contact and the phone. "supplier" puts the order ID first and has no
            // total column, while "replace" shows the total after the saved amount. Any other
            // treeName adds no cells.
            switch (treeName)
            {
                case "supplier":
                    this.Cells.Add(new Cell(F_OrderID));
                    this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble((1.0 - doubleDisCount) * price + (1.0 - doubleDisCount4Appendix) * appendixTotalPrice) + isNoPriceStr));
                    if (totalPrice != 0)
                    {
                        this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble((doubleDisCount * price + doubleDisCount4Appendix * appendixTotalPrice) * 100 / totalPrice) + "%"));
                    }
                    else
                    {
                        this.Cells.Add(new Cell());
                    }
                    // Only this layout stores the discounted total on the node.
                    TotalDiscountPrice = doubleDisCount * price + doubleDisCount4Appendix * appendixTotalPrice;
                    this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble(doubleDisCount * price + doubleDisCount4Appendix * appendixTotalPrice) + isNoPriceStr));
                    this.Cells.Add(new Cell(F_Issue_Date));
                    this.Cells.Add(new Cell(F_Contact));
                    this.Cells.Add(new Cell(F_Tel));
                    break;
                case "replace":
                    this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble((1.0 - doubleDisCount) * price + (1.0 - doubleDisCount4Appendix) * appendixTotalPrice) + isNoPriceStr));
                    this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble(totalPrice) + isNoPriceStr));
                    if (totalPrice != 0)
                    {
                        this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble((doubleDisCount * price + doubleDisCount4Appendix * appendixTotalPrice) * 100 / totalPrice) + "%"));
                    }
                    else
                    {
                        this.Cells.Add(new Cell());
                    }
                    this.Cells.Add(new Cell(Velnera.Utils.StringUtils.ConvertDouble(doubleDisCount * price + doubleDisCount4Appendix * appendixTotalPrice) + isNoPriceStr));
                    this.Cells.Add(new Cell(F_Issue_Date));
                    this.Cells.Add(new Cell(F_Contact));
                    this.Cells.Add(new Cell(F_Tel));
                    break;
            }
        }

        /// <summary>
        /// Relays the node's own double-click to the caller's handler with this node as sender;
        /// nothing happens when no handler was given.
        /// </summary>
        private void nodeDoubleClick(object sender, EventArgs e)
        {
            if (_nodeDoubleClick != null)
            {
                _nodeDoubleClick(this, e);
            }
        }
    }
}
