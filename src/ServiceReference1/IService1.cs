using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;

namespace QuestionBank.ServiceReference1
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "ServiceReference1.IService1")]
    public interface IService1
    {
        [OperationContract(Action = "http://tempuri.org/IService1/IsRegister", ReplyAction = "http://tempuri.org/IService1/IsRegisterResponse")]
        bool IsRegister(string name, string email, string regKey, string app, string serialNumber, string culture);

        [OperationContract(Action = "http://tempuri.org/IService1/IsRegister", ReplyAction = "http://tempuri.org/IService1/IsRegisterResponse")]
        Task<bool> IsRegisterAsync(string name, string email, string regKey, string app, string serialNumber, string culture);

        [OperationContract(Action = "http://tempuri.org/IService1/GetStringList", ReplyAction = "http://tempuri.org/IService1/GetStringListResponse")]
        string[] GetStringList(string sql);

        [OperationContract(Action = "http://tempuri.org/IService1/GetStringList", ReplyAction = "http://tempuri.org/IService1/GetStringListResponse")]
        Task<string[]> GetStringListAsync(string sql);
        [OperationContract(Action = "http://tempuri.org/IService1/GetKeysList", ReplyAction = "http://tempuri.org/IService1/GetKeysListResponse")]
        KeyInfo[] GetKeysList(string sql);

        [OperationContract(Action = "http://tempuri.org/IService1/GetKeysList", ReplyAction = "http://tempuri.org/IService1/GetKeysListResponse")]
        Task<KeyInfo[]> GetKeysListAsync(string sql);

        [OperationContract(Action = "http://tempuri.org/IService1/Execute", ReplyAction = "http://tempuri.org/IService1/ExecuteResponse")]
        void Execute(string sql);

        [OperationContract(Action = "http://tempuri.org/IService1/Execute", ReplyAction = "http://tempuri.org/IService1/ExecuteResponse")]
        Task ExecuteAsync(string sql);
    }
}
