/*
 * Defines a closed set of mail kinds as 26 shared instances, each holding a name, an ordinal and a
 * persist id, with ordinals and ids running from 0 to 25. The three static lookups turn an
 * ordinal, a name string or a stored id back into one of those instances. Each lookup compares the
 * input with the constants in declaration order and throws ArgumentException when none match. The
 * values vector is built once during static initialization and lists every kind at the index equal
 * to its ordinal. Equality, duplication and externalization are all shaped around the instances
 * being the only objects of this type.
 */
using System;
using FluorineFx.AMF3;
using flash.utils;

namespace com.alvoria.anno.mail {

/// <summary>
/// Fixed set of mail kinds; ordinal and persist id currently match for every value, from 0 to 25.
/// </summary>
public class MailType : flash.Object, IExternalizable, Duplicable, VODynamicType, IEquatable<MailType>  {

/// <summary>
/// The string that byName matches and toString returns; each constructor call passes the field's
/// own spelling, e.g. "GUILD_KICK".
/// </summary>
private readonly string _name; 

/// <summary>
/// Used by Equals, byOrdinal and as the index into the values vector; for MESSAGE it is 1, so
/// values()[1] is MESSAGE.
/// </summary>
private readonly int _ordinal;

/// <summary>
/// Persist id is the numeric key used by byPersistId; existing ids must keep their numbers when
/// values are added, or stored mail resolves to the wrong kind.
/// </summary>
private readonly int __persistId;

/// <summary>
/// Private, so the 26 static fields below are the only instances; since their ordinals are all
/// distinct, ordinal equality and reference identity agree for every kind.
/// </summary>
private MailType(string name, int ordinal, int persistId) {
    _name = name;
    _ordinal = ordinal;
    __persistId = persistId;
}

/// <summary>
/// UNDEFINED is returned only when 0 is passed; no lookup uses it as a fallback for unknown input.
/// </summary>
public static readonly MailType UNDEFINED = new MailType("UNDEFINED", 0, 0);

public static readonly MailType MESSAGE = new MailType("MESSAGE", 1, 1);

public static readonly MailType FRIEND_REQUEST = new MailType("FRIEND_REQUEST", 2, 2);

public static readonly MailType FRIEND_ACCEPT = new MailType("FRIEND_ACCEPT", 3, 3);

public static readonly MailType FRIEND_DECLINE = new MailType("FRIEND_DECLINE", 4, 4);

public static readonly MailType COMPENSATION = new MailType("COMPENSATION", 5, 5);

public static readonly MailType SYSTEM = new MailType("SYSTEM", 6, 6);

public static readonly MailType FRIEND_REMOVE = new MailType("FRIEND_REMOVE", 7, 7);

public static readonly MailType NPC = new MailType("NPC", 8, 8);

public static readonly MailType GUILD_REQUEST = new MailType("GUILD_REQUEST", 9, 9);

public static readonly MailType GUILD_ACCEPT = new MailType("GUILD_ACCEPT", 10, 10);

public static readonly MailType GUILD_DECLINE = new MailType("GUILD_DECLINE", 11, 11);

public static readonly MailType GUILD_KICK = new MailType("GUILD_KICK", 12, 12);

public static readonly MailType GUILD_TAG = new MailType("GUILD_TAG", 13, 13);

public static readonly MailType GUILD_NAME = new MailType("GUILD_NAME", 14, 14);

public static readonly MailType CANCEL_DISBAND_GUILD = new MailType("CANCEL_DISBAND_GUILD", 15, 15);

public static readonly MailType GUILD_DESCRIPTION = new MailType("GUILD_DESCRIPTION", 16, 16);

public static readonly MailType GUILD_DISBAND = new MailType("GUILD_DISBAND", 17, 17);

public static readonly MailType GUILD_LEAVE = new MailType("GUILD_LEAVE", 18, 18);

public static readonly MailType GUILD_REVOKE = new MailType("GUILD_REVOKE", 19, 19);

public static readonly MailType GUILD_CHANGE_LEADER = new MailType("GUILD_CHANGE_LEADER", 20, 20);

public static readonly MailType MONUMENT_HELP_REQUEST = new MailType("MONUMENT_HELP_REQUEST", 21, 21);

public static readonly MailType MONUMENT_HELP_REQUEST_ACCEPT = new MailType("MONUMENT_HELP_REQUEST_ACCEPT", 22, 22);

public static readonly MailType MONUMENT_HELP_REQUEST_DECLINE = new MailType("MONUMENT_HELP_REQUEST_DECLINE", 23, 23);

public static readonly MailType MONUMENT_CANCEL_HELP_REQUEST = new MailType("MONUMENT_CANCEL_HELP_REQUEST", 24, 24);

/// <summary>
/// As the last kind with ordinal 25, this sets both the vector size of 26 and the upper bound that
/// byOrdinal and byPersistId accept.
/// </summary>
public static readonly MailType ACCEPT_DECLINE_REQUEST = new MailType("ACCEPT_DECLINE_REQUEST", 25, 25);

/// <summary>
/// Must follow every constant since static fields initialize top to bottom; earlier placement would
/// fill the vector with nulls.
/// </summary>
private static readonly flash.Vector<MailType> sEnumValues = makeEnumValues();

/// <summary>
/// Equality looks only at the ordinal; passing null throws.
/// </summary>
public bool Equals(MailType other) {
    return other.ordinal == ordinal;
}

/// <summary>
/// Any ordinal outside 0 to 25 throws instead of returning UNDEFINED.
/// </summary>
public static MailType byOrdinal(int ordinal) {
    // Each test reads the constant's ordinal field instead of a literal, so the lookup follows the
    // constructor arguments; matching ACCEPT_DECLINE_REQUEST takes all 26 comparisons.
    if (ordinal == UNDEFINED.ordinal) return UNDEFINED;
    if (ordinal == MESSAGE.ordinal) return MESSAGE;
    if (ordinal == FRIEND_REQUEST.ordinal) return FRIEND_REQUEST;
    if (ordinal == FRIEND_ACCEPT.ordinal) return FRIEND_ACCEPT;
    if (ordinal == FRIEND_DECLINE.ordinal) return FRIEND_DECLINE;
    if (ordinal == COMPENSATION.ordinal) return COMPENSATION;
    if (ordinal == SYSTEM.ordinal) return SYSTEM;
    if (ordinal == FRIEND_REMOVE.ordinal) return FRIEND_REMOVE;
    if (ordinal == NPC.ordinal) return NPC;
    if (ordinal == GUILD_REQUEST.ordinal) return GUILD_REQUEST;
    if (ordinal == GUILD_ACCEPT.ordinal) return GUILD_ACCEPT;
    if (ordinal == GUILD_DECLINE.ordinal) return GUILD_DECLINE;
    if (ordinal == GUILD_KICK.ordinal) return GUILD_KICK;
    if (ordinal == GUILD_TAG.ordinal) return GUILD_TAG;
    if (ordinal == GUILD_NAME.ordinal) return GUILD_NAME;
    if (ordinal == CANCEL_DISBAND_GUILD.ordinal) return CANCEL_DISBAND_GUILD;
    if (ordinal == GUILD_DESCRIPTION.ordinal) return GUILD_DESCRIPTION;
    if (ordinal == GUILD_DISBAND.ordinal) return GUILD_DISBAND;
    if (ordinal == GUILD_LEAVE.ordinal) return GUILD_LEAVE;
    if (ordinal == GUILD_REVOKE.ordinal) return GUILD_REVOKE;
    if (ordinal == GUILD_CHANGE_LEADER.ordinal) return GUILD_CHANGE_LEADER;
    if (ordinal == MONUMENT_HELP_REQUEST.ordinal) return MONUMENT_HELP_REQUEST;
    if (ordinal == MONUMENT_HELP_REQUEST_ACCEPT.ordinal) return MONUMENT_HELP_REQUEST_ACCEPT;
    if (ordinal == MONUMENT_HELP_REQUEST_DECLINE.ordinal) return MONUMENT_HELP_REQUEST_DECLINE;
    if (ordinal == MONUMENT_CANCEL_HELP_REQUEST.ordinal) return MONUMENT_CANCEL_HELP_REQUEST;
    if (ordinal == ACCEPT_DECLINE_REQUEST.ordinal) return ACCEPT_DECLINE_REQUEST;
// Reached for negative values and anything above 25; byOrdinal(26), for example, throws with 26 in
// the message.
throw new System.ArgumentException("No MailType value found for ordinal " + ordinal);
}

/// <summary>
/// Exact, case-sensitive match on the constant name; a null name throws a null reference error.
/// </summary>
public static MailType byName(string name) {
    // string.Equals compares ordinally, so "message" or "MESSAGE " with a trailing space matches
    // nothing and falls through to the throw.
    if (name.Equals(UNDEFINED.name)) return UNDEFINED;
    if (name.Equals(MESSAGE.name)) return MESSAGE;
    if (name.Equals(FRIEND_REQUEST.name)) return FRIEND_REQUEST;
    if (name.Equals(FRIEND_ACCEPT.name)) return FRIEND_ACCEPT;
    if (name.Equals(FRIEND_DECLINE.name)) return FRIEND_DECLINE;
    if (name.Equals(COMPENSATION.name)) return COMPENSATION;
    if (name.Equals(SYSTEM.name)) return SYSTEM;
    if (name.Equals(FRIEND_REMOVE.name)) return FRIEND_REMOVE;
    if (name.Equals(NPC.name)) return NPC;
    if (name.Equals(GUILD_REQUEST.name)) return GUILD_REQUEST;
    if (name.Equals(GUILD_ACCEPT.name)) return GUILD_ACCEPT;
    if (name.Equals(GUILD_DECLINE.name)) return GUILD_DECLINE;
    if (name.Equals(GUILD_KICK.name)) return GUILD_KICK;
    if (name.Equals(GUILD_TAG.name)) return GUILD_TAG;
    if (name.Equals(GUILD_NAME.name)) return GUILD_NAME;
    if (name.Equals(CANCEL_DISBAND_GUILD.name)) return CANCEL_DISBAND_GUILD;
    if (name.Equals(GUILD_DESCRIPTION.name)) return GUILD_DESCRIPTION;
    if (name.Equals(GUILD_DISBAND.name)) return GUILD_DISBAND;
    if (name.Equals(GUILD_LEAVE.name)) return GUILD_LEAVE;
    if (name.Equals(GUILD_REVOKE.name)) return GUILD_REVOKE;
    if (name.Equals(GUILD_CHANGE_LEADER.name)) return GUILD_CHANGE_LEADER;
    if (name.Equals(MONUMENT_HELP_REQUEST.name)) return MONUMENT_HELP_REQUEST;
    if (name.Equals(MONUMENT_HELP_REQUEST_ACCEPT.name)) return MONUMENT_HELP_REQUEST_ACCEPT;
    if (name.Equals(MONUMENT_HELP_REQUEST_DECLINE.name)) return MONUMENT_HELP_REQUEST_DECLINE;
    if (name.Equals(MONUMENT_CANCEL_HELP_REQUEST.name)) return MONUMENT_CANCEL_HELP_REQUEST;
    if (name.Equals(ACCEPT_DECLINE_REQUEST.name)) return ACCEPT_DECLINE_REQUEST;
// The message builds on the given name, so a typo shows up directly in the exception text.
throw new System.ArgumentException("No MailType value found for name " + name);
}

/// <summary>
/// Resolves a stored id; unknown ids throw, so callers reading persisted data must catch the
/// exception or check the id first.
/// </summary>
public static MailType byPersistId(int persistId) {
    // Tests persistId, not ordinal; while the two are equal, byPersistId(13) and byOrdinal(13)
    // both return GUILD_TAG, but only this method stays correct if a kind's two numbers are ever
    // made different.
    if (persistId == UNDEFINED.persistId) return UNDEFINED;
    if (persistId == MESSAGE.persistId) return MESSAGE;
    if (persistId == FRIEND_REQUEST.persistId) return FRIEND_REQUEST;
    if (persistId == FRIEND_ACCEPT.persistId) return FRIEND_ACCEPT;
    if (persistId == FRIEND_DECLINE.persistId) return FRIEND_DECLINE;
    if (persistId == COMPENSATION.persistId) return COMPENSATION;
    if (persistId == SYSTEM.persistId) return SYSTEM;
    if (persistId == FRIEND_REMOVE.persistId) return FRIEND_REMOVE;
    if (persistId == NPC.persistId) return NPC;
    if (persistId == GUILD_REQUEST.persistId) return GUILD_REQUEST;
    if (persistId == GUILD_ACCEPT.persistId) return GUILD_ACCEPT;
    if (persistId == GUILD_DECLINE.persistId) return GUILD_DECLINE;
    if (persistId == GUILD_KICK.persistId) return GUILD_KICK;
    if (persistId == GUILD_TAG.persistId) return GUILD_TAG;
    if (persistId == GUILD_NAME.persistId) return GUILD_NAME;
    if (persistId == CANCEL_DISBAND_GUILD.persistId) return CANCEL_DISBAND_GUILD;
    if (persistId == GUILD_DESCRIPTION.persistId) return GUILD_DESCRIPTION;
    if (persistId == GUILD_DISBAND.persistId) return GUILD_DISBAND;
    if (persistId == GUILD_LEAVE.persistId) return GUILD_LEAVE;
    if (persistId == GUILD_REVOKE.persistId) return GUILD_REVOKE;
    if (persistId == GUILD_CHANGE_LEADER.persistId) return GUILD_CHANGE_LEADER;
    if (persistId == MONUMENT_HELP_REQUEST.persistId) return MONUMENT_HELP_REQUEST;
    if (persistId == MONUMENT_HELP_REQUEST_ACCEPT.persistId) return MONUMENT_HELP_REQUEST_ACCEPT;
    if (persistId == MONUMENT_HELP_REQUEST_DECLINE.persistId) return MONUMENT_HELP_REQUEST_DECLINE;
    if (persistId == MONUMENT_CANCEL_HELP_REQUEST.persistId) return MONUMENT_CANCEL_HELP_REQUEST;
    if (persistId == ACCEPT_DECLINE_REQUEST.persistId) return ACCEPT_DECLINE_REQUEST;
// Ids such as 26 or -1 end here rather than returning UNDEFINED.
throw new System.ArgumentException("No MailType value found for persistId " + persistId);
}

/// <summary>
/// Vector index must equal ordinal for every kind; a new kind needs a slot here and a larger size
/// than 26.
/// </summary>
private static flash.Vector<MailType> makeEnumValues() {
     // Slots 0 to 25 are all assigned below, so once this returns no index up to 25 holds null.
     flash.Vector<MailType> enumValues = new flash.Vector<MailType>(26);
    enumValues[0] = UNDEFINED;
    enumValues[1] = MESSAGE;
    enumValues[2] = FRIEND_REQUEST;
    enumValues[3] = FRIEND_ACCEPT;
    enumValues[4] = FRIEND_DECLINE;
    enumValues[5] = COMPENSATION;
    enumValues[6] = SYSTEM;
    enumValues[7] = FRIEND_REMOVE;
    enumValues[8] = NPC;
    enumValues[9] = GUILD_REQUEST;
    enumValues[10] = GUILD_ACCEPT;
    enumValues[11] = GUILD_DECLINE;
    enumValues[12] = GUILD_KICK;
    enumValues[13] = GUILD_TAG;
    enumValues[14] = GUILD_NAME;
    enumValues[15] = CANCEL_DISBAND_GUILD;
    enumValues[16] = GUILD_DESCRIPTION;
    enumValues[17] = GUILD_DISBAND;
    enumValues[18] = GUILD_LEAVE;
    enumValues[19] = GUILD_REVOKE;
    enumValues[20] = GUILD_CHANGE_LEADER;
    enumValues[21] = MONUMENT_HELP_REQUEST;
    enumValues[22] = MONUMENT_HELP_REQUEST_ACCEPT;
    enumValues[23] = MONUMENT_HELP_REQUEST_DECLINE;
    enumValues[24] = MONUMENT_CANCEL_HELP_REQUEST;
    enumValues[25] = ACCEPT_DECLINE_REQUEST;

    // Runs once, from the sEnumValues initializer; values() returns this same vector afterwards.
    return enumValues;
}

/// <summary>
/// Returns the shared vector, not a copy; changes by a caller are seen by all others.
/// </summary>
public static flash.Vector<MailType> values() {
    return sEnumValues;
}

/// <summary>
/// Returns name, so byName(kind.toString()) gives back the same instance for every kind.
/// </summary>
public override string toString() {
    return name;
}

public string name {
    get {
        return _name;
    }
}

public int ordinal {
    get {
        return _ordinal;
    }
}

/// <summary>
/// The number to store for a kind; byPersistId is its reverse.
/// </summary>
public int persistId {
    get {
        return __persistId;
    }
}

/// <summary>
/// Gives the same type for every kind, since all of them are instances of this one class.
/// </summary>
public System.Type serializationType() {
    return typeof(MailType);
}

/// <summary>
/// Kinds are singletons, so duplication returns this and the externalize methods write and read
/// nothing.
/// </summary>
public VODynamicType duplicate() {
    return this;
}

/// <summary>
/// Always false, because duplicate hands back the existing instance and never makes a new one.
/// </summary>
public bool isDuplicated() {
    return false;
}

/// <summary>
/// Empty, so none of name, ordinal or persist id goes into the output stream.
/// </summary>
public void writeExternal(IDataOutput output) {
}

/// <summary>
/// Reads nothing; the fields are readonly, so they could only be set in the constructor anyway.
/// </summary>
public void readExternal(IDataInput input) {
}

}

}
