/*
 * Makes sure the data folder, its Exam subfolder and the database file exist as soon as an
 * instance is built. The constructor calls CreateDb, which creates any missing folders. If the
 * file at dataPath + ProgramData is absent, it creates a new database through an ADOX catalog and
 * then runs three CREATE TABLE statements. Each table's column list comes from a StringBuilder
 * helper and is wrapped as "CREATE TABLE name(...);". Execute runs each statement over the strConn
 * connection string, which CreateDb must set first.
 */
using ADOX;
using System;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace QuestionBank.Class
{
    class CreateDatabase
    {
        /// <summary>
        /// Building the object is enough to create everything, since no separate call is needed.
        /// </summary>
        public CreateDatabase()
        {
            CreateDb();
        }

        private void CreateDb()
        {
            string dataPath = App.dataPath; // 数据目录
            string Program = App.ProgramData; // 程序数据目录
            // This must be set before Cat.Create or Execute run, because both read strConn.
            strConn = App.strOleConn; // 获取连接字符串
            if (!Directory.Exists(dataPath)) // 如果不存在时则创建
            {
                Directory.CreateDirectory(dataPath);
            }
            // The path is plain string concatenation with no separator added, so with dataPath
            // "C:\Data\" this checks "C:\Data\Exam".
            if (!Directory.Exists(App.dataPath + "Exam")) // 如果不存在Exam目录时则创建（存储图片）
            {
                Directory.CreateDirectory(App.dataPath + "Exam");
            }
            // Tables are created only together with a new file, so an existing file is left as it
            // is even if a table is missing.
            if (!File.Exists(dataPath + Program)) // 数据表不存在，新建一份
            {
                // Gets the COM type for a fixed CLSID, instantiates it late-bound and casts it to
                // ADOX.Catalog.
                Type classType = Marshal.GetTypeFromCLSID(new Guid("00000602-0000-0010-8000-00AA006D2EA4"));
                object classobj = Activator.CreateInstance(classType);
                ADOX.Catalog Cat = (ADOX.Catalog)classobj;
                // Create makes the empty database from the connection string. The CREATE TABLE
                // calls must follow it, because Execute opens a connection to that database.
                Cat.Create(strConn);
                this.Execute("CREATE TABLE tbQues(" + this.TableQues() + ");");
                this.Execute("CREATE TABLE tbCat(" + this.TableCategory() + ");");
                this.Execute("CREATE TABLE tbUser(" + this.TableUser() + ");");
            }
            return;
        }

        // 数据表：题库列表
        private string TableQues()
        {
            StringBuilder sql = new StringBuilder();
            // Each column is appended as "name type,", and the last column has no trailing comma
            // ("...,saveTime DATE"), so the caller's parentheses close a valid list.
            sql.Append("id").Append(" ").Append("AUTOINCREMENT NOT NULL PRIMARY KEY").Append(",");
            sql.Append("catId").Append(" ").Append("INTEGER").Append(",");
            sql.Append("question").Append(" ").Append("TEXT (240)").Append(",");
            sql.Append("answerA").Append(" ").Append("TEXT (200)").Append(",");
            sql.Append("answerB").Append(" ").Append("TEXT (200)").Append(",");
            sql.Append("answerC").Append(" ").Append("TEXT (200)").Append(",");
            sql.Append("answerD").Append(" ").Append("TEXT (200)").Append(",");
            sql.Append("answerE").Append(" ").Append("TEXT (200)").Append(",");
            sql.Append("num").Append(" ").Append("INTEGER").Append(",");
            sql.Append("userId").Append(" ").Append("INTEGER").Append(",");
            sql.Append("saveTime").Append(" ").Append("DATE");
            return sql.ToString();
        }

        // 数据表：题目分类列表
        private string TableCategory()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("id").Append(" ").Append("AUTOINCREMENT NOT NULL PRIMARY KEY").Append(",");
            sql.Append("name").Append(" ").Append("TEXT (40) NOT NULL").Append("");
            return sql.ToString();
        }


        // 数据表：试卷列表
        private string TableExam()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("id").Append(" ").Append("AUTOINCREMENT NOT NULL PRIMARY KEY").Append(",");
            sql.Append("quesList").Append(" ").Append("TEXT (240) NOT NULL").Append("");
            sql.Append("userId").Append(" ").Append("INTEGER").Append(",");
            sql.Append("saveTime").Append(" ").Append("DATE");
            return sql.ToString();
        }

        // 数据表：用户列表
        private string TableUser()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("id").Append(" ").Append("AUTOINCREMENT NOT NULL PRIMARY KEY").Append(",");
            sql.Append("name").Append(" ").Append("TEXT (20) NOT NULL").Append(",");
            sql.Append("userName").Append(" ").Append("TEXT (20) NOT NULL").Append(",");
            sql.Append("pass").Append(" ").Append("TEXT (20) NOT NULL").Append(",");
            sql.Append("num").Append(" ").Append("INTEGER").Append(",");
            sql.Append("saveTime").Append(" ").Append("DATE");
            return sql.ToString();
        }

        // 执行添加列表
        private void Execute(string sql)
        {
            // Each call opens and closes its own connection, so the three statements share no
            // transaction.
            OleDbConnection conn = new OleDbConnection(strConn);
            OleDbCommand command = new OleDbCommand();
            command.Connection = conn;
            command.CommandText = sql;
            conn.Open();
            command.ExecuteNonQuery();
            conn.Close();
        }
        /// <summary>
        /// Holds the OleDb connection string copied from App in CreateDb.
        /// </summary>
        private string strConn { get; set; }
    }
}
