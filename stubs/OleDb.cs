// 替身（stand-in）：Mono 没有 System.Data.OleDb（OleDbConnection 抛出 NotImplementedException），
// Windows 以外也没有 Jet 驱动。这里只实现 DBHelper 调用的成员，把 SQL 交给 SQLite（Mono.Data.Sqlite），
// 数据库文件就是连接字符串中 Data Source 指定的文件（DataBase/Youth.mdb，SQLite 格式）。
// 仅在非 Windows 上编译进 Youth.dll（见 Youth.csproj）。
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 数据库连接：包装 SqliteConnection
    /// </summary>
    public class OleDbConnection
    {
        internal readonly SqliteConnection m_SqliteConn = new SqliteConnection();

        /// <summary>
        /// OleDb 的连接字符串，只取其中的 Data Source
        /// </summary>
        public string ConnectionString
        {
            set
            {
                DbConnectionStringBuilder v_Builder = new DbConnectionStringBuilder() { ConnectionString = value };
                // Only Data Source is kept; Provider and every other key are dropped, whereas
                // OleDb picks its provider from them.
                this.m_SqliteConn.ConnectionString = string.Format("Data Source={0}", v_Builder["Data Source"]);
            }
        }

        public void Open()
        {
            this.m_SqliteConn.Open();
        }

        public void Close()
        {
            this.m_SqliteConn.Close();
        }
    }

    /// <summary>
    /// SQL 命令：包装 SqliteCommand，"?" 参数按位置绑定
    /// </summary>
    public class OleDbCommand
    {
        internal readonly SqliteCommand m_SqliteCommand = new SqliteCommand();

        public OleDbConnection Connection
        {
            set
            {
                this.m_SqliteCommand.Connection = value.m_SqliteConn;

                //连接关闭后释放本命令已准备的语句（重设 Connection 即释放），SQLite 才真正关闭数据库文件，如同 OleDb 的 Close
                value.m_SqliteConn.StateChange += (a_Sender, a_Args) =>
                {
                    if (a_Args.CurrentState == ConnectionState.Closed)
                    {
                        this.m_SqliteCommand.Connection = value.m_SqliteConn;
                    }
                };
            }
        }

        public string CommandText
        {
            set { this.m_SqliteCommand.CommandText = value; }
        }

        /// <summary>
        /// Returns SqliteParameterCollection, not OleDbParameterCollection as OleDb does.
        /// </summary>
        public SqliteParameterCollection Parameters
        {
            get { return this.m_SqliteCommand.Parameters; }
        }

        public int ExecuteNonQuery()
        {
            return this.m_SqliteCommand.ExecuteNonQuery();
        }

        public IDataReader ExecuteReader()
        {
            return this.m_SqliteCommand.ExecuteReader();
        }
    }

    /// <summary>
    /// 数据适配器：用命令的查询结果填充 DataSet
    /// </summary>
    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand a_SelectCommand)
        {
            ((IDbDataAdapter)this).SelectCommand = a_SelectCommand.m_SqliteCommand;
        }
    }
}
