/*
 * Carries the server's reply to client initialization across AMF3 as an externalizable value
 * object. writeExternal and readExternal encode the same fields in the same fixed order, so a
 * change to one must be mirrored in the other. Reading also has side effects: it pushes the
 * resolved language and the multilanguage flag into static CustomPreloader fields.
 */
using System;
using FluorineFx;
using FluorineFx.AMF3;
using com.alvoria.anno.preloader;
using System.Collections.Generic;

namespace com.alvoria.anno.communication
{
	[RemoteClass(alias="com.alvoria.anno.communication.ClientInitializationResponse")]
	public class ClientInitializationResponse : flash.Object, IExternalizable , Duplicable, VODynamicType {
		public flash.Vector<string> buildings = new flash.Vector<string>();
		public string version;
		public bool success;
		public string errorMessage;
		public string currentLanguage;
		public int longPollingWatchDogTimeOut;
		public bool multilang;
		public ClientInitializationResponse() {
		}
		public Type serializationType() {
			return typeof(ClientInitializationResponse);
		}
		public bool isDuplicated() {
			return false;
		}
		public VODynamicType duplicate() {
			return this;
		}
		public virtual bool equals(flash.Object other) {
			ClientInitializationResponse vo = (other as ClientInitializationResponse);
			// Compares only the number of buildings, not their names, and ignores errorMessage and
			// currentLanguage.
			return ((version == vo.version && success == vo.success) && flash.Object.AreEqual(buildings.Length, vo.buildings.Length)) && longPollingWatchDogTimeOut == vo.longPollingWatchDogTimeOut && multilang == vo.multilang;
		}
		public override string toString() {
			return ((((((((("ClientInitializationResponse [success=" + success) + ", version=" + version) + ", buildings=" + buildings.toString()) + ", errorMessage=" + errorMessage) + ", currentLanguage=" + currentLanguage) + ", longPollingWatchDogTimeOut=" + longPollingWatchDogTimeOut) + ", multilang=" + multilang) + "]"));
		}
		public virtual void writeExternal(IDataOutput output) {
			string building = null;
			output.writeBoolean(success);
			output.writeUTF(version);
			// The count comes first, then one UTF string per entry, so two buildings give int 2
			// followed by two strings.
			output.writeInt(buildings.Length);
			List<string>.Enumerator buildingEnumerator = flash.Object.GetForEachEnumerator(buildings);
			while (flash.Object.GetValueFromEnumerator(ref buildingEnumerator, ref building)) {
				output.writeUTF(building);
			}
			// A marker byte comes before the optional error message: 1 means a UTF string follows
			// and 0 means nothing follows, so a null message is read back as null.
			if (errorMessage != null) {
				output.writeByte(1);
				output.writeUTF(errorMessage);
			} else {
				output.writeByte(0);
			}
			output.writeUTF(currentLanguage);
			output.writeInt(longPollingWatchDogTimeOut);
			output.writeBoolean(multilang);
		}
		public virtual void readExternal(IDataInput input) {
			int len = 0;
			int i = 0;
			string lang = null;
			success = input.readBoolean();
			version = input.readUTF();
			len = input.readInt();
			for (i = 0; i < len; ++i) {
				// Entries are appended to whatever the list already holds.
				buildings.push(input.readUTF());
			}
			if (flash.Object.AreEqual(input.readByte(), 1)) {
				errorMessage = input.readUTF();
			}
			currentLanguage = input.readUTF();
			// A non-empty lang parameter of the top-level application overrides the language sent
			// by the server.
			lang = mx.core.FlexGlobals.topLevelApplication.parameters.lang;
			if (flash.Object.@bool(lang)) {
				currentLanguage = lang;
			}
			CustomPreloader.USER_LANGUAGE = currentLanguage;
			longPollingWatchDogTimeOut = input.readInt();
			multilang = input.readBoolean();
			CustomPreloader.MULTILANGUAGE_ENABLED = multilang;
		}
	}
}
