/*
 * Sealed quest location whose read and write methods forward to BaseQuestLocationVO unchanged.
 */
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.quest
{
    public sealed class QuestLocationVO : BaseQuestLocationVO
	{
        public QuestLocationVO()
		{
		}
		
		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
		}
		
		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
		}
	}
}
