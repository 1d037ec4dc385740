using System.Linq;
using QuestionBank.Class;
using Xunit;

namespace QuestionBank.Tests
{
    // The exam's random pick (PageQues0) and answer order (PageQues1) index rows by RandList.
    public class RandomTests
    {
        [Fact]
        public void RandListGivesEveryIndexOnce()
        {
            int[] list = clsRandom.RandList(25);

            Assert.Equal(Enumerable.Range(0, 25), list.OrderBy(i => i));
        }
    }
}
