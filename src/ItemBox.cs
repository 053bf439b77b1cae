using UnityEngine;

/// <summary>
/// One box of the item bar: the name of the item it shows and whether it is selected for use.
/// </summary>
public class ItemBox : MonoBehaviour
{
    public string itemName;
    public bool isSelected;
}
