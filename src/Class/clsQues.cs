/*
 * Holds one tbQues row and passes it to Database. Save inserts it, GetData loads it by Id, Update
 * writes back only the columns that differ from the stored row, Delete removes it by Id, and
 * QuesList returns all questions sorted by catId. The text getters cut the question to 240
 * characters and each answer to 200, which matches the parameter sizes in Database.SaveQues. The
 * cut text is kept in the field.
 */
using System.Data;
using System.Linq;

namespace QuestionBank.Class
{
    class clsQues
    {
        string question, answerA, answerB, answerC, answerD, answerE;

        public int Id { get; set;}
        public int CatId { get; set; }
        /// <summary>
        /// A getter on a null field throws NullReferenceException at Length, so every text property
        /// must be set before it is read. For example, a 250-character question is stored and
        /// returned as its first 240 characters.
        /// </summary>
        public string Question { 
            get 
            {
                if (question.Length > 240)
                {
                    question = question.Substring(0, 240);
                }
                return question; } 
            set => question = value; }
        public string AnswerA { 
            get {
                if (answerA.Length > 200)
                {
                    answerA = answerA.Substring(0, 200);
                }
                return answerA;
            }
            set => answerA = value; }
        public string AnswerB { 
            get {
                if (answerB.Length>200)
                {
                    answerB = answerB.Substring(0, 200);
                }
                return answerB;
            }
            set => answerB = value; }
        public string AnswerC { 
            get
            {
                if (answerC.Length > 200)
                {
                    answerC = answerC.Substring(0, 200);
                }
                return answerC;
            }
            set => answerC = value; }
        public string AnswerD { 
            get
            {
                if (answerD.Length > 200)
                {
                    answerD = answerD.Substring(0, 200);
                }
                return answerD;
            }
            set => answerD = value; }
        public string AnswerE { 
            get
            {
                if (answerE.Length > 200)
                {
                    answerE = answerE.Substring(0, 200);
                }
                return answerE;
            }
            set => answerE = value; }

        /// <summary>
        /// The DataTable only supplies named columns for SaveQues to read; the row is never added
        /// to it. The method returns true whenever SaveQues returns without throwing, since any
        /// failure arrives as an exception.
        /// </summary>
        public bool Save()
        {
            bool isSave = false;
            Database db = new Database();
            DataTable columnTable = new DataTable();
            columnTable.Columns.Add("catId", typeof(int));
            columnTable.Columns.Add("question", typeof(string));
            columnTable.Columns.Add("answerA", typeof(string));
            columnTable.Columns.Add("answerB", typeof(string));
            columnTable.Columns.Add("answerC", typeof(string));
            columnTable.Columns.Add("answerD", typeof(string));
            columnTable.Columns.Add("answerE", typeof(string));

            DataRow dr = columnTable.NewRow();
            dr["catId"] = CatId;
            dr["question"] = Question;
            dr["answerA"] = AnswerA;
            dr["answerB"] = AnswerB;
            dr["answerC"] = AnswerC;
            dr["answerD"] = AnswerD;
            dr["answerE"] = AnswerE;

            db.SaveQues(dr);
            isSave = true;
            return isSave;
        }

        public void Update()
        {
            if (Question.Length > 240)
            {
                Question.Substring(0, 240);
            }
            Database db = new Database();
            // The stored row is read once and each property is compared against it, so unchanged
            // columns cause no UPDATE. GetDataRow throws if Id no longer exists.
            DataRow dr = db.GetDataRow("tbQues", Id);
            if (CatId != dr.Field<int>("catId"))
            {
                // catId is passed as text because Database.Update takes a string value.
                db.Update("tbQues", Id, "catId", CatId.ToString());
            }

            // String != compares values, so a stored NULL against an empty property counts as a
            // change and is written.
            if (Question != dr.Field<string>("question"))
            {
                db.Update("tbQues", Id, "question", Question);
            }

            if (AnswerA != dr.Field<string>("answerA"))
            {
                db.Update("tbQues", Id, "answerA", AnswerA);
            }

            if (AnswerB != dr.Field<string>("answerB"))
            {
                db.Update("tbQues", Id, "answerB", AnswerB);
            }

            if (AnswerC != dr.Field<string>("answerC"))
            {
                db.Update("tbQues", Id, "answerC", AnswerC);
            }

            if (AnswerD != dr.Field<string>("answerD"))
            {
                db.Update("tbQues", Id, "answerD", AnswerD);
            }

            if (AnswerE != dr.Field<string>("answerE"))
            {
                db.Update("tbQues", Id, "answerE", AnswerE);
            }
        }

        public void Delete()
        {
            Database db = new Database();
            db.Delete("tbQues", Id);
        }

        /// <summary>
        /// CopyToDataTable throws when tbQues is empty. The catch then leaves qTable as a new table
        /// with no columns, and callers get that instead of an exception. Rows with the same catId
        /// keep their stored order, because OrderBy is stable.
        /// </summary>
        public DataTable QuesList()
        {
            Database db = new Database();
            
            DataTable qTable = new DataTable();
            DataTable qTableOrg = db.GetDataTable("tbQues");
            try
            {
                qTable = qTableOrg.AsEnumerable().OrderBy(x => x.Field<int>("catId")).CopyToDataTable();
            }
            catch
            { }
            
            return qTable;
        }

        /// <summary>
        /// Loads the row for the current Id into the properties through the setters, so the length
        /// cut happens only on a later read. An Id that does not exist makes GetDataRow throw.
        /// </summary>
        public void GetData()
        {
            Database db = new Database();
            DataRow dr = db.GetDataRow("tbQues", Id);

            CatId = dr.Field<int>("catId");
            Question = dr.Field<string>("question");
            AnswerA = dr.Field<string>("answerA");
            AnswerB = dr.Field<string>("answerB");
            AnswerC = dr.Field<string>("answerC");
            AnswerD = dr.Field<string>("answerD");
            AnswerE = dr.Field<string>("answerE");

        }
    }
}
