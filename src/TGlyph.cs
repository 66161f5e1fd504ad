/*
 * Holds one glyph's atlas rectangle, placement offsets, advance and optional kerning against the
 * preceding character.
 */
using UnityEngine;

[System.Serializable]
public class TGlyph
{   
    public Rect rect;
    public float xOffset;
    public float yOffset;
    public float xAdvance;
    public KerningDictionary kerning;
    
    public TGlyph(Rect rect, float xOffset, float yOffset, float xAdvance)
    {
        this.rect = rect;
        this.xOffset = xOffset;
        this.yOffset = yOffset;
        this.xAdvance = xAdvance;
    }
    
    public float GetKerning(int previousChar)
    {
        // Returns 0 when there is no kerning table or previousChar has no entry, since TryGetValue
        // then outputs default(float).
        float kerningAmount = 0;
        if(this.kerning == null){
            return kerningAmount;
        }
        
        this.kerning.TryGetValue(previousChar, out kerningAmount);
        return kerningAmount;
    }
}
