using UnityEngine;

/// <summary>
/// Simple script that will stretch out the sprite or panel to fill the available space.
/// Can be used to create lists, grid paper backgrounds, parallax backgrounds, etc.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/StretchWithPixelPadding")]
public class UIStretchWithPixelPadding : MonoBehaviour
{
    /// <summary>
    /// How to stretch.
    /// </summary>

    public enum Style
    {
        /// <summary>
        /// No stretching.
        /// </summary>
        None,

        /// <summary>
        /// Stretch horizontally, keep vertical dimensions untouched.
        /// </summary>

        Horizontal,

        /// <summary>
        /// Stretch vertically, keep horizontal dimensions untouched.
        /// </summary>

        Vertical,

        /// <summary>
        /// Stretch both horizontally and vertically.
        /// </summary>

        Both,

        /// <summary>
        /// Size based on screen height, keeping a 1:1 aspect ratio.
        /// </summary>

        BasedOnHeight,

        /// <summary>
        /// Similar to BasedOnHeight, but will fill the screen and crop out part (like wallpaper).
        /// </summary>

        FillKeepingRatio,

        /// <summary>
        /// Similar to BasedOnHeight, but will fit the screen and preserve content (like regular image).
        /// </summary>

        FitInternalKeepingRatio,
    }

    /// <summary>
    /// Camera used to determine the anchor bounds. Set automatically if none was specified.
    /// </summary>

    public Camera uiCamera;

    /// <summary>
    /// Optional widget container -- use this if the parent widget has a fixed size, for example when using scroll views.
    /// </summary>

    public UIWidget widgetContainer;

    /// <summary>
    /// Optional panel container -- use this if the panel has a clipping rectangle (for example, when using scroll views).
    /// </summary>

    public UIPanel panelContainer;

    public UITable tableContainer;

    /// <summary>
    /// How to stretch the content.
    /// </summary>

    public Style style = Style.None;

    /// <summary>
    /// Relative size that will define how much space will be occupied.
    /// </summary>

    public Vector2 relativeSize = Vector2.one;
    public Vector2 pixelPadding = Vector2.zero;
    /// <summary>
    /// Aspect source for the two ratio-keeping styles. Only the x/y ratio matters, and a zero y
    /// divides by zero there.
    /// </summary>
    public Vector2 initialSize = Vector2.one;

    Transform mTrans;
    UIRoot mRoot;
    Animation mAnim;
    Rect mRect;

    void Awake ()
    {
        mAnim = GetComponent<Animation>();
        mRect = new Rect();
        mTrans = transform;
    }

    void Start ()
    {
        if (uiCamera == null)
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);

        // Find the root object
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
    }

    void Update ()
    {
        // While an attached animation plays, the scale is left alone so the script does not fight
        // the animated values.
        if (mAnim != null && mAnim.isPlaying) return;

        if (style != Style.None)
        {
            float adjustment = 1f;

            if (panelContainer != null)
            {
                // Container precedence is panel, then widget, then camera. With none of them,
                // nothing is resized.
                if (panelContainer.clipping == UIDrawCall.Clipping.None)
                {
                    // Panel has no clipping -- just use the screen's dimensions
                    mRect.xMin = -Screen.width * 0.5f;
                    mRect.yMin = -Screen.height * 0.5f;
                    // Mirroring the minimum keeps the rectangle centred on the origin, the same
                    // centring a clip range gets.
                    mRect.xMax = -mRect.xMin;
                    mRect.yMax = -mRect.yMin;
                }
                else
                {
                    // Panel has clipping -- use it as the rectangle
                    Vector4 pos = panelContainer.clipRange;
                    // The clip range holds the centre in x,y and the size in z,w, so the corner is
                    // the centre minus half the size.
                    mRect.x = pos.x - pos.z * 0.5f;
                    mRect.y = pos.y - pos.w * 0.5f;
                    mRect.width = pos.z;
                    mRect.height = pos.w;
                }
            }
            else if (widgetContainer != null)
            {
                Transform t = widgetContainer.cachedTransform;
                Vector3 containerScale = t.localScale;
                Vector3 localPos = t.localPosition;

                Vector3 relSize = widgetContainer.relativeSize;
                Vector3 pivotOffset = widgetContainer.pivotOffset;
                // The pivot y offset is shifted down by one before it is scaled into local units,
                // to place the rectangle's y from the widget position.
                pivotOffset.y -= 1f;

                pivotOffset.x *= widgetContainer.relativeSize.x * containerScale.x;
                pivotOffset.y *= widgetContainer.relativeSize.y * containerScale.y;

                mRect.x = localPos.x + pivotOffset.x;
                mRect.y = localPos.y + pivotOffset.y;
                mRect.width = relSize.x * containerScale.x;
                mRect.height = relSize.y * containerScale.y;
            }
            else if (uiCamera != null)
            {
                mRect = uiCamera.pixelRect;
                // Only the camera path uses the root adjustment. Panel and widget rectangles are
                // already in local units.
                if (mRoot != null) adjustment = mRoot.pixelSizeAdjustment;
            }
            else return;

            mRect.x += pixelPadding.x;
            mRect.width -= pixelPadding.x * 2f;
            mRect.y += pixelPadding.y;
            mRect.height -= pixelPadding.y * 2f;

            float width = mRect.width;
            float height = mRect.height;

            // Adjust the screen size, depending on the sizing style
            if (adjustment != 1f && height > 1f)
            {
                // This rescales pixels to the root's virtual height. A 1080-pixel-high camera with
                // activeHeight 720 gives a scale of 0.667, so a width of 1920 becomes 1280. The
                // check for a height above 1 keeps the division away from zero.
                float scale = mRoot.activeHeight / height;
                width *= scale;
                height *= scale;
            }

            Vector3 localScale = mTrans.localScale;

            if (style == Style.BasedOnHeight)
            {
                localScale.x = relativeSize.x * height;
                localScale.y = relativeSize.y * height;
            }
            else if (style == Style.FillKeepingRatio)
            {
                float screenRatio = width / height;
                float textureRatio = initialSize.x / initialSize.y;

                // Fill covers the whole area. When the content is narrower than the area, width is
                // matched and the height overflows. With initialSize 4x3 and an 800x400 area, the
                // result is 800x600.
                if (textureRatio < screenRatio)
                {
                    float adjustedHeight = width / initialSize.x;
                    localScale.x = width;
                    localScale.y = initialSize.y * adjustedHeight;
                }
                else
                {
                    float adjustedWidth = height / initialSize.y;
                    localScale.x = initialSize.x * adjustedWidth;
                    localScale.y = height;
                }
            }
            else if (style == Style.FitInternalKeepingRatio)
            {
                float screenRatio = width / height;
                float textureRatio = initialSize.x / initialSize.y;

                // Fit is the opposite comparison. When the content is wider than the area, width
                // is matched so the content stays fully inside. With 4x3 in a 400x400 area, the
                // result is 400x300.
                if (textureRatio > screenRatio)
                {
                    float adjustedHeight = width / initialSize.x;
                    localScale.x = width;
                    localScale.y = initialSize.y * adjustedHeight;
                }
                else
                {
                    float adjustedWidth = height / initialSize.y;
                    localScale.x = initialSize.x * adjustedWidth;
                    localScale.y = height;
                }
            }
            else
            {
                if (style == Style.Both || style == Style.Horizontal)
                    localScale.x = relativeSize.x * width;

                if (style == Style.Both || style == Style.Vertical)
                    localScale.y = relativeSize.y * height;
            }

            // Writing only on change avoids dirtying the transform every frame.
            if (mTrans.localScale != localScale)
                mTrans.localScale = localScale;
        }
    }
}
