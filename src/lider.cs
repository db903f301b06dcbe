/*
 * Fetches the user list from the server and fills two Text columns with usernames and their
 * "deger" values, one entry per line so that the rows line up. Liderleer starts the request;
 * errors are only logged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using SimpleJSON;



public class lider : MonoBehaviour
{
    public Text kullanicilerigoster;
    public Text deger;
    public Text AltYazı;
    JSONArray arr; 
    public string Sunucu = "203.0.113.10";

    public void Liderleer()
    {
        
        StartCoroutine(gonderal());
    }

    IEnumerator gonderal()
    {

        WWW url = new WWW("http://" + Sunucu + "/indexyeni.php?json={%22islem%22:%22users%22}");

        yield return url;

        if (url.error == null || url.error == string.Empty)
        {

            JSONNode N = SimpleJSON.JSON.Parse(url.text);
            arr = N["users"].AsArray;
            // Cleared first, so repeated calls replace the lists instead of adding to them.
            kullanicilerigoster.text = string.Empty;
            deger.text = string.Empty;
            // Always reads exactly the first ten entries, whatever the array length.
            for (int i = 0; i < 10; i++)
            {
                kullanicilerigoster.text += N["users"][i]["username"].Value;
                deger.text += N["users"][i]["deger"].Value;
                deger.text += "\n";
                kullanicilerigoster.text += "\n";

            }

        }

        else
        {
            Debug.Log("server baglanma hatası");

        }
    }
}
