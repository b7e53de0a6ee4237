using System.Collections.Generic;

using com.alvoria.anno.player;
using PureMVC.Interfaces;

namespace AOT.Mediators
{
    /// <summary>
    /// Shows the player's rubies in the ruby widget and tells other views how many there are.
    /// </summary>
    public class RubyMediator : UiMediator
    {
        public const string NAME = "RubyMediator";

        public RubyMediator()
            : base(NAME, new List<string> { "GlobalPlayerDataInitialized", "GlobalPlayerDataChanged" })
        {
        }

        /// <summary>
        /// The rubies of the latest player data; 0 until the first arrives.
        /// </summary>
        public int hardCurrency { get; private set; }

        private RubyView view
        {
            get { return (RubyView)viewComponent; }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case "GlobalPlayerDataInitialized":
                case "GlobalPlayerDataChanged":
                    var player = n.body as PlayerVO;
                    if (player != null)
                    {
                        hardCurrency = player.hardCurrency;
                        view.setRubies(hardCurrency);
                    }
                    break;
            }
        }
    }
}
