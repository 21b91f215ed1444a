using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests
{
    public SettingsTests() => Engine.Reset();

    [Fact]
    public void SpeedUpStepsFromDefaultAndDownStopsAtFloor()
    {
        var speed = new GameObject("Speed").AddComponent<Speedsetting>();
        speed.text = speed.gameObject.AddComponent<Text>();
        speed.text2 = speed.gameObject.AddComponent<Text>();
        Engine.Frame();
        speed.Up(); speed.Up(); speed.Up();
        Assert.Equal("1.65", speed.text.text);
        Assert.Equal(1.65f, PlayerPrefs.GetFloat("Critical"), 3);
        PlayerPrefs.SetFloat("Critical", 0.5f);
        speed.Down();
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Critical"));
    }
}
