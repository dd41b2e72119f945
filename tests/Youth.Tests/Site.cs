/*
 * Hosts a fresh copy of the built site inside the test process, so tests can drive real pages
 * without a web server. Start climbs from the test assembly's folder to the repository root,
 * copies src/Youth into a new temp folder, and creates an ASP.NET host there; the returned Site is
 * a proxy into the host's AppDomain, since Site derives from MarshalByRefObject. Get and Post both
 * build a Request and hand it to Process, which waits for the request to end before returning the
 * captured HTML. FindStudent and DataBaseOpen also run inside the hosted domain, so they see its
 * paths, its database copy and its open file descriptors.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Youth.Tests
{
    /// <summary>
    /// 在测试进程中托管网站的一份副本（数据库是副本中的 Youth.mdb）
    /// </summary>
    public class Site : MarshalByRefObject
    {
        /// <summary>
        /// 复制构建好的 src/Youth 到临时目录，并在其中创建 ASP.NET 宿主
        /// </summary>
        public static Site Start()
        {
            // CodeBase is a file URI; LocalPath turns it into a plain filesystem path to the test
            // assembly.
            string v_Assembly = new Uri(typeof(Site).Assembly.CodeBase).LocalPath;
            string v_Dir = Path.GetDirectoryName(v_Assembly);
            // Walks up one parent at a time; if no ancestor holds src/Youth, GetDirectoryName
            // finally yields null and Path.Combine throws ArgumentNullException.
            while (!Directory.Exists(Path.Combine(v_Dir, "src", "Youth")))
            {
                v_Dir = Path.GetDirectoryName(v_Dir);
            }
            // The "N" format gives 32 hex digits with no hyphens, so each Start gets its own
            // folder and its own database copy.
            string v_Root = Path.Combine(Path.GetTempPath(), "youth-test-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(v_Dir, "src", "Youth"), v_Root);
            // The host's AppDomain loads types from the site's bin, so the test assembly must be
            // there for typeof(Site) to resolve.
            File.Copy(v_Assembly, Path.Combine(v_Root, "bin", Path.GetFileName(v_Assembly)));
            return (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", v_Root);
        }

        /// <summary>
        /// Recursive copy that skips every folder named obj at any depth; File.Copy without
        /// overwrite expects the target tree to be new.
        /// </summary>
        private static void Copy(string a_From, string a_To)
        {
            Directory.CreateDirectory(a_To);
            foreach (string v_File in Directory.GetFiles(a_From))
            {
                File.Copy(v_File, Path.Combine(a_To, Path.GetFileName(v_File)));
            }
            foreach (string v_Sub in Directory.GetDirectories(a_From))
            {
                if (Path.GetFileName(v_Sub) != "obj")
                {
                    Copy(v_Sub, Path.Combine(a_To, Path.GetFileName(v_Sub)));
                }
            }
        }

        public string Get(string a_Page)
        {
            return this.Process(a_Page, null);
        }

        /// <summary>
        /// 回发 a_Html 所示页面的表单：带上它的 __VIEWSTATE 和 __EVENTVALIDATION，以及 a_Fields（名、值成对）
        /// </summary>
        public string Post(string a_Page, string a_Html, params string[] a_Fields)
        {
            StringBuilder v_Body = new StringBuilder();
            // Captures each hidden field's name and raw value, e.g. name="__VIEWSTATE"
            // id="__VIEWSTATE" value="abc" appends "__VIEWSTATE=abc&"; a value containing a double
            // quote would not match.
            foreach (Match v_Match in Regex.Matches(a_Html, "name=\"(__VIEWSTATE|__EVENTVALIDATION)\" id=\"\\w+\" value=\"([^\"]*)\""))
            {
                v_Body.AppendFormat("{0}={1}&", v_Match.Groups[1].Value, HttpUtility.UrlEncode(v_Match.Groups[2].Value));
            }
            // a_Fields must hold an even count; an odd count makes a_Fields[i + 1] throw
            // IndexOutOfRangeException.
            for (int i = 0; i < a_Fields.Length; i += 2)
            {
                v_Body.AppendFormat("{0}={1}&", HttpUtility.UrlEncode(a_Fields[i]), HttpUtility.UrlEncode(a_Fields[i + 1]));
            }
            // Content-Length is later taken from these UTF-8 bytes, so multibyte text like 上海 is
            // counted correctly.
            return this.Process(a_Page, Encoding.UTF8.GetBytes(v_Body.ToString()));
        }

        private string Process(string a_Page, byte[] a_Body)
        {
            StringWriter v_Output = new StringWriter();
            Request v_Request = new Request(a_Page, a_Body, v_Output);
            HttpRuntime.ProcessRequest(v_Request);
            // The output is read only after EndOfRequest has flushed the whole response.
            v_Request.Done.WaitOne();//请求可能在其他线程上结束
            return v_Output.ToString();
        }

        /// <summary>
        /// 在网站中用 DBHelper 按姓名和手机号查找学员
        /// </summary>
        public string FindStudent(string a_Name, string a_Phone)
        {
            // Gives code run outside a page request a current HttpContext for Default.aspx, with
            // output discarded.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("Default.aspx", "", TextWriter.Null));
            Student v_Student = new DBHelper().GetSpecificStudent(new Student() { StudName = a_Name, PhoneNumber = a_Phone });
            // Joins the fields with "|", e.g. "2|小兰|7|女|13112345678|上海".
            return v_Student == null ? null : string.Join("|", v_Student.ID, v_Student.StudName, v_Student.Age, v_Student.Sex, v_Student.PhoneNumber, v_Student.Area);
        }

        /// <summary>
        /// readlink writes the link target without a terminating zero and returns its length, or -1
        /// on failure.
        /// </summary>
        [DllImport("libc")]
        private static extern long readlink(string a_Path, byte[] a_Buffer, long a_Size);

        /// <summary>
        /// 本进程是否还开着网站的数据库文件（/proc/self/fd 中指向它的文件描述符）
        /// </summary>
        public bool DataBaseOpen()
        {
            // Built from the hosted domain's root, so it names this Site's copy and not another
            // test's.
            string v_DataBase = Path.Combine(HttpRuntime.AppDomainAppPath, "DataBase", "Youth.mdb");
            return Directory.GetFileSystemEntries("/proc/self/fd").Any(v_Fd =>
            {
                byte[] v_Target = new byte[4096];
                long v_Length = readlink(v_Fd, v_Target, v_Target.Length);
                // Only an exact path match counts; descriptors that are not links return -1 and
                // are skipped.
                return v_Length > 0 && Encoding.UTF8.GetString(v_Target, 0, (int)v_Length) == v_DataBase;
            });
        }

        /// <summary>
        /// GET 请求，或带表单内容的 POST 请求
        /// </summary>
        private class Request : SimpleWorkerRequest
        {
            private readonly byte[] m_Body;

            public readonly ManualResetEvent Done = new ManualResetEvent(false);

            /// <summary>
            /// An empty query string is passed, so page and form data reach the page only through
            /// a_Page and the body.
            /// </summary>
            public Request(string a_Page, byte[] a_Body, TextWriter a_Output) : base(a_Page, "", a_Output)
            {
                this.m_Body = a_Body;
            }

            public override string GetHttpVerbName()
            {
                return this.m_Body == null ? "GET" : "POST";
            }

            public override byte[] GetPreloadedEntityBody()
            {
                return this.m_Body;
            }

            public override bool IsEntireEntityBodyIsPreloaded()
            {
                // Reporting the whole body as preloaded keeps the runtime from asking the worker
                // request for more body data.
                return this.m_Body != null;
            }

            public override string GetKnownRequestHeader(int a_Index)
            {
                // The form parser needs the urlencoded content type and the byte length to read
                // the POST fields.
                if (this.m_Body != null && a_Index == HeaderContentType)
                {
                    return "application/x-www-form-urlencoded";
                }
                if (this.m_Body != null && a_Index == HeaderContentLength)
                {
                    return this.m_Body.Length.ToString();
                }
                return base.GetKnownRequestHeader(a_Index);
            }

            /// <summary>
            /// Releases Process, which is blocked on Done.
            /// </summary>
            public override void EndOfRequest()
            {
                this.Done.Set();
            }
        }
    }
}
