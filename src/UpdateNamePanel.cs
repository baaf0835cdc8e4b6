/*
 * Lets the player submit a new display name through PlayFabController and reacts to its success
 * and failure events. Button listeners are wired in Awake, and the controller events are
 * subscribed in Start and removed in OnDestroy. The isUpdating flag blocks repeat submissions
 * until a result arrives.
 */
using DevOne.Patterns;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UpdateNamePanel : MonoBehaviour
{
    public Transform content;
    public InputField nameInputFiel;
    public Button closeButton;
    public Button updateNameButton;
    public Text warningText;

    private bool isUpdating;
    void Awake()
    {
        closeButton.onClick.AddListener(OnCloseButtonClicked);
        updateNameButton.onClick.AddListener(OnUpdateButtonClicked);
    }
    // Use this for initialization
    void Start()
    {
        PlayFabController.Instance.OnUpdateNameSuccess += Instance_OnUpdateNameSuccess;
        PlayFabController.Instance.OnUpdateNameFail += Instance_OnUpdateNameFail;
    }

    public void Show()
    {
        // Scale is zeroed before activation so the content grows from nothing over 0.25 seconds
        // instead of appearing at full size first.
        content.localScale = Vector3.zero;
        gameObject.SetActive(true);
        content.DOScale(1, 0.25f).SetEase(Ease.InOutBounce).Play();
    }

    private void Instance_OnUpdateNameFail()
    {
        isUpdating = false;
        warningText.text = "Fail update your name at this time!";
    }

    /// <summary>
    /// On success, closes this panel, opens the leaderboard and requests fresh leaderboard data.
    /// </summary>
    private void Instance_OnUpdateNameSuccess(string obj)
    {
        isUpdating = false;
        Hide();
        UiController.Instance.leaderBoardPanel.Show();
        PlayFabController.Instance.RequestLeaderBoard();
    }

    private void OnUpdateButtonClicked()
    {
        // Ignores clicks while a request is pending; its success or failure clears this flag.
        if (isUpdating)
            return;

        // Names shorter than three characters, such as "Al", are ignored without any warning.
        if (nameInputFiel.text.Length >= 3)
        {
            isUpdating = true;
            PlayFabController.Instance.UpdateNamePlayer(nameInputFiel.text);
        }
    }

    private void OnCloseButtonClicked()
    {
        Hide();
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Unsubscribes so the controller no longer calls handlers on a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        PlayFabController.Instance.OnUpdateNameSuccess -= Instance_OnUpdateNameSuccess;
        PlayFabController.Instance.OnUpdateNameFail -= Instance_OnUpdateNameFail;
    }
}
