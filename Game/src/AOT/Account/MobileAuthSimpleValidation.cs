/*
 * Wraps a yes or no check from the sign-in server. A reply counts as valid only when it has no
 * error and its result text is exactly "1".
 */
using System.Xml.Serialization;
using RalroTix.Error;

namespace AOT.Account {

  [XmlRoot( "response" )]
  public class MobileAuthSimpleValidationResponse : MobileAuthBaseResponse {
    public const string RESULT_OK = "1";
    public string result;

    public bool isValid() {
      return error == null && result == RESULT_OK;
    }
  }

  public class MobileAuthSimpleValidation : MobileAuthBase {

    public MobileAuthSimpleValidationResponse response;

    public MobileAuthSimpleValidation( MobileAuthSimpleValidationResponse serverResponse )
        : base( serverResponse ) {
      response = serverResponse;
    }

    /// <summary>
    /// Built from an error code alone, this leaves response null, so isValid returns false.
    /// </summary>
    public MobileAuthSimpleValidation( ErrorCode errorCode ) : base( errorCode ) {
    }

    public bool isValid() {
      return response != null && response.isValid();
    }

    public bool exists() {
      return response == null || !response.isValid();
    }
  }
}
