/// <summary>
/// Empty class deriving from flash.Object; declares no members.
/// </summary>
public class cSingletonEnforcer : flash.Object
{
}
