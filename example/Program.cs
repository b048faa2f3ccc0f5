// The start: does the engine's part. It builds the menu (level 0) and level 1 in code, the way the
// game's scripts join them, loads the menu and runs frames with scripted input: the intro until the
// menu shows, New game, No, New game, Yes, chapter 1 into level 1, then it aims at the key and
// presses "e".
using System;
using UnityEngine;

public static class Levels
{
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.SetActive(active);
        return g;
    }

    public static GameObject Button(string name, Transform parent, float x, Action<Botonnuevojuego> set)
    {
        var b = Obj(name, parent);
        b.tag = "Boton";
        b.transform.position = new Vector3(x, 0, 5);
        b.AddComponent<BoxCollider>();
        set(b.AddComponent<Botonnuevojuego>());
        return b;
    }

    /// <summary>The menu, level 0: the intro, its camera with NuevoJuego, and the New game, Continue, Yes, No and chapter 1
    /// buttons. "Menu" is up from the load, so that the buttons find it when they start; it holds the panel that the
    /// intro switches on at its end.</summary>
    public static void Menu()
    {
        var camara = Obj("Camara");
        camara.tag = "MainCamera";
        camara.AddComponent<Camera>();
        camara.AddComponent<AudioSource>().enabled = false;
        camara.AddComponent<Animation>();
        camara.AddComponent<NuevoJuego>();
        Obj("Inicio").AddComponent<Animation>();
        var menu = Obj("Menu principal", Obj("Menu").transform, false);
        var empezar = Obj("Intro").AddComponent<Empezar>();
        empezar.luz = Obj("Luz");
        empezar.fondo = Obj("Fondo", null, false);
        empezar.Menu = menu;
        empezar.Camara = camara;
        empezar.cartel = Obj("Cartel", null, false);
        var nuevo = Button("Nuevo juego", menu.transform, -2, b => b.NuevoJuego = true);
        var reset = Obj("Botones", menu.transform).AddComponent<NohayReset>();
        reset.NuevoJuego = nuevo;
        reset.Continuar = Button("Continuar", menu.transform, -3, b => b.Continuar = true);
        var sure = Obj("Sure").transform;
        Button("Si", sure, 0, b => b.si = true);
        Button("No", sure, 1, b => b.no = true);
        Button("Capitulo 1", Obj("Capitulos").transform, 2, b => b.C1 = true);
    }

    /// <summary>Level 1: Inicio with its player and player camera, Inventario, Texto, SONIDO and one pickup, a key.</summary>
    public static void Level1()
    {
        Obj("SONIDO").AddComponent<AudioSource>();
        var jugador = Obj("Jugador", null, false);
        jugador.tag = "Player";
        jugador.AddComponent<CharacterController>();
        var camara = Obj("Camara Jugador", jugador.transform);
        camara.tag = "MainCamera";
        camara.AddComponent<Camera>();
        camara.AddComponent<GUILayer>();
        var control = camara.AddComponent<Control>();
        control.Player = jugador;
        control.apuntador = Obj("Cruz");
        control.puntero = Obj("Puntero", null, false);
        control.distanciaObjeto = 3;
        var inicio = Obj("Inicio").AddComponent<Inicio>();
        inicio.Jugador = jugador;
        inicio.Player = jugador;
        inicio.main = Obj("CUARTO A OSCURAS", null, false);
        inicio.Reloj = Obj("Reloj", null, false);
        inicio.Camara = Obj("Camara Intro", null, false);
        inicio.Loading = Obj("Loading", null, false);
        inicio.silla = Obj("Silla", null, false);
        Obj("Inventario").AddComponent<Inventario>();
        var texto = Obj("Texto");
        texto.AddComponent<GUIText>();
        texto.AddComponent<Texto>().fondo = Obj("Fondo texto");
        var llave = Obj("Llave");
        Obj("Etiqueta", llave.transform).AddComponent<GUIText>();
        Host.RegisterAsset("Objetos/Llave", llave);
        var mesa = Obj("Llave mesa");
        mesa.transform.position = new Vector3(0, 0, 2);
        mesa.AddComponent<BoxCollider>();
        var accion = mesa.AddComponent<Accion>();
        accion.Recoger = true;
        accion.Objeto = llave;
        accion.texto = true;
        accion.textEsp1 = "Una llave.";
        accion.textIngles1 = "A key.";
    }

    /// <summary>A Fire1 click, in one frame, on the screen point of a world point seen from a camera at the origin looking along z.</summary>
    public static void Click(Vector3 world)
    {
        float tan = Mathf.Tan(30 * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
        Host.SetMouse(new Vector3((world.x / world.z / (tan * aspect) + 1) * Screen.width / 2, (world.y / world.z / tan + 1) * Screen.height / 2, 0));
        Host.Press("Fire1");
        Host.Frame();
    }

    public static void Register()
    {
        Host.RegisterLevel("Menu", 0, Menu);
        Host.RegisterLevel("Nivel1", 1, Level1);
    }
}

static class Program
{
    static void Main()
    {
        Levels.Register();
        Host.Load("Menu");
        Host.Run(6);
        Console.WriteLine("> 6 s: background shown " + (GameObject.Find("Fondo") != null) + ", menu shown " + (GameObject.Find("Menu principal") != null));
        Host.Run(6.2f);
        Console.WriteLine("> 12.2 s: sign shown " + (GameObject.Find("Cartel") != null) + ", menu shown " + (GameObject.Find("Menu principal") != null));
        Levels.Click(new Vector3(-2, 0, 5));
        Console.WriteLine("> New game: Sure shown " + (GameObject.Find("Sure") != null) + ", Menu hidden " + (GameObject.Find("Menu") == null));
        Levels.Click(new Vector3(1, 0, 5));
        Console.WriteLine("> No: Sure hidden " + (GameObject.Find("Sure") == null) + ", menu shown " + (GameObject.Find("Menu principal") != null));
        Levels.Click(new Vector3(-2, 0, 5));
        Console.WriteLine("> New game: Sure shown " + (GameObject.Find("Sure") != null) + ", Menu hidden " + (GameObject.Find("Menu") == null));
        Levels.Click(new Vector3(0, 0, 5));
        Console.WriteLine("> Yes: zona " + PlayerPrefs.GetInt("zona") + ", Reset " + PlayerPrefs.HasKey("Reset") + ", Capitulos shown " + (GameObject.Find("Capitulos") != null));
        Levels.Click(new Vector3(2, 0, 5));
        Console.WriteLine("> Chapter 1: level " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");
        Host.Run(14.1f);
        Console.WriteLine("> 14 s later: player active " + (GameObject.Find("Jugador") != null) + ", pointer on the key " + (GameObject.Find("Puntero") != null));
        Host.Press("e");
        Host.Frame();
        Host.Run(1);
        var hueco = GameObject.Find("Inventario").GetComponent<Inventario>().hueco1;
        Console.WriteLine("> e: inventory slot 1 holds " + hueco + " labelled \"" + hueco.GetComponentInChildren<GUIText>().text + "\"");
        Console.WriteLine("> text shown: \"" + GameObject.Find("Texto").GetComponent<GUIText>().text + "\", panel " + (GameObject.Find("Fondo texto") != null));
    }
}
