/*
 * Checks behaviour the two games share, each test starting through Games.Race, which wipes the
 * saved prefs and opens the first level with the first bike; the Theory cases run once per game
 * name, MainMenuManager or Play.
 */
using UnityEngine;
using Xunit;

public class BothRacesTests
{
    [Fact]
    public void SteeringRisesWhilePressedAndEasesBackAfterRelease()
    {
        var game = Games.Race("Play");
        for (int frame = 0; frame < 10; frame++)
            game.Do("tap LeftRightPress 1");
        float pressed = JoyStickScript.InputX;
        // Ten frames of pressing push the static InputX above 0.15; after release it must ease
        // down, still above 0.01 but at most 60% of the pressed value after 0.2 seconds.
        Assert.True(pressed > 0.15f);
        game.Do("tap LeftRightUp");
        game.Do("wait 0.2");
        Assert.InRange(JoyStickScript.InputX, 0.01f, pressed * 0.6f);
    }

    [Fact]
    public void TheRiderHoldsTheBikeWithHandsAndFeet()
    {
        var game = Games.Race("MainMenuManager");
        game.Do("wait 0.1");
        var rider = GameManager.GMInstance.ActualPlayer.GetComponentInChildren<PlayerControllerScript>();
        var anim = rider.GetComponent<Animator>();
        Assert.Equal(rider.LeftHandPos.position, anim.GetIKPosition(AvatarIKGoal.LeftHand));
        Assert.Equal(rider.RightHandPos.position, anim.GetIKPosition(AvatarIKGoal.RightHand));
        Assert.Equal(rider.LeftFootPos.position, anim.GetIKPosition(AvatarIKGoal.LeftFoot));
        Assert.Equal(rider.RightFootPos.position, anim.GetIKPosition(AvatarIKGoal.RightFoot));
        Assert.Equal(1f, anim.GetIKPositionWeight(AvatarIKGoal.RightFoot));
        Assert.True(anim.GetIKPositionWeight(AvatarIKGoal.LeftHand) >= 1f);
        Assert.Equal(rider.LeftElbowPoint.position, anim.GetIKHintPosition(AvatarIKHint.LeftElbow));
    }

    [Fact]
    public void TheHeadingIsOneTowardTheFinishAndMinusOneAway()
    {
        var game = Games.Race("Play");
        var bike = Game_Manager.GMInstance.SelectedBike.GetComponent<BIkeCollisionScript>();
        Assert.Equal(1f, bike.direction, 3);
        bike.transform.rotation = Quaternion.Euler(0, 180, 0);
        // Direction is read only after 0.1 seconds of play, so the half turn has had frames to
        // take effect.
        game.Do("wait 0.1");
        Assert.Equal(-1f, bike.direction, 3);
    }

    [Theory]
    [InlineData("MainMenuManager")]
    [InlineData("Play")]
    public void AStuntShowsItsNameThenTheScoreAndPays20Once(string name)
    {
        var game = Games.Race(name);
        game.Do("tap GoScoreText Wheelie");
        game.Do("tap GoScoreText Backflip");
        // After both taps the card names the last stunt; 1.5 seconds later it turns to the score,
        // one more second clears it, and the money shown is 20 in all.
        Assert.Contains("FlipCard", game.Show());
        Assert.Contains("Stunt Backflip", game.Show());
        game.Do("wait 1.5");
        Assert.Contains("Score +20", game.Show());
        game.Do("wait 1");
        Assert.DoesNotContain("Score", game.Show());
        Assert.Contains("Money $20", game.Show());
    }

    [Theory]
    [InlineData("MainMenuManager")]
    [InlineData("Play")]
    public void TheWrongWayIndicatorSetsAndClearsReverse(string name)
    {
        var game = Games.Race(name);
        var hub = Host.Find<controlHub>();
        game.Do("tap reverseindicator 1");
        Assert.True(hub.reverse);
        game.Do("tap reverseindicator 2");
        Assert.False(hub.reverse);
    }
}
