/*
 * Message holding an island id, a zone id and one transporter, sent as an AMF3 record. The
 * transporter is written polymorphically. First comes a short class id from SerializationFactory,
 * then a component header if the factory marks that id as a component, then the transporter's own
 * fields. readExternal uses the same id to decide how to create the object before filling it.
 * Setters return the object cast to SendTransporterMessageVO for chaining, and duplicate gives the
 * copy its own duplicated transporter.
 */
namespace com.alvoria.anno.logistic {
    using com.alvoria.anno.component;
    using com.alvoria.anno.serialization;
    
    
    public abstract class BaseSendTransporterMessageVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
        
        protected bool duplicated;
        
        private int _islandId;
        
        /// <summary>
        /// Required: setTransporter and writeExternal both reject null.
        /// </summary>
        private TransporterVO _transporter;
        
        private int _zoneId;
        
        protected BaseSendTransporterMessageVO() {
        }
        
        protected static SerializationFactory serializationFactory {
            get {
                return SerializationFactory.INSTANCE;
            }
        }
        
        /// <summary>
        /// Plain int comparison; the cast to SendTransporterMessageVO throws unless the runtime
        /// object is one.
        /// </summary>
        public SendTransporterMessageVO setIslandId(int _islandId) {
            bool dirtyFlagSet = false;
            if ((this._islandId != _islandId)) {
                this._islandId = _islandId;
            }
            return ((SendTransporterMessageVO)(this));
        }
        
        public int islandId {
            get {
                return this._islandId;
            }
            set {
                this.setIslandId(value);
            }
        }
        
        /// <summary>
        /// A null argument throws ArgumentException. Otherwise the field is replaced when it is
        /// still null, when it is not Equals to the new transporter, or when dirtyFlagSet forces
        /// it.
        /// </summary>
        public SendTransporterMessageVO setTransporter(TransporterVO _transporter) {
            if ((_transporter == null)) {
                throw new System.ArgumentException("transporter cannot be null");
            }
            bool dirtyFlagSet = false;
            // True when the incoming transporter reports itself as a duplicate and differs (!=)
            // from the current one. This forces the replacement even when Equals finds the two
            // alike, so a duplicated transporter takes the place of an equal original.
            dirtyFlagSet = (_transporter.isDuplicated() && (_transporter != this._transporter));
            if ((this._transporter == null)) {
                if ((_transporter != null)) {
                    this._transporter = _transporter;
                }
            }
            else {
                if ((dirtyFlagSet || !this._transporter.Equals(_transporter))) {
                    this._transporter = _transporter;
                }
            }
            return ((SendTransporterMessageVO)(this));
        }
        
        public TransporterVO transporter {
            get {
                return this._transporter;
            }
            set {
                this.setTransporter(value);
            }
        }
        
        public SendTransporterMessageVO setZoneId(int _zoneId) {
            bool dirtyFlagSet = false;
            if ((this._zoneId != _zoneId)) {
                this._zoneId = _zoneId;
            }
            return ((SendTransporterMessageVO)(this));
        }
        
        public int zoneId {
            get {
                return this._zoneId;
            }
            set {
                this.setZoneId(value);
            }
        }
        
        /// <summary>
        /// Write order is islandId, class id, optional component header, transporter body, zoneId;
        /// readExternal reads the same sequence.
        /// </summary>
        public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
            if ((this._transporter == null)) {
                throw new System.ArgumentException("transporter cannot be null");
            }
            output.writeInt(this._islandId);
            // The class id lets the reading side rebuild the concrete transporter type and not
            // just the declared TransporterVO.
            short _transporterClassId = serializationFactory.getClassIdentifier(this._transporter);
            output.writeShort(_transporterClassId);
            // The read side branches on the same id, so both sides agree on whether a component
            // header is present.
            if (serializationFactory.isComponent(_transporterClassId)) {
                this._transporter.writeComponentHeader(output);
            }
            this._transporter.writeExternal(output);
            output.writeInt(this._zoneId);
        }
        
        /// <summary>
        /// Assigns the fields directly, bypassing the null check in setTransporter. The cast throws
        /// InvalidCastException if the class id names a type that isn't a TransporterVO.
        /// </summary>
        public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
            this._islandId = input.readInt();
            short _transporterClassId = input.readShort();
            if (serializationFactory.isComponent(_transporterClassId)) {
                this._transporter = ((TransporterVO)(serializationFactory.readComponent(input, _transporterClassId)));
            }
            else {
                this._transporter = ((TransporterVO)(serializationFactory.instantiate(_transporterClassId)));
            }
            // In both branches the transporter's own readExternal reads its body after the object
            // has been created.
            this._transporter.readExternal(input);
            this._zoneId = input.readInt();
        }
        
        public virtual string toString() {
            return ("SendTransporterMessageVO [islandId=" + this._islandId 
                        + ", transporter=" 
                        + this._transporter 
                        + ", zoneId=" 
                        + this._zoneId 
                        + "]");
        }
        
        public virtual bool equals(object obj) {
            return Equals(obj);
        }
        
        public override bool Equals(object obj) {
            if ((this == obj)) {
                return true;
            }
            if ((obj == null)) {
                return false;
            }
            // Exact runtime type match, as in the other value classes.
            if ((base.GetType() != obj.GetType())) {
                return false;
            }
            BaseSendTransporterMessageVO other = ((BaseSendTransporterMessageVO)(obj));
            if ((this._islandId != other._islandId)) {
                return false;
            }
            if ((this._transporter == null)) {
                if ((other._transporter != null)) {
                    return false;
                }
            }
            else {
                // Transporters are compared with their own Equals, not by reference.
                if ((!this._transporter.Equals(other._transporter))) {
                    return false;
                }
            }
            if ((this._zoneId != other._zoneId)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Combines only the two ids and leaves the transporter out, so messages that differ only
        /// in their transporter share a hash. Example: islandId 2 and zoneId 5 give 31*(31*17+2)+5
        /// = 31*529+5 = 16404.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int result = 17;
                result = 31 * result + _islandId;
                result = 31 * result + _zoneId;
                return result;
            }
        }
        
        protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
            return SerializationUtils.writeNullableObject(value, output);
        }
        
        protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
            return SerializationUtils.readNullableObject(input);
        }
        
        protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
            SerializationUtils.writeDynamicObject(value, output);
        }
        
        protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
            return SerializationUtils.readDynamicObject(input);
        }
        
        /// <summary>
        /// Creates a SendTransporterMessageVO, flags it as a copy, then runs the three copy steps
        /// in order, with the subclass hook last.
        /// </summary>
        public virtual VODynamicType duplicate() {
            SendTransporterMessageVO duplicate = ((SendTransporterMessageVO)(InstantiationUtil.Instantiate(typeof(SendTransporterMessageVO))));
            duplicate.duplicated = true;
            this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }
        
        protected void duplicateValues(SendTransporterMessageVO duplicate) {
            duplicate._islandId = this._islandId;
            // Stores the transporter's own duplicate, so the copy never shares the transporter
            // object with the original; a null transporter leaves the copy's field unassigned.
            if ((this._transporter != null)) {
                duplicate._transporter = ((TransporterVO)(this._transporter.duplicate()));
            }
            duplicate._zoneId = this._zoneId;
        }
        
        protected void initializeDuplicate(SendTransporterMessageVO duplicate) {
        }
        
        protected virtual void duplicateSubclassValues(SendTransporterMessageVO duplicate) {
        }
        
        public virtual System.Type serializationType() {
            return typeof(SendTransporterMessageVO);
        }
        
        public virtual bool isDuplicated() {
            return this.duplicated;
        }
    }
}
