/*
 * Offers static entry points for highlighting: setup, starting a chain by key, refreshing, and
 * reacting to quest changes. Every method body is empty, so calls to them change no state and
 * return nothing.
 */
namespace com.alvoria.anno.gui.model {
	using com.alvoria.anno.building;
	using com.alvoria.anno.components;
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.itemproduction;
	using PureMVC.Patterns;
	using System;

	using com.alvoria.anno.achievement;
	using com.alvoria.anno.building;
	using com.alvoria.anno.communication;
	using com.alvoria.anno.friend;
	using com.alvoria.anno.good;
	using com.alvoria.anno.gui.controller;
	using com.alvoria.anno.gui.model;
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.gui.view;
	using com.alvoria.anno.gui.view.game.vo;
	using com.alvoria.anno.guild;
	using com.alvoria.anno.integration;
	using com.alvoria.anno.island;
	using com.alvoria.anno.monument;
	using com.alvoria.anno.production;
	using com.alvoria.anno.quest;
	using com.alvoria.anno.ship;
	using com.alvoria.anno.sound;
	using System;
	using System.Runtime.Serialization.Formatters.Binary;

	public class HighlightingSystemProxy {

		public static void init() {
		}

		public static void startChainGeneral(String key) {
		}

		public static void refresh() {
		}

		public static void questEntryChanged(QuestGVO quest) {
		}

	}

}
