// J1 Intro, J6 Level start, J20 Ad after death, J26 Timers, J27 Frame counter.
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void IntroSwitchesTheMenuOnAfterItsSequence()
    {
        // Every test that loads a scene by name calls Levels.Register first.
        Levels.Register();
        Host.Load("Menu");
        Host.Frame();
        Assert.False(Shown("Luz"));
        Assert.True(Shown("Fondo"));
        var camara = GameObject.Find("Camara");
        // Expected timeline: camera audio is on by 2 s and Fondo is gone by 6.1 s. By 6.8 s the
        // camera animation has played once and Cartel shows. The main menu and Luz appear between
        // 11.8 and 12.1 s.
        Host.Run(2);
        Assert.True(camara.GetComponent<AudioSource>().enabled);
        Host.Run(4.1f);
        Assert.False(Shown("Fondo"));
        Host.Run(0.7f);
        Assert.Single(camara.GetComponent<Animation>().played);
        Assert.True(Shown("Cartel"));
        Host.Run(5);
        Assert.False(Shown("Menu principal"));
        Host.Run(0.3f);
        Assert.True(Shown("Menu principal"));
        Assert.True(Shown("Luz"));
    }

    [Fact]
    public void NewGameStartWipesProgressAndPlaysTheIntro()
    {
        Levels.Register();
        // With both Nuevo and Reset present, zona and the picked-up item keys are deleted. The
        // chapter, control and sensitivity keys survive.
        PlayerPrefs.SetInt("Nuevo", 1);
        PlayerPrefs.SetInt("Reset", 1);
        PlayerPrefs.SetInt("Cap2", 1);
        PlayerPrefs.SetString("Mover", "Gyro");
        PlayerPrefs.SetFloat("SensX", 7);
        PlayerPrefs.SetInt("zona", 3);
        PlayerPrefs.SetInt("LlaveRecogido", 1);
        Host.Load("Nivel1");
        Host.Frame();
        Assert.False(PlayerPrefs.HasKey("zona"));
        Assert.False(PlayerPrefs.HasKey("LlaveRecogido"));
        Assert.True(PlayerPrefs.HasKey("Cap2"));
        Assert.Equal("Gyro", PlayerPrefs.GetString("Mover"));
        Assert.Equal(7, PlayerPrefs.GetFloat("SensX"));
        // Loading shows with the title for 4 s, then the intro camera. By 14 s the player and
        // chair are shown and the first inventory slot is empty.
        Assert.True(Shown("Loading") && Shown("CUARTO A OSCURAS"));
        Assert.False(Shown("Jugador"));
        Host.Run(4);
        Assert.False(Shown("Loading"));
        Assert.True(Shown("Camara Intro"));
        Host.Run(10);
        Assert.False(Shown("Camara Intro"));
        Assert.True(Shown("Jugador") && Shown("Silla"));
        Assert.Null(GameObject.Find("Inventario").GetComponent<Inventario>().hueco1);
    }

    [Fact]
    public void ContinuePutsThePlayerBackAndRestoresPickedUpItems()
    {
        Levels.Register();
        // Nuevo without Reset continues the game. The player is placed at the saved posX, posY and
        // posZ, and neither the title nor the clock shows during loading.
        PlayerPrefs.SetInt("Nuevo", 1);
        PlayerPrefs.SetFloat("posX", 5);
        PlayerPrefs.SetFloat("posY", 1);
        PlayerPrefs.SetFloat("posZ", 7);
        PlayerPrefs.SetInt("LlaveRecogido", 1);
        Host.Load("Nivel1");
        Host.Frame();
        Assert.Equal(new Vector3(5, 1, 7), GameObject.Find("Jugador").transform.position);
        Assert.True(Shown("Loading"));
        Assert.False(Shown("CUARTO A OSCURAS") || Shown("Reloj"));
        // The listener is muted during loading and back to 1 once Loading hides at 4.1 s.
        Assert.Equal(0, AudioListener.volume);
        Host.Run(4.1f);
        Assert.True(Shown("Reloj"));
        Assert.False(Shown("Loading"));
        Assert.Equal(1, AudioListener.volume);
        // LlaveRecogido puts the key back into hueco1 with its label.
        var hueco = GameObject.Find("Inventario").GetComponent<Inventario>().hueco1;
        Assert.Equal("Llave", hueco.name);
        Assert.Equal("Llave", hueco.GetComponentInChildren<GUIText>().text);
    }

    [Fact]
    public void StartBranchesFollowTheSavedKeys()
    {
        Levels.Register();
        PlayerPrefs.SetInt("Nuevo", 1);
        // A saved posY of -11 is not restored: the player starts at (2, 2, 24) instead, and the
        // Anuncio key is cleared at start.
        PlayerPrefs.SetFloat("posY", -11);
        PlayerPrefs.SetInt("Anuncio", 1);
        Host.Load("Nivel1");
        Host.Frame();
        Assert.Equal(new Vector3(2, 2, 24), GameObject.Find("Jugador").transform.position);
        Assert.False(PlayerPrefs.HasKey("Anuncio"));

        // With nothing saved, the start writes Nuevo, Reset and a SensX of 4 and keeps the player
        // hidden.
        PlayerPrefs.DeleteAll();
        Host.Load("Nivel1");
        Host.Frame();
        Assert.False(Shown("Jugador"));
        Assert.True(PlayerPrefs.HasKey("Nuevo") && PlayerPrefs.HasKey("Reset"));
        Assert.Equal(4, PlayerPrefs.GetFloat("SensX"));

        PlayerPrefs.DeleteKey("Reset");
        Host.Load("Nivel1");
        // Setting Reinicio before the first frame also keeps the player hidden, and it deletes
        // zona.
        GameObject.Find("Inicio").GetComponent<Inicio>().Reinicio = true;
        Host.Frame();
        Assert.False(Shown("Jugador"));
        Assert.False(PlayerPrefs.HasKey("zona"));

        // A Reset component deletes the Nuevo key on its first frame.
        Obj("Borrar").AddComponent<Reset>();
        Host.Frame();
        Assert.False(PlayerPrefs.HasKey("Nuevo"));
    }

    [Fact]
    public void AdAfterDeathResetsProgressAndLoadsTheMenu()
    {
        Levels.Register();
        // A skipped or failed ad also ends in the menu, with no second ad.
        var cases = new[] { (typeof(Ads), ShowResult.Finished), (typeof(Anuncio), ShowResult.Finished), (typeof(Ads), ShowResult.Skipped), (typeof(Ads), ShowResult.Failed) };
        foreach (var (ads, result) in cases)
        {
            // Each case reloads Nivel1 and sets the Anuncio key only after the level has run for
            // 0.1 s.
            Host.Load("Nivel1");
            Obj("Anuncio").AddComponent(ads);
            PlayerPrefs.SetInt("zona", 2);
            Host.Run(0.1f);
            Assert.Equal(1, Application.loadedLevel);
            Advertisement.result = result;
            PlayerPrefs.SetInt("Anuncio", 1);
            Host.Frame();
            // Each case must make exactly one Show call. The log is cleared at the end so the next
            // case counts from zero.
            Assert.Single(Host.Log, l => l.StartsWith("Advertisement.Show"));
            Assert.Equal("Menu", Application.loadedLevelName);
            Assert.Equal(0, PlayerPrefs.GetInt("zona"));
            Assert.True(PlayerPrefs.HasKey("Reset"));
            Assert.False(PlayerPrefs.HasKey("Anuncio"));
            Host.Log.Clear();
        }
    }

    [Fact]
    public void TimersSwitchOffAndLoadAfterTheirTime()
    {
        Levels.Register();
        Obj("SONIDO").AddComponent<AudioSource>();
        var objetivo = Obj("Objetivo");
        var timer = Obj("Temporizador", null, false);
        var destruir = timer.AddComponent<DestruirTiempo>();
        destruir.tiempo = 2;
        destruir.sonido = new AudioClip("golpe");
        destruir.Destruir = objetivo;
        var bakeo = Obj("Bakeo");
        bakeo.AddComponent<ObjetoBakeo>().tiempo = 1;
        Obj("Bakeo0").AddComponent<ObjetoBakeo>();
        var nivel = Obj("Nivel").AddComponent<TiempoNivel>();
        nivel.tiempo = 3;
        nivel.nivel = "Menu";
        // Bakeo0, with no tiempo set, is already hidden at 1 s. Bakeo, with tiempo 1, is still
        // shown then and hidden by 1.1 s.
        Host.Run(1);
        Assert.False(Shown("Bakeo0"));
        Assert.True(Shown("Bakeo"));
        timer.SetActive(true);
        // The timer is activated at 1 s and plays its sound on SONIDO at once. It turns objetivo
        // off between 1.9 and 2.1 s after that. TiempoNivel loads Menu between 2.9 and 3.1 s.
        Host.Run(0.1f);
        Assert.False(Shown("Bakeo"));
        Assert.Single(GameObject.Find("SONIDO").GetComponent<AudioSource>().played);
        Host.Run(1.8f);
        Assert.True(objetivo.activeSelf);
        Assert.Equal(-1, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.False(objetivo.activeSelf);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void FrameCounterShowsTheAverageOrSwitchesItselfOff()
    {
        var fps = Obj("FPS");
        fps.AddComponent<GUIText>();
        fps.AddComponent<FPS>();
        var sin = Obj("Sin texto").AddComponent<FPS>();
        // With frames of 1/30 s, there is no text at 0.4 s and 30 by 0.6 s. The FPS object without
        // a GUIText disables itself and logs its message.
        Host.Run(0.4f, 1 / 30f);
        Assert.Equal("", fps.GetComponent<GUIText>().text);
        Host.Run(0.2f, 1 / 30f);
        Assert.Equal("30", fps.GetComponent<GUIText>().text);
        Assert.False(sin.enabled);
        Assert.Contains("FramesPerSecond needs a GUIText component!", Host.Log);
    }
}
