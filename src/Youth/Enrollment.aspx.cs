/*
 * Lists every stored registration in a paged GridView, re-reading the whole table on each bind.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Youth
{
    public partial class Enrollment : System.Web.UI.Page
    {
        private DBHelper m_helper;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.m_helper = new DBHelper();
            // Postbacks restore the grid from view state, so the query runs only on first load and
            // on page changes.
            if (!this.IsPostBack)
            {
                BindDG();
            }
        }

        /// <summary>
        /// 绑定数据据表
        /// </summary>
        private void BindDG()
        {
            this.GridView1.DataSource = this.m_helper.GetAllStudent();
            this.GridView1.DataBind();
        }

        /// <summary>
        /// 分页时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.GridView1.PageIndex = e.NewPageIndex;
            // Rebinding is needed for the new page index to take effect.
            this.BindDG();
        }
    }
}
