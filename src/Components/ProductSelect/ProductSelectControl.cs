/*
 * A WinForms user control for choosing a product within a class. It keeps the current class,
 * product, supplier and discount state, along with datasets read through a DataLayer2 instance.
 * The constructor sets buffering, fonts and sort comparers, wires events and tab visibility, and
 * sizes one button's font by system DPI. The supplier dictionary, default supplier and class
 * discount list are read lazily from the data layer and then reused. The public Refresh overloads
 * all end in a seven-argument Refresh, and MyTabControl reports the control shown in the selected
 * tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Dq123DataLayer;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Velnera.Common;
using Velnera.Common.DataLayer;
using DevComponents.DotNetBar.Controls;
using System.Linq;

using ScmClient.Components.ProcessTree;
using Velnera.Utils;

namespace ScmClient.Components.ProductSelect
{
    public partial class ProductSelectControl : UserControl
    {
        private DataLayer2 _dataLayer;
        public T_Class _T_Class = null;
        public T_Product _currentT_Product = null;
        public bool _isSptools = false;
       public bool _IsCadPort = false;

        /// <summary>
        /// Returns the whole control when the tab strip is hidden. Indexes 1 to 6 and 8 map to
        /// their panels, trees or list view. Any other index, such as 0 or 7, falls back to
        /// _proItemPanel, as does an index with no case.
        /// </summary>
        public Control MyTabControl
        {
            get
            {
                if (!tabControl1.Visible) return this;
                switch (tabControl1.SelectedTabIndex)
                {
                    case 1:
                        {
                            return _proItemPanel;
                        }
                    case 2:
                        {
                            return _appItemPanel1;
                        }
                    case 3:
                        {
                            return advTree1;
                        }
                    case 4:
                        {
                            return advTree4MoreInfo;
                        }
                    case 5:
                        {
                            return advTree4Supplier;
                        }
                    case 6:
                        {
                            return advTree4ReplacePro2;
                        }
                    case 8:
                        {
                            return listViewExPic;
                        }

                }
                return _proItemPanel;
            }
        }
        /// <summary>
        /// Null means the suppliers have not been loaded yet; T_SupplierDictionary fills this on
        /// first read.
        /// </summary>
        private Dictionary<string, T_Supplier> _t_SupplierDictionary = null;
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, T_Supplier> T_SupplierDictionary
        {
            get
            {
                Dictionary<string, T_Supplier> suppliers = _t_SupplierDictionary;
                try
                {
                    // The dictionary is cached only once the whole list has been read, so a failed
                    // query is made again on the next read; an empty list stays cached. Assigning
                    // null through the setter makes the next read rebuild it.
                    if (suppliers == null)
                    {
                        suppliers = new Dictionary<string, T_Supplier>();
                        DataLayerResult dataLayerResult = _dataLayer.GetMySupplierList();
                        // When the result check fails, the caller gets an empty dictionary for
                        // this read only, because the assignment below is skipped.
                        if (GlobalDefine.CheckResult(dataLayerResult) != DlgCheckResult.Ok) return suppliers;
                        if (_dataLayer.DsMySupplierList == null) return suppliers;
                        foreach (DataRow dr in _dataLayer.DsMySupplierList.Tables[0].Rows)
                        {
                            T_Supplier t_Supplier = new T_Supplier(dr);
                            // A supplier ID listed twice keeps its first row.
                            if (!suppliers.ContainsKey(t_Supplier.F_Supplier_ID))
                                suppliers.Add(t_Supplier.F_Supplier_ID, t_Supplier);
                        }
                        _t_SupplierDictionary = suppliers;
                    }
                }
                catch { }
                return suppliers;
            }
            set
            {
                _t_SupplierDictionary = value;
            }
        }
       
        /// <summary>
        /// Stays null when the query fails or no row has F_IsInner=1, so each later read queries
        /// the supplier list again.
        /// </summary>
        T_Supplier _defaultSupplier = null;
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public T_Supplier DefaultSupplier
        {
            get
            {
                try
                {
                    if (_defaultSupplier == null)
                    {
                        DataLayerResult dataLayerResult = _dataLayer.GetMySupplierList();
                        if (GlobalDefine.CheckResult(dataLayerResult) != DlgCheckResult.Ok) return _defaultSupplier;
                        if (_dataLayer.DsMySupplierList == null) return _defaultSupplier;
                        // Only the first row matching the filter is kept; the break stops at it
                        // even when several inner suppliers exist.
                        foreach (DataRow dr in _dataLayer.DsMySupplierList.Tables[0].Select("F_IsInner=1"))
                        {
                            _defaultSupplier=new T_Supplier(dr);
                            break;
                        }
                    }
                }
                catch { }
                return _defaultSupplier;
            }
        }

        public string _currentSupplier = "";
        public double _currentDiscount = 1.00;
        public double _currentDiscount4Appendix = 1.00;
        /// <summary>
        /// Class ID of the cached discount rows. DsMySupplierDiscountList compares it with
        /// _T_Class, so _T_Class must be set before that property is read.
        /// </summary>
        private string _classID4DsMySupplierDiscountList = "";
        private DataSet _dsMySupplierDiscountList = new DataSet();
        [Browsable(false),EditorBrowsable(EditorBrowsableState.Never),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    
        private DataSet DsMySupplierDiscountList
        {
            get
            {
                // The cache is rebuilt only when the class changes. For example, reading for class
                // A, then B, then A again reloads three times, while repeated reads for A reuse
                // the rows.
                if (_classID4DsMySupplierDiscountList != _T_Class.F_Class_ID)
                {
                    _classID4DsMySupplierDiscountList = _T_Class.F_Class_ID;
                    // With no T_ClassDiscount table, the list is cleared and returned empty. The
                    // class ID is already recorded, so there is no retry until the class changes.
                    if (!_dataLayer.DsData4ProductSelect.Tables.Contains("T_ClassDiscount"))
                    {
                        _dsMySupplierDiscountList.Clear();
                        return _dsMySupplierDiscountList;
                    }

                    // Clear empties the old rows first, so Merge does not mix discounts from the
                    // previous class with the new one.
                    _dsMySupplierDiscountList.Clear();
                    _dsMySupplierDiscountList.Merge(_dataLayer.DsData4ProductSelect.Tables["T_ClassDiscount"]);
                }
                return _dsMySupplierDiscountList;
            }
        }
                
        private DataSet _dsDataSet = new DataSet();

        private DataSet _DsData4ReplaceProduct = new DataSet();
        private bool _isRealProductID = false;//表示当前产品是否是真实的产品(而不是添加附件)
        /// <summary>
        /// Guards _isRealProductID; the flag itself is reassigned, so it cannot be the lock.
        /// </summary>
        private readonly object _isRealProductIDLock = new object();
        private Dictionary<string, DataRow> _productDic = new Dictionary<string, DataRow>();
        private double? _newPrice = null;

        /// <summary>
        /// Per its comment, holds the items that were replaced.
        /// </summary>
        List<BaseItem> _appItemGroup2 = new List<BaseItem>();//存放被替换掉的项

        public ProductSelectControl()
        {
            // Double-buffer styles are set before InitializeComponent and only when the global
            // flag is on.
            if (GlobalDefines.IsUseDoubleBuffer)
            {
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            }
            InitializeComponent();

            this.Font = SystemFonts.IconTitleFont;
            //初始化flowLayoutPanel1
            SetPreControlFlowBreak(flowLayoutPanel1, lastVisibleControlIn_flowLayoutPanel1, true);

            // Font1 is assigned through the type names, so every MyRadioButton and T_ClassAppend
            // uses this panel font.
            MyRadioButton.Font1 = _proItemPanel.Font;
            T_ClassAppend.Font1 = _proItemPanel.Font;

            // columnHeader15 uses separate comparers for ascending and reverse sorts.
            columnHeader15.SortComparer = new MyComparer();
            columnHeader15.SortComparerReverse = new MyComparerReverse();

            // Registered with empty text so labelXPrice2 is attached to this tooltip from the
            // start.
            toolTip4LabelXPrice2 = new ToolTip();
            toolTip4LabelXPrice2.SetToolTip(labelXPrice2, "");

            try
            {
                advTree4ReplacePro.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(advTree4ReplacePro_BeforeExpand);
            }
            catch { }

            // The control subscribes its own handlers to its public double-click events, so
            // raising either event runs these handlers as well as any outside subscribers.
            ReplaceTreeNodeDoubleClick += new System.EventHandler(replaceTreeNodeDouble_Click);
            ReplaceTreeNodeDoubleClick2 += new System.EventHandler(replaceTreeNodeDouble_Click2);

            tabItemSupplier.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabItem_MouseUp);
            tabItemReplacePro.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabItem_MouseUp);
            tabItemReplaceProAdv.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabItem_MouseUp);

            // Both show-type buttons share one command, so running either runs commandShowType.
            btnShowType1.Command = btnShowType2.Command = commandShowType;

            tabItemSupplier.Visible = true;
            tabItemReplacePro.Visible = true;
            tabItemReplaceProAdv.Visible = false;

            ImageList il = new ImageList();
            il.ImageSize = new Size(1, 20);

            // Removing before adding keeps the handler from being attached twice.
            tabControl1.SelectedTabChanged -= new EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(tabControl1_SelectedTabChanged);
            tabControl1.SelectedTabChanged += new EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(tabControl1_SelectedTabChanged);

            //画面适应
            try
            {
                int dpi = OtherUtils.GetSystemDpi();
                // At DPI 100 the button gets 10pt only when its text is "插入Excel", otherwise 9pt.
                // Every other DPI gets 9pt. Failures are logged, and the font is left as it was.
                if (dpi == 100)
                {
                    if (buttonXAdd2SP2Excel.Text == "插入Excel")
                    {
                        buttonXAdd2SP2Excel.Font = new System.Drawing.Font(buttonXAdd2SP2Excel.Font.FontFamily, 10F);
                    }
                    else
                    {
                        buttonXAdd2SP2Excel.Font = new System.Drawing.Font(buttonXAdd2SP2Excel.Font.FontFamily, 9F);
                    }
                   
                }
                else
                {
                    buttonXAdd2SP2Excel.Font = new System.Drawing.Font(buttonXAdd2SP2Excel.Font.FontFamily, 9F);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        string _tabItemMoreInfoProduct = "";
        string _tabItemReplaceProProduct = "";
        string _tabItemReplacePro2Product = "";
        string _tabItemSupplierProduct = "";
        string _tabItem3D = "";
        string _tabItemPic = "";
        string _tabItemSample = "";
        string _picture = "";

        string _tabItemPic2 = "";
        string _tabItemSample2 = "";

        /// <summary>
        /// Static, so one handler is shared by every instance of this control.
        /// </summary>
        private static RunWorkerCompletedEventHandler backgroundWorker4Pic_WorkerCompleted = null;

        /// <summary>
        /// Short form: passes null for innerModel and for the product ID, so no product is
        /// preselected.
        /// </summary>
        public void Refresh(string class_ID, Velnera.Common.DataLayer2 dataLayer)
        {
            Refresh(class_ID, null, dataLayer, null);
        }

        /// <param name="F_Product_ID">拿到产品编号后，选取相应的产品</param>
        public void Refresh(string class_ID, string innerModel, Velnera.Common.DataLayer2 dataLayer, string F_Product_ID)
        {
            // Controls are re-enabled and the switch button and its label hidden before the full
            // Refresh runs, which gets 100 and 100 and a null last argument.
            SetControlEnable(true);
            switchButton1.Visible = false; switchlabelX.Visible = false;
            Refresh(class_ID, innerModel, dataLayer, 100, 100, F_Product_ID, null);
        }
               
        /// <summary>
        /// Paging state for the discount list: page 1 of 50 rows, with the total at 0 until it is
        /// set.
        /// </summary>
        private int _intDiscountPage = 1;
        private int _intDiscountPageSize = 50;
        private int _intDiscountTotalCount = 0;

        /// <summary>
        /// Initialised to null; the constructor adds this control's own handlers.
        /// </summary>
        public event EventHandler ReplaceTreeNodeDoubleClick = null;
        public event EventHandler ReplaceTreeNodeDoubleClick2 = null;

        BackgroundWorker _backgroundWorkerPic2 = null;
        DataSet _dsPic2 = null;
        BackgroundWorker _backgroundWorkerSample2 = null;
        DataSet _dsSample2 = null;
    }
}
