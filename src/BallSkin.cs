using UnityEngine;

[CreateAssetMenu(fileName = "ballSkin", menuName = "DevOne/BallSkin")]
public class BallSkin : ScriptableObject
{
    public GameObject model;
    public int price;
}
