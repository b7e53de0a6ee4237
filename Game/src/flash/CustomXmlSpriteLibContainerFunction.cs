/*
 * Callback taking a CustomXML and a SpriteLibContainer.
 */
using com.alvoria.anno.nlib;
using flash.events;

namespace flash
{
	public delegate void CustomXmlSpriteLibContainerFunction(CustomXML xml, SpriteLibContainer container);
}
