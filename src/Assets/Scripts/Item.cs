/// <summary>
/// Item kinds passed to the inventory to add and sell; SeedsType.Wheat shares Wheat's value.
/// </summary>
public enum Item
{
    Gold,
    Wheat,
    Wood,
    Stone,
    Water,
    Meat,
    Leather
}
