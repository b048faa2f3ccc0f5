// J17 Zones, J18 Damage and death, J19 Demon and scares, J21 Clock and midnight, J23 Messages.
using UnityEngine;
using Xunit;

public class ZoneTests : SceneTest
{
    readonly GameObject jugador;

    /// <summary>
    /// Each test starts with a player tagged Player that carries a CharacterController. It is
    /// parked at z -10, away from every zone on the z = 0 line.
    /// </summary>
    public ZoneTests()
    {
        jugador = Obj("Jugador");
        jugador.tag = "Player";
        jugador.AddComponent<CharacterController>();
        jugador.transform.position = new Vector3(0, 0, -10);
    }

    static GameObject Zone(float x, bool trigger = true)
    {
        var z = Obj("Zona");
        z.transform.position = new Vector3(x, 0, 0);
        // Scale 2 makes each zone span x ± 1, so zones 5 units apart are touched one at a time.
        z.transform.localScale = Vector3.one * 2;
        z.AddComponent<BoxCollider>().isTrigger = trigger;
        return z;
    }

    static GameObject Wall()
    {
        var w = Obj("Pared");
        // Walls start with the collider off, so a test can see a zone turn it on.
        w.AddComponent<BoxCollider>().enabled = false;
        return w;
    }

    /// <summary>
    /// For the player this reads the CharacterController, which is how a death shows in these
    /// tests.
    /// </summary>
    static bool On(GameObject g) => g.GetComponent<Collider>().enabled;

    void Walk(float x)
    {
        // The player jumps to x, and 0.05 s pass so the trigger and collision events run.
        jugador.transform.position = new Vector3(x, 0, 0);
        Host.Run(0.05f);
    }

    [Fact]
    public void ZonesSwitchObjectsCloseWallsBringTheDemonAndCarryThePlayer()
    {
        // The DelimitadorZona zone is a solid collider, not a trigger, and the null first entry of
        // Activar is passed over.
        var d = Zone(5, false).AddComponent<DelimitadorZona>();
        d.texto = d.destruir = true;
        (d.textEsp1, d.textEsp2) = ("Hola", "dos");
        GameObject a = Obj("A", null, false), b = Obj("B"), luz = Obj("Luz", null, false), demonio = Obj("Demonio", null, false);
        (d.Activar, d.Desactivar) = (new[] { null, a }, new[] { b });
        var puertas = Zone(10).AddComponent<PuertasZona2>();
        (puertas.pared, puertas.desactivar1) = (Wall(), a);
        var hab = Zone(15).AddComponent<EntradaHab>();
        (hab.pared, hab.activar1, hab.Demonio) = (Wall(), luz, demonio);
        var ascensor = Zone(20);
        ascensor.AddComponent<Parents>().Ascensor = ascensor.transform;

        Walk(5);
        Assert.Equal("Hola\ndos", Texto.text);
        // On entry it shows both Spanish lines, activates a, deactivates b and turns off its own
        // collider.
        Assert.Equal((true, false, false), (a.activeSelf, b.activeSelf, On(d.gameObject)));
        Walk(10);
        // PuertasZona2 closes the wall, switches a off again and removes itself, so the cast to
        // bool is false.
        Assert.Equal((true, false, false), (On(puertas.pared), a.activeSelf, (bool)puertas));
        Walk(15);
        // EntradaHab closes its wall and turns on the light. The demon appears between 1.85 and
        // 2.05 s after entry.
        Assert.Equal((true, true), (On(hab.pared), luz.activeSelf));
        Host.Run(1.8f);
        Assert.False(demonio.activeSelf);
        Host.Run(0.2f);
        Assert.True(demonio.activeSelf);
        Walk(20);
        // While in the Parents zone the player follows the elevator up to y 5. Walking out clears
        // the parent.
        ascensor.transform.position = new Vector3(0, 5, 0);
        Host.Run(0.05f);
        Assert.Equal(5, jugador.transform.position.y);
        Walk(30);
        Assert.Null(jugador.transform.parent);
    }

    [Fact]
    public void TriggerZoneActsOnceMovesItsTargetAndTeleportsLater()
    {
        var sonido = Obj("SONIDO").AddComponent<AudioSource>();
        var puerta = Wall();
        puerta.AddComponent<Animation>();
        var z = Zone(5).AddComponent<OntriggerEnter>();
        PlayerPrefs.SetInt("Ingles", 1);
        // With the Ingles key set, the English lines are used; the empty second line still leaves
        // its line break.
        z.texto = z.activarColider = z.mover = z.teletransporte = true;
        (z.textIngles1, z.textIngles3, z.animacion) = ("One", "three", "Abrir");
        (z.Desactivar7, z.target) = (Obj("D7"), puerta);
        (z.posicionFinal, z.duration) = (new Vector3(0, 4, 0), 2);
        (z.tiempoActivar, z.ActivarConTiempo) = (1, Obj("Luz", null, false));
        (z.x, z.z) = (7, 3);

        Walk(5);
        Assert.Equal("One\n\nthree", Texto.text);
        // On entry the zone switches D7 off, turns the target's collider on and its own off, and
        // plays Abrir and one sound. ActivarConTiempo waits for tiempoActivar.
        Assert.Equal((false, true, false, false), (z.Desactivar7.activeSelf, On(puerta), On(z.gameObject), z.ActivarConTiempo.activeSelf));
        Assert.Equal(new[] { "Abrir" }, puerta.GetComponent<Animation>().played);
        Assert.Single(sonido.played);
        Host.Run(1);
        // One second into the 2-second move toward y 4, the target is about halfway. By then the
        // light is on and the player stands at x 7, z 3 with y unchanged.
        Assert.InRange(puerta.transform.position.y, 1.8f, 2.3f);
        Assert.True(z.ActivarConTiempo.activeSelf);
        Assert.Equal(new Vector3(7, 0, 3), jugador.transform.position);
    }

    [Fact]
    public void ZonesIgnoreAllButThePlayerWhoLoadsTheLevel()
    {
        var pared = Wall();
        Zone(5).AddComponent<DelimitadorZona>().Desactivar = new[] { pared };
        var puertas = Zone(5).AddComponent<PuertasZona2>();
        puertas.pared = pared;
        Zone(5).AddComponent<Parents>().Ascensor = Obj("Ascensor").transform;
        Zone(5).AddComponent<OntriggerEnter>().nivel = "Nivel2";
        // Caja is a collider that is not the player, placed inside all four zones, and none of
        // them reacts to it. The wall stays active with its collider off, PuertasZona2 remains,
        // Caja gets no parent and no level loads.
        var caja = Obj("Caja");
        caja.AddComponent<BoxCollider>();
        caja.transform.position = new Vector3(5, 0, 0);
        Host.Run(0.1f);
        Assert.Equal((true, false, true, null, ""), (pared.activeSelf, On(pared), (bool)puertas, caja.transform.parent, Application.loadedLevelName));
        Walk(5);
        Assert.Equal("Nivel2", Application.loadedLevelName);
    }

    Damage Hurt()
    {
        var d = jugador.AddComponent<Damage>();
        (d.Player, d.Fadeout, d.sangre) = (jugador, Obj("Fadeout"), Obj("Sangre"));
        d.Fadeout.AddComponent<Animation>();
        d.sangre.AddComponent<Animation>();
        return d;
    }

    [Fact]
    public void DamageZoneHitsOnceASecondAndKillsAtFive()
    {
        var d = Hurt();
        var sangre = d.sangre.GetComponent<Animation>().played;
        Zone(5).tag = "Damage";
        // A Damage zone bleeds once a second: 4 hits by 4.55 s with the player alive. The fifth
        // hit, by 5.25 s, disables the controller, plays Fade and writes Anuncio 1. Menu then
        // loads between 9.05 and 9.25 s.
        Walk(5);
        Host.Run(4.5f);
        Assert.Equal((4, true), (sangre.Count, On(jugador)));
        Host.Run(0.7f);
        Assert.Equal((5, false), (sangre.Count, On(jugador)));
        Assert.Equal(new[] { "Fade" }, d.Fadeout.GetComponent<Animation>().played);
        Assert.Equal(1, PlayerPrefs.GetInt("Anuncio"));
        Host.Run(3.8f);
        Assert.Equal("", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void DeathZoneKillsAfterHalfASecondOtherTagsDoNothing()
    {
        var d = Hurt();
        // Agua draws no blood in 3 s. Muerte kills between 0.45 and 0.6 s after entry and also
        // writes Anuncio 1.
        Zone(5).tag = "Agua";
        Zone(10).tag = "Muerte";
        Walk(5);
        Host.Run(3);
        Assert.Empty(d.sangre.GetComponent<Animation>().played);
        Walk(10);
        Host.Run(0.4f);
        Assert.True(On(jugador));
        Host.Run(0.15f);
        Assert.False(On(jugador));
        Assert.Equal(1, PlayerPrefs.GetInt("Anuncio"));
    }

    [Fact]
    public void DemonWritesResetThenScaresBleedsAndCallsTheAd()
    {
        var demonio = Obj("Demonio", null, false);
        var susto = demonio.AddComponent<Animation>().played;
        var d = demonio.AddComponent<Demonio>();
        (d.sangre1, d.sangre2, d.sangre3) = (Obj("S1", null, false), Obj("S2", null, false), Obj("S3", null, false));
        (d.Fadeout, d.Anuncio) = (Obj("Fadeout"), Obj("Anuncio", null, false));
        d.Fadeout.AddComponent<Animation>();
        // Enabling the demon writes Reset 1 on the first frame. The scare animation then starts
        // somewhere between 5 and 14.1 s.
        demonio.SetActive(true);
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Reset"));
        while (susto.Count == 0 && Time.time < 20) Host.Frame();
        Assert.InRange(Time.time, 5, 14.1f);
        // After the scare starts: at 0.35 s sangre1 is on without sangre2, and sangre3 is on by
        // 0.95 s. Anuncio is still off at 1.85 s. By 2.05 s Fade has played and Anuncio is on with
        // its key written.
        Host.Run(0.35f);
        Assert.Equal((true, false), (d.sangre1.activeSelf, d.sangre2.activeSelf));
        Host.Run(0.6f);
        Assert.True(d.sangre3.activeSelf);
        Host.Run(0.9f);
        Assert.False(d.Anuncio.activeSelf);
        Host.Run(0.2f);
        Assert.Equal(new[] { "Fade" }, d.Fadeout.GetComponent<Animation>().played);
        Assert.Equal((true, 1), (d.Anuncio.activeSelf, PlayerPrefs.GetInt("Anuncio")));
    }

    [Fact]
    public void ScareShowsAfterMinutesThenHidesTheDemonAndGoes()
    {
        var demonio = Obj("Demonio");
        var s = Obj("Susto").AddComponent<Susto>();
        (s.susto, s.demonio) = (Obj("Cara", null, false), demonio);
        while (!s.susto.activeSelf && Time.time < 500) Host.Frame(0.1f);
        // With frames of 0.1 s, the face is expected between 120 and 400 s, with the demon shown
        // at that moment.
        Assert.InRange(Time.time, 120, 400.1f);
        Assert.True(demonio.activeSelf);
        // Within 0.3 s the demon is hidden while Susto still exists. Within 3 s more, Susto is
        // destroyed.
        Host.Run(0.3f, 0.1f);
        Assert.Equal((false, true), (demonio.activeSelf, (bool)s));
        Host.Run(3, 0.1f);
        Assert.False(s);
    }

    static Clock NewClock()
    {
        var reloj = Obj("Reloj");
        reloj.AddComponent<AudioSource>();
        // The hands are found by these child names, and Hand reads them back.
        foreach (var n in new[] { "seconds", "minutes", "hour" }) Obj("rotation_axis_pointer_" + n, reloj.transform);
        return reloj.AddComponent<Clock>();
    }

    static Hora NewHora()
    {
        var h = Obj("Hora").AddComponent<Hora>();
        h.gameObject.AddComponent<GUIText>();
        (h.Demonio, h.Gui) = (Obj("Demonio", null, false), Obj("GUI"));
        return h;
    }

    static float Hand(Clock c, string name) => c.transform.Find("rotation_axis_pointer_" + name).localEulerAngles.z;

    [Fact]
    public void ClockRunsThroughMidnightAndHoraBringsTheDemon()
    {
        PlayerPrefs.SetString("Hora", "23");
        PlayerPrefs.SetString("Minutos", "59");
        var reloj = NewClock();
        var hora = NewHora();
        var texto = hora.GetComponent<GUIText>();
        Host.Run(1.5f);
        Assert.Equal("23 : 59", texto.text);
        Assert.Single(reloj.GetComponent<AudioSource>().played);
        // The angles fit 6° per second and per minute, and 30° per hour plus 0.5° per minute. So
        // 59 × 6 = 354, and hour 23 gives 11 × 30 + 59 × 0.5 = 359.5.
        Assert.Equal((6f, 354f, 359.5f), (Hand(reloj, "seconds"), Hand(reloj, "minutes"), Hand(reloj, "hour")));
        Host.Run(59);
        Assert.Equal("00 : 00", texto.text);
        // Midnight writes Muerte 1 and Reset 0, shows the demon, hides GUI and removes Hora.
        Assert.Equal((1, true, 0), (PlayerPrefs.GetInt("Muerte"), PlayerPrefs.HasKey("Reset"), PlayerPrefs.GetInt("Reset")));
        Assert.Equal((true, false, false), (hora.Demonio.activeSelf, hora.Gui.activeSelf, (bool)hora));
    }

    [Fact]
    public void UnsavedClockStartsAt2350LessTwoMinutesADeath()
    {
        PlayerPrefs.SetInt("Muerte", 2);
        PlayerPrefs.SetInt("Reset", 0);
        Levels.Register();
        Host.Load("Nivel1");
        var texto = NewHora().GetComponent<GUIText>();
        Host.Frame();
        // Hora shows no time until a clock exists.
        Assert.Equal("no time", texto.text);
        var reloj = NewClock();
        Host.Run(0.1f);
        // Nothing is saved and Reset is 0, so the clock starts at 23:50 minus 2 minutes for each
        // of the 2 deaths.
        Assert.Equal("23 : 46", texto.text);
        // Deaths that take more minutes than there are go back into the hour before, and the next start reads it.
        Object.Destroy(reloj.gameObject);
        PlayerPrefs.SetInt("Muerte", 26);
        reloj = NewClock();
        Host.Run(0.1f);
        // 22 : 54 is 52 minutes (26 × 2) before the 23 : 46 shown last, and 22 : 52 is 2 minutes
        // (1 × 2) before that.
        Assert.Equal("22 : 54", texto.text);
        Object.Destroy(reloj.gameObject);
        PlayerPrefs.SetInt("Muerte", 1);
        NewClock();
        Host.Run(0.1f);
        Assert.Equal("22 : 52", texto.text);
    }

    [Fact]
    public void MessageShowsWithItsPanelFrom02To4SecondsThenFades()
    {
        var texto = Obj("Texto").AddComponent<GUIText>();
        var fondo = Obj("Fondo");
        texto.gameObject.AddComponent<Texto>().fondo = fondo;
        var linterna = Zone(5).AddComponent<Linterna>();
        (linterna.textoLuzSpain, linterna.textoLuzIngles) = ("Linterna", "Torch");
        PlayerPrefs.SetInt("Ingles", 1);
        // Nothing shows before the zone is entered.
        Host.Run(0.5f);
        Assert.Equal(("", false), (texto.text, fondo.activeSelf));
        Walk(5);
        // On entry the text is transparent and the panel is off. By 0.25 s the text reads Torch at
        // full alpha with the panel on. It is fading at 4.45 s, and the panel hides by 5.15 s.
        Assert.Equal((0f, false), (texto.color.a, fondo.activeSelf));
        Host.Run(0.2f);
        Assert.Equal(("Torch", 1f, true), (texto.text, texto.color.a, fondo.activeSelf));
        Host.Run(4.2f);
        Assert.InRange(texto.color.a, 0.45f, 0.75f);
        Assert.True(fondo.activeSelf);
        Host.Run(0.7f);
        Assert.False(fondo.activeSelf);
    }

    [Fact]
    public void AparecerFadesTextInAndTextureOut()
    {
        var texto = Obj("Titulo").AddComponent<GUIText>();
        var entrar = texto.gameObject.AddComponent<AparecerGuiText>();
        (entrar.Aparecer, entrar.velocidad) = (true, 2);
        var imagen = Obj("Imagen").AddComponent<GUITexture>();
        imagen.color = new Color(1, 1, 1, 0.3f);
        var salir = imagen.gameObject.AddComponent<AparecerGuiText>();
        (salir.Desaparecer, salir.velocidad, salir.GuiText, salir.GuiTexture) = (true, 3, false, true);
        Host.Run(0.25f);
        // After 0.25 s at velocidad 2, the text is at about 0.5 alpha. The texture starts at 0.3
        // and only falls.
        Assert.InRange(texto.color.a, 0.45f, 0.55f);
        Assert.InRange(imagen.color.a, 0.2f, 0.3f);
        Host.Run(1);
        // By 1.25 s the text has reached 1, with a slight overshoot allowed, and the texture is at
        // 0 or just below.
        Assert.InRange(texto.color.a, 1, 1.04f);
        Assert.InRange(imagen.color.a, -0.05f, 0);
    }
}
