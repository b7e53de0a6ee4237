/*
 * Command that links a view to a mediator of type Med. A non-null body creates a mediator that has
 * the body as its view component and registers it; a null body removes the mediator.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

using RalroTix;
using RalroTix.Resources;

namespace AOT.Commands
{
    public class PrepareViewCommand<Med> : SimpleCommand where Med : IMediator, new()
    {
        /// <summary>
        /// Read once for each closed Med type, since a generic class has its own static fields for
        /// each type argument.
        /// </summary>
        private static readonly string MEDIATOR_NAME = E.getStaticField<string>(typeof(Med), "NAME");

        public sealed override void execute(INotification n)
        {
            if (n.body != null)
            {
                Med mediator = new Med();
                mediator.name = MEDIATOR_NAME;
                mediator.viewComponent = n.body;
                // Each mediator gets Med's NAME, so the removal in the else branch finds it by the
                // same name.
                base.registerMediator(mediator);
            }
            else
            {
                base.removeMediator(MEDIATOR_NAME);
            }
        }
    }
}
