/*
 * Runs each round of the game. At startup it creates one ball and keeps it for every round.
 * InitGame places that ball and a first pooled hoop at hoopStartPos. GameOver, GoHome and
 * ReplayGame end a round through ClearForNewGame. isGameOver is the shared flag: ClearForNewGame
 * sets it and InitGame clears it, so GameOver acts at most once per round. Coins are kept in
 * PlayerPrefs, and the high score goes through ScoreController.
 */
using System;
using DG.Tweening;
using DevOne.Patterns;
using UnityEngine;
using UnityEngine.Advertisements;

[ScriptOrder(-100)]
public class GameManager : Singleton<GameManager>
{
    /// <summary>
    /// Starts with an empty delegate, so Invoke works even when nothing has subscribed.
    /// </summary>
    public event Action<int> OnCoinChanged = delegate { };

    public int Coin
    {
        // Every read goes to PlayerPrefs, so the value survives between sessions; a missing key
        // reads as 0.
        get => PlayerPrefs.GetInt("Coin_Key", 0);
        set
        {
            PlayerPrefs.SetInt("Coin_Key", value);
            // Listeners get the new value only after it has been stored.
            OnCoinChanged.Invoke(value);
        }
    }

    public float Timescale;
    public bool play = true;
    bool isGameOver;
    [SerializeField] GameObject ballPrefab;
    [SerializeField] ProjectileTrajectoryController projectileController;
    HoopController currentHoop;

    BallController ballController;
    public Transform hoopStartPos;
    public UiController uiController;
    [SerializeField] DecoratorScene decoratorScene;
    int gameOverCount = 0;

    public override void InitInAwake()
    {
        uiController = FindObjectOfType<UiController>();

        // The ball is created once here and reused by every round; it stays hidden until InitGame
        // enables it.
        var ball = Instantiate(ballPrefab);

        ballController = ball.GetComponent<BallController>();
        ball.SetActive(false);

        var selectedBall = BallManager.Instance.GetCurrentBallSkin();
        // Must come after ballController is assigned, because SetSkin calls into it.
        SetSkin(selectedBall);
    }

    public void SetSkin(BallSkin skin)
    {
        ballController.setSkin(skin);
        decoratorScene.SetSkin(skin);
    }

    void Update()
    {
        // Copied every frame, so this public field shows the live scale, including the 0 set by
        // PauseGame.
        Timescale = Time.timeScale;
    }

    public void InitGame()
    {
        ScoreController.Instance.Score = 0;
        // Clearing the flag re-arms GameOver for the new round.
        isGameOver = false;
        play = true;
        // Callers disable all hoops before this, so GetHoop reuses the first pooled instance
        // instead of growing the pool.
        currentHoop = HoopPoolingManager.Instance.GetHoop(HoopType.Nomarl);
        currentHoop.transform.position = hoopStartPos.position;
        currentHoop.transform.localRotation = Quaternion.identity;

        ballController.gameObject.SetActive(true);
        ballController.Reset();
        ballController.transform.position = hoopStartPos.position;
        ballController.Setup(projectileController);
        LinePath.Instance.Hide();
        uiController.ShowHandTutorial(true);

        uiController.music.IsOn = false;

        decoratorScene.gameObject.SetActive(false);
    }

    public void PauseGame()
    {
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        // Always sets 1, not whatever scale was active before PauseGame.
        Time.timeScale = 1;
    }

    public void GoHome()
    {
        ClearForNewGame();

        if (ballController)
        {
            ballController.gameObject.SetActive(false);
        }

        uiController.ShowMainUI();
        HoopPoolingManager.Instance.DisableAllHoop();
        GameSkinManager.Instance.RandomSkyColor();
        uiController.ShowHandTutorial(false);
        uiController.music.IsOn = SoundManager.Instance.IsOn;
        CameraController.Instance.ResetPosition();
        decoratorScene.gameObject.SetActive(true);
    }

    public void ShowRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    [SerializeField] string iOSAppID = string.Empty;

    public void ReplayGame()
    {
        // Hides the ball and sets isGameOver; InitGame then clears the flag and re-enables the
        // ball.
        ClearForNewGame();
        HoopPoolingManager.Instance.DisableAllHoop();
        GameManager.Instance.InitGame();
        // The camera and walls are given the ball only after InitGame has moved it to the start
        // position.
        CameraController.Instance.Follow(ballController.transform);
        WallsController.Instance.MoveTo(ballController);
        GameSkinManager.Instance.RandomSkyColor();
    }

    internal void GameOver()
    {
        // ClearForNewGame sets isGameOver, so repeated calls in the same round do nothing until
        // InitGame clears it.
        if (!isGameOver)
        {
            ClearForNewGame();

            var score = ScoreController.Instance.Score;
            var best = ScoreController.Instance.GetHighScore();
            var isNewBest = false;
            // Example: score 12 against best 9 stores 12 and flags a new best. Score 9 against
            // best 9 does not.
            if (score > best)
            {
                ScoreController.Instance.SetHighScore(score);
                isNewBest = true;
                best = score;
            }

            // The panel opens 0.5 seconds later, with the score, best and flag taken at this
            // moment.
            this.Schedule(() => { uiController.gameOverPanel.Show(score, best, isNewBest); }, 0.5f);
            SoundManager.Instance.PlayOneShot("Lose", 1);
            // Posts best, which already equals the score when the record was beaten.
            PlayFabController.Instance.PostHighScore(best);

            gameOverCount++;
            // gameOverCount only grows while this object lives, so the video shows on the 3rd,
            // 5th, 7th and each later odd game over.
            if (gameOverCount >= 3 && gameOverCount % 2 == 1)
            {
                Advertisement.Show("video");
            }
        }
    }

    void ClearForNewGame()
    {
        LinePath.Instance.Hide();
        ballController.gameObject.SetActive(false);
        CameraController.Instance.UnFollow();
        // GoHome and ReplayGame also set this flag, through this method.
        isGameOver = true;
    }
}
