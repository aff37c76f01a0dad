/*
 * Builds in code the objects the game's scenes and popups expect. Build comes first: it hands the
 * two popup roots to Resources under their own names, gives Home and Game to SceneManager under 1
 * and 5, and creates the shared managers, such as the SpriteLoader that BoostButton later reads
 * icons from. Make and Child create every object, and the names passed to Set match the
 * components' serialized fields, such as topPanel in GameSceneController. Sprites and clips are
 * empty objects told apart only by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mog;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {
	public const int HOME = 1;
	public const int GAME = 5;

	/// <summary>
	/// Holds the grid the last Game call built; each call replaces it.
	/// </summary>
	public static MapData board;

	public static void Build() {
		Resources.Register("BonusLevelPreroll[Off]", PreRoll());
		Resources.Register("BonusCollectUI[Off]", CollectPopup());
		SceneManager.Register(HOME, Home);
		SceneManager.Register(GAME, Game);

		BgMusicManager music = new GameObject("BgMusicManager").AddComponent<BgMusicManager>();
		music.menuMusic = Clip("MenuMusic");
		music.mapMusic = Clip("MapMusic");
		music.winClips = new[] { Clip("Win1"), Clip("Win2") };
		music.s1 = Child<MogAudioSource>("Source1", music.transform);
		music.s2 = Child<MogAudioSource>("Source2", music.transform);

		SpriteLoader sprites = new GameObject("SpriteLoader").AddComponent<SpriteLoader>();
		// The names follow each enum's declaration order, so a boost's number indexes its icon in
		// GetBoostIconSprite: Bomb is 1 and finds the sprite named Bomb, and None at 0 gets one
		// too. Gift icons line up with GiftType the same way.
		sprites.boostIcons = Enum.GetNames(typeof(BoostType)).Select(Sprite).ToArray();
		sprites.giftIcons = Enum.GetNames(typeof(GiftManager.GiftType)).Select(Sprite).ToArray();
		sprites.others = new SpriteLoader.Others { bonusLevelTimer = Sprite("BonusTimer") };
		new GameObject("BaseManager").AddComponent<BaseManager>().ingameEffect = new BaseManager.IngameEffect { victory = new[] { Clip("Victory1"), Clip("Victory2") } };
		PopupCanvas popups = new GameObject("PopupCanvas").AddComponent<PopupCanvas>();
		// Index 0 is DIAMOND_SHOP, the only PopupType, which is where PopupCanvas.Show looks; the
		// shop starts hidden.
		popups.Set("popups", new[] { Make("DiamondShop", popups.transform, false) });
		CharactersUI characters = new GameObject("CharactersUI").AddComponent<CharactersUI>();
		// These names equal the text of each non-None value of EnemyTheme, Animals and
		// RescueBirdTheme, which CharactersUI.Show matches against; all start hidden.
		foreach (string character in new[] { "Dragon", "Fox", "Owl", "FlyAway_Bird_Pink", "FlyAway_Bird_Green", "FlyAway_Bird_Purple" }) {
			Make(character, characters.transform, false);
		}
		_ = MogSingletonSafe<MogToast>.Instance;
		_ = MogSingletonSafe<MogLoading>.Instance;
		_ = MogSingletonSafe<BoostDialogUI>.Instance;
	}

	/// <summary>
	/// Make leaves a parentless object inactive, so nothing under the canvas is awoken until the
	/// last line activates it with every field already set.
	/// </summary>
	static void Home() {
		GameObject canvas = Make("HomeCanvas");
		canvas.AddComponent<BonusUIController>().Set("popupParent", Make("Popups", canvas.transform).transform);
		GameObject bonusButton = Make("BonusButton", canvas.transform);
		bonusButton.AddComponent<BonusButton>().Set("timerText", Child<MogText>("Timer", bonusButton.transform));
		BonusLevelNotificationToggleButton toggle = Make("NotificationToggle", canvas.transform).AddComponent<BonusLevelNotificationToggleButton>();
		toggle.img = toggle.gameObject.AddComponent<Image>();
		toggle.on = Sprite("NotifyOn");
		toggle.off = Sprite("NotifyOff");
		BirdHelp help = Make("BirdHelp", canvas.transform).AddComponent<BirdHelp>();
		help.blinker = Child<Image>("Blinker", help.transform).gameObject.AddComponent<ImageBlinker>();
		help.heading = Child<MogText>("Heading", help.transform);
		help.t1 = Child<MogText>("T1", help.transform);
		help.t2 = Child<MogText>("T2", help.transform);
		Transform boosts = Make("BoostButtons", canvas.transform).transform;
		// The home screen gets only the two pre-level boosts.
		BoostButton(BoostType.ExtraMoves, boosts);
		BoostButton(BoostType.AimLine, boosts);
		canvas.SetActive(true);
	}

	/// <summary>
	/// Builds the game screen the same way as Home, with the canvas inactive until the end; the
	/// in-game panel gets the two gameplay boosts.
	/// </summary>
	static void Game() {
		GameObject canvas = Make("GameCanvas");
		GameObject boosts = Make("BoostButtons", canvas.transform);
		BoostButton(BoostType.Bomb, boosts.transform);
		BoostButton(BoostType.Fireball, boosts.transform);
		canvas.AddComponent<GameSceneController>().Set("topPanel", Child<TweenMe>("TopPanel", canvas.transform))
			.Set("bottomPanel", Make("BottomPanel", canvas.transform)).Set("boostButtonsPanel", boosts);

		// Fills 12 rows of 8 columns; each entry is column, row and a value cycling from 1 to 6
		// along diagonals, so row 2, column 5 gets 1 + 7 % 6 = 2. The grid is handed to the
		// gameplay object as mapData.
		board = new MapData();
		for (int row = 0; row < 12; row++) {
			for (int column = 0; column < 8; column++) {
				board.BubbleData.Add(new[] { column, row, 1 + (row + column) % 6 });
			}
		}
		GameplayController gameplay = Make("Gameplay", canvas.transform).AddComponent<GameplayController>();
		gameplay.canon = Child<Canon>("Canon", gameplay.transform);
		gameplay._shootArrow = Make("ShootArrow", gameplay.transform).transform;
		gameplay.Set("mapData", board).Set("flyingBubbles", Make("FlyingBubbles", gameplay.transform));

		GameObject top = Make("BonusTopPanel", canvas.transform, false);
		// RewardEffect has no parent, so it stays inactive; it goes to the bonus scene as
		// rewardPrefab.
		GameObject reward = Make("RewardEffect");
		Make("Glow", reward.transform);
		Child<Image>("Icon", reward.transform);
		reward.AddComponent<MoveMe>();
		BonusSceneController scene = Make("BonusScene", canvas.transform).AddComponent<BonusSceneController>();
		// Each counter is a TweenScale whose TextMeshPro child, named after it plus Text, starts
		// at 0.
		scene.timerObj = Counter("Time", top);
		scene.coinObj = Counter("Coins", top);
		scene.boostObj = Counter("Boosts", top);
		scene.rewardInstances = new List<GameObject>();
		scene.Set("topPanel", top.AddComponent<TweenMe>()).Set("levelCompleteMenu", Make("LevelComplete", canvas.transform, false))
			.Set("timerBar", Child<ProgressBar_Controller>("TimerBar", top.transform)).Set("rewardPrefab", reward)
			.Set("canvasUI", canvas.transform).Set("selectBoostImg", Child<Image>("SelectedBooster", top.transform));

		TextEffects effects = Make("TextEffects", canvas.transform).AddComponent<TextEffects>().Set("winText", Make("WinText", canvas.transform, false));
		Make("BonusGameplay", canvas.transform).AddComponent<BonusGameplayController>().Set("bonusSceneController", scene).Set("textEffect", effects)
			.Set("txtRemainObj", Child<MeshRenderer>("MovesLeft", canvas.transform).gameObject).Set("infiniteObj", Make("InfiniteMoves", canvas.transform, false));
		Make("Birds", canvas.transform).AddComponent<GameplayAnimReporter>()
			.Set("normalAnim", Make("BirdsNormal", canvas.transform)).Set("winAnim", Make("BirdsWin", canvas.transform, false));
		canvas.SetActive(true);
	}

	/// <summary>
	/// Builds the pre-roll popup; as a root it starts inactive, and its PlaneTweener restores full
	/// scale on each enable.
	/// </summary>
	static GameObject PreRoll() {
		GameObject root = Make("BonusLevelPreroll[Off]");
		GameObject buy = Make("BuyButton", root.transform);
		root.AddComponent<BonusPreRollUI>().Set("tweenMe", root.AddComponent<PlaneTweener>()).Set("playBtn", Make("PlayButton", root.transform))
			.Set("buyBtn", buy).Set("priceTxt", Child<MogText>("Price", buy.transform)).Set("timerTxt", Child<MogText>("Timer", root.transform))
			.Set("timerBar", Child<ProgressBar_Controller>("TimerBar", root.transform)).Set("notifyMe", Make("NotifyMe", root.transform));
		return root;
	}

	static GameObject CollectPopup() {
		GameObject root = Make("BonusCollectUI[Off]");
		GameObject coins = Make("CoinGroup", root.transform, false);
		GameObject boosters = Make("BoosterGroup", root.transform, false);
		root.AddComponent<PlaneTweener>();
		root.AddComponent<CollectBonusRewardUI>().Set("coinGroup", coins).Set("boosterGroup", boosters)
			.Set("boosterImg", Child<Image>("BoosterIcon", boosters.transform)).Set("coinCountTxt", Child<TextMeshProUGUI>("CoinCount", coins.transform))
			.Set("boosterCountTxt", Child<TextMeshProUGUI>("BoosterCount", boosters.transform)).Set("timerText", Child<UnicodeManualText>("Timer", root.transform));
		return root;
	}

	/// <summary>
	/// Builds one button as a frame, an icon and its children, named after the boost, such as
	/// BombFrame and BombButton. The icon comes from the SpriteLoader that Build created, so Build
	/// must run before any scene is built.
	/// </summary>
	static void BoostButton(BoostType boost, Transform panel) {
		GameObject frame = Child<Image>(boost + "Frame", panel).gameObject;
		Image icon = Child<Image>(boost + "Button", frame.transform);
		icon.sprite = MogSingletonSafe<SpriteLoader>.Instance.GetBoostIconSprite(boost);
		Child<Image>("Lock", icon.transform).sprite = Sprite("Lock");
		GameObject counter = Make("Counter", icon.transform);
		Image infinite = Child<Image>("Infinite", counter.transform);
		infinite.sprite = Sprite("Infinite");
		infinite.gameObject.SetActive(false);
		Image green = Child<Image>("GreenBG", icon.transform);
		green.sprite = Sprite("Green");
		BoostButton button = icon.gameObject.AddComponent<BoostButton>();
		button.myBoost = boost;
		button.counterObj = counter;
		button.counterText = Child<MogText>("Count", counter.transform);
		button.selectedObj = Make("Selected", icon.transform);
		button.Set("greenBG", green).Set("infiniteImg", infinite).Set("unlockInfo", Make("UnlockInfo", icon.transform))
			.Set("matLocked", new Material { name = "Locked" }).Set("matUnlocked", new Material { name = "Unlocked" });
	}

	static TweenScale Counter(string name, GameObject panel) {
		TweenScale counter = Child<TweenScale>(name, panel.transform);
		Child<TextMeshProUGUI>(name + "Text", counter.transform).text = "0";
		return counter;
	}

	/// <summary>
	/// Creates a named object under parent. It starts inactive when it has no parent or active is
	/// false, so roots must be activated by hand. worldPositionStays is false, keeping local values
	/// as they are.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		go.SetActive(parent != null && active);
		go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>
	/// Adds T to a new child object, active when parent is given, and returns the component.
	/// </summary>
	static T Child<T>(string name, Transform parent) where T : Component, new() {
		return Make(name, parent).AddComponent<T>();
	}

	static Sprite Sprite(string name) {
		return new Sprite { name = name };
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}
}
