/*
 * Star-burst particle effect type with four static star-colour classes and a constructor taking a
 * source display object plus star count, speed, scale and lifetime, along with pause and start.
 */
using flash.display;
using System;
using flash;

namespace com.alvoria.particle.follow
{

	public sealed class Esplosion : flash.Object {

		public static readonly flash.Class whiteStar;

		public static readonly flash.Class yellowStar;

		public static readonly flash.Class redStar;

		public static readonly flash.Class orangeStar;

		public Esplosion(flash.display.DisplayObject source, int starCount = 50, int starSpeed = 60, double starScale = 1, double starLifetime = 1) {
		}

		public void pause() {
		}

		public void start() {
		}
	}
}
