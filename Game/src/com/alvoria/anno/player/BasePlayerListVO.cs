/*
 * Holds an ordered list of player list entries and moves it over the wire. writeExternal sends a
 * count and then, for each entry, a presence marker and, for present entries, a class id, an
 * optional component header and the entry's own fields. readExternal reverses this, creating each
 * entry from its class id through the serialization factory. Equality compares the lists element
 * by element, and duplicate() deep-copies by duplicating each entry.
 */
using flash;
using com.alvoria.anno.component;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.player
{
	abstract public class BasePlayerListVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated = false;
		private Vector<PlayerListItemVO> _players;

		protected BasePlayerListVO()
		{
		}

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory { get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; } }

		/// <summary>
		/// The vector is stored by reference, not copied, so later changes made through the
		/// caller's vector show here; when it matches the current list element by element, the old
		/// vector is kept instead.
		/// </summary>
		public PlayerListVO setPlayers(Vector<PlayerListItemVO> _players)
		{
			if (_players == null) {
				throw new System.ArgumentException("players cannot be null");
			}
			var writePlayers = false;
			if (this._players == null) {
				if (_players != null) {
					this._players = _players;
				}
			}
			else if (writePlayers || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<PlayerListItemVO>(this._players, _players)) {
				this._players = _players;
			}
			return (PlayerListVO)this;
		}

		public Vector<PlayerListItemVO> players {
			get { return _players; }
			set { setPlayers(value); }
		}

		public virtual void writeExternal(IDataOutput output)
		{
			if (_players == null) {
				throw new System.ArgumentException("players cannot be null");
			}
			output.writeInt(_players == null ? 0 : _players.length);
			if (_players != null) {
				foreach (var obj in _players) {
					// Null entries write only the marker; present ones get a short class id so the
					// reader can create the right concrete type.
					bool isNotNull = writeNullableObject(obj, output);
					if (isNotNull) {
						var objType = serializationFactory.getClassIdentifier(obj);
						output.writeShort(objType);
						// Component types also carry a header before their fields; readExternal
						// handles the same ids through readComponent.
						if (serializationFactory.isComponent(objType)) {
							((com.alvoria.anno.component.ComponentVO)(object)obj).writeComponentHeader(output);
						}
						obj.writeExternal(output);
					}
				}
			}
		}

		public virtual void readExternal(IDataInput input)
		{
			var returnVarLength = input.readInt();
			// A negative count stops the read with an IOException; a count of zero yields an empty
			// vector.
			if (returnVarLength < 0) {
				throw new System.IO.IOException("players length cannot be negative");
			}
			var playersItems = new System.Collections.Generic.List<PlayerListItemVO>();
			for (var _playersIndex = 0; _playersIndex < returnVarLength; _playersIndex++) {
				PlayerListItemVO returnVarItem = null;
				// An absent marker leaves the slot null, so null entries keep their positions
				// through a write and read.
				if (readNullableObject(input)) {
					var returnVarItemType = input.readShort();
					if (serializationFactory.isComponent(returnVarItemType)) {
						returnVarItem = (PlayerListItemVO)(object)serializationFactory.readComponent(input, returnVarItemType);
					} else {
						returnVarItem = (PlayerListItemVO)(object)serializationFactory.instantiate(returnVarItemType);
					}
					returnVarItem.readExternal(input);
				}
				playersItems.Add(returnVarItem);
			}
			// Items are collected in a List first and then copied into a vector of exactly that
			// size.
			_players = new Vector<PlayerListItemVO>(playersItems.Count);
			for (var i = 0; i < playersItems.Count; i++) {
				_players[i] = playersItems[i];
			}
		}

		public virtual string toString()
		{
			return "PlayerListVO [players=" + _players + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
		{
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			var other = (BasePlayerListVO)obj;
			if (_players == null) {
				if (other._players != null) {
					return false;
				}
			}
			else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<PlayerListItemVO>(_players, other._players)) {
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			var result = 1;
			// Only the length feeds the hash: three entries give 31 * 1 + 3 = 34, a null list
			// gives 31, and any two lists of the same length collide.
			result = 31 * result + (_players == null ? 0 : _players.length);
			return result;
		}

		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(com.alvoria.anno.VODynamicType value, IDataOutput output)
		{
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected com.alvoria.anno.VODynamicType readDynamicObject(IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}

		public virtual com.alvoria.anno.VODynamicType duplicate()
		{
			var duplicate = (PlayerListVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(PlayerListVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(PlayerListVO duplicate)
		{
			// Each non-null entry is copied through its own virtual duplicate(), so entries keep
			// their concrete types and share no entry objects with the source; nulls stay null and
			// a null list is not copied.
			if (_players != null) {
				var _playersLength = _players.length;
				var duplicate_players = new Vector<PlayerListItemVO>(_playersLength);
				for (var i = 0; i < _playersLength; i++) {
					var _playersElement = _players[i];
					if (_playersElement != null) {
						_playersElement = (PlayerListItemVO)_playersElement.duplicate();
					}
					duplicate_players[i] = _playersElement;
				}
				duplicate._players = duplicate_players;
			}
		}

		protected void initializeDuplicate(PlayerListVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(PlayerListVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof(PlayerListVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
