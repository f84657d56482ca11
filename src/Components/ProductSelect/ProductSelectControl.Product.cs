/*
 * Drives a product picker: the class overload of Refresh loads a class's data on a background
 * worker, fills a panel with one radio-button group per specification and picks a starting button,
 * while a second worker later copies product IDs into the loaded table. Each checked radio button
 * runs a cascade. Earlier groups keep their value, later groups are narrowed to values that still
 * lead to a known inner model, and the chosen values are joined with '≌' into a key.
 * SearchT_ProductByClass builds the current product from that key, raises currentProductChanged
 * and rebuilds the accessory checkboxes in LoadAppendix. The other Refresh overload skips loading
 * and shows a placeholder product built from a model string, class name and price. _dsDataSet,
 * _productDic, _T_Class and _currentT_Product are rewritten by each Refresh, and _isRealProductID,
 * guarded by _isRealProductIDLock, tells whether product IDs are present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Velnera.Common;
using Velnera.Utils;
using log4net;
using DevComponents.DotNetBar;
using System.Drawing;

namespace ScmClient.Components.ProductSelect
{
    public partial class ProductSelectControl : UserControl
    {

        #region event

        /// <summary>
        /// Raised by SearchT_ProductByClass after each new selection, with the new T_Product as
        /// sender and EventArgs.Empty.
        /// </summary>
        public event EventHandler currentProductChanged;

        #endregion

        #region method

        /// <summary>
        /// Sets or clears the flow break on the nearest visible control before the given one, so
        /// the break follows the last shown control rather than a hidden one. Nothing changes if
        /// the control is not in the panel or no visible control precedes it.
        /// </summary>
        private void SetPreControlFlowBreak(FlowLayoutPanel flowLayoutPanel, Control control, bool value)
        {
            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {
                if (flowLayoutPanel.Controls[i] == control)
                {
                    for (int m = i - 1; m > -1; m--)
                    {
                        if (flowLayoutPanel.Controls[m].Visible)
                        {
                            flowLayoutPanel.SetFlowBreak(flowLayoutPanel.Controls[m], value);
                            break;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Resets the supplier dictionary and the string fields to empty; both Refresh overloads
        /// call it before loading, so values from the previous product are not kept.
        /// </summary>
        private void InitializeProperty()
        {
            _t_SupplierDictionary = null;

            _classID4DsMySupplierDiscountList = "";
            _tabItemMoreInfoProduct = "";
            _tabItemReplaceProProduct = "";
            _tabItemReplacePro2Product = "";
            _tabItemSupplierProduct = "";
            _tabItem3D = "";
            _tabItemPic = "";
            _tabItemSample = "";
        }        

        /// <summary>
        /// Common failure path for the selection handler and the class Refresh: hides the tab
        /// control and panel2, logs the exception and shows a toast asking the user to check the
        /// network connection.
        /// </summary>
        private void ExceptionHandler(Exception e)
        {
            tabControl1.Visible = false;
            panel2.Visible = false;
            log.Error(null, e);
            MyMessageBox.ShowToastNotificationAddIcon(this, "很抱歉！无法进行查找，请检查一下网络连接！");
        }

        /// <summary>
        /// Checks, in each specification group, the button whose value equals the matching
        /// '≌'-separated part of innerModel, part i going to group i of
        /// T_ClassAppendArrayBySpecificationOrder. Only the first group's match is returned, or
        /// null when that group has none, and Refresh uses it as the button that starts selection.
        /// For example "R1≌0603≌" splits to ["R1", "0603", ""], so group 0 is matched against R1
        /// and group 1 against 0603.
        /// </summary>
        private MyRadioButton SetRadioButtonByInnerModel(string innerModel)
        {
            MyRadioButton obj = null;
            string[] words = innerModel.Split('≌');
            List<string> wordList = new List<string>(words);
            for (int i = 0; i < _T_Class.T_ClassAppendArrayBySpecificationOrder.Length; i++)
            {
                foreach (T_ClassAppend_Value item in _T_Class.T_ClassAppendArrayBySpecificationOrder[i].T_ClassAppend_Value_List)
                {
                    if (item.F_Value == wordList[i])
                    {
                        item.MyRadioButton.Checked = true;
                        if (i == 0)
                        {
                            obj = item.MyRadioButton;
                            break;
                        }
                        break;
                    }
                }
            }
            return obj;
        }

        #endregion

        #region event handler

        /// <summary>
        /// Runs when a specification button changes; a call for a button that is now unchecked
        /// returns at once. The cascade runs with all handlers detached, so the Checked changes it
        /// makes do not re-enter here. Afterwards the handler is attached to every button again,
        /// and because the cascade removed one subscription from each first, each button ends with
        /// exactly one.
        /// </summary>
        private void radioButton_CheckedChanged4Pro(object sender, CheckBoxChangeEventArgs e)
        {
            try
            {
                MyRadioButton myRadioButton = (MyRadioButton)e.NewChecked;
                if (!myRadioButton.Checked)
                {
                    return;
                }

                SetClassAppendRelation4Pro(myRadioButton, _T_Class.T_ClassAppendArrayBySpecificationOrder);

                _proItemPanel.Refresh();

                string temp = "";

                // Collects the checked value of each group in specification order, each followed
                // by '≌'. Groups set to R1 and 0603 give "R1≌0603≌", the same form the cascade
                // matches against ProductInnerModelList.
                foreach (T_ClassAppend classAppend in _T_Class.T_ClassAppendArrayBySpecificationOrder)
                {
                    foreach (T_ClassAppend_Value val in classAppend.T_ClassAppend_Value_List)
                    {
                        val.MyRadioButton.CheckedChanged += new CheckBoxChangeEventHandler(radioButton_CheckedChanged4Pro);

                        if (val.MyRadioButton.Checked)
                        {
                            temp += val.F_Value + '≌';
                        }
                    }
                }

                SearchT_ProductByClass(temp);
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Applies a click to the groups in order. A group before the clicked one keeps its checked
        /// value, or its first button is checked when none is. The clicked group takes the clicked
        /// value, and the groups after it go with the key built so far to the string overload,
        /// which narrows them. For groups A, B, C with a1 checked and b2 clicked, the key becomes
        /// "a1≌b2≌" and only group C is narrowed.
        /// </summary>
        private void SetClassAppendRelation4Pro(MyRadioButton myRadioButton, T_ClassAppend[] classAppendArrayBySpecificationOrder)
        {
            foreach (T_ClassAppend classAppend in classAppendArrayBySpecificationOrder)
            {
                foreach (T_ClassAppend_Value val in classAppend.T_ClassAppend_Value_List)
                {
                    // Detaches the selection handler from every button first, so the Checked
                    // changes made below and in the string overload do not raise
                    // radioButton_CheckedChanged4Pro again; the caller attaches it again.
                    val.MyRadioButton.CheckedChanged -= new CheckBoxChangeEventHandler(radioButton_CheckedChanged4Pro);
                }
            }

            string tempKey = "";
            {
                int i = 0;
                foreach (T_ClassAppend item in classAppendArrayBySpecificationOrder)
                {
                    MyRadioButton obj = null;
                    bool mark = false;
                    foreach (T_ClassAppend_Value item2 in item.T_ClassAppend_Value_List)
                    {
                        if (item2.MyRadioButton == myRadioButton)
                        {
                            mark = true;
                            break;
                        }

                        // obj starts as the group's first button and is replaced by the checked
                        // one when that is found before the loop stops.
                        if (obj == null)
                        {
                            obj = item2.MyRadioButton;
                        }

                        if (item2.MyRadioButton.Checked)
                        {
                            obj = item2.MyRadioButton;
                            break;
                        }
                    }

                    i++;

                    if (mark)
                    {
                        tempKey += myRadioButton.T_ClassAppend_Value.F_Value + '≌';
                        // i now counts groups up to and including the clicked one, so the slice
                        // from index i holds exactly the later groups; nothing is narrowed when
                        // the last group was clicked.
                        if (classAppendArrayBySpecificationOrder.Length - i > 0)
                        {
                            T_ClassAppend[] result = new T_ClassAppend[classAppendArrayBySpecificationOrder.Length - i];
                            for (int k = i; k < classAppendArrayBySpecificationOrder.Length; k++)
                            {
                                result[k - i] = classAppendArrayBySpecificationOrder[k];
                            }

                            SetClassAppendRelation4Pro(tempKey, result);
                        }
                        break;
                    }
                    else
                    {
                        if (!obj.Checked)
                        {
                            obj.Checked = true;
                        }
                        tempKey += obj.T_ClassAppend_Value.F_Value + '≌';
                    }
                }
            }
        }

        /// <summary>
        /// Narrows the first group of the array to values for which some entry of
        /// ProductInnerModelList starts with key + value + '≌', hiding the rest through Visible2.
        /// The current choice is kept when it is still visible; otherwise the first visible button
        /// is checked. The method then recurses on the remaining groups with the chosen value
        /// appended to key. If no value in the group fits, every button in this group and all later
        /// groups is hidden and unchecked.
        /// </summary>
        private void SetClassAppendRelation4Pro(string key, T_ClassAppend[] classAppendArrayBySpecificationOrder)
        {
            MyRadioButton bkObj = null;
            MyRadioButton obj = null;
            // With key "a1≌b2≌", values c1 and c2, and inner models that only begin "a1≌b2≌c2≌",
            // c1 is hidden and c2 shown; if c1 was checked, it is unchecked and c2 is checked.
            foreach (T_ClassAppend_Value val in classAppendArrayBySpecificationOrder[0].T_ClassAppend_Value_List)
            {
                bool hasVisible = false;
                foreach (string temp in _T_Class.ProductInnerModelList)
                {
                    if (temp.StartsWith(key + val.F_Value + '≌'))
                    {
                        hasVisible = true;
                        break;
                    }
                }

                val.MyRadioButton.Visible2 = hasVisible;

                // bkObj ends as the group's checked button, or as its first button when none is
                // checked.
                if (bkObj == null)
                {
                    bkObj = val.MyRadioButton;
                }

                if (val.MyRadioButton.Checked)
                {
                    bkObj = val.MyRadioButton;
                }

                if (hasVisible && obj == null)
                {
                    obj = val.MyRadioButton;
                }
            }

            if (obj != null)
            {
                if (bkObj.Visible2)
                {
                    obj = bkObj;
                }

                // When obj and bkObj are the same button, it is unchecked and checked again and so
                // stays checked; otherwise the hidden previous choice is cleared.
                bkObj.Checked = false;
                obj.Checked = true;

                if (classAppendArrayBySpecificationOrder.Length > 1)
                {
                    T_ClassAppend[] result = new T_ClassAppend[classAppendArrayBySpecificationOrder.Length - 1];
                    for (int i = 1; i < classAppendArrayBySpecificationOrder.Length; i++)
                    {
                        result[i - 1] = classAppendArrayBySpecificationOrder[i];
                    }

                    SetClassAppendRelation4Pro(key + obj.T_ClassAppend_Value.F_Value + '≌', result);
                }
            }
            else
            {
                foreach (T_ClassAppend classAppend in classAppendArrayBySpecificationOrder)
                {
                    foreach (T_ClassAppend_Value val in classAppend.T_ClassAppend_Value_List)
                    {
                        val.MyRadioButton.Visible2 = false;
                        val.MyRadioButton.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the current product from the '≌'-joined key, announces it, rebuilds the accessory
        /// list and refreshes the list view. A view is then recorded through InsertPraise, but only
        /// when the product has an ID and real IDs have been merged.
        /// </summary>
        private void SearchT_ProductByClass(string F_InnerModel)
        {
            bool isRealProductID = false;
            // The worker started in Refresh has the UI thread merge product IDs and set this flag,
            // under the same lock.
            lock (_isRealProductIDLock)
            {
                isRealProductID = _isRealProductID;
            }

            // _productDic maps each inner model to the first T_Product row carrying it, as filled
            // by the class Refresh.
            _currentT_Product = new T_Product(F_InnerModel, _dsDataSet, _dataLayer.DsFactoryProductAllModel, _productDic);

            #region 原来

            if (currentProductChanged != null)
            {
                currentProductChanged(_currentT_Product, EventArgs.Empty);
            }

            // A fresh dictionary for each product, so accessory entries of the previous product
            // are not reused.
            _currentProductAppendixDictionary = new Dictionary<string, T_ProductAppendix>();
            LoadAppendix();
            SetlistViewEx1(isRealProductID, true);

            // The replace tab follows the product only while btnShowType1 is checked; otherwise
            // its visibility is left as it was.
            if (btnShowType1.Checked)
            {
                tabItemReplacePro.Visible = _currentT_Product.F_Has_Replace;
            }

            #endregion

            // The flag is read again because the IDs may have been merged while the product was
            // being built.
            isRealProductID = false;
            lock (_isRealProductIDLock)
            {
                isRealProductID = _isRealProductID;
            }
            if (_currentT_Product.F_Product_ID != null)
            {
                if (isRealProductID)
                {
                    InsertPraise(_currentT_Product.F_Product_ID, _dataLayer.CurrentMemberDTO.F_Tenant_ID.ToString(), _dataLayer.CurrentMemberDTO.F_Member_ID.ToString(), null, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 2);
                }
            }
        }

        /// <summary>
        /// Rebuilds the accessory panel for _currentT_Product. Every class other than the current
        /// one is grouped by accessory type under one bold label and one container per type, and a
        /// checkbox stays visible only when its entry is listed in F_ProductAppendix_CustomID.
        /// Entries with a trailing '*' are fixed: they are disabled, greyed and checked at the end.
        /// </summary>
        private void LoadAppendix()
        {
            _appItemGroup2.Clear();

            // Example: "A1,B2*,C3" gives customIDList [A1, B2, C3] and, after the loop below,
            // fixedCustomIDList [B2]; empty pieces such as those from ",," are dropped.
            List<string> customIDList = new List<string>(_currentT_Product.F_ProductAppendix_CustomID.Replace("*", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            List<string> fixedCustomIDList = new List<string>(_currentT_Product.F_ProductAppendix_CustomID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            // Keeps only starred entries and strips the star; i is stepped back after RemoveAt so
            // the element shifted into slot i is not skipped.
            for (int i = 0; i < fixedCustomIDList.Count; i++)
            {
                if (!fixedCustomIDList[i].EndsWith("*"))
                {
                    fixedCustomIDList.RemoveAt(i);
                    i--;
                }
                else
                {
                    fixedCustomIDList[i] = fixedCustomIDList[i].TrimEnd('*');
                }
            }

            _appItemPanel1.Items.Clear();

            // Excludes the current class; single quotes are doubled because the value is embedded
            // in a DataTable.Select expression.
            string classFilter = "F_Class_ID<>'" + _T_Class.F_Class_ID.Replace("'", "''") + "'";

            List<string> typeNameList = new List<string>();
            // Distinct, trimmed type names in F_OrderID order, so each type gets one heading, in
            // that order.
            foreach (DataRow dr in _dsDataSet.Tables["T_Class"].Select(classFilter, "F_OrderID"))
            {
                if (!typeNameList.Contains(dr["F_ProductAppendix_TypeName"].ToString().Trim()))
                {
                    typeNameList.Add(dr["F_ProductAppendix_TypeName"].ToString().Trim());
                }
            }

            List<CheckBoxItem> fixedCheckBoxList = new List<CheckBoxItem>();
            foreach (string typeName in typeNameList)
            {
                LabelItem typeLabel = new LabelItem();
                typeLabel.Text = "<b>" + typeName + "</b>";
                typeLabel.Image = Properties.Resources.point_16;
                _appItemPanel1.Items.Add(typeLabel);

                var container = new DevComponents.DotNetBar.ItemContainer();
                container.BackgroundStyle.CornerType = eCornerType.Square;
                container.MultiLine = true;
                _appItemPanel1.Items.Add(container);

                DataRow[] classRows = _dsDataSet.Tables["T_Class"].Select(classFilter + " and F_ProductAppendix_TypeName = '" + typeName.Replace("'", "''") + "'", "F_OrderID");
                foreach (DataRow classRow in classRows)
                {
                    T_Class appendixClass = new T_Class(classRow["F_Class_ID"].ToString(), _dsDataSet, _dataLayer);
                    if (string.IsNullOrEmpty(appendixClass.F_Class_ID))
                    {
                        continue;
                    }

                    string appendixFilter = "F_Class_ID = '" + appendixClass.F_Class_ID.Replace("'", "''") + "'";

                    // A class with inner specifications is shown as one checkbox for the whole
                    // class. It stays visible only if at least one of its accessory rows is in
                    // customIDList, and the inner models of those rows become its
                    // ProductInnerModelList. One starred row makes the whole class fixed.
                    if (appendixClass.F_InnerSpecifications.Trim() != "")
                    {
                        container.SubItems.Add(appendixClass.MyCheckBox);

                        bool isFixed = false;
                        bool hasAppendix = false;
                        List<string> innerModelList = new List<string>();
                        foreach (DataRow appendixRow in _dsDataSet.Tables["T_ProductAppendix"].Select(appendixFilter))
                        {
                            if (customIDList.Contains(appendixRow["F_CustomID"].ToString()))
                            {
                                hasAppendix = true;
                                innerModelList.Add(appendixRow["F_InnerModel"].ToString());
                            }

                            if (fixedCustomIDList.Contains(appendixRow["F_CustomID"].ToString()))
                            {
                                isFixed = true;
                            }
                        }

                        if (!hasAppendix)
                        {
                            appendixClass.MyCheckBox.CheckBoxItem.Checked = false;
                            appendixClass.MyCheckBox.Visible2 = false;
                        }

                        appendixClass.ProductInnerModelList = innerModelList;
                        appendixClass.MyCheckBox.CheckBoxItem.CheckedChanged += new CheckBoxChangeEventHandler(checkBox_CheckedChanged4App);

                        if (isFixed)
                        {
                            appendixClass.MyCheckBox.CheckBoxItem.Enabled = false;
                            fixedCheckBoxList.Add(appendixClass.MyCheckBox.CheckBoxItem);
                            appendixClass.MyCheckBox.ButtonItem.ForeColor = Color.Gray;
                        }

                        appendixClass.MyCheckBox.ButtonItem.Click += new EventHandler(linkLabel_LinkClicked);
                    }
                    else
                    {
                        // Without inner specifications, each accessory row of the class gets its
                        // own checkbox, hidden and unchecked unless its F_CustomID is listed.
                        foreach (DataRow appendixRow in _dsDataSet.Tables["T_ProductAppendix"].Select(appendixFilter))
                        {
                            T_ProductAppendix productAppendix = new T_ProductAppendix(appendixRow);
                            container.SubItems.Add(productAppendix.MyCheckBox);

                            if (!customIDList.Contains(productAppendix.F_CustomID))
                            {
                                productAppendix.MyCheckBox.CheckBoxItem.Checked = false;
                                productAppendix.MyCheckBox.Visible2 = false;
                            }

                            productAppendix.MyCheckBox.CheckBoxItem.CheckedChanged += new CheckBoxChangeEventHandler(checkBox_CheckedChanged4App);

                            if (fixedCustomIDList.Contains(productAppendix.F_CustomID))
                            {
                                productAppendix.MyCheckBox.CheckBoxItem.Enabled = false;
                                fixedCheckBoxList.Add(productAppendix.MyCheckBox.CheckBoxItem);
                                productAppendix.MyCheckBox.ButtonItem.ForeColor = Color.Gray;
                            }

                            productAppendix.MyCheckBox.ButtonItem.Click += new EventHandler(linkLabel_LinkClicked);
                        }
                    }
                }
            }

            // Type headings whose checkboxes are all hidden are hidden before relations and the
            // name label are set up.
            SetFlowLayoutPanel2LabelVisible();
            SetAppendixRelations();
            SetAppendixNameLabel("");
            _appItemPanel1.Items.Add(_appendixNameLabel);

            // Fixed checkboxes are checked only after every handler is attached and the name label
            // is in the panel, so any change of state here goes through
            // checkBox_CheckedChanged4App.
            foreach (CheckBoxItem checkBoxItem in fixedCheckBoxList)
            {
                checkBoxItem.Checked = true;
            }

            // Clears the name label text again after the fixed checkboxes are applied; the label
            // is in the panel now, so it is removed and added back at the same index.
            SetAppendixNameLabel("");
            ResetAppItemPanel1();
            _appItemPanel1.Refresh();
        }

        /// <summary>
        /// Shows a type label only when its container holds at least one MyCheckBoxPanel with
        /// Visible2 set, and shows the shared name label when any container does. A label counts as
        /// a container's heading only when it is the item directly before it. Types are compared by
        /// exact name, so subclasses of ItemContainer or MyCheckBoxPanel are not matched.
        /// </summary>
        private void SetFlowLayoutPanel2LabelVisible()
        {
            if (_appendixNameLabel != null)
            {
                _appendixNameLabel.Visible = false;
            }

            foreach (DevComponents.DotNetBar.BaseItem item in _appItemPanel1.Items)
            {
                if (!_appItemGroup2.Contains(item) && item != _appendixNameLabel && item.GetType().Name == "ItemContainer")
                {
                    DevComponents.DotNetBar.ItemContainer ic = (DevComponents.DotNetBar.ItemContainer)item;
                    bool visible = false;
                    foreach (var a in ic.SubItems)
                    {
                        if (a.GetType().Name == "MyCheckBoxPanel")
                        {
                            MyCheckBoxPanel mcp = (MyCheckBoxPanel)a;
                            if (mcp.Visible2)
                            {
                                visible = true;
                                break;
                            }
                        }
                    }

                    {
                        // The index check skips a container at position 0, which has no item
                        // before it.
                        if (_appItemPanel1.Items.IndexOf(item) - 1 > -1 && _appItemPanel1.Items[_appItemPanel1.Items.IndexOf(item) - 1].GetType().Name == "LabelItem")
                        {
                            LabelItem labelX = (LabelItem)_appItemPanel1.Items[_appItemPanel1.Items.IndexOf(item) - 1];
                            labelX.Visible = visible;
                        }

                        if (visible && _appendixNameLabel != null)
                        {
                            _appendixNameLabel.Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the name label on first use with its fixed styling, then sets its text. A label
        /// already in _appItemPanel1 is removed and added back at its old index; otherwise only the
        /// text changes, and the caller must add it, as LoadAppendix does after clearing the panel.
        /// </summary>
        private void SetAppendixNameLabel(string text)
        {
            int index = -1;
            if (_appendixNameLabel != null)
            {
                if (_appItemPanel1.Items.Contains(_appendixNameLabel))
                {
                    index = _appItemPanel1.Items.IndexOf(_appendixNameLabel);
                    _appItemPanel1.Items.Remove(_appendixNameLabel);
                }
            }
            else
            {
                _appendixNameLabel = new LabelItem();
                _appendixNameLabel.BackColor = Color.LightYellow;
                _appendixNameLabel.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
                _appendixNameLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
                _appendixNameLabel.PaddingBottom = 5;
                _appendixNameLabel.PaddingLeft = 5;
                _appendixNameLabel.PaddingRight = 1;
                _appendixNameLabel.PaddingTop = 5;
                _appendixNameLabel.ForeColor = Color.DodgerBlue;
                _appendixNameLabel.SingleLineColor = Color.FromArgb(197, 197, 197);
            }

            _appendixNameLabel.Text = text;

            if (index > -1)
                _appItemPanel1.Items.Add(_appendixNameLabel, index);
        }
        
        #endregion

        #region API

        /// <summary>
        /// Loads a class and shows its specification picker. Data is fetched on a worker while this
        /// method pumps messages with Application.DoEvents, so the caller waits, but input and
        /// other handlers, including ones on this control, can run before the call returns.
        /// </summary>
        public void Refresh(string class_ID, string innerModel, DataLayer2 dataLayer, double doubleInput1Value, double doubleInput2Value, string F_Product_ID, double? newPrice)
        {
            _newPrice = newPrice;
            panelEx1.Visible = true;
            buttonXUpload.Visible = false;
            pictureBoxInsertDiscount.Visible = true;
            labelX5.Visible = true;
            // The handler is detached while each value is set, so setting the initial values does
            // not run doubleInput1_ValueChanged; both inputs share that handler.
            doubleInput1.ValueChanged -= doubleInput1_ValueChanged;
            doubleInput1.Value = doubleInput1Value;
            doubleInput1.ValueChanged += doubleInput1_ValueChanged;
            doubleInput2.ValueChanged -= doubleInput1_ValueChanged;
            doubleInput2.Value = doubleInput2Value;
            doubleInput2.ValueChanged += doubleInput1_ValueChanged;
            // Non-admin users lose buttonItem1 from the add menu; the Contains check lets Refresh
            // be called again without error.
            if (!GlobalDefine.m_DataLayer.CurrentFactoryDTO.IsAdminLogin && buttonXAdd.SubItems.Contains(buttonItem1))
            {
                buttonXAdd.SubItems.Remove(buttonItem1);
            }
            InitializeProperty();
            integerInput1.Value = 1;
            tabControl1.Visible = true;
            panel2.Visible = true;
            _proItemPanel.AutoScrollPosition = new Point(0, 0);
            tabControl1.SelectedTab = tabItem1;
            _dataLayer = dataLayer;

            try
            {
                _t_SupplierDictionary = null;

                DataLayerResult dlResult = DataLayerResult.Success;
                BackgroundWorker bgWorker = new BackgroundWorker();
                // dlResult is captured by the closure and read on this thread only after IsBusy
                // turns false.
                bgWorker.DoWork += delegate
                {
                    dlResult = dataLayer.GetData4ProductSelect2(class_ID);
                };
                bgWorker.RunWorkerAsync();

                while (bgWorker.IsBusy)
                {
                    Application.DoEvents();
                }

                // A failed fetch only shows a toast and returns, leaving the tabs visible and the
                // previous rows in _dsDataSet.
                if (GlobalDefine.CheckResult(dlResult) != DlgCheckResult.Ok)
                {
                    MyMessageBox.ShowToastNotificationAddIcon(this, "很抱歉！无法进行查找，请检查一下网络连接！");
                    return;
                }

                if (dataLayer.DsData4ProductSelect == null)
                {
                    // Caught below, so ExceptionHandler hides the tabs and logs it.
                    throw new Exception("根据ID“" + class_ID + "”获得数据出错。");
                }

                _dsDataSet.Clear();
                _dsDataSet.Merge(dataLayer.DsData4ProductSelect);

                // Keyed by inner model; when several rows share one, the first row in table order
                // wins.
                _productDic.Clear();
                foreach (DataRow dr in _dsDataSet.Tables["T_Product"].Rows)
                {
                    if (!_productDic.ContainsKey(dr["F_InnerModel"].ToString()))
                    {
                        _productDic.Add(dr["F_InnerModel"].ToString(), dr);
                    }
                }

                // Reset before the ID worker starts, so products selected before the IDs arrive
                // are not recorded by InsertPraise.
                _isRealProductID = false;
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += delegate
                {
                    try
                    {
                        DataSet ds;
                        // On a failed result, or an exception that is only logged, the flag stays
                        // false.
                        dlResult = _dataLayer.GetProductIDs(class_ID, out ds);
                        if (GlobalDefine.CheckResult(dlResult) == DlgCheckResult.Ok)
                        {
                            // IDs are copied by row position on the UI thread, which alone reads
                            // and reloads _dsDataSet, so they are used only while it still holds
                            // this class and both tables have the same row count. Otherwise
                            // _isRealProductID stays false and no views are recorded.
                            this.Invoke(new EventHandler(delegate
                            {
                            // The delegate runs when the UI thread next processes messages, such
                            // as at the DoEvents call in the group loop below or after Refresh
                            // returns, and the worker waits for it.
                            if (_T_Class != null && _T_Class.F_Class_ID == class_ID && ds.Tables[0].Rows.Count == _dsDataSet.Tables["T_Product"].Rows.Count)
                            {
                                lock (_isRealProductIDLock)
                                {
                                    // The column may already exist from an earlier merge, since
                                    // DataSet.Clear removes rows but keeps columns.
                                    if (!_dsDataSet.Tables["T_Product"].Columns.Contains("F_Product_ID"))
                                    {
                                        _dsDataSet.Tables["T_Product"].Columns.Add("F_Product_ID", typeof(Guid));
                                    }

                                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                                    {
                                        _dsDataSet.Tables["T_Product"].Rows[i]["F_Product_ID"] = ds.Tables[0].Rows[i]["F_Product_ID"];
                                    }

                                    _isRealProductID = true;
                                }
                            }
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                };
                bw.RunWorkerAsync();

                // More than one T_Class row means the data holds classes besides the selected one,
                // which LoadAppendix lists as accessories.
                if (_dsDataSet.Tables["T_Class"].Rows.Count > 1)
                {
                    tabItem2.Visible = true;
                }
                else
                {
                    tabItem2.Visible = false;
                }

                if (btnShowType1.Checked)
                {
                    tabItemSupplier.Visible = true;
                }

                // Set before any message is pumped again, so the class check in the ID callback
                // compares against this object.
                _T_Class = new T_Class(class_ID, _dsDataSet, _dataLayer);
                tabItemSample.Visible = String.IsNullOrEmpty(_T_Class.F_Sample) ? false : true;

                tabItemPic.Visible = false;
                tabItem3D.Visible = false;
                tabItemSample2.Visible = false;
                tabItemPic2.Visible = false;
                #region 原来

                _proItemPanel.BeginUpdate();
                _proItemPanel.Items.Clear();

                MyRadioButton startRadioButton = null;
                // Each group adds its heading label and a multi-line container of its radio
                // buttons; by default the first button of the first group starts selection.
                foreach (var item1 in _T_Class.T_ClassAppend_List)
                {
                    var container = new DevComponents.DotNetBar.ItemContainer();
                    container.BackgroundStyle.CornerType = eCornerType.Square;
                    container.MultiLine = true;

                    _proItemPanel.Items.Add(item1.LabelItem);

                    foreach (T_ClassAppend_Value item2 in item1.T_ClassAppend_Value_List)
                    {
                        container.SubItems.Add(item2.MyRadioButton);

                        if (startRadioButton == null)
                            startRadioButton = item2.MyRadioButton;
                    }

                    // Pumps messages while the panel fills; the pending product-ID callback can
                    // run here.
                    Application.DoEvents();
                    _proItemPanel.Items.Add(container);
                }

                // A given inner model overrides the default start; if its first part matches no
                // value of the first group, startRadioButton becomes null and no product is
                // selected.
                if (!string.IsNullOrEmpty(innerModel))
                {
                    startRadioButton = SetRadioButtonByInnerModel(innerModel);
                }

                if (startRadioButton != null)
                {
                    // Unchecking first, then attaching the handler and checking makes
                    // CheckedChanged report a checked button even when SetRadioButtonByInnerModel
                    // already checked it; that runs the cascade and the first product search. Only
                    // this button gets the handler here; the handler attaches it to the rest.
                    startRadioButton.Checked = false;
                    startRadioButton.CheckedChanged += radioButton_CheckedChanged4Pro;
                    startRadioButton.Checked = true;
                }

                _proItemPanel.EndUpdate();
                _proItemPanel.Refresh();
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Shows a product with no class data: clears the loaded tables and builds a placeholder
        /// class with an empty ID and a product from Model, ClassName and Price, with no
        /// specifications or accessories. A null Price shows a not-found message for Model; any
        /// other price shows a fixed text with a larger blue symbol.
        /// </summary>
        public void Refresh(string Model, DataLayer2 dataLayer, double doubleInput1Value, double doubleInput2Value, string ClassName, string ManufacturerName, double? Price)
        {
            _newPrice = null;
            SetControlEnable(true);
            panelEx1.Visible = false;
            buttonXUpload.Visible = false;
            pictureBoxInsertDiscount.Visible = false;
            labelX5.Visible = false;

            doubleInput1.ValueChanged -= doubleInput1_ValueChanged;
            doubleInput1.Value = doubleInput1Value;
            doubleInput1.ValueChanged += doubleInput1_ValueChanged;
            doubleInput2.ValueChanged -= doubleInput1_ValueChanged;
            doubleInput2.Value = doubleInput2Value;
            doubleInput2.ValueChanged += doubleInput1_ValueChanged;

            if (!GlobalDefine.m_DataLayer.CurrentFactoryDTO.IsAdminLogin && buttonXAdd.SubItems.Contains(buttonItem1))
            {
                buttonXAdd.SubItems.Remove(buttonItem1);
            }

            InitializeProperty();
            integerInput1.Value = 1;
            panel2.Visible = true;

            _dataLayer = dataLayer;
            _t_SupplierDictionary = null;

            #region 无料号，UGC
            _dsDataSet.Clear();
            _productDic.Clear();

            _T_Class = new T_Class();
            // The empty class ID also makes an ID callback still pending from an earlier class
            // Refresh fail its class check, so it does not write into the cleared table, unless
            // that Refresh was given an empty class ID.
            _T_Class.F_Class_ID = "";
            _T_Class.F_Name = ClassName;
            _T_Class._manufacturerName = ManufacturerName;
            _T_Class._manufacturerName_Full = ManufacturerName;
            
            _currentT_Product = new T_Product();
            _currentT_Product.F_Name = ClassName;
            _currentT_Product.F_Model = Model;
            _currentT_Product.F_InnerModel = "";

            if (Price == null)
            {
                labelX7.SymbolColor = Color.YellowGreen;
                labelX7.SymbolSize = 20f;
                // Models longer than 6 characters are shortened with
                // StringUtils.ConvertShortStr(Model, 10) and the message is split over two lines.
                if (Model.Length > 6)
                    labelX7.Text = "<div style= 'font-size: 9px;'>很抱歉，没有找到与“<b>" + StringUtils.ConvertShortStr(Model, 10) + "</b>”<br />相符的元件！</div>";
                else
                    labelX7.Text = "<div style= 'font-size: 9px;'>很抱歉，没有找到与“<b>" + Model + "</b>”相符的元件！</div>";
            }
            else
            {
                labelX7.SymbolColor = Color.RoyalBlue;
                labelX7.SymbolSize = 50f;
                labelX7.Text = "UGC库，暂无参数！";
            }
            switchButton1.Visible = false;
            switchlabelX.Visible = false;

            // Centres the label horizontally; for a 400-pixel control and a 200-pixel label, Left
            // becomes 100.
            labelX7.Left = (this.Width - labelX7.Width) / 2;


            _currentT_Product.F_Price = Price;
            _currentT_Product.F_Unit = "只";
            _currentT_Product.F_OrderNO = "";
            _currentProductAppendixDictionary = new Dictionary<string, T_ProductAppendix>();

            #region 清理现有Grid内容
            _dsMySupplierDiscountList.Clear();
            // Empties every table of the data layer's DsData4ProductSelect in place, so other code
            // holding that DataLayer2 also sees empty tables.
            if (_dataLayer.DsData4ProductSelect != null)
            {
                foreach (DataTable dt in _dataLayer.DsData4ProductSelect.Tables)
                {
                    dt.Clear();
                }
            }
            #endregion

            _picture = "";
            // Invoke runs the lambda on the thread that owns pictureBox1 and waits for it to
            // finish.
            pictureBox1.Invoke(new EventHandler((e, m) =>
            {
                pictureBox1.Tag = null;
                pictureBox1.Image = Properties.Resources.DefaultPic;
            }));
            // SearchT_ProductByClass passes _isRealProductID and true here; this path passes true
            // and false.
            SetlistViewEx1(true, false);

            #endregion
        }
        #endregion
    }
}
