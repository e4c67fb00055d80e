/*
 * Runs the character customization screen: the player browses characters and four kinds of
 * accessories (hats, collars, glasses, shoes), previews them on a scene model, buys locked items
 * with gems or gold, and then saves the selection and leaves for a game scene. Start loads the
 * character and item data from prefs, gathers the scene objects into lists, reads the saved
 * selection and shows it. Two indices are kept per category: the current one being previewed and
 * the owned one, which is the last unlocked choice. Switching category tabs puts every other
 * category back to its owned index, and leaving for the menu saves the owned indices. A
 * forced-upgrade mode, read from prefs, pins the screen to one character that must be bought, and
 * it changes how buying and playing continue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Generic callback that takes one argument of type T; it is declared at file level so any class in
/// the program can use it.
/// </summary>
public delegate void SingleGenericDelegate<T>(T o);

/// <summary>
/// This class controlls the Character Customization screen. As it will probably change in the future
/// there will be no clear code structure. 
/// Despite that method must me:
/// - Easy to read
/// - Easy to change
/// - Changes only in this class
/// </summary>
public class CharacterCustomization : MonoBehaviour, SocialControllerInterface {
	/// <summary>
	/// Delay in seconds passed to Invoke twice: once from showing a character to its focus
	/// animation, and again from that animation back to idle.
	/// </summary>
	private const float ROAR_AFTER = 3.5f;
	/// <summary>
	/// Local Y position that models are moved to when they are not the one being shown;
	/// showCharacter, showHat and the other show methods use it as hidePos.
	/// </summary>
	private const float HIDE_POSITION_Y = 5000;

	/// <summary>
	/// When this flag is set, the next Update adds GiveGemsBitch and GiveGoldBitch to the saved
	/// balances and clears the flag, so each setting grants the amounts once.
	/// </summary>
	public bool GiveMeMoneyBitch;

	public int GiveGemsBitch;
	public int GiveGoldBitch;

	/// <summary>
	/// The character customization GUI.
	/// </summary>
	public CharacterCustomizationGUI customizationGUI;

	/// <summary>
	/// The character position on scene where the customizations are shown.
	/// </summary>
	public Transform CharacterPosition;

	/// <summary>
	/// Container in the scene where the characters are contained.
	/// </summary>
	public Transform CharacterList;

	/// <summary>
	/// Highlighted character container.
	/// </summary>
	public Transform LockedCharacter;

	/// <summary>
	/// Container in the scene where the hats are contained.
	/// </summary>
	public Transform HatList;

	/// <summary>
	/// Container in the scene where the Collars are contained.
	/// </summary>
	public Transform CollarList;

	/// <summary>
	/// Container in the scene where the glasses are contained.
	/// </summary>
	public Transform GlassesList;

    /// <summary>
    /// Container in the scene where the shose are contained.
    /// </summary>
    public Transform ShoesList;

	/// <summary>
	/// Character components sorted by GameObject name. Indices into this list are screen positions,
	/// not the characterNumber used by MainCharacters; prefsToPosition maps a number to a position.
	/// </summary>
	private List<CharacterCustomizationInitializer> CharacterInitialization;
	/// <summary>
	/// Hat, collar and glasses transforms are kept in hierarchy order. Their index is used directly
	/// as the index into StuffSingleton's hats, collars and glasses arrays, so the child order must
	/// match those arrays.
	/// </summary>
	private List<Transform> HatInitialization;
	private List<Transform> CollarInitialization;
	private List<Transform> GlassesInitialization;
    /// <summary>
    /// Each entry holds the four shoe transforms of one pair; the list is rebuilt in Start, so
    /// anything assigned in the inspector is replaced.
    /// </summary>
    public List<ShoesList> ShoesInitialization;

    public CharacterCustomizationZoom characterZoom;

	/// <summary>
	/// One of the five choose flags names the active tab. Every radioButton method sets all five,
	/// leaving exactly one true; chooseCharacter starts as true.
	/// </summary>
	private bool chooseShoes;
	/// <summary>
	/// ownedCharacter and currentCharacter are positions in CharacterInitialization. The accessory
	/// indices use -1 for "none", and their owned values start at -1 until showSelectedCharacter
	/// reads the prefs.
	/// </summary>
	private int ownedCharacter;
	private int ownedShoes = -1;
	private int currentCharacter;
	private int currentShoes = -1;

	private bool chooseHat;
	private bool chooseCharacter = true;
	private bool chooseCollar;
	private bool chooseGlasses;

	private int ownedHat = -1;
	private int ownedCollar = -1;
	private int ownedGlasses = -1;

	private int currentHat = -1;
	private int currentCollar = -1;
	private int currentGlasses = -1;
	private bool photoMode;

	/// <summary>
	/// forcedCharacterIndex holds the character number to be bought, or -1 when no upgrade is
	/// forced. forceBuy is set only for the FIRST_CHARACTER case; it makes a purchase go straight
	/// to play and keeps the photo button hidden.
	/// </summary>
	private bool forceBuy;
	private int forcedCharacterIndex = -1;

	public CharacterStatsController characterStats;

	/// <summary>
	/// Ads are switched off for this scene only while a forced character upgrade is pending outside
	/// multiplayer, which is the same test showSelectedCharacter uses to enter forced mode.
	/// </summary>
	private void Awake() {
		if(PrefsKeys.getForceingCharacterUpgrade(0) && !GameState.MultiplayerMode) {
			InHouseAdController.Instance.disableShowingAdsInThisScene();
		}
	}

	/// <summary>
	/// The order of steps matters here. The prefs data must be loaded before any show method reads
	/// the unlocked or visible flags, and the lists must exist before showSelectedCharacter calls
	/// prefsToPosition, which scans CharacterInitialization.
	/// </summary>
	void Start()
    {        

		SoundManager.StopMusic();

        Time.timeScale = 1;
		MainCharacters.Instance.loadDataFromPrefs();
		StuffSingleton.Instance.loadDataFromPrefs();

		CharacterInitialization = new List<CharacterCustomizationInitializer>();
		foreach(Transform child in CharacterList.transform) {
			CharacterInitialization.Add(child.GetComponent<CharacterCustomizationInitializer>());
		}
		// Sorting by name gives the arrow order. For example, children named B, A, C end up at
		// positions 1, 0, 2.
		CharacterInitialization = CharacterInitialization.OrderBy(x => x.name).ToList<CharacterCustomizationInitializer>();

		HatInitialization = new List<Transform>();
		foreach(Transform child in HatList.transform) {
			HatInitialization.Add(child);
		}

		CollarInitialization = new List<Transform>();
		foreach(Transform child in CollarList.transform) {
			CollarInitialization.Add(child);
		}

		GlassesInitialization = new List<Transform>();
		foreach(Transform child in GlassesList.transform) {
			GlassesInitialization.Add(child);
		}

        ShoesInitialization = new List<ShoesList>();
        foreach (Transform child in ShoesList.transform)
        {
            // GetComponentInChildren finds the ShoesList component on the child or on one of its
            // descendants. An entry is added for every child, so a child without the component
            // adds null.
            ShoesInitialization.Add(child.GetComponentInChildren<ShoesList>());
        }

        // Runs before showSelectedCharacter reads the forced-upgrade prefs below.
        TimeToUpgradeController.checkDogCondition();

		showSelectedCharacter();

		// Registers this object as the receiver for the SocialControllerInterface callbacks
		// (authorizationFailed, postSuccess and the rest).
		SocialControllerPro.Instance.setReceiver(this);

		// The reward popup appears only when a pending social reward is returned; with null,
		// nothing is shown.
		SocialRewardController.socialRewardData _data = SocialRewardController.getReward();
		if(_data != null) {
			customizationGUI.showRewardPopup(_data.RewardInGold, _data.RewardValue);
		}

		// Clears the pending store inventory when the screen opens.
		InAppAndroid.consumeInventory();
	}

	void Update()
	{
		// Checked every frame; resetting the flag first makes each grant happen once.
		if (GiveMeMoneyBitch)
		{
			GiveMeMoneyBitch = false;
			PrefsKeysMain.setGems(PrefsKeysMain.getGems() + GiveGemsBitch);
			PrefsKeysMain.setGold(PrefsKeysMain.getGold() + GiveGoldBitch);
		}
	}

    /// <summary>
    /// Picks the starting character. In forced mode it is the forced character for either
    /// FIRST_CHARACTER or SECOND_CHARACTER, and in every other case it is the saved one. The
    /// accessories always come from the saved selection. For example, with the force flag on and a
    /// stored index equal to SECOND_CHARACTER, the forced character is shown with a pulsing buy
    /// button, but forceBuy stays false.
    /// </summary>
    private void showSelectedCharacter()
    {
		if(PrefsKeys.getForceingCharacterUpgrade(0) && !GameState.MultiplayerMode) {
			forcedCharacterIndex = PrefsKeys.getCharacterForceToBuyIndex(-1);
			// With the index at -1, currentCharacter keeps its default of 0, so the first sorted
			// character is shown.
			if(forcedCharacterIndex == -1) {
				Debug.LogError("CharacterCustomization, showSelectedCharacter(), Character forced but index == -1!");
            }
			else if(forcedCharacterIndex == TimeToUpgradeController.FIRST_CHARACTER) {
				AnalyticsTutorials.timeToUpgradeCustomisationOpened(1);
				currentCharacter = prefsToPosition(forcedCharacterIndex);
				customizationGUI.showBuyButtonPulse(true);
				forceBuy = true;
				customizationGUI.forceBuyhideGUI();
				customizationGUI.showFakeRadioButtons(true);
				// If the gold for the forced purchase has not been granted yet, the GUI offers
				// exactly the character's gold price, which addMoneyForFirstForceBuy then adds.
				// Otherwise the resource display is refreshed and the fake shop is shown.
				if(!PrefsKeys.getForceBuyGoldAdded(0)) {
					customizationGUI.showForceUpgradeAddMoney(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold);
				}
				else {
					customizationGUI.refreshForceUpdateResources();
					customizationGUI.showFakeShop(true);
				}
			}
			else if(forcedCharacterIndex == TimeToUpgradeController.SECOND_CHARACTER) {
				AnalyticsTutorials.timeToUpgradeCustomisationOpened(2);
				currentCharacter = prefsToPosition(forcedCharacterIndex);
				customizationGUI.showBuyButtonPulse(true);
				PrefsKeys.setTimeToUpgradeShown(true);
			}
			else {
				currentCharacter = prefsToPosition(PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character, 0));
				Debug.LogError("CharacterCustomization, showSelectedCharacter(), Character index different than CHARACTER_FORCED_INDEX_FIRST and CHARACTER_FORCED_INDEX_SECOND");
			}
		}
		else {
			currentCharacter = prefsToPosition(PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character, 0));
		}

		currentHat = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat, -1);
		currentCollar = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Collar, -1);
		currentGlasses = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Glasses, -1);
        currentShoes = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Shoes, -1);

		// The owned character always comes from the saved selection, so in forced mode the current
		// and owned characters can differ until the forced character is bought.
		ownedCharacter = prefsToPosition(PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character, 0));
		ownedHat = currentHat;
		ownedCollar = currentCollar;
		ownedGlasses = currentGlasses;
        ownedShoes = currentShoes;

		// Accessories are not positioned here; refreshShownItems does that.
		showCharacter(currentCharacter);

        // A tenth of a second later, refreshShownItems parents the saved accessories to the shown
        // character's grips, repeats the character display and turns both arrows on.
        Invoke("refreshShownItems", 1f / 10);
    }

	/// <summary>
	/// Does anything only for the first forced character, and only once. It adds that character's
	/// gold price, for example 500 gold when the price is 500, and then sets the ForceBuyGoldAdded
	/// pref, so a second call changes nothing.
	/// </summary>
	public void addMoneyForFirstForceBuy() {
		if(forcedCharacterIndex == TimeToUpgradeController.FIRST_CHARACTER && !PrefsKeys.getForceBuyGoldAdded(0)) {
			currentCharacter = prefsToPosition(forcedCharacterIndex);
			PrefsKeysMain.addGoldPositive(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold);
			customizationGUI.refreshForceUpdateResources();
			
			PrefsKeys.setForceBuyGoldAdded(true);
			
			SoundManager.PlayCappedSFX(GAMESounds.goldSound, GAMESounds.CAPPED_ID, SoundManager.Instance.volumeSFX, SoundManager.Instance.pitchSFX);
		}
	}

	/// <summary>
	/// Linear search for the position whose characterNumber matches. For example, with numbers [3,
	/// 0, 5] at positions 0 to 2, an input of 5 returns 2. An unknown number logs a warning and
	/// returns 0.
	/// </summary>
	private int prefsToPosition(int indexInSingleton) {
		for(int i = 0; i < CharacterInitialization.Count; i++) {
			if(indexInSingleton == CharacterInitialization[i].characterNumber) {
				return i;
			}
		}
		Debug.LogWarning("CharacterCustomization, prefsToPosition(), number not found, returning 0!");
		return 0;
	}
    private void refreshShownItems()
    {
        showHat(this.currentHat);
        showCollar(this.currentCollar);
        showGlasses(this.currentGlasses);
        showShoes(this.currentShoes);
        showCharacter(this.currentCharacter);

        customizationGUI.showLeftArrow(true);
        customizationGUI.showRightArrow(true);
    }

	/// <summary>
	/// Characters wrap between 0 and Count-1. Accessories range over -1 to Count-1, with -1 meaning
	/// none, so going back from -1 wraps to the last item. An invisible item is skipped by calling
	/// the method again. The recursion always stops, because -1 passes the visibility check.
	/// Example with three hats and current 0: the first press gives -1, the next gives 2, and if
	/// hats[2] is invisible the press goes on to 1.
	/// </summary>
	public void changeItemPrevious()
    {
		hideWouldYouLikeToBuyPopup();
		customizationGUI.showRightArrow(true);

		if(chooseCharacter) {
			currentCharacter--;
			if(currentCharacter < 0) {
				currentCharacter = CharacterInitialization.Count - 1;
			}
			else {
				customizationGUI.showLeftArrow(true);
			}

			// The accessories are re-shown before the character because each accessory is parented
			// to a grip on CharacterInitialization[currentCharacter]; after the index changes,
			// they must move onto the new model.
			showHat(currentHat);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showShoes(currentShoes);
			showCharacter(currentCharacter);
		}
		else if(chooseHat) {
			currentHat--;
			if(currentHat < -1) {
				currentHat = HatInitialization.Count - 1;
			}
			else {
				customizationGUI.showLeftArrow(true);
			}
			if(currentHat > -1 && !StuffSingleton.Instance.hats[currentHat].prefsParams.visible) {
				changeItemPrevious();
				return;
			}
			
			showHat(currentHat);
		}
		else if(chooseCollar) {
			currentCollar--;
			if(currentCollar < -1) {
				currentCollar = CollarInitialization.Count - 1;
			}
			else {
				customizationGUI.showLeftArrow(true);
			}
			if(currentCollar > -1 && !StuffSingleton.Instance.collars[currentCollar].prefsParams.visible) {
				changeItemPrevious();
				return;
			}
			
			showCollar(currentCollar);
		}
		else if(chooseGlasses) {
			currentGlasses--;
			if(currentGlasses < -1) {
				currentGlasses = GlassesInitialization.Count - 1;
			}
			else {
				customizationGUI.showLeftArrow(true);
			}
			if(currentGlasses > -1 && !StuffSingleton.Instance.glasses[currentGlasses].prefsParams.visible) {
				changeItemPrevious();
				return;
			}
			
			showGlasses(currentGlasses);
		}
		else if (chooseShoes) {
            currentShoes--;
            if (currentShoes < -1) {
                currentShoes = ShoesInitialization.Count - 1;
            }
            else {
                customizationGUI.showLeftArrow(true);
            }
            if (currentShoes > -1 && !StuffSingleton.Instance.shoes[currentShoes].prefsParams.visible) {
                changeItemPrevious();
                return;
            }

            showShoes(currentShoes);
        }
    }

	/// <summary>
	/// Mirror of changeItemPrevious. Characters wrap from Count-1 to 0, and accessories wrap from
	/// Count-1 to -1 (none). Invisible items are skipped by recursion, and the recursion ends at
	/// -1.
	/// </summary>
	public void changeItemNext()
    {
		hideWouldYouLikeToBuyPopup();
		customizationGUI.showLeftArrow(true);

		if(chooseCharacter)
		{
			currentCharacter++;
			if(currentCharacter > CharacterInitialization.Count - 1)
			{
				currentCharacter = 0;
			}
			else
			{
				customizationGUI.showRightArrow(true);
			}
			
			showHat(currentHat);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showShoes(currentShoes);
			showCharacter(currentCharacter);
		}
		else if(chooseHat)
		{
			currentHat++;
			if(currentHat > HatInitialization.Count - 1)
			{
				currentHat = -1;
			}
			else {
				customizationGUI.showRightArrow(true);
			}
			if(currentHat > -1 && !StuffSingleton.Instance.hats[currentHat].prefsParams.visible) {
				changeItemNext();
				return;
			}
			
			showHat(currentHat);
		}
		else if(chooseCollar)
		{
			currentCollar++;
			if(currentCollar > CollarInitialization.Count - 1)
			{
				currentCollar = -1;
			}
			else {
				customizationGUI.showRightArrow(true);
			}
			if(currentCollar > -1 && !StuffSingleton.Instance.collars[currentCollar].prefsParams.visible) {
				changeItemNext();
				return;
			}
			
			showCollar(currentCollar);
		}
		else if (chooseGlasses)
        {
			currentGlasses++;
			if(currentGlasses > GlassesInitialization.Count - 1)
			{
				currentGlasses = -1;
			}
			else {
				customizationGUI.showRightArrow(true);
			}
			if(currentGlasses > -1 && !StuffSingleton.Instance.glasses[currentGlasses].prefsParams.visible) {
				changeItemNext();
				return;
			}
			
			showGlasses(currentGlasses);
		}
        else if (chooseShoes)
        {
            currentShoes++;
            if (currentShoes > ShoesInitialization.Count - 1)
            {
                currentShoes = -1;
            }
            else {
                customizationGUI.showRightArrow(true);
            }
            if (currentShoes > -1 && !StuffSingleton.Instance.shoes[currentShoes].prefsParams.visible) {
                changeItemNext();
                return;
            }

            showShoes(currentShoes);
        }
        
		// Closes the buy popup a second time. The recursive paths return before reaching this
		// line, but the inner call they make does reach it.
		hideWouldYouLikeToBuyPopup();
    }

	/// <summary>
	/// Every call in this class passes a value equal to the currentCharacter field, so the
	/// parameter and this.currentCharacter name the same position. The method updates the buy
	/// pulse, the buy tip, the stats, the price or play state, the name, and which model sits at
	/// CharacterPosition.
	/// </summary>
	private void showCharacter(int currentCharacter)
    {
		showRoar();

		int size = CharacterInitialization.Count;
		Vector3 hidePos = new Vector3(0, HIDE_POSITION_Y, 0);

		if(CharacterInitialization[this.currentCharacter].characterNumber == forcedCharacterIndex) {
			customizationGUI.showBuyButtonPulse(true);
		}
		else {
			customizationGUI.showBuyButtonPulse(false);
		}

		// The tip shows only when a character is being forced, the browsed character's number is
		// at least the forced number, and the owned character's number is below it. For example,
		// with forced 4 and owned 2, browsing number 6 shows the tip and browsing number 3 hides
		// it.
		if(CharacterInitialization[this.currentCharacter].characterNumber >= forcedCharacterIndex && forcedCharacterIndex > -1 && CharacterInitialization[ownedCharacter].characterNumber < forcedCharacterIndex && forcedCharacterIndex > -1) {
			customizationGUI.showBuyTip(true);
		}
		else {
			customizationGUI.showBuyTip(false);
		}	

		setCharacterStats(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber]);

		// For a locked character, the price is shown in gold when gold > 0, otherwise in gems. If
		// both are 0, only a warning is logged and the price display is left as it was.
		if(!MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.unlocked)
		{
			showPlayButton(false);
			
			if(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold > 0)
			{
				customizationGUI.setPrice(true, MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold);
				customizationGUI.showPrice(true);
				customizationGUI.showPhotoButton(false);
			}
			else if(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gems > 0)
			{
				customizationGUI.setPrice(false, MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gems);
				customizationGUI.showPrice(true);
				customizationGUI.showPhotoButton(false);
			}
			else
			{
				Debug.LogWarning("character " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
			}
			showCatButton(true);
		}
		else
		{
			showPlayButton(true);
			customizationGUI.showPrice(false);
			if(!forceBuy) {
				customizationGUI.showPhotoButton(true);
			}
			// Simply browsing to an unlocked character makes it the owned one, so it is what
			// backToMenu saves; a locked character never becomes owned here.
			ownedCharacter = this.currentCharacter;
			showCatButton(false);
		}
		
		// A visible character is moved to CharacterPosition and every other one is hidden. An
		// invisible character hides them all, shows the LockedCharacter placeholder instead, and
		// shows "? ? ?" as its name.
		if(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.visible)
		{
			customizationGUI.changeDisplayName(Localization.Get(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName));
			
			for(int i = 0; i < size; i++)
			{
				if(i == currentCharacter)
				{
					CharacterInitialization[i].transform.localPosition = CharacterPosition.localPosition;
					CharacterInitialization[i].transform.localRotation = CharacterPosition.localRotation;
				}
				else
				{
					CharacterInitialization[i].transform.localPosition = hidePos;
				}
			}
						
			LockedCharacter.localPosition = hidePos;          
		}
		else
		{
			showPlayButton(false);
			customizationGUI.showPrice(false);
			customizationGUI.showPhotoButton(false);
			customizationGUI.changeDisplayName("? ? ?");
			for(int i = 0; i < size; i++)
			{
				CharacterInitialization[i].transform.localPosition = hidePos;
			}
			
			LockedCharacter.localPosition = CharacterPosition.localPosition;
		}
	}

	/// <summary>
	/// Price, play and buy buttons change only while the hat tab is active, so re-showing a hat
	/// from another tab moves the model without touching those buttons. The display name is still
	/// overwritten, which is why closeShop calls the active tab's show method last.
	/// </summary>
	private void showHat(int currentHat)
    {
		int size = HatInitialization.Count;
		Vector3 hidePos = new Vector3(0, HIDE_POSITION_Y, 0);

		if(currentHat > -1)
		{
			if(chooseHat) {

			if(!StuffSingleton.Instance.hats[currentHat].prefsParams.unlocked)
			{
				showPlayButton(false);
				
				if(StuffSingleton.Instance.hats[currentHat].gold > 0)
				{
					customizationGUI.setPrice(true, StuffSingleton.Instance.hats[currentHat].gold);
					customizationGUI.showPrice(true);
				}
				else if(StuffSingleton.Instance.hats[currentHat].gems > 0)
				{
					customizationGUI.setPrice(false, StuffSingleton.Instance.hats[currentHat].gems);
					customizationGUI.showPrice(true);
				}
				else
				{
					Debug.LogWarning("Hat " + StuffSingleton.Instance.hats[currentHat].displayName + " has both gems and gold == 0!");
				}
				showCatButton(true);
			}
			else
			{
				showPlayButton(true);
				customizationGUI.showPrice(false);
				ownedHat = this.currentHat;
				showCatButton(false);
			}
			}
			
			customizationGUI.changeDisplayName(StuffSingleton.Instance.hats[currentHat].displayName);
			
            for(int i = 0; i < size; i++) {
				if(i == currentHat) {
                    CharacterStats stats = CharacterInitialization[this.currentCharacter].getStats();
					HatInitialization[i].transform.parent = stats.hatGrip;
					// Negating the item's first CenterPoint puts that point on the grip's origin.
					// For example, a center at (0, 0.2, 0) gives a local position of (0, -0.2, 0).
					// Scale comes from the character's hatScale.
					HatInitialization[i].transform.localPosition = -StuffSingleton.Instance.hats[currentHat].CenterPoint[0].localPosition;
					HatInitialization[i].transform.localRotation = Quaternion.identity;
					HatInitialization[i].transform.localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[this.currentCharacter].characterNumber].hatScale;
				}
				else {
					// Non-selected hats go back under HatList before being hidden, so they do not
					// follow the character model.
					HatInitialization[i].transform.parent = HatList;
					HatInitialization[i].transform.localPosition = hidePos;
				}
			}
		}
		else
		{
			// Choosing "none" counts as owned straight away, since there is nothing to buy.
			if(chooseHat) {
				showPlayButton(true);
				customizationGUI.changeDisplayName("none");
				customizationGUI.showPrice(false);
				ownedHat = this.currentHat;
			}
			
            for(int i = 0; i < size; i++) {
				HatInitialization[i].transform.parent = HatList;
				HatInitialization[i].transform.localPosition = hidePos;
			}
		}
	}
	
	/// <summary>
	/// Same flow as showHat for collars. It also logs a warning when an invisible collar is shown,
	/// which can happen through saved prefs or takeEverythingOff paths that skip the visibility
	/// check in changeItemNext.
	/// </summary>
	private void showCollar(int currentCollar)
    {
		int size = CollarInitialization.Count;
		Vector3 hidePos = new Vector3(0, HIDE_POSITION_Y, 0);
		
		if(currentCollar > -1) {
			if(!StuffSingleton.Instance.collars[currentCollar].prefsParams.visible) {
				Debug.LogWarning("Collar " + StuffSingleton.Instance.collars[currentCollar].displayName + " has vissible == false");
			}
			if(chooseCollar) {
				if(!StuffSingleton.Instance.collars[currentCollar].prefsParams.unlocked) {
					showPlayButton(false);
					
					if(StuffSingleton.Instance.collars[currentCollar].gold > 0) {
						customizationGUI.setPrice(true, StuffSingleton.Instance.collars[currentCollar].gold);
						customizationGUI.showPrice(true);
					}
					else if(StuffSingleton.Instance.collars[currentCollar].gems > 0) {
						customizationGUI.setPrice(false, StuffSingleton.Instance.collars[currentCollar].gems);
						customizationGUI.showPrice(true);
					}
					else {
						Debug.LogWarning("Collar " + StuffSingleton.Instance.collars[currentCollar].displayName + " has both gems and gold == 0!");
					}

					showCatButton(true);
				}
				else {
					showPlayButton(true);
					customizationGUI.showPrice(false);
					ownedCollar = this.currentCollar;
					showCatButton(false);
				}
			}
			
			customizationGUI.changeDisplayName(StuffSingleton.Instance.collars[currentCollar].displayName);
			
			for(int i = 0; i < size; i++) {
				if(i == currentCollar) {
                    CharacterStats stats = CharacterInitialization[this.currentCharacter].getStats();
					CollarInitialization[i].transform.parent = stats.collarGrip;
					// The collar's CenterPoint[0] is aligned to collarGrip, and the model is
					// scaled by the character's collarScale.
					CollarInitialization[i].transform.localPosition = -StuffSingleton.Instance.collars[currentCollar].CenterPoint[0].localPosition;
					CollarInitialization[i].transform.localRotation = Quaternion.identity;
					CollarInitialization[i].transform.localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[this.currentCharacter].characterNumber].collarScale;
				}
				else {
					CollarInitialization[i].transform.parent = CollarList;
					CollarInitialization[i].transform.localPosition = hidePos;
				}
			}
		}
		else {
			if(chooseCollar) {
				showPlayButton(true);
				customizationGUI.changeDisplayName("none");
				customizationGUI.showPrice(false);
				ownedCollar = this.currentCollar;
			}
			
			for(int i = 0; i < size; i++) {
				CollarInitialization[i].transform.parent = CollarList;
				CollarInitialization[i].transform.localPosition = hidePos;
			}
		}
	}
	
	/// <summary>
	/// Same flow as showCollar, using glassesGrip, glassesScale and the GlassesList container.
	/// </summary>
	private void showGlasses(int currentGlasses)
    {
		int size = GlassesInitialization.Count;
		Vector3 hidePos = new Vector3(0, HIDE_POSITION_Y, 0);
		
		if(currentGlasses > -1) {
			if(!StuffSingleton.Instance.glasses[currentGlasses].prefsParams.visible) {
				Debug.LogWarning("Glasses " + StuffSingleton.Instance.glasses[currentGlasses].displayName + " has vissible == false");
			}
			if(chooseGlasses) {
				if(!StuffSingleton.Instance.glasses[currentGlasses].prefsParams.unlocked) {
					showPlayButton(false);
					
					if(StuffSingleton.Instance.glasses[currentGlasses].gold > 0) {
						customizationGUI.setPrice(true, StuffSingleton.Instance.glasses[currentGlasses].gold);
						customizationGUI.showPrice(true);
					}
					else if(StuffSingleton.Instance.glasses[currentGlasses].gems > 0) {
						customizationGUI.setPrice(false, StuffSingleton.Instance.glasses[currentGlasses].gems);
						customizationGUI.showPrice(true);
					}
					else {
						Debug.LogWarning("Glasses " + StuffSingleton.Instance.glasses[currentGlasses].displayName + " has both gems and gold == 0!");
					}
					showCatButton(true);
				}
				else {
					showPlayButton(true);
					customizationGUI.showPrice(false);
					ownedGlasses = this.currentGlasses;
					showCatButton(false);
				}
			}
			
			customizationGUI.changeDisplayName(StuffSingleton.Instance.glasses[currentGlasses].displayName);
			
			for(int i = 0; i < size; i++) {
				if(i == currentGlasses) {
                    CharacterStats stats = CharacterInitialization[this.currentCharacter].getStats();
					GlassesInitialization[i].transform.parent = stats.glassesGrip;
					GlassesInitialization[i].transform.localPosition = -StuffSingleton.Instance.glasses[currentGlasses].CenterPoint[0].localPosition;
					GlassesInitialization[i].transform.localRotation = Quaternion.identity;
					GlassesInitialization[i].transform.localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[this.currentCharacter].characterNumber].glassesScale;
				}
				else {
					GlassesInitialization[i].transform.parent = GlassesList;
					GlassesInitialization[i].transform.localPosition = hidePos;
				}
			}
		}
		else {
			if(chooseGlasses) {
				showPlayButton(true);
				customizationGUI.changeDisplayName("none");
				customizationGUI.showPrice(false);
				ownedGlasses = this.currentGlasses;
			}
			
			for(int i = 0; i < size; i++) {
				GlassesInitialization[i].transform.parent = GlassesList;
				GlassesInitialization[i].transform.localPosition = hidePos;
			}
		}
	}
	
	/// <summary>
	/// Same flow as the other accessories, but each pair is four transforms, each parented to its
	/// own foot grip. CenterPoint[0] to [3] align front-left, front-right, back-left and
	/// back-right. Unlike the other show methods, the shoe branch does not change the cat button.
	/// </summary>
	private void showShoes(int currentShoes)
    {
        int size = ShoesInitialization.Count;
        Vector3 hidePos = new Vector3(0, HIDE_POSITION_Y, 0);

        if (currentShoes > -1)
        {
            if (!StuffSingleton.Instance.shoes[currentShoes].prefsParams.visible)
            {
                Debug.LogWarning("Shoes " + StuffSingleton.Instance.shoes[currentShoes].displayName + " has vissible == false");
            }
            if (chooseShoes)
            {
                if (!StuffSingleton.Instance.shoes[currentShoes].prefsParams.unlocked)
                {
                    showPlayButton(false);

                    if (StuffSingleton.Instance.shoes[currentShoes].gold > 0)
                    {
                        customizationGUI.setPrice(true, StuffSingleton.Instance.shoes[currentShoes].gold);
                        customizationGUI.showPrice(true);
                    }
                    else if (StuffSingleton.Instance.shoes[currentShoes].gems > 0)
                    {
                        customizationGUI.setPrice(false, StuffSingleton.Instance.shoes[currentShoes].gems);
                        customizationGUI.showPrice(true);
                    }
                    else
                    {
                        Debug.LogWarning("Shoes " + StuffSingleton.Instance.shoes[currentShoes].displayName + " has both gems and gold == 0!");
                    }
                } 
                else
                {
                    showPlayButton(true);
                    customizationGUI.showPrice(false);
                    ownedShoes = this.currentShoes;
                }
            }

            customizationGUI.changeDisplayName(StuffSingleton.Instance.shoes[currentShoes].displayName);

            for (int i = 0; i < size; i++)
            {
                if (i == currentShoes)
                {
                    CharacterStats stats = CharacterInitialization[this.currentCharacter].getStats();
                    ShoesInitialization[i].frontLeft.parent = stats.shoesFrontLeft;
                    ShoesInitialization[i].frontLeft.localPosition = -StuffSingleton.Instance.shoes[currentShoes].CenterPoint[0].localPosition;
                    ShoesInitialization[i].frontLeft.localRotation = Quaternion.identity;
                    ShoesInitialization[i].frontLeft.localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[this.currentCharacter].characterNumber].shoesScale;

                    ShoesInitialization[i].frontRight.parent = stats.shoesFrontRight;
                    ShoesInitialization[i].frontRight.localPosition = -StuffSingleton.Instance.shoes[currentShoes].CenterPoint[1].localPosition;
                    ShoesInitialization[i].frontRight.localRotation = Quaternion.identity;
                    // A scale of -1 on X mirrors the right-side pieces. For example, a shoesScale
                    // of 1.2 gives (-1.2, 1.2, 1.2) on the right and (1.2, 1.2, 1.2) on the left.
                    ShoesInitialization[i].frontRight.localScale = new Vector3(-1, 1, 1) * MainCharacters.Instance.characters[CharacterInitialization[this.currentCharacter].characterNumber].shoesScale;

                    ShoesInitialization[i].backLeft.parent = stats.shoesBackLeft;
                    ShoesInitialization[i].backLeft.localPosition = -StuffSingleton.Instance.shoes[currentShoes].CenterPoint[2].localPosition;
                    ShoesInitialization[i].backLeft.localRotation = Quaternion.identity;
                    ShoesInitialization[i].backLeft.localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[this.currentCharacter].characterNumber].shoesScale;

                    ShoesInitialization[i].backRight.parent = stats.shoesBackRight;
                    ShoesInitialization[i].backRight.localPosition = -StuffSingleton.Instance.shoes[currentShoes].CenterPoint[3].localPosition;
                    ShoesInitialization[i].backRight.localRotation = Quaternion.identity;
                    ShoesInitialization[i].backRight.localScale = new Vector3(-1, 1, 1) * MainCharacters.Instance.characters[CharacterInitialization[this.currentCharacter].characterNumber].shoesScale;
                }
                else
                {
                    ShoesInitialization[i].frontLeft.parent = this.ShoesList;
                    ShoesInitialization[i].frontLeft.localPosition = hidePos;

                    ShoesInitialization[i].frontRight.parent = this.ShoesList;
                    ShoesInitialization[i].frontRight.localPosition = hidePos;

                    ShoesInitialization[i].backLeft.parent = this.ShoesList;
                    ShoesInitialization[i].backLeft.localPosition = hidePos;
                    
                    ShoesInitialization[i].backRight.parent = this.ShoesList;
                    ShoesInitialization[i].backRight.localPosition = hidePos;
                }
            }
        }
        else
        {
            if (chooseShoes)
            {
                showPlayButton(true);
                customizationGUI.changeDisplayName("none");
                customizationGUI.showPrice(false);
                ownedShoes = this.currentShoes;
            }

            for (int i = 0; i < size; i++)
            {
                ShoesInitialization[i].frontLeft.parent = this.ShoesList;
                ShoesInitialization[i].frontLeft.localPosition = hidePos;

                ShoesInitialization[i].frontRight.parent = this.ShoesList;
                ShoesInitialization[i].frontRight.localPosition = hidePos;

                ShoesInitialization[i].backLeft.parent = this.ShoesList;
                ShoesInitialization[i].backLeft.localPosition = hidePos;

                ShoesInitialization[i].backRight.parent = this.ShoesList;
                ShoesInitialization[i].backRight.localPosition = hidePos;
            }
        }
    }

    /// <summary>
    /// Cancelling before invoking restarts the timer, so quick browsing never queues several roars;
    /// only the character still shown after ROAR_AFTER seconds plays it.
    /// </summary>
    private void showRoar()
    {
		CancelInvoke("characterRoar");
		Invoke("characterRoar", ROAR_AFTER);
    }
    private void characterRoar()
    {
		// Uses currentCharacter at the moment the timer fires, not at the moment it was set.
		CharacterInitialization[currentCharacter].getInteractionAnimationManager().playFocusAnimation(1);
		CancelInvoke("backToIdleAnimation");
		Invoke("backToIdleAnimation", ROAR_AFTER);
    }

	private void backToIdleAnimation()
	{
		CharacterInitialization[currentCharacter].getInteractionAnimationManager().backToIdle();
	}


    /// <summary>
    /// Sends the purchase to the active tab's buy method. stuffBought is called after it every
    /// time, including when that method returned early to open the shop.
    /// </summary>
    public void buyCurrentItem()
    {
        if(chooseCharacter)
        {
			buyCurrentCharacter();
        }
        else if(chooseHat)
        {
			buyCurrentHat();
        }
        else if (chooseCollar)
        {
			buyCurrentCollar();
        }
        else if(chooseGlasses)
        {
			buyCurrentGlasses();
        }
        else if (chooseShoes)
        {
            buyCurrentShoes();
        }

		CloudPrefsManager.Instance.stuffBought();
    }

	/// <summary>
	/// The gems price is checked first; gold is used only when gems is 0. With a gems price of 50
	/// and a balance of 30, the shop opens and nothing else changes. With a gems price of 50 and a
	/// balance of 80, the balance drops to 30 and the character is unlocked.
	/// </summary>
	private void buyCurrentCharacter()
    {
        int price = MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gems;
        int price1 = MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold;

		if(price > 0)
        {
            int gemz = PrefsKeysMain.getGems();

			if(gemz >= price)
			{
				PrefsKeysMain.setGems(gemz - price);
				GeneralStatsCounter.Instance.addTotalGemsSpent(price, PrefsKeysMain.PurchaseCategory.Character);

				// In forced mode, the analytics call gets the same number (1 or 2) that
				// forcedCharacterIndex holds.
				if(PrefsKeys.getForceingCharacterUpgrade(0) && !GameState.MultiplayerMode) {
					customizationGUI.refreshForceUpdateResources();
					if(forcedCharacterIndex == 1) {
						AnalyticsTutorials.timeToUpgradeBoughtCharacter(1,  MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName);
					}
					else if(forcedCharacterIndex == 2) {
						AnalyticsTutorials.timeToUpgradeBoughtCharacter(2,  MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName);
					}
				}
			}
			else {
				openShop();
				return;
			}
        }
		else if(price1 > 0)
        {
            int gold = PrefsKeysMain.getGold();

			if(gold >= price1)
			{
				PrefsKeysMain.setGold(gold - price1);
				GeneralStatsCounter.Instance.addTotalGoldSpent(price1, PrefsKeysMain.PurchaseCategory.Character);

				if(PrefsKeys.getForceingCharacterUpgrade(0) && !GameState.MultiplayerMode) {
					customizationGUI.refreshForceUpdateResources();
					if(forcedCharacterIndex == 1) {
						AnalyticsTutorials.timeToUpgradeBoughtCharacter(1,  MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName);
					}
					else if(forcedCharacterIndex == 2) {
						AnalyticsTutorials.timeToUpgradeBoughtCharacter(2,  MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName);
					}
				}
			}
			else {
				openShop();
				return;
			}
        }
		else
		{
			Debug.LogWarning("character " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
		}
		// Marks the character unlocked and purchased, saves it under its characterNumber, then
		// refreshes the display, which now takes the unlocked branch.
		ownedCharacter = currentCharacter;

		MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.unlocked = true;
		MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.purchased = true;
		MainCharacters.Instance.saveCharacterPrefs(CharacterInitialization[currentCharacter].characterNumber);
		showCharacter(currentCharacter);

		AchievementsController.Instance.CheckCharacterAchievements();

		string name = MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName;
		AnalyticsController.reportBuyCat("character", CharacterInitialization[currentCharacter].characterNumber);

		// In forced-buy mode, a successful purchase goes straight to play with the current
		// selection.
		if(forceBuy) {
			play();
		}
	}

	/// <summary>
	/// Same payment rule as buyCurrentCharacter, with gems checked first. Here, both prices at 0
	/// returns without unlocking. The analytics report gets both the gold and the gems price.
	/// </summary>
	private void buyCurrentHat()
    {
        int price = StuffSingleton.Instance.hats[currentHat].gems;
		int price1 = StuffSingleton.Instance.hats[currentHat].gold;

		if(price > 0)
        {
            int gemz = PrefsKeysMain.getGems();

			if(gemz >= price)
			{
				PrefsKeysMain.setGems(gemz - price);
				GeneralStatsCounter.Instance.addTotalGemsSpent(price, PrefsKeysMain.PurchaseCategory.Hat);
			}
			else
			{
				openShop();
				return;
			}
        }
		else if(price1 > 0)
        {
            int gold = PrefsKeysMain.getGold();

			if(gold >= price1)
			{
				PrefsKeysMain.setGold(gold - price1);
				GeneralStatsCounter.Instance.addTotalGoldSpent(price1, PrefsKeysMain.PurchaseCategory.Hat);
			}
			else
			{
				openShop();
				return;
			}
        }
		else
		{
			Debug.LogWarning("Hat " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
			return;
		}
		ownedHat = currentHat;

		StuffSingleton.Instance.hats[currentHat].prefsParams.unlocked = true;
		StuffSingleton.Instance.hats[currentHat].prefsParams.purchased = true;
		StuffSingleton.Instance.saveStuffPrefs(currentHat, PrefsKeys.StuffType.Hat);
		showHat(currentHat);
		
		string name = StuffSingleton.Instance.hats[currentHat].displayName;

		AchievementsController.Instance.CheckHatAchievements();
		AnalyticsController.reportBuy("hat", name, price1, price);
	}
	
	/// <summary>
	/// Same flow as buyCurrentHat for the current collar, saved as StuffType.Collar.
	/// </summary>
	private void buyCurrentCollar()
    {
		int price = StuffSingleton.Instance.collars[currentCollar].gems;
		int price1 = StuffSingleton.Instance.collars[currentCollar].gold;

		if(price > 0)
        {
            int gemz = PrefsKeysMain.getGems();

			if(gemz >= price)
			{
				PrefsKeysMain.setGems(gemz - price);
				GeneralStatsCounter.Instance.addTotalGemsSpent(price, PrefsKeysMain.PurchaseCategory.Collar);
			}
			else
			{
				openShop();
				return;
			}
        }
		else if(price1 > 0)
        {
            int gold = PrefsKeysMain.getGold();

			if(gold >= price1)
			{
				PrefsKeysMain.setGold(gold - price1);
				GeneralStatsCounter.Instance.addTotalGoldSpent(price1, PrefsKeysMain.PurchaseCategory.Collar);
			}
			else
			{
				openShop();
				return;
			}
        }
		else
		{
			Debug.LogWarning("Collar " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
			return;
		}
		ownedCollar = currentCollar;
		
		StuffSingleton.Instance.collars[currentCollar].prefsParams.unlocked = true;
		StuffSingleton.Instance.collars[currentCollar].prefsParams.purchased = true;
		StuffSingleton.Instance.saveStuffPrefs(currentCollar, PrefsKeys.StuffType.Collar);
		showCollar(currentCollar);
		
		string name = StuffSingleton.Instance.collars[currentCollar].displayName;

		AchievementsController.Instance.CheckCollarAchievements();
		AnalyticsController.reportBuy("collar", name, price1, price);
	}
	
	/// <summary>
	/// Same flow as buyCurrentHat for the current glasses, saved as StuffType.Glasses.
	/// </summary>
	private void buyCurrentGlasses()
    {
		int price = StuffSingleton.Instance.glasses[currentGlasses].gems;
		int price1 = StuffSingleton.Instance.glasses[currentGlasses].gold;

		if(price > 0)
        {
            int gemz = PrefsKeysMain.getGems();

			if(gemz >= price)
			{
				PrefsKeysMain.setGems(gemz - price);
				GeneralStatsCounter.Instance.addTotalGemsSpent(price, PrefsKeysMain.PurchaseCategory.Glasses);
			}
			else
			{
				openShop();
				return;
			}
        }
		else if(price1 > 0)
        {
            int gold = PrefsKeysMain.getGold();

			if(gold >= price1)
			{
				PrefsKeysMain.setGold(gold - price1);
				GeneralStatsCounter.Instance.addTotalGoldSpent(price1, PrefsKeysMain.PurchaseCategory.Glasses);
			}
			else
			{
				openShop();
				return;
			}
        }
		else
		{
			Debug.LogWarning("Glasses " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
			return;
		}
		ownedGlasses = currentGlasses;
		
		StuffSingleton.Instance.glasses[currentGlasses].prefsParams.unlocked = true;
		StuffSingleton.Instance.glasses[currentGlasses].prefsParams.purchased = true;
		StuffSingleton.Instance.saveStuffPrefs(currentGlasses, PrefsKeys.StuffType.Glasses);
		showGlasses(currentGlasses);

		string name = StuffSingleton.Instance.glasses[currentGlasses].displayName;

		AchievementsController.Instance.CheckGlassesAchievements();
		AnalyticsController.reportBuy("glasses", name, price1, price);
    }

    /// <summary>
    /// Same flow as buyCurrentHat for the current shoes. No achievement check follows this
    /// purchase.
    /// </summary>
    private void buyCurrentShoes()
    {
        int price = StuffSingleton.Instance.shoes[currentShoes].gems;
        int price1 = StuffSingleton.Instance.shoes[currentShoes].gold;

        if (price > 0)
        {
            int gemz = PrefsKeysMain.getGems();

            if (gemz >= price)
            {
                PrefsKeysMain.setGems(gemz - price);
                GeneralStatsCounter.Instance.addTotalGemsSpent(price, PrefsKeysMain.PurchaseCategory.Shoes);
            }
            else
            {
                openShop();
                return;
            }
        }
        else if (price1 > 0)
        {
            int gold = PrefsKeysMain.getGold();

            if (gold >= price1)
            {
                PrefsKeysMain.setGold(gold - price1);
                GeneralStatsCounter.Instance.addTotalGoldSpent(price1, PrefsKeysMain.PurchaseCategory.Shoes);
            }
            else
            {
                openShop();
                return;
            }
        }
        else
        {
            Debug.LogWarning("Shoes " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
            return;
        }
        ownedShoes = currentShoes;

        StuffSingleton.Instance.shoes[currentShoes].prefsParams.unlocked = true;
        StuffSingleton.Instance.shoes[currentShoes].prefsParams.purchased = true;
        StuffSingleton.Instance.saveStuffPrefs(currentShoes, PrefsKeys.StuffType.Shoes);
        showShoes(currentShoes);

        string name = StuffSingleton.Instance.shoes[currentShoes].displayName;
        AnalyticsController.reportBuy("shoes", name, price1, price);
    }


    /// <summary>
    /// Each radioButton method activates one tab and puts every other category back to its owned
    /// index. A previewed but unbought item from the previous tab is therefore dropped before the
    /// new tab's item is shown.
    /// </summary>
    public void radioButtonChooseCharacter()
    {
        chooseCharacter = true;
		chooseHat = false;
		chooseCollar = false;
		chooseGlasses = false;
	
		customizationGUI.CharacterRadioButtonActive(true);

		if(currentHat != ownedHat)
		{
			currentHat = ownedHat;
			showHat(ownedHat);
		}

		if(currentCollar != ownedCollar)
		{
			currentCollar = ownedCollar;
			showCollar(ownedCollar);
		}

		if(currentGlasses != ownedGlasses)
		{
			currentGlasses = ownedGlasses;
			showGlasses(ownedGlasses);
        }

        chooseShoes = false;
        if (currentShoes != ownedShoes)
        {
            currentShoes = ownedShoes;
            showShoes(ownedShoes);
        }

        showCharacter(currentCharacter);
		// The character tab zooms out; of the tabs, only the collar tab calls zoom(true).
		characterZoom.zoom(false);	

		hideWouldYouLikeToBuyPopup();
    }

    /// <summary>
    /// Switches to the collar tab and restores the owned character first, because the collar is
    /// then parented to that character's grip.
    /// </summary>
    public void radioButtonChooseCollar()
    {
        chooseCharacter = false;
		chooseHat = false;
		chooseCollar = true;
		chooseGlasses = false;
		
		customizationGUI.CharacterRadioButtonActive(false);
		
		if(currentCharacter != ownedCharacter)
		{
			currentCharacter = ownedCharacter;
			showCharacter(ownedCharacter);
		}

		if(currentGlasses != ownedGlasses)
		{
			currentGlasses = ownedGlasses;
			showGlasses(ownedGlasses);
		}

		if(currentHat != ownedHat)
		{
			currentHat = ownedHat;
			showHat(ownedHat);
        }

        chooseShoes = false;
        if (currentShoes != ownedShoes)
        {
            currentShoes = ownedShoes;
            showShoes(ownedShoes);
        }
      
        showCollar(currentCollar);
		characterZoom.zoom(true);

		hideWouldYouLikeToBuyPopup();
    }

    /// <summary>
    /// Switches to the hat tab, restores the owned character and accessories, then shows the
    /// current hat with its price or play state.
    /// </summary>
    public void radioButtonChooseHat()
    {
        chooseCharacter = false;
		chooseHat = true;
		chooseCollar = false;
		chooseGlasses = false;
		
		customizationGUI.CharacterRadioButtonActive(false);
		
		if(currentCharacter != ownedCharacter)
		{
			currentCharacter = ownedCharacter;
			showCharacter(ownedCharacter);
		}

		if(currentCollar != ownedCollar)
		{
			currentCollar = ownedCollar;
			showCollar(ownedCollar);
		}

		if(currentGlasses != ownedGlasses)
		{
			currentGlasses = ownedGlasses;
			showGlasses(ownedGlasses);
        }

        chooseShoes = false;
        if (currentShoes != ownedShoes)
        {
            currentShoes = ownedShoes;
            showShoes(ownedShoes);
        }

		showHat(currentHat);
		characterZoom.zoom(false);
    }

    /// <summary>
    /// Switches to the glasses tab; the same restore steps run before the glasses are shown.
    /// </summary>
    public void radioButtonChooseGlasses()
    {
        chooseCharacter = false;
		chooseHat = false;
		chooseCollar = false;
		chooseGlasses = true;
		
		customizationGUI.CharacterRadioButtonActive(false);
		
		if(currentCharacter != ownedCharacter)
		{
			currentCharacter = ownedCharacter;
			showCharacter(ownedCharacter);
		}

		if(currentCollar != ownedCollar)
		{
			currentCollar = ownedCollar;
			showCollar(ownedCollar);
		}

		if(currentHat != ownedHat)
		{
			currentHat = ownedHat;
			showHat(ownedHat);
        }

        chooseShoes = false;
        if (currentShoes != ownedShoes)
        {
            currentShoes = ownedShoes;
            showShoes(ownedShoes);
        }

		showGlasses(currentGlasses);
		characterZoom.zoom(false);

		hideWouldYouLikeToBuyPopup();
    }

    /// <summary>
    /// Switches to the shoes tab. The cat button is turned off here because showShoes never changes
    /// it.
    /// </summary>
    public void radioButtonChooseShoes()
    {
        chooseCharacter = false;
        chooseHat = false;
        chooseCollar = false;
        chooseGlasses = false;
        chooseShoes = true;

        if (currentCharacter != ownedCharacter)
        {
            currentCharacter = ownedCharacter;
            showCharacter(ownedCharacter);
        }

        if (currentCollar != ownedCollar)
        {
            currentCollar = ownedCollar;
            showCollar(ownedCollar);
        }

        if (currentHat != ownedHat)
        {
            currentHat = ownedHat;
            showHat(ownedHat);
        }
        
        if (currentGlasses != ownedGlasses)
        {
            currentGlasses = ownedGlasses;
            showGlasses(ownedGlasses);
        }

        showShoes(currentShoes);
        characterZoom.zoom(false);
        showCatButton(false);

        hideWouldYouLikeToBuyPopup();
    }


    private void showPlayButton(bool show)
    {
		customizationGUI.showPlay(show);
    }

	/// <summary>
	/// check if selected are unlocked if not return false
	/// </summary>
	/// <returns><c>true</c>, if if selected are unlocked, <c>false</c> otherwise.</returns>
	private bool checkIfStuffIsAvailable() {
		// Returns false if any selected item is locked; accessories at -1 (none) are skipped. Play
		// uses this so a locked preview is never saved as the selection.
		if(currentHat > -1 && !StuffSingleton.Instance.hats[currentHat].prefsParams.unlocked) {
			return false;
		}
		if(currentCollar > -1 && !StuffSingleton.Instance.collars[currentCollar].prefsParams.unlocked) {
			return false;
		}
		if(currentGlasses > -1 && !StuffSingleton.Instance.glasses[currentGlasses].prefsParams.unlocked) {
			return false;
		}
		if(currentShoes > -1 && !StuffSingleton.Instance.shoes[currentShoes].prefsParams.unlocked) {
			return false;
		}
		if(!MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.unlocked) {
			return false;
		}

		return true;
	}

    /// <summary>
    /// Saves the character's characterNumber (not its screen position) and the current accessory
    /// indices. It then loads the multiplayer selection scene or hands over to playLevel.
    /// </summary>
    public void play()
    {
        if (!checkIfStuffIsAvailable())
        {
            showPlayButton(false);
            return;
        }

        PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Character,CharacterInitialization[currentCharacter].characterNumber);
        PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat,currentHat);
        PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar,currentCollar);
        PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Glasses,currentGlasses);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Shoes, currentShoes);

        if (GameState.MultiplayerMode)
        {
            Application.LoadLevel(SceneManager.multiplayerGameSelect);
        }
        else
        {
			playLevel();
        }
    }
	/// <summary>
	/// If House level 0 has never been played, the first level loads. Otherwise, forced-buy mode
	/// either asks for a game mode (when the tutorial came from multiplayer) or clears the force
	/// prefs and reloads the active level. Outside forced-buy mode, the choose-level scene opens,
	/// after marking the collect level when the forced character was SECOND_CHARACTER.
	/// </summary>
	public void playLevel()
	{
		if(PrefsKeys.getLevelKeyBool(new LevelParams(PrefsKeys.LevelType.House, 0), PrefsKeys.LevelKey.Played, false))
		{
			if(forceBuy && GameState.TutorialFromMultiplayer) {
				showChooseGameModePopup();
			}
			else if(forceBuy) {
				PrefsKeys.setForceingCharacterUpgrade(false);
				PrefsKeys.setCharacterForceToBuyIndex(-1);
				Levels.Instance.loadLevel(Levels.Instance.getActiveLevel(), true);
			}
			else {
				if(forcedCharacterIndex == TimeToUpgradeController.SECOND_CHARACTER) {
					PrefsKeys.setCollectLevelLaunchedAfterTimeToUpgrade(true);
					if(GameState.TutorialFromMultiplayer) {
						showChooseGameModePopup();
						return;
					}
				}
				Application.LoadLevel(SceneManager.chooseLevel);
			}
			
		}
		else
		{
			Levels.Instance.loadLevel(Levels.Instance.firstLevelParams, true);
		}
	}

    /// <summary>
    /// Toggles photo mode. Leaving it re-shows every category, which restores the buttons that
    /// photo mode hid.
    /// </summary>
    public void photoTouched()
    {
        photoMode = !photoMode;
		customizationGUI.showPhotoMode(photoMode);

		if (!photoMode) {
			showHat(currentHat);
			showShoes(currentShoes);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showCharacter(currentCharacter);
		} else {
			showPlayButton(false);
		}
    }
    public void takePhoto()
    {
		AnalyticsController.reportTwitterShareClicked(Application.loadedLevelName);
		ShareController.Instance.nativeShareScreenshot(Localization.Get("twitter title"), GlobalURLs.getGameLinkWithPlatform());
    }

    /// <summary>
    /// Waits the given number of seconds, then asks InfoFeedback to check the connection, naming
    /// showInapps as the method to call on this object.
    /// </summary>
    IEnumerator showLoading(float time)
    {
        yield return new WaitForSeconds(time);
        InfoFeedback.Instance.checkInternetConnection(this.gameObject, "showInapps", string.Empty);
    }

    /// <summary>
    /// Passes this object and the method names showInapps and closeShop, so the in-app controller
    /// decides which of them runs.
    /// </summary>
    public void openShop()
    {
		InAppController.checkInternetConnectionWithInit(this.gameObject, "showInapps", string.Empty, 2.0f, "closeShop");
    }

    /// <summary>
    /// Opening the in-app panel hides the play and photo buttons and all character models.
    /// </summary>
    public void showInapps()
    {
		customizationGUI.showInApps(true);
		customizationGUI.showPhotoButton(false);
        showPlayButton(false);
        hideCharacter();
    }

    /// <summary>
    /// The active tab's show method runs last, so its display name and price are the ones left on
    /// screen; the final else covers the character tab.
    /// </summary>
    public void closeShop()
    {
		customizationGUI.showInApps(false);
		if(chooseHat)
		{
			showShoes(currentShoes);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showCharacter(currentCharacter);
			showHat(currentHat);
		}
		else if(chooseCollar)
		{
			showHat(currentHat);
			showShoes(currentShoes);
			showGlasses(currentGlasses);
			showCharacter(currentCharacter);
			showCollar(currentCollar);
		}
		else if(chooseGlasses)
		{
			showHat(currentHat);
            showShoes(currentShoes);
            showCollar(currentCollar);
			showCharacter(currentCharacter);
			showGlasses(currentGlasses);
		}
        else if (chooseShoes)
        {
            showHat(currentHat);
            showCollar(currentCollar);
            showGlasses(currentGlasses);
            showCharacter(currentCharacter);
            showShoes(currentShoes);
        }
        else
        {
            showHat(currentHat);
            showShoes(currentShoes);
            showCollar(currentCollar);
            showGlasses(currentGlasses);
            showCharacter(currentCharacter);
        }
    }

    /// <summary>
    /// Moves only the character models away; the LockedCharacter placeholder keeps its position.
    /// </summary>
    private void hideCharacter()
    {
		int size = CharacterInitialization.Count;
		Vector3 hidePos = new Vector3(0, HIDE_POSITION_Y, 0);
		
		if(size > 0)
		{
			for(int i = 0; i < size; i++)
			{
				CharacterInitialization[i].transform.localPosition = hidePos;
			}
		}
    }

    /// <summary>
    /// Resets both the current and the owned accessory indices to -1, so a later tab switch does
    /// not bring items back. In each show method's -1 branch, the buttons change only for the
    /// active tab.
    /// </summary>
    public void takeEverythingOff()
    {
		currentHat = -1;
		currentGlasses = -1;
		currentCollar = -1;

		ownedHat = -1;
		ownedGlasses = -1;
		ownedCollar = -1;

        currentShoes = -1;
        ownedShoes = -1;
        showShoes(-1);
        
        showHat(-1);
		showGlasses(-1);
		showCollar(-1);
	}

	/// <summary>
	/// Posts a screenshot to Facebook with localized texts; the result comes back through the
	/// SocialControllerInterface methods below.
	/// </summary>
	public void facebookShare() {
		AnalyticsController.reportFacebookShareClicked(Application.loadedLevelName);
		SocialControllerPro.Instance.postFBScreenShot(Localization.Get(GlobalURLs.FACEBOOK_PAGE),
													  Localization.Get("facebook title"),
		                                              Localization.Get("facebook description"), 
		                                              GlobalURLs.PROMO_SCREEN_LINK,
		                                              false
		                                              );
	}

	#region SocialControllerInterface implementation
	
	/// <summary>
	/// Each of the four social callbacks shows its own GUI message, then hides the photo and share
	/// buttons and all character models.
	/// </summary>
	public void authorizationFailed ()
	{
		customizationGUI.authorizationFailed();
		customizationGUI.showPhotoButton(false);
		customizationGUI.showFacebookShareButton(false);
		hideCharacter();
	}
	public void postSuccess ()
	{
		AnalyticsController.reportFacebookShareSuccess(Application.loadedLevelName);
		customizationGUI.postSuccess();
		customizationGUI.showPhotoButton(false);
		customizationGUI.showFacebookShareButton(false);
		hideCharacter();
	}
	public void postCanceled ()
	{
		customizationGUI.postCanceled();
		customizationGUI.showPhotoButton(false);
		customizationGUI.showFacebookShareButton(false);
		hideCharacter();
	}
	public void postFailed ()
	{
		customizationGUI.postFailed();
		customizationGUI.showPhotoButton(false);
		customizationGUI.showFacebookShareButton(false);
		hideCharacter();
	}
	
	#endregion
	
	/// <summary>
	/// Leaving the social popup turns photo mode off and re-shows the hat, collar and character.
	/// </summary>
	public void closeSocialPopup()
	{
		customizationGUI.showPhotoMode(false);
		photoMode = false;
		customizationGUI.hideSocialInfoPopup();
		showHat(currentHat);
		showCollar(currentCollar);
		showCharacter(currentCharacter);
	}

	#region UTIL
    /// <summary>
    /// Saves the owned indices, not the current ones, so an item previewed but not bought is not
    /// kept; the character position is converted back to its characterNumber.
    /// </summary>
    public void backToMenu()
    {
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Character,CharacterInitialization[ownedCharacter].characterNumber);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat,ownedHat);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar,ownedCollar);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Glasses,ownedGlasses);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Shoes,ownedShoes);

		Application.LoadLevel(SceneManager.mainMenu);
    }

	private void setCharacterStats(CharacterData charData) {
		characterStats.setStatsFromCharacter(charData);
	}

	private void showWouldYouLikeToBuyPopup()
	{
		customizationGUI.showWouldYouLikeToBuyPopup(true);
	}
	
	private void hideWouldYouLikeToBuyPopup()
	{
		customizationGUI.showWouldYouLikeToBuyPopup(false);
	}
	

	#endregion

	
	#region AdvancedSetupsCallbacks
	
	/// <summary>
	/// Closes the confirmation popup and buys the item in the active tab.
	/// </summary>
	public void BuyCatYesPressed(){
		hideWouldYouLikeToBuyPopup();
		buyCurrentItem();
	}
	public void BuyCatNoPressed(){
		hideWouldYouLikeToBuyPopup();
	}
	private void showCatButton(bool show)
	{
		customizationGUI.showCatButton(show);
	}

	/// <summary>
	/// Touching the model opens the buy confirmation popup.
	/// </summary>
	public void CatModelPressed(){
		showWouldYouLikeToBuyPopup();
	}

	/// <summary>
	/// Single-player choice from the game-mode popup. It follows playLevel's branches: in
	/// forced-buy mode it clears the force prefs and reloads the active level; otherwise it opens
	/// level selection.
	/// </summary>
	public void chooseGameModeSinglePlayerPressed() {
		if(forceBuy) {
			PrefsKeys.setForceingCharacterUpgrade(false);
			PrefsKeys.setCharacterForceToBuyIndex(-1);
			Levels.Instance.loadLevel(Levels.Instance.getActiveLevel(), true);
		}
		else {
			if(forcedCharacterIndex == TimeToUpgradeController.SECOND_CHARACTER) {
				PrefsKeys.setCollectLevelLaunchedAfterTimeToUpgrade(true);
			}

			Application.LoadLevel(SceneManager.chooseLevel);
		}
	}
	/// <summary>
	/// Multiplayer choice: it clears the forced upgrade, connects to the network and sets
	/// MultiplayerMode before loading the multiplayer selection scene.
	/// </summary>
	public void chooseGameModeMultiplayerPressed() {
		PrefsKeys.setCollectLevelLaunchedAfterTimeToUpgrade(true);
		PrefsKeys.setForceingCharacterUpgrade(false);
		
		NetworkConnector.Instance.Connect();
		GameState.MultiplayerMode = true;
		Application.LoadLevel(SceneManager.multiplayerGameSelect);
		
	}

	private void showChooseGameModePopup () {
		customizationGUI.showChooseGameModePopup(true);
	}
	
	#endregion
}
