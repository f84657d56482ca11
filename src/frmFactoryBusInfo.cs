/*
 * A dialog that creates or edits one busbar entry (a FactoryBusDTO) and saves it through
 * DataLayer2. The constructor fills the unit list, loads manufacturer names and copies the given
 * DTO into the controls. btnOK_Click then builds the entry back from the controls. In "new" mode
 * it looks for an entry with the same name, model and manufacturer, and either replaces that entry
 * after the user confirms or inserts a new one. In any other mode it updates the DTO that was
 * passed in. Units are stored as display text, while the unit combo holds short codes, so
 * GetPriceUnit and GetPriceUnitValue convert between the two.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Velnera.Common;
using Velnera.Common.DTO;
using Velnera.Utils;
using ScmClient.Components;
using SCM.Core.DTO;

namespace ScmClient
{
	/// <summary>
	/// frmFactoryBusInfo 的摘要说明。
	/// </summary>
	public class frmFactoryBusInfo : Form
	{
        private Label label1;
        private DataLayer2 _dataLayer = null;
        /// <summary>
        /// Only the exact string "new" selects the create path; any other value, including "", goes
        /// through the edit branch of btnOK_Click.
        /// </summary>
        private string _editType = ""; //new代表新建我的母排 edit代表编辑我的母排

        //edit时使用
        private FactoryBusDTO _factoryBusDTO = null;

        private System.ComponentModel.IContainer components;
        private Label lbModel;
        private Label lbPrice;
        private Label lbRemark;
        private Label lbName;
        public TextBox tbModel;
        public RichTextBox tbRemark;
        private ComboBox cbPriceUnit;
        private RadioButton rbtnAl;
        private RadioButton rbtnCu;
        private Label lbManufactureCpt;
        private ComboBox cbManufactureCpt;
        private Label labelX2;
        private NumericUpDown doubleInputPrice;
        private Button btnOK;
        private Button btnCancle;

        /// <summary>
        /// dto must not be null, because it is read unconditionally below; in "new" mode an empty
        /// F_Name on the caller's object is filled with a default name.
        /// </summary>
        public frmFactoryBusInfo(DataLayer2 dataLayer, string editType, FactoryBusDTO dto)
		{
            _editType = editType;
			_dataLayer = dataLayer;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            // Each row pairs the shown text with the code that becomes SelectedValue; row 0 ("M")
            // is the default selection and the fallback for a unit that does not match.
            DataTable dt = new DataTable();
            dt.Columns.Add("text");
            dt.Columns.Add("value");
            dt.Rows.Add(new object[] { "元/米", "M" });
            dt.Rows.Add(new object[] { "元/公斤", "KG" });
            cbPriceUnit.DataSource = dt;
            cbPriceUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPriceUnit.SelectedIndex = 0;
            cbPriceUnit.DisplayMember = "text";
            cbPriceUnit.ValueMember = "value";
            // Reads from GlobalDefine.m_DataLayer, not from the _dataLayer passed to this form.
            GetBusManufacturesName();
            if (_editType == "new")
            {
                this.Text = "新建我的母排";

                if (String.IsNullOrEmpty(dto.F_Name))
                {
                    dto.F_Name = "母排";
                }
            }
            else
            {
                this.Text = "编辑我的母排";
            }

		    _factoryBusDTO = dto;
            // rbtnCu is checked by the designer, so any F_Type other than Alu leaves the entry
            // shown as copper.
            rbtnAl.Checked = (dto.F_Type == (int)YL_GZDataItem.Wire.SABus.MaterialType.Alu);
            tbModel.Text = String.IsNullOrEmpty(dto.F_Model) ? "" : dto.F_Model;
            doubleInputPrice.Text = DoubleToStr4C(dto.F_Price);
            tbRemark.Text = String.IsNullOrEmpty(dto.F_Remark) ? "" : dto.F_Remark;
            cbManufactureCpt.Text = dto.F_Manufacturer_Name;
            if (dto.F_Unit != null)
            {
                // F_Unit holds display text, for example "元/公斤", which becomes the code "KG" for
                // the bound combo.
                cbPriceUnit.SelectedValue = this.GetPriceUnitValue(dto.F_Unit.Trim());
                // An empty or unknown unit matches no row and clears the selection; the first
                // row, "M", is kept then as for an entry without a unit.
                if (cbPriceUnit.SelectedIndex < 0) cbPriceUnit.SelectedIndex = 0;
            }

            btnOK.Click += new EventHandler(btnOK_Click);
            tbModel.TextChanged += new EventHandler(textChanged);
            // Called once by hand so that the OK button starts disabled when the model field is
            // empty, for example in a new entry.
            textChanged(null, null);


		}
        /// <summary>
        /// 转换为3位小数
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public string DoubleToStr4C(double d)
        {
            // Formats with three decimals and group separators: 1234.5 gives "1,234.500" in a
            // culture that uses commas.
            return d.ToString("n3");
        }

        /// <summary>
        /// TryParse sets d to 0 when parsing fails, so text that cannot be read, such as "abc",
        /// yields 0 and the 1.00 start value is never returned.
        /// </summary>
        public double StrToDouble(string str)
        {
            double d = 1.00;
            double.TryParse(str.Trim(), out d);
            return d;
        }


        /// <summary>
        /// Turns display text into a combo code, the reverse of GetPriceUnit; unknown text gives
        /// "", which selects no row.
        /// </summary>
        public string GetPriceUnitValue(string value)
        {
            switch (value)
            {
                case "元/米": 
                    return "M";
                case "元/公斤":
                    return "KG";
                default:
                    return "";
            }
        }
        /// <summary>
        /// If the query fails or returns no rows, the combo keeps its designer items; any exception
        /// is swallowed, and the user can still type a manufacturer freely.
        /// </summary>
        public void GetBusManufacturesName()
        {
            try
            {
                DataLayerResult dlResult = GlobalDefine.m_DataLayer.GetBusManufactures();
                if (GlobalDefine.CheckResult(dlResult) != DlgCheckResult.Ok)
                    return;
                DataSet dataSet = GlobalDefine.m_DataLayer.DsBusManufactures;
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    this.cbManufactureCpt.Items.Clear();
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        this.cbManufactureCpt.Items.Add(dataSet.Tables[0].Rows[i]["F_Manufacturer_Name"].ToString());
                    }
                }
            }
            catch { }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checked again on click, because the trimmed model is required and is part of the
            // duplicate lookup key.
            if (string.IsNullOrEmpty(tbModel.Text.Trim()))
            {
                MyMessageBox.MessageBoxShowWarning("“规格”不能为空！");
                tbModel.Focus();
                return;
            }
            if (_editType == "new")
            {
                // If the DTO is null nothing is saved, and the dialog stays open without a
                // message.
                if (_factoryBusDTO != null)
                {
                    FactoryBusDTO addDto = new FactoryBusDTO();
                    string model = tbModel.Text.Trim();
                    // The name comes from the material radio buttons, not from the F_Name given to
                    // the constructor.
                    addDto.F_Name = GetBusName();
                    addDto.F_Model = model;
                    addDto.F_Price = StrToDouble(doubleInputPrice.Text);
                    addDto.F_Remark = tbRemark.Text.Trim();
                    // A new id is used only for an insert; a confirmed replacement overwrites it
                    // with the id of the match.
                    addDto.F_Bus_ID = Guid.NewGuid();
                    addDto.F_isShow = true;
                    addDto.F_Type = GetBusType();
                    addDto.F_Manufacturer_Name = this.cbManufactureCpt.Text.Trim();
                    // Converts the selected code back into the display text that is stored, for
                    // example "M" becomes "元/米".
                    addDto.F_Unit = this.GetPriceUnit(cbPriceUnit.SelectedValue.ToString());
                    //insert

                    //判断是否有重复规格的存在 如果有则进行更新
                    QueryFactoryBusDTO queryDto = new QueryFactoryBusDTO();
                    queryDto.F_Name = addDto.F_Name;
                    queryDto.F_Model = tbModel.Text.Trim();
                    queryDto.F_Manufacturer_Name = addDto.F_Manufacturer_Name;
                    // The lookup fills DsFactoryBusOne, which the steps below read twice: once for
                    // the id and once to choose between update and insert.
                    if (_dataLayer.GetFactoryBusOne2(queryDto) != DataLayerResult.Success)
                    {
                        MyMessageBox.MessageBoxShowWarning("操作失败，请重新提交!");
                        return;
                    }
                    else
                    {
                        if (_dataLayer.DsFactoryBusOne.Tables[0].Rows.Count > 0)
                        {
                            // Answering No leaves the dialog open with nothing saved. Answering
                            // Yes replaces the match: it keeps its id and is updated below.
                            // Without a match the entry is inserted.
                            if (MyMessageBox.MessageBoxShowQuestion("我的母排库中存在相同名称规格的母排，是否替换？")
                                == DialogResult.No)
                                return;
                            addDto.F_Bus_ID = new Guid(_dataLayer.DsFactoryBusOne.Tables[0].Rows[0]["F_Bus_ID"].ToString());
                        }
                    }

                    // Relies on DsFactoryBusOne still holding the lookup result, so no data-layer
                    // call may come between the lookup and this line.
                    if ((_dataLayer.DsFactoryBusOne.Tables[0].Rows.Count > 0 ? _dataLayer.UpdateFactoryBus(addDto) : _dataLayer.InsertFactoryBus(addDto)) == DataLayerResult.Success)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        MyMessageBox.MessageBoxShowWarning("新建失败，请重新提交!");
                    }
                }
            }
            else
            {
                // In edit mode the fields are written onto the same object the constructor
                // received, and the id kept in that object identifies the entry to update.
                if (_factoryBusDTO != null)
                {
                    string model = tbModel.Text.Trim();
                    _factoryBusDTO.F_Name = GetBusName();
                    _factoryBusDTO.F_Model = model;
                    _factoryBusDTO.F_Price = StrToDouble(doubleInputPrice.Text);
                    _factoryBusDTO.F_Remark = tbRemark.Text.Trim();
                    _factoryBusDTO.F_Type = GetBusType();
                    _factoryBusDTO.F_Manufacturer_Name = this.cbManufactureCpt.Text.Trim();
                    _factoryBusDTO.F_Unit = this.GetPriceUnit(cbPriceUnit.SelectedValue.ToString());

                    if (_dataLayer.UpdateFactoryBus(_factoryBusDTO) == DataLayerResult.Success)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        MyMessageBox.MessageBoxShowWarning("编辑失败，请重新提交!");
                    }
                }
            }
        }

        //添加母排
        public bool AddFactoryBus(FactoryBusDTO dto)
        {
            // Returns false without a message when there is no name, so callers must report that
            // case themselves.
            if (string.IsNullOrEmpty(dto.F_Name))
            {
                return false;
            }
            dto.F_isShow = true;

            //判断是否有重复规格的存在 如果有则进行更新
            QueryFactoryBusDTO queryDTO = new QueryFactoryBusDTO();

            queryDTO.F_Name = dto.F_Name;
            queryDTO.F_Model = dto.F_Model;
            queryDTO.F_Manufacturer_Name = dto.F_Manufacturer_Name;
            if (_dataLayer.GetFactoryBusOne2(queryDTO) != DataLayerResult.Success)
            {
                MyMessageBox.MessageBoxShowWarning("操作失败，请重新提交!");
                return false;
            }
            if (_dataLayer.DsFactoryBusOne.Tables[0].Rows.Count > 0)
            {
                // Unlike btnOK_Click, a match is replaced without asking the user, and it keeps
                // its id.
                dto.F_Bus_ID = new Guid(_dataLayer.DsFactoryBusOne.Tables[0].Rows[0]["F_Bus_ID"].ToString());
                return _dataLayer.UpdateFactoryBus(dto) == DataLayerResult.Success;
            }
            else
            {
                dto.F_Bus_ID = Guid.NewGuid();
                return _dataLayer.InsertFactoryBus(dto) == DataLayerResult.Success;
            }
        }

        /// <summary>
        /// Maps the combo code to the stored text; an unknown code gives "".
        /// </summary>
        public string GetPriceUnit(string value)
        {
            switch (value)
            {
                case "M":
                    return "元/米";
                case "KG":
                    return "元/公斤";
                default:
                    return "";

            }
        }

        private string GetBusName()
        {
            // Copper unless the aluminium button is chosen; the two buttons form one radio group,
            // so exactly one of them is set.
            return rbtnCu.Checked ? "铜排" : "铝排";
        }
        private int GetBusType()
        {
            return rbtnCu.Checked ? (int)YL_GZDataItem.Wire.SABus.MaterialType.Copper : (int)YL_GZDataItem.Wire.SABus.MaterialType.Alu;
        }
        /// <summary>
        /// Enables OK only when the model contains more than whitespace.
        /// </summary>
        private void textChanged(object sender, EventArgs e)
        {
            if (tbModel.Text.Trim()=="")
            {
                btnOK.Enabled = false;
            }
            else
            {
                btnOK.Enabled = true;
            }
        }


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is released here; the controls are disposed
			// by the base Form.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbModel = new System.Windows.Forms.Label();
            this.lbPrice = new System.Windows.Forms.Label();
            this.lbRemark = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.rbtnAl = new System.Windows.Forms.RadioButton();
            this.rbtnCu = new System.Windows.Forms.RadioButton();
            this.lbManufactureCpt = new System.Windows.Forms.Label();
            this.labelX2 = new System.Windows.Forms.Label();
            this.tbModel = new System.Windows.Forms.TextBox();
            this.tbRemark = new System.Windows.Forms.RichTextBox();
            this.cbPriceUnit = new System.Windows.Forms.ComboBox();
            this.cbManufactureCpt = new System.Windows.Forms.ComboBox();
            this.doubleInputPrice = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Gainsboro;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.ForeColor = System.Drawing.Color.Gainsboro;
            this.label1.Location = new System.Drawing.Point(0, 275);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(385, 1);
            this.label1.TabIndex = 85;
            // 
            // lbModel
            // 
            this.lbModel.Location = new System.Drawing.Point(36, 47);
            this.lbModel.Name = "lbModel";
            this.lbModel.Size = new System.Drawing.Size(44, 18);
            this.lbModel.TabIndex = 78;
            this.lbModel.Text = "规格：";
            this.lbModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPrice
            // 
            this.lbPrice.Location = new System.Drawing.Point(36, 85);
            this.lbPrice.Name = "lbPrice";
            this.lbPrice.Size = new System.Drawing.Size(44, 18);
            this.lbPrice.TabIndex = 80;
            this.lbPrice.Text = "单价：";
            this.lbPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRemark
            // 
            this.lbRemark.Location = new System.Drawing.Point(36, 184);
            this.lbRemark.Name = "lbRemark";
            this.lbRemark.Size = new System.Drawing.Size(44, 18);
            this.lbRemark.TabIndex = 81;
            this.lbRemark.Text = "备注：";
            this.lbRemark.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(36, 16);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(44, 18);
            this.lbName.TabIndex = 76;
            this.lbName.Text = "名称：";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbtnAl
            // 
            this.rbtnAl.AutoSize = true;
            this.rbtnAl.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtnAl.Location = new System.Drawing.Point(151, 16);
            this.rbtnAl.Name = "rbtnAl";
            this.rbtnAl.Size = new System.Drawing.Size(71, 16);
            this.rbtnAl.TabIndex = 90;
            this.rbtnAl.Tag = "铝";
            this.rbtnAl.Text = "铝排 LMY";
            this.rbtnAl.UseVisualStyleBackColor = true;
            // 
            // rbtnCu
            // 
            this.rbtnCu.AutoSize = true;
            this.rbtnCu.Checked = true;
            this.rbtnCu.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtnCu.Location = new System.Drawing.Point(80, 16);
            this.rbtnCu.Name = "rbtnCu";
            this.rbtnCu.Size = new System.Drawing.Size(71, 16);
            this.rbtnCu.TabIndex = 89;
            this.rbtnCu.TabStop = true;
            this.rbtnCu.Tag = "铜";
            this.rbtnCu.Text = "铜排 TMY";
            this.rbtnCu.UseVisualStyleBackColor = true;
            // 
            // lbManufactureCpt
            // 
            this.lbManufactureCpt.Location = new System.Drawing.Point(36, 124);
            this.lbManufactureCpt.Name = "lbManufactureCpt";
            this.lbManufactureCpt.Size = new System.Drawing.Size(42, 23);
            this.lbManufactureCpt.TabIndex = 92;
            this.lbManufactureCpt.Text = "厂家：";
            this.lbManufactureCpt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(225, 86);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(44, 18);
            this.labelX2.TabIndex = 94;
            this.labelX2.Text = "单位：";
            this.labelX2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbModel
            // 
            this.tbModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbModel.Location = new System.Drawing.Point(80, 47);
            this.tbModel.Name = "tbModel";
            this.tbModel.Size = new System.Drawing.Size(262, 21);
            this.tbModel.TabIndex = 96;
            // 
            // tbRemark
            // 
            this.tbRemark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.tbRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbRemark.Location = new System.Drawing.Point(79, 164);
            this.tbRemark.Name = "tbRemark";
            this.tbRemark.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.tbRemark.Size = new System.Drawing.Size(262, 59);
            this.tbRemark.TabIndex = 97;
            this.tbRemark.Text = "";
            // 
            // cbPriceUnit
            // 
            this.cbPriceUnit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbPriceUnit.FormattingEnabled = true;
            this.cbPriceUnit.Location = new System.Drawing.Point(269, 84);
            this.cbPriceUnit.Name = "cbPriceUnit";
            this.cbPriceUnit.Size = new System.Drawing.Size(73, 20);
            this.cbPriceUnit.TabIndex = 99;
            // 
            // cbManufactureCpt
            // 
            this.cbManufactureCpt.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbManufactureCpt.FormattingEnabled = true;
            this.cbManufactureCpt.Location = new System.Drawing.Point(80, 124);
            this.cbManufactureCpt.Name = "cbManufactureCpt";
            this.cbManufactureCpt.Size = new System.Drawing.Size(176, 20);
            this.cbManufactureCpt.TabIndex = 100;
            // 
            // doubleInputPrice
            // 
            this.doubleInputPrice.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.doubleInputPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleInputPrice.DecimalPlaces = 3;
            this.doubleInputPrice.Location = new System.Drawing.Point(80, 84);
            this.doubleInputPrice.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.doubleInputPrice.Name = "doubleInputPrice";
            this.doubleInputPrice.Size = new System.Drawing.Size(102, 21);
            this.doubleInputPrice.TabIndex = 101;
            this.doubleInputPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Location = new System.Drawing.Point(212, 288);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 102;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancle
            // 
            this.btnCancle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancle.Location = new System.Drawing.Point(293, 288);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 103;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            // 
            // frmFactoryBusInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 318);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.doubleInputPrice);
            this.Controls.Add(this.cbManufactureCpt);
            this.Controls.Add(this.cbPriceUnit);
            this.Controls.Add(this.tbRemark);
            this.Controls.Add(this.tbModel);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.lbManufactureCpt);
            this.Controls.Add(this.rbtnAl);
            this.Controls.Add(this.rbtnCu);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbModel);
            this.Controls.Add(this.lbPrice);
            this.Controls.Add(this.lbRemark);
            this.Controls.Add(this.lbName);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFactoryBusInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmFactoryBusInfo";
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputPrice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
