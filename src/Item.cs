using UnityEngine;

/// <summary>
/// An item of the game: its name, its status (ORIGIN, OWNED, PLACED1-5 or DISPOSED in
/// GameController) and the small picture shown in the item bar.
/// </summary>
public class Item
{
    public string itemName;
    public int itemStatus;
    public Sprite itemImageSmall;
}
