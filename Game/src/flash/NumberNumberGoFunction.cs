/*
 * Callback taking two doubles and a GO game object.
 */
using com.alvoria.anno.go;

namespace flash
{
	public delegate void NumberNumberGoFunction(double nr1, double nr2, GO gameObj);
}
