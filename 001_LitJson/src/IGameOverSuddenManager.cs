/// <summary>
/// Declares a single method, TryDead, which returns a bool to its caller.
/// </summary>
public interface IGameOverSuddenManager
{
    bool TryDead();
}
