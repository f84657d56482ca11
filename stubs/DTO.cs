// Stand-in for the maker's data transfer objects (SCM.Core.DTO and Velnera.Common.DTO): the
// fields that ScmClient reads and writes, kept as rows by the stand-in DataLayer2.
using System;

namespace SCM.Core.DTO
{
    public class FactoryBusDTO
    {
        public Guid F_Bus_ID;
        public string F_Name;
        public string F_Model;
        public double F_Price;
        public string F_Unit;
        public int F_Type;
        public string F_Manufacturer_Name;
        public string F_Remark;
        public bool F_isShow;
    }

    public class FactoryCabinetDTO
    {
        public Guid F_Cabinet_ID;
        public string F_Name;
        public string F_Model;
        public double F_Price;
        public string F_Unit;
        public string F_Manufacturer_Name;
        public string F_Remark;
        public bool F_isShow;
    }

    public class FactoryDrawerDTO
    {
        public Guid F_Drawer_ID;
        public string F_Name;
        public string F_Model;
        public double F_Price;
        public string F_Unit;
        public string F_Manufacturer_Name;
        public string F_Remark;
        public bool F_isShow;
    }

    public class FactoryProductDTO
    {
        public Guid F_Product_ID;
        public string F_Name;
        public string F_Model;
        public string F_Manufacturer_Name;
        public string F_Unit;
        public double F_Price;
        public double F_Purchase_Price;
        public double F_Purchase_Discount;
        public double F_Quoting_Discount;
        public string F_PriceDetail;
        public string F_Remark;
        public string F_Other_ID;
        public string F_Dalritec_ID;
        public string F_ProductAppendix;
        public string F_ProductAppendix_CustomID;
        public string F_DataSourcesType;
        public string F_Last_Modify_User_Account;
        public bool F_isShow;
    }
}

namespace Velnera.Common.DTO
{
    /// <summary>
    /// The three fields that the server's "One2" lookups match on.
    /// </summary>
    public class QueryFactoryDTO
    {
        public string F_Name;
        public string F_Model;
        public string F_Manufacturer_Name;
    }

    public class QueryFactoryBusDTO : QueryFactoryDTO
    {
    }

    public class QueryFactoryCabinetDTO : QueryFactoryDTO
    {
    }

    public class QueryFactoryDrawerDTO : QueryFactoryDTO
    {
    }

    public class QueryFactoryProductDTO : QueryFactoryDTO
    {
    }

    public class MemberDTO
    {
        public int F_Role;
        public string F_NickName;
        public Guid F_Tenant_ID;
        public Guid F_Member_ID;
    }

    public class FactoryDTO
    {
        public bool IsAdminLogin;
    }
}
