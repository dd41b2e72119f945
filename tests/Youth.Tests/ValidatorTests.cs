/*
 * Checks the shared enrollment rules by calling Validator.ValidateEnrollment directly, with no
 * site running. Ages 0 to 100 pass. An 11-digit phone starting 130, 159, 181 or 188 passes, while
 * 180, 120, 10-digit and 12-digit numbers fail. The last row, with both fields bad, shows the age
 * is checked first.
 */
using System.Web.UI.WebControls;
using Xunit;

namespace Youth.Tests
{
    /// <summary>
    /// 两个报名表单共用的验证规则
    /// </summary>
    public class ValidatorTests
    {
        private const string n_BadAge = "请输入正确的孩子年龄！";
        private const string n_BadPhone = "请输入正确的手机号！";

        [Theory]
        [InlineData("0", "13012345678", true, "")]
        [InlineData("100", "15912345678", true, "")]
        [InlineData("5", "18112345678", true, "")]
        [InlineData("5", "18812345678", true, "")]
        [InlineData("-1", "13012345678", false, n_BadAge)]
        [InlineData("101", "13012345678", false, n_BadAge)]
        [InlineData("abc", "13012345678", false, n_BadAge)]
        [InlineData("", "13012345678", false, n_BadAge)]
        [InlineData("5", "18012345678", false, n_BadPhone)]
        [InlineData("5", "12012345678", false, n_BadPhone)]
        [InlineData("5", "1301234567", false, n_BadPhone)]
        [InlineData("5", "130123456789", false, n_BadPhone)]
        [InlineData("abc", "123", false, n_BadAge)]
        public void ValidateEnrollment_ChecksAgeThenPhone(string a_Age, string a_Phone, bool a_Expected, string a_Message)
        {
            // The Label receives the error text; it is expected to stay empty when the input
            // passes.
            Label v_Label = new Label();
            Student v_Student = new Student() { Age = a_Age, PhoneNumber = a_Phone };

            Assert.Equal(a_Expected, Validator.ValidateEnrollment(v_Student, v_Label));
            Assert.Equal(a_Message, v_Label.Text);
        }
    }
}
