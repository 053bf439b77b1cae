using UnityEngine;

/// <summary>
/// A piece of the screen (the fading mask, the alert, the ending titles) whose SpriteRenderer or
/// Image the controllers fetch.
/// </summary>
public class Scene : MonoBehaviour
{
}
