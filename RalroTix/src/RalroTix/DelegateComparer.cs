/*
 * Delegates are equal under the Delegate == operator, which matches target and method. There is no
 * ordering, so Compare always throws NotImplementedException.
 */
using System;

namespace RalroTix
{
    //================================================================
    public class DelegateComparer : IFullComparer<Delegate>
    {
        public bool Equals(Delegate x, Delegate y) {
            return x == y;
        }

        public int GetHashCode(Delegate d) {
            return d.hash();
        }

        public int Compare(Delegate x, Delegate y) {
            throw new NotImplementedException("No order for delegates");
        }
    }
}
