/*
 * Asks the list controller to select the registered module with this name; the controller ignores
 * names it does not know.
 */
using TorsaNix.Foundation;

namespace TorsaNix.UserInterface
{
	public class ShowPlayerListModuleNotification : Notification
    {
        public const string Identifier = "ShowPlayerListModuleNotification";

		public ShowPlayerListModuleNotification(string moduleName) : base(Identifier, null)
		{
			ModuleName = moduleName;
		}

        public string ModuleName { get; }
    }
}
