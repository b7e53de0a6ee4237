/*
 * Empty subclass; every field and behavior comes from its base class.
 */
using com.alvoria.anno.quest;

namespace com.alvoria.anno.GraphicStreaming {
	public class ClientIconStreamingSetVO : BaseClientIconStreamingSetVO {
    }
}
