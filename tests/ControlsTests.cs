// J24 Walking, J25 Touch controls.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks walking and the touch controls by building a small scene in each test, stepping the Host
/// clock and reading the effects: position, footstep clips and volumes, saved preferences, camera
/// angles and the static bTouch and joystick values. Floor and Player build the walking scene, and
/// tilt reaches it through Host.SetTilt. Tap drives one press and release over two frames, so the
/// double-tap test can time taps against the running clock.
/// </summary>
public class ControlsTests : SceneTest
{
    /// <summary>
    /// A thin slab 40 wide and `length` deep along z, centred at z, with a collider so the walker
    /// stands on it and its tag picks the footstep set.
    /// </summary>
    static void Floor(string tag, float z, float length)
    {
        var f = Obj(tag);
        f.tag = tag;
        f.transform.position = new Vector3(0, 0, z);
        f.transform.localScale = new Vector3(40, 0.2f, length);
        f.AddComponent<BoxCollider>();
    }

    /// <summary>
    /// Returns the AudioSource rather than the object, because the tests read its played clips and
    /// volumes. The yaw sets which way a tilt walks.
    /// </summary>
    static AudioSource Player(float yaw, float tiltX, float tiltY)
    {
        var p = Obj("Jugador");
        p.transform.rotation = Quaternion.Euler(0, yaw, 0);
        p.AddComponent<Mover>();
        var a = p.AddComponent<AudioSource>();
        var s = p.AddComponent<Pasos>();
        s.player = true;
        s.paso = 0.6f;
        p.transform.position = new Vector3(0, 0.6f, 0);
        // Every AudioClip field of Pasos gets a clip named after the field, so the played names
        // (madera, metal2, suelo...) show which field was chosen.
        foreach (var f in typeof(Pasos).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(s, new AudioClip(f.Name));
        Host.SetTilt(new Vector3(tiltX, tiltY, 0));
        return a;
    }

    [Fact]
    public void TiltWalksWithStepsByTheFloorAndSavesThePlace()
    {
        Floor("Madera", 0, 4);
        Floor("Metal", 12, 20);
        var pasos = Player(0, 0, 0);
        // Starts the body above its rest height of 0.6 to check that it settles back within half a
        // second.
        pasos.transform.position = new Vector3(0, 1.37f, 0);
        Host.Run(0.5f);
        Assert.Equal(0.6f, pasos.transform.position.y);
        Host.Run(1.5f);
        // Clears the records from the settling phase, so the next check sees only what zero tilt
        // does.
        pasos.played.Clear();
        pasos.volumes.Clear();
        Host.Run(2);
        Assert.Equal(new Vector3(0, 0.6f, 0), pasos.transform.position);
        Assert.Equal(Vector3.zero, pasos.GetComponent<CharacterController>().velocity);
        Assert.Empty(pasos.played);
        // A forward tilt of 0.6 walks the player over the wood slab onto the metal one. The regex
        // needs the steps to begin on wood and end on metal, with the numbered clip starting each
        // run. The saved posZ of 14.8 trails the 18.0 reached.
        Host.SetTilt(new Vector3(0.6f, 0, 0));
        Host.Run(5);
        Assert.Equal("(0.0, 0.6, 18.0)", pasos.transform.position.ToString());
        Assert.Matches("^madera2 madera( metal2 metal)+ metal2$", string.Join(" ", pasos.played));
        Assert.All(pasos.volumes, v => Assert.Equal(0.3f, v));
        Assert.Equal("14.8 0.8", $"{PlayerPrefs.GetFloat("posZ"):F1} {PlayerPrefs.GetFloat("posY"):F1}");
    }

    [Fact]
    public void SideTiltWalksSidewaysWithSofterRarerStepsAndJumpLifts()
    {
        Floor("Untagged", 0, 40);
        // With yaw 90, a sideways tilt of 0.2 moves the player along negative z (-1.416 after 1.2
        // s). The steps are half as loud as forward ones (0.15 against 0.3), and only two play in
        // that time.
        var pasos = Player(90, 0, 0.2f);
        Host.Run(1.2f);
        Assert.Equal(-1.416f, pasos.transform.position.z, 0.001f);
        Assert.Equal("suelo2 suelo", string.Join(" ", pasos.played));
        Assert.All(pasos.volumes, v => Assert.Equal(0.15f, v));
        float y = pasos.transform.position.y;
        // One frame of Jump already lifts the player by 0.152.
        Host.Press("Jump");
        Host.Frame(0.02f);
        Assert.Equal(y + 0.152f, pasos.transform.position.y, 0.001f);
        // Jump held on: the player falls back between jumps, never above 1.6 over the floor.
        for (int i = 0; i < 60; i++)
        {
            Host.Press("Jump");
            Host.Frame(0.02f);
            Assert.InRange(pasos.transform.position.y, y, y + 1.6f);
        }
    }

    [Fact]
    public void MenuCameraSwaysItsYawAndComesBack()
    {
        // Starting at yaw 30, the assertions need the yaw to reach 36 after about π seconds and to
        // be back at exactly (10, 30, 0) after about 2π, with the pitch kept.
        var camara = Obj("Camara").transform;
        camara.rotation = Quaternion.Euler(10, 30, 0);
        camara.gameObject.AddComponent<scr_camera_rotate>().rotate_amount = 0.05f;
        Host.Run(3.14f);
        Assert.Equal(36, camara.eulerAngles.y, 0.1f);
        Host.Run(3.14f);
        Assert.Equal("(10.0, 30.0, 0.0)", camara.eulerAngles.ToString());
    }

    [Fact]
    public void TouchButtonReportsDownHeldAndUp()
    {
        // bTouch keeps its state statically per key name, so a key set by SetTouch is read back
        // through the static getters.
        Obj("Touch").AddComponent<bTouch>();
        bTouch.SetTouch("A");
        Host.Frame();
        Assert.True(bTouch.GetTouchDown("A"));
        Host.Run(0.5f);
        Assert.False(bTouch.GetTouchDown("A"));
        Assert.True(bTouch.GetTouch("A"));
        // The hold time also counts the frame in which the press began, so it is a little over the
        // 0.5 s run.
        Assert.Equal(0.517f, bTouch.GetHoldTime("A"), 0.001f);
        bTouch.SetTouchUp("A");
        Host.Frame();
        Assert.True(bTouch.GetTouchUp("A"));
        Assert.Equal(0, bTouch.GetHoldTime("A"));
        Assert.False(bTouch.GetTouch("X"));
        // An unknown key is never held and gives 0 for both axis and hold time.
        Assert.Equal(0, bTouch.GetAxis("X") + bTouch.GetHoldTime("X"));
    }

    /// <summary>
    /// The press and the state-press share one frame and the release comes in the next. upInState
    /// decides whether the release also counts as happening in the state.
    /// </summary>
    static void Tap(string key, bool upInState = false)
    {
        bTouch.SetTouch(key);
        bTouch.SetTouchState(key);
        Host.Frame();
        bTouch.SetTouchUp(key);
        bTouch.SetTouchUpState(key, upInState);
        Host.Frame();
    }

    [Fact]
    public void StateReleaseUpInStateAndQuickSecondTapIsDouble()
    {
        Obj("Touch").AddComponent<bTouch>();
        Host.Run(1);
        Tap("B", true);
        Assert.True(bTouch.GetTouchUpState("B") && bTouch.GetTouchUpState2("B"));
        Assert.False(bTouch.GetDoubleTouch("B"));
        // A second tap 0.1 s after the first counts as a double touch. A tap 0.4 s later does not.
        Host.Run(0.1f);
        Tap("B");
        Assert.True(bTouch.GetDoubleTouch("B"));
        Host.Run(0.4f);
        Tap("B");
        Assert.False(bTouch.GetDoubleTouch("B"));
    }

    [Fact]
    public void AxisRampsToOneAndBackAndJoystickIsClamped()
    {
        Obj("Touch").AddComponent<bTouch>();
        // Binds L as the negative key and R as the positive key of the axis H.
        bTouch.SetAxis("L", "R", "H");
        bTouch.SetTouch("R");
        Host.Run(0.2f);
        Assert.Equal(1.1f, bTouch.GetAxisRaw("H"));
        // The smoothed axis only ramps towards 1 (0.5 to 0.7 after 0.2 s), reaches 1 after a
        // further 0.5 s, and falls back to 0 within 2 s of release.
        Assert.InRange(bTouch.GetAxis("H"), 0.5f, 0.7f);
        Host.Run(0.5f);
        Assert.Equal(1, bTouch.GetAxis("H"));
        bTouch.SetTouchUp("R");
        Host.Run(2);
        Assert.Equal(0, bTouch.GetAxis("H"), 0.001f);
        bTouch.SetTouch("L");
        Host.Run(1);
        Assert.Equal(-1, bTouch.GetAxis("H"));
        var joystick = Obj("Joystick").AddComponent<FPTouchControllerValue>();
        // The joystick x of 2 comes back clamped to 1, while the rotation comes back unchanged (3,
        // -7).
        joystick.SetJoystickValue(new Vector2(2, -0.5f));
        joystick.SetRotationValue(new Vector2(3, -7));
        Assert.Equal((new Vector2(1, -0.5f), new Vector2(3, -7)), (FPTouchControllerValue.Joystick, FPTouchControllerValue.Rotation));
    }
}
