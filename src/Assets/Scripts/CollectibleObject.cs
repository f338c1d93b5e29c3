/*
 * Marks interactable objects that are gathered; it adds no behaviour of its own.
 */
using UnityEngine;

public class CollectibleObject : InteractableObject
{
}
