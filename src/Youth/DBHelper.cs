/*
 * Stores and reads registration records in an Access database through OLE DB. The constructor
 * builds one connection per instance from a file path resolved against the current request. Each
 * method then creates its own command on that connection, opens it, runs one statement and closes
 * it again. SaveStudInfo inserts a Student, GetAllStudent returns the whole table as a DataSet for
 * grid binding, and GetSpecificStudent looks up one Student by name and phone.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;


namespace Youth
{
    /// <summary>
    /// DBHelper.cs
    /// 
    /// 与数据库相关的类
    /// </summary>
    public class DBHelper
    {
        /// <summary>
        /// Shared by all three methods, and each one expects it to be closed on entry, since
        /// opening an already open OleDbConnection throws.
        /// </summary>
        private OleDbConnection m_AccessConn;

        #region [ Constructor ]

        /// <summary>
        /// 初始化DBHelper实例
        /// </summary>
        public DBHelper()
        {
            //初始化Drivers
            this.m_AccessConn = new OleDbConnection();            
            // MapPath resolves the relative path against the current request, so an instance can
            // only be built while HttpContext.Current exists.
            this.m_AccessConn.ConnectionString = string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}",HttpContext.Current.Server.MapPath(@"DataBase/Youth.mdb"));
        }

        #endregion [ Constructor ]

        /// <summary>
        /// 把学生信息保存到数据库
        /// </summary>        
        public void SaveStudInfo(Student a_Student)
        {
            //根据学生的信息生成对应的Insert语句
            OleDbCommand v_InsertCommand = new OleDbCommand();
            v_InsertCommand.Connection = this.m_AccessConn;
            // OLE DB binds the ? placeholders by position, not by name, so the parameters below
            // must be added in the same order as the column list.
            v_InsertCommand.CommandText = @"Insert into StduentInfo(StdName, Age, Sex, PhoneNumber, Area) values(?,?,?,?,?)";
            // Null fields are stored as empty strings; ID is not written here.
            v_InsertCommand.Parameters.AddWithValue("@StdName", a_Student.StudName ?? string.Empty);
            v_InsertCommand.Parameters.AddWithValue("@Age", a_Student.Age ?? string.Empty);
            v_InsertCommand.Parameters.AddWithValue("@Sex", a_Student.Sex ?? string.Empty);
            v_InsertCommand.Parameters.AddWithValue("@PhoneNumber", a_Student.PhoneNumber ?? string.Empty);
            v_InsertCommand.Parameters.AddWithValue("@Area", a_Student.Area ?? string.Empty);
            // Opened outside the try, so a failure to open reaches the caller unwrapped.
            this.m_AccessConn.Open();

            //执行insert指令
            try
            {
                v_InsertCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Insert failures are rethrown with the provider exception kept as InnerException.
                throw new Exception("Save Stud Exception", ex);
            }
            finally
            {
                this.m_AccessConn.Close();
            }

        }

        /// <summary>
        /// 获得所有学员信息
        /// </summary>        
        public DataSet GetAllStudent()
        {
            OleDbCommand v_SelectCommand = new OleDbCommand();
            v_SelectCommand.Connection = m_AccessConn;
            v_SelectCommand.CommandText = @"Select * from StduentInfo";

            this.m_AccessConn.Open();
            // Fill finds the connection already open and leaves it open, so the explicit Close
            // below is what releases it.
            IDbDataAdapter v_DataAdapter = new OleDbDataAdapter(v_SelectCommand);

            DataSet v_DataSet = new DataSet();
            v_DataAdapter.Fill(v_DataSet);
            this.m_AccessConn.Close();

            return v_DataSet;
        }

        /// <summary>
        /// 根据姓名和电话号码查找，并返回Student实例
        /// </summary>
        /// <param name="a_Student"></param>
        /// <returns></returns>
        public Student GetSpecificStudent(Student a_Student)
        {
            Student v_ResultStudent = null;

            //获得数据
            OleDbCommand v_Select = new OleDbCommand();
            v_Select.Connection = this.m_AccessConn;
            // Both values must match exactly; if several rows match, only the first is read.
            v_Select.CommandText = @"Select * from  StduentInfo where stdname = ? and PhoneNumber = ?";
            v_Select.Parameters.AddWithValue("@StdName", a_Student.StudName ?? string.Empty);
            v_Select.Parameters.AddWithValue("@PhoneNumber", a_Student.PhoneNumber ?? string.Empty);
            this.m_AccessConn.Open();
            IDataReader v_DataReader = v_Select.ExecuteReader();

            if (v_DataReader.Read())
            {
                Student v_student = new Student();
                // Each column goes through ToString, so a database null becomes an empty string.
                v_student.ID = v_DataReader["ID"].ToString();
                v_student.StudName = v_DataReader["StdName"].ToString();
                v_student.PhoneNumber = v_DataReader["PhoneNumber"].ToString();
                v_student.Age = v_DataReader["Age"].ToString();
                v_student.Sex = v_DataReader["Sex"].ToString();
                v_student.Area = v_DataReader["Area"].ToString();
                v_ResultStudent = v_student;
            }
            v_DataReader.Close();
            this.m_AccessConn.Close();

            // Null when no row matched.
            return v_ResultStudent;
        }
    }
}
