using UnityEngine;

/// <summary>
/// The ten stacked layers of the main view, each an object with a SpriteRenderer: the base image
/// and nine overlays drawn above it.
/// </summary>
public class SceneLayers : MonoBehaviour
{
    public GameObject baseLayer;
    public GameObject overLay1;
    public GameObject overLay2;
    public GameObject overLay3;
    public GameObject overLay4;
    public GameObject overLay5;
    public GameObject overLay6;
    public GameObject overLay7;
    public GameObject overLay8;
    public GameObject overLay9;
}
