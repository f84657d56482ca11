/*
 * Manages a picker in which checkbox panels stand for either one product appendix row or a class
 * whose variants are chosen through option dimensions shown as radio buttons. The selected
 * appendices are kept in _currentProductAppendixDictionary, keyed by F_InnerModel.
 * SetAppendixRelations first links the panels into parent and child lists from the comma-separated
 * F_CustomID_Relations values. After that, checking a panel adds its row and reveals the related
 * children, and clicking or checking a panel rebuilds the option area through
 * FillAppFlowLayoutPanel2. Picking a radio value cascades through the later dimensions by
 * prefix-matching inner models built from the values joined with '≌'.
 * SearchT_ProductAppendixByClass then resolves the exact row and updates the selection and the
 * children, with CheckedChanged handlers detached around programmatic changes so they do not
 * re-enter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ErpDataLayer.Entity;
using ProductOption.Entiry;
using HtmlAgilityPack;
using Utils.PagerControls.PagerControl;
using ErpDataLayer;
namespace ScmClient.Components.ProductSelect
{
    public partial class ProductSelectControl : UserControl
    {
        /// <summary>
        /// Handles a panel's checkbox. For an appendix panel it updates the selection and its
        /// children, and for any panel it then rebuilds the option area.
        /// </summary>
        private void checkBox_CheckedChanged4App(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            try
            {
                CheckBoxItem currentCheckBoxItem = e.NewChecked;
                // The sender's parent must be a MyCheckBoxPanel, otherwise the cast throws and the
                // exception goes to ExceptionHandler.
                MyCheckBoxPanel currentMyCheckBoxPanel = (MyCheckBoxPanel)currentCheckBoxItem.Parent;
                T_ProductAppendix currentT_ProductAppendix = currentMyCheckBoxPanel.T_ProductAppendix;
                T_Class currentT_Class = currentMyCheckBoxPanel.T_Class;
                // A class panel has no single row, so it skips straight to filling the option
                // area; its selection is made later through the radio buttons.
                if (currentT_ProductAppendix != null)
                {
                    SetAppendixNameLabel("<b>" + currentT_ProductAppendix.F_Model + "</b>");

                    if ( currentCheckBoxItem.Checked)
                    {
                        // The guard makes a repeated check event a no-op instead of a
                        // duplicate-key exception.
                        if (!_currentProductAppendixDictionary.ContainsKey(currentT_ProductAppendix.F_InnerModel))
                        {
                            _currentProductAppendixDictionary.Add(currentT_ProductAppendix.F_InnerModel, currentT_ProductAppendix);
                        }

                        // Empty entries are dropped, so "A,,B," gives A and B, and an empty
                        // relation string gives an empty list, which hides no appendix child but
                        // leaves every class child without variants.
                        List<String> relationCustomIDList = new List<string>(currentT_ProductAppendix.F_CustomID_Relations.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        foreach (MyCheckBoxPanel childMyCheckBoxPanel in currentMyCheckBoxPanel.ChildCheckBoxList)
                        {
                            if (childMyCheckBoxPanel.T_ProductAppendix != null)
                            {
                                // Appendix children are shown unconditionally, because
                                // SetAppendixRelations only linked them from these same relations.
                                childMyCheckBoxPanel.Visible2 = true;
                            }
                            else if (childMyCheckBoxPanel.T_Class != null)
                            {
                                // A class child offers only the variants of its class whose custom
                                // ID appears in this row's relations. Its ProductInnerModelList is
                                // replaced even when empty, and the panel stays hidden when
                                // nothing matches.
                                List<String> gList = new List<string>();
                               
                                DataRow[] ieDR = _dsDataSet.Tables["T_ProductAppendix"].Select("F_Class_ID = '" + childMyCheckBoxPanel.T_Class.F_Class_ID + "'");
                                foreach (DataRow jDR in ieDR)
                                {
                                    if (relationCustomIDList.Contains(jDR["F_CustomID"].ToString()))
                                    {
                                        gList.Add(jDR["F_InnerModel"].ToString());
                                    }
                                }
                                childMyCheckBoxPanel.T_Class.ProductInnerModelList = gList;
                                if (gList.Count > 0)
                                {
                                    childMyCheckBoxPanel.Visible2 = true;
                                }                              
                            }
                        }
                    }
                    else
                    {
                        if (_currentProductAppendixDictionary.ContainsKey(currentT_ProductAppendix.F_InnerModel))
                        {
                            _currentProductAppendixDictionary.Remove(currentT_ProductAppendix.F_InnerModel);
                        }

                        // Unchecking each child fires that child's own handler, so the clearing
                        // cascades down the whole subtree.
                        foreach (MyCheckBoxPanel childMyCheckBoxPanel in currentMyCheckBoxPanel.ChildCheckBoxList)
                        {
                            childMyCheckBoxPanel.Visible2 = false;
                            childMyCheckBoxPanel.CheckBoxItem.Checked = false;
                        }
                    }

                    SetFlowLayoutPanel2LabelVisible();
                    SetlistViewEx1(true,false);    

                }

                // This runs after any child handlers, each of which rebuilt the option area for
                // itself, so the area finally shows the panel the user touched.
                FillAppFlowLayoutPanel2(currentMyCheckBoxPanel, true);
            }
            catch (Exception eX)
            {
                ExceptionHandler(eX);
            }
            
        }

        /// <summary>
        /// Reads the panels currently in _appItemPanel1, so it must run after they are added. Each
        /// panel is indexed by custom ID, and each listed relation is then turned into a
        /// ParentCheckBox link and a ChildCheckBoxList entry.
        /// </summary>
        private void SetAppendixRelations()
        {
            Dictionary<string, MyCheckBoxPanel> appendixDictionary = new Dictionary<string, MyCheckBoxPanel>();
            foreach (BaseItem item in _appItemPanel1.Items)
            {
                // Types are compared by exact runtime name, so subclasses of these types are not
                // visited.
                if (item.GetType().Name == "ItemContainer")
                {
                    ItemContainer itemContainers = (ItemContainer)item;
                    foreach (BaseItem innerItem in itemContainers.SubItems)
                    {
                        if (innerItem.GetType().Name == "MyCheckBoxPanel")
                        {
                            MyCheckBoxPanel currentMyCheckBoxPanel = (MyCheckBoxPanel)innerItem;
                            if (currentMyCheckBoxPanel.T_ProductAppendix != null)
                            {
                                // Custom IDs must be unique across all panels and class rows,
                                // because Dictionary.Add throws on a repeated key and that stops
                                // the linking.
                                appendixDictionary.Add(currentMyCheckBoxPanel.T_ProductAppendix.F_CustomID, currentMyCheckBoxPanel);
                            }
                            else if (currentMyCheckBoxPanel.T_Class != null)
                            {
                                // A class panel is registered under the custom ID of every row of
                                // its class, so a relation naming any variant resolves to that one
                                // class panel.
                                DataRow[] iDr = _dsDataSet.Tables["T_ProductAppendix"].Select("F_Class_ID = '" + currentMyCheckBoxPanel.T_Class.F_Class_ID + "'");
                                foreach (DataRow dr in iDr)
                                {
                                    appendixDictionary.Add(dr["F_CustomID"].ToString(), currentMyCheckBoxPanel);
                                }
                            }
                        }
                    }
                }
            }
            // A class panel appears here once per key, so its block runs several times; the
            // Contains checks keep its child list free of repeats.
            foreach (KeyValuePair<string, MyCheckBoxPanel> keyValuePair in appendixDictionary)
            {
                if (keyValuePair.Value.T_ProductAppendix != null)
                {
                    List<String> relationCustomIDList = new List<string>(keyValuePair.Value.T_ProductAppendix.F_CustomID_Relations.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    foreach (string childF_CustomID in relationCustomIDList)
                    {
                        if (appendixDictionary.ContainsKey(childF_CustomID))
                        {
                            // ParentCheckBox is overwritten, so when several panels relate to one
                            // child, each lists it as a child but the last one enumerated becomes
                            // its parent.
                            appendixDictionary[childF_CustomID].ParentCheckBox = keyValuePair.Value;
                            if (!keyValuePair.Value.ChildCheckBoxList.Contains(appendixDictionary[childF_CustomID]))
                            {
                                keyValuePair.Value.ChildCheckBoxList.Add(appendixDictionary[childF_CustomID]);
                            }
                        }
                    }
                }
                else if (keyValuePair.Value.T_Class != null)
                {
                    // For a class panel, the relations of each of its rows are read, and the
                    // looked-up parent for a row's own custom ID is the class panel itself.
                    DataRow[] iDr = _dsDataSet.Tables["T_ProductAppendix"].Select("F_Class_ID = '" + keyValuePair.Value.T_Class.F_Class_ID + "'");
                    foreach (DataRow dr in iDr)
                    {
                        List<String> relationCustomIDList = new List<string>(dr["F_CustomID_Relations"].ToString().Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        if (appendixDictionary.ContainsKey(dr["F_CustomID"].ToString()))
                        {
                            foreach (string childF_CustomID in relationCustomIDList)
                            {
                                if (appendixDictionary.ContainsKey(childF_CustomID))
                                {
                                    appendixDictionary[childF_CustomID].ParentCheckBox = appendixDictionary[dr["F_CustomID"].ToString()];
                                    if (!appendixDictionary[dr["F_CustomID"].ToString()].ChildCheckBoxList.Contains(appendixDictionary[childF_CustomID]))
                                    {
                                        appendixDictionary[dr["F_CustomID"].ToString()].ChildCheckBoxList.Add(appendixDictionary[childF_CustomID]);
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Clicking a panel's text shows that panel's options without treating the click as a
        /// check.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                ButtonItem currentButtonItem = (ButtonItem)sender;

                MyCheckBoxPanel currentMyCheckBoxPanel = (MyCheckBoxPanel)currentButtonItem.Parent;

                if (currentMyCheckBoxPanel.T_ProductAppendix != null)
                {

                    // The label shows the button text, while the check handler shows F_Model.
                    SetAppendixNameLabel("<b>" + currentButtonItem.Text + "</b>");

                }

                FillAppFlowLayoutPanel2(currentMyCheckBoxPanel, false);
                _appItemPanel1.Refresh();
            }
            catch (Exception eX)
            {
                ExceptionHandler(eX);
            }

        }

        /// <summary>
        /// Iterating backward keeps the indexes passed to RemoveAt valid. Only items recorded in
        /// _appItemGroup2 are removed, and everything else in the panel stays.
        /// </summary>
        private void ResetAppItemPanel1()
        {
            for (int i = _appItemPanel1.Items.Count - 1; i > -1; i--)
            {
                if (_appItemGroup2.Contains(_appItemPanel1.Items[i]))
                {
                    _appItemGroup2.Remove(_appItemPanel1.Items[i]);
                    _appItemPanel1.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Records the item in _appItemGroup2 so the next reset can remove it, and the Contains
        /// guard keeps an item from being added twice.
        /// </summary>
        private void AddItem2AppItemPanel1(BaseItem item)
        {
            if (!_appItemGroup2.Contains(item))
            {
                _appItemGroup2.Add(item);
                _appItemPanel1.Items.Add(item);
            }
        }


        /// <summary>
        /// Rebuilds the option area for one panel and checks a default in the first dimension. That
        /// check triggers the cascade through the later dimensions.
        /// </summary>
        private void FillAppFlowLayoutPanel2(MyCheckBoxPanel myCheckBoxPanel, bool byCheck)
        {
            ResetAppItemPanel1();


            T_Class t_Class = myCheckBoxPanel.T_Class;

            // An appendix panel has no dimensions, so the area is just left empty.
            if (t_Class == null)
            {
                _appItemPanel1.Refresh();
                return;
            }
            else
            {
                MyRadioButton currentRadioButton = null;
                int labelItemIndex = 0;
                // Each T_ClassAppend is one dimension, shown as its label followed by a multi-line
                // container of its value buttons.
                foreach (T_ClassAppend t_ClassAppend in t_Class.T_ClassAppend_List)
                {

                    ItemContainer itemContainer = new ItemContainer()
                    {
                        BackgroundStyle = { CornerType = eCornerType.Square },
                        MultiLine = true
                    };

                    AddItem2AppItemPanel1(t_ClassAppend.LabelItem);


                    foreach (T_ClassAppend_Value t_ClassAppend_Value in t_ClassAppend.T_ClassAppend_Value_List)
                    {
                        // Only the first dimension is filtered here. A value is offered only if
                        // some inner model starts with the value plus '≌', so with
                        // ["S≌Red≌","M≌Blue≌"] the values S and M are added and L is not. Later
                        // dimensions are narrowed by the cascade.
                        if (labelItemIndex == 0)
                        {

                            bool findFlag = false;
                            foreach (string f in t_Class.ProductInnerModelList)
                            {
                                if (f.StartsWith(t_ClassAppend_Value.F_Value + '≌'))
                                {
                                    findFlag = true;
                                    break;
                                }
                            }
                            if (findFlag)
                            {
                                itemContainer.SubItems.Add(t_ClassAppend_Value.MyRadioButton);

                                t_ClassAppend_Value.MyRadioButton.MyCheckBoxPanel = myCheckBoxPanel;
                                // The first offered value is the default.
                                if (currentRadioButton == null)
                                {
                                    currentRadioButton = t_ClassAppend_Value.MyRadioButton;
                                }


                            }
                        }
                        else
                        {
                            itemContainer.SubItems.Add(t_ClassAppend_Value.MyRadioButton);

                            t_ClassAppend_Value.MyRadioButton.MyCheckBoxPanel = myCheckBoxPanel;
                        }
                    }
                    AddItem2AppItemPanel1(itemContainer);

                    // An offered button that is already checked overrides the default, so a
                    // previous choice survives the rebuild.
                    if (labelItemIndex == 0)
                    {
                        foreach (BaseItem innerItem in itemContainer.SubItems)
                        {
                            if (innerItem.GetType().Name == "MyRadioButton")
                            {
                                MyRadioButton innerRadioButton = (MyRadioButton)innerItem;
                                if (innerRadioButton.Checked)
                                {
                                    currentRadioButton = innerRadioButton;
                                    break;
                                }
                            }
                        }
                    }


                    labelItemIndex++;
                }

                // The button is null when the first dimension offered nothing or the class has no
                // dimensions; then only labels are shown and no cascade runs.
                if (currentRadioButton != null)
                {
                    // Restores the name of the variant last resolved for this panel.
                    if (!string.IsNullOrEmpty(myCheckBoxPanel.CurrentF_InnerModel))
                    {
                        DataRow[] dr1 = _dsDataSet.Tables["T_ProductAppendix"].Select("F_InnerModel = '" + myCheckBoxPanel.CurrentF_InnerModel + "'");
                        if (dr1.Length > 0)
                        {
                            T_ProductAppendix t_ProductAppendix = new T_ProductAppendix(dr1[0]);
                            SetAppendixNameLabel("<b>" + t_ProductAppendix.F_Model + "</b>");
                        }
                        
                    }


                    
                    // With byCheck, the button is forced off while detached, so the next line is a
                    // real change from unchecked to checked and radioButton_CheckedChanged4App
                    // re-derives the later dimensions.
                    currentRadioButton.CheckedChanged -= this.radioButton_CheckedChanged4App;
                    if (byCheck)
                    {
                        currentRadioButton.Checked = false;
                        
                    }
                    currentRadioButton.CheckedChanged += this.radioButton_CheckedChanged4App; 
                    currentRadioButton.Checked = true;


                }
                _appItemPanel1.Refresh();
            }
        }


        /// <summary>
        /// Handles a radio value in a class dimension.
        /// </summary>
        private void radioButton_CheckedChanged4App(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            try
            {
                MyRadioButton myRadioButton = (MyRadioButton)e.NewChecked;
                // Unchecking the previously chosen button also raises this event, and that event
                // is ignored.
                if (!myRadioButton.Checked)
                {
                    return;
                }

                SetClassAppendRelation4App(myRadioButton, myRadioButton.T_ClassAppend.T_Class.T_ClassAppendArrayBySpecificationOrder);
                _appItemPanel1.Refresh();
            }
            catch (Exception eX)
            {
                ExceptionHandler(eX);
            }
        }

        /// <summary>
        /// Cascades a click. Earlier dimensions keep or get a checked value, and the later ones are
        /// narrowed to values that still lead to an existing inner model. For example, with
        /// dimensions Size and Color, clicking M gives the key "M≌", Color is filtered by "M≌", and
        /// the final key "M≌Blue≌" is searched.
        /// </summary>
        private void SetClassAppendRelation4App(MyRadioButton myRadioButton, T_ClassAppend[] classAppendArrayBySpecificationOrder)
        {
            // Labels are made visible again because an earlier cascade may have hidden them, and
            // handlers are detached so the programmatic checks below do not re-enter.
            foreach (T_ClassAppend t_ClassAppend in classAppendArrayBySpecificationOrder)
            {


                t_ClassAppend.LabelItem.Visible = true;
                foreach (T_ClassAppend_Value t_ClassAppend_Value in t_ClassAppend.T_ClassAppend_Value_List)
                {
                    t_ClassAppend_Value.MyRadioButton.CheckedChanged -= this.radioButton_CheckedChanged4App;
                }


            }

            string key = "";
            int tmpIndex = 0;
            foreach (T_ClassAppend t_ClassAppend in classAppendArrayBySpecificationOrder)
            {
                MyRadioButton chosenRb = null;
                bool isClickedDimension = false;
                foreach (T_ClassAppend_Value t_ClassAppend_Value in t_ClassAppend.T_ClassAppend_Value_List)
                {
                    if (t_ClassAppend_Value.MyRadioButton == myRadioButton)
                    {
                        isClickedDimension = true;
                        break;

                    }
                    // chosenRb becomes the first checked button, or the first button when none is
                    // checked. It is only used for dimensions before the clicked one.
                    if (chosenRb == null)
                    {
                        chosenRb = t_ClassAppend_Value.MyRadioButton;
                    }
                    if (t_ClassAppend_Value.MyRadioButton.Checked == true)
                    {
                        chosenRb = t_ClassAppend_Value.MyRadioButton;
                        break;
                    }
                }

                // At the clicked dimension, tmpIndex is the index of the next dimension, so the
                // copy below holds only the later ones.
                tmpIndex++;



                if (isClickedDimension)
                {
                    key += myRadioButton.T_ClassAppend_Value.F_Value + '≌';


                    // When the clicked dimension is the last one, nothing is narrowed.
                    if (classAppendArrayBySpecificationOrder.Length - tmpIndex > 0)
                    {
                        T_ClassAppend[] classAppendArrayBySpecificationOrder1 = new T_ClassAppend[classAppendArrayBySpecificationOrder.Length - tmpIndex];
                        for (int index1 = tmpIndex; index1 < classAppendArrayBySpecificationOrder.Length; index1++)
                        {
                            classAppendArrayBySpecificationOrder1[index1 - tmpIndex] = classAppendArrayBySpecificationOrder[index1];
                        }
                        SetClassAppendRelation4App(key, classAppendArrayBySpecificationOrder1);
                    }

                    break;
                }


                else
                {
                    // Every dimension before the clicked one is forced to have a checked value, so
                    // the key has one segment per dimension.
                    if (!chosenRb.Checked)
                    {
                        chosenRb.Checked = true;
                    }

                    key += chosenRb.T_ClassAppend_Value.F_Value + '≌';
                }
            }


            // The key is rebuilt from whatever is checked after narrowing. A dimension cleared by
            // the narrowing adds nothing, so its key is shorter and can fail to match.
            key = "";
            foreach (T_ClassAppend t_ClassAppend in classAppendArrayBySpecificationOrder)
            {
                foreach (T_ClassAppend_Value t_ClassAppend_Value in t_ClassAppend.T_ClassAppend_Value_List)
                {
                    // Handlers are reattached to every button in the dimensions passed in.
                    t_ClassAppend_Value.MyRadioButton.CheckedChanged += this.radioButton_CheckedChanged4App;

                    if (t_ClassAppend_Value.MyRadioButton.Checked)
                    {

                        key += t_ClassAppend_Value.F_Value + '≌';
                    }
                }


            }
            // The search matches only when F_InnerModel equals the whole key, including the
            // trailing '≌'.
            SearchT_ProductAppendixByClass(key, myRadioButton);

        }

        /// <summary>
        /// Narrows the first dimension in the array to values continuing the key, checks one, and
        /// recurses on the rest. The array must be non-empty, and the key holds the earlier values,
        /// each followed by '≌'.
        /// </summary>
        private void SetClassAppendRelation4App(string key, T_ClassAppend[] classAppendArrayBySpecificationOrder)
        {

            MyRadioButton chosenRB = null;
            MyRadioButton firstFittingRB = null;
            foreach (T_ClassAppend_Value t_ClassAppend_Value in classAppendArrayBySpecificationOrder[0].T_ClassAppend_Value_List)
            {

                bool findFlag = false;
                // Matching uses the inner model list of the first dimension's class.
                foreach (string f in classAppendArrayBySpecificationOrder[0].T_Class.ProductInnerModelList)
                {
                    if (f.StartsWith(key + t_ClassAppend_Value.F_Value + '≌'))
                    {
                        findFlag = true;
                        break;
                    }
                }
                t_ClassAppend_Value.MyRadioButton.Visible2 = findFlag;

                // chosenRB is the first button, replaced by the last checked one; it need
                // not be visible. firstFittingRB is the first visible button.
                if (chosenRB == null)
                {
                    chosenRB = t_ClassAppend_Value.MyRadioButton;

                }
                if (t_ClassAppend_Value.MyRadioButton.Checked == true)
                {
                    chosenRB = t_ClassAppend_Value.MyRadioButton;

                }
                if (findFlag && firstFittingRB == null)
                {
                    firstFittingRB = t_ClassAppend_Value.MyRadioButton;
                }

            }




            // When no value continues the key, this dimension and all later ones are hidden and
            // unchecked, and the recursion stops.
            if (firstFittingRB == null)
            {
                foreach (T_ClassAppend t_ClassAppend in classAppendArrayBySpecificationOrder)
                {
                    t_ClassAppend.LabelItem.Visible = false;
                    foreach (T_ClassAppend_Value t_ClassAppend_Value in t_ClassAppend.T_ClassAppend_Value_List)
                    {

                        t_ClassAppend_Value.MyRadioButton.Visible2 = false;
                        t_ClassAppend_Value.MyRadioButton.Checked = false;

                    }
                }

                return;
            }
            else
            {
                // The previous choice is kept if it still fits, otherwise the first fitting value
                // is used.
                if (chosenRB.Visible2)
                {
                    firstFittingRB = chosenRB;

                }


                // Unchecking first leaves only one button checked when the two differ; when they
                // are the same button, the next line checks it again.
                chosenRB.Checked = false;

                firstFittingRB.Checked = true;
                if (classAppendArrayBySpecificationOrder.Length > 1)
                {
                    T_ClassAppend[] newClassAppendArrayBySpecificationOrder = new T_ClassAppend[classAppendArrayBySpecificationOrder.Length - 1];
                    for (int index1 = 1; index1 < classAppendArrayBySpecificationOrder.Length; index1++)
                    {
                        newClassAppendArrayBySpecificationOrder[index1 - 1] = classAppendArrayBySpecificationOrder[index1];
                    }
                    // For example, the key "M≌" plus Blue gives "M≌Blue≌" for the following
                    // dimension.
                    SetClassAppendRelation4App(key + firstFittingRB.T_ClassAppend_Value.F_Value + '≌', newClassAppendArrayBySpecificationOrder);
                }



            }
        }

        /// <summary>
        /// Resolves the variant built from the radio buttons and makes it the selection for that
        /// button's panel. It also refreshes which children are visible.
        /// </summary>
        private void SearchT_ProductAppendixByClass(string F_InnerModel, MyRadioButton myRadioButton)
        {
            DataRow[] iDr = _dsDataSet.Tables["T_ProductAppendix"].Select("F_InnerModel = '" + F_InnerModel + "'");
            T_ProductAppendix currentT_ProductAppendix = null;
            if (iDr.Length > 0)
            {
                currentT_ProductAppendix = new T_ProductAppendix(iDr[0]);


            }
            else
            {
                // With no exact match, the label, the selection and CurrentF_InnerModel all stay
                // as they were.
                return;
            }

            SetAppendixNameLabel("<b>" + currentT_ProductAppendix.F_Model + "</b>");

            // Every variant of the same class is removed first, so at most one variant per class
            // stays selected.
            iDr = _dsDataSet.Tables["T_ProductAppendix"].Select("F_Class_ID = '" + currentT_ProductAppendix.F_Class_ID + "'");
            foreach (DataRow dr in iDr)
            {
                if (_currentProductAppendixDictionary.ContainsKey(dr["F_InnerModel"].ToString()))
                {
                    _currentProductAppendixDictionary.Remove(dr["F_InnerModel"].ToString());
                }
            }

            MyCheckBoxPanel myCheckBoxPanel = (MyCheckBoxPanel)myRadioButton.MyCheckBoxPanel;
            myCheckBoxPanel.CurrentF_InnerModel = F_InnerModel;
            // The variant is added to the selection only while its panel is checked; otherwise it
            // is just remembered in CurrentF_InnerModel.
            if (myCheckBoxPanel.CheckBoxItem.Checked)
            {
                if (!_currentProductAppendixDictionary.ContainsKey(F_InnerModel))
                {
                    _currentProductAppendixDictionary.Add(F_InnerModel, currentT_ProductAppendix);
                }

                List<String> relationCustomIDList = new List<string>(currentT_ProductAppendix.F_CustomID_Relations.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                foreach (MyCheckBoxPanel childMyCheckBoxPanel in myCheckBoxPanel.ChildCheckBoxList)
                {
                    if (childMyCheckBoxPanel.T_ProductAppendix != null)
                    {
                        // Detached so the child's own handler does not run and rebuild the option
                        // area for the child; its list entry is removed here instead, and its
                        // children are cleared below.
                        childMyCheckBoxPanel.CheckBoxItem.CheckedChanged -= this.checkBox_CheckedChanged4App;
                        childMyCheckBoxPanel.CheckBoxItem.Checked = false;
                        childMyCheckBoxPanel.CheckBoxItem.CheckedChanged += this.checkBox_CheckedChanged4App;

                        if (_currentProductAppendixDictionary.ContainsKey(childMyCheckBoxPanel.T_ProductAppendix.F_InnerModel))
                        {
                            _currentProductAppendixDictionary.Remove(childMyCheckBoxPanel.T_ProductAppendix.F_InnerModel);
                        }

                        // Visibility now follows the relations of the newly resolved variant,
                        // which can differ from those of the previous one.
                        if (relationCustomIDList.Contains(childMyCheckBoxPanel.T_ProductAppendix.F_CustomID))
                        {
                            childMyCheckBoxPanel.Visible2 = true;
                        }
                        else
                        {
                            childMyCheckBoxPanel.Visible2 = false;

                        }
                    }
                    else if (childMyCheckBoxPanel.T_Class != null)
                    {
                        // As above, it is detached so the class child's handler does not rebuild
                        // the option area.
                        childMyCheckBoxPanel.CheckBoxItem.CheckedChanged -= this.checkBox_CheckedChanged4App;
                        childMyCheckBoxPanel.CheckBoxItem.Checked = false;
                        childMyCheckBoxPanel.CheckBoxItem.CheckedChanged += this.checkBox_CheckedChanged4App;



                        // Drops any variant of the class child that was selected, since the child
                        // has just been unchecked.
                        iDr = _dsDataSet.Tables["T_ProductAppendix"].Select("F_Class_ID = '" + childMyCheckBoxPanel.T_Class.F_Class_ID + "'");
                        foreach (DataRow dr in iDr)
                        {
                            if (_currentProductAppendixDictionary.ContainsKey(dr["F_InnerModel"].ToString()))
                            {
                                _currentProductAppendixDictionary.Remove(dr["F_InnerModel"].ToString());
                            }
                        }

                        // Recomputes the variants this class child offers from the new relations.
                        List<string> hList = new List<string>();

                        iDr = _dsDataSet.Tables["T_ProductAppendix"].Select("F_Class_ID = '" + childMyCheckBoxPanel.T_Class.F_Class_ID + "'");
                        foreach (DataRow dr in iDr)
                        {
                            if (relationCustomIDList.Contains(dr["F_CustomID"].ToString()))
                            {
                                hList.Add(dr["F_InnerModel"].ToString());
                            }
                        }

                        childMyCheckBoxPanel.T_Class.ProductInnerModelList = hList;

                        if (hList.Count > 0)
                        {
                            childMyCheckBoxPanel.Visible2 = true;
                        }
                        else
                        {
                            childMyCheckBoxPanel.Visible2 = false;
                        }
                    }

                    // The child was unchecked without its handler, so its own children are
                    // cleared here; their handlers stay attached and carry this further down.
                    foreach (MyCheckBoxPanel grandchildMyCheckBoxPanel in childMyCheckBoxPanel.ChildCheckBoxList)
                    {
                        grandchildMyCheckBoxPanel.Visible2 = false;
                        grandchildMyCheckBoxPanel.CheckBoxItem.Checked = false;
                    }

                }

            }
            else
            {
                // Handlers stay attached here, so each child's own handler carries the clearing
                // down its subtree.
                foreach (MyCheckBoxPanel childMyCheckBoxPanel in myCheckBoxPanel.ChildCheckBoxList)
                {
                    childMyCheckBoxPanel.Visible2 = false;
                    childMyCheckBoxPanel.CheckBoxItem.Checked = false;
                }
            }
            // Runs after a successful match whether or not the panel is checked.
            SetFlowLayoutPanel2LabelVisible();
            SetlistViewEx1(true, false);
        }
    }
}
