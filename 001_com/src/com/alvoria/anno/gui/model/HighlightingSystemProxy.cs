namespace com.alvoria.anno.gui.model {
	using com.alvoria.anno.action;
	using com.alvoria.anno.building;
	using com.alvoria.anno.components;
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.highlighting;
	using com.alvoria.anno.highlighting.action.impl;
	using com.alvoria.anno.objectives;
	using com.alvoria.anno.itemproduction;
	using PureMVC.Patterns;
	using System;

	using com.alvoria.anno.achievement;
	using com.alvoria.anno.action;
	using com.alvoria.anno.action.impl;
	using com.alvoria.anno.advertisingbanner;
	using com.alvoria.anno.animal;
	using com.alvoria.anno.animalnestentry;
	using com.alvoria.anno.areastatus;
	using com.alvoria.anno.base64;
	using com.alvoria.anno.building;
	using com.alvoria.anno.buildRequirement;
	using com.alvoria.anno.buildRequirement.impl;
	using com.alvoria.anno.caravan;
	using com.alvoria.anno.caravan.attack;
	using com.alvoria.anno.caravaneffect;
	using com.alvoria.anno.cargospaceentry;
	using com.alvoria.anno.characterslot;
	using com.alvoria.anno.collmine;
	using com.alvoria.anno.communication;
	using com.alvoria.anno.control;
	using com.alvoria.anno.database;
	using com.alvoria.anno.databaseinfoentry;
	using com.alvoria.anno.entity.mutationcategory;
	using com.alvoria.anno.expeditionfit;
	using com.alvoria.anno.field;
	using com.alvoria.anno.fish;
	using com.alvoria.anno.friend;
	using com.alvoria.anno.frienddescription;
	using com.alvoria.anno.generic.unitid;
	using com.alvoria.anno.generic.vector;
	using com.alvoria.anno.good;
	using com.alvoria.anno.goodsspaceentry;
	using com.alvoria.anno.gui.cmd;
	using com.alvoria.anno.gui.controller;
	using com.alvoria.anno.gui.model;
	using com.alvoria.anno.gui.model.vo;
	using com.alvoria.anno.gui.view;
	using com.alvoria.anno.gui.view.game.component;
	using com.alvoria.anno.gui.view.game.mediator;
	using com.alvoria.anno.gui.view.game.vo;
	using com.alvoria.anno.guild;
	using com.alvoria.anno.inputservice;
	using com.alvoria.anno.integration;
	using com.alvoria.anno.island;
	using com.alvoria.anno.ks;
	using com.alvoria.anno.landscaping;
	using com.alvoria.anno.missingmodule;
	using com.alvoria.anno.model.objectSpecifications;
	using com.alvoria.anno.model.resultspecification;
	using com.alvoria.anno.model.reward;
	using com.alvoria.anno.model.time;
	using com.alvoria.anno.monument;
	using com.alvoria.anno.msgs;
	using com.alvoria.anno.notify;
	using com.alvoria.anno.path;
	using com.alvoria.anno.pathengine;
	using com.alvoria.anno.production;
	using com.alvoria.anno.quest;
	using com.alvoria.anno.restore;
	using com.alvoria.anno.ship;
	using com.alvoria.anno.signal;
	using com.alvoria.anno.signalpost;
	using com.alvoria.anno.sound;
	using com.alvoria.anno.speed;
	using com.alvoria.anno.staticchallenge;
	using com.alvoria.anno.tax;
	using com.alvoria.anno.time;
	using com.alvoria.anno.tradeoffer;
	using com.alvoria.anno.traderoute;
	using com.alvoria.anno.unit;
	using com.alvoria.anno.unit.war;
	using com.alvoria.anno.unlock;
	using com.alvoria.anno.volcano;
	using com.alvoria.anno.warcampconfig;
	using com.alvoria.anno.wrappers;
	using System;
	using System.Runtime.Serialization.Formatters.Binary;
	using Sound = com.alvoria.anno.model.reward.Sound;

	/// <summary>
	/// Every entry point here is empty. Callers can invoke it, but no highlighting happens.
	/// </summary>
	public class HighlightingSystemProxy {

		/// <summary>
		/// Does nothing.
		/// </summary>
		public static void init() {
		}

		/// <summary>
		/// The key is ignored.
		/// </summary>
		public static void startChainGeneral(String key) {
		}

		public static void refresh() {
		}

		/// <summary>
		/// Quest changes trigger no highlighting.
		/// </summary>
		public static void questEntryChanged(QuestGVO quest) {
		}

	}

}
