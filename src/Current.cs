/// <summary>
/// State of a letter or slot: untouched, right, wrong, or part of a completed word.
/// </summary>
public enum Current
{
    none,
    current,
    error,
    win
}
