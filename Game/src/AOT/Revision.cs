/*
 * Downloads the server's revision descriptor, parses it from XML and applies it to the game.
 * readFromUrl builds a URL from the host, version and asset-bundle platform, then fetches it with
 * retries; readFromStream deserializes it, and both return an error revision instead of throwing.
 * downloadAndApplyFromDefinitions runs the fetch through AMFContext.execAsync and then
 * handleResponse. On success handleResponse seeds the kill switches, the resource catalogs, the
 * asset URL and the game configuration. The catalog and configuration documents are embedded XML
 * strings in xmldata, parsed lazily and cached per instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using XmlReader = System.Xml.XmlReader;
using AOT.Gui;
using RalroTix;
using RalroTix.Error;
using RalroTix.Http;
using RalroTix.Logging;
using RalroTix.Localization;
using RalroTix.Resources;
using RalroTix.Resources.Xml;
using mx.amf;
using UnityEngine;

namespace AOT {
    [XmlRoot("response")]
    public class Revision {

        [XmlElement("killswitch")]
        public int killSwitch;
        
        [XmlElement("xmldata")]
        public List<string> xmldata;

        [XmlElement("assetserver")]
        public string assetServerUrl;

        public ServerError error;

        private StartupBundleCatalogDocument mStartupDocument = null;
        private CatalogDocument mBundleDocument = null;
        private GameConfigurationXml mGameConfiguration = null;

        public bool isOk() {
            return error == null;
        }

        public bool isDeprecated() {
            // Compares against the enum name as a string, because the server error code is
            // textual.
            return error != null && error.code == ErrorCode.REVISION_IS_DEPRECATED.ToString();
        }

        /// <summary>
        /// Blocking call with up to two retries; on HTTP failure or any exception it logs and
        /// returns a fresh error revision, so it never returns null.
        /// </summary>
        public static Revision readFromUrl(string host, string version) {
            try {
                string url = makeDownloadUrl(host, version);
                HttpRequest req = HttpVerbs.makeRequest(HttpVerb.GET, url);
                req.maximumRetryCount = 2;
                req.send();
                if (req.isResponseOk()) {
                    Revision revision = readFromStream(req.response.stream);
                    Log.xwarn(Log.SERVER, "[{0}] Revision.readFromUrl({1}): {2}", req.id, url, revision);
                    return revision;
                }
                Log.xerror(Log.SERVER, "[{0}] Revision.readFromUrl({1}): FAILED", req.id, url);
            }
            catch (Exception exception) {
                Log.xerror(Log.SERVER, "Revision.readFromUrl({0}, {1}): {2}", host, version, exception);
            }
            return errorRevision;
        }

        private static string makeDownloadUrl(string host, string version) {
            string separator = host.EndsWith("/") ? string.Empty : "/";
            return string.Format("{0}{1}revisiondata/{2}{3}", host, separator, version, getAssetBundlePlatformIdentifier());
        }

        /// <summary>
        /// Returns an empty string when the platform has no identifier or lookup throws, so the
        /// request then goes out without a platform parameter.
        /// </summary>
        private static string getAssetBundlePlatformIdentifier() {
            try {
                AssetBundlePlatform platform = PlatformIndicator.currentAssetBundlePlatform;
                string platformIdentifier = platform.toMasPlatformString();
                if (platformIdentifier.hasChars()) {
                    return "?platform="+platformIdentifier;
                }
                Log.xwarn(Log.SERVER, "Revision.getAssetBundlePlatformIdentifier({0}): NOT SUPPORTED", platform);
            }
            catch (Exception exception) {
                Log.xerror(Log.SERVER, "Revision.getAssetBundlePlatformIdentifier(): {0}", exception);
            }
            return string.Empty;
        }

        private static XmlReaderSettings safeReaderSettings() {
            // A null resolver stops the reader from fetching external DTDs or entities referenced
            // by the XML.
            return new XmlReaderSettings { XmlResolver = null };
        }

        public static Revision readFromStream(Stream stream) {
            try {
                using (XmlReader reader = XmlReader.Create(stream, safeReaderSettings())) {
                    return (Revision)(new XmlSerializer(typeof(Revision)).Deserialize(reader));
                }
            }
            catch (Exception exception) {
                Log.xerror(Log.SERVER, "Revision.readFromStream(): {0}", exception);
                return errorRevision;
            }
        }

        /// <summary>
        /// Builds a new object on every access, so a caller changing one error revision cannot
        /// affect another.
        /// </summary>
        private static Revision errorRevision {
            get {
                return new Revision {
                    error = new ServerError {
                        code = ErrorCode.REVISION_READ_FAILED.ToString()
                    }
                };
            }
        }

        public static void downloadAndApplyFromDefinitions(
            System.Action<Revision> onSuccess,
            System.Action<Revision> onFailed) {
            Definitions def = Definitions.instance;
            Revision revision = null;
            // The first delegate fills the captured local and the second reads it, relying on
            // execAsync running the completion after the fetch.
            AMFContext.execAsync(
            () => revision = readFromUrl(def.annoAuthUrl, def.revision), 
            ()=> handleResponse(revision, onSuccess, onFailed));
        }

        private static void handleResponse(
            Revision revision, 
            System.Action<Revision> onSuccess, 
            System.Action<Revision> onFailed)
        {
            // isOk must come first: error revisions have no xmldata, and hasCatalogDocuments
            // triggers deserialization of its entries.
            if (revision.isOk() && revision.hasCatalogDocuments()) {
                // Fires KillSwitches.initialized before the resource statics below are assigned,
                // so its handlers cannot rely on the new catalogs.
                KillSwitches.initialize(revision.killSwitchFlags);
                ResourceBehaviour.sStartupBundleCatalogDocument = revision.getStartupDocument();
                ResourceBehaviour.sCatalogDocument = revision.getBundleDocument();
                ResourceBehaviour.sAssetUrl = revision.assetServerUrl;

                // May pass null when no game configuration entry exists; success only requires the
                // two catalogs.
                GameConfiguration.get().initialize(revision.getGameConfiguration());
                onSuccess.call(revision);
            } else {
                onFailed.call(revision);
            }
        }

        private bool hasCatalogDocuments() {
            return getStartupDocument() != null && getBundleDocument() != null;
        }

        public StartupBundleCatalogDocument getStartupDocument() {
            // A null result is not cached, so after a failed parse each call tries to deserialize
            // again.
            return mStartupDocument ?? (mStartupDocument = deserializeStartupDocument());
        }

        public CatalogDocument getBundleDocument() {
            return mBundleDocument ?? (mBundleDocument = deserializeBundleDocument());
        }

        public GameConfigurationXml getGameConfiguration() {
            return mGameConfiguration ?? (mGameConfiguration = deserializeGameConfiguration());
        }

        private StartupBundleCatalogDocument deserializeStartupDocument() {
            // Entry 0 is the startup bundle catalog and entry 1 the bundle catalog; the list needs
            // at least two entries.
            return deserialize(xmldata[0], typeof(StartupBundleCatalogDocument)) as StartupBundleCatalogDocument;
        }

        private CatalogDocument deserializeBundleDocument() {
            return deserialize(xmldata[1], typeof(CatalogDocument)) as CatalogDocument;
        }

        private GameConfigurationXml deserializeGameConfiguration() {
            int n = xmldata.count();
            // Scans only from index 2 and takes the first entry that begins exactly with
            // "<gameconfiguration>", so a leading XML declaration or whitespace would not match.
            for (var i = 2; i < n; ++i) {
                if (xmldata[i].StartsWith("<gameconfiguration>")) {
                    return deserialize(xmldata[i], typeof(GameConfigurationXml)) as GameConfigurationXml;
                }
            }
            return null;
        }

        private object deserialize(string xml, Type type) {
            try {
                using (StringReader reader = new StringReader(xml))
                using (XmlReader xmlReader = XmlReader.Create(reader, safeReaderSettings())) {
                    return (new XmlSerializer(type)).Deserialize(xmlReader);
                }
            }
            catch (Exception exception) {
                Log.xerror(Log.SERVER, "Revision.deserialize({0}): {1}", type, exception);
                // Parse errors are logged and turned into null, which hasCatalogDocuments treats
                // as a missing document.
                return null;
            }
        }

        private KillSwitch killSwitchFlags => (KillSwitch)killSwitch;

        public string getGameMode() {
            int n = xmldata.count();
            for (var i = 2; i < n; ++i) {
                // Any gamemode entry containing "dev" anywhere in its text selects "dev";
                // otherwise "live".
                if (xmldata[i].StartsWith("<gamemode>") && 
                    xmldata[i].Contains("dev")) {
                    return "dev";
                }
            }
            return "live";
        }

        public override string ToString() {
            return string.Format("KillSwitches=[{0}] Error=[{1}] xmldata=\n\n{2}\n", KillSwitches.asString(killSwitchFlags), error, xmldata.toStringWithSeperator("\n\n"));
        }
    }
}
