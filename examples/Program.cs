using System;
using System.Data;
using System.Windows.Forms;
using SCM.Core.DTO;
using ScmClient;
using ScmClient.Components;
using Velnera.Common.DTO;

/// <summary>
/// Hosts the library: logs in through frmLogin (arguments: tenant user password; an empty
/// tenant is an individual account), lets the busbar dialog store a busbar, filled and confirmed
/// by this program, and prints what the data layer then holds.
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string tenant = args.Length > 0 ? args[0] : "";
        string user = args.Length > 1 ? args[1] : "admin";
        string password = args.Length > 2 ? args[2] : "admin";
        using (frmLogin login = new frmLogin(tenant, user, password))
        {
            if (login.DialogResult != DialogResult.OK && login.ShowDialog() != DialogResult.OK)
            {
                return;
            }
        }
        Console.WriteLine("logged in: " + GlobalDefine.m_DataLayer.CurrentMemberDTO.F_NickName + ", may manage the libraries: " + GlobalDefine.haveLogin4Manage);

        using (frmFactoryBusInfo dialog = new frmFactoryBusInfo(GlobalDefine.m_DataLayer, "new", new FactoryBusDTO()))
        {
            dialog.tbModel.Text = "TMY-80*8";
            dialog.Shown += delegate { dialog.BeginInvoke(new Action(((Button)dialog.Controls["btnOK"]).PerformClick)); };
            Console.WriteLine("busbar dialog: " + dialog.ShowDialog());
        }

        QueryFactoryBusDTO query = new QueryFactoryBusDTO();
        query.F_Name = "铜排";
        query.F_Model = "TMY-80*8";
        query.F_Manufacturer_Name = "";
        GlobalDefine.m_DataLayer.GetFactoryBusOne2(query);
        foreach (DataRow row in GlobalDefine.m_DataLayer.DsFactoryBusOne.Tables[0].Rows)
        {
            Console.WriteLine("stored busbar: " + string.Join(" | ", row.ItemArray));
        }
    }
}
