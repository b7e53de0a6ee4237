using System;
using System.Collections.Generic;

using RalroTix;
using RalroTix.Resources;
using RalroTix.Resources.Xml;
using UnityEngine;

/// <summary>
/// Sets up the resource database: the locally described assets, and with asset bundles the
/// catalog the revision download provided (sCatalogDocument, sStartupBundleCatalogDocument,
/// sAssetUrl). initialize loads the startup bundles and calls back when each has loaded or
/// failed. Without a catalog (or without asset bundles) it calls back at once.
/// </summary>
public class ResourceBehaviour : MonoBehaviour
{
    public static StartupBundleCatalogDocument sStartupBundleCatalogDocument;
    public static CatalogDocument sCatalogDocument;
    public static string sAssetUrl;

    public static ResourceDatabase resourceDatabase;

    private static ResourceBehaviour sInstance;

    /// <summary>
    /// Assets shipped with the app.
    /// </summary>
    public AssetDescription[] localAssets = new AssetDescription[0];

    /// <summary>
    /// Names of the bundles loaded by initialize.
    /// </summary>
    [HideInInspector]
    public string[] gameStartupBundles = new string[0];

    /// <summary>
    /// The component in the scene; one is created on a new game object when there is none.
    /// </summary>
    public static ResourceBehaviour instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new GameObject("ResourceBehaviour").AddComponent<ResourceBehaviour>();
            }
            return sInstance;
        }
    }

    public void Awake()
    {
        sInstance = this;
    }

    public void initialize(Action finished, bool useAssetBundles)
    {
        resourceDatabase = new ResourceDatabase(sAssetUrl ?? Definitions.instance.assetServerUrl);
        foreach (AssetDescription description in localAssets)
        {
            if (description != null && description.check())
            {
                resourceDatabase.addLocal(description);
            }
        }

        if (!useAssetBundles || sCatalogDocument == null)
        {
            gameStartupBundles = new string[0];
            E.call(finished);
            return;
        }

        var startup = new List<string>();
        if (sStartupBundleCatalogDocument != null)
        {
            foreach (var bundle in sStartupBundleCatalogDocument.bundles)
            {
                startup.Add(bundle.name);
            }
        }
        gameStartupBundles = startup.ToArray();
        resourceDatabase.addCatalog(sCatalogDocument, startup);
        loadStartupBundles(finished);
    }

    private void loadStartupBundles(Action finished)
    {
        int remaining = 0;
        var toLoad = new List<CatalogDocument.BundleEntry>();
        foreach (var bundle in sCatalogDocument.bundles)
        {
            if (Array.IndexOf(gameStartupBundles, bundle.name) >= 0)
            {
                toLoad.Add(bundle);
            }
        }
        remaining = toLoad.Count;
        if (remaining == 0)
        {
            E.call(finished);
            return;
        }
        Action oneDone = () => {
            if (--remaining == 0)
            {
                E.call(finished);
            }
        };
        foreach (var bundle in toLoad)
        {
            resourceDatabase.loadBundle(bundle.name, bundle.version, bundle.crc, loaded => oneDone(), error => oneDone());
        }
    }
}
