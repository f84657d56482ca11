/*
 * A modal WinForms dialog that creates or edits one cabinet record or one drawer record through
 * the data layer handed to its constructor. The constructor that runs decides which DTO field is
 * set, which manufacturer list fills the combo box, and which captions and defaults apply.
 * btnOK_Click later branches on that same field. In new mode, saving first looks up a row with the
 * same trimmed name, model and manufacturer, then either updates that row or inserts a new one. In
 * edit mode, the control values are written back into the stored DTO and updated, and the dialog
 * closes with DialogResult.OK only after a successful write.
 */
namespace ScmClient
{
    using SCM.Core.DTO;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class frmFactoryCabinetInfo : Form
    {
        private ComboBox cbManufactureCpt;
        private IContainer components;
        private Label label1;
        private Label lbModel;
        private Label lbName;
        private Label lbPrice;
        private Label lbRemark;
        /// <summary>
        /// Used only by the two manufacturer loaders, to record the exceptions they swallow.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(frmFactoryCabinetInfo));
        /// <summary>
        /// The lookups here are stateful: GetFactoryCabinetOne2 and GetFactoryDrawerOne2 return
        /// only a status, and the matching rows are then read from DsFactoryCabinetOne or
        /// DsFactoryDrawerOne, so those reads must follow the call with no other lookup in between.
        /// </summary>
        private Velnera.Common.DataLayer2 _dataLayer;
        /// <summary>
        /// Compared against the literal "new"; every other value, including null, is handled as
        /// edit mode.
        /// </summary>
        private string _editType;
        /// <summary>
        /// Set only by the cabinet constructor; btnOK_Click tests it before the drawer field, so
        /// when it is non-null the drawer branch is never taken.
        /// </summary>
        private FactoryCabinetDTO _factoryCabinetDTO;
        /// <summary>
        /// Set only by the drawer constructor and left null in a cabinet dialog.
        /// </summary>
        private FactoryDrawerDTO _factoryDrawerDTO;
        private Button btnCancle;
        private Button btnOK;
        /// <summary>
        /// Filled by DoubleToStr4C and read back by StrToDouble; the box itself does no numeric
        /// filtering.
        /// </summary>
        public TextBox doubleInputPrice;
        private Label labelX1;
        private Label labelX2;
        public TextBox tbModel;
        public TextBox tbName;
        private RichTextBox tbRemark;
        public TextBox tbUnit;

        /// <summary>
        /// InitializeComponent must run before GetCabinetManufacturesName because the combo box it
        /// fills is created there. dto must not be null, since its members are read on every path.
        /// In new mode the passed dto only seeds the controls; the saved record is built from the
        /// controls in btnOK_Click.
        /// </summary>
        public frmFactoryCabinetInfo(Velnera.Common.DataLayer2 dataLayer, string editType, FactoryCabinetDTO dto)
        {
            this._editType = editType;
            this._dataLayer = dataLayer;
            this.InitializeComponent();
            this.GetCabinetManufacturesName();
            if (this._editType == "new")
            {
                this.Text = "新建我的柜体";
                // The default name is written into dto before it is stored and shown. The unit
                // default is applied only together with it, so a new record that already has a
                // name opens with an empty unit box.
                if (string.IsNullOrEmpty(dto.F_Name))
                {
                    dto.F_Name = "柜体";
                    this.tbUnit.Text = "台";
                }
            }
            else
            {
                this.Text = "编辑我的柜体";
                this.tbUnit.Text = string.IsNullOrEmpty(dto.F_Unit) ? "" : dto.F_Unit;
            }
            this._factoryCabinetDTO = dto;
            this.tbName.Text = string.IsNullOrEmpty(dto.F_Name) ? "" : dto.F_Name;
            this.tbModel.Text = string.IsNullOrEmpty(dto.F_Model) ? "" : dto.F_Model;
            // Shown with three decimals, e.g. 1234.5 becomes "1,234.500" under a culture that
            // groups with commas.
            this.doubleInputPrice.Text = this.DoubleToStr4C(dto.F_Price);
            // Set after the list is loaded, so a manufacturer name that is not among the items
            // still appears as free text.
            this.cbManufactureCpt.Text = dto.F_Manufacturer_Name;
            this.tbRemark.Text = string.IsNullOrEmpty(dto.F_Remark) ? "" : dto.F_Remark;
        }

        /// <summary>
        /// Same sequence as the cabinet constructor, but it loads the drawer manufacturer list and
        /// uses the drawer captions and defaults.
        /// </summary>
        public frmFactoryCabinetInfo(Velnera.Common.DataLayer2 dataLayer, string editType, FactoryDrawerDTO dto)
        {
            this._editType = editType;
            this._dataLayer = dataLayer;
            this.InitializeComponent();
            this.GetDrawerManufacturesName();
            if (this._editType == "new")
            {
                this.Text = "新建我的抽屉";
                if (string.IsNullOrEmpty(dto.F_Name))
                {
                    dto.F_Name = "抽屉";
                    this.tbUnit.Text = "只";
                }
            }
            else
            {
                this.Text = "编辑我的抽屉";
                this.tbUnit.Text = string.IsNullOrEmpty(dto.F_Unit) ? "" : dto.F_Unit;
            }
            this._factoryDrawerDTO = dto;
            this.tbName.Text = string.IsNullOrEmpty(dto.F_Name) ? "" : dto.F_Name;
            this.tbModel.Text = string.IsNullOrEmpty(dto.F_Model) ? "" : dto.F_Model;
            this.cbManufactureCpt.Text = dto.F_Manufacturer_Name;
            this.doubleInputPrice.Text = this.DoubleToStr4C(dto.F_Price);
            this.tbRemark.Text = string.IsNullOrEmpty(dto.F_Remark) ? "" : dto.F_Remark;
        }

        /// <summary>
        /// Upserts dto keyed on the trimmed name, model and manufacturer text currently in the
        /// form's controls, not on dto's own fields. F_isShow is forced true first. If the lookup
        /// fails, a warning is shown and the method returns false. If a row matches, dto takes that
        /// row's ID and is updated; otherwise it gets a fresh Guid and is inserted. The result is
        /// true only when the write reports Success.
        /// </summary>
        public bool AddFactoryCabinet(FactoryCabinetDTO dto)
        {
            dto.F_isShow = true;
            Velnera.Common.DTO.QueryFactoryCabinetDTO queryDTO = new Velnera.Common.DTO.QueryFactoryCabinetDTO();
            queryDTO.F_Name = this.tbName.Text.Trim();
            queryDTO.F_Model = this.tbModel.Text.Trim();
            queryDTO.F_Manufacturer_Name = this.cbManufactureCpt.Text.Trim();
            if (this._dataLayer.GetFactoryCabinetOne2(queryDTO) != Velnera.Utils.DataLayerResult.Success)
            {
                Velnera.Utils.MyMessageBox.MessageBoxShowWarning("操作失败，请重新提交!");
                return false;
            }
            if (this._dataLayer.DsFactoryCabinetOne.Tables[0].Rows.Count > 0)
            {
                // Only the first matching row is used. new Guid throws FormatException if the
                // column text is not a GUID string.
                dto.F_Cabinet_ID = new Guid(this._dataLayer.DsFactoryCabinetOne.Tables[0].Rows[0]["F_Cabinet_ID"].ToString());
                return (this._dataLayer.UpdateFactoryCabinet(dto) == Velnera.Utils.DataLayerResult.Success);
            }
            dto.F_Cabinet_ID = Guid.NewGuid();
            return (this._dataLayer.InsertFactoryCabinet(dto) == Velnera.Utils.DataLayerResult.Success);
        }

        /// <summary>
        /// Drawer counterpart of AddFactoryCabinet, with the same lookup, warning and upsert rules,
        /// reading DsFactoryDrawerOne and F_Drawer_ID.
        /// </summary>
        public bool AddFactoryDrawer(FactoryDrawerDTO dto)
        {
            dto.F_isShow = true;
            Velnera.Common.DTO.QueryFactoryDrawerDTO queryDTO = new Velnera.Common.DTO.QueryFactoryDrawerDTO();
            queryDTO.F_Name = this.tbName.Text.Trim();
            queryDTO.F_Model = this.tbModel.Text.Trim();
            queryDTO.F_Manufacturer_Name = this.cbManufactureCpt.Text.Trim();
            if (this._dataLayer.GetFactoryDrawerOne2(queryDTO) != Velnera.Utils.DataLayerResult.Success)
            {
                Velnera.Utils.MyMessageBox.MessageBoxShowWarning("操作失败，请重新提交!");
                return false;
            }
            if (this._dataLayer.DsFactoryDrawerOne.Tables[0].Rows.Count > 0)
            {
                dto.F_Drawer_ID = new Guid(this._dataLayer.DsFactoryDrawerOne.Tables[0].Rows[0]["F_Drawer_ID"].ToString());
                return (this._dataLayer.UpdateFactoryDrawer(dto) == Velnera.Utils.DataLayerResult.Success);
            }
            dto.F_Drawer_ID = Guid.NewGuid();
            return (this._dataLayer.InsertFactoryDrawer(dto) == Velnera.Utils.DataLayerResult.Success);
        }

        /// <summary>
        /// Checks the name, then branches on _editType and on which DTO field is set. Every failure
        /// path shows a warning and returns with the dialog still open, so the user can correct the
        /// input and retry. A name of only spaces counts as empty here, even though textChanged
        /// keeps the button enabled whenever the model has text.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.tbName.Text.Trim()))
            {
                Velnera.Utils.MyMessageBox.MessageBoxShowWarning("“名称”不能为空！");
                this.tbName.Focus();
            }
            else if (this._editType == "new")
            {
                if (this._factoryCabinetDTO != null)
                {
                    // A fresh DTO is filled from the controls, so fields of the constructor's dto
                    // that the form does not show are not carried into the saved record.
                    FactoryCabinetDTO dto = new FactoryCabinetDTO();
                    dto.F_Name = this.tbName.Text.Trim();
                    dto.F_Model = this.tbModel.Text.Trim();
                    dto.F_Price = this.StrToDouble(this.doubleInputPrice.Text);
                    dto.F_Remark = this.tbRemark.Text.Trim();
                    // This Guid is kept only when the lookup below finds no match.
                    dto.F_Cabinet_ID = Guid.NewGuid();
                    dto.F_isShow = true;
                    dto.F_Unit = this.tbUnit.Text.Trim();
                    dto.F_Manufacturer_Name = this.cbManufactureCpt.Text.Trim();
                    Velnera.Common.DTO.QueryFactoryCabinetDTO queryDTO = new Velnera.Common.DTO.QueryFactoryCabinetDTO();
                    queryDTO.F_Name = this.tbName.Text.Trim();
                    queryDTO.F_Model = this.tbModel.Text.Trim();
                    queryDTO.F_Manufacturer_Name = this.cbManufactureCpt.Text.Trim();
                    if (this._dataLayer.GetFactoryCabinetOne2(queryDTO) != Velnera.Utils.DataLayerResult.Success)
                    {
                        Velnera.Utils.MyMessageBox.MessageBoxShowWarning("操作失败，请重新提交!");
                        return;
                    }
                    // The question is shown only when a matching row exists. Answering No returns
                    // without saving and leaves the dialog open; Yes updates the match under its ID.
                    if ((this._dataLayer.DsFactoryCabinetOne.Tables[0].Rows.Count > 0) && (Velnera.Utils.MyMessageBox.MessageBoxShowQuestion("我的柜体库中存在相同名称规格的柜体，是否替换？") == DialogResult.No))
                    {
                        return;
                    }
                    // The match's ID replaces the new Guid, so the following update overwrites
                    // that row instead of adding a second one with the same name, model and
                    // manufacturer.
                    if (this._dataLayer.DsFactoryCabinetOne.Tables[0].Rows.Count > 0) dto.F_Cabinet_ID = new Guid(this._dataLayer.DsFactoryCabinetOne.Tables[0].Rows[0]["F_Cabinet_ID"].ToString());
                    // Update when a match exists, otherwise insert. For example, name "A", model
                    // "B", an empty manufacturer and no existing row lead to an insert under the
                    // Guid set above.
                    if (((this._dataLayer.DsFactoryCabinetOne.Tables[0].Rows.Count > 0) ? this._dataLayer.UpdateFactoryCabinet(dto) : this._dataLayer.InsertFactoryCabinet(dto)) == Velnera.Utils.DataLayerResult.Success)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        Velnera.Utils.MyMessageBox.MessageBoxShowWarning("新建失败，请重新提交!");
                    }
                }
                else if (this._factoryDrawerDTO != null)
                {
                    // Same flow as the cabinet branch, run against the drawer lookup, table and ID
                    // column.
                    FactoryDrawerDTO dto2 = new FactoryDrawerDTO();
                    dto2.F_Name = this.tbName.Text.Trim();
                    dto2.F_Model = this.tbModel.Text.Trim();
                    dto2.F_Price = this.StrToDouble(this.doubleInputPrice.Text);
                    dto2.F_Remark = this.tbRemark.Text.Trim();
                    dto2.F_Drawer_ID = Guid.NewGuid();
                    dto2.F_isShow = true;
                    dto2.F_Unit = this.tbUnit.Text.Trim();
                    dto2.F_Manufacturer_Name = this.cbManufactureCpt.Text.Trim();
                    Velnera.Common.DTO.QueryFactoryDrawerDTO queryDTO = new Velnera.Common.DTO.QueryFactoryDrawerDTO();
                    queryDTO.F_Name = this.tbName.Text.Trim();
                    queryDTO.F_Model = this.tbModel.Text.Trim();
                    queryDTO.F_Manufacturer_Name = this.cbManufactureCpt.Text.Trim();
                    if (this._dataLayer.GetFactoryDrawerOne2(queryDTO) != Velnera.Utils.DataLayerResult.Success)
                    {
                        Velnera.Utils.MyMessageBox.MessageBoxShowWarning("操作失败，请重新提交!");
                        return;
                    }
                    if ((this._dataLayer.DsFactoryDrawerOne.Tables[0].Rows.Count > 0) && (Velnera.Utils.MyMessageBox.MessageBoxShowQuestion("我的抽屉库中存在相同名称规格的抽屉，是否替换？") == DialogResult.No))
                    {
                        return;
                    }
                    if (this._dataLayer.DsFactoryDrawerOne.Tables[0].Rows.Count > 0) dto2.F_Drawer_ID = new Guid(this._dataLayer.DsFactoryDrawerOne.Tables[0].Rows[0]["F_Drawer_ID"].ToString());
                    if (((this._dataLayer.DsFactoryDrawerOne.Tables[0].Rows.Count > 0) ? this._dataLayer.UpdateFactoryDrawer(dto2) : this._dataLayer.InsertFactoryDrawer(dto2)) == Velnera.Utils.DataLayerResult.Success)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        Velnera.Utils.MyMessageBox.MessageBoxShowWarning("新建失败，请重新提交!");
                    }
                }
            }
            else if (this._factoryCabinetDTO != null)
            {
                this._factoryCabinetDTO.F_Name = this.tbName.Text.Trim();
                this._factoryCabinetDTO.F_Model = this.tbModel.Text.Trim();
                this._factoryCabinetDTO.F_Price = this.StrToDouble(this.doubleInputPrice.Text);
                this._factoryCabinetDTO.F_Remark = this.tbRemark.Text.Trim();
                this._factoryCabinetDTO.F_Unit = this.tbUnit.Text.Trim();
                this._factoryCabinetDTO.F_Manufacturer_Name = this.cbManufactureCpt.Text.Trim();
                if (this._dataLayer.UpdateFactoryCabinet(this._factoryCabinetDTO) == Velnera.Utils.DataLayerResult.Success)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    Velnera.Utils.MyMessageBox.MessageBoxShowWarning("编辑失败，请重新提交!");
                }
            }
            else if (this._factoryDrawerDTO != null)
            {
                this._factoryDrawerDTO.F_Name = this.tbName.Text.Trim();
                this._factoryDrawerDTO.F_Model = this.tbModel.Text.Trim();
                this._factoryDrawerDTO.F_Price = this.StrToDouble(this.doubleInputPrice.Text);
                this._factoryDrawerDTO.F_Remark = this.tbRemark.Text.Trim();
                this._factoryDrawerDTO.F_Unit = this.tbUnit.Text.Trim();
                this._factoryDrawerDTO.F_Manufacturer_Name = this.cbManufactureCpt.Text.Trim();
                if (this._dataLayer.UpdateFactoryDrawer(this._factoryDrawerDTO) == Velnera.Utils.DataLayerResult.Success)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    Velnera.Utils.MyMessageBox.MessageBoxShowWarning("编辑失败，请重新提交!");
                }
            }
        }

        /// <summary>
        /// "n3" gives three decimals with the current culture's group separator, e.g. 0.5 becomes
        /// "0.500" and 1234.5 becomes "1,234.500" in en-US.
        /// </summary>
        public string DoubleToStr(double d)
        {
            return d.ToString("n3");
        }

        /// <summary>
        /// Both constructors use this to fill the price box; its output matches DoubleToStr.
        /// </summary>
        public string DoubleToStr4C(double d)
        {
            return d.ToString("n3");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the shared global data layer rather than the one passed to this form. On a
        /// CheckResult other than Ok or an empty table, the combo items are left as they are.
        /// Exceptions are logged and swallowed so the constructor can continue.
        /// </summary>
        public void GetCabinetManufacturesName()
        {
            try
            {
                Velnera.Utils.DataLayerResult ret = ScmClient.Components.GlobalDefine.m_DataLayer.GetCabinetManufactures();
                if (ScmClient.Components.GlobalDefine.CheckResult(ret) != ScmClient.Components.DlgCheckResult.Ok)
                {
                    return;
                }
                DataSet _dsCabinetManufactures = ScmClient.Components.GlobalDefine.m_DataLayer.DsCabinetManufactures;
                if (_dsCabinetManufactures.Tables[0].Rows.Count > 0)
                {
                    this.cbManufactureCpt.Items.Clear();
                    for (int i = 0; i < _dsCabinetManufactures.Tables[0].Rows.Count; i++)
                    {
                        this.cbManufactureCpt.Items.Add(_dsCabinetManufactures.Tables[0].Rows[i]["F_Manufacturer_Name"].ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        /// <summary>
        /// Fills the combo box from the global data layer's drawer manufacturers, with the same
        /// result check, empty-table handling and exception logging as GetCabinetManufacturesName.
        /// </summary>
        public void GetDrawerManufacturesName()
        {
            try
            {
                Velnera.Utils.DataLayerResult ret = ScmClient.Components.GlobalDefine.m_DataLayer.GetDrawerManufactures();
                if (ScmClient.Components.GlobalDefine.CheckResult(ret) != ScmClient.Components.DlgCheckResult.Ok)
                {
                    return;
                }
                DataSet _dsDrawerManufactures = ScmClient.Components.GlobalDefine.m_DataLayer.DsDrawerManufactures;
                if (_dsDrawerManufactures.Tables[0].Rows.Count > 0)
                {
                    this.cbManufactureCpt.Items.Clear();
                    for (int i = 0; i < _dsDrawerManufactures.Tables[0].Rows.Count; i++)
                    {
                        // Items are added in table order, and repeated names are not filtered out.
                        this.cbManufactureCpt.Items.Add(_dsDrawerManufactures.Tables[0].Rows[i]["F_Manufacturer_Name"].ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        /// <summary>
        /// Builds the layout in code. label1 is one pixel high with a 3D border and serves as a
        /// rule line. btnCancle carries DialogResult.Cancel, so it closes the modal dialog without
        /// a handler. btnOK has none and sets DialogResult itself only after a successful save.
        /// Only tbName and tbModel are wired to textChanged, and tbUnit is capped at three
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lbModel = new Label();
            this.lbPrice = new Label();
            this.lbRemark = new Label();
            this.lbName = new Label();
            this.labelX2 = new Label();
            this.labelX1 = new Label();
            this.tbName = new TextBox();
            this.tbModel = new TextBox();
            this.tbUnit = new TextBox();
            this.cbManufactureCpt = new ComboBox();
            this.tbRemark = new RichTextBox();
            this.btnOK = new Button();
            this.btnCancle = new Button();
            this.doubleInputPrice = new TextBox();
            base.SuspendLayout();
            this.label1.BackColor = Color.Gainsboro;
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.ForeColor = Color.Gainsboro;
            this.label1.Location = new Point(-5, 0xf9);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x181, 1);
            this.label1.TabIndex = 0x48;
            this.lbModel.Location = new Point(0x26, 0x2c);
            this.lbModel.Name = "lbModel";
            this.lbModel.Size = new Size(0x2c, 0x12);
            this.lbModel.TabIndex = 0x3d;
            this.lbModel.Text = "规格：";
            this.lbModel.TextAlign = ContentAlignment.MiddleLeft;
            this.lbPrice.Location = new Point(0x26, 80);
            this.lbPrice.Name = "lbPrice";
            this.lbPrice.Size = new Size(0x2c, 0x12);
            this.lbPrice.TabIndex = 0x41;
            this.lbPrice.Text = "单价：";
            this.lbPrice.TextAlign = ContentAlignment.MiddleLeft;
            this.lbRemark.Location = new Point(0x26, 0xa4);
            this.lbRemark.Name = "lbRemark";
            this.lbRemark.Size = new Size(0x2c, 0x12);
            this.lbRemark.TabIndex = 0x42;
            this.lbRemark.Text = "备注：";
            this.lbRemark.TextAlign = ContentAlignment.MiddleLeft;
            this.lbName.Location = new Point(0x26, 13);
            this.lbName.Name = "lbName";
            this.lbName.Size = new Size(0x2c, 0x12);
            this.lbName.TabIndex = 0x39;
            this.lbName.Text = "名称：";
            this.lbName.TextAlign = ContentAlignment.MiddleLeft;
            this.labelX2.Location = new Point(0xbb, 80);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(0x2c, 0x12);
            this.labelX2.TabIndex = 0x61;
            this.labelX2.Text = "单位：";
            this.labelX2.TextAlign = ContentAlignment.MiddleLeft;
            this.labelX1.Location = new Point(0x26, 0x71);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(0x2c, 0x12);
            this.labelX1.TabIndex = 0x63;
            this.labelX1.Text = "厂家：";
            this.labelX1.TextAlign = ContentAlignment.MiddleLeft;
            this.tbName.BorderStyle = BorderStyle.FixedSingle;
            this.tbName.Location = new Point(0x52, 12);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(0x106, 0x15);
            this.tbName.TabIndex = 0x65;
            this.tbName.TextChanged += new EventHandler(this.textChanged);
            this.tbModel.BorderStyle = BorderStyle.FixedSingle;
            this.tbModel.Location = new Point(0x52, 0x2b);
            this.tbModel.Name = "tbModel";
            this.tbModel.Size = new Size(0x106, 0x15);
            this.tbModel.TabIndex = 0x66;
            this.tbModel.TextChanged += new EventHandler(this.textChanged);
            this.tbUnit.BorderStyle = BorderStyle.FixedSingle;
            this.tbUnit.Location = new Point(0xed, 0x4d);
            this.tbUnit.MaxLength = 3;
            this.tbUnit.Name = "tbUnit";
            this.tbUnit.Size = new Size(0x34, 0x15);
            this.tbUnit.TabIndex = 0x67;
            this.cbManufactureCpt.DrawMode = DrawMode.Normal;
            this.cbManufactureCpt.FormattingEnabled = true;
            this.cbManufactureCpt.Location = new Point(0x52, 0x6f);
            this.cbManufactureCpt.Name = "cbManufactureCpt";
            this.cbManufactureCpt.Size = new Size(0x106, 0x16);
            this.cbManufactureCpt.TabIndex = 0x69;
            this.tbRemark.BorderStyle = BorderStyle.FixedSingle;
            this.tbRemark.Location = new Point(0x52, 0x90);
            this.tbRemark.Name = "tbRemark";
            this.tbRemark.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.tbRemark.Size = new Size(0x106, 0x3b);
            this.tbRemark.TabIndex = 0x6a;
            this.tbRemark.Text = "";
            this.btnOK.AccessibleRole = AccessibleRole.PushButton;
            this.btnOK.Location = new Point(0xcf, 0x108);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 0x6b;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancle.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancle.DialogResult = DialogResult.Cancel;
            this.btnCancle.Location = new Point(0x120, 0x108);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(0x4b, 0x17);
            this.btnCancle.TabIndex = 0x6c;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.doubleInputPrice.BorderStyle = BorderStyle.FixedSingle;
            this.doubleInputPrice.Location = new Point(0x52, 0x4d);
            this.doubleInputPrice.Name = "doubleInputPrice";
            this.doubleInputPrice.Size = new Size(0x52, 0x15);
            this.doubleInputPrice.TabIndex = 0x6d;
            this.doubleInputPrice.TextAlign = HorizontalAlignment.Right;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0x17f, 0x128);
            base.Controls.Add(this.doubleInputPrice);
            base.Controls.Add(this.btnCancle);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.tbRemark);
            base.Controls.Add(this.cbManufactureCpt);
            base.Controls.Add(this.tbUnit);
            base.Controls.Add(this.tbModel);
            base.Controls.Add(this.tbName);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.labelX2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.lbModel);
            base.Controls.Add(this.lbPrice);
            base.Controls.Add(this.lbRemark);
            base.Controls.Add(this.lbName);
            base.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "frmFactoryCabinetInfo";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmFactoryCabinetInfo";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Disables OK only when both name and model are blank after trimming; text in either one
        /// enables it. The button starts enabled. The constructors' assignment of tbName.Text
        /// raises this handler only when the text actually changes.
        /// </summary>
        private void textChanged(object sender, EventArgs e)
        {
            if ((this.tbName.Text.Trim() == "") && (this.tbModel.Text.Trim() == ""))
            {
                this.btnOK.Enabled = false;
            }
            else
            {
                this.btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// Uses the current culture and the default float-plus-thousands style, so text from
        /// DoubleToStr4C reads back correctly, e.g. "1,234.500" gives 1234.5.
        /// </summary>
        public double StrToDouble(string str)
        {
            double result = 1.0;
            // On text that does not parse, TryParse sets result to 0, so a blank or invalid price
            // is saved as 0 and the 1.0 initial value is never returned.
            double.TryParse(str.Trim(), out result);
            return result;
        }
    }
}
