/// <summary>
/// The three tools the player can craft and then hold.
/// </summary>
public enum KeyItem
{
    Pickaxe,
    Axe,
    Sword
}
