/*
 * Names the int-to-float form of SerializedDictionary, which TGlyph uses for kerning amounts.
 */
using UnityEngine;

[System.Serializable]
public class KerningDictionary : SerializedDictionary<int, float>
{
    
}
