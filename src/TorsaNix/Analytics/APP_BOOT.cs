namespace TorsaNix.Analytics
{
	public struct APP_BOOT
	{
		public enum launch_method
		{
			boot        , // standard boot
			resume      , // resumed from background app
			notification
		}
	}
}
