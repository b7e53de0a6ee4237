/*
 * Holds two volume scale constants, both 0.5, for music and sound effects.
 */
using AOT;
using UnityEngine;

namespace com.alvoria.anno.sound {
	public class SoundManager {
		public const double MUSIC_VOLUME_SCALE = 0.5;
        public const double SOUNDEFFECT_VOLUME_SCALE = 0.5;
	}
}
