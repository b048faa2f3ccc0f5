// J12 Safe code, J14 Lever puzzle, J22 Elevator.
using UnityEngine;
using Xunit;

public class PuzzleTests : SceneTest
{
    // A 3D keypad in front of the camera: keys 0..9 and the exit key, sharing screen, door and object.
    static TextMesh Keypad(out Animation puerta, out GameObject abierta)
    {
        // Keys are clicked by world position, so the scene has a camera tagged MainCamera and each
        // key has a BoxCollider.
        var cam = Obj("Camara");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        // Codigo holds the code in its static pref. After the first frame the same string is in
        // the Codigo key.
        Obj("Caja").AddComponent<Codigo>();
        var pantalla = Obj("Pantalla").AddComponent<TextMesh>();
        puerta = Obj("Puerta").AddComponent<Animation>();
        abierta = Obj("Abierta", null, false);
        // Keys 0 to 9 sit at x -5 to 4 and Salir at x 5. Every key writes to the same Pantalla,
        // opens the same Puerta and activates the same Abierta object.
        for (int i = 0; i <= 10; i++)
        {
            var k = Obj(i < 10 ? i + "" : "Salir");
            k.transform.position = new Vector3(i - 5, 0, 10);
            k.AddComponent<BoxCollider>();
            var t = k.AddComponent<Teclado>();
            t.Texto = pantalla.gameObject;
            t.Puerta = puerta.gameObject;
            t.Activar1 = abierta;
            t.salir = i == 10;
        }
        Host.Frame();
        return pantalla;
    }

    static void Click(string key) => Levels.Click(GameObject.Find(key).transform.position);

    [Fact]
    public void RightCodeOnTheKeypadBlinksCorrectAndOpensTheDoor()
    {
        var pantalla = Keypad(out var puerta, out var abierta);
        // Each typed digit is echoed on the screen. 0.35 s after the last one the screen reads
        // Correct, and 1.5 s later the door has played once and Abierta is on. Salir afterwards
        // leaves Gui.codigo holding the code.
        var code = Codigo.pref;
        Assert.Equal(code, PlayerPrefs.GetString("Codigo"));
        foreach (var c in code) Click(c + "");
        Assert.Equal(code, pantalla.text);
        Host.Run(0.35f);
        Assert.Equal("Correct", pantalla.text);
        Host.Run(1.5f);
        Assert.Single(puerta.played);
        Assert.True(abierta.activeSelf);
        Click("Salir");
        Assert.Equal(code, Gui.codigo);
    }

    [Fact]
    public void WrongCodeBlinksErrorAndClearsWhileTheExitKeyClearsAndRunsLanzar()
    {
        var pantalla = Keypad(out var puerta, out var abierta);
        // Five repeated digits that differ from the code's, so the entry can never match.
        foreach (var c in Codigo.pref == "1111" ? "22222" : "11111") Click(c + "");
        Host.Run(0.35f);
        Assert.Equal("Error", pantalla.text);
        Host.Run(1.5f);
        // After Error the typed code is cleared and the door stays shut. Salir then clears both
        // screen and code and still opens the door once.
        Assert.Equal("", Gui.codigo);
        Assert.Empty(puerta.played);
        Click("7");
        Assert.Equal("7", pantalla.text);
        Click("Salir");
        Assert.Equal("", pantalla.text + Gui.codigo);
        Assert.Single(puerta.played);
        Assert.True(abierta.activeSelf);
    }

    [Fact]
    public void TouchesOnTheScreenKeypadEnterDigitsThroughCaja()
    {
        var abierta = Obj("Abierta", null, false);
        for (int i = 0; i < 10; i++)
        {
            // Pad i sits at x 0.05 + 0.1 × i, and Tap finds a digit's pad by the same formula.
            var g = Pad(i + "", 0.05f + i * 0.1f, 0.5f);
            g.CF = true;
            g.Activar1 = abierta;
        }
        void Tap(string digits, TouchPhase phase = TouchPhase.Began)
        {
            foreach (var d in digits) { TouchAt(0.05f + (d - '0') * 0.1f, 0.5f, phase); Host.Frame(); }
        }
        Obj("Codigo").AddComponent<Codigo>();
        Host.Frame();
        // The wrong code differs only in its first digit. The Moved touch on 7 between its two
        // parts must add nothing.
        string code = Codigo.pref, wrong = (code[0] == '9' ? "1" : "9") + code.Substring(1);
        Tap(wrong.Substring(0, 2));
        Tap("7", TouchPhase.Moved);
        Tap(wrong.Substring(2));
        // A full wrong entry clears Gui.codigo without opening. The right code then activates
        // Abierta.
        Assert.Equal("", Gui.codigo);
        Assert.False(abierta.activeSelf);
        Tap(code);
        Assert.True(abierta.activeSelf);
    }

    static PalancaElectricidad[] Levers(out GameObject viejo, out GameObject nuevo)
    {
        viejo = Obj("Boton viejo");
        nuevo = Obj("Boton nuevo", null, false);
        // Both light slots start with the on material. On compares the second slot with
        // luzEncendida or luzApagada.
        Material on = new Material(), off = new Material();
        var levers = new PalancaElectricidad[5];
        for (int i = 0; i < 5; i++)
        {
            var l = levers[i] = Obj("Palanca" + i).AddComponent<PalancaElectricidad>();
            l.gameObject.AddComponent<BoxCollider>();
            l.posicion = i + 1;
            l.luz = Obj("Luz" + i);
            l.luz.AddComponent<Renderer>().materials = new[] { on, on };
            l.botonViejo = viejo;
            l.botonNuevo = nuevo;
            // A pull takes duracion 0.5 s, which is why Pull waits 0.6 s.
            l.duracion = 0.5f;
            l.rotacionEncendido = new Vector3(0, 0, 60);
            l.luzEncendida = on;
            l.luzApagada = off;
        }
        Host.Frame();
        return levers;
    }

    static void Pull(PalancaElectricidad l)
    {
        l.SendMessage("Lanzar");
        Host.Run(0.6f);
    }

    // Pulled: collider off, swung to 60 degrees, light on; else all three back.
    static bool On(PalancaElectricidad l, bool on = true) => l.GetComponent<Collider>().enabled != on &&
        l.transform.localEulerAngles.z > 59.9f == on && l.luz.GetComponent<Renderer>().materials[1] == (on ? l.luzEncendida : l.luzApagada);

    [Fact]
    public void LeversPulledInRisingOrderReplaceTheOldButton()
    {
        var levers = Levers(out var viejo, out var nuevo);
        foreach (var l in levers)
        {
            Assert.False(nuevo.activeSelf);
            Pull(l);
            Assert.True(On(l));
        }
        // Only after the fifth lever, pulled in order, is the old button hidden and the new one
        // shown.
        Assert.False(viejo.activeSelf);
        Assert.True(nuevo.activeSelf);
        // The scene built again starts with the puzzle unsolved.
        Host.Reset();
        Levers(out viejo, out nuevo);
        Host.Run(0.1f);
        Assert.True(viejo.activeSelf && !nuevo.activeSelf);
    }

    [Fact]
    public void ALeverSkippedIsFineButALowerOneResetsEveryLever()
    {
        var levers = Levers(out _, out var nuevo);
        Pull(levers[0]);
        Pull(levers[2]);
        Assert.True(On(levers[0]) && On(levers[2]));
        // Skipping position 2 is allowed, but pulling it after 3 resets every lever and writes
        // Palanca 0. Starting again from 2 then lights lever 5 without solving the puzzle.
        Pull(levers[1]);
        Assert.Equal(0, PlayerPrefs.GetInt("Palanca"));
        Assert.All(levers, l => Assert.True(On(l, false)));
        for (int i = 1; i < 5; i++) Pull(levers[i]);
        Assert.True(On(levers[4]));
        Assert.False(nuevo.activeSelf);
    }

    static GameObject Button(out Animation puertas, out Material glow)
    {
        var b = Obj("Boton ascensor");
        b.transform.position = new Vector3(0, 0, 2);
        b.AddComponent<BoxCollider>();
        // The button's only material is the one whose emission colour the elevator test reads.
        b.AddComponent<Renderer>().materials = new[] { glow = new Material() };
        b.AddComponent<AudioSource>();
        puertas = Obj("Puertas").AddComponent<Animation>();
        return b;
    }

    [Fact]
    public void ElevatorGlowsWhileLookedAtAndLoadsLevel2()
    {
        var b = Button(out var puertas, out var glow);
        var a = b.AddComponent<Ascensor>();
        a.bt = puertas.gameObject;
        a.sonido2 = new AudioClip("subir");
        Host.Frame();
        // Six frames of being looked at make the button glow. After 0.12 s without Mirado the
        // emission is back to 0.
        for (int i = 0; i < 6; i++) { b.SendMessage("Mirado"); Host.Frame(); }
        Assert.True(glow.GetColor("_EmissionColor").r > 0);
        Host.Run(0.12f);
        Assert.Equal(0, glow.GetColor("_EmissionColor").r);
        // Lanzar disables the button collider and closes the doors. The second clip, 1.5 s later,
        // is sonido2, and level 2 loads between 6.4 and 6.6 s.
        b.SendMessage("Lanzar");
        Assert.False(b.GetComponent<Collider>().enabled);
        Assert.Equal(new[] { "PuertasCerrar" }, puertas.played);
        Host.Run(1.5f);
        Assert.Equal(a.sonido2, b.GetComponent<AudioSource>().played[1]);
        Host.Run(4.9f);
        Assert.NotEqual(2, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void UsingTheElevatorActionSavesCap2AndLoadsTheMenu()
    {
        var b = Button(out var puertas, out _);
        b.AddComponent<Accion>().Ascensor = puertas.gameObject;
        Host.Frame();
        // Accion saves Cap2 = 1 at once, plays the doors once and two sounds, and loads Menu
        // between 6.4 and 6.6 s.
        b.SendMessage("Lanzar");
        Assert.Equal(1, PlayerPrefs.GetInt("Cap2"));
        Assert.False(b.GetComponent<Collider>().enabled);
        Host.Run(6.4f);
        Assert.Single(puertas.played);
        Assert.Equal(2, b.GetComponent<AudioSource>().played.Count);
        Assert.Equal("", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
