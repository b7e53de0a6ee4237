/*
 * Base mediator that takes its notification names in the constructor and reports them as its
 * interests; the list constructor treats null as no interests.
 */
using System.Collections.Generic;
using PureMVC.Patterns;

namespace AOT.Mediators
{
    public class BaseMediator : Mediator
    {
        protected readonly List<string> mInterests = new List<string>();

        protected BaseMediator(params string[] interests)
        {
            mInterests.AddRange(interests);
        }

        protected BaseMediator(List<string> interests)
        {
            if (interests != null)
            {
                mInterests.AddRange(interests);
            }
        }
        
        /// <summary>
        /// Sealed, so subclasses set interests only through the constructors or mInterests.
        /// </summary>
        public override sealed IList<string> listNotificationInterests
        {
            get
            {
                return mInterests;
            }
        }
    }
}
