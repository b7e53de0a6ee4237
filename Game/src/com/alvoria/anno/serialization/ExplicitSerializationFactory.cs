/*
 * Maps three settings and initialization message types to fixed class ids 10000 to 10002, in both
 * directions. instantiate builds a new instance from an id, and getClassIdentifier returns the id
 * for an exact type. Unknown ids give null and unknown types give -1. Both methods must list the
 * same pairs, or an object written under one id is read back as another type.
 */
using AOT;
using com.alvoria.anno.achievement;
using com.alvoria.anno.adventure;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.communication;
using com.alvoria.anno.components;
using com.alvoria.anno.GraphicStreaming;
using com.alvoria.anno.quest;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.serialization {
	public sealed class ExplicitSerializationFactory {
	    /// <summary>
	    /// Private constructor; the class is used only through its static members.
	    /// </summary>
	    ExplicitSerializationFactory() {
	    }

        /// <summary>
        /// Types are cached once. The == checks below match exact types only, so a subclass gets
        /// -1.
        /// </summary>
        private static readonly Type GameSettingsVOType = typeof (global::com.alvoria.anno.gameobjects.GameSettingsVO);
        private static readonly Type ClientInitializationResponseType = typeof (global::com.alvoria.anno.communication.ClientInitializationResponse);
        private static readonly Type ClientInitializationMessageType = typeof (global::com.alvoria.anno.communication.ClientInitializationMessage);

        public static VODynamicType instantiate (int classId) {
			
			switch (classId) {
				case 10000: return new global::com.alvoria.anno.gameobjects.GameSettingsVO();
				case 10001: return new global::com.alvoria.anno.communication.ClientInitializationMessage();
				case 10002: return new global::com.alvoria.anno.communication.ClientInitializationResponse();
			}
			
			return null;
		}
		
		public static short getClassIdentifier (Type type) {
            if (type == GameSettingsVOType) return 10000;
            if (type == ClientInitializationMessageType) return 10001;
            if (type == ClientInitializationResponseType) return 10002;

			return -1;
		}
	}
}
