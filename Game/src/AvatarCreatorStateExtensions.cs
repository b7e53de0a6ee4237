/*
 * Maps a category string to the creator state in which that category is edited, using exact,
 * case-sensitive comparisons; "Body" gives SELECT_GENDER and "Facialhair" gives
 * SELECT_NECKLACE_OR_BEARD. Any other string, null or different casing included, falls through to
 * SELECT_SUMMARY.
 */
using com.alvoria.anno.gui.model;
using AvatarCreatorState = com.alvoria.anno.gui.model.AvatarProxy.AvatarCreatorState;

public static class AvatarCreatorStateExtensions
{
    public static AvatarCreatorState getStateFrom(this string category)
    {
        if (string.Equals(category, "Body")) {
            return AvatarCreatorState.SELECT_GENDER;
        }
        if (string.Equals(category, "Head")) {
            return AvatarCreatorState.SELECT_HEAD;
        }
        if (string.Equals(category, "Hat")) {
            return AvatarCreatorState.SELECT_HAT;
        }
        if (string.Equals(category, "Hair")) {
            return AvatarCreatorState.SELECT_HAIR;
        }
        if (string.Equals(category, "Eyes")) {
            return AvatarCreatorState.SELECT_EYES;
        }
        if (string.Equals(category, "Nose")) {
            return AvatarCreatorState.SELECT_NOSE;
        }
        if (string.Equals(category, "Mouth")) {
            return AvatarCreatorState.SELECT_MOUTH;
        }
        if (string.Equals(category, "Eyebrows")) {
            return AvatarCreatorState.SELECT_EYEBROWS;
        }
        if (string.Equals(category, "Clothes")) {
            return AvatarCreatorState.SELECT_CLOTHING;
        }
        if (string.Equals(category, "Title")) {
            return AvatarCreatorState.SELECT_TITLE;
        }
        if (string.Equals(category, "Facialhair")) {
            return AvatarCreatorState.SELECT_NECKLACE_OR_BEARD;
        }
        // SELECT_SUMMARY is also the answer for unknown input, so callers such as
        // handleStateExcludes treat it as no state at all.
        return AvatarCreatorState.SELECT_SUMMARY;
    }
}
