using RalroTix;
using RalroTix.Logging;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AOT.Commands
{
    /**
     * Set a Mediator's view component.
     * 
     * @note If a successful construction of a mediator
     *        requires a view, enforcement of that must be
     *        done outside of this class.
     */
    public class AttachViewToMediatorCommand<Med> : SimpleCommand
        where Med : IMediator
    {
        /// <summary>
        /// Read once per closed generic type from Med's static NAME field. Med must declare that
        /// field.
        /// </summary>
        static readonly string MEDIATOR_NAME = E.getStaticField<string>(typeof(Med), "NAME");

        /// <summary>
        /// Set a Mediator's view component.
        /// 
        /// @note
        ///      if <code>notification.body</code> is null then
        ///      the Mediator receives a <code>null</code> view,
        ///      which is a valid usage.
        /// </summary>
        sealed override public void execute(INotification n)
        {
            // When no mediator is registered under that name, the command does nothing.
            IMediator mediator = retrieveMediator(MEDIATOR_NAME);
            if (mediator != null)
            {
                // A null body is assigned as-is and clears the view.
                mediator.viewComponent = n.body;
                return;
            }

        }
    }
}
