/*
 * Holds one class record in public fields and fills them from a DataRow by column name in
 * Initialize, which is called after the empty constructor. Fields that Initialize does not assign
 * keep their defaults.
 */
using System.Data;
using System;

namespace ScmClient.Components.ProductSelect
{
    ///<summary>
    ///T_ClassEntity
    ///</summary>
    public class T_Class
    {
        public string F_Class_ID; //F_Class_ID    
        public string F_ParentID; //F_ParentID    
        public string F_Manufacturer_ID; //F_Manufacturer_ID    
        /// <summary>
        /// Initialize does not read this column, so it stays null unless assigned directly.
        /// </summary>
        public string F_Category_ID; //F_Category_ID    
        public string F_Name; //F_Name    
        public string F_Name_PinYIn; //F_Name_PinYIn    
        public string F_ShortName; //F_ShortName    
        public bool F_isShow; //F_isShow    
        public int F_OrderID; //F_OrderID    
        public string F_Specifications; //F_Specifications    
        public string F_InnerSpecifications; //F_InnerSpecifications    
        public int F_IsProduct; //F_IsProduct    
        public string F_Sample; //F_Sample    
        public string F_ProductAppendix_TypeName; //F_ProductAppendix_TypeName    
        /// <summary>
        /// 厂家名称
        /// </summary>
        public string ManufacturerName
        {
            get { return _manufacturerName; }
        }
        /// <summary>
        /// Not set by Initialize, so ManufacturerName returns an empty string unless this public
        /// field is assigned.
        /// </summary>
        public string _manufacturerName = "";

        public T_Class()
        {
        }
        public void Initialize(DataRow dataRow)
        {
            // A missing column makes the indexer throw, while a DBNull value becomes an empty
            // string through ToString.
            F_Class_ID = dataRow["F_Class_ID"].ToString();
            F_ParentID = dataRow["F_ParentID"].ToString();
            F_Manufacturer_ID = dataRow["F_Manufacturer_ID"].ToString();
            F_Name = dataRow["F_Name"].ToString();
            F_Name_PinYIn = dataRow["F_Name_PinYIn"].ToString();
            F_ShortName = dataRow["F_ShortName"].ToString();
            // Unlike the string fields, DBNull here throws InvalidCastException; a numeric 1
            // converts to true.
            F_isShow = Convert.ToBoolean(dataRow["F_isShow"]);
            F_OrderID = Convert.ToInt32(dataRow["F_OrderID"]);
            F_Specifications = dataRow["F_Specifications"].ToString();
            F_InnerSpecifications = dataRow["F_InnerSpecifications"].ToString();
            // Read as an integer rather than a boolean.
            F_IsProduct = Convert.ToInt32(dataRow["F_IsProduct"]);
            F_Sample = dataRow["F_Sample"].ToString();
            F_ProductAppendix_TypeName = dataRow["F_ProductAppendix_TypeName"].ToString();
        }
    }
}
