/*
 * Checks the game's value objects across the AMF3 wire and in memory. makeZoneData and
 * makeInterval build fixed sample objects, written serializes one into a MemoryStream rewound to
 * its start, and each test reads it back with an AMF3Reader and compares. Other tests cover
 * duplicate, setter dirty marking, the serialization factory's class ids and alias names, and
 * hashing of equal goods.
 */
using System.IO;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.good;
using com.alvoria.anno.serialization;
using com.alvoria.anno.statistic;
using com.alvoria.anno.street;
using com.alvoria.anno.zone;
using FluorineFx.AMF3;
using Xunit;

namespace Game.Tests
{
	public class ValueObjectTests
	{
		private static ZoneDataVO makeZoneData()
		{
			ZoneDataVO zone = new ZoneDataVO();
			zone.componentId = ComponentTypes.ZONE_DATA;
			zone.entityNr = 7;
			zone.parentEntityNr = 3;
			zone.setBasicIncome(120).setGuildHousePresent(true).setLastRunTime(55.5).setSectorExploreTimeModificator(75);
			return zone;
		}

		private static GoodStatisticIntervalVO makeInterval()
		{
			GoodStatisticArrayVO data = new GoodStatisticArrayVO();
			// The vector holds 3 slots but only slot 2 is filled, so slots 0 and 1 stay null; the
			// nested-object test relies on that.
			data.entries = new flash.Vector<GoodStatisticEntryVO>(3);
			data.entries[2] = new GoodStatisticEntryVO().setConsumed(40).setProduced(12.5);
			GoodStatisticIntervalVO interval = new GoodStatisticIntervalVO();
			interval.componentId = ComponentTypes.STATISTIC_CONSUMPTION;
			interval.entityNr = 11;
			interval.setData(data).setStartTime(100).setEndTime(1900);
			return interval;
		}

		private static MemoryStream written(System.Action<IDataOutput> write)
		{
			MemoryStream stream = new MemoryStream();
			write(new AMF3Writer(stream));
			// Rewinding lets the reader start at the first written byte; the round-trip test then
			// checks that reading ends exactly at Length.
			stream.Position = 0;
			return stream;
		}

		[Fact]
		public void ComponentReadBackFromItsOwnBytesIsEqual()
		{
			ZoneDataVO zone = makeZoneData();
			MemoryStream stream = written(zone.writeExternal);

			ZoneDataVO read = new ZoneDataVO();
			read.readExternal(new AMF3Reader(stream));

			Assert.Equal(zone, read);
			Assert.Equal(zone.dirtyFlag, read.dirtyFlag);
			// Position equal to Length means the reader consumed every written byte, no more and
			// no less.
			Assert.Equal(stream.Length, stream.Position);
			read.setBasicIncome(121);
			// After one field changes on the read copy, the two are no longer equal, so equality
			// compares field values.
			Assert.NotEqual(zone, read);
		}

		[Fact]
		public void AComponentStateCarriesAVersionAbove127()
		{
			ZoneDataVO zone = makeZoneData();
			// 200 is above 127, the largest signed byte, so a correct round trip shows the version
			// is not cut down to one byte.
			zone.version = 200;
			ComponentState state = new ComponentState().setComponentType(zone.componentId).setEntityId(zone.entityNr).setVersion(zone.version);
			MemoryStream stream = written(state.writeExternal);

			ComponentState read = new ComponentState();
			read.readExternal(new AMF3Reader(stream));

			Assert.Equal(zone.version, read.version);
			Assert.Equal(state, read);
		}

		[Fact]
		public void NestedObjectsTravelByClassIdAndComeBackAsTheirClass()
		{
			GoodStatisticIntervalVO interval = makeInterval();
			// Only the stream goes to the reader here, so readDynamicObject must recover the
			// concrete class from what writeDynamicObject wrote.
			MemoryStream stream = written(output => SerializationUtils.writeDynamicObject(interval, output));

			VODynamicType read = SerializationUtils.readDynamicObject(new AMF3Reader(stream));

			GoodStatisticIntervalVO readInterval = Assert.IsType<GoodStatisticIntervalVO>(read);
			Assert.Equal(interval, readInterval);
			Assert.Equal(40.0, readInterval.data.getValue(2).consumed);
			Assert.Null(readInterval.data.getValue(1));
			// Index 5 lies beyond the vector's 3 slots and still reads as null.
			Assert.Null(readInterval.data.getValue(5));
		}

		[Fact]
		public void DuplicateIsAnEqualButIndependentCopy()
		{
			GoodStatisticIntervalVO interval = makeInterval();

			GoodStatisticIntervalVO copy = (GoodStatisticIntervalVO) interval.duplicate();

			Assert.Equal(interval, copy);
			Assert.True(copy.isDuplicated());
			Assert.False(interval.isDuplicated());
			Assert.NotSame(interval.data, copy.data);
			copy.data.getValue(2).setConsumed(1);
			copy.setEndTime(2000);
			// The original keeps 40 and 1900 after the copy's nested entry and end time change, so
			// duplicate copied the nested data too.
			Assert.Equal(40.0, interval.data.getValue(2).consumed);
			Assert.Equal(1900.0, interval.endTime);
			Assert.NotEqual(interval, copy);
		}

		[Fact]
		public void SetterMarksTheComponentModifiedOnlyOnAChange()
		{
			ZoneDataVO zone = new ZoneDataVO();
			// The zero flag asserted next shows these setters met the values a new ZoneDataVO
			// already holds, so none counted as a change.
			zone.setBasicIncome(0).setSectorExploreTimeModificator(100).setLastRunTime(-1);
			Assert.Equal(0, zone.dirtyFlag);

			zone.basicIncome = 5;
			// Only the modification bit is checked, masked out of the flag.
			Assert.Equal(DirtyFlagBase.DIRTYFLAG_MODIFICATION, zone.dirtyFlag & DirtyFlagBase.DIRTYFLAG_MODIFICATION);

			zone.dirtyFlag = 0;
			zone.basicIncome = 5;
			// Setting the same 5 again on a cleared flag is no change, so the flag stays 0.
			Assert.Equal(0, zone.dirtyFlag);
		}

		[Fact]
		public void FactoryMakesTheClassNamedByIdOrAlias()
		{
			SerializationFactory factory = SerializationFactory.INSTANCE;
			short id = factory.getClassIdentifier(typeof(StreetListVO));

			Assert.True(id > 0);
			Assert.IsType<StreetListVO>(factory.instantiate(id));
			Assert.True(factory.isComponent(id));
			Assert.Equal(factory.getClassIdentifier(typeof(ZoneDataVO)), factory.getClassIdentifier(makeZoneData()));
			Assert.False(factory.isComponent(factory.getClassIdentifier(typeof(GoodStatisticEntryVO))));
			// No class is registered under short.MaxValue, and the factory returns null for it.
			Assert.Null(factory.instantiate(short.MaxValue));
			Assert.IsType<ZoneDataVO>(factory.instantiate("com.alvoria.anno.zone.ZoneDataVO"));
			Assert.Null(factory.instantiate("com.alvoria.anno.zone.NoSuchVO"));
		}

		[Fact]
		public void TypedObjectOnTheAmfWireIsReadIntoItsClass()
		{
			ZoneDataVO zone = makeZoneData();
			// The cast is needed because written hands the action an IDataOutput.
			MemoryStream stream = written(output => ((AMF3Writer) output).writeObject(zone));

			object read = new AMF3Reader(stream).readObject();

			Assert.Equal(zone, Assert.IsType<ZoneDataVO>(read));
			Assert.Equal(typeof(StreetListVO), ClassAliasRegistry.TypeResolver("com.alvoria.anno.street.StreetListVO"));
		}

		[Fact]
		public void EqualGoodsAreOneKeyInAHashSet()
		{
			GoodVO good = new GoodVO().setId(44).setAmount(10);
			GoodVO copy = (GoodVO) good.duplicate();

			Assert.Equal(good, copy);
			// Finding the copy in the set shows equal goods also hash alike.
			Assert.True(new System.Collections.Generic.HashSet<GoodVO> { good }.Contains(copy));
		}
	}
}
