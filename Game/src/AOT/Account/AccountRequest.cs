/*
 * Holds the fields of an account request as string entries of a NameValueCollection. Each typed
 * property reads and writes one fixed key. The constructor stores "False" under the three consent
 * keys, so their bool getters have a value to parse from the start. load builds a request from the
 * email, password and token held by a SaveSystemProxy, and save writes those same three back and
 * calls proxy.save, so the two form a round trip for just those fields. The has… checks test
 * whether selected entries hold characters.
 */
using AOT.SaveSystem;
using RalroTix;
using System.Collections.Specialized;

namespace AOT.Account
{
	/// <summary>
	/// Account request. This is send as parameters for the request for a new Anno Mipumi account.
	/// The NameValueCollection is constructed according to the UPlay keywords.
	/// It should has a common valid check for all account types.
	/// There should also be parsed from / stored to a file (with 'AccountData')
	/// or somehow used to restore an account.
	/// And also it is used to configure a user avatar.
	/// </summary>
	public class AccountRequest : NameValueCollection
	{
        /// <summary>
        /// These are the keys under which each property is stored. Reading a key that was never set
        /// yields null from the collection indexer.
        /// </summary>
        private const string EMAIL_ID                        = "EMAIL";
        private const string UPLAY_NAME_ID                   = "UPLAY_NAME";
        private const string UPLAY_PASSWORD_ID               = "UPLAY_PASSWORD";
        private const string UPLAY_REPEAT_PASSWORD_ID        = "UPLAY_REPEAT_PASSWORD";
        private const string GIS_TOKEN                       = "GIS_TOKEN";
        private const string BIRTHDAY_ID                     = "BIRTHDAY";
        private const string ACCEPT_AGB_ID                   = "ACCEPT_AGB";
        private const string ACCEPT_DATA_COLLECTION_ID       = "ACCEPT_DATA_COLLECTION";
        private const string ACCEPT_NEWSLETTER_ID            = "ACCEPT_PRIVACY_POLICY";
        private const string AVATAR_NAME_ID                  = "AVATAR_NAME";
        private const string SERVER_SELECTION_ID             = "SERVER_SELECTION";
        private const string NATION                          = "NATION";

		/// <summary>
		/// Base constructor. this should be used for ALL Account types !
		/// </summary>
		public AccountRequest()
        {
			// This runs before any object initializer, so a caller's initializer can still
			// override the defaults set here.
			ensureThatPropertiesAreValid();
		}

		public string eMail
        {
            get { return this[EMAIL_ID]; }
            set { this[EMAIL_ID] = value; }
        }

        public string uPlayName
        {
            get { return this[UPLAY_NAME_ID] ; }
            set { this[UPLAY_NAME_ID] = value; }
        }

        public string uPlayPassword
        {
            get { return this[UPLAY_PASSWORD_ID] ; }
            set { this[UPLAY_PASSWORD_ID] = value; }
        }

        public string uPlayRepeatPassword
        {
            get { return this[UPLAY_REPEAT_PASSWORD_ID] ; }
            set { this[UPLAY_REPEAT_PASSWORD_ID] = value; }
        }

        public string birthday
        {
            get { return this[BIRTHDAY_ID] ; }
            set { this[BIRTHDAY_ID] = value; }
        }

        /// <summary>
        /// The value is stored as the text of bool.ToString, "True" or "False". The getter uses
        /// bool.Parse, which throws if the entry was removed or replaced with text that is not a
        /// boolean.
        /// </summary>
        public bool acceptAGB
        {
            get { return bool.Parse(this[ACCEPT_AGB_ID]) ; }
            set { this[ACCEPT_AGB_ID] = value.ToString(); }
        }

        public bool acceptDataCollection
        {
            get { return bool.Parse(this[ACCEPT_DATA_COLLECTION_ID]) ; }
            set { this[ACCEPT_DATA_COLLECTION_ID] = value.ToString(); }
        }

        public bool acceptNewsletters
        {
            get { return bool.Parse(this[ACCEPT_NEWSLETTER_ID]) ; }
            set { this[ACCEPT_NEWSLETTER_ID] = value.ToString(); }
        }

        public string avatarName
        {
            get { return this[AVATAR_NAME_ID] ; }
            set { this[AVATAR_NAME_ID] = value; }
        }

        public string serverSelection
        {
            get { return this[SERVER_SELECTION_ID] ; }
            set { this[SERVER_SELECTION_ID] = value; }
        }
        

        public string gisToken
        {
            get { return this[GIS_TOKEN]; }
            set { this[GIS_TOKEN] = value; }
        }

        public string nation
        {
            get { return this[NATION] ; }
            set { this[NATION] = value; }
        }
		
		private void ensureThatPropertiesAreValid()
        {
            // Writing through the setters stores "False" under each key, so acceptAGB and the two
            // other consent getters parse successfully on a fresh request.
            acceptAGB                = false;
            acceptDataCollection     = false;
            acceptNewsletters        = false;
		}

        public static AccountRequest load(SaveSystemProxy proxy)
        {
            var eMail    = string.Empty;
            var password = string.Empty;
            var gisToken = string.Empty;

            // When the proxy has no sensitive data, the three fields stay as empty strings rather
            // than null.
            var sensibleData = proxy.sensibleData;
            if (sensibleData != null)
            {
                eMail    = sensibleData.email;
                password = sensibleData.password;
                gisToken = sensibleData.gisToken;
            }

            // Only email, password and token are restored here; every other key except the consent
            // defaults is absent from the result.
            return new AccountRequest { eMail = eMail, uPlayPassword = password, gisToken = gisToken };
        }

        public void save(SaveSystemProxy proxy)
        {
            // Unlike load, this reads sensibleData without a null check, so the proxy must already
            // hold it before save is called.
            var sensibleData = proxy.sensibleData;

            // Null properties are saved as empty strings, so a later load gets empty strings back,
            // not null.
            sensibleData.email    = eMail    ?? string.Empty;
            sensibleData.password = uPlayPassword ?? string.Empty;
            sensibleData.gisToken = gisToken ?? string.Empty;

            proxy.save();
        }

        public bool hasAvatarName()
        {
            return avatarName.hasChars();
        }

        public bool hasEmailAndPassword()
        {
            return eMail.hasChars() && uPlayPassword.hasChars();
        }

        /// <summary>
        /// A token counts only when it has characters; load turns a missing token into an empty
        /// string before this is asked.
        /// </summary>
        public bool userHasToken ()
        {
            return gisToken.hasChars();
        }
        
        public bool userHasAccount ()
        {
            return eMail.hasChars();
        }
	}
}
