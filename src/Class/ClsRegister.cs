/*
 * Ties registration to this machine. Register reads the motherboard serial number through WMI,
 * sends it to a remote service and, if the service accepts, stores the result of
 * ClsCrypto.Encryption on that serial, together with the user's name, under a per-user registry
 * key. RegisterKontrol later encrypts the current serial the same way and sets App.IsRegister when
 * it equals the stored value. RegControl decides whether to continue: it allows this when
 * registered or when tbQues has fewer than 100 rows, and otherwise asks the user to register.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32;

using System.Management;
using QuestionBank.Languages;

namespace QuestionBank.Class
{
    public class ClsRegister
    {

        internal bool IsRegister { get; set; }
        /// <summary>
        /// Returns the SerialNumber of the first Win32_BaseBoard object WMI reports. It returns an
        /// empty string when the query finds none or any step throws, including a null property on
        /// ToString, so callers never see an exception from here.
        /// </summary>
        private string SerialNumber
        {
            get
            {
                try
                {
                    ManagementObjectSearcher winQuery = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard");
                    foreach (ManagementObject oReturn in winQuery.Get())
                    {
                        return oReturn["SerialNumber"].ToString();
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        public void SaveSetting(string name)
        {

            RegistryKey reg;
            // CreateSubKey opens the key if it exists and creates it otherwise, so saving again
            // overwrites both the sn and name values.
            reg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Teltenix\QuestionBank\qb");
            reg.SetValue("sn", ClsCrypto.Encryption(SerialNumber));
            reg.SetValue("name", name);
        }
        /// <summary>
        /// Returns the stored sn value, or the localized error text when the key or value is absent
        /// or reading throws. Callers therefore always get a string and must tell failure apart by
        /// comparing with that text.
        /// </summary>
        public string GetSettingSerNo()
        {
            try
            {
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Teltenix\QuestionBank\qb") != null)
                {
                    if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Teltenix\QuestionBank\qb").GetValue("sn") != null)
                    {
                        return Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Teltenix\QuestionBank\qb").GetValue("sn").ToString();
                    }
                }
                return Languages.Resource.error;
            }
            catch
            {
                return Languages.Resource.error;
            }
        }
        /// <summary>
        /// The serial and the current culture name (for example "en-US") go to the service with the
        /// user's entries. The registry is written only when the service answers true, and the
        /// client is disposed by the using block after the await completes.
        /// </summary>
        public async Task<bool> Register(string name, string email, string regKey, string app)
        {
            using (ServiceReference1.Service1Client client = new ServiceReference1.Service1Client())
            {
                bool IsReg = await client.IsRegisterAsync(name, email, regKey, app, SerialNumber, System.Globalization.CultureInfo.CurrentCulture.Name);
                if (IsReg)
                {
                    SaveSetting(name);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Checks in this order: already registered, then the question count, then the registration
        /// dialog. Only the dialog path can return false.
        /// </summary>
        internal static bool RegControl()
        {
            if (App.IsRegister)
            {
                return true;
            }
            else
            {
                Database db = new Database();
                // An unregistered copy passes while the count is at most 99; at 100 rows the
                // purchase prompt appears.
                if (db.GetRecordCount("tbQues") < 100)
                {
                    return true;
                }
                else
                {
                    if (MessageBox.Show(QuestionBank.Languages.Resource.buyFullVersion, QuestionBank.Languages.Resource.appName, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        WinRegister winRegister = new WinRegister();
                        winRegister.ShowDialog();
                        // The dialog leads to true only if App.IsRegister has become true by the
                        // time ShowDialog returns; declining the prompt or closing the dialog
                        // unregistered falls through to false.
                        if (App.IsRegister)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }

        }
        /// <summary>
        /// Can only switch App.IsRegister on, never off. A missing or mismatched registry value, or
        /// a board whose serial changed, leaves the flag as it was.
        /// </summary>
        public void RegisterKontrol()
        {

            if (GetSettingSerNo() == ClsCrypto.Encryption(SerialNumber))
            {
                App.IsRegister = true;
            }

        }
        /// <summary>
        /// Same lookup as GetSettingSerNo but for the stored name, returning the localized error
        /// text when it is absent or unreadable.
        /// </summary>
        public static string GetSettingRegName()
        {
            try
            {
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Teltenix\QuestionBank\qb") != null)
                {
                    if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Teltenix\QuestionBank\qb").GetValue("name") != null)
                    {
                        return Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Teltenix\QuestionBank\qb").GetValue("name").ToString();
                    }
                }
                return Languages.Resource.error;
            }
            catch
            {
                return Languages.Resource.error;
            }
        }
    }
}
