/*
 * Value object contract: AMF3-externalizable through FluorineFx, duplicable, and reporting its
 * serialization Type and duplicated status.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno
{
	public interface VODynamicType : IExternalizable, Duplicable
	{
		string toString();

		Type serializationType();

		bool isDuplicated();
	}
}
