using System.Collections.Generic;

namespace AOT.Mediators
{
    /// <summary>
    /// Mediates the resource info button; it shows and hides with its screen state and lends its
    /// view's highlight to tutorial pointers.
    /// </summary>
    public class HaveButtonMediator : UiMediator
    {
        public const string NAME = "HaveButtonMediator";

        public HaveButtonMediator()
            : base(NAME, new List<string>())
        {
        }
    }
}
