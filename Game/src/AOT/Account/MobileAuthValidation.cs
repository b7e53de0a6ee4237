/*
 * Wraps the sign-in server's validation reply. The check passes when E.hasChars accepts
 * valid_till. A result built only from an error code has no reply, so it never passes.
 */
using RalroTix;
using RalroTix.Error;
using System.Xml.Serialization;

namespace AOT.Account {

[XmlRoot( "response" )]
public class MobileAuthValidationResponse : MobileAuthBaseResponse {
  public const string VALID_TILL = "9999";

  public string valid_till;

  public bool isValid() {
    return E.hasChars( valid_till );
  }
}

public class MobileAuthValidation : MobileAuthBase {

  public MobileAuthValidationResponse response;

  public MobileAuthValidation( MobileAuthValidationResponse serverResponse )
      : base( serverResponse ) {
    response = serverResponse;
  }

  public MobileAuthValidation( ErrorCode errorCode ) : base( errorCode ) {
  }

  public bool isValid() {
    return response != null && response.isValid();
  }
}
}
