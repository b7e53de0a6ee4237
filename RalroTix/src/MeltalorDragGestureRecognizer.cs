/// <summary>
/// The game's drag recognizer. It is a separate component so the island cycle can switch it off
/// without touching other drags; its events are the plug-in's drag events.
/// </summary>
public class MeltalorDragGestureRecognizer : DragGestureRecognizer
{
}
