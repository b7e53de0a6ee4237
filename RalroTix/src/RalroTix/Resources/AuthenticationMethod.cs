namespace RalroTix.Resources
{
	/// <summary>
	/// Explicit values 0 to 4; USE_AUTH_USER is 0, so an unset field holds it. FB is a Facebook
	/// login.
	/// </summary>
	public enum AuthenticationMethod
	{
		USE_AUTH_USER        = 0,
		USE_LOCAL_IP         = 1,
		USE_ACCOUNT          = 2,
		USE_MOBILE_AUTH      = 3,
		FB                   = 4
	}
}
