/*
 * Changes the TV picture by moving the material's texture offset to a random cell at a fixed rate,
 * and loops a sound from start.
 */
using UnityEngine;

public class TVScreen : MonoBehaviour {
	
	private Material _material;
	[Range(0,1)]
	public float changeProbability = 1;
	public float changeScreenRepeatRate;
	private Vector2 newOffset;

    public AnimationSoundSerialized tvSound;

	// Use this for initialization
	void Start () {
		_material = renderer.material;
		newOffset = new Vector2(0, 0);
		// First change after one second, then every changeScreenRepeatRate seconds.
		InvokeRepeating("changeSpriteSource"	,	1,	changeScreenRepeatRate);

		if(audio != null) {
            CharacterSounds.playCustomSoundLoop(tvSound, audio);
        } else {
            CharacterSounds.playCustomSoundLoop(tvSound, gameObject);
        }
	}

	void changeSpriteSource() {
		// With changeProbability 1, every tick changes; with 0.3, about 70% of ticks are skipped.
		if(Random.value > changeProbability) {
			return;
		}
		float value = Random.value;
		if(value <= 0.05f) {	// cat screen (5%)
			newOffset.Set(0, 0);
		} else if(value <= 0.15f) {	// second special screen (10%)
			newOffset.Set(0.5f, 0.25f);
		} else {	// other 85%	random tv screens
			// x is 0 or 0.5 and y is 0.25, 0.5 or 0.75, giving six cells.
			newOffset.Set(Random.Range(0,2) / 2f, Random.Range(1,4) / 4f);
		}
		_material.mainTextureOffset = newOffset;
	}

	public void destroyTV() {
		SoundManager.StopSFXObject(gameObject);
		CancelInvoke("changeSpriteSource");

		// 80% of the time shows the cell at (0.5, 0); otherwise hides the renderer.
		if(Random.value < 0.8f) {
			newOffset.Set(0.5f, 0);
			_material.mainTextureOffset = newOffset;
		} else {
			renderer.enabled = false;
		}
	}
}
