/*
 * Fills in one level button on the level-choice screen from the saved progress of its level. On
 * Start, the three star sprites are found by name among the direct children of the stars holder.
 * The level's stored prefs then decide how many stars show and whether the button gets the
 * unlocked sprite and the scale animation. Otherwise the level is drawn as locked.
 */
using UnityEngine;

public class ChooseLevelData : MonoBehaviour
{
    private const string GREY_SCALE = "_g";
    private const string UNLOCKED_LEVEL_SPRITE_NAME = "cat_sim_levels_circle_glow_half_blue";
    public Transform stars;                  // Holder for stars sprites
    /// <summary>
    /// Index 0 to 2 match children named Star1 to Star3, and a child that is absent leaves its slot
    /// null.
    /// </summary>
    private UISprite[] starSprites;          // Three stars volume sprites

    public UISprite buttonSprite;            // One button to open level
    public UILabel houseNumber;              // Level number

    public UISprite levelIcon;               // Level picture
    
    public LevelParams level;

    public TweenScale _animation;

    private bool initialized;

    void Start()
    {
        starSprites = new UISprite[3];
        // Must run before setDataFromPrefs, which enables entries of this array.
        getStarsFromTransform(stars, starSprites);
        setDataFromPrefs(level, starSprites, buttonSprite);
        initialized = true;
    }

    private void setDataFromPrefs(LevelParams level, UISprite[] levelStars, UISprite buttonSprite)
    {
        LevelPrefs levelPrefs = Levels.Instance.getLevelPrefs(level);

        int stars = levelPrefs.stars;
        bool isUnlocked = levelPrefs.unlocked;
        bool played = levelPrefs.played;
        long highScore = levelPrefs.record;

        // Enables the first `stars` sprites, e.g. 2 stars shows Star1 and Star2, so the saved
        // count must not exceed 3.
        for (int i = 0; i < stars; ++i)
        {
            levelStars[i].enabled = true;
        }

        if (isUnlocked)
        {
            buttonSprite.spriteName = UNLOCKED_LEVEL_SPRITE_NAME;
            buttonSprite.GetComponent<UIButton>().normalSprite = UNLOCKED_LEVEL_SPRITE_NAME;

            // The pulse plays only for an unlocked level that was never played and has no stars.
            if (!played && stars == 0)
            {
                _animation.enabled = true;
            }
        }
        else
        {
            houseNumber.effectColor = new Color(0.203f, 0.203f, 0.203f);
            // The icon switches to a sprite of the same name with the greyscale suffix, so the
            // atlas needs that variant.
            levelIcon.spriteName = levelIcon.spriteName + GREY_SCALE;
            _animation.enabled = false;
        }
    }

    private void getStarsFromTransform(Transform Stars, UISprite[] starSprites)
    {
        foreach (Transform star in Stars)
        {
            if (star.name == "Star1")
            {
                starSprites[0] = star.GetComponent<UISprite>();
            }
            if (star.name == "Star2")
            {
                starSprites[1] = star.GetComponent<UISprite>();
            }
            if (star.name == "Star3")
            {
                starSprites[2] = star.GetComponent<UISprite>();
            }
        }
    }
}
