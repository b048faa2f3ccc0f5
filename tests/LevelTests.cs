// J7 Look and act, J8 Use an item, J9 Inventory, J10 Saved progress, J11 Doors, J13 Strongbox,
// J15 Emptied container, J16 Carry objects.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the level interactions end to end: aiming and acting on objects, using a selected
/// inventory item on them, the inventory slots and panel, saved progress replayed after a load,
/// doors, the strongbox, emptied containers and carried objects. Each test builds its objects with
/// the SceneTest helpers or loads Nivel1 through Level, then drives the game with Host key presses,
/// screen touches and clock steps. It asserts on visibility, Texto, PlayerPrefs keys and
/// transforms. State passes between scripts through PlayerPrefs keys such as USAR, PAUSA and
/// NameActivo, so the tests set and read those keys directly.
/// </summary>
public class LevelTests : SceneTest
{
    // Level 1 without a reset: the player (switched on by Inicio) at the origin, looking at the key pickup.
    static GameObject Level()
    {
        // Registers the level definitions so that Host.Load can build Nivel1. The returned object
        // is the player's first child, which the tests rotate to change where the player aims.
        Levels.Register();
        PlayerPrefs.SetInt("Nuevo", 1);
        Host.Load("Nivel1");
        return GameObject.Find("Inicio").GetComponent<Inicio>().Player.transform.GetChild(0).gameObject;
    }

    /// <summary>
    /// Sits on the floor with a collider, so that the aim can hit it and its Accion answers Lanzar
    /// and Usar.
    /// </summary>
    static Accion Thing(string name, float x, float z)
    {
        var g = Obj(name);
        g.transform.position = new Vector3(x, 0, z);
        g.AddComponent<BoxCollider>();
        return g.AddComponent<Accion>();
    }

    /// <summary>
    /// Builds the use button at screen point (.5, .1), which is where the tests touch to press it.
    /// It gets a label child and runs MenuUsar in its Usar mode.
    /// </summary>
    static MenuUsar Use()
    {
        var b = GuiButton("Usar", .5f, .1f);
        Obj("Etiqueta", b.transform).AddComponent<GUIText>();
        var m = b.AddComponent<MenuUsar>();
        m.Usar = true;
        return m;
    }

    // An inventory item, registered as its Resources asset: selectable, with its label.
    static GameObject Item(string name)
    {
        // The asset is registered under Objetos/ plus the name, so the inventory can load the item
        // back by name after a reload.
        var g = Pad(name, 0, 0).gameObject;
        g.GetComponent<Gui>().ObjetoMenu = true;
        Obj("Etiqueta", g.transform).AddComponent<GUIText>();
        Host.RegisterAsset("Objetos/" + name, g);
        return g;
    }

    [Fact]
    public void AimingNearShowsThePointerGlowsAndKeysAct()
    {
        Level();
        var mesa = GameObject.Find("Llave mesa");
        // Gives the key a material so that the glow can be read from its emission keyword and
        // colour.
        var mat = new Material();
        mesa.AddComponent<Renderer>().materials = new[] { mat };
        Host.Run(0.2f);
        Assert.True(Shown("Puntero"));
        Assert.False(Shown("Cruz"));
        Assert.True(mat.IsKeywordEnabled("_EMISSION") && mat.GetColor("_EmissionColor").r > 0);
        Host.Press("q");
        Host.Frame();
        // Pressing q on the aimed pickup stores its Activo key, named from the object's name.
        Assert.True(PlayerPrefs.HasKey("Llave mesaActivo"));
        Host.Press("e");
        Host.Frame();
        Assert.Equal("Una llave.", Texto.text);
        // At 3.5 away the key is out of reach. Within 0.15 s the pointer gives way to the cross
        // and the emission red drops to 0.
        mesa.transform.position = new Vector3(0, 0, 3.5f);
        Host.Run(0.15f);
        Assert.False(Shown("Puntero"));
        Assert.True(Shown("Cruz"));
        Assert.Equal(0, mat.GetColor("_EmissionColor").r);
        // A near button points too, and so does an object tagged Accion with no Accion of its own.
        var boton = Obj("Boton");
        boton.transform.position = new Vector3(0, 0, 2);
        boton.AddComponent<BoxCollider>();
        boton.tag = "Boton";
        Host.Frame();
        // An object tagged Boton, or tagged Accion without an Accion component, is still chosen
        // and shows the pointer.
        Assert.Equal((true, boton), (Shown("Puntero"), Control.elegido));
        boton.tag = "Accion";
        Host.Frame();
        Assert.Equal((true, boton), (Shown("Puntero"), Control.elegido));
        // While PAUSA is set, neither marker is shown.
        PlayerPrefs.SetInt("PAUSA", 1);
        Host.Frame();
        Assert.False(Shown("Puntero") || Shown("Cruz"));
    }

    [Fact]
    public void PickedUpItemIsSavedAndComesBackOnTheNextLoad()
    {
        Level();
        // Swaps the pickup's item for a registered one, so the inventory slot can be checked by
        // its label and name.
        GameObject.Find("Llave mesa").GetComponent<Accion>().Objeto = Item("Medio Sandwich");
        Host.Frame();
        Host.Press("e");
        Host.Run(0.1f);
        Assert.Equal("Medio Sandwich", GameObject.Find("Inventario").GetComponent<Inventario>().hueco1.GetComponentInChildren<GUIText>().text);
        // After the reload and 4.2 s, the collected pickup stays hidden and slot 1 is rebuilt from
        // the saved item.
        Host.Load("Nivel1");
        Host.Run(4.2f);
        Assert.False(Shown("Llave mesa"));
        Assert.Equal("Medio Sandwich", GameObject.Find("Inventario").GetComponent<Inventario>().hueco1.name);
    }

    [Fact]
    public void LanzarShowsJoinedTextSwitchesMovesAndColoursUnlessItNeedsAnItem()
    {
        var a = Thing("Cajon", 0, 0);
        // Turns on every effect at once. The Spanish text keeps the empty second line as a blank
        // line ("Uno\n\nTres"), while the English one below has no third line and gives just
        // "One\nTwo".
        a.texto = a.mover = a.rotar = a.Colider = a.color = true;
        (a.textEsp1, a.textEsp3, a.textIngles1, a.textIngles2) = ("Uno", "Tres", "One", "Two");
        (a.Activar1, a.Desactivar3) = (Obj("Nota", null, false), Obj("Polvo"));
        (a.posicion, a.rotacion, a.duracion) = (Vector3.forward, new Vector3(0, 90, 0), 2);
        (a.r, a.a) = (.5f, 1);
        var rend = a.gameObject.AddComponent<Renderer>();
        Host.Frame();
        a.SendMessage("Lanzar");
        Host.Run(1);
        Assert.Equal("Uno\n\nTres", Texto.text);
        Assert.True(Shown("Nota"));
        Assert.False(Shown("Polvo"));
        // Half of the 2 s duration has passed, so the move towards (0, 0, 1) is at z 0.5.
        Assert.Equal(.5f, a.transform.position.z, 1);
        // The colour is built from r and a only, so green and blue are 0.
        Assert.Equal(new Color(.5f, 0, 0, 1), rend.material.color);
        Assert.False(a.GetComponent<Collider>().enabled || a.tag == "Accion");
        Assert.True(PlayerPrefs.HasKey("CajonActivo"));
        Host.Run(1.1f);
        Assert.Equal(Vector3.forward, a.transform.position);
        Assert.Equal(90, a.transform.eulerAngles.y, 2);
        // With an item required, Lanzar still shows the text (now in English) but leaves the newly
        // set Activar1 hidden.
        PlayerPrefs.SetInt("Ingles", 0);
        a.PrefNecesario = "Llave";
        a.Activar1 = Obj("Hueco", null, false);
        a.SendMessage("Lanzar");
        Assert.Equal("One\nTwo", Texto.text);
        Assert.False(Shown("Hueco"));
    }

    [Fact]
    public void LightSwitchGoesOffByItselfAndTheDemonComesWhenLitTooLate()
    {
        var a = Thing("Interruptor", 0, 0);
        a.pulsador = true;
        (a.Player, a.Luz, a.sonidoApagada, a.Demonio) = (Obj("Jugador"), Obj("Luz"), Obj("Oscuridad", null, false), Obj("Demonio", null, false));
        (a.tiempoLuz, a.tiempoLuzApagada) = (3, 2);
        a.gameObject.AddComponent<Renderer>();
        var sonido = a.gameObject.AddComponent<AudioSource>();
        // After tiempoLuz (3 s) the light switches itself off, the darkness object appears and one
        // sound plays. Two more seconds in the dark still bring no demon, but switching the light
        // back on then shows the demon with it.
        Host.Run(3.1f);
        Assert.False(Shown("Luz"));
        Assert.True(Shown("Oscuridad"));
        Assert.Single(sonido.played);
        Host.Run(2);
        Assert.False(Shown("Demonio"));
        a.SendMessage("Lanzar");
        Host.Run(0.1f);
        Assert.True(Shown("Luz") && Shown("Demonio"));
    }

    [Fact]
    public void TheSelectedItemIsUsedOnTheAimedObjectFromTheInventory()
    {
        // Runs the whole use flow: pick up the key, turn towards the door at (2, 2), open the
        // inventory with the icon at (.9, .9), select the slot, then press the use button. Opening
        // the panel drops the inventory to local y 0, sets PAUSA and hides the icon.
        var cam = Level();
        var llave = Item("Llave");
        llave.GetComponent<Gui>().TextoEspanol = "Una llave vieja";
        GameObject.Find("Llave mesa").GetComponent<Accion>().Objeto = llave;
        var inv = GameObject.Find("Inventario");
        inv.transform.position = Vector3.up;
        var puerta = Thing("Puerta", 2, 2);
        puerta.PrefNecesario = "Llave";
        puerta.DestruirObjeto = true;
        puerta.Activar1 = Obj("Abierta", null, false);
        var abrir = Pad("Icono", .9f, .9f);
        abrir.inventario = true;
        var usar = Use();
        (abrir.Inv, abrir.Ico, usar.Inv, usar.Ico) = (inv, abrir.gameObject, inv, abrir.gameObject);
        var menu = Obj("Menu").AddComponent<MenuUsar>();
        (menu.Menu, menu.BotonUsar, menu.Descripccion) = (true, usar.gameObject, Obj("Descripcion"));
        menu.Descripccion.AddComponent<GUIText>();
        Host.Frame();
        Host.Press("e");
        Host.Frame();
        // Turns the view 45 degrees so that the aim falls on the door at (2, 2) and no longer on
        // the key.
        cam.transform.rotation = Quaternion.Euler(0, 45, 0);
        Host.Frame();
        TouchAt(.9f, .9f);
        Host.Frame();
        Assert.Equal(0, inv.transform.localPosition.y);
        Assert.True(PlayerPrefs.HasKey("PAUSA"));
        Assert.False(Shown("Icono"));
        TouchAt(.24f, .7f);
        Host.Frame();
        // Only the third touch on the slot at (.24, .7) sets USAR. The first two leave it empty.
        TouchAt(.24f, .7f);
        Host.Frame();
        Assert.Equal("", PlayerPrefs.GetString("USAR"));
        TouchAt(.24f, .7f);
        Host.Run(0.1f);
        Assert.Equal("Llave", PlayerPrefs.GetString("USAR"));
        Assert.Equal("Una llave vieja", menu.Descripccion.GetComponent<GUIText>().text);
        // With an item selected, the use button is fully opaque. It shows at 0.2 alpha when
        // nothing is selected.
        Assert.Equal(1, usar.GetComponent<GUITexture>().color.a);
        TouchAt(.5f, .1f);
        // A tiny frame first, then a normal one, before checking the result of the use.
        Host.Frame(0.001f);
        Host.Frame();
        Assert.True(Shown("Abierta"));
        // Using the key opens the door, destroys the key, removes its saved pickup key and PAUSA,
        // raises the inventory back to y 1 and shows the icon again.
        Assert.False(Shown("Llave") || PlayerPrefs.HasKey("LlaveRecogido") || PlayerPrefs.HasKey("PAUSA"));
        Assert.Equal(1, inv.transform.localPosition.y);
        Assert.True(Shown("Icono"));
    }

    [Fact]
    public void UseWithoutAnAimedObjectOrWithAWrongItemDoesNothing()
    {
        var accion = Thing("Puerta", 0, 0);
        accion.PrefNecesario = "Llave";
        accion.Activar1 = Obj("Abierta", null, false);
        var caja = Obj("Caja").AddComponent<CajaFuerte>();
        caja.PrefNecesario = "Llave";
        var cesta = Obj("Cesta").AddComponent<SiPref>();
        Obj("Pan", cesta.transform);
        var usar = Use();
        Host.Frame(0.02f);
        // With no item selected, the use button shows at 0.2 alpha.
        Assert.Equal(.2f, usar.GetComponent<GUITexture>().color.a);
        // Accion, CajaFuerte and SiPref react the same way: an empty USAR does nothing, and a
        // wrong item gives the "won't work" line.
        foreach (var o in new Component[] { accion, caja, cesta })
        {
            PlayerPrefs.SetString("USAR", "");
            o.SendMessage("Usar");
            Assert.Equal("", Texto.text);
            PlayerPrefs.SetString("USAR", "Rubi");
            o.SendMessage("Usar");
            Assert.Equal("Creo que eso no funcionará...", Texto.text);
            // Clears the text so the next component's empty-USAR check starts from nothing.
            Texto.text = "";
        }
        PlayerPrefs.SetInt("Ingles", 1);
        accion.SendMessage("Usar");
        Assert.Equal("I think that will not work...", Texto.text);
        Assert.False(Shown("Abierta"));
    }

    [Fact]
    public void PickupsFillTheSlotsInOrderAndTheExitButtonClosesThePanel()
    {
        var inv = Obj("Inventario").AddComponent<Inventario>();
        inv.transform.position = Vector3.up;
        foreach (var n in new[] { "Cable", "Gancho", "Libro" })
        {
            // Inventario takes one pickup per frame through its static objeto and recoger fields,
            // so each item needs its own frame.
            Inventario.objeto = Item(n);
            Inventario.recoger = true;
            Host.Frame();
        }
        Host.Frame();
        Assert.Equal("Cable Gancho Libro", string.Join(" ", inv.hueco1.name, inv.hueco2.name, inv.hueco3.name));
        Assert.Equal(inv.transform, inv.hueco3.transform.parent);
        Object.Destroy(GameObject.Find("Gancho"));
        // When an item is destroyed, the later items shift up. Libro moves into slot 2 at (.413,
        // .7, 6) and slot 3 empties.
        Host.Run(0.1f);
        Assert.Equal("Libro", inv.hueco2.name);
        Assert.True(inv.hueco3 == null);
        Assert.Equal(new Vector3(.413f, .7f, 6), inv.hueco2.transform.localPosition);
        var cerrar = Pad("Salir", .9f, .1f);
        (cerrar.exitInventario, cerrar.Inv, cerrar.Ico) = (true, inv.gameObject, Obj("Icono", null, false));
        // The exit button raises the inventory back to local y 1, clears PAUSA and shows the icon
        // again.
        PlayerPrefs.SetInt("PAUSA", 1);
        TouchAt(.9f, .1f);
        Host.Frame();
        Assert.Equal(1, inv.transform.localPosition.y);
        Assert.False(PlayerPrefs.HasKey("PAUSA"));
        Assert.True(Shown("Icono"));
    }

    [Fact]
    public void UsedObjectsRedoTheirEffectsAfterTheLoadUnlessReset()
    {
        (GameObject, GameObject) Visit()
        {
            // Builds the same drawer and door twice, once for the saved run and once after Reset.
            var cajon = Thing("Cajon", 0, 0);
            cajon.PrefNecesario = "Llave";
            cajon.Activar1 = Obj("Nota", null, false);
            var puerta = Obj("Puerta").AddComponent<Puertas>();
            puerta.Activar1 = Obj("Luz", null, false);
            return (cajon.Activar1, puerta.Activar1);
        }
        // With their Activo keys already saved, the effects replay by themselves: the note appears
        // between 1 and 1.2 s, and the light between 1.2 and 2.1 s.
        PlayerPrefs.SetInt("CajonActivo", 1);
        PlayerPrefs.SetInt("PuertaActivo", 1);
        var (nota, luz) = Visit();
        Host.Run(1);
        Assert.False(nota.activeSelf);
        Host.Run(0.2f);
        Assert.True(nota.activeSelf);
        Assert.False(luz.activeSelf);
        Host.Run(0.9f);
        Assert.True(luz.activeSelf);
        // With Reset set, a fresh build runs neither effect, even after 2.2 s.
        PlayerPrefs.SetInt("Reset", 1);
        (nota, luz) = Visit();
        Host.Run(2.2f);
        Assert.False(nota.activeSelf || luz.activeSelf);
    }

    [Fact]
    public void DoorRotatesSwitchesSoundsPlacesTheMisplacedObjectAndSaves()
    {
        Level();
        // Hides the key pickup so the aim from the origin reaches the door at z 2.
        GameObject.Find("Llave mesa").SetActive(false);
        var d = Thing("Puerta", 0, 2).gameObject.AddComponent<Puertas>();
        d.rotar = d.Colider = d.sonar = d.Error = true;
        (d.rotacion, d.duracion, d.sonido) = (new Vector3(0, 270, 0), 1, new AudioClip("chirrido"));
        (d.Activar1, d.Desactivar1, d.ObjetoPos) = (Obj("Luz", null, false), Obj("Bloqueo"), Obj("Silla", null, false));
        d.posicionObj = new Vector3(1, 0, 5);
        Host.Frame();
        Host.Press("e");
        Host.Frame();
        Assert.True(Shown("Luz"));
        Assert.False(Shown("Bloqueo") || d.GetComponent<Collider>().enabled);
        // The misplaced object is shown and placed at posicionObj. The chirp plays through the
        // scene's SONIDO object, not through the door.
        Assert.Equal(d.posicionObj, GameObject.Find("Silla").transform.position);
        Assert.Equal("chirrido", Assert.Single(GameObject.Find("SONIDO").GetComponent<AudioSource>().played).name);
        Assert.True(PlayerPrefs.HasKey("PuertaActivo"));
        Host.Run(1.1f);
        Assert.Equal(270, d.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void StrongboxShowsItsTextThenOpensWithItsItem()
    {
        var caja = Obj("Caja fuerte");
        caja.AddComponent<BoxCollider>();
        var f = caja.AddComponent<CajaFuerte>();
        f.PrefNecesario = "Llave Secreta";
        // Lanzar only shows the two text lines joined by a line break. Usar with the needed item
        // then shows the use text, shows the money, removes the key, turns off the collider and
        // rotates the box 120 degrees.
        f.DestruirObjeto = f.texto = f.rotar = f.Colider = true;
        (f.textEsp1, f.textEsp2, f.textoUsarEspanol) = ("Cerrada", "con llave", "Se abre");
        (f.rotacion, f.duracion, f.Activar1) = (new Vector3(0, 120, 0), 1, Obj("Dinero", null, false));
        // An object named after the required item, so that DestruirObjeto has something to remove.
        Obj("Llave Secreta");
        Host.Frame();
        caja.SendMessage("Lanzar");
        Host.Run(1.1f);
        Assert.Equal("Cerrada\ncon llave", Texto.text);
        Assert.False(Shown("Dinero"));
        PlayerPrefs.SetString("USAR", "Llave Secreta");
        caja.SendMessage("Usar");
        Host.Run(1.1f);
        Assert.Equal("Se abre", Texto.text);
        Assert.True(Shown("Dinero"));
        Assert.False(Shown("Llave Secreta") || caja.GetComponent<Collider>().enabled);
        Assert.Equal(120, caja.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void EmptiedContainerRunsItsEffectsOnce()
    {
        // SiPref watches its children. Once Pan is destroyed through Lanzar, it shows Hueco and
        // its text a single time, and Hueco stays hidden after it is switched off again.
        var cesta = Obj("Cesta").AddComponent<SiPref>();
        cesta.Activar1 = Obj("Hueco", null, false);
        cesta.texto = true;
        cesta.textEsp1 = "Vacia";
        var pan = Thing("Pan", 0, 0);
        pan.transform.parent = cesta.transform;
        pan.Destruir = true;
        Host.Run(0.5f);
        Assert.False(Shown("Hueco"));
        pan.SendMessage("Lanzar");
        Host.Run(0.1f);
        Assert.True(Shown("Hueco"));
        Assert.Equal("Vacia", Texto.text);
        cesta.Activar1.SetActive(false);
        Host.Run(0.5f);
        Assert.False(Shown("Hueco"));
    }

    [Fact]
    public void CarriedObjectFollowsTheTargetAndTheCogerButtonDropsIt()
    {
        // The carry icon stays hidden until e picks the box up. While carried, the box has no
        // gravity and keeps its offset from the player: moving the player to x 5 puts the box at
        // (5, 0, 2).
        var cam = Level();
        GameObject.Find("Llave mesa").SetActive(false);
        var icono = Pad("Icono coger", .1f, .1f);
        icono.Coger = true;
        var caja = Thing("Caja", 0, 2).gameObject;
        var rb = caja.AddComponent<Rigidbody>();
        var m = caja.AddComponent<MoverObjeto>();
        (m.IconoCoger, m.target, m.y) = (icono.gameObject, Obj("Coger", cam.transform), true);
        caja.transform.rotation = Quaternion.Euler(0, 30, 0);
        Host.Frame();
        Assert.False(Shown("Icono coger"));
        Host.Press("e");
        Host.Run(0.05f);
        Assert.True(Shown("Icono coger"));
        Assert.False(rb.useGravity);
        GameObject.Find("Jugador").transform.position = new Vector3(5, 0, 0);
        Assert.Equal(new Vector3(5, 0, 2), caja.transform.position);
        caja.transform.rotation = Quaternion.Euler(20, 90, 0);
        // Touching the icon drops the box. Gravity returns and the box is unparented. It keeps its
        // pitch of 20, but its yaw returns to the 30 it had when picked up.
        TouchAt(.1f, .1f);
        Host.Run(0.05f);
        Assert.False(Shown("Icono coger"));
        Assert.True(rb.useGravity);
        Assert.Null(caja.transform.parent);
        Assert.Equal("(20.0, 30.0, 0.0)", caja.transform.eulerAngles.ToString());
        // A box that has fallen to y -11 is put back at its first position (0, 0, 2) on the next
        // frame.
        caja.transform.position = new Vector3(5, -11, 0);
        Host.Frame();
        Assert.Equal(new Vector3(0, 0, 2), caja.transform.position);
    }
}
