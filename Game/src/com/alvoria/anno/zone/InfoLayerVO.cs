/*
 * Info layer that reads its graphics ID from its definition on first request and caches it, using
 * -1 to mean not yet read.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public class InfoLayerVO : BaseInfoLayerVO {
		public InfoLayerVO() {
		}

		private int graphicsID = -1;

		public virtual int getGraphicsID() {
			if (graphicsID == -1) {
				graphicsID = this.definition.graphicsID;
			}

			return graphicsID;
		}
	}
}
