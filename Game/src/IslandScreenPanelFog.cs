/*
 * Draws a tiled fog overlay over a 3x3 grid of island slots each time the GUI camera is about to
 * render. On enable it finds the GUI camera, registers for its pre-render callback and builds
 * sprite objects from the fog animation asset; on disable it unregisters. Each pre-render pass
 * maps the visible screen rectangle into this panel's local space and walks a grid of overlapping
 * fog tiles across it. Points sampled inside each tile are mapped to island slots, and a fog
 * sprite is drawn at a point only when its slot is fogged and the sprite's corners also land on
 * fogged slots or outside the grid. All sprites go into one shared batcher that is flushed at the
 * end of the pass, with alpha taken from the parent's fade tween.
 */
using UnityEngine;

public class IslandScreenPanelFog : ViewBehaviour, RalroTix.Util.IPreRenderable
{
    private const string GUI_CAMERA_NAME = "GUI Camera";

    private AotUICamera mGuiCamera;
    private IslandScreenView islandScreenView;
    private RalroTix.Render.RenderBatcher mRenderBatcher;
    private RalroTix.Render.Sprite[][] mFogSprites;
    public float fogScale = 0.5f;
    /// <summary>
    /// Overlap between neighbouring fog tiles in unscaled sprite units; the tile step is (sprite
    /// width - mOverlap) * fogScale, so a larger value packs tiles more densely.
    /// </summary>
    public float mOverlap = 350;

    private Material material
    {
        get { return IslandMaterials.global.landscape.updateColorFog; }
    }

    private Color mColor = new Color(1, 1, 1, 1);

    public IslandScreenPanelFog()
    {
        // Created once and reused for every frame; onPreRender flushes what renderFogParts queued
        // by calling endRendering.
        this.mRenderBatcher = new RalroTix.Render.RenderBatcher();
    }

    public void setIslandScreenView(IslandScreenView _islandScreenView) {
        this.islandScreenView = _islandScreenView;
    }

    protected override string prepareViewNotificationName
    {
        get
        {
            return "PREPARE_ISLANDSCREEN_PANEL_FOG";
        }
    }

    public void OnEnable()
    {
        // OnEnable needs an object with this exact name that carries an AotUICamera component.
        GameObject guiCameraObject = GameObject.Find(GUI_CAMERA_NAME);
        mGuiCamera = guiCameraObject.GetComponent<AotUICamera>();
        mGuiCamera.registerPreRender(this);

        // initFog builds the sprites only once, and only when IslandRender and its fog asset are
        // available; until then onPreRender returns without drawing.
        initFog();
    }

    public void OnDisable()
    {
        if (null != mGuiCamera)
        {
            mGuiCamera.unregisterPreRender(this);
        }
    }

    private void initFog()
    {
        if (mFogSprites == null && IslandRender.instance != null)
        {
            RalroTix.Render.AnimationContainer fogAnimContainer = IslandRender.instance.getFogAsset();
            if (fogAnimContainer != null)
            {
                int subTypesLength = fogAnimContainer.subtypes.Length;
                // Sprites are indexed [subtype][frame]; onPreRender reads subtype 0 frame 0 for
                // the tile size, and renderFogParts draws frames 0 to 3 of subtype 1.
                mFogSprites = new RalroTix.Render.Sprite[subTypesLength][];
                for (int j = 0; j < subTypesLength; ++j)
                {
                    int framesLength = fogAnimContainer.subtypes[j].frames.Length;
                    mFogSprites[j] = new RalroTix.Render.Sprite[framesLength];
                    for (int i = 0; i < framesLength; ++i)
                    {
                        mFogSprites[j][i] = new RalroTix.Render.Sprite();
                        RalroTix.Render.AnimationContainer.Subtype.Frame currentFrame = fogAnimContainer.subtypes[j].frames[i];
                        mFogSprites[j][i].initialize(currentFrame.offset.x, currentFrame.offset.y, currentFrame.entry.size.x, currentFrame.entry.size.y);
                        mFogSprites[j][i].sprite_.set(currentFrame.entry.page, ref currentFrame.entry.uv, currentFrame.entry.flipped);
                    }
                }

            }
        }
    }

    private Vector3 getIslandPos(int idx)
    {
        // Child transforms are read as the nine island slots in row-major order, with child 0 and
        // child 8 as the two opposite corners.
        Transform childTransform = transform.GetChild(idx);
        return childTransform.localPosition;
    }

    private bool isIslandInFog(int idx)
    {
        bool isIslandInFog = false;
        if (islandScreenView != null) {
            // NOTE: MAP BUG: ADD 1
            isIslandInFog = islandScreenView.isSlotInFog(1 + idx);
        }
        return isIslandInFog;
    }

    private void updateAlpha(float a)
    {
        mColor.a = a;
    }

    /// <summary>
    /// Maps a coordinate to one of numIdx + 1 cells centred on evenly spaced points from left to
    /// right. Example with left 0, right 200 and numIdx 2: step 100 and prepX = x + 50, so x = 120
    /// gives 1.7, or cell 1; x = -60 gives -0.1, clamped to cell 0 and flagged outside; x = 260
    /// gives 3.1, clamped to cell 2 and flagged outside.
    /// </summary>
    private int getIslandIdx(float left, float right, float x, int numIdx, ref bool isOutside)
    {
        float step = (right - left) / (numIdx);

        float prepX = x - (left - step / 2);

        float cellPosition = prepX / step;

        // The explicit clamp is what sets isOutside; a cast alone would already truncate -0.1 to 0
        // without flagging it.
        if (cellPosition < 0)
        {
            cellPosition = 0;
            isOutside = true;
        }
        else if (cellPosition >= (numIdx + 1))
        {
            cellPosition = numIdx;
            isOutside = true;
        }
        else
        {
            isOutside = false;
        }

        return (int)cellPosition;
    }

    private int getIslandIdxX(float x, int numIdx, ref bool isOutside)
    {
        //first island
        Vector3 firstIsland = getIslandPos(0);
        //last island
        Vector3 lastIsland = getIslandPos(8);

        return getIslandIdx(firstIsland.x, lastIsland.x, x, numIdx, ref isOutside);
    }

    private int getIslandIdxY(float y, int numIdx, ref bool isOutside)
    {
        //first island
        Vector3 firstIsland = getIslandPos(0);
        //last island
        Vector3 lastIsland = getIslandPos(8);

        return getIslandIdx(firstIsland.y, lastIsland.y, y, numIdx, ref isOutside);
    }

    /// <summary>
    /// Samples an n×n grid spanning a rectangle of the given size centred at (x, y), and returns
    /// true only if every sample hits a fogged slot or, when isOkForOutside is set, lies beyond the
    /// grid on either axis. With n = 2 the samples are the four corners. n must be at least 2,
    /// because each step divides by n - 1.
    /// </summary>
    private bool canDrawFullTile(float x, float y, float fogSpriteWidth, float fogSpriteHeight, int numSamplesWithinOneTile, bool isOkForOutside)
    {
        bool isOutSideX = false;
        bool isOutSideY = false;
        int cntTileOk = 0;

        for (int j = 0; j < numSamplesWithinOneTile; ++j)
        {
            //sample positions Y
            //e.g. cut parts into 3 parts
            float curY = y - fogSpriteHeight / 2 + fogSpriteHeight * j / (numSamplesWithinOneTile - 1);
            //convert to idy
            int idY = getIslandIdxY(curY, 2, ref isOutSideY);

            for (int i = 0; i < numSamplesWithinOneTile; ++i)
            {
                //sample positions X
                //e.g. cut parts into 3 parts
                //line painting from left to right
                float curX = x - fogSpriteWidth / 2 + fogSpriteWidth * i / (numSamplesWithinOneTile - 1);
                //convert to idx
                int idX = getIslandIdxX(curX, 2, ref isOutSideX);

                // idY * 3 + idX is the row-major slot index, from 0 to 8.
                if (isIslandInFog(idY * 3 + idX) || (isOkForOutside && (isOutSideX || isOutSideY)))
                { 
                    cntTileOk++;          
                }
            }
        }

        return (cntTileOk == numSamplesWithinOneTile * numSamplesWithinOneTile);
    }

	/// <summary>
	/// With a passed width w, samples lie at x - w/2 and x + w/2, with evenly spaced points between
	/// them. The caller passes half the tile size and n = 3, so each tile is probed at the centre
	/// and at points a quarter tile to each side.
	/// </summary>
	private void renderFogParts(float x, float y, float fogSpriteWidth, float fogSpriteHeight, int tileX, int tileY, int numSamplesWithinOneTile)
    {
        bool isOutSideX = false;
        bool isOutSideY = false;

        for (int j = 0; j < numSamplesWithinOneTile ; ++j)
        {
            //sample positions Y
            //e.g. cut parts into 3 parts
            float curY = y - fogSpriteHeight / 2 + fogSpriteHeight * j / (numSamplesWithinOneTile - 1);
            //convert to idy
            int idY = getIslandIdxY(curY, 2, ref isOutSideY);

            for (int i = 0; i < numSamplesWithinOneTile; ++i)
            {
                //sample positions X
                //e.g. cut parts into 3 parts
                //line painting from left to right
                float curX = x - fogSpriteWidth / 2 + fogSpriteWidth * i / (numSamplesWithinOneTile - 1);
                //convert to idx
                int idX = getIslandIdxX(curX, 2, ref isOutSideX);

                bool isIslandIn = isIslandInFog(idY * 3 + idX);

                bool isOkForOutside = false;

                //special cases if sample is outside map (air and not fully covered or if not active)
                if (isOutSideX == false && isOutSideY == true && !isIslandIn)
                {
                    if (i < numSamplesWithinOneTile / 2 && idX > 0)
                    {
                        isIslandIn = isIslandInFog(idY * 3 + idX - 1);
                        isIslandIn = false;
                    }
                    else if (i >= numSamplesWithinOneTile / 2 && idX < 2)
                    {
                        isIslandIn = isIslandInFog(idY * 3 + idX + 1);
                    }
                    isOkForOutside = true;
                }
                else if (isOutSideX == true && isOutSideY == false && !isIslandIn)
                {
                    // With n = 3, n / 2 is 1, so samples j = 1 and 2 consult the previous row and
                    // sample j = 0 consults the next row.
                    if (j >= numSamplesWithinOneTile / 2 && idY > 0)
                    {
                        isIslandIn = isIslandInFog((idY - 1) * 3 + idX);
                    }
                    else if (j < numSamplesWithinOneTile / 2 && idY < 2)
                    {
                        isIslandIn = isIslandInFog((idY + 1) * 3 + idX);
                    }
                    isOkForOutside = true;
                }

                if (isIslandIn)
                {
                    //sample is inside island

                    //offset required for each fog tile ID
                    int offX = (tileX * numSamplesWithinOneTile + i) & 1;
                    int offY = (tileY * numSamplesWithinOneTile + j) & 1;

                    int id = (offY << 1) + offX;

                    float fogWidth = mFogSprites[1][id].width * fogScale;
                    float fogHeight = mFogSprites[1][id].height * fogScale;                    
                    // The corner check uses half the scaled sprite size, so with n = 2 it tests
                    // the points a quarter sprite away from the sample in each direction.
                    if (canDrawFullTile(curX, curY, fogWidth / 2, fogHeight / 2, 2, isOkForOutside))
                    {
                        // The sprite is placed so that the sample point is its centre; the
                        // unscaled size is passed together with fogScale.
                        mFogSprites[1][id].sprite_.draw(mRenderBatcher, material, ref mColor, fogScale, /*angle*/ 0, 0, curX - fogWidth/2, 
                                                                    curY - fogHeight/2, mFogSprites[1][id].width, mFogSprites[1][id].height);
                    }
                }
            }
        }
    }

    public float getFadeAlpha()
    {
        float alpha = 1f;
        // The panel must have a parent; without a TweenAlpha on it, the fog stays fully opaque.
        TweenAlpha tweenAlpha = transform.parent.GetComponent<TweenAlpha>();

        if (tweenAlpha != null)
        {
            alpha = tweenAlpha.alpha;
        }

        return alpha;
    }

    public void onPreRender()
    {
        if (mFogSprites == null)
        {
            return;
        }

        updateAlpha(getFadeAlpha());

        // The GL matrix is set to this panel's local-to-world transform, so all draw coordinates
        // are panel-local; PopMatrix at the end restores it.
        GL.PushMatrix();
        GL.LoadIdentity();

        Matrix4x4 transform = this.transform.localToWorldMatrix;
        GL.MultMatrix(transform);

        // The camera-space points (±aspect, ±1) are carried into panel-local space to get the
        // corners of the visible rectangle.
        Matrix4x4 mScreenWorldTransform = mGuiCamera.cachedCamera.cameraToWorldMatrix * this.transform.worldToLocalMatrix;

        float ratio = (float)Screen.width / Screen.height;
        Vector3 screenBotLeft = new Vector3(-ratio, -1, 0);
        Vector3 screenTopRight = new Vector3(ratio, 1, 0);

        float fogWidth = mFogSprites[0][0].width * fogScale;
        float fogHeight = mFogSprites[0][0].height * fogScale;
        float fogWidthWithout = fogWidth - mOverlap * fogScale;
        float fogHeightWithout = fogHeight - mOverlap * fogScale;

        Vector3 screenBotLeftWorld = mScreenWorldTransform.MultiplyPoint3x4(screenBotLeft);
        Vector3 screenTopRightWorld = mScreenWorldTransform.MultiplyPoint3x4(screenTopRight);

        // The row step is negated, so subtracting it each row moves upward, and the row count
        // below negates the quotient back to a positive value.
        fogHeightWithout = -fogHeightWithout;

        //ADD FOG SPRITE TILES
        //adjusted to be ‘inaccurate’ to not render too many tiles
        int numRowsToRender = (int)((screenTopRightWorld.x - screenBotLeftWorld.x) / fogWidthWithout) + 3;
        int numColsToRender = (int)(-((screenTopRightWorld.y - screenBotLeftWorld.y) / fogHeightWithout)) + 2;

        //correct starting position to correctly render first point of fog sprite side center
        screenBotLeftWorld.x -= fogWidth / 2;

        for (int j = 0; j < numColsToRender; j++)
        {
            Vector3 curWorldPos = screenBotLeftWorld;
            for (int i = 0; i < numRowsToRender; i++)
            {
                renderFogParts(curWorldPos.x, curWorldPos.y, fogWidth / 2, fogHeight / 2, i, j, 3);

                curWorldPos.x += fogWidthWithout;
            }
            // Each row restarts from the shifted left edge and moves one overlapped tile height.
            screenBotLeftWorld.y -= fogHeightWithout;
        }

        // Draws everything queued this pass while the panel matrix is still pushed.
        mRenderBatcher.endRendering();

        GL.PopMatrix();
    }
}
