/*
 * Concrete subclass of BaseBackgroundTileVO that adds no members and itself declares the
 * FluorineFx AMF3 IExternalizable interface.
 */
using global::FluorineFx;
using FluorineFx.AMF3;
using global::com.alvoria.anno.gameobjects;



namespace com.alvoria.anno.map
{
	public class BackgroundTileVO : BaseBackgroundTileVO, IExternalizable
	{
		public BackgroundTileVO() : base()
		{
		}
	}
}
