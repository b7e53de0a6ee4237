/*
 * Base state whose exit calls Memory.freeUp; subclasses can override exit.
 */
using UnityEngine;
using System;
using RalroTix.FSM;

namespace RalroTix.FSM
{
   public class GcState
   {
      public virtual void exit()
      {
         Memory.freeUp();
      }
   }
}
