/// <summary>
/// Declares IsOwned and Get, both returning bool; IBuyableItem extends this with a cost.
/// </summary>
public interface IOwnableItem
{
    bool IsOwned();
    bool Get();
}
