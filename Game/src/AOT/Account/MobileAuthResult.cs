/*
 * Turns mobile sign-in server replies into a pass or fail value that callers can query. The public
 * okOrError starts from a parsed response. A missing response fails with INTERNAL_ERROR, and a
 * response without an error passes. A response carrying a server error fails, with that error
 * wrapped in an ErrorMsg.
 */
using System;
using com.alvoria.anno.gui;
using RalroTix.Error;
using RalroTix.Http;
using RalroTix;

namespace AOT.Account {
public class MobileAuthResult {

  private const ErrorCode GAMEWORLD_IN_MAINTENANCE = (ErrorCode)122;
  private const ErrorCode MAS_NOT_REACHABLE = ErrorCode.MAS_NOT_REACHABLE;
  private const ErrorCode INTERNAL_ERROR = (ErrorCode)110;

  public bool ok;
  public ErrorMsg error;

  private MobileAuthResult( bool ok, ErrorMsg error ) {
    this.ok = ok;
    this.error = error;
  }

  public bool isAuthServerOffline() { return hasErrorCode( MAS_NOT_REACHABLE ); }
  public bool isGameworldInMaintenance() { return hasErrorCode( GAMEWORLD_IN_MAINTENANCE ); }

  /// <summary>
  /// False whenever the result passed, since a passing result carries no error.
  /// </summary>
  private bool hasErrorCode( ErrorCode code ) {
    return error != null && error.code == code;
  }

  public static MobileAuthResult okOrError( MobileAuthBaseResponse response ) {
    return response != null ? okOrError( response.error ) : createResultNotOk( INTERNAL_ERROR );
  }

  private static MobileAuthResult okOrError( ServerError error ) {
    return error == null ? createResultOk() : createResultNotOk( error );
  }

  public static MobileAuthResult createResultOk() {
    return new MobileAuthResult( true, null );
  }

  public static MobileAuthResult createResultNotOk( ServerError serverError ) {
    return new MobileAuthResult( false, new ErrorMsg( serverError ) );
  }

  public static MobileAuthResult createResultNotOk( ErrorCode errorCode ) {
    return new MobileAuthResult( false, new ErrorMsg( errorCode, makeErrorCodeVariable(errorCode) ) );
  }

  /// <summary>
  /// Supplies the extra value stored in the ErrorMsg. For GAMEWORLD_IN_MAINTENANCE it is the local
  /// time one hour ahead, so a result made at 14:00 carries 15:00. Any other code gets null.
  /// </summary>
  private static object makeErrorCodeVariable( ErrorCode errorCode ) {
    if ( errorCode == GAMEWORLD_IN_MAINTENANCE ) {
      return DateTime.Now + new TimeSpan( 1, 0, 0 );
    }
    return null;
  }

  public override string ToString() {
    return string.Format( "{0} {1}", E.toString( ok ), error );
  }
}
}
