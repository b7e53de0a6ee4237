/*
 * Logs notifications at a fixed log level and can forward each one to an optional callback. Its
 * interest list is built by reflection from the public static string fields declared on
 * ApplicationFacade, keeping only values without an underscore.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using RalroTix;
using RalroTix.Logging;
using PureMVC.Interfaces;

using com.alvoria.anno.gui;

namespace AOT.Mediators
{
	public class LogCommunicationMediator : BaseMediator
	{

		#region [MEMBERS]
		public const string NAME = "LogCommunicationMediator";
		protected readonly LogLevel mLogLevel;
		private readonly Action<INotification> mCallback;
		#endregion

		public LogCommunicationMediator(LogLevel logLevel, Action<INotification> callback = null)
			: base(makeApplicationFacadeStrings())
		{
			name = NAME;

			mLogLevel = logLevel;
			mCallback = callback;
		}

		private static string[] makeApplicationFacadeStrings()
		{
			// DeclaredOnly skips inherited fields, and GetValue(null) reads static values, const
			// fields included.
			IEnumerable<FieldInfo> staticConstStringFields = typeof(ApplicationFacade).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public)
																						  .where(f => f.FieldType == typeof(string));
			IEnumerable<string> stringConstants = staticConstStringFields.select(f => f.GetValue(null))
																		 .cast<string>();

			return stringConstants.where(isRelevantForCommunication).toArray();
		}

		private static bool isRelevantForCommunication(string s)
		{
			// Example: a value like "GoodsInitialized" is kept, while one like
			// "SHIP_BUILDING_STARTED" is dropped because it contains '_'.
			return s.IndexOf('_') == -1;
		}

		public override void handleNotification(INotification n)
		{
			logNotification(n);
			mCallback.call(n);
		}

		private void logNotification(INotification n)
		{
			Log.xlog(mLogLevel, Tags.MEDIATOR, "{0}: {1}", n.name, prettyPrint(n.body));
		}

		private static string prettyPrint(object body)
		{
			// Commas become line breaks so each comma-separated part of the body's text gets its
			// own log line, and a null body is logged as "NO BODY".
			return body != null ? body.ToString().Replace(",", "\n") : "NO BODY";
		}
	}
}
