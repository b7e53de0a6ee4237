// Stand-in for the engine (Unity): the base of every engine object.
namespace UnityEngine
{
	public class Object
	{
	}
}
