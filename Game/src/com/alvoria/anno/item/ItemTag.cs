/*
 * Defines four item tags, NotOnPlayer, OnNpc, OnFriend and NotOnAdventure, as shared instances
 * with a name, an ordinal and a persistId, and resolves them from any of the three. For every tag
 * the persistId equals the ordinal, 0 to 3, so byOrdinal and byPersistId return the same tag for
 * the same number. Instances are shared rather than copied: duplicate returns this, isDuplicated
 * is false, and externalization carries no state.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.item
{
    public class ItemTag : flash.Object, IExternalizable, Duplicable, VODynamicType {

		private readonly string _name;

        private readonly int _ordinal;

        private readonly int __persistId;

        /// <summary>
        /// Private, so the four static fields are the only tags.
        /// </summary>
        private ItemTag(string name,
        		int ordinal,
        		int persistId) {
            _name = name;
            _ordinal = ordinal;
            __persistId = persistId;
        }

		public static readonly ItemTag NotOnPlayer = new ItemTag("NotOnPlayer", 0, 0);
		public static readonly ItemTag OnNpc = new ItemTag("OnNpc", 1, 1);
		public static readonly ItemTag OnFriend = new ItemTag("OnFriend", 2, 2);
		public static readonly ItemTag NotOnAdventure = new ItemTag("NotOnAdventure", 3, 3);
		/// <summary>
		/// Declared after the four tags so they are already set when static initialization reaches
		/// makeEnumValues.
		/// </summary>
		private static readonly flash.Vector<ItemTag> sEnumValues = makeEnumValues();

        public static ItemTag byOrdinal(int ordinal)
        {
	            if (ordinal == NotOnPlayer.ordinal) {
	            	return NotOnPlayer;
	            }
	            if (ordinal == OnNpc.ordinal) {
	            	return OnNpc;
	            }
	            if (ordinal == OnFriend.ordinal) {
	            	return OnFriend;
	            }
	            if (ordinal == NotOnAdventure.ordinal) {
	            	return NotOnAdventure;
	            }
            // Any ordinal outside 0 to 3 throws ArgumentException.
            throw new ArgumentException("No ItemTag value found for ordinal " + ordinal);
		}

		public static ItemTag byName(string name) {
	            // Names must match exactly, including case, as in "OnNpc"; a null name throws
	            // NullReferenceException.
	            if (name.Equals(NotOnPlayer.name)) {
	            	return NotOnPlayer;
	            }
	            if (name.Equals(OnNpc.name)) {
	            	return OnNpc;
	            }
	            if (name.Equals(OnFriend.name)) {
	            	return OnFriend;
	            }
	            if (name.Equals(NotOnAdventure.name)) {
	            	return NotOnAdventure;
	            }
            throw new ArgumentException("No ItemTag value found for name " + name);
		}

        public static ItemTag byPersistId(int persistId)
        {
        	    // Example: persistId 2 returns OnFriend, just as byOrdinal(2) does; 4 throws.
        	    if (persistId == NotOnPlayer.persistId) {
	            	return NotOnPlayer;
	            }
	            if (persistId == OnNpc.persistId) {
	            	return OnNpc;
	            }
	            if (persistId == OnFriend.persistId) {
	            	return OnFriend;
	            }
	            if (persistId == NotOnAdventure.persistId) {
	            	return NotOnAdventure;
	            }
            throw new ArgumentException("No ItemTag value found for persistId " + persistId);
        }

        private static flash.Vector<ItemTag> makeEnumValues() {
            // Each tag's index in this vector equals its ordinal.
            flash.Vector<ItemTag> values = new flash.Vector<ItemTag>(4);
            values[0] = NotOnPlayer;
            values[1] = OnNpc;
            values[2] = OnFriend;
            values[3] = NotOnAdventure;
            return values;
        }

        public static flash.Vector<ItemTag> values() {
            // The same vector instance every time, so changes through its indexer are seen by all
            // callers.
            return sEnumValues;
        }

        /* @inheritDoc */
        public override string toString()
        {
           return name;
        }

        public string name
        {
            get {
       		    return _name;
            }
       	}

       	public int ordinal
        {
            get {
       		    return _ordinal;
            }
       	}

		public int persistId
        {
            get {
        	    return __persistId;
            }
        }

        public Type serializationType() {
        	return typeof(ItemTag);
        }

		public VODynamicType duplicate() {
			// Shallow because we want Enums to not get deep copied
			return this;
		}

		public bool isDuplicated() {
			// Kind of a hack, but as we're sharing the instance our answer is always no!
			return false;
		}

		public void writeExternal(IDataOutput output) {
            // Nothing to do
        }

        public void readExternal(IDataInput input) {
            // Nothing to do
        }

    }
}
