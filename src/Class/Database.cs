/*
 * Runs OLE DB commands against the database in App.strOleConn. It covers inserts for users,
 * questions and single-name tables, column-by-column updates, deletes by id, whole-table reads, an
 * id lookup, a row count and a backup statement. Each method opens its own connection and command,
 * so calls share no state. Caller values are bound as parameters, while table and column names are
 * written into the SQL text exactly as passed. The reading methods let OleDbDataAdapter.Fill open
 * and close the connection.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;

namespace QuestionBank.Class
{
    class Database
    {
        /// <summary>
        /// New users start with num 0 and the current time. The OLE DB provider binds parameters by
        /// position, not by name, so the Add calls must stay in the same order as the placeholders.
        /// </summary>
        public void SaveUser(string name, string user, string pass)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO tbUser(");
            strSql.Append("[name],[userName],[pass],[num],[saveTime]");
            strSql.Append(")values(");
            strSql.Append("@name,@userName,@pass,0,@saveTime");
            strSql.Append(");");

            using OleDbConnection OleCon = new OleDbConnection(App.strOleConn);
            using OleDbCommand OleComm = new OleDbCommand();

            OleComm.Connection = OleCon;
            OleComm.CommandType = CommandType.Text;
            OleComm.CommandText = strSql.ToString();
            OleComm.Parameters.Add("@name", OleDbType.VarChar).Value = name;
            OleComm.Parameters.Add("@userName", OleDbType.VarChar).Value = user;
            OleComm.Parameters.Add("@pass", OleDbType.VarChar).Value = pass;
            // The Date parameter is given DateTime.Now as text in the current culture's format,
            // leaving the conversion to a date to the provider.
            OleComm.Parameters.Add("@saveTime", OleDbType.Date).Value = DateTime.Now.ToString();

            OleCon.Open();
            OleComm.ExecuteNonQuery();
            OleCon.Close();
        }
        /// <summary>
        /// The row must have columns catId, question and answerA to answerE, which clsQues.Save
        /// provides. The owning user comes from App.userId rather than from the row, and num starts
        /// at 0.
        /// </summary>
        public void SaveQues(DataRow dr)
        {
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
            // Field<int> throws if catId holds DBNull, so the row must carry a category.
            OleComm.Parameters.Add("@catId", OleDbType.Integer).Value = dr.Field<int>("catId");
            OleComm.Parameters.Add("@question", OleDbType.VarChar,240).Value = dr.Field<string>("question");
            OleComm.Parameters.Add("@answerA", OleDbType.VarChar, 200).Value = dr.Field<string>("answerA");
            OleComm.Parameters.Add("@answerB", OleDbType.VarChar, 200).Value = dr.Field<string>("answerB");
            OleComm.Parameters.Add("@answerC", OleDbType.VarChar, 200).Value = dr.Field<string>("answerC");
            OleComm.Parameters.Add("@answerD", OleDbType.VarChar, 200).Value = dr.Field<string>("answerD");
            OleComm.Parameters.Add("@answerE", OleDbType.VarChar, 200).Value = dr.Field<string>("answerE");
            OleComm.Parameters.Add("@userId", OleDbType.Integer).Value = App.userId;
            OleComm.Parameters.Add("@saveTime", OleDbType.Date).Value = DateTime.Now.ToString();
            OleCon.Open();
            OleComm.ExecuteNonQuery();
            OleCon.Close();
        }
        /// <summary>
        /// Inserts one value into the name column of whichever table is passed, so any table whose
        /// only required column is name can use it. The value is declared with size 40.
        /// </summary>
        public void SaveCat(string table, string name)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO "+table+"(");
            strSql.Append("[name]");
            strSql.Append(")values(");
            strSql.Append("@name");
            strSql.Append(");");

            using OleDbConnection OleCon = new OleDbConnection(App.strOleConn);
            using OleDbCommand OleComm = new OleDbCommand();

            OleComm.Connection = OleCon;
            OleComm.CommandType = CommandType.Text;
            OleComm.CommandText = strSql.ToString();
            OleComm.Parameters.Add("@name", OleDbType.VarChar,40).Value = name;

            OleCon.Open();
            OleComm.ExecuteNonQuery();
            OleCon.Close();
        }
        /// <summary>
        /// Sets one column of the row with the given id. Numeric columns are passed as text too
        /// (clsQues.Update sends catId.ToString()), and the provider converts the value. The id is
        /// written into the SQL as a number.
        /// </summary>
        public void Update(string table, int id, string field, string data)
        {
            string sqlStr = "UPDATE " + table + " SET " + field + "=@data WHERE id="+id;
            using OleDbConnection OleCon = new OleDbConnection(App.strOleConn);
            using OleDbCommand OleComm = new OleDbCommand();

            OleComm.Parameters.AddWithValue("@data", data); 
            OleComm.Connection = OleCon;
            OleComm.CommandText = sqlStr;

            OleCon.Open();
            OleComm.ExecuteNonQuery();
            OleCon.Close();

        }
        public void Update(string table, string queryField, string queryValue, string field, string value)
        {

            using OleDbConnection OleCon = new OleDbConnection(App.strOleConn);
            using OleDbCommand OleComm = new OleDbCommand();
            string mySql = "UPDATE " + table + " SET " + field + "=@value WHERE " + queryField + "=@queryValue";
            OleComm.Parameters.AddWithValue("@value", value);
            OleComm.Parameters.AddWithValue("@queryValue", queryValue);
            OleComm.Connection = OleCon;
            OleComm.CommandText = mySql;
            OleCon.Open();
            OleComm.ExecuteNonQuery();
            OleCon.Close();
        }
        /// <summary>
        /// Deletes the row with that id; an id with no row deletes nothing and raises no error.
        /// </summary>
        public void Delete(string table, int id)
        {
            string sqlStr = "DELETE FROM " + table + " WHERE id=" + id.ToString();
            using OleDbConnection OleCon = new OleDbConnection(App.strOleConn);
            using OleDbCommand OleComm = new OleDbCommand();
            OleComm.Connection = OleCon;
            OleComm.CommandText = sqlStr;
            OleCon.Open();
            OleComm.ExecuteNonQuery();
            OleCon.Close();


        }

        /// <summary>
        /// Returns every row and column of the table, in the order the provider returns them. The
        /// DataTable is named after its SQL text.
        /// </summary>
        public DataTable GetDataTable(string table)
        {
            DataTable returnTable = new DataTable();
            string sqlStr = "SELECT * FROM "+table;
            OleDbConnection con = new OleDbConnection(App.strOleConn);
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
        /// Returns the first row with that id. If no row matches, Rows[0] throws
        /// IndexOutOfRangeException, so callers must pass an existing id.
        /// </summary>
        public DataRow GetDataRow(string table, int id)
        {
            DataTable returnTable = new DataTable();
            string sqlStr = "SELECT * FROM " + table+" Where id="+id.ToString();
            OleDbConnection con = new OleDbConnection(App.strOleConn);
            OleDbCommand cmd = new OleDbCommand();
            OleDbDataAdapter odda = new OleDbDataAdapter();

            cmd.Connection = con;
            odda.SelectCommand = cmd;
            cmd.CommandText = sqlStr;
            returnTable = new DataTable(cmd.CommandText);
            odda.Fill(returnTable);
            return returnTable.Rows[0];
        }

        /// <summary>
        /// Returns the id of the first row whose field equals value, and 0 when no row matches. In
        /// that case Read returns false and reading oleRead[0] throws, which the catch turns into
        /// 0. A null id also gives 0, so 0 cannot be told apart from "not found".
        /// </summary>
        public int GetId(string table, string field, string value)
        {
            int getId=0;

            using OleDbConnection ole = new OleDbConnection(App.strOleConn);
            using OleDbCommand oleCom = new OleDbCommand("Select id from [" + table + "] where "+field+" = @value", ole);
            oleCom.Parameters.AddWithValue("@value", value);

            ole.Open();
            OleDbDataReader oleRead = oleCom.ExecuteReader();
            oleRead.Read();

            try
            {
                getId = Convert.ToInt32(oleRead[0].ToString());
            }
            catch
            {
                getId = 0;
            }
            ole.Close();
            return getId;
        }

        /// <summary>
        /// Counts the rows in the table, giving 0 if ExecuteScalar fails. Open sits outside the
        /// try, so a connection failure still propagates to the caller (RegControl).
        /// </summary>
        internal int GetRecordCount(string table)
        {
            int getId = 0;

            using (OleDbConnection ole = new OleDbConnection(App.strOleConn))
            {
                        OleDbCommand oleAdap = new OleDbCommand();
                        oleAdap.CommandText = "SELECT COUNT(*) FROM "+table;
                        oleAdap.Connection = ole;
                        ole.Open();
                try
                {
                    getId = Convert.ToInt32(oleAdap.ExecuteScalar());
                }catch
                {
                }
            }

            return getId;
        }

        /// <summary>
        /// Builds a T-SQL BACKUP DATABASE statement and sends it over the OLE DB connection; a null
        /// dataName makes the call do nothing.
        /// </summary>
        internal void Backup(string backupFileName, string dataName)
        {
            if (dataName == null)
            {
                return;
            }
            else
            {
                using (OleDbConnection ole = new OleDbConnection(App.strOleConn))
                {
                    using (OleDbCommand oleAdap = new OleDbCommand())
                    {
                        // "]" is doubled so the name stays inside its brackets, and quotes are
                        // doubled inside the N'...' literals. For example, a]b becomes [a]]b], and
                        // a null file name becomes ''. STATS = 10 asks for progress messages at
                        // every 10 percent.
                        string safeDataName = dataName.Replace("]", "]]");
                        string safeFileName = (backupFileName ?? "").Replace("'", "''");
                        string BackUpstr = "BACKUP DATABASE[" + safeDataName + "] TO DISK = N'" + safeFileName + "' WITH NOFORMAT, NOINIT, NAME = N'" + safeDataName.Replace("'", "''") + "-Full Database Backup', SKIP, NOREWIND, NOUNLOAD, STATS = 10";                      
                        oleAdap.CommandText = BackUpstr;
                        oleAdap.Connection = ole;
                        ole.Open();
                        oleAdap.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
