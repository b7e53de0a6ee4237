namespace RalroTix
{
    /// <summary>
    /// Loads a scene and attaches it to the screen anchor it names.
    /// </summary>
    public interface IAnchors
    {
        void addScene(string sceneName);
    }
}
