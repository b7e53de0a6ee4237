using flash.display;

namespace spark.components
{
    /// <summary>
    /// The running application: its start parameters, and the pointer position its stage holds
    /// (0 until the input code reports one).
    /// </summary>
    public class Application
    {
        /// <summary>
        /// Start parameters, as the login settings set them.
        /// </summary>
        public class Params
        {
            public string playerid;
            public string sessionid;
            public string gisToken;
            public string worldid;
            public string lang;
            public string country;
            public string s;
            public string bb;
            public string ubb;
            public string e;
            public string chatS;
            public string chatB;
            public string gamestatemode;
            public string avatarImageUrl;
            public string retryWithUnhashed;
        }

        public readonly Params parameters = new Params();
        public readonly Stage stage = new Stage();
        public int mouseX
        {
            get { return this.stage.mouseX; }
        }
        public int mouseY
        {
            get { return this.stage.mouseY; }
        }
    }
}
