/*
 * Checks whether a string is shaped like an email address, using one case-insensitive regular
 * expression built once and shared by every call.
 */
using System.Text.RegularExpressions;

namespace RalroTix.Network
{
	public static class EmailValidator
	{
		//from http://www.regular-expressions.info/email.html
		private const string validPattern = @"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$";
		private static readonly Regex regex = new Regex( validPattern, RegexOptions.IgnoreCase );

		public static bool isValid( string mail )
		{
			// Null or empty input returns false without running the regex.
			return !string.IsNullOrEmpty( mail ) && regex.IsMatch( mail );
		}
	}
}
