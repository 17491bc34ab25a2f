using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ControlsTests
{
    [Fact]
    public void SteeringRisesWhilePressedAndEasesBackAfterRelease()
    {
        JoyStickScript joystick = null;
        SceneManager.sceneBuilder = _ => joystick = new GameObject("Controls").AddComponent<JoyStickScript>();
        SceneManager.LoadScene(1);
        JoyStickScript.InputX = 0;
        for (int frame = 0; frame < 10; frame++)
        {
            SceneManager.PlayFrame(0.02f);
            joystick.LeftRightPress(1);
        }
        float pressed = JoyStickScript.InputX;
        Assert.True(pressed > 0.15f);
        joystick.LeftRightUp();
        for (int frame = 0; frame < 10; frame++)
            SceneManager.PlayFrame(0.02f);
        Assert.InRange(JoyStickScript.InputX, 0.01f, pressed * 0.6f);
    }
}
