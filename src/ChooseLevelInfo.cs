/*
 * Shows a chosen level's star count and localized score line, and keeps the level for later use.
 */
using UnityEngine;

public class ChooseLevelInfo : MonoBehaviour
{
    public UISprite[] stars;
    public UILabel record;
    public LevelParams level;

	void Start ()
    {
	
	}

    public void setLevelData(int stars, int record, LevelParams level)
    {
        // Turns on the first `stars` sprites and off the rest, so a count past the array length
        // shows all and zero shows none.
        for (int i = 0; i < this.stars.Length; i++)
        {
            if (i < stars)
            {
                this.stars[i].enabled = true;
            }
            else 
            {
                this.stars[i].enabled = false;
            }
        }
        
        this.record.text = Localization.Get("your score") + ": " + record;
        this.level = level;
    }

}
