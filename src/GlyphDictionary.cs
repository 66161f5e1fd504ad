/*
 * Names the int-to-TGlyph form of SerializedDictionary so Unity can serialize it.
 */
using UnityEngine;

[System.Serializable]
public class GlyphDictionary : SerializedDictionary<int, TGlyph>
{
}
