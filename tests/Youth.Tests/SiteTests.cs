/*
 * Drives each site feature through pages served by a fresh Site, so no test sees another's
 * enrollments. Enroll first GETs the page to obtain current view state, then posts the form fields
 * under a control prefix: n_Form for the main form on Default.aspx and n_Panel for the side-panel
 * form on other pages.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Youth.Tests
{
    /// <summary>
    /// 网站的每项功能，经由 ASP.NET 运行的页面
    /// </summary>
    public class SiteTests
    {
        private const string n_Form = "ctl00$ContentPlaceHolder1$";
        private const string n_Panel = "ctl00$ContentPlaceHolder1$LeftContent1$";

        /// <summary>
        /// 打开页面，填写报名表单（选“女”，地区“上海”），点击提交图片
        /// </summary>
        private static string Enroll(Site a_Site, string a_Page, string a_Prefix, string a_Name, string a_Age, string a_Phone)
        {
            // Posting ImgBtn_Commit.x and .y is how an image button click reaches the server; the
            // values are just click coordinates.
            return a_Site.Post(a_Page, a_Site.Get(a_Page),
                a_Prefix + "TBX_Name", a_Name, a_Prefix + "Sex", "RadBtn_Sex_Female", a_Prefix + "TBX_Age", a_Age,
                a_Prefix + "TBX_Phone", a_Phone, a_Prefix + "DDList_Area", "上海",
                a_Prefix + "ImgBtn_Commit.x", "3", a_Prefix + "ImgBtn_Commit.y", "3");
        }

        /// <summary>
        /// Each row makes exactly one field fail first: the Default.aspx row has a bad age and a
        /// bad phone and expects the age message, while the Courses.aspx row has a valid age 8 and
        /// only the 180 phone fails.
        /// </summary>
        [Theory]
        [InlineData("Default.aspx", n_Form, "101", "13912345678", "请输入正确的孩子年龄！")]
        [InlineData("Courses.aspx", n_Panel, "8", "18012345678", "请输入正确的手机号！")]
        public void Enroll_SavesChild_AndRejectsBadField(string a_Page, string a_Prefix, string a_BadAge, string a_BadPhone, string a_Message)
        {
            Site v_Site = Site.Start();

            Assert.Contains("<script>window.alert('小红报名成功')</script>", Enroll(v_Site, a_Page, a_Prefix, "小红", "6", "18812345678"));
            // After a successful save the database file must no longer be held open by the
            // process.
            Assert.False(v_Site.DataBaseOpen());
            string v_Bad = Enroll(v_Site, a_Page, a_Prefix, "小明", a_BadAge, a_BadPhone);
            Assert.Contains(a_Message, v_Bad);
            Assert.DoesNotContain("报名成功", v_Bad);

            string v_List = v_Site.Get("Enrollment.aspx");
            // Expects the columns name, age, sex, phone and area in this order.
            Assert.Contains("<td>小红</td><td>6</td><td>女</td><td>18812345678</td><td>上海</td>", v_List);
            Assert.DoesNotContain("小明", v_List);
        }

        [Fact]
        public void Enrollment_ListsTenAPage()
        {
            Site v_Site = Site.Start();
            // Eleven enrollments with phones 13012345601 to 13012345611, one more than a page
            // holds.
            for (int i = 1; i <= 11; i++)
            {
                Enroll(v_Site, "Default.aspx", n_Form, "学员" + i, "5", "130123456" + i.ToString("00"));
            }

            string v_First = v_Site.Get("Enrollment.aspx");
            Assert.Equal(10, Regex.Matches(v_First, "<td>学员\\d+</td>").Count);
            Assert.DoesNotContain("<td>学员11</td>", v_First);

            // Posting __EVENTTARGET GridView1 with argument Page$2 makes the grid move to its
            // second page.
            string v_Second = v_Site.Post("Enrollment.aspx", v_First, "__EVENTTARGET", "GridView1", "__EVENTARGUMENT", "Page$2");
            Assert.Single(Regex.Matches(v_Second, "<td>学员\\d+</td>"));
            Assert.Contains("<td>学员11</td>", v_Second);
            Assert.False(v_Site.DataBaseOpen());
        }

        [Fact]
        public void Pages_OpenInMasterPage_WithSidePanel()
        {
            Site v_Site = Site.Start();

            string v_About = v_Site.Get("AboutYouth.aspx");
            Assert.Contains("<h1>关于Youth</h1>", v_About);
            Assert.Contains("<a href=\"Enrollment.aspx\">", v_About);
            // Only the About page leaves out the side panel's enrollment form.
            Assert.DoesNotContain(n_Panel, v_About);
            foreach (string v_Page in new[] { "Education.aspx", "Resources.aspx" })
            {
                string v_Html = v_Site.Get(v_Page);
                Assert.Contains("<a href=\"Enrollment.aspx\">", v_Html);
                Assert.Contains("name=\"" + n_Panel + "ImgBtn_Commit\"", v_Html);
            }
        }

        [Fact]
        public void GetSpecificStudent_FindsByNameAndPhone()
        {
            Site v_Site = Site.Start();
            Enroll(v_Site, "Default.aspx", n_Form, "小红", "6", "13012345678");
            Enroll(v_Site, "Default.aspx", n_Form, "小兰", "7", "13112345678");

            // In a fresh copy the second enrollment is expected to get ID 2.
            Assert.Equal("2|小兰|7|女|13112345678|上海", v_Site.FindStudent("小兰", "13112345678"));
            // Name and phone must both match; a right name with another student's phone finds
            // nothing.
            Assert.Null(v_Site.FindStudent("小红", "13112345678"));
        }
    }
}
