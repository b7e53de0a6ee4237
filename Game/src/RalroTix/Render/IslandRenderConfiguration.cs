/*
 * Component holding the island render configuration, set in the inspector.
 */
using RalroTix.Render;

namespace RalroTix.Render
{
    public class IslandRenderConfiguration : UnityEngine.MonoBehaviour
    {
        public RalroTix.Render.Configuration.Render renderConfiguration;
    }
}
