/*
 * Turns elapsed startup-clock time into fixed logic ticks of 1000. The first computeLogic call
 * takes the current clock as its baseline. Each call then runs one tick for every full 1000
 * elapsed and moves the baseline forward, so any remainder carries over. Odd-numbered ticks call
 * annoGetUpdates, and updateReceived clears mGetUpdatesSend.
 */
namespace com.alvoria.anno.clientlogic
{

	using GeneralInterface = com.alvoria.anno.map.GeneralInterface;

	using Misc = com.alvoria.anno.nlib.Misc;

	public class GameLogicController : flash.Object
	{
		public GameLogicController(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		private bool mGetUpdatesSend;
		private double mClientTime;
		private bool mStartLogicCalculation = true;
		private double mLastServerTime;
		private int mGameLogicTicks;
		private GeneralInterface mGeneralInterface;

		public virtual void updateReceived()
		{
			mGetUpdatesSend = false;
		}

		public virtual void computeLogic()
		{
			double currentRealTime = 0f;
			double timeElapsed = 0f;

			if (mStartLogicCalculation)
			{
				mLastServerTime = com.alvoria.anno.nlib.Misc.GetTimeSinceStartup();
				mStartLogicCalculation = false;
			}

			currentRealTime = com.alvoria.anno.nlib.Misc.GetTimeSinceStartup();
			timeElapsed = currentRealTime - mLastServerTime;

			// For example, 2500 elapsed runs two ticks and leaves 500; exactly 1000 runs none,
			// because the test is strict.
			while (timeElapsed > 1000f)
			{
				computeGameplayLogic();
				mClientTime += 1000f;
				timeElapsed -= 1000f;
				mLastServerTime += 1000f;
			}
		}

		private void computeGameplayLogic()
		{
			++mGameLogicTicks;

			// Takes the low bit of the counter, so ticks 1, 3 and 5 request updates while ticks 2
			// and 4 do not.
			int mod = mGameLogicTicks & 1;

			if (mod != 0)
				annoGetUpdates();
		}

		private void annoGetUpdates()
		{
		}
	}

}
