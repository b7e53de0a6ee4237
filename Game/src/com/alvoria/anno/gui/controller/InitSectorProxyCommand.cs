/*
 * Hands the body of a PureMVC notification to the SectorProxy singleton's initWithSectorList as a
 * Vector of ComponentVO; the as cast gives null rather than throwing when the body has another
 * type.
 */
using com.alvoria.anno.component;
using flash;
using com.alvoria.anno.gui.model;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace com.alvoria.anno.gui.controller 
{
    public class InitSectorProxyCommand : SimpleCommand 
    {
        public InitSectorProxyCommand() 
        {
        }
        
        public override void execute(INotification notification) 
        {
			SectorProxy.getInstance().initWithSectorList(notification.getBody() as Vector<ComponentVO>);
        }
    }
}
