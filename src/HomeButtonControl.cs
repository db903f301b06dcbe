/*
 * Drives the main menu: each public method is a button handler that plays the click sound, then
 * shows or hides a panel by firing an Animator trigger or activating an object. While a panel is
 * open the main canvas's GraphicRaycaster is turned off, so the menu behind it cannot be clicked,
 * and the panel's close handler turns it back on. On start it applies the saved volumes and name,
 * seeds default PlayerPrefs on a first run, and probes a host on port 80. The play handlers store
 * the chosen question count and switch from the Home object to the Game object, and the profile
 * and multiplayer panels refresh ProfilScript before opening.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Net.Sockets;
using UnityEngine.UI;

public class HomeButtonControl : MonoBehaviour
{
    public Animator LeaderBoard;
    public Canvas MainCanvas;
    public Animator ShopAnim;
    public Animator ExitAnim;
    public Animator AyarAnim;
    public Animator ProfAnim;
    public Animator MultiAnim;
    public AudioSource ThemeMusic;
    public AudioSource Click;
    public GameObject PlayCanvas;
    public Canvas RegisterCan;
    public Canvas LoadCanvas;
    public Canvas NoConnect;
    public Text UserName;
    /// <summary>
    /// Stays false until Start has finished its own WebControl call, and only a true value lets a
    /// successful check reload scene 0.
    /// </summary>
    bool NetVar;
    public GameObject Home;
    public GameObject Game;
    public GameObject ElmasJokeri;
    public GameObject ZamanDurdur;
    public GameObject Ikikat;
    public GameObject YuzdeElli;
    /// <summary>
    /// Host dialed on port 80 by WebControl; only whether the connect succeeds matters, nothing is
    /// sent or read.
    /// </summary>
    public string BaglantiKontrol = "www.google.com.tr";
    void Start()
    {
       //ekran
        Screen.SetResolution(854, 480, true);
       //ses
        ThemeMusic.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicSound", 1);
        // Both volumes default to 1, full volume, when no value has been saved yet, as on the very
        // first launch.
        Click.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundFX", 1);
        UserName.GetComponent<Text>().text = PlayerPrefs.GetString("Username");
        // A stored count of 0, which is also what a missing key returns, counts as a first run: it
        // loads scene 1 and writes zero scores, full volumes and five of each joker.
        if (PlayerPrefs.GetInt("girissayisi") == 0)
        {

            // SceneManager.LoadScene takes effect on the next frame, so the lines below still run
            // against this scene's objects.
            SceneManager.LoadScene(1);
            RegisterCan.gameObject.SetActive(true);

            PlayerPrefs.SetInt("GameScore", 0);
            PlayerPrefs.SetInt("UserScore", 0);
            // These joker keys must match the keys ProfilScript reads exactly, or the profile
            // shows 0 for that joker.
            PlayerPrefs.SetInt("YüzdeEliiJoker", 5);
           
            PlayerPrefs.SetFloat("MusicSound", 1);
            PlayerPrefs.SetFloat("SoundFX", 1);

            PlayerPrefs.SetInt("İkiKatPuanJokeri", 5);
            PlayerPrefs.SetInt("ElmasJokeri", 5);
            PlayerPrefs.SetInt("ZamanDurdurJokeri", 5);
          
    
        }
        // NetVar is still false here, so a working connection does not reload the scene during
        // startup, and a failed one swaps in the no-connection canvas.
        WebControl();
        NetVar = true;
    }

    /// <summary>
    ///  oyna butonuna tıklandığında, soru sayısını seçeceğimiz ekranı açıyor.
    /// </summary>
    public void Oyna()
    {
        Click.Play();
        PlayCanvas.gameObject.SetActive(true);
        // Blocks clicks on the main menu while the question-count panel is open; Oynama restores
        // them.
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = false;

    }
    /// <summary>
    ///  soru sayısını seçeceğimiz ekranı kapatıyor
    /// </summary>
	public void Oynama()
    {
        Click.Play();
        PlayCanvas.gameObject.SetActive(false);
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = true;

    }
    /// <summary>
    /// 10 soruluk oyun başlıyor
    /// </summary>
    public void ten()
    {    
        Click.Play();
        LoadCanvas.gameObject.SetActive(true);
        // Save writes PlayerPrefs to disk right away instead of waiting for the application to
        // quit; twenty and thirty differ from this handler only in the stored count.
        PlayerPrefs.SetInt("SoruSayisi", 10);
        PlayerPrefs.Save();
        Home.gameObject.SetActive(false);
        Game.gameObject.SetActive(true);
    }
    /// <summary>
    /// 20 soruluk oyun başlıyor
    /// </summary>
    public void twenty()
    {
        Click.Play();
        LoadCanvas.gameObject.SetActive(true);
        PlayerPrefs.SetInt("SoruSayisi", 20);
        PlayerPrefs.Save();
        Home.gameObject.SetActive(false);
        Game.gameObject.SetActive(true);
    }
    /// <summary>
    /// 30 soruluk oyun başlıyor
    /// </summary>
    public void thirty()
    {
        Click.Play();
        LoadCanvas.gameObject.SetActive(true);
        PlayerPrefs.SetInt("SoruSayisi", 30);
        PlayerPrefs.Save();
        Home.gameObject.SetActive(false);
        Game.gameObject.SetActive(true);
    }
    /// <summary>
    /// Ayarları yapacak ekranı açıyor
    /// </summary>
    public void Settings()
    {
        Click.Play();
        // Trigger names must match the Animator's transitions; every open trigger ends in Gel and
        // its matching close trigger in Git.
        AyarAnim.SetTrigger("AyarGel");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = false;

    }
    /// <summary>
    /// Ayarları kapatıyor
    /// </summary>
    public void SettingsExit()
    {

    
        Click.Play();
        AyarAnim.SetTrigger("AyarGit");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = true;

    }
    /// <summary>
    /// Çıkış ekranını açıyor
    /// </summary>
    public void Exit()
    {
        
        Click.Play();
        ExitAnim.SetTrigger("ExitGel");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = false;


    }
    /// <summary>
    ///  Oyunu Kapatıyor
    /// </summary>
    public void YesExit()
    {
      Click.Play();
        Application.Quit();
    }
    /// <summary>
    /// Çıkış ekranını kapatıyor.
    /// </summary>
    public void NoExit()
    {
        Click.Play();
        ExitAnim.SetTrigger("ExitGit");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = true;

    }
    /// <summary>
    /// Liderlik sıralaması ekranını açıyor
    /// </summary>
    public void LeaderBoards()
    {
        Click.Play();
        // Refreshes the board through the lider component on the main camera before the panel
        // animates in; if the camera has no such component, GetComponent returns null and this
        // line throws.
        Camera.main.GetComponent<lider>().Liderleer();
        LeaderBoard.SetTrigger("LiderGel");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = false;

    }
    /// <summary>
    /// Liderlik sıralaması ekranını kapatıyor
    /// </summary>
    public void LeaderBoardsExit()
    {
        Click.Play();
        LeaderBoard.SetTrigger("LiderGit");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = true;

    }
    /// <summary>
    /// Magaza buttonu.
    /// </summary>
    public void Shop()
    {
        Click.Play();
        ShopAnim.SetTrigger("ShopGel");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = false;

    }
    /// <summary>
    /// Magaza Canvasını kapatıyor.
    /// </summary>
    public void ShopExit()
    {
        Click.Play();
        ShopAnim.SetTrigger("ShopGit");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = true;

    }
    public void Profil()
    {
        // Refreshes the profile texts and starts their server requests; the replies arrive on
        // later frames, so the rank texts may show old values while the panel opens.
        gameObject.GetComponent<ProfilScript>().Siralama();

        Click.Play();
        ProfAnim.SetTrigger("ProfilGel");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = false;


    }
    /// <summary>
    /// Profil bilgilerinin bulundugu ekranı kapatıyor.
    /// </summary>
    public void ProfilExit()
    {
        Click.Play();
        ProfAnim.SetTrigger("ProfilGit");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = true;


    }
    /// <summary>
    /// MultiPleyer Açıyor ...
    /// </summary>
    public void MultiPlayer()
    {
        // Same refresh as Profil, so the name, score, joker counts and rank are current when the
        // multiplayer panel opens.
        gameObject.GetComponent<ProfilScript>().Siralama();

        Click.Play();
        MultiAnim.SetTrigger("MultiPlayerGel");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = false;



    }
    /// <summary>
    /// Multiplayeri kapatıyor.
    /// </summary>
    public void MultiPlayerExit()
    {
        Click.Play();
        MultiAnim.SetTrigger("MultiPlayerGit");
        MainCanvas.GetComponent<GraphicRaycaster>().enabled = true;


    }
    /// <summary>
    /// Facebook sayfasına yönlendiriyor.
    /// </summary>
   public void Face()
    {
        Click.Play();

        // Opens the page in the system browser and leaves the menu as it is.
        Application.OpenURL("https://www.facebook.com/example-studio/");
    }
    /// <summary>
    /// Twitter sayfasına yönlendiriyor.
    /// </summary>
    public void Twitter()
    {
        Click.Play();
        Application.OpenURL("http://www.twitter.com/example_studio");
    }
    /// <summary>
    /// İnternet bağlantısı kontrolü.
    /// </summary>
   public void WebControl()
    {
        try
        {
            // The TcpClient constructor connects synchronously, so this blocks until the connect
            // to port 80 succeeds or throws; closing at once means only reachability is tested.
            TcpClient tcp = new TcpClient(BaglantiKontrol, 80);
            tcp.Close();
            if (NetVar)
            {

                // Reloads the first scene once; clearing NetVar keeps later successful checks from
                // reloading it again.
                Application.LoadLevel(0);
                NetVar = false;
            }
        }
        catch (System.Exception)
        {
         
            // Any exception, including a failed name lookup, hides the main and register canvases
            // behind the no-connection canvas.
            NoConnect.gameObject.SetActive(true);
            MainCanvas.gameObject.SetActive(false);
            RegisterCan.gameObject.SetActive(false);
        }

    }

    #region Joker Button Change
    /// <summary>
    /// Each of these four handlers leaves exactly one joker object active and hides the other
    /// three.
    /// </summary>
    public void ElmasJoker()
    {
        ElmasJokeri.gameObject.SetActive(true);
        YuzdeElli.gameObject.SetActive(false);
        Ikikat.gameObject.SetActive(false);
        ZamanDurdur.gameObject.SetActive(false);
    }
    public void ZamanJoker()
    {
        ElmasJokeri.gameObject.SetActive(false);
        YuzdeElli.gameObject.SetActive(false);
        Ikikat.gameObject.SetActive(false);
        ZamanDurdur.gameObject.SetActive(true);
    }
    public void ikiKatJoker()
    {
        ElmasJokeri.gameObject.SetActive(false);
        YuzdeElli.gameObject.SetActive(false);
        Ikikat.gameObject.SetActive(true);
        ZamanDurdur.gameObject.SetActive(false);
    }
    public void YuzdeElliJoker()
    {

        ElmasJokeri.gameObject.SetActive(false);
        YuzdeElli.gameObject.SetActive(true);
        Ikikat.gameObject.SetActive(false);
        ZamanDurdur.gameObject.SetActive(false);
    }
    #endregion
}
