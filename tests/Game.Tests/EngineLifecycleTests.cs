using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Tests that run components on the engine stand-in's player loop share its one scene and clock,
	/// so they go in this collection and never run at the same time.
	/// </summary>
	[CollectionDefinition("Engine", DisableParallelization = true)]
	public class EngineCollection
	{
	}

	[Collection("Engine")]
	public class EngineLifecycleTests : EngineTest
	{
		public EngineLifecycleTests()
		{
			PlayerLoop.frameTime = 0.25f;
		}

		[Fact]
		public void NumberAnimatorEnabledOnTheLoopCountsUpFrameByFrameAndSkipsOnceDisabled()
		{
			GameObject go = new GameObject("animator");
			go.SetActive(false);
			NumberProgressAnimator animator = go.AddComponent<NumberProgressAnimator>();
			animator.allowStaticAccess = true;
			go.SetActive(true);

			List<double> values = new List<double>();
			int finished = 0;
			object owner = new object();
			NumberProgressAnimator.Settings settings = new NumberProgressAnimator.Settings { duration = 1f };
			NumberProgressAnimator.startAnimation(0, 100, values.Add, () => finished++, owner, settings);

			PlayerLoop.run(3);
			Assert.Equal(new[] { 0.0, 25.0, 50.0, 75.0 }, values);
			Assert.Equal(0, finished);

			PlayerLoop.run(2);
			Assert.Equal(new[] { 0.0, 25.0, 50.0, 75.0, 100.0 }, values);
			Assert.Equal(1, finished);

			// OnDisable gives up the static slot: the end value is then applied at once.
			go.SetActive(false);
			values.Clear();
			NumberProgressAnimator.startAnimation(0, 5, values.Add, null, owner, settings);
			Assert.Equal(new[] { 5.0 }, values);
		}

		[Fact]
		public void ACancelledNumberAnimationStopsUpdatingAndNeverFinishes()
		{
			GameObject go = new GameObject("animator");
			go.SetActive(false);
			go.AddComponent<NumberProgressAnimator>().allowStaticAccess = true;
			go.SetActive(true);

			List<double> values = new List<double>();
			int finished = 0;
			object owner = new object();
			NumberProgressAnimator.startAnimation(0, 100, values.Add, () => finished++, owner, new NumberProgressAnimator.Settings { duration = 1f });
			PlayerLoop.run(1);
			NumberProgressAnimator.cancelAnimation(owner);

			PlayerLoop.run(5);
			Assert.Equal(new[] { 0.0, 25.0 }, values);
			Assert.Equal(0, finished);
		}
	}
}
