/*
 * Holds one tbUser row and passes it to Database. Save and Update refuse a user-name and password
 * pair already used by another row, show msg_usepass and return false. Name, UserName and Pass
 * getters cut their value to 20 characters and keep the cut text; a getter throws if its field was
 * never set.
 */
using System.Data;
using System.Linq;

namespace QuestionBank.Class
{
    class clsUser
    {
        string name, userName, pass;
        public int Id { get; set; }
        public string Name { 
            get {

                if (name.Length > 20)
                {
                    name = name.Substring(0, 20);
                }
                return name;
            }
            set => name = value; }
        public string UserName
        {
            get
            {

                if (userName.Length > 20)
                {
                    userName = userName.Substring(0, 20);
                }
                return userName;
            }
            set => userName = value;
        }
        public string Pass
        {
            get
            {
                if (pass.Length>20)
                {
                    pass = pass.Substring(0, 20);
                }
                return pass;
            }
            set => pass = value;
        }

        public bool Save()
        {
            Database db = new Database();
            DataTable userTable = db.GetDataTable("tbUser");

            // Only the pair of user name and password counts as a duplicate, so the same user name
            // with a different password is accepted. The whole table is loaded for the check.
            DataRow drControl = userTable.AsEnumerable().Where(r => r.Field<string>("userName") == UserName
            && r.Field<string>("pass") == Pass).FirstOrDefault();

            if (drControl != null)
            {
                System.Windows.MessageBox.Show(Languages.Resource.msg_usepass);
                return false;
            }
            else
            {
                db.SaveUser(Name, UserName, Pass);
                return true;
            }
        }
        public void GetUser()
        {
            Database db = new Database();
            DataRow dr = db.GetDataRow("tbUser", Id);

            // ToString turns a DBNull into an empty string, so the getters never meet null after
            // GetUser.
            Name = dr["name"].ToString();
            UserName = dr["userName"].ToString();
            Pass = dr["pass"].ToString();
        }
        public bool Update()
        {
            Database db = new Database();
            DataTable userTable = db.GetDataTable("tbUser");

            // Excludes the user's own id, so saving a user with its unchanged credentials is not
            // rejected.
            DataRow drControl= userTable.AsEnumerable().Where(r => r.Field<string>("userName") == UserName
            && r.Field<string>("pass") == Pass && r.Field<int>("id")!=Id).FirstOrDefault();

            if (drControl!=null)
            {
                System.Windows.MessageBox.Show(Languages.Resource.msg_usepass);
                return false;
            }
            else
            {
                // Three separate UPDATE statements, each with its own connection. A failure
                // partway leaves the earlier columns already changed.
                db.Update("tbUser", Id, "name", Name);
                db.Update("tbUser", Id, "userName", UserName);
                db.Update("tbUser", Id, "pass", Pass);
                return true;
            }
        }

        public void Delete()
        {
            Database db = new Database();
            db.Delete("tbUser", Id);
        }
    }
}
