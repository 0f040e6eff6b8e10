/// <summary>
/// Holds two float settings, motherSpd and enteranceDelay, and has no logic.
/// </summary>
public class DifficultyLevel
{
    public float motherSpd;
    public float enteranceDelay;
}
