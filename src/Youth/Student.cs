using System.Web;


namespace Youth
{
    /// <summary>
    /// 学员类
    /// </summary>
    public class Student
    {
        #region [ Properties ]

        /// <summary>
        /// 学生ID（保存数据库所必须的）
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 学员姓名
        /// </summary>
        public string StudName { get; set; }

        /// <summary>
        /// 学员年龄
        /// </summary>
        public string Age { get; set; }

        /// <summary>
        /// 学员地区
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// 学员性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 学员手机号
        /// </summary>
        public string PhoneNumber { get; set; }

        #endregion [ Properties ]
    }
}
