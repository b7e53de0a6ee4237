using System.Collections.Generic;

namespace AOT.Mediators
{
    /// <summary>
    /// Mediates the fog shown while the map zooms out; it only shows and hides with its screen
    /// state.
    /// </summary>
    public class ZoomFogMediator : UiMediator
    {
        public const string NAME = "ZoomFogMediator";

        public ZoomFogMediator()
            : base(NAME, new List<string>())
        {
        }
    }
}
