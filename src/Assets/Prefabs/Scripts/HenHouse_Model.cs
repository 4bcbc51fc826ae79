/*
 * Fades a group of models in or out by moving a shared alpha value toward a target a little each
 * frame. Start gathers every MeshRenderer under this object, including inactive ones, and sets it
 * fully opaque. HideHenHouse and Show only set the target, 0 or 1, and pass the same call on to
 * each entry in otherBits. Update then steps fadeVal toward that target and calls SetModelAlpha,
 * which writes the alpha to each renderer's material or to the SVGRenderer, depending on
 * modelType.
 */
using UnityEngine;

public class HenHouseModel : MonoBehaviour
{
    
    public MeshRenderer[] childModels;
    public HenHouseModel[] otherBits;
    
    /// <summary>
    /// Current alpha written to the models, kept between 0 and 1 by the clamping in Update.
    /// </summary>
    public float fadeVal;
    /// <summary>
    /// Alpha that Update moves fadeVal toward; set only by Start, HideHenHouse and Show.
    /// </summary>
    float fadeTarget;
    public float fadeSpeed;

    public enum ModelType
    {
        Fbx,
        Svg
    }
    public ModelType modelType = ModelType.Fbx;

    
    
	// Use this for initialization
	void Start ()
    {
        //  So we'll get all the meshrenderers
        childModels = gameObject.GetComponentsInChildren<MeshRenderer>(true);

	    fadeVal = 1.0f;
	    fadeTarget = fadeVal;
	    SetModelAlpha();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // With fadeVal 1, target 0, fadeSpeed 2 and deltaTime 0.1, each frame removes 0.2, so the
        // fade ends after five frames; the clamp stops it from passing the target.
        if(fadeTarget < fadeVal)
        {
            fadeVal -= fadeSpeed * Time.deltaTime;
            if(fadeVal < fadeTarget)
            {
                fadeVal = fadeTarget;
            }
            SetModelAlpha();
        }
        else if(fadeTarget > fadeVal)
        {
            fadeVal += fadeSpeed * Time.deltaTime;
            if(fadeVal > fadeTarget)
            {
                fadeVal = fadeTarget;
            }
            SetModelAlpha();
        }

    }

    void SetModelAlpha()
    {
        switch (modelType)
        {
            case ModelType.Fbx:
                foreach (var child in childModels)
                {
                    // Renderer.material gives this renderer its own material instance, so the
                    // alpha change does not reach other objects that share the material asset.
                    var col = child.material.color;
                    child.material.color = new Color(col.r, col.g, col.b, fadeVal);
                }
            break;
            case ModelType.Svg:
                // The SVG case reads the SVGRenderer on this object itself, not on its children.
                var svgRend = gameObject.GetComponent<SVGImporter.SVGRenderer>();
                var c = svgRend.color;
                svgRend.color = new Color(c.r, c.g, c.b, fadeVal);
        
            break;
        }
    }

    public void HideHenHouse()
    {
        fadeTarget = 0.0f;

        foreach(var child in otherBits)
        {
            child.HideHenHouse();
        }
    }

    public void Show()
    {
        fadeTarget = 1.0f;

        foreach (var child in otherBits)
        {
            child.Show();
        }
    }
}
