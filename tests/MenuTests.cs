// J2 Menu buttons in the scene, J3 Menu buttons on screen, J4 Language, J5 Sensitivity sliders.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests build only the pads they need and drive them with simulated touches or world-space
/// clicks. The asserts read active flags, PlayerPrefs keys and the loaded level, so their values
/// set what the menu components must do.
/// </summary>
public class MenuTests : SceneTest
{
    /// <summary>The menu as the example builds it, with chapters 2 and 3 added as a level would, after its intro.</summary>
    static void SceneMenu()
    {
        Levels.Menu();
        var caps = GameObject.Find("Capitulos").transform;
        // The setters mark the new buttons as chapter 2 and chapter 3 buttons. Whether each is
        // shown depends on the saved Cap keys, as ContinueFollowsTheUnbrokenChapterChain checks.
        Levels.Button("C2", caps, 3, b => b.C2 = true);
        Levels.Button("C3", caps, 4, b => b.C3 = true);
        // Clicks act only once the intro is over. The intro test in StartTests expects the main
        // menu between 11.8 and 12.1 seconds, just under this wait.
        Host.Run(12.2f);
    }

    /// <summary>
    /// Clicks are world positions at depth 5. The title button row is at y 1.2 and every other row
    /// used here is at y 0.
    /// </summary>
    static void Click(float x, float y = 0) => Levels.Click(new Vector3(x, y, 5));

    /// <summary>
    /// A single Began touch at a fraction of the screen, then one frame so the pads can react. A
    /// touch in any other phase goes through TouchAt directly.
    /// </summary>
    static void Touch(float x, float y)
    {
        TouchAt(x, y);
        Host.Frame();
    }

    static Gui Chapter(int n, float x, GameObject parent = null)
    {
        // Level names follow the chapter number, so Chapter(2, 0.4f) gives a pad at (0.4, 0.5)
        // that loads Nivel2.
        var c = Pad("Cap" + n, x, 0.5f, parent);
        (c.Nuevo, c.capitulo, c.nivel, c.textocap, c.imagenCapitulo) = (true, n, "Nivel" + n, Obj("Texto" + n), Obj("Imagen" + n));
        // The image needs a Renderer because Lit reads its material colour.
        c.imagenCapitulo.AddComponent<Renderer>();
        return c;
    }

    /// <summary>
    /// Red 0 means the chapter is dark and 1 means it is fully lit.
    /// </summary>
    static float Lit(Gui c) => c.imagenCapitulo.GetComponent<Renderer>().material.color.r;

    [Fact]
    public void SceneButtonsGoFromNewGameToTheChapters()
    {
        // From the title, x -2 is Nuevo juego, x 1 is No and x 0 is Yes on the Sure panel. On the
        // chapter row, x 2 loads build index 1.
        SceneMenu();
        Assert.True(Shown("Continuar"));
        Click(-2, 1.2f);
        Assert.True(Shown("Menu"));
        Click(-2);
        Assert.True(Shown("Sure"));
        Assert.False(Shown("Menu"));
        Click(1);
        Assert.False(Shown("Sure"));
        Assert.True(Shown("Menu"));
        Click(-2);
        Click(0);
        // Yes starts a fresh game: zona is written as 0 and the Reset key is added.
        Assert.Equal(0, PlayerPrefs.GetInt("zona"));
        Assert.True(PlayerPrefs.HasKey("Reset"));
        Assert.False(Shown("Sure"));
        Assert.True(Shown("Capitulos"));
        Click(2);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ContinueFollowsTheUnbrokenChapterChain()
    {
        // Cap4 is saved but Cap3 is not, so the chain stops after chapter 2. C2 shows, C3 stays
        // hidden, and Continue loads level 2.
        PlayerPrefs.SetInt("Cap2", 1);
        PlayerPrefs.SetInt("Cap4", 1);
        SceneMenu();
        Assert.True(Shown("C2"));
        Assert.False(Shown("C3"));
        Click(-3);
        // Continue loads about 5 seconds after the click: loadedLevel is still -1 at 4.9 s and 2
        // at 5.1 s.
        Host.Run(4.9f);
        Assert.Equal(-1, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ResetKeyHidesContinue()
    {
        // Only the presence of the key counts, so a Reset of 0 still hides Continuar.
        PlayerPrefs.SetInt("Reset", 0);
        SceneMenu();
        Assert.True(Shown("Nuevo juego"));
        Assert.False(Shown("Continuar"));
    }

    [Fact]
    public void ScreenMenuAsksSureThenYesShowsTheChaptersReached()
    {
        PlayerPrefs.SetInt("zona", 2);
        var anim = Obj("Inicio").AddComponent<Animation>();
        GameObject menu = Obj("Menu"), sure = Obj("Sure", null, false), caps = Obj("Capitulos", null, false);
        Gui nuevo = Pad("Nuevo", 0.5f, 0.5f, menu), si = Pad("Si", 0.3f, 0.5f, sure), no = Pad("No", 0.7f, 0.5f, sure);
        (nuevo.NuevoJuego, nuevo.nivel, nuevo.sure, nuevo.Desactivar1) = (true, "Nivel1", sure, menu);
        (si.Yes, si.sure, si.AnimarMenu, si.MenuCapitulos) = (true, sure, anim.gameObject, caps);
        (no.No, no.sure, no.MenuCapitulos) = (true, sure, menu);
        Chapter(2, 0.4f, caps);
        var c3 = Chapter(3, 0.6f, caps);
        // A Began touch outside every pad and then a Moved touch over Nuevo must both be ignored.
        // Only a Began touch on a pad acts.
        Touch(0.8f, 0.8f);
        TouchAt(0.5f, 0.5f, TouchPhase.Moved);
        Host.Frame();
        Assert.False(Shown("Sure"));
        // With a zona saved, Nuevo asks first: Sure opens and Desactivar1 hides the menu. No then
        // reverses both.
        Touch(0.5f, 0.5f);
        Assert.True(Shown("Sure"));
        Assert.False(Shown("Menu"));
        Touch(0.7f, 0.5f);
        Assert.True(Shown("Menu"));
        Assert.False(Shown("Sure"));
        Touch(0.5f, 0.5f);
        // Yes writes Reset = 1 and hides Sure at once. The chapters wait for the start animation
        // and appear only between 3.9 and 4.1 seconds.
        Touch(0.3f, 0.5f);
        Assert.False(Shown("Sure"));
        Assert.Equal(1, PlayerPrefs.GetInt("Reset"));
        Host.Run(3.9f);
        Assert.False(Shown("Capitulos"));
        Host.Run(0.2f);
        Assert.True(Shown("Capitulos"));
        // With zona 2 saved, chapter 3 stays dark with its text hidden and ignores a touch.
        // Chapter 2 loads Nivel2 and leaves zona at 2.
        Assert.Equal(0, Lit(c3));
        Assert.False(Shown("Texto3"));
        Touch(0.6f, 0.5f);
        Assert.Equal("", Application.loadedLevelName);
        Touch(0.4f, 0.5f);
        Assert.Equal(2, PlayerPrefs.GetInt("zona"));
        Assert.Equal("Nivel2", Application.loadedLevelName);
    }

    [Fact]
    public void NewGameWithoutZoneLoadsTheLevelAndWithResetShowsTheChapters()
    {
        var anim = Obj("Inicio").AddComponent<Animation>();
        GameObject menu = Obj("Menu"), caps = Obj("Capitulos", null, false);
        var nuevo = Pad("Nuevo", 0.5f, 0.5f);
        (nuevo.NuevoJuego, nuevo.nivel, nuevo.tiempoNivel) = (true, "Nivel1", 5);
        (nuevo.AnimarMenu, nuevo.MenuCapitulos, nuevo.Desactivar1) = (anim.gameObject, caps, menu);
        // After two touches the Reset key exists, and the start animations have played once each,
        // in this order.
        Touch(0.5f, 0.5f);
        Assert.True(PlayerPrefs.HasKey("Reset"));
        Touch(0.5f, 0.5f);
        Assert.Equal(new[] { "InicioEmpezar", "InicioEmpezar2" }, anim.played);
        // The chapters replace the menu at 4 seconds. The level loads at tiempoNivel 5: not yet at
        // 4.9, loaded at 5.0.
        Host.Run(4);
        Assert.True(Shown("Capitulos"));
        Assert.False(Shown("Menu"));
        Host.Run(0.9f);
        Assert.Equal("", Application.loadedLevelName);
        Host.Run(0.1f);
        Assert.Equal("Nivel1", Application.loadedLevelName);
    }

    [Fact]
    public void ChapterOneFlickersAndEndsLitWhileTheOthersWaitForTheirZone()
    {
        // No zona is saved, so after the first frame chapter 2 is dark with its text hidden.
        Gui c1 = Chapter(1, 0.3f), c2 = Chapter(2, 0.6f);
        Host.Frame();
        Assert.Equal(0, Lit(c2));
        Assert.False(Shown("Texto2"));
        // Chapter 1 flickers: it is dark at 0.1 s and fully lit by 1.6 s. Touching it loads Nivel1
        // without writing zona.
        Host.Run(0.1f);
        Assert.Equal(0, Lit(c1));
        Host.Run(1.5f);
        Assert.Equal(1, Lit(c1));
        Touch(0.3f, 0.5f);
        Assert.False(PlayerPrefs.HasKey("zona"));
        Assert.Equal("Nivel1", Application.loadedLevelName);
    }

    [Fact]
    public void ContinueIsGreyAndInertWhileResetExists()
    {
        // While Reset exists, a touch greys Continuar's text to red 0.3. It loads nothing even
        // after 3 s, longer than its tiempoNivel of 2. Once the key is deleted, the same touch
        // loads Nivel2 within 2 s.
        PlayerPrefs.SetInt("Reset", 1);
        var c = Pad("Continuar", 0.5f, 0.5f);
        (c.Continuar, c.nivel, c.tiempoNivel, c.AnimarMenu, c.Cont) = (true, "Nivel2", 2, Obj("Inicio"), Obj("Texto"));
        c.AnimarMenu.AddComponent<Animation>();
        c.Cont.AddComponent<GUIText>();
        Touch(0.5f, 0.5f);
        Host.Run(3);
        Assert.Equal(0.3f, c.Cont.GetComponent<GUIText>().color.r);
        Assert.Equal("", Application.loadedLevelName);
        PlayerPrefs.DeleteKey("Reset");
        Touch(0.5f, 0.5f);
        Host.Run(2);
        Assert.Equal("Nivel2", Application.loadedLevelName);
    }

    [Fact]
    public void SmallButtonsWriteTheirKeys()
    {
        // Clasico and Gyro both write the Mover string, and the last one touched wins.
        Pad("Clasico", 0.1f, 0.1f).clasico = true;
        Pad("Gyro", 0.3f, 0.1f).gyro = true;
        Gui icono = Pad("Icono", 0.1f, 0.3f), cerrar = Pad("Cerrar", 0.3f, 0.3f), borrar = Pad("Borrar", 0.7f, 0.3f), r = Pad("R", 0.9f, 0.9f);
        (icono.icono, icono.Activar1) = (true, Obj("Pausa", null, false));
        (cerrar.cerrarMenu, cerrar.Desactivar1) = (true, icono.Activar1);
        Pad("Creditos", 0.5f, 0.3f).creditos = true;
        (borrar.borrarConPref, borrar.destruir) = ("Cap2", Obj("Capitulo 2"));
        (r.tag, r.salir) = ("GUI", true);
        // With no Cap2 key saved, the Borrar pad has removed Capitulo 2 after one frame.
        Host.Frame();
        Assert.False(Shown("Capitulo 2"));
        Touch(0.1f, 0.1f);
        Assert.Equal("Clasico", PlayerPrefs.GetString("Mover"));
        Touch(0.3f, 0.1f);
        Assert.Equal("Gyro", PlayerPrefs.GetString("Mover"));
        // Icono writes PAUSA and shows Pausa. Cerrar deletes the key and hides the same object
        // again.
        Touch(0.1f, 0.3f);
        Assert.True(PlayerPrefs.HasKey("PAUSA"));
        Assert.True(Shown("Pausa"));
        Touch(0.3f, 0.3f);
        Assert.False(PlayerPrefs.HasKey("PAUSA"));
        Assert.False(Shown("Pausa"));
        Touch(0.5f, 0.3f);
        Assert.Contains(Host.Log, l => l.Contains("play.google.com"));
        // The pad tagged GUI with salir reacts to the r key, not to a touch, and loads Menu.
        Host.Press("r");
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void LanguageFollowsTheInglesKey()
    {
        var t = Obj("Texto");
        t.AddComponent<TextMesh>();
        t.AddComponent<GUIText>();
        var i = t.AddComponent<Idioma>();
        (i.textMesh, i.Castellano, i.Castellano2, i.Ingles, i.Ingles2, i.Ingles3) = (true, "Hola", "mundo", "Hello", "big", "world");
        // PonerPref writes the Ingles key when touched and QuitarPref deletes it. Each change
        // shows on the next frame.
        Pad("Ingles", 0.2f, 0.2f).PonerPref = "Ingles";
        Pad("Espanol", 0.8f, 0.2f).QuitarPref = "Ingles";
        Host.Frame();
        Assert.Equal("Hola\nmundo", t.GetComponent<GUIText>().text);
        Touch(0.2f, 0.2f);
        Host.Frame();
        Assert.Equal("Hello\nbig\nworld", t.GetComponent<TextMesh>().text);
        Assert.Equal("Hello\nbig\nworld", t.GetComponent<GUIText>().text);
        Touch(0.8f, 0.2f);
        Host.Frame();
        Assert.Equal("Hola\nmundo", t.GetComponent<TextMesh>().text);
    }

    static BarraSensibilidad Slider(bool x)
    {
        var k = Obj("Mando");
        k.transform.localPosition = new Vector3(0.5f, 0.2f, 0);
        k.transform.localScale = new Vector3(0.05f, 0.05f, 1);
        k.AddComponent<GUITexture>();
        var b = k.AddComponent<BarraSensibilidad>();
        (b.minimo, b.maximo, b.velocidad, b.posy, b.Xaxis, b.Yaxis) = (0.2f, 0.8f, 6, 0.3f, x, !x);
        var n = Obj("Numero");
        n.AddComponent<GUIText>();
        // cogerInt shows the saved sensitivity on Numero, and its SensX flag picks which key it
        // reads.
        n.AddComponent<cogerInt>().SensX = x;
        return b;
    }

    static string Numero => GameObject.Find("Numero").GetComponent<GUIText>().text;

    /// <summary>
    /// Presses at (x, 0.2) for one frame, then sends the given number of frames of Moved touches,
    /// each with a horizontal delta of dx.
    /// </summary>
    static void Drag(float x, float dx, int frames)
    {
        TouchAt(x, 0.2f);
        Host.Frame();
        for (int i = 0; i < frames; i++)
        {
            Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(x * Screen.width, 0.2f * Screen.height), deltaPosition = new Vector2(dx, 0) });
            Host.Frame();
        }
    }

    [Fact]
    public void SliderDragSavesTheSensitivity()
    {
        var b = Slider(true);
        Host.Frame();
        // With the knob at 0.5 and nothing saved, the first frame writes SensX 8 and Numero shows
        // 8.
        Assert.Equal(8, PlayerPrefs.GetFloat("SensX"));
        Assert.Equal("8", Numero);
        Drag(0.5f, 1, 3);
        Assert.Equal(0.2f, b.transform.localPosition.x);
        Drag(0.2f, 1, 3);
        // While touched, the knob is raised to posy 0.3. It drops back to 0.2 one frame after the
        // touch ends, and the value saved there is 5.07, shown as 5.
        Assert.Equal(0.3f, b.transform.localPosition.y);
        Host.Frame();
        Assert.Equal(0.2f, b.transform.localPosition.y);
        Assert.Equal(5.07f, PlayerPrefs.GetFloat("SensX"), 2);
        Assert.Equal("5", Numero);
    }

    [Fact]
    public void SliderIsHeldAtItsEndAndTheYOneSavesSensY()
    {
        var b = Slider(false);
        // Sixty frames of drag leave the knob at maximo 0.8, no further. The Yaxis slider saves
        // SensY 20 and never writes SensX.
        Drag(0.2f, 1, 60);
        Host.Frame();
        Assert.Equal(0.8f, b.transform.localPosition.x);
        Assert.Equal(20, PlayerPrefs.GetFloat("SensY"));
        Assert.False(PlayerPrefs.HasKey("SensX"));
        // A slider made after the reset starts at 0.8 again, so its position comes back from the
        // saved SensY.
        Host.Reset();
        b = Slider(false);
        Host.Frame();
        Assert.Equal(0.8f, b.transform.localPosition.x);
    }
}
