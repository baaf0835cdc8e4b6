/*
 * Drives a looping decorative preview in which a ball hops between two hoops. Awake places the
 * ball on the left hoop's dock point, strips both hoops' colliders, and builds one DOTween
 * sequence: wait, jump right, wait, jump left. OnEnable then applies the ease and endless yoyo
 * looping and plays that sequence, so Awake must have built it first. SetSkin swaps the model
 * shown under the holder.
 */
using DG.Tweening;
using UnityEngine;

public class DecoratorScene : MonoBehaviour
{
  [SerializeField]
  private HoopController leftHoop;
  [SerializeField]
  private HoopController rightHoop;
  [SerializeField]
  private Transform ball;
  [SerializeField]
  private Transform modelHodler;

  private bool isLeft;
  Sequence sequence;

  [SerializeField]
  [Range(0.0f, 2.0f)]
  private float DelayWaitBallTime = 0.35f;
  [SerializeField]
  [Range(0.0f, 2.0f)]
  private float JumpTime = 1.0f;
  [SerializeField]
  [Range(5.0f, 20.0f)]
  private float JumpPower = 10.0f;
  [SerializeField]
  Ease jumpEase;

  private void Awake()
  {
    ball.position = leftHoop.stableDockPosition.position;
    leftHoop.RemoveAllCollider();
    rightHoop.RemoveAllCollider();
    leftHoop.SetIsCurrentColor(false);
    rightHoop.SetIsCurrentColor(false);

    //Init Sequence
    sequence = DOTween.Sequence();
    // Dock positions are read once here, so moving a hoop later leaves the path unchanged. With
    // defaults, one forward pass lasts 2 × (0.35 + 1.0) = 2.7 seconds.
    sequence.AppendInterval(DelayWaitBallTime).
      Append(ball.transform.DOJump(rightHoop.stableDockPosition.position, JumpPower, 1, JumpTime)).
      OnStepComplete(OnStep).
      AppendInterval(DelayWaitBallTime).
      Append(ball.transform.DOJump(leftHoop.stableDockPosition.position, JumpPower, 1, JumpTime)).OnStepComplete(OnStep);

  }

  private void OnStep()
  {
 
  }

  public void SetSkin(BallSkin skin)
  {
    // Only the first child is removed, and DestroyImmediate drops it before the new model is
    // parented.
    if (modelHodler.childCount > 0 && modelHodler.GetChild(0) != null)
    {
      DestroyImmediate(modelHodler.GetChild(0).gameObject);
    }
    var newSkin = Instantiate(skin.model, modelHodler);
    newSkin.transform.localPosition = Vector3.zero;
    newSkin.layer = LayerMask.NameToLayer("Decorator");

  }



  private void OnEnable()
  {
    // The -1 loop count with Yoyo plays the sequence forward, then backward, without end. Every
    // enable re-applies these settings and calls Play.
    sequence.SetEase(jumpEase).SetLoops(-1, LoopType.Yoyo).Play();
  }
}
