using QuestionBank.Class;
using QuestionBank.Languages;
using Xunit;

// Resource.Culture is shared by every test that reads a caption.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuestionBank.Tests
{
    // RegisterKontrol registers the program only when the stored serial equals ClsCrypto.Encryption(SerialNumber).
    public class RegisterTests
    {
        [Fact]
        public void EncryptionIsStableForASerialAndDiffersForAnother()
        {
            string stored = ClsCrypto.Encryption("MB-4711-A");

            Assert.Equal(stored, ClsCrypto.Encryption("MB-4711-A"));
            Assert.NotEqual(stored, ClsCrypto.Encryption("MB-4711-B"));
            Assert.Equal("MB-4711-A", ClsCrypto.Decrypt(stored));
        }

        [Fact]
        public void NothingStoredGivesErrorWhichNoSerialMatches()
        {
            string stored = new ClsRegister().GetSettingSerNo();

            Assert.Equal(Resource.error, stored);
            Assert.NotEqual(stored, ClsCrypto.Encryption("MB-4711-A"));
            // A board whose serial can't be read gives an empty serial.
            Assert.NotEqual(stored, ClsCrypto.Encryption(""));
        }
    }
}
