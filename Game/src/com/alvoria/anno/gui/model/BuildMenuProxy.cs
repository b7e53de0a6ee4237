/*
 * Keeps an integer UI state for each build-menu entry, keyed by enum value from UiResources,
 * SpecialLevel or PublicLevel, and tracks the highest special and public levels whose state was
 * set to 1. Names are parsed into enum values, so the getters take strings while setState takes
 * the enum itself.
 */
namespace com.alvoria.anno.gui.model
{
	using com.alvoria.anno.components;
	using com.alvoria.anno.gameobjects;
	using com.alvoria.anno.street;
	
	using RalroTix;
	
	using PureMVC.Patterns;
	
	using System;
	using System.Collections.Generic;
	using flash.utils;
	
    public class BuildMenuProxy : Proxy
    {
        public static bool forceEnableAll = false;

        public const string NAME = "BuildMenuProxy";

        public PublicLevel highestPublicLevel;

        public SpecialLevel highestSpecialLevel;

        /// <summary>
        /// Holds the states of all three enum types in one dictionary.
        /// </summary>
        private readonly Dictionary<Enum, int> mUiStates = new Dictionary<Enum, int>(Comparers.ENUM);

        public BuildMenuProxy()
			: base(NAME)
		{
        }

        /// <summary>
        /// Enum.Parse throws when the name is not a member of the enum type, so unknown names fail
        /// instead of returning -2.
        /// </summary>
        public int getStateForResource(System.String goodName)
        {
            return this.getState((Enum.Parse(typeof(UiResources),goodName) as Enum));
        }

        public int getStateForSpecialLevel(System.String goodName)
        {
            return this.getState((Enum.Parse(typeof(SpecialLevel),goodName) as Enum));
        }

        public int getStateForPublicLevel(System.String goodName)
        {
            return this.getState((Enum.Parse(typeof(PublicLevel),goodName) as Enum));
        }

        /// <summary>
        /// Returns -2 when the identifier has no stored state.
        /// </summary>
        private System.Int32 getState(System.Object anEnum)
        {
            var  state = -2;
            int  value;
            if (this.mUiStates.TryGetValue((anEnum as Enum), out value))
            {
                return value;
            }
            return state;
        }

        /// <summary>
        /// Every state is stored, but only state 1 can raise the highest level. Lowering a level's
        /// state later leaves the highest level unchanged.
        /// </summary>
        public void setState(Enum identifier, System.Int32 state)
        {
            this.mUiStates[identifier] = state;
            if (state != 1)
            {
                return;
            }
            if (identifier.GetType() == typeof(SpecialLevel))
            {
                var specialLevel = (SpecialLevel)identifier;
                if (this.highestSpecialLevel < specialLevel)
                {
                    this.highestSpecialLevel = specialLevel;
                }
            }
            if (identifier.GetType() == typeof(PublicLevel))
            {
                var publicLevel = (PublicLevel)identifier;
                if (this.highestPublicLevel < publicLevel)
                {
                    this.highestPublicLevel = publicLevel;
                }
            }

        }

        /// <summary>
        /// Compares the two levels by numeric value and returns the larger, e.g. public Citizen (1)
        /// and special Patrician (2) give 2. Both start at Peasant (0).
        /// </summary>
        public System.Int32 getHighestLevel()
        {
            if ((int)this.highestPublicLevel > (int)this.highestSpecialLevel)
            {
                return (int)this.highestPublicLevel;
            }
            return (int)this.highestSpecialLevel;
        }

        public enum PublicLevel
        {
            Peasant,
            Citizen,
            Patrician,
            Nobleman
        }

        public enum SpecialLevel
        {
            Peasant,
            Citizen,
            Patrician,
            Nobleman
        }
    }
}
