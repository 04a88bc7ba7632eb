/*
 * Saves a PNG whenever the key, G by default, is pressed. The file is named from the product name,
 * the screen size, such as 1920X1080, and a PlayerPrefs counter under "number" that rises by one
 * per shot.
 */
using UnityEngine;

public class takeScreenShot : MonoBehaviour
{
public KeyCode key = KeyCode.G; 
  private string resolution;
 void Start () {
  }
  // Update is called once per frame
  void Update () {
   if (Input.GetKeyDown (key)) {
    resolution = Screen.width + "X" + Screen.height;

    ScreenCapture.CaptureScreenshot (Application. productName + "_ScreenShot-" + resolution + "-" + PlayerPrefs.GetInt("number",0) + ".png", 1);
    PlayerPrefs.SetInt("number",PlayerPrefs.GetInt("number",0)+1);
    
    
   }
  }
}
