/*
 * Formats diagnostic text for HTTP logging: it picks a log level from an access attempt number and
 * renders an X.509 certificate or a validation chain as indented, labelled lines. The CRLF pair
 * held here is the line terminator that the request writer reuses.
 */
using System.Security.Cryptography.X509Certificates;
using System.Text;

using RalroTix.Logging;

namespace RalroTix.Http {
	public static class HttpUtil {
		/// <summary>
		/// Carriage return and line feed, the HTTP line terminator; callers share this array, so it
		/// must not be modified.
		/// </summary>
		public static readonly byte[] EOL = new byte[] { 13, 10 };

		/**
		 * @param retry
		 * @return 通常アクセスが一度目の場合[DEBUG]を二度目の場合[INFO]を、
		 * リトライによるアクセスの場合[WARN]を返す。
		 */
		public static LogLevel selectLogLevel(int retry) {
			switch (retry) {
			case 1 : return LogLevel.DEBUG;
			case 2 : return LogLevel.INFO;
			}
			// Any number other than 1 or 2 lands here, including 0 and negative values.
			return LogLevel.WARN;
		}

		public static string certToString(X509Certificate cert) {
			// 400 is only the starting capacity; longer subjects or issuers grow the builder.
			StringBuilder b = new StringBuilder(400);
			// Each line has a two-space indent, and lines are joined with "\n", with no trailing
			// newline.
			b.Append("  Subject . . . . . : ").Append(cert.Subject);
			b.Append("\n  Issuer. . . . . . : ").Append(cert.Issuer);
			b.Append("\n  Serial Number . . : ").Append(cert.GetSerialNumberString());
			b.Append("\n  Not Before. . . . : ").Append(cert.GetEffectiveDateString());
			b.Append("\n  Not After . . . . : ").Append(cert.GetExpirationDateString());
			b.Append("\n  Thumbprint. . . . : ").Append(cert.GetCertHashString());
			b.Append("\n  Key Algorithm . . : ").Append(cert.GetKeyAlgorithm());
			b.Append("\n  Key Algo Params . : ").Append(cert.GetKeyAlgorithmParametersString());
			return b.ToString();
		}
		
		public static string chainToString(X509Chain chain) {
			StringBuilder b = new StringBuilder(400);
			b.Append("  Revocation flag . : ").Append(chain.ChainPolicy.RevocationFlag);
			b.Append("\n  Revocation mode . : ").Append(chain.ChainPolicy.RevocationMode);
			b.Append("\n  Verification flag : ").Append(chain.ChainPolicy.VerificationFlags);
			b.Append("\n  Verification time : ").Append(chain.ChainPolicy.VerificationTime);
			// One issuer/expiry pair is added per element, in the order the chain lists them.
			foreach (X509ChainElement element in chain.ChainElements) {
				b.Append("\n  Issuer name . . . : ").Append(element.Certificate.Issuer);
				b.Append("\n  Valid until . . . : ").Append(element.Certificate.NotAfter);
			}
			return b.ToString();
		}
	}
}
