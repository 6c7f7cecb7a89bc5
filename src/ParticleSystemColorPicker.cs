/*
 * Pushes one chosen start color to every ParticleSystem under this object, on each GUI pass, in
 * the editor as well.
 */
using UnityEngine;


[ExecuteInEditMode]
public class ParticleSystemColorPicker : MonoBehaviour {

    public Color particleColor;


    void OnGUI()
    {
        switchColor(particleColor);
    }
    
    public void switchColor(Color pCol)
    {

        ParticleSystem[] listPS = GetComponentsInChildren<ParticleSystem> ();

        foreach (ParticleSystem vPS in listPS) 
        {
            // main is a struct view, so setting startColor through this copy still updates the
            // system.
            ParticleSystem.MainModule settings = vPS.main;
            settings.startColor = pCol;
        }

    }

}
