/*
 * Holds a category and reads, adds, renames and deletes rows in the tbCat table, using a fresh
 * Database instance for each call.
 */
using System.Data;
using System.Linq;

namespace QuestionBank.Class
{
    class clsCat
    {
        public int Id { get; set; }
        private string name;
        public string Name
        {
            get
            {
                // Longer names are cut to 40 characters and the field keeps the cut value, so a
                // 50-character name reads back as its first 40.
                if (name.Length > 40) name = name.Substring(0, 40);
                return name;
            }
            set => name = value;
        }

        public DataTable CatList()
        {
            Database clsDatabase = new();
            DataTable dataTable = new();
            DataTable _dt = clsDatabase.GetDataTable("tbCat");
            try
            {
                // CopyToDataTable throws on an empty sequence, so for an empty tbCat the catch
                // leaves a new table with no columns.
                dataTable = _dt.AsEnumerable().OrderBy(x => x.Field<string>("name")).CopyToDataTable();
            }
            catch
            {
            }
            return dataTable;
        }
        public void Save()
        {
            Database clsDatabase = new();
            int i = clsDatabase.GetId("tbCat", "name", Name);
            if (i == 0)
            {
                clsDatabase.SaveCat("tbCat", Name);
            }
        }
        public void Update()
        {
            Database clsDatabase = new();
            int i = clsDatabase.GetId("tbCat", "name", Name);
            // The rename goes ahead only when no row has this name or the matching row is this
            // one.
            if (i == 0 || i == Id)
            {
                clsDatabase.Update("tbCat", Id, "Name", Name);
            }
        }
        public void Delete()
        {
            Database clsDatabase = new();
            clsDatabase.Delete("tbCat", Id);
            // Questions that pointed at the deleted category are given catId 0.
            clsDatabase.Update("tbQues", "catId", Id.ToString(), "catId", "0");
        }
    }
}
