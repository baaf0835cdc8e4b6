/*
 * Game-over popup. Show fills in the score and best, pops the content in, and plays a sound for a
 * new record. The buttons hand control back to GameManager to rate, go home or replay.
 */
using DevOne.Patterns;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameOverPanel : MonoBehaviour
{
    [SerializeField] private Button rateButton;
    [SerializeField] private Button homeButton;
    [SerializeField] private Button replayButton;
    [SerializeField] private Transform content;
    [SerializeField] private Text scoreText;
    [SerializeField] private Text bestScoreText;
    [SerializeField] private GameObject newBest;

    void Awake()
    {
        // Listeners are added once in Awake, so Show can run many times without stacking handlers.
        rateButton.onClick.AddListener(OnRateButtonClicked);
        homeButton.onClick.AddListener(OnHomeButtonClicked);
        replayButton.onClick.AddListener(OnReplayButtonClicked);
    }

    public void Show(int score, int best, bool isNewBest)
    {
        // Resetting the scale to zero makes every Show replay a 0.2-second bounce to full size.
        content.localScale = Vector3.zero;
        content.DOScale(1, 0.2f).SetEase(Ease.InOutBounce).Play().OnComplete(() =>
        {
            // The Best sound plays only for a new record, and only after the scale tween has
            // finished.
            if (isNewBest)
            {
                SoundManager.Instance.PlayOneShot("Best", 1);
            }
        });

        gameObject.SetActive(true);
        scoreText.text = score.ToString();
        bestScoreText.text = "Best: " + best;
        newBest.SetActive(isNewBest);
    }

    private void OnRateButtonClicked()
    {
        GameManager.Instance.ShowRate();
    }

    private void OnHomeButtonClicked()
    {
        // The panel is hidden before GoHome, so the home screen does not open with it still
        // showing.
        gameObject.SetActive(false);
        GameManager.Instance.GoHome();
    }

    private void OnReplayButtonClicked()
    {
        gameObject.SetActive(false);
        GameManager.Instance.ReplayGame();
    }
}
