using TorsaNix.Utils;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// The player's account: it is edited on the account web page, opened in the system browser.
    /// </summary>
    public class UserAccountContentController : MonoBehaviour
    {
        private const string _kModuleName = "UserAccountContentController";

        //! Address of the account web page: a setting, empty until the application sets it
        public static string AccountPageURL = "";

        public static void OpenMyAsmodeeProfileInExternalBrowser()
        {
            if (string.IsNullOrEmpty(AccountPageURL))
            {
                GalterixLogger.Warning(_kModuleName, "No account page address is set");
                return;
            }
            Application.OpenURL(AccountPageURL);
        }
    }
}
