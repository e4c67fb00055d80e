using UnityEngine;

/// <summary>
/// The customization screen's stat bars: each bar's length is where the character's value stands
/// between the bounds of CharacterClampedData.
/// </summary>
public class CharacterStatsController : MonoBehaviour
{
	public Transform speedBar;
	public Transform jumpBar;
	public Transform strengthBar;

	public void setStatsFromCharacter(CharacterData charData)
	{
		setBar(speedBar, charData.walkingStats.RUN_SPEED, CharacterClampedData.minRunSpeed, CharacterClampedData.maxRunSpeed);
		setBar(jumpBar, charData.walkingStats.JUMP_SPEED, CharacterClampedData.minJumpSpeed, CharacterClampedData.maxJumpSpeed);
		setBar(strengthBar, charData.attackStats.force, CharacterClampedData.minForce, CharacterClampedData.maxForce);
	}

	private void setBar(Transform bar, float value, float min, float max)
	{
		Vector3 scale = bar.localScale;
		scale.x = Mathf.Clamp01((value - min) / (max - min));
		bar.localScale = scale;
	}
}
