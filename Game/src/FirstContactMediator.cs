/*
 * Declares a UI mediator named FirstContactMediator that subscribes to no notifications and reads
 * its view component as FirstContactView.
 */
using AOT.Gui;

public class FirstContactMediator : AOT.Mediators.UiMediator
{
    public const string                             NAME            = "FirstContactMediator";

    public FirstContactMediator() : base( NAME, new System.Collections.Generic.List<string>() )
    {

    }

    private FirstContactView                        view            { get { return (FirstContactView) this.viewComponent; } }


}
