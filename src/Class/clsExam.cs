/*
 * Holds question fields, and NumUpdate adds one to a question's num column in tbQues.
 */
using System.Data;

namespace QuestionBank.Class
{
    class clsExam
    {
        public string Num { get; set; }
        public string Question { get; set; }
        public string AnswerA { get; set; }
        public string AnswerB { get; set; }
        public string AnswerC { get; set; }
        public string AnswerD { get; set; }
        public string AnswerE { get; set; }

        public void NumUpdate(int id)
        {
            Database clsDatabase = new();
            DataRow row = clsDatabase.GetDataRow("tbQues", id);
            // A num that doesn't parse gives 0, so the stored value becomes 1.
            int.TryParse(row["num"].ToString(), out int num);
            clsDatabase.Update("tbQues", id, "num", (num + 1).ToString());
        }
    }
}
