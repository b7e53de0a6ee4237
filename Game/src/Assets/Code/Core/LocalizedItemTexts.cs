/*
 * Read-only pair of a localized title and description, the result type of ItemHelper.getItemLoca.
 */
namespace Assets.Code.Core {
    public struct LocalizedItemTexts {

        public readonly string title;
        public readonly string description;

        public LocalizedItemTexts(string title, string description) {
            this.title = title;
            this.description = description;

        }
    }
}
