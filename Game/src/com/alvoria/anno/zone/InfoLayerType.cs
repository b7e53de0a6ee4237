/*
 * Defines a closed set of 37 info layer kinds as fixed instances of a class, each with a name, an
 * ordinal and an id, and lets callers look them up by any of the three. Ordinals run 0 to 36 in
 * declaration order, while ids run 1 to 32 and then jump to 40 to 44. Each lookup scans the fields
 * one by one and throws ArgumentException when nothing matches. values returns one shared vector
 * of all instances in ordinal order. Duplication hands back the instance itself, and the AMF3
 * externalization methods read and write nothing.
 */
using System;
using flash;
using FluorineFx.AMF3;

namespace com.alvoria.anno.zone
{
    /// <summary>
    /// IExternalizable from FluorineFx requires writeExternal and readExternal, which are defined
    /// at the end of the class.
    /// </summary>
    public class InfoLayerType : flash.Object, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// The three values are readonly and set once, so an instance never changes after class
        /// initialization.
        /// </summary>
        private readonly string _name;
        private readonly int    _ordinal;
        private readonly int    __id;

        
        /// <summary>
        /// The constructor is private, so only the static fields below create instances. Ordinal
        /// and id are separate numbers and need not agree.
        /// </summary>
        private InfoLayerType ( string  name,
				   int     ordinal,
				   int     id       )
		{
            _name    = name;
        	_ordinal = ordinal;
            __id     = id;
        }

        
        /// <summary>
        /// Ordinal is the position counting from 0, and id is a second number. In this first block,
        /// id is ordinal plus one; for example, Buffed has ordinal 0 and id 1.
        /// </summary>
        public static readonly InfoLayerType Buffed                      = new InfoLayerType( "Buffed",                      0, 1  );
        public static readonly InfoLayerType ResidenceUpgrade            = new InfoLayerType( "ResidenceUpgrade",            1, 2  );
        public static readonly InfoLayerType NoProduction                = new InfoLayerType( "NoProduction",                2, 3  );
        public static readonly InfoLayerType MissingInputGood            = new InfoLayerType( "MissingInputGood",            3, 4  );
        public static readonly InfoLayerType OutputStorageFull           = new InfoLayerType( "OutputStorageFull",           4, 5  );
        public static readonly InfoLayerType IslandStorageFull           = new InfoLayerType( "IslandStorageFull",           5, 6  );
        public static readonly InfoLayerType NoConnectionToCollector     = new InfoLayerType( "NoConnectionToCollector",     6, 7  );
        public static readonly InfoLayerType NoInputGoodProvider         = new InfoLayerType( "NoInputGoodProvider",         7, 8  );
        public static readonly InfoLayerType NoFarmfields                = new InfoLayerType( "NoFarmfields",                8, 9  );
        public static readonly InfoLayerType WorkyardPaused              = new InfoLayerType( "WorkyardPaused",              9, 10 );
        /// <summary>
        /// The deposit kinds from StoneDeposit to WaterDeposit take ordinals 10 to 18 and ids 11 to
        /// 19. FreeDeposit, at the very end, sits outside this run.
        /// </summary>
        public static readonly InfoLayerType StoneDeposit                = new InfoLayerType( "StoneDeposit",                10, 11 );
        public static readonly InfoLayerType IronOreDeposit              = new InfoLayerType( "IronOreDeposit",              11, 12 );
        public static readonly InfoLayerType CoalDeposit                 = new InfoLayerType( "CoalDeposit",                 12, 13 );
        public static readonly InfoLayerType SaltDeposit                 = new InfoLayerType( "SaltDeposit",                 13, 14 );
        public static readonly InfoLayerType CopperOreDeposit            = new InfoLayerType( "CopperOreDeposit",            14, 15 );
        public static readonly InfoLayerType QuartzDeposit               = new InfoLayerType( "QuartzDeposit",               15, 16 );
        public static readonly InfoLayerType GoldOreDeposit              = new InfoLayerType( "GoldOreDeposit",              16, 17 );
        public static readonly InfoLayerType FursDeposit                 = new InfoLayerType( "FursDeposit",                 17, 18 );
        public static readonly InfoLayerType WaterDeposit                = new InfoLayerType( "WaterDeposit",                18, 19 );
        /// <summary>
        /// The ship, quest, exploration, event, collection and item producer kinds continue the
        /// same pattern, with ordinals 19 to 30 and ids 20 to 31.
        /// </summary>
        public static readonly InfoLayerType ShipIsWaiting               = new InfoLayerType( "ShipIsWaiting",               19, 20 );
        public static readonly InfoLayerType ShipIsLoading               = new InfoLayerType( "ShipIsLoading",               20, 21 );
        public static readonly InfoLayerType QuestTarget                 = new InfoLayerType( "QuestTarget",                 21, 22 );
        public static readonly InfoLayerType ExplorationReady            = new InfoLayerType( "ExplorationReady",            22, 23 );
        public static readonly InfoLayerType ExplorationInProgress       = new InfoLayerType( "ExplorationInProgress",       23, 24 );
        public static readonly InfoLayerType ExplorationReward           = new InfoLayerType( "ExplorationReward",           24, 25 );
        public static readonly InfoLayerType ExplorationGetBuilding      = new InfoLayerType( "ExplorationGetBuilding",      25, 26 );
        public static readonly InfoLayerType EventInfoLayer              = new InfoLayerType( "EventInfoLayer",              26, 27 );
        public static readonly InfoLayerType CollectGoods                = new InfoLayerType( "CollectGoods",                27, 28 );
        public static readonly InfoLayerType ItemProducerInactive        = new InfoLayerType( "ItemProducerInactive",        28, 29 );
        public static readonly InfoLayerType ItemProducerActive          = new InfoLayerType( "ItemProducerActive",          29, 30 );
        public static readonly InfoLayerType ItemProducerCollect         = new InfoLayerType( "ItemProducerCollect",         30, 31 );
        /// <summary>
        /// This is the last entry whose id equals ordinal plus one: ordinal 31, id 32.
        /// </summary>
        public static readonly InfoLayerType MonumentConstructionInactive= new InfoLayerType( "MonumentConstructionInactive",31, 32 );
        /// <summary>
        /// Ids skip 33 to 39 here, so from Revolting_A on, id is ordinal plus eight; for example,
        /// ordinal 32 has id 40. An id in the gap matches nothing in byId.
        /// </summary>
        public static readonly InfoLayerType Revolting_A                 = new InfoLayerType( "Revolting_A",                 32, 40 );
        public static readonly InfoLayerType Revolting_B                 = new InfoLayerType( "Revolting_B",                 33, 41 );
        public static readonly InfoLayerType Revolting_C                 = new InfoLayerType( "Revolting_C",                 34, 42 );
        public static readonly InfoLayerType Revolting_Fix               = new InfoLayerType( "Revolting_Fix",               35, 43 );
        /// <summary>
        /// This entry has the highest ordinal, 36, and the highest id, 44. A new kind needs a new
        /// field, a line in each of the three lookups and an entry in makeEnumValues, since none of
        /// these is derived from the others.
        /// </summary>
        public static readonly InfoLayerType FreeDeposit                 = new InfoLayerType( "FreeDeposit",                 36, 44 );

        /// <summary>
        /// This is declared after all the instance fields because static initializers run in text
        /// order. If it were placed above them, makeEnumValues would read fields that are still
        /// null.
        /// </summary>
        private static readonly Vector<InfoLayerType> sEnumValues = makeEnumValues();
        
        
        /// Does a by-ordinal lookup of InfoLayerType and returns the matching instance.
        /// @throws ArgumentException if no such type exists with the given ordinal
        public static InfoLayerType byOrdinal ( int ordinal )
        {
            // Each check compares against an instance's ordinal property in declaration order and
            // returns the first match, so if two entries ever shared an ordinal, the earlier one
            // would win. For example, ordinal 32 reaches Revolting_A after 32 failed checks.
            if ( ordinal == Buffed.ordinal                       ) return Buffed;
		    if ( ordinal == ResidenceUpgrade.ordinal             ) return ResidenceUpgrade;
		    if ( ordinal == NoProduction.ordinal                 ) return NoProduction;
		    if ( ordinal == MissingInputGood.ordinal             ) return MissingInputGood;
		    if ( ordinal == OutputStorageFull.ordinal            ) return OutputStorageFull;
		    if ( ordinal == IslandStorageFull.ordinal            ) return IslandStorageFull;
		    if ( ordinal == NoConnectionToCollector.ordinal      ) return NoConnectionToCollector;
		    if ( ordinal == NoInputGoodProvider.ordinal          ) return NoInputGoodProvider;
		    if ( ordinal == NoFarmfields.ordinal                 ) return NoFarmfields;
		    if ( ordinal == WorkyardPaused.ordinal               ) return WorkyardPaused;
		    if ( ordinal == StoneDeposit.ordinal                 ) return StoneDeposit;
		    if ( ordinal == IronOreDeposit.ordinal               ) return IronOreDeposit;
		    if ( ordinal == CoalDeposit.ordinal                  ) return CoalDeposit;
		    if ( ordinal == SaltDeposit.ordinal                  ) return SaltDeposit;
		    if ( ordinal == CopperOreDeposit.ordinal             ) return CopperOreDeposit;
		    if ( ordinal == QuartzDeposit.ordinal                ) return QuartzDeposit;
		    if ( ordinal == GoldOreDeposit.ordinal               ) return GoldOreDeposit;
		    if ( ordinal == FursDeposit.ordinal                  ) return FursDeposit;
		    if ( ordinal == WaterDeposit.ordinal                 ) return WaterDeposit;
		    if ( ordinal == ShipIsWaiting.ordinal                ) return ShipIsWaiting;
		    if ( ordinal == ShipIsLoading.ordinal                ) return ShipIsLoading;
		    if ( ordinal == QuestTarget.ordinal                  ) return QuestTarget;
		    if ( ordinal == ExplorationReady.ordinal             ) return ExplorationReady;
		    if ( ordinal == ExplorationInProgress.ordinal        ) return ExplorationInProgress;
		    if ( ordinal == ExplorationReward.ordinal            ) return ExplorationReward;
		    if ( ordinal == ExplorationGetBuilding.ordinal       ) return ExplorationGetBuilding;
		    if ( ordinal == EventInfoLayer.ordinal               ) return EventInfoLayer;
		    if ( ordinal == CollectGoods.ordinal                 ) return CollectGoods;
		    if ( ordinal == ItemProducerInactive.ordinal         ) return ItemProducerInactive;
		    if ( ordinal == ItemProducerActive.ordinal           ) return ItemProducerActive;
		    if ( ordinal == ItemProducerCollect.ordinal          ) return ItemProducerCollect;
		    if ( ordinal == MonumentConstructionInactive.ordinal ) return MonumentConstructionInactive;
		    // From here on, the ordinal no longer predicts the id: ordinal 32 returns Revolting_A,
		    // whose id is 40.
		    if ( ordinal == Revolting_A.ordinal                  ) return Revolting_A;
		    if ( ordinal == Revolting_B.ordinal                  ) return Revolting_B;
		    if ( ordinal == Revolting_C.ordinal                  ) return Revolting_C;
		    if ( ordinal == Revolting_Fix.ordinal                ) return Revolting_Fix;
		    if ( ordinal == FreeDeposit.ordinal                  ) return FreeDeposit;
            // Any ordinal outside 0 to 36, such as -1 or 37, ends here.
            throw new ArgumentException("No InfoLayerType value found for ordinal " + ordinal);
        }
        
        /// Does a by-name lookup of InfoLayerType and returns the matching instance.
        /// @throws ArgumentException if no such type exists with the given name.
        public static InfoLayerType byName ( string name )
        {
            // string.Equals is an ordinal, case-sensitive comparison, so "buffed" does not match
            // Buffed. A null name throws NullReferenceException on this first call instead of the
            // ArgumentException below.
            if ( name.Equals(Buffed.name                       )) return  Buffed;
		    if ( name.Equals(ResidenceUpgrade.name             )) return  ResidenceUpgrade;
		    if ( name.Equals(NoProduction.name                 )) return  NoProduction;
		    if ( name.Equals(MissingInputGood.name             )) return  MissingInputGood;
		    if ( name.Equals(OutputStorageFull.name            )) return  OutputStorageFull;
		    if ( name.Equals(IslandStorageFull.name            )) return  IslandStorageFull;
		    if ( name.Equals(NoConnectionToCollector.name      )) return  NoConnectionToCollector;
		    if ( name.Equals(NoInputGoodProvider.name          )) return  NoInputGoodProvider;
		    if ( name.Equals(NoFarmfields.name                 )) return  NoFarmfields;
		    if ( name.Equals(WorkyardPaused.name               )) return  WorkyardPaused;
		    if ( name.Equals(StoneDeposit.name                 )) return  StoneDeposit;
		    if ( name.Equals(IronOreDeposit.name               )) return  IronOreDeposit;
		    if ( name.Equals(CoalDeposit.name                  )) return  CoalDeposit;
		    if ( name.Equals(SaltDeposit.name                  )) return  SaltDeposit;
		    if ( name.Equals(CopperOreDeposit.name             )) return  CopperOreDeposit;
		    if ( name.Equals(QuartzDeposit.name                )) return  QuartzDeposit;
		    if ( name.Equals(GoldOreDeposit.name               )) return  GoldOreDeposit;
		    if ( name.Equals(FursDeposit.name                  )) return  FursDeposit;
		    if ( name.Equals(WaterDeposit.name                 )) return  WaterDeposit;
		    if ( name.Equals(ShipIsWaiting.name                )) return  ShipIsWaiting;
		    if ( name.Equals(ShipIsLoading.name                )) return  ShipIsLoading;
		    if ( name.Equals(QuestTarget.name                  )) return  QuestTarget;
		    if ( name.Equals(ExplorationReady.name             )) return  ExplorationReady;
		    if ( name.Equals(ExplorationInProgress.name        )) return  ExplorationInProgress;
		    if ( name.Equals(ExplorationReward.name            )) return  ExplorationReward;
		    if ( name.Equals(ExplorationGetBuilding.name       )) return  ExplorationGetBuilding;
		    if ( name.Equals(EventInfoLayer.name               )) return  EventInfoLayer;
		    if ( name.Equals(CollectGoods.name                 )) return  CollectGoods;
		    if ( name.Equals(ItemProducerInactive.name         )) return  ItemProducerInactive;
		    if ( name.Equals(ItemProducerActive.name           )) return  ItemProducerActive;
		    if ( name.Equals(ItemProducerCollect.name          )) return  ItemProducerCollect;
		    if ( name.Equals(MonumentConstructionInactive.name )) return  MonumentConstructionInactive;
		    // Names with suffixes such as _A are compared whole, underscore included.
		    if ( name.Equals(Revolting_A.name                  )) return  Revolting_A;
		    if ( name.Equals(Revolting_B.name                  )) return  Revolting_B;
		    if ( name.Equals(Revolting_C.name                  )) return  Revolting_C;
		    if ( name.Equals(Revolting_Fix.name                )) return  Revolting_Fix;
		    if ( name.Equals(FreeDeposit.name                  )) return  FreeDeposit;
            // Reached by any unknown or differently cased name; the message includes the name that
            // was passed.
            throw new ArgumentException("No InfoLayerType value found for name " + name);
        }

        /// Does a by-id lookup of InfoLayerType and returns the matching instance.
        /// @throws ArgumentException if no such type exists with the given id.
        public static InfoLayerType byId ( int id )
        {
            // This matches the id, not the ordinal: byId(32) gives MonumentConstructionInactive,
            // while byOrdinal(32) gives Revolting_A.
            if ( id == Buffed.id                       ) return  Buffed;
		    if ( id == ResidenceUpgrade.id             ) return  ResidenceUpgrade;
		    if ( id == NoProduction.id                 ) return  NoProduction;
		    if ( id == MissingInputGood.id             ) return  MissingInputGood;
		    if ( id == OutputStorageFull.id            ) return  OutputStorageFull;
		    if ( id == IslandStorageFull.id            ) return  IslandStorageFull;
		    if ( id == NoConnectionToCollector.id      ) return  NoConnectionToCollector;
		    if ( id == NoInputGoodProvider.id          ) return  NoInputGoodProvider;
		    if ( id == NoFarmfields.id                 ) return  NoFarmfields;
		    if ( id == WorkyardPaused.id               ) return  WorkyardPaused;
		    if ( id == StoneDeposit.id                 ) return  StoneDeposit;
		    if ( id == IronOreDeposit.id               ) return  IronOreDeposit;
		    if ( id == CoalDeposit.id                  ) return  CoalDeposit;
		    if ( id == SaltDeposit.id                  ) return  SaltDeposit;
		    if ( id == CopperOreDeposit.id             ) return  CopperOreDeposit;
		    if ( id == QuartzDeposit.id                ) return  QuartzDeposit;
		    if ( id == GoldOreDeposit.id               ) return  GoldOreDeposit;
		    if ( id == FursDeposit.id                  ) return  FursDeposit;
		    if ( id == WaterDeposit.id                 ) return  WaterDeposit;
		    if ( id == ShipIsWaiting.id                ) return  ShipIsWaiting;
		    if ( id == ShipIsLoading.id                ) return  ShipIsLoading;
		    if ( id == QuestTarget.id                  ) return  QuestTarget;
		    if ( id == ExplorationReady.id             ) return  ExplorationReady;
		    if ( id == ExplorationInProgress.id        ) return  ExplorationInProgress;
		    if ( id == ExplorationReward.id            ) return  ExplorationReward;
		    if ( id == ExplorationGetBuilding.id       ) return  ExplorationGetBuilding;
		    if ( id == EventInfoLayer.id               ) return  EventInfoLayer;
		    if ( id == CollectGoods.id                 ) return  CollectGoods;
		    if ( id == ItemProducerInactive.id         ) return  ItemProducerInactive;
		    if ( id == ItemProducerActive.id           ) return  ItemProducerActive;
		    if ( id == ItemProducerCollect.id          ) return  ItemProducerCollect;
		    if ( id == MonumentConstructionInactive.id ) return  MonumentConstructionInactive;
		    // This is the first check past the id gap; ids 33 to 39 fall through every comparison
		    // to the throw.
		    if ( id == Revolting_A.id                  ) return  Revolting_A;
		    if ( id == Revolting_B.id                  ) return  Revolting_B;
		    if ( id == Revolting_C.id                  ) return  Revolting_C;
		    if ( id == Revolting_Fix.id                ) return  Revolting_Fix;
		    if ( id == FreeDeposit.id                  ) return  FreeDeposit;
            // Thrown for 0, for any id from 33 to 39 in the gap, and for anything above 44.
            throw new ArgumentException("No InfoLayerType value found for id " + id);
        }

        
        /// <summary>
        /// These are read-only views of the constructor values, and all three lookups compare
        /// against these properties rather than the backing fields.
        /// </summary>
        public string name { get { return _name;  } }
        public int ordinal { get { return _ordinal; } }
        public int id      { get { return __id;     } }
        
        
        /// <summary>
        /// Builds the vector once; the only caller is the sEnumValues initializer, which runs
        /// during class initialization.
        /// </summary>
        private static Vector<InfoLayerType> makeEnumValues ()
        {
            // The entries are listed in ordinal order, so values()[i].ordinal equals i for every i
            // from 0 to 36. This list must be kept in step with the fields by hand.
            var all = new InfoLayerType[] { 
					Buffed,
					ResidenceUpgrade,
					NoProduction,
					MissingInputGood,
					OutputStorageFull,
					IslandStorageFull,
					NoConnectionToCollector,
					NoInputGoodProvider,
					NoFarmfields,
					WorkyardPaused,
					StoneDeposit,
					IronOreDeposit,
					CoalDeposit,
					SaltDeposit,
					CopperOreDeposit,
					QuartzDeposit,
					GoldOreDeposit,
					FursDeposit,
					WaterDeposit,
					ShipIsWaiting,
					ShipIsLoading,
					QuestTarget,
					ExplorationReady,
					ExplorationInProgress,
					ExplorationReward,
					ExplorationGetBuilding,
					EventInfoLayer,
					CollectGoods,
					ItemProducerInactive,
					ItemProducerActive,
					ItemProducerCollect,
					MonumentConstructionInactive,
					Revolting_A,
					Revolting_B,
					Revolting_C,
					Revolting_Fix,
					FreeDeposit };

            // The vector is created with the array length, 37, and filled slot by slot by index.
            var result = new Vector<InfoLayerType>( all.Length );
            for ( int i = 0; i < all.Length; i++ )
                result[i] = all[i];
            return result;
        }
        
        public static Vector<InfoLayerType> values()
        {
            // Returns the one vector built at class initialization, not a copy, so a caller that
            // changes it changes what every later caller sees.
            return sEnumValues;
        }
        
        public override string toString()
        {
            // Returns the name, for example "Revolting_A", so the text of an instance is exactly
            // what byName accepts back.
            return this.name;
        }

        public Type serializationType ()
        {
            // Reports InfoLayerType itself as the type to use when serializing.
            return typeof(InfoLayerType);
        }
        
        public VODynamicType duplicate ()
        {
            // The fields are readonly and instances are only made by the static fields, so the
            // duplicate is the same object rather than a copy.
            return this;
        }
        
        public bool isDuplicated ()
        {
            // Reports false, consistent with duplicate handing back the original instance.
            return false;
        }

        /// <summary>
        /// Writes nothing to the AMF3 output, so this method puts no name, ordinal or id into the
        /// stream.
        /// </summary>
        public void writeExternal ( IDataOutput output )
        {
        }
    
        /// <summary>
        /// Reads nothing from the AMF3 input and leaves the readonly fields as they are.
        /// </summary>
        public void readExternal ( IDataInput input )
        {
        }
    }
}
