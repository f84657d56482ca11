/*
 * Holds one supplier record. The constructor copies only the ID, name and display order from a
 * DataRow, so every other field stays at its default: null strings, false for F_isShow and
 * DateTime.MinValue for F_CreateTime.
 */
using System;
using System.Data;

namespace ScmClient.Components.ProductSelect
{
    public class T_Supplier
    {
        public string F_Supplier_ID;
        public string F_Name;
        public string F_Name_PinYin;
        public string F_Logo;
        public string F_Email;
        public string F_URL;
        public string F_Address;
        public string F_ZipCode;
        public string F_Contact;
        public string F_Tel;
        public string F_Fax;
        public string F_TaxAccount;
        public string F_BankAccount;
        public string F_Remark;
        public DateTime F_CreateTime;
        public int F_OrderID;       //显示顺序
        public bool F_isShow;
        public string F_ShortName;
        public string F_EnglishShortName;
        public string F_Brand;

        public T_Supplier(DataRow dr)
        {
            F_Supplier_ID = dr["F_Supplier_ID"].ToString();
            F_Name = dr["F_Name"].ToString();
            // Convert.ToInt32 throws if the column holds DBNull or text that is not a number, so
            // every row passed in must carry a numeric F_OrderID.
            F_OrderID = Convert.ToInt32(dr["F_OrderID"]);
        }
    }
}
