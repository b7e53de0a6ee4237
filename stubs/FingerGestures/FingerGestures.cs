// Stand-in for the touch-gesture plug-in (FingerGestures): the manager class.
public class FingerGestures
{
}
