using spark.components;

namespace mx.core
{
    /// <summary>
    /// The one running Application.
    /// </summary>
    public static class FlexGlobals
    {
        public static readonly Application topLevelApplication = new Application();

        /// <summary>
        /// Address of an avatar picture: the avatar image url parameter followed by the name.
        /// </summary>
        public static string buildImageUrl(string imageName)
        {
            return topLevelApplication.parameters.avatarImageUrl + imageName;
        }
    }
}
