/*
 * Describes one slot on a foreign island through the owning island info, an integer position and
 * an unlocked flag, with AMF3 serialization, value equality and duplication. Its setters store
 * only changed values and mark nothing dirty. writeExternal and readExternal share one layout: the
 * island as a nullable, type-tagged object, followed by position and unlocked. duplicate
 * deep-copies the island through the island's own duplicate.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.zone
{
	
	
	
	public abstract class BaseForeignSlotInfoVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Shared factory that maps island objects to class identifiers and back during
		/// serialization.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}
		
		
		
		
		protected bool duplicated;
		
		private ForeignIslandInfoVO _island;
		private int _position;
		private bool _unlocked;
	
		protected BaseForeignSlotInfoVO()
		{
		}


		
		/// <summary>
		/// changed is forced true for a null argument, or for a duplicated island that is a
		/// different reference, so such islands replace the stored one even when Equals would call
		/// them equal. Example: with island A stored, a null argument sets changed to true and the
		/// field becomes null; with null stored, a null argument does nothing.
		/// </summary>
		public ForeignSlotInfoVO setIsland(ForeignIslandInfoVO _island)		
		{
			bool changed = false;
			changed |= (_island == null) || (_island.isDuplicated() && (_island != this._island));
			if (this._island == null) 
			{
				if (_island != null) 
				{
					this._island = _island;					
				}
			} 
			else if ((changed || (!this._island.Equals(_island)))) 
			{
				this._island = _island;				
			}
			return (ForeignSlotInfoVO)this;
		}
		public ForeignIslandInfoVO island
		{
			get { return _island; }
			set { setIsland(value); }
		}
		public ForeignSlotInfoVO setPosition(int _position)		
		{
			bool changed = false;
			changed = (this._position != _position);
			if (changed)
			{
				this._position = _position;				
			}
			return (ForeignSlotInfoVO)this;
		}
		public int position
		{
			get { return _position; }
			set { setPosition(value); }
		}
		public ForeignSlotInfoVO setUnlocked(bool _unlocked)		
		{
			bool changed = false;
			changed = (this._unlocked != _unlocked);
			if (changed)
			{
				this._unlocked = _unlocked;				
			}
			return (ForeignSlotInfoVO)this;
		}
		public bool unlocked
		{
			get { return _unlocked; }
			set { setUnlocked(value); }
		}
		
		
		

		public virtual void writeExternal(IDataOutput output)
		{

			// When the marker says an island follows, the factory's class identifier is sent as a
			// short, plus a component header if that identifier belongs to a component, before the
			// island's own fields.
			if (writeNullableObject(_island, output)) {
				int identifier = serializationFactory.getClassIdentifier(_island);
				output.writeShort(((short)(identifier)));
				if (serializationFactory.isComponent(identifier)) {
					((global::com.alvoria.anno.component.ComponentVO)(object)_island).writeComponentHeader (output);
				}
				_island.writeExternal(output);
			}
			output.writeInt(_position);			
			output.writeBoolean(_unlocked);			
		}

		public virtual void readExternal(IDataInput input)
		{

			// Mirrors writeExternal: the identifier picks either readComponent, which consumes the
			// component header, or plain instantiation. On a null marker _island keeps whatever
			// value it already had.
			if (readNullableObject (input)) {
				int identifier  = input.readShort();

                if (serializationFactory.isComponent(identifier))
                {
                    _island = (ForeignIslandInfoVO)serializationFactory.readComponent(input, identifier);
                }
                else
                {
                    _island = (ForeignIslandInfoVO)serializationFactory.instantiate(identifier);
                }
				_island.readExternal(input);
			}
			int _position = input.readInt();			
			this._position = _position;
			bool _unlocked = input.readBoolean();			
			this._unlocked = _unlocked;		
		}

		public virtual string toString()
		{
			return (
				"ForeignSlotInfoVO [island="
				 + _island + ", position="
				 + _position + ", unlocked="
				 + _unlocked + "]"
			);
		}
		
		public virtual bool equals(object obj) {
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
			if (this.GetType() != obj.GetType()) {
				return false;
			}
			BaseForeignSlotInfoVO other = (BaseForeignSlotInfoVO)obj;

			if (_island == null) {
				if (other._island != null) {
					return false;
				}
			} else if (!_island.Equals(other._island)) {
				return false;
			}
			
			if (_position != other._position) {
				return false;
			}
			
			if (_unlocked != other._unlocked) {
				return false;
			}


			return true;
		}
		
		/// <summary>
		/// Hashes only position and unlocked and leaves the island out, which stays consistent with
		/// Equals because equal slots share both values. Example: position 3 and unlocked true give
		/// (17*31+3)*31+1231 = 17661.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				result = 31 * result + _position;
				result = 31 * result + (_unlocked ? 1231 : 1237);
				return result;
			}
		}


		
		protected bool writeNullableObject (object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject (value, output);
		}
		
		protected bool readNullableObject (IDataInput input)
		{
			return SerializationUtils.readNullableObject (input);
		}
		
		protected void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject (value, output);
		}
		
		protected VODynamicType readDynamicObject (IDataInput input)
		{
			return SerializationUtils.readDynamicObject (input);
		}
		
		public virtual VODynamicType duplicate()
		{
			ForeignSlotInfoVO duplicate = (ForeignSlotInfoVO)InstantiationUtil.Instantiate(typeof(ForeignSlotInfoVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		/// <summary>
		/// Deep-copies the island through its own duplicate(). A null island is skipped, leaving
		/// the new instance's field as Instantiate produced it.
		/// </summary>
		protected void duplicateValues(ForeignSlotInfoVO duplicate)
		{

			if (_island != null)
			{
                duplicate._island = (ForeignIslandInfoVO)_island.duplicate();
			}
			duplicate._position = this._position;
			duplicate._unlocked = this._unlocked;
		}
		
		protected void initializeDuplicate (ForeignSlotInfoVO duplicate)
		{
		}
		
		protected virtual void duplicateSubclassValues (ForeignSlotInfoVO duplicate)
		{
		}
		
		/// <summary>
		/// Reports the concrete ForeignSlotInfoVO type for serialization.
		/// </summary>
		public virtual global::System.Type serializationType()
		{
			return typeof (ForeignSlotInfoVO);
		}
		
		public virtual bool isDuplicated(){
			return duplicated;
		}

	}
}
