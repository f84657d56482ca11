/*
 * Event handlers and helpers for the product selection control cover discount entry, agree and
 * disagree price votes, praise counts and likers, context menus on the supplier and replacement
 * trees, quantity input formatting, layout on resize, and the CAD drawing tool button. Each data
 * call goes through _dataLayer, and each insert is passed the member kind from GetUserType. Count
 * read-backs run on BackgroundWorker instances and write to labels through Invoke; several of them
 * start only while panel3 is visible. The handlers read the current class and product from
 * _T_Class and _currentT_Product, so both must be set first. UpdateProductID overwrites the
 * product ID in place while it keeps the message loop running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ScmClient.Components.ProductSelect.ProductViewControls;
using DevComponents.DotNetBar;
using System.Threading;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System.IO;
using System.Drawing;
using Dq123DataLayer;
using Velnera.Common;
using Velnera.Utils;
namespace ScmClient.Components.ProductSelect
{
    public partial class ProductSelectControl : UserControl
    {
        /// <summary>
        /// Opens the discount dialog with the class name filled in. For any member kind other than
        /// 2, the nickname is filled in and locked, and the mobile number stays editable only when
        /// it is blank.
        /// </summary>
        private void pictureBoxInsertDiscount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmInsertDiscount frmInsert = new frmInsertDiscount(_dataLayer);
            frmInsert.textBoxX1.Text = _T_Class.F_Name;
            if (GetUserType() != 2)
            {
                frmInsert.textBoxX4.Text = _dataLayer.CurrentMemberDTO.F_NickName == null ? "" : _dataLayer.CurrentMemberDTO.F_NickName;
                frmInsert.textBoxX4.Enabled = false;
                frmInsert.textBoxX5.Text = _dataLayer.CurrentMemberDTO.F_Mobile == null ? "" : _dataLayer.CurrentMemberDTO.F_Mobile;
                if (string.IsNullOrEmpty(frmInsert.textBoxX5.Text))
                {
                    frmInsert.textBoxX5.Enabled = true;
                }
                else
                {
                    frmInsert.textBoxX5.Enabled = false;
                }
                frmInsert.linkLabel1.Visible = true;
            }
            if (frmInsert.ShowDialog(this) == DialogResult.OK)
            {
                // When checkBoxX1 is checked, the class ID is sent as an empty string instead of
                // _T_Class.F_Class_ID. Both inputs are divided by 100, so an entry of 85 is sent
                // as 0.85.
                DataLayerResult iRet = _dataLayer.InsertDiscount(_T_Class.F_Manufacturer_ID, frmInsert.checkBoxX1.Checked ? "" : _T_Class.F_Class_ID,
                    (double)frmInsert.doubleInput1.Value / 100, (double)frmInsert.doubleInput2.Value / 100, frmInsert.textBoxX4.Text, frmInsert.textBoxX5.Text, _dataLayer.CurrentMemberDTO.F_Tenant_ID.ToString(), _dataLayer.CurrentMemberDTO.F_Member_ID.ToString(), null, GetUserType());

                if (iRet == DataLayerResult.Success)
                {
                    try
                    {
                        // DoWork only marshals Refresh back through Invoke, so the reload itself
                        // runs on the control's thread. The completion handler does nothing.
                        var workThread = new BackgroundWorker();
                        workThread.DoWork += delegate (object sender2, DoWorkEventArgs e2)
                        {
                            this.Invoke(new EventHandler(delegate (object dr, EventArgs m)
                            {
                                Refresh(_T_Class.F_Class_ID, _currentT_Product.F_InnerModel, _dataLayer);
                            }));
                        };
                        workThread.RunWorkerCompleted += (subSender, subE) =>
                        {
                        };
                        workThread.RunWorkerAsync();
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
            }
        }
        /// <summary>
        /// 支持折扣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelXPriceVoteAgree_Click(object sender, EventArgs e)
        {
            int iOperationFlag;
            // Sends an agree vote stamped with the local time as "yyyy-MM-dd HH:mm:ss" text. An
            // operation flag of -2 shows the repeat-click toast instead of reloading the counts.
            if (_dataLayer.InsertPriceVote(_currentT_Product.F_Product_ID, true, "",
                _dataLayer.CurrentMemberDTO.F_Tenant_ID.ToString(),
                _dataLayer.CurrentMemberDTO.F_Member_ID.ToString(),
                null, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 0, GetUserType(), out iOperationFlag) == DataLayerResult.Success)
            {
                if (iOperationFlag == -2)//不要重复点击
                {
                    //提示 toastNotification1
                    MyMessageBox.ShowToastNotification4Center(this, "请不要重复点击！");
                }
                else
                    GetPriceVoteStatistics();
            }
        }
        /// <summary>
        /// 反对折扣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelXPriceVoteDisagree_Click(object sender, EventArgs e)
        {
            // A disagree vote needs the reason text from the dialog, and cancelling the dialog
            // sends nothing. The operation flag is not checked here, so the counts reload after
            // any successful call.
            frmPriceVoteDisagree frm = new frmPriceVoteDisagree();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                int iOperationFlag;
                if (_dataLayer.InsertPriceVote(_currentT_Product.F_Product_ID, false, frm.textBoxX1.Text,
                    _dataLayer.CurrentMemberDTO.F_Tenant_ID.ToString(),
                    _dataLayer.CurrentMemberDTO.F_Member_ID.ToString(),
                    null, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 0, GetUserType(), out iOperationFlag) == DataLayerResult.Success)
                {
                    GetPriceVoteStatistics();
                }
            }
        }
        /// <summary>
        /// Returns 0 when LoginId is non-blank after trimming. Otherwise it returns 2 when
        /// SubLoginId equals "demo" ignoring case, and 1 in every other case. For example, LoginId
        /// "  " with SubLoginId "Demo" gives 2.
        /// </summary>
        public int GetUserType()
        {
            //0正式会员
            //1个人会员
            //2临时会员

            int iUserType = 0;
            if (_dataLayer.CurrentBaseUserDTO.LoginId.Trim() == "")
            {
                if (_dataLayer.CurrentBaseUserDTO.SubLoginId.ToLower() == "demo")
                {
                    iUserType = 2;
                }
                else
                {
                    iUserType = 1;
                }
            }
            return iUserType;
        }
        /// <summary>
        /// Reads the agree and disagree totals on a worker and shows them as "(n)". Nothing is
        /// fetched while panel3 is hidden.
        /// </summary>
        private void GetPriceVoteStatistics()
        {
            try
            {
                var workThread = new BackgroundWorker();
                workThread.DoWork += delegate (object sender, DoWorkEventArgs e)
                {
                    DataSet ds;
                    _dataLayer.GetPriceVoteStatistics(_currentT_Product.F_Product_ID, out ds);
                    e.Result = ds;
                };
                workThread.RunWorkerCompleted += (subSender, subE) =>
                {
                    labelXPriceVoteAgree.Invoke(new EventHandler(delegate (object e, EventArgs m)
                    {
                        // Both labels are reset to "(0)" first, so a null result or an empty first
                        // table leaves them at zero. A row holding 3 and 1 shows "(3)" and "(1)".
                        labelXPriceVoteAgree.Text = "(0)";
                        labelXPriceVoteDisagree.Text = "(0)";
                        if (subE.Result != null)
                        {
                            DataSet ds = (DataSet)subE.Result;
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // The counts are read with int.Parse on the column text, so these
                                // columns must hold integer text.
                                labelXPriceVoteAgree.Text = "(" + int.Parse(ds.Tables[0].Rows[0]["F_AgreeCount"].ToString()) + ")";
                                labelXPriceVoteDisagree.Text = "(" + int.Parse(ds.Tables[0].Rows[0]["F_DisagreeCount"].ToString()) + ")";
                            }
                        }
                    }));
                };
                if (panel3.Visible)
                    workThread.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        private void labelXPraise_Click(object sender, EventArgs e)
        {
            int iOperationFlag;
            // Works like the agree vote: a flag of -2 shows the repeat-click toast, and any other
            // flag reloads the praise figures for the current product.
            if (_dataLayer.InsertPraise(_currentT_Product.F_Product_ID, _dataLayer.CurrentMemberDTO.F_Tenant_ID.ToString(), _dataLayer.CurrentMemberDTO.F_Member_ID.ToString(),
                null, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 0, GetUserType(), out iOperationFlag) == DataLayerResult.Success)
            {
                if (iOperationFlag == -2)//不要重复点击
                {
                    //提示 toastNotification1
                    MyMessageBox.ShowToastNotification4Center(this, "请不要重复点击！");
                }
                else
                    GetPraiseStatistics(_currentT_Product.F_Product_ID);
            }
        }
        /// <summary>
        /// Starts two independent workers for one product. The first reads the praise count and
        /// updates labelXPraise and labelX5. The second calls GetPraiseUsers with 5 and puts the
        /// returned nicknames into the tooltip of labelXPraise. The count worker always starts; the
        /// nickname worker starts only while panel3 is visible.
        /// </summary>
        private void GetPraiseStatistics(string F_Product_ID)
        {
            try
            {
                //20150210BugID3806
                Monitor.Enter(this);
                // The lock taken above covers only building and starting the workers. Because
                // finally releases it right after RunWorkerAsync returns, it does not span the
                // worker bodies or their callbacks.
                DataLayerResult dlResult = DataLayerResult.Success;
                var workThread1 = new BackgroundWorker();
                workThread1.DoWork += delegate (object sender, DoWorkEventArgs e)
                {
                    int likecount = 0;
                    // dlResult is captured by both closures. The completion handler reads it after
                    // DoWork has assigned it.
                    dlResult = _dataLayer.GetPraiseStatistics(F_Product_ID, out likecount);
                    e.Result = likecount;
                };
                workThread1.RunWorkerCompleted += (subSender, subE) =>
                {
                    // A failed result shows the network toast and leaves the labels unchanged. The
                    // labels are also left unchanged when _IsCadPort is set or the result is null.
                    if (GlobalDefine.CheckResult(dlResult) != DlgCheckResult.Ok)
                    {
                        MyMessageBox.ShowToastNotificationAddIcon(this, "很抱歉！无法进行查找，请检查一下网络连接！");
                    }
                    else if (subE.Result != null && !_IsCadPort)//20151027CAD没有加载
                    {
                        try
                        {
                            labelXPraise.Invoke(new EventHandler(delegate (object e, EventArgs m)
                            {
                                labelXPraise.Text = "喜欢(" + int.Parse(subE.Result.ToString()) + ")";
                            }));
                            labelX5.Invoke(new EventHandler(delegate (object e, EventArgs m)
                            {
                                // A count of 12 gives the markup "(<font
                                // color=\"#ec7c22\">12</font>次查看)" and makes labelX5 visible. A
                                // count of 0 hides it.
                                labelX5.Text = "(<font color=\"#ec7c22\">" + int.Parse(subE.Result.ToString()) + "</font>次查看)";
                                labelX5.Visible = int.Parse(subE.Result.ToString()) > 0;
                                labelX5.Update();
                            }));
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    }
                };
                workThread1.RunWorkerAsync();

                var workThread = new BackgroundWorker();
                workThread.DoWork += delegate (object sender, DoWorkEventArgs e)
                {
                    DataSet ds;
                    _dataLayer.GetPraiseUsers(F_Product_ID, 5, out ds);
                    e.Result = ds;
                };
                workThread.RunWorkerCompleted += (subSender, subE) =>
                {
                    labelXPraise.Invoke(new EventHandler(delegate (object e, EventArgs m)
                    {
                        // The tooltip is cleared first, so a null result leaves it empty.
                        // Otherwise the nicknames are joined with spaces: rows "A" and "B" build "
                        // A B", which trims to "A B".
                        toolTip1.SetToolTip(labelXPraise, "");
                        if (subE.Result != null)
                        {
                            DataSet ds = (DataSet)subE.Result;
                            string nickNames = "";
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                nickNames += " " + dr["F_NickName"].ToString();
                            }
                            toolTip1.SetToolTip(labelXPraise, nickNames.Trim());
                        }
                    }));
                };
                if (panel3.Visible)
                    workThread.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Looks up the product ID for the current class and inner model on a worker. A non-empty
        /// result replaces _currentT_Product.F_Product_ID; an empty result keeps the old ID.
        /// </summary>
        private void UpdateProductID()
        {
            try
            {
                var workThread = new BackgroundWorker();
                workThread.DoWork += delegate (object sender, DoWorkEventArgs e)
                {
                    string productID = "";
                    _dataLayer.GetProductID(_T_Class.F_Class_ID, _currentT_Product.F_InnerModel, ref productID);
                    if (productID != "")
                    {
                        _currentT_Product.F_Product_ID = productID;
                    }
                };
                //20150210BugID3804
                bool stop = true;
                workThread.RunWorkerCompleted += (subSender, subE) =>
                {
                    stop = false;
                };
                workThread.RunWorkerAsync();
                // The loop ends only when RunWorkerCompleted clears stop. Until then DoEvents
                // keeps processing messages, so the caller sees the updated ID on return, but
                // other UI events may run meanwhile.
                while (stop)
                    System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        private void _contextMenu4Supplier_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The screen cursor position is converted to tree client coordinates. The menu is
            // cancelled when no node lies under the cursor.
            if (advTree4Supplier.GetNodeAt(advTree4Supplier.PointToClient(Cursor.Position)) == null)
                e.Cancel = true;
        }
        /// <summary>
        /// The replacement tree menu opens only over a leaf node. Empty space or a node with
        /// children cancels it.
        /// </summary>
        private void _contextMenu4Replace2_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (advTree4ReplacePro2.GetNodeAt(advTree4ReplacePro2.PointToClient(Cursor.Position)) == null)
            {
                e.Cancel = true;
                return;
            }
            else
            {
                if (advTree4ReplacePro2.GetNodeAt(advTree4ReplacePro2.PointToClient(Cursor.Position)).HasChildNodes)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// For all three tree menus, hides the add and replace items and shows the buttonXAdd2SP
        /// and buttonXAdd2SP2Excel items in their place.
        /// </summary>
        public void SetContextMenu4SupplierVisible()
        {
            btnItemAddSupplier.Visible = false;
            btnItemReplaceSupplier.Visible = false;
            buttonXAdd2SP2.Visible = true;
            buttonXAdd2SP2Excel2.Visible = true;

            btnItemAdd2.Visible = false;
            btnItemReplace2.Visible = false;
            buttonXAdd2SP3.Visible = true;
            buttonXAdd2SP2Excel3.Visible = true;

            btnItemAdd.Visible = false;
            btnItemReplace.Visible = false;
            buttonXAdd2SP4.Visible = true;
            buttonXAdd2SP2Excel4.Visible = true;
        }

        private void buttonXAdd2SP2_Click(object sender, EventArgs e)
        {
            // Raises Add2SPClick with the supplier tree's selected node as the sender, which may
            // be null. The null check skips the call when no handler is attached.
            if (Add2SPClick != null)//20150212BugID3807
                Add2SPClick.Invoke(advTree4Supplier.SelectedNode, e);
        }

        private void buttonXAdd2SP2Excel2_Click(object sender, EventArgs e)
        {
            if (Add2SPExcelClick != null)
                Add2SPExcelClick.Invoke(advTree4Supplier.SelectedNode, e);
        }

        /// <summary>
        /// The same pair of events is raised from the two replacement trees, each passing its own
        /// selected node as the sender.
        /// </summary>
        private void buttonXAdd2SP3_Click(object sender, EventArgs e)
        {
            if (Add2SPClick != null)//20150212BugID3807
                Add2SPClick.Invoke(advTree4ReplacePro2.SelectedNode, e);
        }

        private void buttonXAdd2SP2Excel3_Click(object sender, EventArgs e)
        {
            if (Add2SPExcelClick != null)
                Add2SPExcelClick.Invoke(advTree4ReplacePro2.SelectedNode, e);
        }

        private void buttonXAdd2SP4_Click(object sender, EventArgs e)
        {
            if (Add2SPClick != null)//20150212BugID3807
                Add2SPClick.Invoke(advTree4ReplacePro.SelectedNode, e);
        }

        private void buttonXAdd2SP2Excel4_Click(object sender, EventArgs e)
        {
            if (Add2SPExcelClick != null)
                Add2SPExcelClick.Invoke(advTree4ReplacePro.SelectedNode, e);
        }
        private void doubleInput1_ValueChanged(object sender, EventArgs e)
        {
            // Every value change of the quantity input calls SetlistViewEx1(true, false).
            SetlistViewEx1(true, false);
        }
        private void doubleInput1_Enter(object sender, EventArgs e)
        {
            DoubleInput item = (DoubleInput)sender;
            // Shows two decimals while the input has focus.
            item.DisplayFormat = "0.00";
        }
        private void doubleInput1_Leave(object sender, EventArgs e)
        {
            DoubleInput item = (DoubleInput)sender;
            // On leave, whole values drop their decimals: 3.0 shows "3", while 3.25 keeps "0.00"
            // and shows "3.25".
            if (item.Value - (int)item.Value > 0)
                item.DisplayFormat = "0.00";
            else
                item.DisplayFormat = "0";
        }
        private void labelPrice_Click(object sender, EventArgs e)
        {
            // Clicking the price switches to the supplier tab, but only while the tab control is
            // visible.
            if (tabControl1.Visible)
                tabControl1.SelectedTab = tabItemSupplier;
        }
        private void labelName_Leave(object sender, EventArgs e)
        {
            labelName2.Visible = true;
            labelName.Visible = false;
        }
        /// <summary>
        /// labelName and labelName2 take turns being visible. Clicking the second shows and focuses
        /// the first, and leaving the first swaps them back.
        /// </summary>
        private void labelName2_Click(object sender, EventArgs e)
        {
            labelName.Visible = true;
            labelName.Focus();
            labelName2.Visible = false;
        }
        private void lastVisibleControlIn_flowLayoutPanel1_LocationChanged(object sender, EventArgs e)
        {
            // Makes panel2 tall enough to reach the last visible control in flowLayoutPanel1. For
            // example, margins of 3 and 3, a control Top of 40 and a panel Top of 10 give
            // 3+3+40+10+3 = 59.
            panel2.Height = tableLayoutPanel1.Margin.Top + tableLayoutPanel1.Margin.Bottom + lastVisibleControlIn_flowLayoutPanel1.Top + flowLayoutPanel1.Top + 3;
        }
        /// <summary>
        /// Each accessor combines or removes the handler against a snapshot of _insertPraiseEvent.
        /// It writes the new delegate only if the field still equals that snapshot and retries
        /// otherwise, so concurrent subscriptions are not lost.
        /// </summary>
        public event EventHandler InsertPraiseEvent//插入点赞时发生
        {
            add
            {
                EventHandler handler2;
                EventHandler delegate2 = this._insertPraiseEvent;
                do
                {
                    handler2 = delegate2;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    delegate2 = Interlocked.CompareExchange<EventHandler>(ref this._insertPraiseEvent, handler3, handler2);
                }
                while (delegate2 != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler delegate2 = this._insertPraiseEvent;
                do
                {
                    handler2 = delegate2;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    delegate2 = Interlocked.CompareExchange<EventHandler>(ref this._insertPraiseEvent, handler3, handler2);
                }
                while (delegate2 != handler2);
            }
        }
        /// <summary>
        /// 点赞
        /// </summary>
        /// <param name="F_Product_ID"></param>
        /// <param name="F_Factory_ID"></param>
        /// <param name="F_Member_ID"></param>
        /// <param name="F_IP"></param>
        /// <param name="F_Create_Time"></param>
        /// <param name="F_OprationType"></param>
        public void InsertPraise(string F_Product_ID, string F_Factory_ID, string F_Member_ID, string F_IP, string F_Create_Time, int F_OprationType)
        {
            // An empty or null product ID returns without calling the data layer or raising the
            // event.
            if (string.IsNullOrEmpty(F_Product_ID))
                return;
            // The insert runs on a worker, and any exception it throws is swallowed. The
            // completion handler runs whether or not the insert succeeded: it reloads the praise
            // figures, then raises InsertPraiseEvent with null sender and args.
            BackgroundWorker theWorker = new BackgroundWorker();
            theWorker.DoWork += (sender, e) =>
            {
                try
                {
                    int iOperationFlag;
                    _dataLayer.InsertPraise(F_Product_ID, F_Factory_ID, F_Member_ID, F_IP, F_Create_Time, F_OprationType, GetUserType(), out iOperationFlag);
                }
                catch
                {
                }
            };
            theWorker.RunWorkerCompleted += (sender, e) =>
            {
                GetPraiseStatistics(F_Product_ID);
                if (this._insertPraiseEvent != null)
                    this._insertPraiseEvent(null, null);
            };
            theWorker.RunWorkerAsync();
        }
        private void ProductSelectControl_Resize(object sender, EventArgs e)
        {
            // A width below 370 switches to the compact layout: panelEx3 height 72 and first
            // column 84. Any other width uses the full layout: 136 and 142. The height checks make
            // each switch apply only when the layout actually changes, and the panel2 height is
            // then recalculated.
            if (this.Width < 370)
            {
                if (panelEx3.Height > 72)
                {
                    panelEx3.Height = 72;

                    tableLayoutPanel1.ColumnStyles[0].Width = 84;
                    lastVisibleControlIn_flowLayoutPanel1_LocationChanged(null, null);
                }
            }
            else
            {
                if (panelEx3.Height < 136)
                {
                    panelEx3.Height = 136;

                    tableLayoutPanel1.ColumnStyles[0].Width = 142;
                    lastVisibleControlIn_flowLayoutPanel1_LocationChanged(null, null);
                }
            }
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void doubleInput1_MouseDown(object sender, MouseEventArgs e)
        {
            //20150622 在插件中输入数量时会弹出将excel设为topmost
            Control control = (Control)sender;
            // Moves focus to the clicked control as soon as the mouse button goes down.
            control.Focus();
        }

        private void switchButton1_ValueChanged(object sender, EventArgs e)
        {
            // When on, the switch enables tabControl1 and refreshes with the current product's
            // inner model. When off, it refreshes with the model stored in switchButton1.Tag,
            // which must be non-null, and then disables the tab control.
            this.Invoke(new EventHandler(delegate (object s, EventArgs m)
            {
                if (switchButton1.Value)
                {
                    SetControlEnable(true);
                    switchButton1.Enabled = false;
                    // The switch is disabled during Refresh so it cannot be toggled again
                    // mid-reload. Both branches pass the current quantity inputs and _newPrice so
                    // Refresh can reapply them.
                    Refresh(_T_Class.F_Class_ID, _currentT_Product.F_InnerModel, _dataLayer, doubleInput1.Value, doubleInput2.Value, null, _newPrice);//会把DoubleInput.Value还原为1，需要再赋值给他                    
                    switchButton1.Enabled = true;
                }
                else
                {
                    switchButton1.Enabled = false;
                    Refresh(_T_Class.F_Class_ID, switchButton1.Tag.ToString(), _dataLayer, doubleInput1.Value, doubleInput2.Value, null, _newPrice);//会把DoubleInput.Value还原为1，需要再赋值给他
                    SetControlEnable(false);
                    switchButton1.Enabled = true;
                }
                switchlabelX.Enabled = true;
            }));
        }
        public void SetControlEnable(bool enable)
        {
            tabControl1.Enabled = enable;
        }
        public void SetControlEnable(Control control, bool enable)
        {
            // Walks the whole child tree recursively. Only CheckBoxX, ButtonX, AdvTree and
            // ListViewEx controls are toggled, but every container is still descended into.
            foreach (Control c in control.Controls)
            {
                if (c is CheckBoxX || c is ButtonX || c is AdvTree || c is ListViewEx)
                {
                    c.Enabled = enable;
                }
                SetControlEnable(c, enable);
            }
        }
        public void ResetSwitchButton1()
        {
            // Detaching the handler around the assignment turns the switch off without triggering
            // the Refresh in switchButton1_ValueChanged.
            switchButton1.ValueChanged -= new EventHandler(switchButton1_ValueChanged);
            switchButton1.Value = false;
            switchButton1.ValueChanged += new EventHandler(switchButton1_ValueChanged);
        }

        private void panelEx1_Click(object sender, EventArgs e)
        {
            // The toast appears only when the switch is both visible and off.
            if (switchButton1.Visible)//过滤搜图测试页面切换钮
            {
                if (switchButton1.Value == false)//UGC
                {
                    MyMessageBox.ShowToastNotificationAddIconCenter(this, "UGC元件不能选择参数，请点击右下角按钮切换到【天下元件】。");
                }
            }
        }

        private void buttonDwgGrillTool_Click(object sender, EventArgs e)
        {
            // The tool is expected in a DwgGrillTool folder under the application base directory
            // and is started with the argument "EXWINNER". If the file is missing, a reinstall
            // toast appears instead.
            string strDwgGrillToolExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DwgGrillTool\\DwgGrillTool.exe");
            if (File.Exists(strDwgGrillToolExe))
            {
                System.Diagnostics.Process.Start(strDwgGrillToolExe, "EXWINNER");
            }
            else
            {
                MyMessageBox.ShowToastNotificationAddIconCenter(this, "CAD扒图工具没有正确安装，请重新安装！");
            }
        }
        /// <summary>
        /// When enabled, the button gets the blue icon, a hand cursor and the click handler.
        /// Removing the handler before adding it keeps exactly one subscription across repeated
        /// calls. When disabled, the button turns gray, shows a login tooltip and loses the
        /// handler, so clicks do nothing.
        /// </summary>
        public void SetButtonDwgGrillTool_Enable(bool enabled)
        {
            if (enabled)
            {
                toolTip1.SetToolTip(buttonDwgGrillTool, "");
                buttonDwgGrillTool.Image = ScmClient.Properties.Resources.dwg32blue;
                buttonDwgGrillTool.ForeColor = Color.Black;
                buttonDwgGrillTool.Cursor = Cursors.Hand;
                buttonDwgGrillTool.Click -= new EventHandler(buttonDwgGrillTool_Click);
                buttonDwgGrillTool.Click += new EventHandler(buttonDwgGrillTool_Click);
            }
            else
            {
                toolTip1.SetToolTip(buttonDwgGrillTool, "请登录后使用！");
                buttonDwgGrillTool.Image = ScmClient.Properties.Resources.dwg32gray;
                buttonDwgGrillTool.ForeColor = Color.Gray;
                buttonDwgGrillTool.Cursor = Cursors.Default;
                buttonDwgGrillTool.Click -= new EventHandler(buttonDwgGrillTool_Click);
            }
        }
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when called through Dispose(); the base
            // disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
