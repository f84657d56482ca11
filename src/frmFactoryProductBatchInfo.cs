/*
 * Batch-edits a list of factory product records in one dialog. The constructor fills each combo
 * with "不变" and the distinct values found in the products, and each combo's text starts as "不变".
 * The OK button copies the trimmed combo text into the string fields on the UI thread, then starts
 * backgroundWorker1. The worker disables the form and runs BatchEdit, which changes only the
 * fields whose text is not "不变", rebuilds each product's discount string through PriceDetail and
 * stores each product. The completion handler matches the returned message text, and on success it
 * sets DialogResult, sets GlobalDefine.bChanged_FactoryProduct and closes the form.
 */
using System;
using System.Windows.Forms;
using Velnera.Common;
using Velnera.Utils;
using log4net;
using SCM.Core.DTO;
using System.Collections.Generic;
using ScmClient.Components;

namespace ScmClient
{
    public partial class frmFactoryProductBatchInfo : Form
    {
        #region 变量定义

        private static readonly ILog log = LogManager.GetLogger(typeof(BusControl));

        /// <summary>
        /// Every init method and BatchEdit enumerate this as FactoryProductDTO, so each element
        /// must be of that type or the foreach cast throws.
        /// </summary>
        private System.Collections.IList _listsFactoryProduct;      // 物料信息集合
        private DataLayer2 _dataLayer;                              //数据层定义      

        /// <summary>
        /// Hold the parsed lists of the product most recently passed to Init; each call replaces
        /// them, and InitCmbDiscount reads them right after each call.
        /// </summary>
        private List<string> _modelList;
        private List<double> _priceList;
        private List<double> _discountList;
        private List<int> _numList;
        #endregion

        #region 属性
        /// <summary>
        /// Set by btnOK_Click before the worker starts and read only by BatchEdit on the worker
        /// thread; the text "不变" means keep the stored value.
        /// </summary>
        private string name;                    // 元件名称
        private string manufacturer;            // 生产厂家
        private string unit;                    // 计量单位
        private string quotingDiscount;         // 报价系数
        private string remark;                  // 备注
        private string discount;                // 折扣
        private string appendixDiscount;            //附件折扣
        
        #endregion


        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dtos">物料信息集合</param>
        public frmFactoryProductBatchInfo(DataLayer2 dataLayer, System.Collections.IList dtos)
        {
            // Cleared on construction and set true only when the completion handler sees the
            // success message, so the caller can tell whether anything was saved.
            GlobalDefine.bChanged_FactoryProduct = false;
            _dataLayer = dataLayer;
            _listsFactoryProduct = dtos;
            InitializeComponent();
            // Under Mono, Invoke on a control without a handle runs on the calling thread and makes
            // the handle there: the hidden progress bar, which the worker invokes on, gets its
            // handle on this thread, or the completion handler's Invoke would wait forever.
            IntPtr progressHandle = progressBar1.Handle;
            // With a null list the combos get no items at all, not even "不变".
            if (dtos != null)
            {
                InitCmbName();
                InitCmbManufacturer();
                InitCmbDiscount();
                InitCmbQuotingDiscount();
                InitCmbUnit();
                InitCmbRemark();
            }
        }
        #endregion

        #region 初始化批量编辑参数设置


        /// <summary>
        /// 绑定元件名称
        /// </summary>
        public void InitCmbName()
        {
            // "不变" is both the starting text and the first item; BatchEdit compares against this
            // exact string, so both places must change together. Empty names and repeated names
            // are skipped.
            cmbName.Text = "不变";
            cmbName.Items.Add("不变");
            foreach (FactoryProductDTO sn in _listsFactoryProduct)
            {
                if (!string.IsNullOrEmpty(sn.F_Name) && !cmbName.Items.Contains(sn.F_Name))
                {
                    cmbName.Items.Add(sn.F_Name);
                }
            }
        }

        /// <summary>
        /// 绑定生产厂家
        /// </summary>
        public void InitCmbManufacturer()
        {
            cmbManufacturer.Text = "不变";
            cmbManufacturer.Items.Add("不变");
            foreach (FactoryProductDTO sn in _listsFactoryProduct)
            {
                if (!string.IsNullOrEmpty(sn.F_Manufacturer_Name) && !cmbManufacturer.Items.Contains(sn.F_Manufacturer_Name))
                {
                    cmbManufacturer.Items.Add(sn.F_Manufacturer_Name);
                }
            }
        }

        /// <summary>
        /// 绑定折扣
        /// </summary>
        public void InitCmbDiscount()
        {
            cmbDiscount.Text = "不变";
            cmbDiscount.Items.Add("不变");

            cmbAppendixDiscount.Text = "不变";
            cmbAppendixDiscount.Items.Add("不变");
            
            try
            {
                foreach (FactoryProductDTO sn in _listsFactoryProduct)
                {
                    Init(sn.F_Model, sn.F_Price, sn.F_PriceDetail);
                    // Runs over the longer of the model and price lists: index 0 feeds the body
                    // discount combo and the other indexes feed the accessory combo. For example,
                    // discounts [0.8, 0.5, 0] add 0.8 to cmbDiscount and 0.5 to
                    // cmbAppendixDiscount, and the 0 is skipped.
                    for (int i = 0; i < Math.Max(_modelList.Count, _priceList.Count); i++)
                    {
                        if (i == 0)
                        {
                            // An empty discount list offers 1, as the Add below does.
                            if (!cmbDiscount.Items.Contains(i < _discountList.Count ? _discountList[0] : 1))
                            {
                                cmbDiscount.Items.Add(i < _discountList.Count ? _discountList[0] : 1);
                            }
                        }
                        else
                        {
                            // Indexes past the end of the discount list and zero discounts are not
                            // offered as accessory choices.
                            if (i < _discountList.Count && !cmbAppendixDiscount.Items.Contains(_discountList[i]) && _discountList[i] != 0)
                            {
                                cmbAppendixDiscount.Items.Add(i < _discountList.Count ? _discountList[i] : 1);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop for the remaining products, but the combos keep the
                // items already added.
                log.Error(null, ex);
            }          
        }

        /// <summary>
        /// 绑定报价系数
        /// </summary>
        public void InitCmbQuotingDiscount()
        {
            cmbQuotingDiscount.Text = "不变";
            cmbQuotingDiscount.Items.Add("不变");
            foreach (FactoryProductDTO sn in _listsFactoryProduct)
            {
                // No empty check here, because the value is a number; equal values are added only
                // once.
                if (!cmbQuotingDiscount.Items.Contains(sn.F_Quoting_Discount))
                {
                    cmbQuotingDiscount.Items.Add(sn.F_Quoting_Discount);
                }
            }
        }

        /// <summary>
        /// 绑定计量单位
        /// </summary>
        public void InitCmbUnit()
        {
            cmbUnit.Text = "不变";
            cmbUnit.Items.Add("不变");
            foreach (FactoryProductDTO sn in _listsFactoryProduct)
            {
                if (!string.IsNullOrEmpty(sn.F_Unit) && !cmbUnit.Items.Contains(sn.F_Unit))
                {
                    cmbUnit.Items.Add(sn.F_Unit);
                }
            }
        }

        /// <summary>
        /// 绑定备注
        /// </summary>
        public void InitCmbRemark()
        {
            cmbRemark.Text = "不变";
            cmbRemark.Items.Add("不变");
            foreach (FactoryProductDTO sn in _listsFactoryProduct)
            {
                if (!string.IsNullOrEmpty(sn.F_Remark) && !cmbRemark.Items.Contains(sn.F_Remark))
                {
                    cmbRemark.Items.Add(sn.F_Remark);
                }
            }
        }
        #endregion

        #region 控件事件


        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The controls are read here on the UI thread, because BatchEdit runs on the worker
            // thread. Trimming keeps stray spaces from defeating the "不变" comparison.
            name = cmbName.Text.Trim();
            manufacturer = cmbManufacturer.Text.Trim();
            unit = cmbUnit.Text.Trim();
            quotingDiscount = cmbQuotingDiscount.Text.Trim();
            remark = cmbRemark.Text.Trim();
            discount = cmbDiscount.Text.Trim();
            appendixDiscount = cmbAppendixDiscount.Text.Trim();

            // 启动保存线程
            if (!backgroundWorker1.IsBusy)
            {
                // A second click while a save is running is ignored.
                backgroundWorker1.RunWorkerAsync();
            }
        }
        #endregion

        /// <summary>
        /// Reads one product's discount text into the form's lists, as PriceDetail.Init does.
        /// </summary>
        private void Init(string model, double marked_Price, string discountString)
        {
            // Each call parses one product and replaces the form's four lists with the lists from
            // that parse.
            PriceDetail detail = new PriceDetail();
            detail.Init(model, marked_Price, discountString);
            _modelList = detail._modelList;
            _priceList = detail._priceList;
            _discountList = detail._discountList;
            _numList = detail._numList;
        }

        /// <summary>
        /// Applies the values that btnOK_Click copied from the combos to every product and stores
        /// each one; "不变" leaves that field as it is. Returns the message that
        /// backgroundWorker1_RunWorkerCompleted matches.
        /// </summary>
        private string BatchEdit()
        {
            // Parsed once before the loop with the current culture. Text that is not a number
            // throws before any product is changed, and DoWork shows that exception's message.
            double? newQuotingDiscount = quotingDiscount == "不变" ? (double?)null : double.Parse(quotingDiscount);
            double? newDiscount = discount == "不变" ? (double?)null : double.Parse(discount);
            double? newAppendixDiscount = appendixDiscount == "不变" ? (double?)null : double.Parse(appendixDiscount);
            // A failed update does not stop the loop, so the other products are still saved; a
            // single failure gives the failure message for the whole batch.
            bool failed = false;
            foreach (FactoryProductDTO dto in _listsFactoryProduct)
            {
                if (name != "不变")
                {
                    dto.F_Name = name;
                }
                if (manufacturer != "不变")
                {
                    dto.F_Manufacturer_Name = manufacturer;
                }
                if (unit != "不变")
                {
                    dto.F_Unit = unit;
                }
                if (remark != "不变")
                {
                    dto.F_Remark = remark;
                }
                if (newQuotingDiscount.HasValue)
                {
                    dto.F_Quoting_Discount = newQuotingDiscount.Value;
                }

                // Parsed from the product's stored model, price and discount text; this method
                // never changes F_Model or F_Price.
                PriceDetail detail = new PriceDetail();
                detail.Init(dto.F_Model, dto.F_Price, dto.F_PriceDetail);
                bool changed = false;
                // Index 0 is the body; an accessory discount leaves a product without accessories as it is.
                for (int i = 0; i < detail._discountList.Count; i++)
                {
                    // Example: with a new body discount of 0.9 and the accessory combo at "不变",
                    // the discount list [0.8, 0.5] becomes [0.9, 0.5] and changed is true.
                    double? value = i == 0 ? newDiscount : newAppendixDiscount;
                    if (value.HasValue)
                    {
                        detail._discountList[i] = value.Value;
                        changed = true;
                    }
                }
                // The discount string and the purchase price and discount are recomputed only when
                // some discount was replaced.
                if (changed)
                {
                    dto.F_PriceDetail = detail.DiscountString();
                    dto.F_Purchase_Price = detail.PurchasePrice();
                    dto.F_Purchase_Discount = detail.PurchaseDiscount();
                }
                // Each product gets the current user as last modifier and is stored, even when
                // every combo is left at "不变".
                dto.F_Last_Modify_User_Account = _dataLayer.CurrentMemberDTO.F_NickName;
                if (_dataLayer.UpdateFactoryProduct(dto) != DataLayerResult.Success)
                {
                    failed = true;
                }
            }
            // The completion handler compares against these exact strings, so any change must be
            // made there too.
            return failed ? "编辑失败，请重新提交!" : "编辑成功！";
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // DoWork runs on the worker thread, so control changes are invoked onto the UI thread;
            // disabling the form blocks edits while the save runs.
            progressBar1.Invoke(new EventHandler(delegate
            {
                progressBar1.Visible = true;
            }));
            this.Invoke(new EventHandler(delegate
            {
                this.Enabled = false;
            }));
            try
            {
                e.Result = BatchEdit();                
            }
            catch (System.Exception ex)
            {
                // Exceptions become the result text, so the completion handler shows their message
                // instead of reading e.Error.
                e.Result = ex.Message;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            progressBar1.Invoke(new EventHandler(delegate
            {
                progressBar1.Visible = false;
                // Any other text is an exception message from DoWork, and it is shown as it is.
                if (e.Result.ToString().Equals("编辑成功！"))
                {
                    this.DialogResult = DialogResult.OK;
                    GlobalDefine.bChanged_FactoryProduct = true;
                    MethodInvoker d = new MethodInvoker(FormClose);
                    // BeginInvoke queues the close to run after this handler returns.
                    this.BeginInvoke(d);
                }
                else if (e.Result.ToString().Equals("编辑失败，请重新提交!"))
                {
                    MyMessageBox.ShowToastNotificationAddIcon(this, "编辑失败，请重新提交!");
                }
                else
                {
                    MyMessageBox.ShowToastNotificationAddIcon(this, e.Result.ToString()); 
                }

            }));
            // Runs after every outcome, so after a failure the form can be edited and submitted
            // again.
            this.Invoke(new EventHandler(delegate
            {
                this.Enabled = true;
            }));
        }

        private void FormClose()
        {
            this.Close();
        }
    }
}
