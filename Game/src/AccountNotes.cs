/// <summary>
/// Names of the guest account registration notifications. A value must equal what the sender sends.
/// </summary>
public static class AccountNotes
{
	public const string ACCOUNT_REQUEST_GUEST_REGISTER = "ACCOUNT_REQUEST_GUEST_REGISTER";
	public const string ACCOUNT_RESPONSE_GUEST_REGISTER = "ACCOUNT_RESPONSE_GUEST_REGISTER";
}
