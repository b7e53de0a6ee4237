namespace com.alvoria.anno.population
{
    /// <summary>
    /// Revolt level data; all of its members come from the base class.
    /// </summary>
    public class RevoltLevelVO : BaseRevoltLevelVO
    {
        public RevoltLevelVO()
        {
        }
    }
}
