// Stand-in for the game's PHP server: the endpoints the scripts call, answered from players and ticker messages
// read from oyuncular.txt (name;mail;score a line) and mesajlar.txt (a message a line). Players who register are
// kept while it runs. Any TCP connection to its port also answers the scripts' connection check.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

public class Sunucu
{
    readonly HttpListener dinleyici = new HttpListener();
    readonly List<string[]> oyuncular;
    readonly string[] mesajlar;

    public Sunucu(string adres, IEnumerable<string> oyuncuSatirlari, string[] mesajlar)
    {
        dinleyici.Prefixes.Add(adres);
        oyuncular = oyuncuSatirlari.Select(s => s.Split(';')).ToList();
        this.mesajlar = mesajlar;
    }

    static void Main(string[] args)
    {
        var klasor = AppContext.BaseDirectory;
        var adres = args.Length > 0 ? args[0] : "http://127.0.0.1:80/";
        new Sunucu(adres, File.ReadAllLines(Path.Combine(klasor, "oyuncular.txt")), File.ReadAllLines(Path.Combine(klasor, "mesajlar.txt"))).Baslat();
        Console.WriteLine("Sunucu dinliyor: " + adres);
        Thread.Sleep(Timeout.Infinite);
    }

    public void Baslat()
    {
        dinleyici.Start();
        new Thread(() =>
        {
            while (dinleyici.IsListening)
            {
                try
                {
                    var c = dinleyici.GetContext();
                    var cevap = Cevap(c.Request);
                    if (cevap == null)
                        c.Response.StatusCode = 404;
                    var b = Encoding.UTF8.GetBytes(cevap ?? "Not Found");
                    c.Response.OutputStream.Write(b);
                    c.Response.Close();
                }
                catch (Exception) { }
            }
        }) { IsBackground = true }.Start();
    }

    public void Durdur() => dinleyici.Close();

    IEnumerable<string[]> Sirali() => oyuncular.OrderByDescending(o => int.Parse(o[2]));

    string Cevap(HttpListenerRequest istek)
    {
        switch (istek.Url.AbsolutePath)
        {
            case "/indexyeni.php":
                var json = JsonDocument.Parse(istek.QueryString["json"] ?? "{}").RootElement;
                var islem = json.TryGetProperty("islem", out var i) ? i.GetString() : null;
                if (islem == "users")
                    return JsonSerializer.Serialize(new { users = Sirali().Select(o => new { username = o[0], deger = int.Parse(o[2]) }) });
                if (islem == "login")
                    return JsonSerializer.Serialize(new { results = new[] { new { login = Giris(json.GetProperty("username").GetString(), json.GetProperty("password").GetString()) } } });
                return null;
            case "/game/kackisivar.php":
                return oyuncular.Count + ";";
            case "/game/deneme.php":
                return (Sirali().ToList().FindIndex(o => o[0] == istek.QueryString["name"]) + 1) + ";";
            case "/game/altyazim.php":
                return string.Join(";", mesajlar);
        }
        return null;
    }

    string Giris(string ad, string mail)
    {
        if (string.IsNullOrEmpty(ad) || string.IsNullOrEmpty(mail))
            return "false";
        var oyuncu = oyuncular.FirstOrDefault(o => o[0] == ad);
        if (oyuncu == null)
        {
            oyuncular.Add(new[] { ad, mail, "0" });
            return "register";
        }
        return (oyuncu[1] == mail).ToString().ToLowerInvariant();
    }
}
