/*
 * A hidable server selection view with lockable input that exposes a play-now event, the entered
 * avatar name, the server id, and a show call taking server info.
 */
using AOT.Account;

namespace AOT.Views
{
    public interface IServerSelectionView : IHidableView, ILockableInput
    {
        RalroTix.Event playNowPressed { get; set; }
        
        string getAvatarName();
        int getServerId();
        
        void show(ServerInfoResponse serverInfo);
    }
}
