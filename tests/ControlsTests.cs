using Xunit;

public class ControlsTests
{
    [Fact]
    public void SteeringRisesWhilePressedAndEasesBackAfterRelease()
    {
        var game = Games.Start("Play");
        game.Do("tap LoadLevel 0");
        for (int frame = 0; frame < 10; frame++)
            game.Do("tap LeftRightPress 1");
        float pressed = JoyStickScript.InputX;
        Assert.True(pressed > 0.15f);
        game.Do("tap LeftRightUp");
        game.Do("wait 0.2");
        Assert.InRange(JoyStickScript.InputX, 0.01f, pressed * 0.6f);
    }
}
