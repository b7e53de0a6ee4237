using global::FluorineFx;
using FluorineFx.AMF3;
using FluorineFx.IO;
using global::com.alvoria.anno.gameobjects;
using com.alvoria.anno.scenebuilder;



namespace com.alvoria.anno.map
{
	public class BackgroundTileVO : BaseBackgroundTileVO, IExternalizable
	{
		public BackgroundTileVO() : base()
		{
		}
	}
}
