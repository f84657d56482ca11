/*
 * Orders MyAdvTreeNode objects for non-generic sorting APIs, by TotalDiscountPrice and then by
 * SupplierOrderID, and holds a logger and a small result type for ProductSelectControl. MyComparer
 * puts lower prices first; MyComparerReverse puts higher prices first. Both break price ties the
 * same way, putting the lower SupplierOrderID first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using MyDataBind;
using SparkleLibrary;
using System.Web;
using System.Data.SqlClient;

namespace ScmClient.Components.ProductSelect
{   
    public partial class ProductSelectControl : UserControl
    {

        #region Log
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ProductSelectControl));
        #endregion

        /// <summary>
        /// Carries an image together with its row, column and F_DocType value.
        /// </summary>
        private class backgroundWorker4Pic2Result
        {
            public string F_DocType;
            public int row;
            public int column;
            public Image image;
        }
    }


    public class MyComparer : System.Collections.IComparer
    {
        public int Compare(Object x, Object y)
        {
            // A non-MyAdvTreeNode argument makes the cast throw InvalidCastException, and a null
            // argument fails at the first member access.
            MyAdvTreeNode newX = (MyAdvTreeNode)x;
            MyAdvTreeNode newY = (MyAdvTreeNode)y;

            if (newX.TotalDiscountPrice == newY.TotalDiscountPrice)
            {
                // Equal prices fall back to SupplierOrderID, lower first; equal IDs are equal.
                if (newX.SupplierOrderID == newY.SupplierOrderID) return 0;
                if (newX.SupplierOrderID >= newY.SupplierOrderID)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (newX.TotalDiscountPrice > newY.TotalDiscountPrice)
            {
                return 1;
            }
            else
            {
                return -1;
            }

        }
    }

    public class MyComparerReverse : System.Collections.IComparer
    {
        public int Compare(Object x, Object y)
        {
            MyAdvTreeNode newX = (MyAdvTreeNode)x;
            MyAdvTreeNode newY = (MyAdvTreeNode)y;

            // Only the price order is inverted here, so tied prices still put the lower
            // SupplierOrderID first.
            if (newX.TotalDiscountPrice == newY.TotalDiscountPrice)
            {
                if (newX.SupplierOrderID == newY.SupplierOrderID) return 0;
                if (newX.SupplierOrderID >= newY.SupplierOrderID)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (newX.TotalDiscountPrice < newY.TotalDiscountPrice)
            {
                // With x priced 10 and y priced 20, this returns 1, so the node priced 20 sorts
                // ahead.
                return 1;
            }
            else
            {
                return -1;
            }

        }
    }
}
