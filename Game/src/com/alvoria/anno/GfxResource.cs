using com.alvoria.anno.go;

namespace com.alvoria.anno
{
	/// <summary>
	/// Where the graphics and their settings files lie, and the graphics shared by the whole map:
	/// the info layer icons (by graphics id), the snow filters of winter islands and the fog
	/// pattern of the island shown.
	/// </summary>
	public static class GfxResource
	{
		/// <summary>
		/// Folder of the graphics, relative to the resources; settings files are named below it.
		/// </summary>
		public const string GFX_FOLDER = "gfx/";

		public static flash.Vector<GO> mInfoLayerList = new flash.Vector<GO>();
		public static flash.filters.ShaderFilter mSnowShaderFilter = new flash.filters.ShaderFilter();
		public static flash.filters.ShaderFilter mSnowLightShaderFilter = new flash.filters.ShaderFilter();

		/// <summary>
		/// Name of the fog pattern of the island shown (the island data's fogPattern).
		/// </summary>
		public static string mFogPattern = "PatternFog";

		public static string gfxFolder()
		{
			return GFX_FOLDER;
		}

		public static void setFogGfx(string _fogPattern)
		{
			mFogPattern = string.IsNullOrEmpty(_fogPattern) ? "PatternFog" : _fogPattern;
			if (@global.ui != null)
			{
				@global.ui.mIsoDataMap.fogChanged = true;
				@global.ui.mIsoDataMap.needsUpdate = true;
			}
		}
	}
}
