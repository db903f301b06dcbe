using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The game as the start joins it, against the server stand-in on 127.0.0.2; the engine's state is static,
// so the tests of this one class run one at a time.
public class OyunTests : IDisposable
{
    /// <summary>
    /// Kapali is an address where nothing listens on port 80 unless a test starts its own
    /// TcpListener there.
    /// </summary>
    const string Adres = "127.0.0.2", Kapali = "127.0.0.3";
    /// <summary>
    /// By score the table order is zeynep 1540, ayse 1250, can 300.
    /// </summary>
    static readonly string[] Oyuncular = { "ayse;ayse@example.com;1250", "zeynep;zeynep@example.com;1540", "can;can@example.com;300" };
    readonly StringWriter cikti = new StringWriter();
    Sunucu sunucu;

    public OyunTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Store.pays = false;
        // Captures Motor's printed changes and other console output so the tests can search it.
        Console.SetOut(cikti);
        SunucuBaslat(Oyuncular);
    }

    public void Dispose()
    {
        sunucu.Durdur();
        Directory.Delete(Application.persistentDataPath, true);
    }

    void SunucuBaslat(string[] oyuncular)
    {
        // The old server is closed before a new one with other players takes the same address.
        sunucu?.Durdur();
        sunucu = new Sunucu("http://" + Adres + ":80/", oyuncular, new[] { "Ilk haber", "Ikinci haber" });
        sunucu.Baslat();
    }

    static Motor Giris(string ad, string mail)
    {
        // The server and the connection check both use Adres, so the check reaches the Sunucu's
        // listener.
        var motor = new Motor(Adres, Adres);
        motor.Satir("isimal=" + ad);
        motor.Satir("mailal=" + mail);
        motor.Satir("kayit.butonlarkayit");
        return motor;
    }

    static string Yazi(Motor motor, string ad) => motor.Nesne(ad).GetComponent<Text>().text;
    static bool Gorunur(Motor motor, string ad) => motor.Nesne(ad).activeSelf;

    [Fact]
    public void IlkAcilis_VarsayilanlariKoyarVeKayitSahnesiniAcar_SonrakiAcilisMenuyu()
    {
        // The first launch ends in the registration scene, with kayit present and the default
        // prefs checked below.
        var motor = new Motor(Adres, Adres);
        Assert.NotNull(motor.Betik<kayit>());
        foreach (var joker in new[] { "ElmasJokeri", "ZamanDurdurJokeri", "İkiKatPuanJokeri", "YüzdeEliiJoker" })
            Assert.Equal(5, PlayerPrefs.GetInt(joker));
        Assert.Equal(0, PlayerPrefs.GetInt("UserScore"));
        Assert.Equal(1, PlayerPrefs.GetFloat("SoundFX"));

        // With girissayisi set, a second Motor opens the menu and shows the saved name and music
        // volume, while Click keeps the SoundFX default of 1.
        PlayerPrefs.SetInt("girissayisi", 1);
        PlayerPrefs.SetString("Username", "deniz");
        PlayerPrefs.SetFloat("MusicSound", 0.5f);
        motor = new Motor(Adres, Adres);
        Assert.Equal("deniz", Yazi(motor, "UserName"));
        Assert.Equal(0.5f, motor.Nesne("ThemeMusic").GetComponent<AudioSource>().volume);
        Assert.Equal(1, motor.Nesne("Click").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void Kayit_YeniAdiKaydederVeMenuyuAcar()
    {
        // deniz is not among the server's players, so the login becomes a registration; the name
        // is saved and the next launch opens the menu.
        var motor = Giris("deniz", "deniz@example.com");
        Assert.Equal("deniz", Yazi(motor, "UserName"));
        Assert.Equal("deniz", PlayerPrefs.GetString("Username"));
        Assert.Equal(1, PlayerPrefs.GetInt("girissayisi"));
        Assert.NotNull(new Motor(Adres, Adres).Betik<HomeButtonControl>());
    }

    [Fact]
    public void Giris_BilinenAdYanlisMailVeBosAlan()
    {
        var motor = Giris("ayse", "baska@example.com");
        Assert.True(Gorunur(motor, "Uyusmuyor"));
        // Hiding the warning by hand shows that the empty-mail attempt brings it back.
        motor.Nesne("Uyusmuyor").SetActive(false);
        motor.Satir("mailal=");
        motor.Satir("kayit.butonlarkayit");
        Assert.True(Gorunur(motor, "Uyusmuyor"));
        motor.Satir("mailal=ayse@example.com");
        motor.Satir("kayit.butonlarkayit");
        Assert.Equal("ayse", Yazi(motor, "UserName"));
    }

    [Fact]
    public void BaglantiYok_NoConnectGosterir_TekrarDenemeSahneyiYukler()
    {
        // Nothing listens on Kapali until TekrarDene starts this listener, and only around the
        // retry click, so both scenes open with NoConnect and only the retry gets through.
        var dinleyici = new TcpListener(IPAddress.Parse(Kapali), 80);
        var motor = new Motor(Adres, Kapali);
        void TekrarDene(string betik, string tuval)
        {
            Assert.True(Gorunur(motor, "NoConnect"));
            Assert.False(Gorunur(motor, tuval));
            dinleyici.Start();
            motor.Satir(betik + ".WebControl");
            dinleyici.Stop();
            Assert.False(Gorunur(motor, "NoConnect"));
            Assert.True(Gorunur(motor, tuval));
        }
        TekrarDene("kayit", "RegisterCanvas");
        motor.Satir("isimal=deniz");
        motor.Satir("mailal=deniz@example.com");
        // Registration itself goes to the Sunucu on Adres; the menu scene then finds no connection
        // again because the listener has been stopped.
        motor.Satir("kayit.butonlarkayit");
        TekrarDene("HomeButtonControl", "MainCanvas");
    }

    [Fact]
    public void MenuPanelleri_AcilipKapanir()
    {
        var motor = Giris("deniz", "deniz@example.com");
        var raycaster = motor.Nesne("MainCanvas").GetComponent<GraphicRaycaster>();
        // Each row holds the open and close buttons, the Animator object and the triggers they
        // set; an open panel turns the MainCanvas raycaster off until it is closed.
        foreach (var (ac, kapat, animator, gel, git) in new[] {
            ("Settings", "SettingsExit", "AyarAnim", "AyarGel", "AyarGit"),
            ("Exit", "NoExit", "ExitAnim", "ExitGel", "ExitGit"),
            ("Shop", "ShopExit", "ShopAnim", "ShopGel", "ShopGit"),
            ("Profil", "ProfilExit", "ProfAnim", "ProfilGel", "ProfilGit"),
            ("MultiPlayer", "MultiPlayerExit", "MultiAnim", "MultiPlayerGel", "MultiPlayerGit"),
            ("LeaderBoards", "LeaderBoardsExit", "LeaderBoard", "LiderGel", "LiderGit") })
        {
            motor.Satir("HomeButtonControl." + ac);
            Assert.Equal(gel, motor.Nesne(animator).GetComponent<Animator>().lastTrigger);
            Assert.False(raycaster.enabled);
            motor.Satir("HomeButtonControl." + kapat);
            Assert.Equal(git, motor.Nesne(animator).GetComponent<Animator>().lastTrigger);
            Assert.True(raycaster.enabled);
        }
        motor.Satir("HomeButtonControl.Oyna");
        Assert.True(Gorunur(motor, "PlayCanvas"));
        Assert.False(raycaster.enabled);
        motor.Satir("HomeButtonControl.Oynama");
        Assert.False(Gorunur(motor, "PlayCanvas"));
        Assert.True(raycaster.enabled);
    }

    [Fact]
    public void OyunBaslar_SoruSayisiKaydedilir()
    {
        var motor = Giris("deniz", "deniz@example.com");
        // Each count button stores its question count and shows the loading and game objects in
        // place of Home.
        foreach (var (dugme, sayi) in new[] { ("ten", 10), ("twenty", 20), ("thirty", 30) })
        {
            motor.Satir("HomeButtonControl." + dugme);
            Assert.Equal(sayi, PlayerPrefs.GetInt("SoruSayisi"));
            Assert.True(Gorunur(motor, "LoadCanvas") && Gorunur(motor, "Game"));
            Assert.False(Gorunur(motor, "Home"));
        }
    }

    [Fact]
    public void LiderlikTablosu_SunucununOyuncularinaSkorSirasiyla_IkinciAcilistaTekrarlamaz()
    {
        var motor = Giris("deniz", "deniz@example.com");
        motor.Satir("HomeButtonControl.LeaderBoards");
        // A second opening must not add the rows again: ten rows, the four players once deniz
        // registers with 0, then six empty lines.
        motor.Satir("HomeButtonControl.LeaderBoards");
        Assert.Equal("zeynep\nayse\ncan\ndeniz\n" + new string('\n', 6), Yazi(motor, "kullanicilerigoster"));
        Assert.Equal("1540\n1250\n300\n0\n" + new string('\n', 6), Yazi(motor, "deger"));
    }

    [Fact]
    public void LiderlikTablosu_EnFazlaOnOyuncu()
    {
        // Eleven players p1 to p11 score 1 to 11, plus deniz at 0, so only the top ten, p11 down
        // to p2, are listed.
        SunucuBaslat(Enumerable.Range(1, 11).Select(i => "p" + i + ";m;" + i).ToArray());
        var motor = Giris("deniz", "deniz@example.com");
        motor.Satir("HomeButtonControl.LeaderBoards");
        Assert.Equal(string.Concat(Enumerable.Range(2, 10).Reverse().Select(i => "p" + i + "\n")), Yazi(motor, "kullanicilerigoster"));
    }

    [Fact]
    public void LiderlikTablosu_SunucuKapaliykenYazilarKalir()
    {
        var motor = Giris("deniz", "deniz@example.com");
        motor.Satir("HomeButtonControl.LeaderBoards");
        var once = Yazi(motor, "kullanicilerigoster");
        // With the server stopped, the next opening leaves the earlier names in place.
        sunucu.Durdur();
        motor.Satir("HomeButtonControl.LeaderBoards");
        Assert.Equal(once, Yazi(motor, "kullanicilerigoster"));
    }

    [Fact]
    public void Profil_OyuncuSayisiSiraSkorVeJokerler()
    {
        // ayse already exists, so the count stays 3, and rank 2 follows from zeynep's higher
        // score; Score shows 0, not the server's 1250.
        var motor = Giris("ayse", "ayse@example.com");
        motor.Satir("HomeButtonControl.Profil");
        Assert.Equal("ayse", Yazi(motor, "Username"));
        Assert.Equal("Toplam Oyuncu Sayisi: 3", Yazi(motor, "ToplamKullanıcıSayisi"));
        Assert.Equal("Sizim Sıranız :  2", Yazi(motor, "SıraText"));
        Assert.Equal("0", Yazi(motor, "Score"));
        foreach (var joker in new[] { "ElmasSayisi", "YüzdeElliSayisi", "ikiKatSayisi", "ZamanDurdurSayisi" })
            Assert.Equal("5 tane", Yazi(motor, joker));
    }

    [Fact]
    public void HaberBandi_IlkMesajiGosterirVeSolaKayar()
    {
        var motor = Giris("deniz", "deniz@example.com");
        Assert.Equal("Ilk haber", Yazi(motor, "durummesajı"));
        var x = motor.Nesne("ScrollText").transform.localPosition.x;
        // ElmasJoker only supplies a frame, in which ScrollText moves left.
        motor.Satir("HomeButtonControl.ElmasJoker");
        Assert.True(motor.Nesne("ScrollText").transform.localPosition.x < x);
    }

    [Fact]
    public void Magaza_OdemeReddedilince_JokerEklenmez()
    {
        var motor = Giris("deniz", "deniz@example.com");
        // Store.pays is false, so the stub declines and the count stays at the default of 5.
        motor.Satir("Purchaser.Buy50Elmas");
        Assert.Equal(5, PlayerPrefs.GetInt("ElmasJokeri"));
        Assert.Contains("PaymentDeclined", cikti.ToString());
    }

    [Fact]
    public void Magaza_OdenincePaketKadarJokerEklenir()
    {
        var motor = Giris("deniz", "deniz@example.com");
        Store.pays = true;
        var beklenen = new[] { 5, 5, 5, 5 };
        var anahtarlar = new[] { "ElmasJokeri", "ZamanDurdurJokeri", "İkiKatPuanJokeri", "YüzdeEliiJoker" };
        foreach (var (dugme, i, paket) in new[] { ("Buy50Elmas", 0, 50), ("Buy75Zaman", 1, 75), ("Buy100ikikat", 2, 100), ("Buy200YariYariya", 3, 200) })
        {
            motor.Satir("Purchaser." + dugme);
            // Each package adds its size to its own key only: after Buy50Elmas and Buy75Zaman the
            // counts are 55, 80, 5, 5.
            beklenen[i] += paket;
            Assert.Equal(beklenen, anahtarlar.Select(PlayerPrefs.GetInt));
        }
    }

    [Fact]
    public void JokerSekmeleri_YalnizSecilenPanelGorunur()
    {
        var motor = Giris("deniz", "deniz@example.com");
        var paneller = new[] { "ElmasJokeri", "ZamanDurdur", "Ikikat", "YuzdeElli" };
        foreach (var (dugme, panel) in new[] { ("ZamanJoker", "ZamanDurdur"), ("ikiKatJoker", "Ikikat"), ("YuzdeElliJoker", "YuzdeElli"), ("ElmasJoker", "ElmasJokeri") })
        {
            motor.Satir("HomeButtonControl." + dugme);
            // Only the panel of the clicked tab may be shown.
            Assert.Equal(new[] { panel }, paneller.Where(p => Gorunur(motor, p)));
        }
    }

    [Fact]
    public void Paylas_EkranGoruntusuPngOlarakKaydedilirVePaylasimBaslar()
    {
        var motor = Giris("deniz", "deniz@example.com");
        motor.Satir("Share.OnAndroidTextSharingClick");
        // Single fails unless exactly one PNG was saved in this test's fresh folder.
        var png = File.ReadAllBytes(Directory.GetFiles(Application.persistentDataPath, "*.png").Single());
        Assert.Equal(new byte[] { 0, 0, 3, 0x56, 0, 0, 1, 0xE0 }, png[16..24]);
        Assert.Contains("currentActivity.startActivity", cikti.ToString());
    }

    [Fact]
    public void SosyalBaglantilar_SayfayiAcar()
    {
        var motor = Giris("deniz", "deniz@example.com");
        motor.Satir("HomeButtonControl.Face");
        motor.Satir("HomeButtonControl.Twitter");
        Assert.Contains("OpenURL https://www.facebook.com/example-studio/", cikti.ToString());
        Assert.Contains("OpenURL http://www.twitter.com/example_studio", cikti.ToString());
    }

    [Fact]
    public void Cikis_OyunuBitirir()
    {
        var motor = Giris("deniz", "deniz@example.com");
        // Satir returns false once the click leaves Application.quitRequested set.
        Assert.False(motor.Satir("HomeButtonControl.YesExit"));
    }
}
