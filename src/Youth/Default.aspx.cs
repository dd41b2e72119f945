/*
 * Registration form page: the submit handler gathers the inputs into a Student, checks them with
 * Validator, saves them with DBHelper and then queues a browser alert. The two sex radio buttons
 * are kept mutually exclusive by server handlers that run on each click's postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Youth
{
    public partial class _Default : System.Web.UI.Page
    {
        private DBHelper m_DBHelper;

        protected void Page_Load(object sender, EventArgs e)
        {
            //解决单选按钮使用 GroupName的点击问题
            this.RadBtn_Sex_Female.CheckedChanged += new EventHandler(RadBtn_Sex_Female_CheckedChanged);
            // Handlers added in code are not kept between requests, so they are attached again on
            // every load.
            this.RadBtn_Sex_Male.CheckedChanged += new EventHandler(RadBtn_Sex_Male_CheckedChanged);
            // Each click posts back at once, so the matching handler can flip the other button.
            this.RadBtn_Sex_Male.AutoPostBack = true;
            this.RadBtn_Sex_Female.AutoPostBack = true;

            // A new page object serves each request, so the helper is rebuilt here.
            m_DBHelper = new DBHelper();
        }

        private void RadBtn_Sex_Female_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps exactly one button checked: unchecking one checks the other.
            if (this.RadBtn_Sex_Female.Checked)
                this.RadBtn_Sex_Male.Checked = false;
            else
                this.RadBtn_Sex_Male.Checked = true;
        }

        private void RadBtn_Sex_Male_CheckedChanged(object sender, EventArgs e)
        {
            if (this.RadBtn_Sex_Male.Checked)
                this.RadBtn_Sex_Female.Checked = false;
            else
                this.RadBtn_Sex_Female.Checked = true;
        }

        protected void ImgBtn_Commit_Click(object sender, ImageClickEventArgs e)
        {
            this.Lbl_ErrorMsg.Text = string.Empty;//清空提示语

            //1.Input: name,age,phone,Sex,   Area

            string v_Age = this.TBX_Age.Text.Trim();
            string v_Phone = this.TBX_Phone.Text.Trim();
            string v_Area = this.DDList_Area.Text.Trim();
            // Any state other than the female button checked, including neither checked, is saved
            // as the male value.
            string v_Sex = this.RadBtn_Sex_Female.Checked?"女":"男";
            string v_Name = this.TBX_Name.Text.Trim();

            Student v_Student = new Student()
            {
                Age = v_Age,
                Area = v_Area,
                PhoneNumber = v_Phone,
                Sex = v_Sex,
                StudName = v_Name
            };

            //2.验证

            bool v_IsValidate = Validator.ValidateEnrollment(v_Student, this.Lbl_ErrorMsg);

            //3.保存
            if (v_IsValidate)
            {
                // Save exceptions are not caught here, so the alert below is only queued after a
                // successful insert.
                m_DBHelper.SaveStudInfo(v_Student);

                //4.提示报名成功！需要弹出窗口（脚本）
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", string.Format("<script>window.alert('{0}报名成功')</script>", HttpUtility.JavaScriptStringEncode(v_Student.StudName)));
            }
        }
    }
}
