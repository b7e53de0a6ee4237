using System;
using System.Collections.Generic;

using PureMVC.Interfaces;

namespace PureMVC.Core {
	/// <summary>
	/// Helpers shared by the Model, View and Controller: dictionary access under the dictionary's
	/// own lock, and building and running a command.
	/// </summary>
	public static class PureMVCExtensions {
		public static V lockedGetValue<K, V>(Dictionary<K, V> dict, K key) {
			V value;
			lock (dict) {
				// A missing key gives default(V), null for the reference types used here.
				return dict.TryGetValue(key, out value) ? value : default(V);
			}
		}

		public static bool lockedContainsKey<K, V>(Dictionary<K, V> dict, K key) {
			lock (dict) {
				return dict.ContainsKey(key);
			}
		}

		public static V lockedRemove<K, V>(Dictionary<K, V> dict, K key) {
			V value;
			lock (dict) {
				if (dict.TryGetValue(key, out value)) {
					dict.Remove(key);
					return value;
				}
			}
			return default(V);
		}

		/// <summary>
		/// A new command per notification: created with its parameterless constructor, given the
		/// multiton key, then executed.
		/// </summary>
		public static void buildAndExecuteCommand(Type commandType, string multitonKey, INotification notification) {
			ICommand command = (ICommand)Activator.CreateInstance(commandType);
			command.initializeNotifier(multitonKey);
			command.execute(notification);
		}
	}
}
