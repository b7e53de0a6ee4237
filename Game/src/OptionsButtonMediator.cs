/// <summary>
/// Passes its NAME to the UiMediator base and adds no behaviour of its own.
/// </summary>
public class OptionsButtonMediator : AOT.Mediators.UiMediator
{
    public const string NAME = "OptionsButtonMediator";

    public OptionsButtonMediator()
        : base(NAME)
    {
    }
}
