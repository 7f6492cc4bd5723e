/*
 * In Start, copies the inspector-set fog switch, colour, density and skybox material into
 * RenderSettings, which applies them to the whole scene.
 */
using UnityEngine;

[System.Serializable]
public class underwater : MonoBehaviour
{
    public bool fog = true;
    public Color fogColor = new Color(0,0.4f,0.7f, 0.6f);
    public float fogDensity = 0.04f;
    public Material skybox;
 
    public virtual void Start ()
    {
        RenderSettings.fog = fog;
        RenderSettings.fogColor = fogColor;
        RenderSettings.fogDensity = fogDensity;
        RenderSettings.skybox = skybox;
    }
	
	public virtual void Main () {}
}
