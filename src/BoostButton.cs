/*
 * Drives one boost button's lock, count, infinity and selection visuals and its click behaviour.
 * RefreshMe rebuilds the visuals from UnlockManager, BoostManager and GlobalData. It runs on
 * enable, whenever BoostManager.BoostChanged fires while the button is enabled, and after a
 * pre-level boost click. Clicks on a locked button show a toast at most once, while unlocked
 * clicks go to BoostDialogUI if it exists.
 */
using Mog;
using UnityEngine;
using UnityEngine.UI;

public class BoostButton : MogButtonInteractable {
	public BoostType myBoost;
	public GameObject counterObj;
	public GameObject selectedObj;

	//boosttext
	public MogText counterText;

    [SerializeField] private GameObject unlockInfo;
    [SerializeField] private Material matLocked;
    [SerializeField] private Material matUnlocked;
     // Reference
    [SerializeField] private Image infiniteImg;
    [SerializeField] private Image greenBG;

    private Image myImg;
    /// <summary>
    /// Set on the first toast and not reset in this class, so a locked button shows its toast at
    /// most once while this instance lives.
    /// </summary>
    private bool toastShown = false;

    public bool autoSetBoostSprite = true;

    public bool IsUnlocked
    {
        get
        {
            // In a bonus level, gameplay boosts count as locked whatever UnlockManager says.
            if (GlobalData.IsBonusLevel() && Extensions.IsGameplayBoost(myBoost))
                return false;
            else
                return MogSingleton<UnlockManager>.Instance.IsUnlocked (myBoost);
        }
        
    }

    new void Awake() {
		base.Awake ();
		myImg = transform.GetComponent<Image>();
	}

    void OnEnable () {
        base.OnEnable();
		// Removing before adding keeps the handler registered once even when the button is enabled
		// repeatedly.
		BoostManager.BoostChanged -= RefreshMe;
		BoostManager.BoostChanged += RefreshMe;
		RefreshMe ();
	}

	void OnDisable () {
        base.OnDisable();
		BoostManager.BoostChanged -= RefreshMe;
	}

	override protected void OnClick () {
		base.OnClick ();
        if (!IsUnlocked)
        {
            // A toast already on screen, from any source, also suppresses this one.
            if (!toastShown && !MogSingletonSafe<MogToast>.Instance.IsVisible)
            {
                toastShown = true;
                MogSingletonSafe<MogToast>.Instance.ShowMog(TextStrings.Get(Google2u.Localization.rowIds.ID_PLAY_MORE), 1.5f);
            }
        }
        else
        {
            // Without a BoostDialogUI instance an unlocked click does nothing beyond the base
            // click.
            if (MogSingletonSafe<BoostDialogUI>.HasInstance)
            {
                if (Extensions.IsGameplayBoost(myBoost))
                {
                    // Gameplay boosts are forwarded only when GameplayController allows loading a
                    // boost bubble.
                    if (MogSingletonScene<GameplayController>.Instance.CanLoadBoostBubble())
                    {
                        MogSingletonSafe<BoostDialogUI>.Instance.BoostButtonPressed(myBoost, transform);
                    }
                }
                else if (Extensions.IsPreLevelBoost(myBoost))
                {
                    MogSingletonSafe<BoostDialogUI>.Instance.BoostButtonPressed(myBoost, transform);
                    RefreshMe();
                }
            }
        }
	}

	void RefreshMe () {
		// Unity's overloaded comparison makes this true for a destroyed button, which guards the
		// static event handler after destruction.
		if (this == null) {
			return;
		}

        // When locked, the button's own image is hidden, its first child is shown and the parent
        // image gets the locked material. The unlocked branch reverses this only when
        // autoSetBoostSprite is on.
        if (!IsUnlocked) {
            myImg.enabled = false;
            transform.GetChild(0).gameObject.SetActive(true);
            transform.parent.GetComponent<Image>().material = matLocked;

			if (selectedObj != null) selectedObj.SetActive(false);
			if (greenBG != null) greenBG.enabled = false;
			if (counterText != null) counterText.gameObject.SetActive(false);
            if (infiniteImg != null) infiniteImg.gameObject.SetActive(false);
		} else if(autoSetBoostSprite) {
            myImg.enabled = true;
            transform.GetChild(0).gameObject.SetActive(false);
            transform.parent.GetComponent<Image>().material = matUnlocked;
		}

        if (unlockInfo != null)
        {
            unlockInfo.SetActive(!IsUnlocked);
        }

        int counter=  MogSingleton<BoostManager>.Instance.GetBoostCount (myBoost);
		if (counterObj != null) counterObj.SetActive (counter > 0 && IsUnlocked);
		if (counterText != null) {
            //if boost is unlocked in this exact level display infinity symbol
            if(infiniteImg != null && MogSingleton<UnlockManager>.Instance.boostUnlockMap.ContainsKey(myBoost) 
                && MogSingleton<UnlockManager>.Instance.boostUnlockMap[myBoost] == GlobalData.GetCurrentLevel()
                 && Extensions.IsGameplayBoost(myBoost))
            {                
                counterText.gameObject.SetActive(false);
                infiniteImg.gameObject.SetActive(true);
                counterObj.SetActive(true);
            }
            else 
            {
                counterText.Set(MogStringLib.getNumberString (counter, true));
                counterText.gameObject.SetActive (IsUnlocked);
            }			
		}

		// When selectedObj is assigned, this step decides counterObj's visibility and replaces the
		// count-based choice above. An activated pre-level boost shows its selected mark and green
		// background and hides the counter.
		if (selectedObj != null) {
			bool status = Extensions.IsPreLevelBoost (myBoost) && MogSingleton<BoostManager>.Instance.IsPreLevelBoostActivated (myBoost);
			selectedObj.SetActive (status && IsUnlocked);
			counterObj.SetActive (!status && IsUnlocked);
			if (greenBG != null) {
				greenBG.enabled = status && IsUnlocked;
			}
		}
	}
}
