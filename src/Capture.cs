/*
 * On each press of CapKey, saves a screenshot named by Time.time in SavePath; it survives scene
 * loads.
 */
using UnityEngine;

public class Capture : MonoBehaviour
{
    public string SavePath; //图片的储存位置  
    public KeyCode CapKey = KeyCode.Space; //截屏的按键  

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (Input.GetKeyDown(CapKey))
        {
            string fullName = System.IO.Path.Combine(SavePath, Time.time + ".png");
            Application.CaptureScreenshot(fullName);
        }
    }
}
