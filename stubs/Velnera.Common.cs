// Stand-in for the maker's Velnera.Common library. DataLayer2 is the client of the maker's
// server, replaced by an in-memory store doing the same work; like the server, it answers a
// failure while nobody is logged in. Its sign-in is a plain stand-in: any non-empty user and
// password log in, an empty tenant is an individual account, the user "admin" is the
// enterprise administrator and anyone else an ordinary member. LoginUserControl2 is a plain
// login panel over that sign-in.
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SCM.Core.DTO;
using Velnera.Common.DTO;
using Velnera.Utils;

namespace Velnera.Common
{
    public static class GlobalDefines
    {
        public static bool IsUseDoubleBuffer;
        public static string LoginInfoByOther;
        public static bool Is_individual;
    }

    public class DataLayer2
    {
        public bool bIsIndividual;
        public MemberDTO CurrentMemberDTO = new MemberDTO();
        public FactoryDTO CurrentFactoryDTO = new FactoryDTO();

        public DataSet DsFactoryBusOne;
        public DataSet DsFactoryCabinetOne;
        public DataSet DsFactoryDrawerOne;
        public DataSet DsFactoryProductOne;
        public DataSet DsBusManufactures;
        public DataSet DsCabinetManufactures;
        public DataSet DsDrawerManufactures;

        private bool _loggedIn;
        private readonly DataTable _buses = NewTable(typeof(FactoryBusDTO));
        private readonly DataTable _cabinets = NewTable(typeof(FactoryCabinetDTO));
        private readonly DataTable _drawers = NewTable(typeof(FactoryDrawerDTO));
        private readonly DataTable _products = NewTable(typeof(FactoryProductDTO));

        public DataLayerResult NewLogin(string tenantName, string userName, string password, int timeout)
        {
            _loggedIn = !string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password);
            bIsIndividual = _loggedIn && string.IsNullOrEmpty(tenantName);
            GlobalDefines.Is_individual = bIsIndividual;
            CurrentMemberDTO = new MemberDTO();
            CurrentFactoryDTO = new FactoryDTO();
            if (!_loggedIn)
            {
                return DataLayerResult.Failure;
            }
            CurrentFactoryDTO.IsAdminLogin = userName == "admin";
            CurrentMemberDTO.F_Role = CurrentFactoryDTO.IsAdminLogin ? 1 : 9;
            CurrentMemberDTO.F_NickName = userName;
            CurrentMemberDTO.F_Tenant_ID = Guid.NewGuid();
            CurrentMemberDTO.F_Member_ID = Guid.NewGuid();
            return DataLayerResult.Success;
        }

        /// <summary>
        /// The login handed over by the host program, as "tenant|user|password".
        /// </summary>
        public DataLayerResult OtherLogin(string loginInfo)
        {
            string[] parts = (loginInfo + "||").Split('|');
            return NewLogin(parts[0], parts[1], parts[2], 10000);
        }

        public DataLayerResult GetFactoryBusOne2(QueryFactoryBusDTO query) { return Find(_buses, query, out DsFactoryBusOne); }
        public DataLayerResult InsertFactoryBus(FactoryBusDTO dto) { return Insert(_buses, dto); }
        public DataLayerResult UpdateFactoryBus(FactoryBusDTO dto) { return Update(_buses, "F_Bus_ID", dto); }
        public DataLayerResult GetBusManufactures() { return Manufactures(_buses, out DsBusManufactures); }

        public DataLayerResult GetFactoryCabinetOne2(QueryFactoryCabinetDTO query) { return Find(_cabinets, query, out DsFactoryCabinetOne); }
        public DataLayerResult InsertFactoryCabinet(FactoryCabinetDTO dto) { return Insert(_cabinets, dto); }
        public DataLayerResult UpdateFactoryCabinet(FactoryCabinetDTO dto) { return Update(_cabinets, "F_Cabinet_ID", dto); }
        public DataLayerResult GetCabinetManufactures() { return Manufactures(_cabinets, out DsCabinetManufactures); }

        public DataLayerResult GetFactoryDrawerOne2(QueryFactoryDrawerDTO query) { return Find(_drawers, query, out DsFactoryDrawerOne); }
        public DataLayerResult InsertFactoryDrawer(FactoryDrawerDTO dto) { return Insert(_drawers, dto); }
        public DataLayerResult UpdateFactoryDrawer(FactoryDrawerDTO dto) { return Update(_drawers, "F_Drawer_ID", dto); }
        public DataLayerResult GetDrawerManufactures() { return Manufactures(_drawers, out DsDrawerManufactures); }

        public DataLayerResult GetFactoryProductOne2(QueryFactoryProductDTO query) { return Find(_products, query, out DsFactoryProductOne); }
        public DataLayerResult InsertFactoryProduct(FactoryProductDTO dto) { return Insert(_products, dto); }
        public DataLayerResult UpdateFactoryProduct(FactoryProductDTO dto) { return Update(_products, "F_Product_ID", dto); }

        private static DataTable NewTable(Type dtoType)
        {
            DataTable table = new DataTable(dtoType.Name);
            foreach (FieldInfo field in dtoType.GetFields())
            {
                table.Columns.Add(field.Name, field.FieldType);
            }
            return table;
        }

        private DataLayerResult Find(DataTable table, QueryFactoryDTO query, out DataSet result)
        {
            result = new DataSet();
            result.Tables.Add(table.Clone());
            if (!_loggedIn)
            {
                return DataLayerResult.Failure;
            }
            foreach (DataRow row in table.Rows)
            {
                if (Same(row["F_Name"], query.F_Name) && Same(row["F_Model"], query.F_Model) && Same(row["F_Manufacturer_Name"], query.F_Manufacturer_Name))
                {
                    result.Tables[0].ImportRow(row);
                }
            }
            return DataLayerResult.Success;
        }

        private static bool Same(object stored, string wanted)
        {
            return (stored as string ?? "") == (wanted ?? "");
        }

        private DataLayerResult Insert(DataTable table, object dto)
        {
            if (!_loggedIn)
            {
                return DataLayerResult.Failure;
            }
            DataRow row = table.NewRow();
            Copy(dto, row);
            table.Rows.Add(row);
            return DataLayerResult.Success;
        }

        private DataLayerResult Update(DataTable table, string idColumn, object dto)
        {
            if (!_loggedIn)
            {
                return DataLayerResult.Failure;
            }
            object id = dto.GetType().GetField(idColumn).GetValue(dto);
            foreach (DataRow row in table.Rows)
            {
                if (row[idColumn].Equals(id))
                {
                    Copy(dto, row);
                    return DataLayerResult.Success;
                }
            }
            return DataLayerResult.Failure;
        }

        private static void Copy(object dto, DataRow row)
        {
            foreach (FieldInfo field in dto.GetType().GetFields())
            {
                row[field.Name] = field.GetValue(dto) ?? DBNull.Value;
            }
        }

        private DataLayerResult Manufactures(DataTable table, out DataSet result)
        {
            result = new DataSet();
            result.Tables.Add(table.DefaultView.ToTable(true, "F_Manufacturer_Name"));
            return _loggedIn ? DataLayerResult.Success : DataLayerResult.Failure;
        }
    }

    /// <summary>
    /// Tenant, user and password boxes and a login button over DataLayer2's sign-in.
    /// </summary>
    public class LoginUserControl2 : UserControl
    {
        public event EventHandler LoginSuccess;

        private DataLayer2 _dataLayer;
        private readonly TextBox tbTenant = new TextBox();
        private readonly TextBox tbUser = new TextBox();
        private readonly TextBox tbPassword = new TextBox();
        private readonly Button btnLogin = new Button();

        public LoginUserControl2()
        {
            string[] captions = { "企业", "用户名", "密码" };
            TextBox[] boxes = { tbTenant, tbUser, tbPassword };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.Text = captions[i];
                label.SetBounds(20, 20 + i * 32, 60, 20);
                boxes[i].Name = new string[] { "tbTenant", "tbUser", "tbPassword" }[i];
                boxes[i].SetBounds(90, 18 + i * 32, 180, 21);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            tbPassword.UseSystemPasswordChar = true;
            btnLogin.Name = "btnLogin";
            btnLogin.Text = "登录";
            btnLogin.SetBounds(195, 116, 75, 23);
            btnLogin.Click += delegate { LoginBackground(tbTenant.Text, tbUser.Text, tbPassword.Text); };
            Controls.Add(btnLogin);
            Size = new Size(300, 160);
        }

        public void Initialize(DataLayer2 dataLayer, string registryKey, bool autoLogin, string loginInfo, string exeName, string applicationName, string version, Image logo, bool showTenant)
        {
            _dataLayer = dataLayer;
        }

        public void LoginBackground(string tenantName, string userName, string password)
        {
            if (_dataLayer.NewLogin(tenantName, userName, password, 10000) != DataLayerResult.Success)
            {
                MyMessageBox.MessageBoxShowWarning("登录失败，请检查用户名和密码！");
                return;
            }
            if (LoginSuccess != null)
            {
                LoginSuccess(this, EventArgs.Empty);
            }
            Form form = FindForm();
            if (form != null)
            {
                form.DialogResult = DialogResult.OK;
                if (form.Visible)
                {
                    form.Close();
                }
            }
        }
    }
}
