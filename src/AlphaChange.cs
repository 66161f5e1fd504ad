/*
 * Fades the alpha of this TypogenicText's _GlobalMultiplierColor from 1 toward 0 over about one
 * second, then stops.
 */
using UnityEngine;

public class AlphaChange : MonoBehaviour
{
	private float alphaStart = 1f;

	private float alphaEnd = 1f;

	private float duration = 0.8f;

	private Color newCol;

	private TypogenicText tText;

	private void Start()
	{
		this.tText = base.gameObject.GetComponent<TypogenicText>();
		this.newCol = base.renderer.material.GetColor("_GlobalMultiplierColor");
	}

	private void Update()
	{
		if (this.tText != null && this.alphaStart > 0f)
		{
			// Alpha drops by one per second; the last frame may leave it slightly below 0.
			this.alphaStart -= Time.deltaTime * 1f;
			this.newCol.a = this.alphaStart;
			base.renderer.material.SetColor("_GlobalMultiplierColor", this.newCol);
		}
	}
}
