/*
 * Copies users, categories and questions from a second OLE DB database, whose connection string is
 * in originStr, into the database in App.strOleConn. Question rows carry the source database's
 * category and user ids, so SaveQuestion maps each one through GetId. GetId takes the name stored
 * under that id in the source table and looks up the id with the same name in the local table.
 * originStr must be set before SaveQuestion, and the categories and users must already exist
 * locally, or the mapped id comes out as 0.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;

namespace QuestionBank.Class
{
    class clsJoinData
    {
        public DataTable orgUserTable { get; set; }

        /// <summary>
        /// Connection string of the source database that GetId reads from.
        /// </summary>
        public string originStr;

        /// <summary>
        /// Unlike Database.SaveUser, keeps the source row's num. The saveTime is passed as
        /// ToShortDateString, so only the date part carries over. Parameters bind by position, so
        /// the order of the Add calls must match the placeholders.
        /// </summary>
        public void SaveUser(DataRow dr)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO tbUser(");
            strSql.Append("[name],[userName],[pass],[num],[saveTime]");
            strSql.Append(")values(");
            strSql.Append("@name,@userName,@pass,@num,@saveTime");
            strSql.Append(");");

            using OleDbConnection OleCon = new OleDbConnection(App.strOleConn);
            using OleDbCommand OleComm = new OleDbCommand();

            OleComm.Connection = OleCon;
            OleComm.CommandType = CommandType.Text;
            OleComm.CommandText = strSql.ToString();
            OleComm.Parameters.Add("@name", OleDbType.VarChar).Value = dr.Field<string>("name");
            OleComm.Parameters.Add("@userName", OleDbType.VarChar).Value = dr.Field<string>("userName");
            OleComm.Parameters.Add("@pass", OleDbType.VarChar).Value = dr.Field<string>("pass");
            OleComm.Parameters.Add("@num", OleDbType.Integer).Value = dr.Field<int>("num");
            OleComm.Parameters.Add("@saveTime", OleDbType.Date).Value = dr.Field<DateTime>("saveTime").ToShortDateString();

            OleCon.Open();
            OleComm.ExecuteNonQuery();
            OleCon.Close();
        }

        /// <summary>
        /// Inserts into tbCat only, reading the row's name column into a 40-character parameter.
        /// </summary>
        public void SaveCat(DataRow dr)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO tbCat(");
            strSql.Append("[name]");
            strSql.Append(")values(");
            strSql.Append("@name");
            strSql.Append(");");

            using OleDbConnection OleCon = new OleDbConnection(App.strOleConn);
            using OleDbCommand OleComm = new OleDbCommand();

            OleComm.Connection = OleCon;
            OleComm.CommandType = CommandType.Text;
            OleComm.CommandText = strSql.ToString();
            OleComm.Parameters.Add("@name", OleDbType.VarChar, 40).Value = dr.Field<string>("name");

            OleCon.Open();
            OleComm.ExecuteNonQuery();
            OleCon.Close();
        }

        /// <summary>
        /// Inserts the question with mapped category and user ids, num reset to 0 and the current
        /// time, then returns the new row's id.
        /// </summary>
        public int SaveQuestion(DataRow dr)
        {
            int lastId = 0;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO tbQues(");
            strSql.Append("[catId],[question],[answerA],[answerB],[answerC],[answerD],[answerE],[num],[userId],[savetime]");
            strSql.Append(")values(");
            strSql.Append("@catId,@question,@answerA,@answerB,@answerC,@answerD,@answerE,0,@userId,@saveTime");
            strSql.Append(");");

            using OleDbConnection OleCon = new OleDbConnection(App.strOleConn);
            using OleDbCommand OleComm = new OleDbCommand();

            OleComm.Connection = OleCon;
            OleComm.CommandType = CommandType.Text;
            OleComm.CommandText = strSql.ToString();
            // A source catId of 0 stays 0; otherwise, for example, source category 5 named "Math"
            // becomes the local id of "Math", such as 12.
            OleComm.Parameters.Add("@catId", OleDbType.Integer).Value = GetId(dr.Field<int>("catId"), "tbCat");
            OleComm.Parameters.Add("@question", OleDbType.VarChar, 240).Value = dr.Field<string>("question");
            OleComm.Parameters.Add("@answerA", OleDbType.VarChar, 200).Value = dr.Field<string>("answerA");
            OleComm.Parameters.Add("@answerB", OleDbType.VarChar, 200).Value = dr.Field<string>("answerB");
            OleComm.Parameters.Add("@answerC", OleDbType.VarChar, 200).Value = dr.Field<string>("answerC");
            OleComm.Parameters.Add("@answerD", OleDbType.VarChar, 200).Value = dr.Field<string>("answerD");
            OleComm.Parameters.Add("@answerE", OleDbType.VarChar, 200).Value = dr.Field<string>("answerE");
            OleComm.Parameters.Add("@userId", OleDbType.Integer).Value = GetId(dr.Field<int>("userId"), "tbUser");
            OleComm.Parameters.Add("@saveTime", OleDbType.Date).Value = DateTime.Now.ToString();
            OleCon.Open();
            OleComm.ExecuteNonQuery();
            // The SELECT @@Identity runs while the same connection is still open, because
            // @@Identity reports the last identity value created on that connection.
            OleComm.CommandText = "SELECT @@Identity";
            lastId = Convert.ToInt32(OleComm.ExecuteScalar());
            OleCon.Close();

            return lastId;
        }

        /// <summary>
        /// Same as Database.GetDataTable but against any connection string, which lets the class
        /// read the source database.
        /// </summary>
        public DataTable GetDataTable(string strCon, string table)
        {
            DataTable returnTable = new DataTable();
            string sqlStr = "SELECT * FROM " + table;
            OleDbConnection con = new OleDbConnection(strCon);
            OleDbCommand cmd = new OleDbCommand();
            OleDbDataAdapter odda = new OleDbDataAdapter();

            cmd.Connection = con;
            odda.SelectCommand = cmd;
            cmd.CommandText = sqlStr;
            returnTable = new DataTable(cmd.CommandText);
            odda.Fill(returnTable);
            return returnTable;
        }

        /// <summary>
        /// Returns the rows where field equals value, with the value bound as a parameter and the
        /// column name written into the SQL text.
        /// </summary>
        private DataTable GetDataTable(string strCon, string table, string field, string value)
        {
            DataTable returnTable = new DataTable();
            string sqlStr = "SELECT * FROM " + table + " WHERE " + field + "=@value";
            OleDbConnection con = new OleDbConnection(strCon);
            OleDbCommand cmd = new OleDbCommand();
            OleDbDataAdapter odda = new OleDbDataAdapter();

            cmd.Connection = con;
            odda.SelectCommand = cmd;
            cmd.CommandText = sqlStr;
            cmd.Parameters.AddWithValue("@value", value);
            returnTable = new DataTable(cmd.CommandText);
            odda.Fill(returnTable);
            return returnTable;
        }

        /// <summary>
        /// Maps a source id to a local id by name, and returns 0 for id 0 or when no local row has
        /// that name. If the source has no row with that id, orgName is null and only a local row
        /// with a null name could match. When names repeat, the first row in table order wins. Both
        /// tables are reloaded in full on every call.
        /// </summary>
        private int GetId(int id, string table)
        {
            if (id == 0)
                return 0;

            DataTable originTable = GetDataTable(originStr, table);
            string orgName = originTable.AsEnumerable().Where(r => r.Field<int>("id") == id).
                Select(r => r.Field<string>("name")).FirstOrDefault();

            Database db = new Database();
            DataTable avaibleTable = db.GetDataTable(table);
            int avaibleId = 0;
            // A DBNull id in a row that gets evaluated makes Field<int> throw; the catch then
            // leaves the result at 0.
            try
            {
                avaibleId = avaibleTable.AsEnumerable().Where(r => r.Field<string>("name") == orgName).
                   Select(r => r.Field<int>("id")).FirstOrDefault();
            }
            catch
            {
            }
            return avaibleId;
        }

        /// <summary>
        /// Returns the rows where the named column is not NULL, using any connection string.
        /// </summary>
        public DataTable GetDataTableNotNull(string strCon, string table, string field)
        {
            DataTable returnTable = new DataTable();
            string sqlStr = "SELECT * FROM " + table + " WHERE "+field+" IS NOT NULL";
            OleDbConnection con = new OleDbConnection(strCon);
            OleDbCommand cmd = new OleDbCommand();
            OleDbDataAdapter odda = new OleDbDataAdapter();

            cmd.Connection = con;
            odda.SelectCommand = cmd;
            cmd.CommandText = sqlStr;
            returnTable = new DataTable(cmd.CommandText);
            odda.Fill(returnTable);
            return returnTable;
        }
    }
}
