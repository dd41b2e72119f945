/*
 * User control carrying the same registration form as the default page, placed on the Courses,
 * Education and Resources pages. Its load handler pairs the two sex radio buttons through postback
 * handlers. The submit handler builds a Student from the trimmed inputs, validates it with
 * Validator, inserts it with a fresh DBHelper and queues an alert naming the student.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Youth
{
    /// <summary>
    /// LeftContent.ascx.cs
    ///  
    /// 报名用户控件
    /// </summary>
    public partial class LeftContent : System.Web.UI.UserControl
    {
        //手机号新模式的正则表达式
        private const string n_RegPattern = @"^(130|131|132|133|134|135|136|137|138|139)\d{8}$";


        #region [ EventHandlers ]

        protected void Page_Load(object sender, EventArgs e)
        {
            //解决单选按钮使用 GroupName的点击问题
            this.RadBtn_Sex_Female.CheckedChanged += new EventHandler(RadBtn_Sex_Female_CheckedChanged);
            // Wiring is repeated on every load because handlers added at runtime are not kept
            // across requests; AutoPostBack makes each click reach the server at once.
            this.RadBtn_Sex_Male.CheckedChanged += new EventHandler(RadBtn_Sex_Male_CheckedChanged);
            this.RadBtn_Sex_Male.AutoPostBack = true;
            this.RadBtn_Sex_Female.AutoPostBack = true;

        }

        /// <summary>
        /// 选择“女”的处理办法
        /// </summary>        
        private void RadBtn_Sex_Female_CheckedChanged(object sender, EventArgs e)
        {
            if (this.RadBtn_Sex_Female.Checked)//如果“女”被选中了，把"男"设为false
            {
                this.RadBtn_Sex_Male.Checked = false;
            }
            else//如果“女”没有被选中了，由于能执行该方法，说明是男性RadioButton，需要把男性设置为true
            {
                this.RadBtn_Sex_Male.Checked = true;
            }
        }

        /// <summary>
        /// 选择“男”的处理办法
        /// </summary>        
        private void RadBtn_Sex_Male_CheckedChanged(object sender, EventArgs e)
        {
            if (this.RadBtn_Sex_Male.Checked)//如果“男”被选中了，把"女"设为false
            {
                this.RadBtn_Sex_Female.Checked = false;
            }
            else//如果“男”没有被选中了，把"女"设为true
            {
                this.RadBtn_Sex_Female.Checked = true;
            }
        }

        /// <summary>
        /// 点击“提交学员信息”按钮对应的处理办法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ImgBtn_Commit_Click(object sender, ImageClickEventArgs e)
        {
            this.Lbl_ErrorMsg.Text = string.Empty;//清空提示语

            //1.Input: name,age,phone,Sex,   Area
            string v_Age = this.TBX_Age.Text.Trim();
            string v_Phone = this.TBX_Phone.Text.Trim();
            // A DropDownList's Text is its selected value.
            string v_Area = this.DDList_Area.Text.Trim();
            // Any state other than female checked, including neither, is saved as the male value.
            string v_Sex = this.RadBtn_Sex_Female.Checked ? "女" : "男";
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
                // The helper is made only when saving, and a save failure propagates before the
                // alert is queued; JavaScriptStringEncode on the name below keeps quotes in it
                // from ending the alert's string literal.
                new DBHelper().SaveStudInfo(v_Student);

                //4.提示报名成功！需要弹出窗口（脚本）
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", string.Format("<script>window.alert('{0}报名成功')</script>", HttpUtility.JavaScriptStringEncode(v_Student.StudName)));
            }
        }

        #endregion [ EventHandlers ]
    }
}
