/*
 * Renders the island on the camera this component sits on, rebuilding or refreshing its layers
 * whenever the island changes. An island change frees memory in a coroutine, then either builds
 * the render system and its ordered layer stack or hands the new map to the existing grids. Before
 * each camera render, when enabled and initialized, the component updates and then draws either
 * the whole layer stack or only the water. It uses the offset and zoom from the shared
 * GameInputState for this. Static accessors reach the single instance recorded in Awake, and the
 * placement, highlight and marker layers are exposed for other code to fill.
 */
using UnityEngine;
using System;
using System.Collections;

using AOT.Render;
using RalroTix.Render;
using com.alvoria.anno.map.submaps;


/// <summary>
/// A MonoBehavior to handle the island rendering.  It sets up the rendering pipeline and the island layers,
/// draws them before the camera renders, and takes its camera position and zoom from the AotGlobals input state.
/// </summary>
public class IslandRender : MonoBehaviour
{
  /// <summary>
  /// The pool size is passed to Render.initialize for both of its pool arguments, and the render
  /// target is square at this edge length.
  /// </summary>
  private const int RENDERTEXTUREPOOL_SIZE = 8;
  private const int RENDERTARGET_SIZE = 2048;

  /// <summary>
  /// Tile edge in pixels including overlap; the drawable part of each tile is 256 - 2 *
  /// TILE_OVERLAP = 252 pixels.
  /// </summary>
  private const int ISLAND_TILE_SIZE = 256;
  private const int BACKGROUND_TILES_SIZE = 1008;

  private const int TILE_OVERLAP = 2;

  private const int NUM_BACKGROUNDTILES_X = 11;
  private const int NUM_BACKGROUNDTILES_Y = 7;
  /// <summary>
  /// Island tile counts at display scale 1; initialize scales them by displayScale and adds margin
  /// tiles for the colour transform offset.
  /// </summary>
  private const int NUM_ISLANDTILES_X = 39;
  private const int NUM_ISLANDTILES_Y = 22;

  /// <summary>
  /// The camera may travel 40% of the playing field beyond each edge; see setupInputReaderAndState
  /// for the resulting range.
  /// </summary>
  private const float PLAYING_FIELD_OVER_SIZE = 1.4f;

  private const int TILE_BUDGET = 5;


  private IsoDataMap mIsoDataMap;

  private IslandColorTransform mIslandColorTransform;
  private IslandGrid mIslandGrid;
  private Layers mLayers;
  private Water mWater;

  private Grid mGrid;
  private InfoLayerStreetConnectionPoints mStreetConnectionPoints;
  private Animations mAnimations;
  private MovingAnimations mMovingAnimations;
  private InfoLayer mInfoLayer;
  private ShipLayer mShipLayer;
  private PlacementLayer mMapMarker;
  private PlacementLayer mPlacement;
  private PlacementLayer mHighlight;

  private GameInputState mGameInputState;

  private bool mInitialized;
  private bool mEnabled;

  /// <summary>
  /// When set, only the water is updated and drawn, and zoomLevel is pinned to noIslandZoom.
  /// </summary>
  private bool mRenderWaterBackgroundOnly;
  /// <summary>
  /// When false, island changes prepare with a null map instead of the global one.
  /// </summary>
  public bool initializeWithIsoDataMap = true;

  public PlacementLayer mapMarker
  {
    get
    {
      return mMapMarker;
    }
  }

  public PlacementLayer highlight
  {
    get
    {
      return mHighlight;
    }
  }

  public PlacementLayer placement
  {
    get
    {
      return mPlacement;
    }
  }

  public AOT.Render.Grid grid
  {
    get
    {
      return mGrid;
    }
  }

  public AOT.Render.InfoLayerStreetConnectionPoints streetConnectionPoints
  {
    get
    {
      return mStreetConnectionPoints;
    }
  }

  public Animations animations
  {
    get
    {
      return mAnimations;
    }
  }

  public GameInputState gameInputState
  {
    get
    {
      return mGameInputState;
    }
  }

  /// <summary>
  /// Negated camera position, converted through the display scale; every layer update and draw, and
  /// the forced tile refresh, use it as their pixel offset.
  /// </summary>
  public Vector2 offset
  {
    get
    {
      return RalroTix.Render.Configuration.render.applyDisplayScaleOffset(-mGameInputState.cameraPosition);
    }
  }
  public float scale
  {
    get
    {
      return mGameInputState.zoom;
    }
  }

  public static IslandRender instance
  {
    get;
    private set;
  }

  /// <summary>
  /// Zoom handed to the layers: the input zoom, or the fixed no-island zoom while only water is
  /// drawn.
  /// </summary>
  private float zoomLevel
  {
    get
    {
      return mRenderWaterBackgroundOnly ?  mGameInputState.zoomDefines.noIslandZoom :  mGameInputState.zoom;
    }
  }

  /// <summary>
  /// Subscribes to island changes; instance points at the most recently awakened component, which
  /// the static helpers below rely on.
  /// </summary>
  public void Awake()
  {
    mInitialized = false;
    mEnabled = true;

    mIslandColorTransform = new IslandColorTransform();
    Globals.islandChanged += setupIsoDataMap;

    instance = this;
  }

  /// <summary>
  /// Unsubscribes so later island changes no longer reach this destroyed component.
  /// </summary>
  public void OnDestroy()
  {
    Globals.islandChanged -= setupIsoDataMap;
  }

  /// <summary>
  /// Stops drawing in OnPreRender and clears the map from the grids; drawing resumes only when
  /// cleanupAndPrepare runs again after the next island change.
  /// </summary>
  public void disableAll()
  {
    mEnabled = false;
    updateIsoDataMap(null);
  }

  public IsoDataMap getIsoDataMap()
  {
    return mIsoDataMap;
  }

  private void setupIsoDataMap()
  {
    IsoDataMap isoDataMap = initializeWithIsoDataMap ? com.alvoria.anno.@global.ui.mIsoDataMap : null;
    StartCoroutine(cleanupAndPrepare(isoDataMap));
  }

  /// <summary>
  /// Collects garbage, waits for the asset unload to finish, then collects again so freed memory is
  /// reclaimed before prepare allocates. mEnabled is set only after prepare, so no frame draws a
  /// half-built stack.
  /// </summary>
  private IEnumerator cleanupAndPrepare(IsoDataMap isoDataMap)
  {
    RalroTix.E.collectGarbage();
    yield return Resources.UnloadUnusedAssets();
    RalroTix.E.collectGarbage();

    prepare(isoDataMap);
    mEnabled = true;
  }

  /// <summary>
  /// The first call builds everything, and later calls only swap the map. ISLAND_LOADED is sent
  /// only for a non-null map.
  /// </summary>
  private void prepare(IsoDataMap isoDataMap)
  {
    bool newIsland = isoDataMap != null;
    if (mInitialized)
    {
      updateIsoDataMap(isoDataMap);
    }
    else
    {
      initialize(isoDataMap);
    }
    if (newIsland)
    {
      com.alvoria.anno.gui.ApplicationFacade.sendNotification("ISLAND_LOADED", null, null);
    }
  }

  public void initialize(IsoDataMap isoDataMap)
  {
    RalroTix.Render.Render.initialize(RENDERTARGET_SIZE, RENDERTARGET_SIZE, RENDERTEXTUREPOOL_SIZE, RENDERTEXTUREPOOL_SIZE, TILE_OVERLAP, TILE_BUDGET);

    RalroTix.Memory.freeUp();

    // The input state must exist before the zoom budget below reads zoomMin and before
    // refreshIslandTiles reads offset and scale.
    mGameInputState = setupInputReaderAndState(ISLAND_TILE_SIZE, NUM_ISLANDTILES_X, NUM_ISLANDTILES_Y, PLAYING_FIELD_OVER_SIZE);
    mIsoDataMap = isoDataMap;

    // mWater survives cleanup, so a later initialize reuses it.
    if( mWater == null)
      mWater = new Water(IslandMaterials.global.water);

    int renderRectWidth = ISLAND_TILE_SIZE - 2 * TILE_OVERLAP;

    // Tiles needed to cover the scaled screen plus the colour transform margin; at displayScale
    // 1.5 the first term is ceil(39 * 1.5) = 59.
    int numTilesX = Mathf.CeilToInt(NUM_ISLANDTILES_X * RalroTix.Render.Configuration.render.displayScale) + Mathf.CeilToInt(IslandColorTransform.offset / renderRectWidth );
    int numTilesY = Mathf.CeilToInt(NUM_ISLANDTILES_Y * RalroTix.Render.Configuration.render.displayScale) + Mathf.CeilToInt(IslandColorTransform.offset / renderRectWidth );

    if (mIslandColorTransform == null)
      mIslandColorTransform = new IslandColorTransform();
    // The colour transform is sized to one entry per island tile.
    mIslandColorTransform.initialize(numTilesX * numTilesY);

    // Screen diagonal over the smallest zoom: 1920x1080 gives about 2202.9 / 0.615 ≈ 3582 with the
    // default zoomMin.
    float zoomBudget = new Vector2(Screen.height, Screen.width).magnitude / mGameInputState.zoomDefines.zoomMin;

    mIslandGrid = new IslandGrid(numTilesX, numTilesY, renderRectWidth, renderRectWidth, TILE_OVERLAP, TILE_BUDGET,
                                 zoomBudget, mIslandColorTransform,
                                 IslandMaterials.global.landscape.renderColor,
                                 IslandMaterials.global.landscape.updateColor,
                                 IslandMaterials.global.landscape.updateColorFog,
                                 IslandMaterials.global.landscape.updateMask,
                                 IslandMaterials.global.landscape.updateMaskFog,
                                 IslandMaterials.global.landscape.clear);

    // The grid is filled before the layers that take it in their constructors are built.
    mIslandGrid.update(isoDataMap);

    mGrid = new Grid(isoDataMap);
    mGrid.hide = true;

    mAnimations = new Animations(mIslandGrid, mIslandColorTransform, IslandMaterials.global.landscape.renderAnimationHilight, IslandMaterials.global.landscape.renderHighlight);
    // Moving animations and ships use the negated map minimum as their offset, the same value
    // getBuildingOffset returns.
    mMovingAnimations = new MovingAnimations(mIslandGrid, IslandMaterials.global.landscape.renderAnimation, -isoDataMap.mMapPos.minX, -isoDataMap.mMapPos.minY);

    mInfoLayer = new InfoLayer(this, IslandMaterials.global.landscape.updateColor);
    mStreetConnectionPoints = new InfoLayerStreetConnectionPoints(this, IslandMaterials.global.landscape.updateColor);  

    mShipLayer = new ShipLayer(IslandMaterials.global.landscape.renderHighlight, mIslandColorTransform, -isoDataMap.mMapPos.minX, -isoDataMap.mMapPos.minY);

    mMapMarker = new PlacementLayer(this);
    mPlacement = new PlacementLayer(this);
    mHighlight = new PlacementLayer(this);

    ILayer[] layers = new ILayer[] { mWater,
                                     mIslandGrid,
                                     mMovingAnimations,
                                     mShipLayer,
                                     mAnimations, 
                                     mStreetConnectionPoints, 
                                     mGrid,
                                     mMapMarker,
                                     mPlacement, 
                                     mHighlight,
                                     mInfoLayer,
                                   };
    mLayers = new Layers(layers);

    this.mInitialized = true;

    RalroTix.Memory.blockGarbageCollection = false;
    RalroTix.Memory.freeUp();

    // Forces tiles to be built for the current camera position and zoom right after setup.
    refreshIslandTiles();
  }
  
  public void updateIsoDataMap(IsoDataMap isoDataMap, bool _useGarbageCollection = true)
  {
    mIsoDataMap = isoDataMap;
    updateIsoDataMap(_useGarbageCollection);
  }

  /// <summary>
  /// Does nothing before initialize. Only the island grid and the line grid receive the map here,
  /// and memory is freed afterwards unless the caller opts out.
  /// </summary>
  public void updateIsoDataMap(bool _useGarbageCollection = true)
  {
    if (mInitialized)
    {
      mIslandGrid.update(mIsoDataMap);
      mGrid.update(mIsoDataMap);
      if (_useGarbageCollection)
      {
        RalroTix.Memory.freeUp();
      }
    }
  }

  /// <summary>
  /// Safe to call before initialize; it is a no-op until the island grid exists.
  /// </summary>
  public void refreshIslandTiles()
  {
    if (mIslandGrid != null)
    {
      mIslandGrid.forceUpdateTiles(offset, scale);
    }
  }

  /// <summary>
  /// Drops the layer references and shuts the render system down. Because mInitialized is cleared,
  /// OnPreRender draws nothing until initialize runs again.
  /// </summary>
  public void cleanup()
  {
    mLayers = null;
    mIslandGrid = null;

    mIslandColorTransform = null;
    mAnimations = null;
    mMovingAnimations = null;
    mShipLayer = null;
    mInfoLayer = null;
    mStreetConnectionPoints = null;
    mPlacement = null;
    mHighlight = null;

    mGameInputState = null;

    RalroTix.Render.Render.cleanup();

    mInitialized = false;
  }

  private Vector2 getPlayingFieldSize(int backgroundTileSize, int numTilesX, int numTilesY)
  {
    Vector2 playingFieldSize = new Vector2(backgroundTileSize, backgroundTileSize);
    playingFieldSize.Scale(new Vector2(numTilesX, numTilesY));
    return playingFieldSize;
  }

  /// <summary>
  /// Camera range is from -field * 0.4 to field * 1.4. With a 9984 x 5632 field that is (-3993.6,
  /// -2252.8) to (13977.6, 7884.8), and the rubber band gets the same limits.
  /// </summary>
  private GameInputState setupInputReaderAndState(int backgroundTileSize, int numTilesX, int numTilesY, float oversize)
  {
    Vector2 playingFieldSize = getPlayingFieldSize(backgroundTileSize, numTilesX, numTilesY);
    GameInputReader gameInputReader = AotGlobals.gameInputReader;
    GameInputState gameInputState = gameInputReader.gameInputState;
    gameInputState.setCameraRange(-(playingFieldSize * (oversize - 1.0f)), playingFieldSize * oversize);
    gameInputReader.rubberBandPosition.setRubberBandingRange(gameInputState.CameraPositionMin,gameInputState.CameraPositionMax);

    return gameInputState;
  }

  public void stopPlacement()
  {
    placement.clear();
    grid.dontShow();
  }

  /// <summary>
  /// Unity calls this before the camera renders. begin, end and endFrame bracket the layer work.
  /// </summary>
  public void OnPreRender()
  {
    if (mEnabled && mInitialized)
    {
      RalroTix.Render.Render.begin();

      tryRender();

      RalroTix.Render.Render.end();
      RalroTix.Render.Render.endFrame();
    }
  }

  /// <summary>
  /// Exceptions from a frame's update or draw are caught so that end and endFrame in OnPreRender
  /// still run.
  /// </summary>
  private void tryRender()
  {
    try
    {
      renderRenderables(selectRenderable());
    }
    catch(Exception)
    {
    }
  }

  /// <summary>
  /// The colour transform is refreshed from the map and grid and bound to the landscape material
  /// before the layers update and then draw.
  /// </summary>
  private void renderRenderables(IRenderable renderable)
  {
    mIslandColorTransform.update(mIsoDataMap.mIsoMap_list, mIslandGrid);
    mIslandColorTransform.setColorTransformTexture(IslandMaterials.global.landscape.renderColor);
    updateRenderables(renderable);
    drawRenderables(renderable);
  }

  private IRenderable selectRenderable()
  {
    return mRenderWaterBackgroundOnly ? mWater : mLayers;
  }

  public void renderWaterBackgroundOnly(bool enable)
  {
    mRenderWaterBackgroundOnly = enable;
  }

  public AnimationContainer getFogAsset()
  {
    return mIslandGrid != null ? mIslandGrid.getFogAsset() : null;
  }

  /// <summary>
  /// Each pass builds a fresh full-screen rect, so changes made to it by reference during update do
  /// not carry into draw.
  /// </summary>
  private void updateRenderables(IRenderable renderable)
  {
    Rect screenRect = getScreenRect();

    RalroTix.Render.Render.setupPixelRendering();
    renderable.update(zoomLevel, offset.x, offset.y, ref screenRect);
  }

  private void drawRenderables(IRenderable renderable)
  {
    Rect screenRect = getScreenRect();

    RalroTix.Render.Render.setupPixelRendering();
    renderable.draw(zoomLevel, offset.x, offset.y, ref screenRect);
  }


  private static Rect getScreenRect()
  {
    return new Rect(0, 0, Screen.width, Screen.height);
  }



  public static void disableIslandRendering()
  {
    enableIslandRendering(false);
  }

  /// <summary>
  /// Passing false switches to water-only drawing and disables zooming; the zoom switch applies
  /// even when no instance exists.
  /// </summary>
  public static void enableIslandRendering(bool enable)
  {
    if (null != instance)
    {
      instance.renderWaterBackgroundOnly(!enable);
    }

    GameInputState gameInputState = AotGlobals.gameInputReader.gameInputState;
    gameInputState.setEnableZoom(enable);
  }

  /// <summary>
  /// These static getters return null when no instance exists.
  /// </summary>
  public static IslandColorTransform getIslandColorTransform()
  {
    IslandColorTransform islandColorTransform = null;
    if (null != instance)
    {
      islandColorTransform = instance.mIslandColorTransform;
    }
    return islandColorTransform;
  }

  public static IslandGrid getIslandGrid()
  {
    IslandGrid islandGrid = null;
    if (null != instance)
    {
      islandGrid = instance.mIslandGrid;
    }
    return islandGrid;
  }

  public static InfoLayer getInfoLayer()
  {
    InfoLayer infoLayer = null;
    if (null != instance)
    {
      infoLayer = instance.mInfoLayer;
    }
    return infoLayer;
  }

  /// <summary>
  /// Skipped before initialize or while the global map is null.
  /// </summary>
  public static void refreshIsoDataMapRendering(bool _useGarbageCollection = true)
  {
    if (null != instance && instance.mInitialized )
    {
      if (com.alvoria.anno.@global.ui.mIsoDataMap != null)
      {
        instance.updateIsoDataMap(com.alvoria.anno.@global.ui.mIsoDataMap, _useGarbageCollection);
      }
    }
  }

  /// <summary>
  /// Negated map minimum: minX 10 and minY -4 give (-10, 4); this needs a loaded map.
  /// </summary>
  public Vector2 getBuildingOffset()
  {
    return new Vector2(-mIsoDataMap.mMapPos.minX, -mIsoDataMap.mMapPos.minY);
  }

  public bool isReady()
  {
    bool isReady = false;
    if(mIslandGrid != null)
    {
      isReady = mIslandGrid.isReady();
    }
    return isReady;
  }

  /// <summary>
  /// Conditional attributes remove calls to these methods unless the named symbol is defined.
  /// </summary>
  [System.Diagnostics.Conditional("ENABLE_LAYER_DEBUGGING")]
  public void DEBUG_createLayerSettings(RalroTix.Render.ILayer[] layers)
  {
  }

  [System.Diagnostics.Conditional("ENABLE_LAYER_DEBUGGING")]
  public void DEBUG_updateLayerSettings()
  {
  }

  [System.Diagnostics.Conditional("ENABLE_RENDER_DEBUG")]
  public void update_DEBUG()
  {
  }

  [System.Diagnostics.Conditional("ENABLE_RENDER_DEBUG")]
  public void reinitialize()
  {
    cleanup();
    initialize(mIsoDataMap);
  }
}
