/*
 * A dialog that creates or edits one factory product record through the shared data layer. The
 * constructor fills the fields from the given DTO, or from defaults when none is given, and the
 * appendix discount control supplies the marked price, purchase price, purchase discount and price
 * detail. On OK the name is checked; a new record is then matched on name, model and manufacturer
 * and either inserted or written over the match, while an edit updates the given DTO. A successful
 * save sets DialogResult to OK and the global factory-product changed flag, which the constructor
 * clears.
 */
using System;
using System.Windows.Forms;
using Velnera.Common.DTO;
using SCM.Core.DTO;
using Velnera.Utils;
using System.Configuration;
using log4net;
namespace ScmClient
{
    public partial class frmFactoryProductInfo : System.Windows.Forms.Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(BusControl));
        Velnera.Common.DataLayer2 _dataLayer;
        /// <summary>
        /// Compared only against "new"; any other value takes the edit path in btnOK_Click, which
        /// then reads _factoryProductDTO without a null check, so edit mode needs a DTO.
        /// </summary>
        string _editType;
        /// <summary>
        /// On the new path this only seeds the two ID fields of the new record; on the edit path
        /// its fields are overwritten from the form and it is sent to UpdateFactoryProduct.
        /// </summary>
        FactoryProductDTO _factoryProductDTO;
        /// <summary>
        /// Copied onto each new record as F_DataSourcesType; the edit path does not use it.
        /// </summary>
        string _dataSourcesType;

        public frmFactoryProductInfo(Velnera.Common.DataLayer2 dataLayer, string editType, FactoryProductDTO dto, string dataSourcesType)
        {
            // btnOK_Click sets this flag true only after a successful save, so it reads false
            // after the dialog closes if nothing was saved.
            Components.GlobalDefine.bChanged_FactoryProduct = false;
            _editType = editType;
            _dataLayer = dataLayer;
            _dataSourcesType = dataSourcesType;
            InitializeComponent();
            appendixDiscountControl.SetDeleteBtn();
            string owner = "";
            // For example, editing with an individual data layer gives the title 编辑我的物料; a
            // non-individual one puts 企业 in the owner slot.
            if (dataLayer.bIsIndividual) { owner = "我的"; } else { owner = "企业"; }
            if (_editType == "new") { this.Text = String.Format("{0}{1}物料", "新建", owner); }
            else { this.Text = String.Format("{0}{1}物料", "编辑", owner); }
            // The designer attaches the unit handler, so it is detached before the combo is filled
            // and its text set; otherwise the startup unit would be written to the config file. It
            // is re-attached only in the no-DTO branch below.
            cmbUnit.TextChanged -= tbUnit_TextChanged;
            InitCmbUnit();
            this._factoryProductDTO = dto;
            if (dto != null)
            {
                tbName.Text = dto.F_Name;
                tbModel.Text = dto.F_Model;
                tbManufacturer.Text = dto.F_Manufacturer_Name;
                cmbUnit.Text = dto.F_Unit;
                // The quoting discount goes through its string form into a decimal; a value
                // outside the control's default range of 0 to 100 makes the Value setter throw.
                dbInputQuotingDiscount.Value = decimal.Parse(dto.F_Quoting_Discount.ToString());
                tbRemark.Text = dto.F_Remark;
                appendixDiscountControl.Init(dto.F_Model, dto.F_Price, dto.F_PriceDetail);
            }
            else
            {
                appendixDiscountControl.Init("", 0, "1");
                // Unit default: the cached config unit if one is set, otherwise item 0, which
                // InitCmbUnit fills with 只.
                if (!string.IsNullOrEmpty(ConfigCache.Unit))
                {
                    cmbUnit.Text = ConfigCache.Unit;
                }
                else
                {
                    cmbUnit.Text = this.cmbUnit.Items[0].ToString();
                }
                cmbUnit.TextChanged += tbUnit_TextChanged;
            }
            // Subscribed in both branches, so a model edited inside the appendix control always
            // replaces the text in tbModel.
            appendixDiscountControl.modelChanged += new Action<string>(appendixDiscountControl_modelChanged);
        }
        /// <summary>
        /// Appends the nine fixed units without clearing the list; the constructor calls it once,
        /// before setting any unit text.
        /// </summary>
        public void InitCmbUnit()
        {
            cmbUnit.Items.Add("只");
            cmbUnit.Items.Add("台");
            cmbUnit.Items.Add("套");
            cmbUnit.Items.Add("根");
            cmbUnit.Items.Add("米");
            cmbUnit.Items.Add("公斤");
            cmbUnit.Items.Add("千克");
            cmbUnit.Items.Add("个");
            cmbUnit.Items.Add("件");
        }
        /// <summary>
        /// Setting tbModel.Text here also raises textChanged, so the OK button state follows model
        /// edits made in the appendix control.
        /// </summary>
        void appendixDiscountControl_modelChanged(string obj)
        {
            tbModel.Text = obj;
        }

        void btnOK_Click(object sender, System.EventArgs e)
        {
            // Only the name is checked here; a blank model is blocked by textChanged disabling OK,
            // but only after name or model text has changed at least once.
            if (string.IsNullOrEmpty(tbName.Text.Trim()))
            {
                MyMessageBox.MessageBoxShowWarning("“元件名称”不能为空！");
                Components.GlobalDefine.bChanged_FactoryProduct = false;
                tbName.Focus();
                return;
            }

            if (_editType == "new")
            {
                // The manufacturer is limited to 50 characters after trimming, although the text
                // box accepts up to 128.
                if (tbManufacturer.Text.Trim().Length > 50)
                {
                    MyMessageBox.MessageBoxShowWarning("厂家名称不可超过50个字符，请重新提交!");
                    return;
                }

                FactoryProductDTO newDTO = new FactoryProductDTO();
                newDTO.F_Name = tbName.Text.Trim();
                newDTO.F_Model = tbModel.Text.Trim();
                newDTO.F_Manufacturer_Name = tbManufacturer.Text.Trim();
                newDTO.F_Unit = cmbUnit.Text.Trim();
                newDTO.F_Price = appendixDiscountControl._marked_Price;
                newDTO.F_Purchase_Price = appendixDiscountControl._purchase_Price;
                newDTO.F_Purchase_Discount = appendixDiscountControl._purchase_Discount;
                // The decimal goes to double through its string form; the default 1.000 becomes 1.
                newDTO.F_Quoting_Discount = double.Parse(dbInputQuotingDiscount.Value.ToString());
                newDTO.F_Remark = tbRemark.Text.Trim();
                // A new record may be seeded from an existing DTO. It keeps that record's two
                // custom IDs but gets a fresh product ID unless it replaces a match below.
                if (_factoryProductDTO != null)
                {
                    newDTO.F_Dalritec_ID = _factoryProductDTO.F_Dalritec_ID;
                    newDTO.F_ProductAppendix_CustomID = _factoryProductDTO.F_ProductAppendix_CustomID;
                }
                else
                {
                    newDTO.F_Dalritec_ID = "";
                    newDTO.F_ProductAppendix_CustomID = "";
                }
                // A fresh ID is assigned first and is replaced below by the matched row's ID when
                // the user accepts replacing a duplicate.
                newDTO.F_Product_ID = Guid.NewGuid();
                newDTO.F_isShow = true;
                newDTO.F_DataSourcesType = _dataSourcesType;
                newDTO.F_PriceDetail = appendixDiscountControl._discountString;
                newDTO.F_Last_Modify_User_Account = _dataLayer.CurrentMemberDTO.F_NickName;

                // The duplicate lookup uses the trimmed name, model and manufacturer;
                // GetFactoryProductOne2 fills DsFactoryProductOne, whose first table is read
                // below.
                QueryFactoryProductDTO queryDTO = new QueryFactoryProductDTO();
                queryDTO.F_Name = tbName.Text.Trim();
                queryDTO.F_Model = tbModel.Text.Trim();
                queryDTO.F_Manufacturer_Name = tbManufacturer.Text.Trim();

                DataLayerResult r = _dataLayer.GetFactoryProductOne2(queryDTO);
                // A failed lookup shows a warning and returns with nothing saved and the dialog
                // still open.
                if (r != DataLayerResult.Success)
                {
                    MyMessageBox.MessageBoxShowWarning("操作失败，请重新提交!");
                    return;
                }
                if (_dataLayer.DsFactoryProductOne.Tables[0].Rows.Count > 0)
                {
                    // Answering Yes replaces the match, as AddFactoryProduct does: the matched
                    // row's ID is reused and that row updated.
                    DialogResult d = MyMessageBox.MessageBoxShowQuestion("物料库中存在相同名称规格的元件，是否替换？");
                    if (d == DialogResult.No)
                    {
                        // Answering No returns with nothing saved and the dialog left open.
                        return;
                    }
                    newDTO.F_Product_ID = new Guid(_dataLayer.DsFactoryProductOne.Tables[0].Rows[0]["F_Product_ID"].ToString());
                }
                // The same row count picks the call: an accepted match is updated under its own
                // ID, and no match means an insert under the new GUID.
                DataLayerResult r2 = _dataLayer.DsFactoryProductOne.Tables[0].Rows.Count > 0 ? _dataLayer.UpdateFactoryProduct(newDTO) : _dataLayer.InsertFactoryProduct(newDTO);
                if (r2 == DataLayerResult.Success)
                {
                    this.DialogResult = DialogResult.OK;
                    Components.GlobalDefine.bChanged_FactoryProduct = true;
                    this.Close();
                }
                else
                {
                    MyMessageBox.MessageBoxShowWarning("新建失败，请重新提交!");
                }
                return;
            }
            // Edit path: the same 50-character manufacturer limit as for new records, checked
            // after the name.
            if (tbManufacturer.Text.Trim().Length > 50)
            {
                MyMessageBox.MessageBoxShowWarning("厂家名称不可超过50个字符，请重新提交!");
                return;
            }
            // Either branch takes name, model, manufacturer and unit from the form and clears
            // F_ProductAppendix.
            if (string.IsNullOrEmpty(_factoryProductDTO.F_Dalritec_ID))
            {
                _factoryProductDTO.F_Name = tbName.Text.Trim();
                _factoryProductDTO.F_Model = tbModel.Text.Trim();
                _factoryProductDTO.F_Manufacturer_Name = tbManufacturer.Text.Trim();
                _factoryProductDTO.F_ProductAppendix = "";
                _factoryProductDTO.F_Unit = cmbUnit.Text.Trim();
            }
            else
            {
                _factoryProductDTO.F_Name = tbName.Text.Trim();
                _factoryProductDTO.F_Model = tbModel.Text.Trim();
                _factoryProductDTO.F_Manufacturer_Name = tbManufacturer.Text.Trim();
                _factoryProductDTO.F_ProductAppendix = "";
                _factoryProductDTO.F_Unit = cmbUnit.Text.Trim();

            }

            // Price values are read from the appendix control as they stand when OK is pressed.
            _factoryProductDTO.F_Price = appendixDiscountControl._marked_Price;
            _factoryProductDTO.F_Purchase_Price = appendixDiscountControl._purchase_Price;
            _factoryProductDTO.F_Purchase_Discount = appendixDiscountControl._purchase_Discount;
            _factoryProductDTO.F_Quoting_Discount = double.Parse(dbInputQuotingDiscount.Value.ToString());
            _factoryProductDTO.F_Remark = tbRemark.Text.Trim();
            _factoryProductDTO.F_PriceDetail = appendixDiscountControl._discountString;
            _factoryProductDTO.F_Last_Modify_User_Account = _dataLayer.CurrentMemberDTO.F_NickName;
            if (_dataLayer.UpdateFactoryProduct(_factoryProductDTO) == DataLayerResult.Success)
            {
                this.DialogResult = DialogResult.OK;
                Components.GlobalDefine.bChanged_FactoryProduct = true;
                this.Close();
            }
            else
            {
                MyMessageBox.MessageBoxShowWarning("编辑失败，请重新提交!");
            }
        }
        /// <summary>
        /// Saves a DTO without using the form fields: an empty name returns false; otherwise it
        /// looks up a match on name, model and manufacturer, updates that match under its ID or
        /// inserts under a new GUID, and returns whether the data layer call succeeded. Unlike
        /// btnOK_Click it replaces a match without asking.
        /// </summary>
        public bool AddFactoryProduct(FactoryProductDTO dto)
        {
            if (string.IsNullOrEmpty(dto.F_Name))
            {
                return false;
            }
            // The flag is set before the lookup, so it stays true even when the lookup or save
            // then fails.
            Components.GlobalDefine.bChanged_FactoryProduct = true;
            dto.F_isShow = true;

            QueryFactoryProductDTO queryDTO = new QueryFactoryProductDTO();
            queryDTO.F_Name = dto.F_Name;
            queryDTO.F_Model = dto.F_Model;
            queryDTO.F_Manufacturer_Name = dto.F_Manufacturer_Name;
            if (_dataLayer.GetFactoryProductOne2(queryDTO) != DataLayerResult.Success)
            {
                return false;
            }
            dto.F_Last_Modify_User_Account = _dataLayer.CurrentMemberDTO.F_NickName;
            if (_dataLayer.DsFactoryProductOne.Tables[0].Rows.Count > 0)
            {
                dto.F_Product_ID = new Guid(_dataLayer.DsFactoryProductOne.Tables[0].Rows[0]["F_Product_ID"].ToString());
                return _dataLayer.UpdateFactoryProduct(dto) == DataLayerResult.Success;
            }
            dto.F_Product_ID = Guid.NewGuid();
            return _dataLayer.InsertFactoryProduct(dto) == DataLayerResult.Success;
        }

        /// <summary>
        /// Wired to both the name and model boxes; OK is enabled only while both are non-blank
        /// after trimming.
        /// </summary>
        void textChanged(object sender, System.EventArgs e)
        {
            if (this.tbName.Text.Trim() == "" || this.tbModel.Text.Trim() == "")
            {
                btnOK.Enabled = false;
            }
            else
            {
                btnOK.Enabled = true;
            }
        }
        /// <summary>
        /// Joins model, name, manufacturer, unit, marked price, purchase discount and quoting
        /// discount with "|" in that order, each text trimmed, e.g. model A1, name X, manufacturer
        /// M and unit 只 give A1|X|M|只| followed by the three numbers.
        /// </summary>
        public string Modal
        {
            get
            {
                string str = tbModel.Text.Trim();
                str += "|" + tbName.Text.Trim();
                str += "|" + tbManufacturer.Text.Trim();
                str += "|" + cmbUnit.Text.Trim();
                str += "|" + appendixDiscountControl._marked_Price;//牌价
                str += "|" + appendixDiscountControl._purchase_Discount;
                str += "|" + dbInputQuotingDiscount.Value;//报出系数
                return str;
            }
        }

        /// <summary>
        /// Each non-empty unit text is written to the Unit app setting, the config is saved,
        /// appSettings refreshed and ConfigCache.Unit updated, so the next dialog opened without a
        /// DTO starts with this unit. Any exception, including a missing Unit key, is logged and
        /// reported in a message box.
        /// </summary>
        private void tbUnit_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(cmbUnit.Text))
                {
                    Configuration cfa = CommonDefine.Configuration;
                    cfa.AppSettings.Settings["Unit"].Value = cmbUnit.Text;
                    cfa.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                    ConfigCache.Unit = cmbUnit.Text;
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
                MyMessageBox.MessageBoxShowInformation("保存当前价格到配置文件时出错!");
            }
        }
    }
}
