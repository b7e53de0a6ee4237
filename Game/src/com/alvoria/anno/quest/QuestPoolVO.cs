/*
 * Instantiable quest pool; serialization passes through to BaseQuestPoolVO with no additional
 * fields written or read.
 */
using flash;
using flash.utils;
using flash.net;
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
    public class QuestPoolVO : BaseQuestPoolVO, IExternalizable
	{
		public QuestPoolVO()
		{
			return;
		}

		public override void writeExternal(IDataOutput _out)
		{
			base.writeExternal(_out);
			return;
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			return;
		}
	}
}
