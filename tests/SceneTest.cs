// Test helpers: every test starts over (the engine stand-in, PlayerPrefs and the scripts' static
// fields) and builds, through the host's side, the objects that its job needs.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Texto.text = "";
        Texto.counter = 0;
        Inventario.objeto = null;
        Inventario.recoger = false;
        Control.elegido = null;
        Gui.codigo = "";
        Codigo.pref = "";
        PalancaElectricidad.numero = 0;
        PalancaElectricidad.palanca1 = PalancaElectricidad.palanca2 = PalancaElectricidad.palanca3 = false;
        PalancaElectricidad.palanca4 = PalancaElectricidad.palanca5 = false;
    }

    protected static GameObject Obj(string name, Transform parent = null, bool active = true) => Levels.Obj(name, parent, active);

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>An on-screen button: a GUITexture a tenth of the screen in size, centred at a viewport point.</summary>
    protected static GameObject GuiButton(string name, float x, float y, GameObject parent = null)
    {
        var b = Obj(name, parent?.transform);
        b.transform.position = new Vector3(x, y, 0);
        b.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        b.AddComponent<GUITexture>();
        return b;
    }

    protected static Gui Pad(string name, float x, float y, GameObject parent = null) => GuiButton(name, x, y, parent).AddComponent<Gui>();

    /// <summary>A touch of the next frame at a viewport point (0..1).</summary>
    protected static void TouchAt(float x, float y, TouchPhase phase = TouchPhase.Began) =>
        Host.SetTouches(new Touch { phase = phase, position = new Vector2(x * Screen.width, y * Screen.height) });
}
