/// <summary>
/// Lets an object be reset through one parameterless call.
/// </summary>
public interface Reseteable
{
    void reset();
}
