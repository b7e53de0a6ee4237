/*
 * Calls operation.execute once, delaySeconds after scheduleOperation runs, through Unity's
 * string-based Invoke.
 */
using UnityEngine;

using RalroTix.Util;

public class DelayedCallFunctionsOnTargets : MonoBehaviour {
  public CallFunctionsOnTargets operation;
  public float delaySeconds;

  public void scheduleOperation() {
    Invoke( "performOperation", delaySeconds );
  }

  public void performOperation() {
    operation.execute();
  }
}
