/*
 * Builds the options model. The constructor creates option entries and files each one into a
 * display group and into a single lookup table keyed by option id. Lookups by id go through that
 * table, so an option can be found only if the constructor registered it.
 */
using System.Collections.Generic;
using mx.collections;
namespace com.alvoria.anno.gui.model.vo
{
    /// OptionsGVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class OptionsGVO : global::flash.Object
    {
        /// <summary>
        /// Eleven ids are declared, but only ID_DYNAMIC_ADVISOR, ID_INFO_SYMBOLS, ID_ENABLE_SOUND,
        /// ID_MUSIC_VOLUME and ID_SOUND_VOLUME receive entries in the constructor.
        /// </summary>
        public const int ID_DYNAMIC_ADVISOR = 10;
        public const int ID_STATIC_ADVISOR = 20;
        public const int ID_NAVIGATOR_MENU = 30;
        public const int ID_MOUSE_BUTTON = 40;
        public const int ID_ROAD_TRANSPARENCY = 50;
        public const int ID_INFO_SYMBOLS = 60;
        public const int ID_EXPANDING_INTERFACE = 70;
        public const int ID_ENABLE_SOUND = 80;
        public const int ID_MUSIC_VOLUME = 90;
        public const int ID_SOUND_VOLUME = 100;
        public const int ID_HIGH_GRAPHICS_QUALITY = 110;
        
        public ArrayCollection generalOptions;

        public ArrayCollection soundOptions;
        
        public ArrayCollection graphicalOptions;

        public Dictionary<int, OptionsEntryGVO> allOptions;
        
        public OptionsGVO()
        {
            this.generalOptions = new ArrayCollection();
            this.soundOptions = new ArrayCollection();
            // graphicalOptions is created here but receives no entries.
            this.graphicalOptions = new ArrayCollection();
            
            allOptions = new Dictionary<int, OptionsEntryGVO>();
            addItem(generalOptions, new OptionsEntryGVO(ID_DYNAMIC_ADVISOR, "OptionDynamicAdvisor", 1, 1, 0, 1));
            addItem(generalOptions, new OptionsEntryGVO(ID_INFO_SYMBOLS, "OptionInfoSymbols", 2, 2, 0, 2, null, true));

            addItem(soundOptions, new OptionsEntryGVO(ID_ENABLE_SOUND, "OptionEnableSound", 1, 1, 0, 1, null, true));
            addItem(soundOptions, new OptionsEntryGVO(ID_MUSIC_VOLUME, "OptionMusicVolume", 100, 100, 0, 100, null, true));
            addItem(soundOptions, new OptionsEntryGVO(ID_SOUND_VOLUME, "OptionSoundEffectsVolume", 100, 100, 0, 100, null, true));
            
        }
        
        public OptionsEntryGVO getOptionsEntryGVOById(int id)
        {
            OptionsEntryGVO optionsGVO = null;
            
            // TryGetValue leaves the result null for an id that was never registered, for example
            // ID_NAVIGATOR_MENU (30).
            allOptions.TryGetValue(id, out optionsGVO);
            
            return optionsGVO;
        }
        
        private void addItem(ArrayCollection ac, OptionsEntryGVO entryGVO)
        {
            ac.addItem(entryGVO);
            // The indexer overwrites an existing key. A repeated id would therefore replace the
            // lookup entry while both entries stayed in their collection.
            this.allOptions[entryGVO.id] = entryGVO;
        }
    }
}
