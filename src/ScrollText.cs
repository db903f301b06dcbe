/*
 * Once at start, posts a request to a server script, splits the reply on semicolons and shows the
 * first piece in the linked Text, while this object slides left every frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScrollText : MonoBehaviour
{
    public Text durummesajı;
    public string[] durumlar;
    public string Sunucu = "203.0.113.10";

    void Start()
    {
        StartCoroutine(verilericek());

    }

    public IEnumerator verilericek()
    {

        //Veri gönderme 
        WWWForm form = new WWWForm();


        form.AddField("komut", "verialma");



        string phpyolu = "http://" + Sunucu + "/game/altyazim.php";
        WWW www = new WWW(phpyolu, form);
        yield return www;

        // Even an empty reply gives one element, so index 0 exists.
        durumlar = System.Text.RegularExpressions.Regex.Split(www.text, ";"); //burda veritabanından gelen veriyi ; karakterine göre ayırıyorum.

        durummesajı.GetComponent<Text>().text = durumlar[0];

    }

    void Update()
    {
        // Scaling by deltaTime gives 150 units per second at any frame rate; at 60 fps each frame
        // moves 2.5 units.
        transform.localPosition -= new Vector3(150, 0, 0) * Time.deltaTime;
    }
}
