namespace RalroTix.Resources
{
	/// <summary>
	/// Explicit values 0 to 3; USE_AUTH_USER is 0, so an unset field holds it.
	/// </summary>
	public enum AuthenticationMethod
	{
		USE_AUTH_USER        = 0,
		USE_LOCAL_IP         = 1,
		USE_ACCOUNT          = 2,
		USE_MOBILE_AUTH      = 3
	}
}
