/// <summary>
/// An ownable item that also reports an integer cost through GetCost.
/// </summary>
public interface IBuyableItem : IOwnableItem
{
    int GetCost();
}
