// J1 Intro, J6 Level start, J20 Ad after death, J26 Timers, J27 Frame counter.
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void IntroSwitchesTheMenuOnAfterItsSequence()
    {
        Levels.Register();
        Host.Load("Menu");
        Host.Frame();
        Assert.False(Shown("Luz"));
        Assert.True(Shown("Fondo"));
        var camara = GameObject.Find("Camara");
        Host.Run(2);
        Assert.True(camara.GetComponent<AudioSource>().enabled);
        Host.Run(4.1f);
        Assert.False(Shown("Fondo"));
        Host.Run(0.7f);
        Assert.Single(camara.GetComponent<Animation>().played);
        Assert.True(Shown("Cartel"));
        Host.Run(5);
        Assert.False(Shown("Menu"));
        Host.Run(0.3f);
        Assert.True(Shown("Menu"));
        Assert.True(Shown("Luz"));
    }
}
