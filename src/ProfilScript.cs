/*
 * Fills the profile panel: Siralama shows the saved name, score and joker counts from PlayerPrefs
 * at once and starts two coroutines that post to the server. Each coroutine waits for its reply,
 * splits it on semicolons and shows the first field, total players in one case and the player's
 * rank in the other.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ProfilScript : MonoBehaviour
{
    public Text ToplamKullanıcıSayisi;
    public Text SıraText;
    public Text Score;
    public string[] Sıra;
    public string[] sıra1;
    public Text Username;
    public Text ElmasSayisi, YüzdeElliSayisi, ikiKatSayisi, ZamanDurdurSayisi;
    /// <summary>
    /// Server host used to build both request URLs, sent over plain HTTP.
    /// </summary>
    public string Sunucu = "203.0.113.10";

    void Start()
    {
        Username.GetComponent<Text>().text = PlayerPrefs.GetString("Username");

    }

    public void Siralama()
    {
        Username.GetComponent<Text>().text = PlayerPrefs.GetString("Username");

        StartCoroutine(ToplamKisiSayisi());
        StartCoroutine(kacincisirada());
        // Concatenating with an empty string turns the integer into text; a missing key shows 0.
        Score.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("UserScore");
        ElmasSayisi.GetComponent<Text>().text = PlayerPrefs.GetInt("ElmasJokeri") + " tane";
        ikiKatSayisi.GetComponent<Text>().text = PlayerPrefs.GetInt("İkiKatPuanJokeri")+ " tane";
        ZamanDurdurSayisi.GetComponent<Text>().text = PlayerPrefs.GetInt("ZamanDurdurJokeri") + " tane";
        YüzdeElliSayisi.GetComponent<Text>().text = PlayerPrefs.GetInt("YüzdeEliiJoker")+ " tane";
    }

    public IEnumerator ToplamKisiSayisi()
    {

        //Veri gönderme 
        WWWForm form = new WWWForm();


        form.AddField("komut", "verialma");

        string phpyolu = "http://" + Sunucu + "/game/kackisivar.php";
        WWW www = new WWW(phpyolu, form);

        yield return www;



        // Regex.Split always returns at least one element, so an empty reply shows an empty count
        // instead of failing at index 0.
        Sıra = System.Text.RegularExpressions.Regex.Split(www.text, ";"); //burda veritabanından gelen veriyi ; karakterine göre ayırıyorum.
        ToplamKullanıcıSayisi.GetComponent<Text>().text = "Toplam Oyuncu Sayisi: " + Sıra[0];//ilkini de text text larına verdim.




    }

    public IEnumerator kacincisirada()
    {

        //Veri gönderme 
        WWWForm form = new WWWForm();


        form.AddField("komut", "verialma");
        // EscapeURL encodes the username so spaces or symbols do not break the query string.
        string phpyolu = "http://" + Sunucu + "/game/deneme.php?name=" + WWW.EscapeURL(PlayerPrefs.GetString("Username"));//php dosyamdaki name değerini göndermek için ;)
        WWW www = new WWW(phpyolu, form);

        yield return www;

     

        sıra1 = System.Text.RegularExpressions.Regex.Split(www.text, ";");//burda veritabanından gelen veriyi ; karakterine göre ayırıyorum.

        SıraText.GetComponent<Text>().text = "Sizim Sıranız :  " + sıra1[0];//ilkini de text text nına verdim.

    }
}
