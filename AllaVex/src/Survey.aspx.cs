/*
 * Page that lists marketer person rows in a grid on every load, with a button that clears them
 * all. Config.txt is reloaded before each query.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;


namespace AllaVex
{
    public class SurveyList : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Button btnClearAll;
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Customer_DataAccess.DataBase.Read_ConfigFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.txt"));
            DataTable dt = DBExecuteCommand.DbInstance.Pr_Select_Marketer_Persons_Test();

            GridView1.DataSource = dt;
            GridView1.DataBind();
        }

        protected void btnClearAll_Click(object sender, EventArgs e) 
        {
            DBExecuteCommand.DbInstance.Pr_ClearAll_Marketer_Persons();
            // Page_Load has already run before this click event. It is called again so the grid is
            // rebound with the data as it stands after clearing, within the same response.
            Page_Load(null, null);
        }
    }
}
