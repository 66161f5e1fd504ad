/// <summary>
/// The kind of a Gesture.
/// </summary>
public enum GestureType
{
}
