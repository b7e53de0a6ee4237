/*
 * Builds and sends the GET request that asks the sign-in server to move the player to another
 * target. It then reads the XML reply back into a response object that a caller can check.
 */
using RalroTix.Logging;
using RalroTix.Http;
using RalroTix.Resources;
using System.Xml.Serialization;

namespace AOT.Account {
  public class MobileAuthSwitchServer {
    public static HttpRequest sendSwitchServerRequest( string mas, string token, object target ) {
      HttpRequest request = makeSwitchServerRequest( mas, token, target );
      Log.xwarn( "ACCOUNT", "MobileAuthSwitchServer.sendSwitchServerRequest({0})", request );
      request.send();
      return request;
    }

    public static HttpRequest makeSwitchServerRequest( string mas, string token, object target ) {

      // NOTE: The incoming mas url may not have a trailing slash
      string formatString = mas.EndsWith("/") ? string.Empty : "/";
      string url = string.Format( "{0}{1}moveplayer?gisToken={2}&target={3}", mas, formatString, token, target );

      HttpRequest request = HttpVerbs.makeRequest( HttpVerb.GET, url );
      request.maximumRetryCount = 2;
      return request;
    }
  }

  [XmlRoot( "response" )]
  public class MobileAuthSwitchServerResponse : MobileAuthBaseResponse {

    static readonly object NULL = "null";

    public string result;

    /// <summary>
    /// Returns null, after logging, when either the request or its response is missing; otherwise
    /// the response body is read as XML.
    /// </summary>
    public static MobileAuthSwitchServerResponse deserializeXml( HttpRequest request ) {
      if ( request != null ) {
        HttpResponse httpResponse = request.response;
        if ( httpResponse != null ) {
          return XmlReader.readXml<MobileAuthSwitchServerResponse>(httpResponse);
        }
      }
      Log.xerror( "ACCOUNT", "MobileAuthSwitchServerResponse.deserializeXml(): NO HttpResponse" );
      return null;
    }


    public override string ToString() {
      // Prints "null" in place of a missing error.
      return string.Format( "error=[{0}] result=[{1}]", error ?? NULL, result );
    }
  }
}
