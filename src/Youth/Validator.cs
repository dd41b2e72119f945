/*
 * Checks an enrollment in a fixed order, age then phone, stopping at the first failure and writing
 * its message into the given label.
 */
using System.Web;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;

namespace Youth
{
    /// <summary>
    /// Validator.cs
    ///  
    /// 验证类
    /// </summary>
    public class Validator
    {
        //手机号新模式的正则表达式
        private const string n_RegPattern = @"^(130|131|132|133|134|135|136|137|138|139|181|150|151|152|153|154|155|156|158|157|159|186|187|188)\d{8}$";

        /// <summary>
        /// 验证用户的报名信息(主要与Enrollment相关)
        /// </summary>
        /// <param name="a_student">含有相关报名的学生信息</param>
        /// <param name="a_Lbl_ErrorMsg"></param>
        /// <returns></returns>
        public static bool ValidateEnrollment(Student a_student, Label a_Lbl_ErrorMsg)
        {
            // A bad age hides any phone error until the age is fixed.
            if (!ValidateAge(a_student.Age))
            {
                a_Lbl_ErrorMsg.Text = "请输入正确的孩子年龄！";
                return false;
            }

            // The phone must be one of the listed three-digit prefixes followed by exactly eight
            // digits, 11 digits in all, with nothing before or after; "13812345678" passes, while
            // a 12-digit number fails.
            if (!ValidatePhoneNumber(a_student.PhoneNumber))
            {
                a_Lbl_ErrorMsg.Text = "请输入正确的手机号！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证年龄
        /// 认为年龄的合法范围是[0,100]
        /// </summary>
        /// <param name="a_Age">年龄</param>
        /// <returns></returns>
        private static bool ValidateAge(string a_Age)
        {
            int v_Age = 0;//接受int无法转换的数值
            bool v_Result = true;//保存验证的结果

            //验证是否是数字
            v_Result = int.TryParse(a_Age, out v_Age);

            //必须在年龄范围内
            if (v_Result)
            {
                // Only reached when parsing succeeded; the range is inclusive, so "0" and "100"
                // pass while "-1" and "101" fail, and "abc" or an empty string already failed
                // TryParse.
                v_Result = (!(v_Age > 100 || v_Age < 0));
            }

            return v_Result;
        }

        /// <summary>
        /// 验证手机号
        /// </summary>
        /// <returns></returns>
        private static bool ValidatePhoneNumber(string a_PhoneNumber)
        {
            //创建正则表达式对象
            Regex v_RegExp = new Regex(n_RegPattern);

            //返回验证结果
            return v_RegExp.IsMatch(a_PhoneNumber);
        }
    }
}
