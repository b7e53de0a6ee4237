/*
 * Wraps one required quest definition in a component value object and adds it to the ComponentVO
 * data for serialization, comparison and duplication. On the wire the base fields come first,
 * followed by the definition's class identifier, an optional component header and its body, and
 * readExternal reads them back in that order. setDefinition marks the component modified through
 * setDirtyFlagFor_MODIFIED only when the stored definition is actually replaced.
 */
namespace com.alvoria.anno.quest
{
	using System;

	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;

	public abstract class BaseQuestDefinitionContainerVO : ComponentVO , IExternalizable, Duplicable , VODynamicType
	{
	protected bool duplicated;
	private QuestDefinitionVO _definition ;

		protected BaseQuestDefinitionContainerVO()
		{}

#region Properties
	public QuestDefinitionVO definition
	{
		get
		{
			return _definition;
		}
		set
		{
			setDefinition(value);
		}
	}
#endregion

#region Setters
	public QuestDefinitionContainerVO setDefinition(QuestDefinitionVO _definition)
{
    if (_definition == null)
        throw new ArgumentException("definition cannot be null");
	var a = false;

	// Null is rejected just above, so the flag only covers a duplicated definition that is not the
	// stored instance. Such a copy replaces an equal stored definition, while an equal
	// non-duplicated one does not.
	a = _definition.isDuplicated() && _definition != this._definition;
	if(this._definition == null) {
    if(_definition != null) {
        this._definition = _definition;
        // The dirty flag is raised only on an actual replacement. Reassigning an equal,
        // non-duplicated definition leaves the component unmarked.
        setDirtyFlagFor_MODIFIED();
        }
	} else if(a || !this._definition.Equals(_definition)) {
    this._definition = _definition;
    setDirtyFlagFor_MODIFIED();
	}
	return (QuestDefinitionContainerVO) this;
}
	#endregion
	override public void writeExternal(IDataOutput output)
	{
    if (_definition == null)
        throw new ArgumentException("definition cannot be null");
    // The base component fields are written before the definition, and readExternal calls
    // base.readExternal first to keep the same order.
    base.writeExternal(output);
    short classId = serializationFactory.getClassIdentifier(_definition);
    output.writeShort(classId);
    if (serializationFactory.isComponent(classId))
        ((com.alvoria.anno.component.ComponentVO)(object)_definition).writeComponentHeader(output);
    _definition.writeExternal(output);
	}

	override public void readExternal(IDataInput input)
	{
    base.readExternal(input);
    short classId = input.readShort();
    if (serializationFactory.isComponent(classId))
        _definition = (QuestDefinitionVO) serializationFactory.readComponent(input , classId);
    else
        _definition = (QuestDefinitionVO) serializationFactory.instantiate(classId);
    definition.readExternal(input);
	}

	override public String toString()
	{
		return "QuestDefinitionContainerVO [super=" + base.toString() + ", definition=" + _definition +"]";
	}

	override public bool equals(Object obj)
	{
		return Equals(obj);
	}

	override public bool Equals(Object obj)
	{
		if (this == obj)
        return true;
    if (obj == null)
        return false;
    // Base component equality is checked before the type check and the definition comparison.
    if (!base.Equals(obj))
        return false;
    if (GetType() != obj.GetType())
        return false;
    BaseQuestDefinitionContainerVO other = (BaseQuestDefinitionContainerVO) obj;
    if (_definition == null) {
        if (other._definition != null) {
            return false;
        }
    }
    else if (!_definition.Equals(other._definition)) {
        return false;
    }
    return true;
	}

	public override int GetHashCode()
	{
		// Only the base hash is used, so the definition does not contribute, and containers that
		// differ only in their definition hash alike.
		return base.GetHashCode();
	}

	protected bool writeNullableObject(object value, IDataOutput output)
	{
		return SerializationUtils.writeNullableObject(value, output);
	}

	protected bool readNullableObject(IDataInput input)
	{
		return SerializationUtils.readNullableObject(input);
	}

	protected void writeDynamicObject(VODynamicType value, IDataOutput output)
	{
		SerializationUtils.writeDynamicObject(value, output);
	}

	protected VODynamicType readDynamicObject(IDataInput input)
	{
		return SerializationUtils.readDynamicObject(input);
	}

	override public VODynamicType duplicate()
	{
		// The copy is always a QuestDefinitionContainerVO and is flagged as duplicated before any
		// state is copied into it.
		var duplicate = (QuestDefinitionContainerVO) InstantiationUtil.Instantiate(typeof(QuestDefinitionContainerVO));
		duplicate.duplicated = true;
		initializeDuplicate(duplicate);
		duplicateValues(duplicate);
		duplicateSubclassValues(duplicate);
		return duplicate;
	}

	protected void duplicateValues(QuestDefinitionContainerVO duplicate)
	{
		base.duplicateValues(duplicate);
		// The definition is duplicated rather than assigned, so the copy and the original do not
		// hold the same definition object.
		if (_definition != null)
        duplicate._definition = (QuestDefinitionVO) _definition.duplicate();
	}

	protected void initializeDuplicate(QuestDefinitionContainerVO duplicate)
	{
		// dummy
	}

	protected virtual void duplicateSubclassValues(QuestDefinitionContainerVO duplicate)
	{
		// dummy
	}

	override public Type serializationType()
	{
		return typeof(QuestDefinitionContainerVO);
	}

	override public bool isDuplicated()
	{
		return this.duplicated;
	}

	}
}
