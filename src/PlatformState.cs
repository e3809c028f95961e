public enum PlatformState
{
    Normal,
    Destroyed
}
