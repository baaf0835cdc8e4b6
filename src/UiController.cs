/*
 * Drives the game's HUD and menu as a singleton. InitInAwake subscribes to score and coin change
 * events, records where the top panel is shown, parks it one panel height higher, and wires the
 * buttons. Play hides the main menu, starts the game through GameManager and slides the top panel
 * in. ShowMainUI snaps the panel back to its hidden spot, so the next Play slides it in again.
 * OnDestroy removes the two event subscriptions.
 */
using System;
using DevOne.Patterns;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UiController : Singleton<UiController>
{
    [SerializeField] private Text scoreText;
    [SerializeField] private Text coinText;
    [SerializeField] private Button pauseButton;
    [SerializeField] private Button leaderboardButton;
    [SerializeField] private Button soundButton;
    [SerializeField] private Button shopButton;
    [SerializeField] private Button likeButton;
    [SerializeField] private Button playButton;
    [SerializeField] private Button moreGameButton;
    [SerializeField] private RectTransform topPanelRect;
    [SerializeField] private RectTransform mainUI;

    private Vector3 hideTopPanelPos;
    private Vector3 appearTopPanelPos;
    [SerializeField] private PausePanel pausePanel;
    public GameOverPanel gameOverPanel;
    [SerializeField] private Sprite soundOnSprite;
    [SerializeField] private Sprite soundOffSprite;
    [SerializeField] private GameObject HandIcon;
    [SerializeField] private DOTweenAnimation tweenStar;

    public MusicBackgroundController music;
    public ShopBallPanel shopPanel;
    public UpdateNamePanel namePanel;
    public LeaderBoardPanel leaderBoardPanel;

    public override void InitInAwake()
    {
        ScoreController.Instance.OnScoreChanged += Instance_OnScoreChanged;
        // The shown position must be read before the panel is moved below, or it would be lost.
        appearTopPanelPos = topPanelRect.position;
        // Offsets by the panel height. For example, with y = 1000 and sizeDelta.y = 150, the
        // hidden y is 1150.
        hideTopPanelPos = topPanelRect.position + new Vector3(0, topPanelRect.sizeDelta.y);
        topPanelRect.position = hideTopPanelPos;

        playButton.onClick.AddListener(OnPlayButtonClicked);
        pauseButton.onClick.AddListener(OnPauseButtonClicked);
        soundButton.onClick.AddListener(OnSoundButtonClicked);
        shopButton.onClick.AddListener(OnShopButtonClicked);

        // Sets the sound icon from the stored on/off state at startup.
        soundButton.GetComponent<Image>().sprite = SoundManager.Instance.IsOn ? soundOnSprite : soundOffSprite;
        leaderboardButton.onClick.AddListener(OnLeaderBoardClicked);

        ShowHandTutorial(false);

        // Seeds the label with the current coin total before the change handler is attached.
        coinText.text = GameManager.Instance.Coin.ToString();
        GameManager.Instance.OnCoinChanged += Instance_OnCoinChanged;

        // Makes the background music flag match the sound setting.
        music.IsOn = SoundManager.Instance.IsOn;
        // Adds between 10 and 49 coins, because the integer Range upper bound is exclusive. It
        // runs after the coin handler is subscribed, so any change event it raises updates the
        // label and the star tween.
        GameManager.Instance.Coin += UnityEngine.Random.Range(10, 50);
    }

    private void OnShopButtonClicked()
    {
        shopPanel.Show();
    }

    private void Instance_OnCoinChanged(int coin)
    {
        coinText.text = coin.ToString();
        // Replays the star tween on every coin change.
        tweenStar.DORestart();
    }

    private void OnLeaderBoardClicked()
    {
        // Until the display-name fetch has finished, the click does nothing.
        if (PlayFabController.Instance.IsGetDisplayNameDone)
        {
            // A null or empty name opens the name panel. Otherwise the leaderboard is requested
            // and its panel shown.
            if (PlayFabController.Instance.CurrentPlayerName != null && PlayFabController.Instance.CurrentPlayerName.Length > 0)
            {
                PlayFabController.Instance.RequestLeaderBoard();
                leaderBoardPanel.Show();
            }
            else
            {
                namePanel.Show();
            }
        }
    }

    private void OnSoundButtonClicked()
    {
        // Toggles the setting first, so the icon below reflects the new state.
        SoundManager.Instance.IsOn = !SoundManager.Instance.IsOn;
        soundButton.GetComponent<Image>().sprite = SoundManager.Instance.IsOn ? soundOnSprite : soundOffSprite;
    }

    private void OnPauseButtonClicked()
    {
        pausePanel.Show();
        GameManager.Instance.PauseGame();
    }

    public void OnPlayButtonClicked()
    {
        // Hides the menu, starts the game, then slides the top panel in over 0.5 seconds with
        // InOutSine.
        mainUI.gameObject.SetActive(false);
        GameManager.Instance.InitGame();
        ShowTopPanel();
    }

    private void Instance_OnScoreChanged(int obj)
    {
        scoreText.text = obj.ToString();
    }

    private void ShowTopPanel()
    {
        topPanelRect.DOMove(appearTopPanelPos, 0.5f).SetEase(Ease.InOutSine).Play();
    }

    public void ShowMainUI()
    {
        // Jumps to the hidden spot without a tween, so the next ShowTopPanel slides down from
        // above.
        topPanelRect.position = hideTopPanelPos;
        mainUI.gameObject.SetActive(true);
    }

    public void ShowHandTutorial(bool isShow)
    {
        HandIcon.SetActive(isShow);
    }

    private void OnDestroy()
    {
        // Unsubscribes only while the score controller instance still evaluates true.
        if (ScoreController.Instance)
        {
            ScoreController.Instance.OnScoreChanged -= Instance_OnScoreChanged;
        }

        GameManager.Instance.OnCoinChanged -= Instance_OnCoinChanged;
    }
}
