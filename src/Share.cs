using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class Share : MonoBehaviour
{
    string subject = "Bil Kazan";
    string body = "Benim skorumu geçebilir misin :) https://play.google.com/store/apps/details?id=com.example.bilkazan";
    public void OnAndroidTextSharingClick()
    {

        StartCoroutine(ShareAndroidText());
    }
    /// <summary>
    /// Built entirely on Android Java interop, so it only works in an Android player.
    /// </summary>
    private IEnumerator ShareAndroidText()
    {
        //WaitForEndOfFrame to ensure that the screen has rendered
        yield return new WaitForEndOfFrame();

        //Texture2D.ReadPixels to take a screenshot and store it in a Texture2D variable
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        // Captures the full screen into the texture. This must come after the frame has rendered,
        // which is why the coroutine waits first.
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
        //Specify the image destination
        byte[] dataToSave = screenTexture.EncodeToPNG();
        // The PNG bytes are already encoded, so the texture can be freed before the file is
        // written.
        Destroy(screenTexture);
        // The file name has one-second resolution, so two shares within the same second write to
        // the same file.
        string destination = Path.Combine(Application.persistentDataPath, DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");

        //Write the image to persistent data path
        File.WriteAllBytes(destination, dataToSave);

        //Create Intent
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        //Specify its action
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        //Specify the image to share (the Uri to it)
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

        //Add text to the intent
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), body);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        //Set the type to image
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        // The second setType replaces the first, so the intent carries the type image/png.
        intentObject.Call<AndroidJavaObject>("setType", "image/png");

        //Start the Activity through UnityPlayer.currentActivity
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        // Wrapping the intent in a chooser makes the user pick the target app each time; "Share"
        // is the chooser's title.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share");
        currentActivity.Call("startActivity", jChooser);
    }
}
