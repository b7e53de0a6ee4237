/*
 * Runs the flash and mx runtime types on their own, with no engine or server: Vector and Array
 * growth, splice, sort and indexOf, ArrayList and ArrayCollection writing through to their source
 * Array, Dictionary keys, Timer ticks and EventDispatcher listeners. Timers never use real time;
 * Timer.advanceAllTimers moves every running timer forward by the given milliseconds. The listener
 * test counts calls in the instance field mHeard, which onComplete raises.
 */
using System.Collections.Generic;
using flash;
using flash.events;
using flash.utils;
using mx.collections;
using Xunit;
using Array = flash.Array;
using Event = flash.events.Event;

namespace Game.Tests
{
	public class FlashRuntimeTests
	{
		[Fact]
		public void vectorOfLengthIsFilledByIndexAndGrowsByOneAtTheEnd()
		{
			Vector<string> names = new Vector<string>(2);
			names[0] = "a";
			names[1] = "b";
			// Writing at index 2, the current length, appends and makes the length 3; reading
			// index 5, past the end, throws RangeError instead of growing.
			names[2] = "c";
			Assert.Equal(3, names.length);
			Assert.Equal("a,b,c", names.toString());
			Assert.Throws<RangeError>(() => names[5]);
		}

		[Fact]
		public void fixedVectorRefusesPush()
		{
			Vector<int> levels = new Vector<int>(2, true);
			Assert.Throws<RangeError>(() => levels.push(3));
		}

		[Fact]
		public void vectorSpliceRemovesAndInsertsConvertedItems()
		{
			Vector<int> xs = new Vector<int>(new[] { 1, 2, 3, 4 });
			// From index 1 two items (2 and 3) are removed and returned, and 9 goes in their
			// place, giving [1, 9, 4]; the start -1 below counts from the end, so the 4 goes.
			Vector<int> removed = xs.splice(1, 2u, 9);
			Assert.Equal(new[] { 2, 3 }, removed.getInternalList());
			Assert.Equal(new[] { 1, 9, 4 }, xs.getInternalList());
			xs.splice(-1, 1);
			Assert.Equal(new[] { 1, 9 }, xs.getInternalList());
		}

		[Fact]
		public void vectorSortIsInPlaceAndKeepsEqualsInOrder()
		{
			Vector<string> words = new Vector<string>(new[] { "bb", "a", "cc", "d" });
			// The comparer orders by length only, so "a" stays before "d" and "bb" before "cc", as
			// they came in; sort returns the same instance, and indexOf from 3 starts past "bb" at
			// index 2, giving -1.
			Vector<string> sorted = words.sort((x, y) => x.Length - y.Length);
			Assert.Same(words, sorted);
			Assert.Equal(new[] { "a", "d", "bb", "cc" }, words.getInternalList());
			Assert.Equal(2, words.indexOf("bb"));
			Assert.Equal(-1, words.indexOf("bb", 3));
		}

		[Fact]
		public void forEachOverNullVectorRunsZeroTimes()
		{
			// A null Vector gives an empty enumerator, so a foreach over it runs no times and does
			// not throw.
			List<int>.Enumerator en = Object.GetForEachEnumerator((Vector<int>)null);
			Assert.False(en.MoveNext());
		}

		[Fact]
		public void arrayIndexOfIsStrictAndOutOfRangeReadsNull()
		{
			Array values = new Array(1, "1", 2.0);
			// The string "1" is found at index 1, not matched by the number 1 at index 0, while
			// the int 2 matches the stored 2.0.
			Assert.Equal(1, values.indexOf("1"));
			Assert.Equal(2, values.indexOf(2));
			Assert.Null(values[7]);
			// Writing index 4 of a three-item array leaves index 3 unset and makes the length 5.
			values[4] = "x";
			Assert.Equal(5, values.length);
		}

		[Fact]
		public void arrayListSplicesThroughToItsSourceArray()
		{
			Array source = new Array("a", "b", "c");
			ArrayList list = new ArrayList(source);
			// removeItemAt returns the removed item, and both edits land in the source Array,
			// which reads "z,a,c" afterwards.
			Assert.Equal("b", list.removeItemAt(1));
			list.addItemAt("z", 0);
			Assert.Equal("z,a,c", source.toString());
			Assert.Throws<RangeError>(() => list.getItemAt(3));
		}

		[Fact]
		public void arrayConcatFlattensArraysButNotOtherValues()
		{
			// The Array argument is spread into its items, while the string "x" is added as one
			// item.
			Array joined = new Array(1).concat(new Array(2, 3), "x");
			Assert.Equal("1,2,3,x", joined.toString());
		}

		[Fact]
		public void dictionaryKeepsObjectKeysAndMissingReadsNull()
		{
			Dictionary map = new Dictionary();
			object key = new object();
			map[key] = "k";
			map[5] = "five";
			// The number 5 and the string "5" stay two keys, so together with the object key the
			// Length is 3.
			map["5"] = "text five";
			Assert.Equal("k", map[key]);
			Assert.Equal("five", map[5]);
			Assert.Null(map[new object()]);
			Assert.Equal(3, map.Length);
			Object.delete(map, 5);
			Assert.False(map.hasOwnProperty(5));
			Assert.True(map.hasOwnProperty("5"));
		}

		[Fact]
		public void timerTicksPerDelayAndCompletesAfterRepeatCount()
		{
			// Delay 100 ms, three repeats: at 50 ms nothing fires; 260 ms more makes 310, giving
			// ticks at 100, 200 and 300, one TIMER_COMPLETE and a stopped timer, so the last 500
			// ms add nothing.
			Timer timer = new Timer(100, 3);
			int ticks = 0;
			int completes = 0;
			timer.addEventListener(TimerEvent.TIMER, new System.Action<TimerEvent>(e => ticks++));
			timer.addEventListener(TimerEvent.TIMER_COMPLETE, new System.Action<TimerEvent>(e => completes++));
			timer.start();
			Timer.advanceAllTimers(50);
			Assert.Equal(0, ticks);
			Timer.advanceAllTimers(260);
			Assert.Equal(3, ticks);
			Assert.Equal(1, completes);
			Assert.False(timer.running);
			Timer.advanceAllTimers(500);
			Assert.Equal(3, ticks);
		}

		[Fact]
		public void stoppedTimerDoesNotTick()
		{
			// Without a repeat count the timer ticks once at 10 ms; stop then holds it through the
			// next 100 ms.
			Timer timer = new Timer(10);
			int ticks = 0;
			timer.addEventListener(TimerEvent.TIMER, new System.Action<TimerEvent>(e => ticks++));
			timer.start();
			Timer.advanceAllTimers(10);
			timer.stop();
			Timer.advanceAllTimers(100);
			Assert.Equal(1, ticks);
		}

		private int mHeard;

		private void onComplete(Event e)
		{
			mHeard++;
		}

		[Fact]
		public void removedListenerIsNotCalledAndTargetIsTheDispatcher()
		{
			EventDispatcher dispatcher = new EventDispatcher();
			object target = null;
			dispatcher.addEventListener(Event.COMPLETE, new EventFunction(onComplete));
			dispatcher.addEventListener(Event.COMPLETE, new System.Action<Event>(e => target = e.target));
			dispatcher.dispatchEvent(new Event(Event.COMPLETE));
			Assert.Equal(1, mHeard);
			Assert.Same(dispatcher, target);

			// The new EventFunction wraps the same method and removes the earlier registration, as
			// the unchanged count shows.
			dispatcher.removeEventListener(Event.COMPLETE, new EventFunction(onComplete));
			dispatcher.dispatchEvent(new Event(Event.COMPLETE));
			Assert.Equal(1, mHeard);
		}

		[Fact]
		public void higherPriorityListenerRunsFirstAndDuplicatesAreKeptOnce()
		{
			EventDispatcher dispatcher = new EventDispatcher();
			List<string> order = new List<string>();
			System.Action<Event> low = e => order.Add("low");
			dispatcher.addEventListener("x", low);
			// The same delegate added twice is kept once, and priority 5 runs before the default,
			// so the order is "high", "low".
			dispatcher.addEventListener("x", low);
			dispatcher.addEventListener("x", new System.Action<Event>(e => order.Add("high")), false, 5);
			dispatcher.dispatchEvent(new Event("x"));
			Assert.Equal(new[] { "high", "low" }, order);
		}

		[Fact]
		public void arrayCollectionEditsItsSourceAndRefreshFiresRefreshed()
		{
			Array source = new Array("a");
			ArrayCollection collection = new ArrayCollection(source);
			int refreshed = 0;
			collection.refreshed += () => refreshed++;
			// addItem grows the source Array but raises refreshed only when refresh is called.
			collection.addItem("b");
			Assert.Equal(2, source.length);
			Assert.Equal(0, refreshed);
			collection.refresh();
			Assert.Equal(1, refreshed);
			collection.removeAll();
			Assert.Equal(0, collection.length);
			Assert.Throws<RangeError>(() => collection.getItemAt(0));
		}

		[Fact]
		public void AnItemEffectNumberReadsAPointOnAnyDeviceCultureAndTextGivesZero()
		{
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			// In de-DE the decimal separator is a comma, yet ParseDouble still reads "0.5" as 0.5;
			// the finally restores the thread's culture for the tests that follow.
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				Assert.Equal(0.5, com.alvoria.anno.nlib.Misc.ParseDouble("0.5"));
				Assert.Equal(0, com.alvoria.anno.nlib.Misc.ParseDouble("abc"));
			}
			finally
			{
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}
	}
}
