/// <summary>
/// The three symbols a sequence piece cycles through.
/// </summary>
public enum SequencePuzzleOptions
{
    Circle,
    Square,
    Triangle
}
