using System;
using RalroTix.Gui;
using F = RalroTix.F;

namespace AOT.Gui {

    [Serializable]
    public class UiNotification {

        /// <summary>
        /// Only SHOW and HIDE are handled by the base mediator.
        /// </summary>
        public enum Type { REQUEST_SHOW, SHOW, REQUEST_HIDE, HIDE, FORCE_SHOW }

        /// <summary>
        /// Names UI notifications are sent under: a view's notifications go under its UiView
        /// name. SHOW is the island info screen's, with which the island cycle comes up.
        /// </summary>
        public static class Names {
            public const string ISLAND_INFO_SCREEN = nameof(UiView.IslandInfoScreen);
            public const string SHOW = ISLAND_INFO_SCREEN;
        }

        public UiView view;
        public Type type;
        public object data;

        public UiNotification (UiView view, Type type) {
            this.view = view;
            this.type = type;
        }

        public UiNotification (UiView view, Type type, object data) : this(view, type) {
            this.data = data;
        }

        public static UiNotification create (UiView view, UiNotification.Type type) {
            return new UiNotification(view, type);
        }

        public static UiNotification create (UiView view, UiNotification.Type type, object data) {
            return new UiNotification(view, type, data);
        }

        public override string ToString () {
            return string.Format("<{0} {1} {2}>", view.asString(), type, data);
        }

    }

}
