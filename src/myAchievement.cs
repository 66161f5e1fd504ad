using UnityEngine;

/// <summary>
/// One achievement: its text and reward from the XML, its target and the progress made toward it,
/// and the textures the list draws it with.
/// </summary>
public class myAchievement
{
	public int id;

	public string Name;

	public string Description;

	public float TargetProgress;

	public float currentProgress;

	public int RewardPoints;

	public bool Earned;

	public Texture2D IconComplete;

	public Texture2D IconIncomplete;

	public Texture2D progressGray;

	public Texture2D progressYellow;

	public void SetProgress(float value)
	{
		this.currentProgress = value;
	}

	/// <summary>
	/// The done share of a bar of length full.
	/// </summary>
	public float getProgress(float full)
	{
		return full * this.currentProgress / this.TargetProgress;
	}
}
