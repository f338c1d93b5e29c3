// A seed's value is the value of the Item it grows (GrassCollectible casts one to the other).
public enum SeedsType
{
    None,
    Wheat = Item.Wheat
}
