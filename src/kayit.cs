/*
 * Registers or logs in a player through a PHP endpoint and checks that the internet is reachable.
 * Start probes the connection with a TCP connect. The register button copies both input fields and
 * starts giris, which sends them as a URL-encoded JSON query and acts on the "login" result:
 * success saves the name and loads scene 0, and failure shows a mismatch text.
 */
using System;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class kayit : MonoBehaviour
{
    public InputField isimal;
    public InputField mailal;
    public Canvas RegisterCanvas;
    public Canvas NoConnect;
    private string isim;
    private string mail;
    public Text Uyusmuyor;
    /// <summary>
    /// Lets WebControl load scene 1 at most once.
    /// </summary>
    bool NetVar;
    public string Sunucu = "203.0.113.10";
    public string BaglantiKontrol = "www.google.com.tr";

 
    void Start()
    {
        WebControl();
        // Set only after the first WebControl call, so the check in Start never loads scene 1; a
        // later WebControl call loads it once.
        NetVar = true;
    }

    public void butonlarkayit()
    {
        isim = isimal.text;
        mail = mailal.text;
        StartCoroutine(giris());

    }

    /// <summary>
    /// Escapes backslashes before quotes so that the added escapes are not doubled, then
    /// URL-encodes the result. For example, a"b becomes a\"b before encoding. Null or empty input
    /// gives an empty string.
    /// </summary>
    static string JsonParam(string value)
    {
        if (string.IsNullOrEmpty(value))
            return string.Empty;
        return WWW.EscapeURL(value.Replace("\\", "\\\\").Replace("\"", "\\\""));
    }

    IEnumerator giris()
    {

        // The mail field is sent as the password value.
        WWW w = new WWW("http://" + Sunucu + "/indexyeni.php?json={%22islem%22:%22login%22,%22username%22:%22" + JsonParam(isim) + "%22,%22password%22:%22" + JsonParam(mail) + "%22}");

        yield return w;

        if (w.error == null || w.error == string.Empty)
        {
            SimpleJSON.JSONNode N = SimpleJSON.JSON.Parse(w.text);

            // Only "register", "true" and "false" are handled. Any other value, or a request
            // error, leaves the screen unchanged.
            string result = N["results"][0]["login"].Value;

            if (result == "register")
            {
                PlayerPrefs.SetInt("girissayisi", 1);
                PlayerPrefs.SetString("Username", isimal.text);
                SceneManager.LoadScene(0);

            }
            if (result == "true")
            {
                PlayerPrefs.SetInt("girissayisi", 1);
                PlayerPrefs.SetString("Username", isimal.text);
                SceneManager.LoadScene(0);
            }
            if (result == "false")
            {
                Uyusmuyor.gameObject.SetActive(true);
            }

        }

    }

    public void WebControl()
    {

        try
        {
            // A successful connect on port 80 counts as online. Any exception switches to the
            // no-connection canvas.
            TcpClient clnt = new TcpClient(BaglantiKontrol, 80);

            clnt.Close();
            if (NetVar)
            {
                SceneManager.LoadScene(1);
                NetVar = false;
            }

        }
        catch (Exception)
        {
            NoConnect.gameObject.SetActive(true);
            RegisterCanvas.gameObject.SetActive(false);
        }
    }
}
