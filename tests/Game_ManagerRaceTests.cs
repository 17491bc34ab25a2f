using UnityEngine;
using Xunit;

public class Game_ManagerRaceTests
{
    [Fact]
    public void JumpThrowsTheBikeUpAndForwardOnlyFromTheGround()
    {
        var game = Games.Start("Play");
        game.Do("tap LoadLevel 0");
        var bike = Game_Manager.GMInstance.SelectedBike.GetComponent<Rigidbody>();
        game.Do("air");
        game.Do("tap Jump");
        Assert.Equal(new Vector3(), bike.velocity);
        game.Do("land");
        game.Do("tap Jump");
        Assert.Equal(new Vector3(0, 8, 6), bike.velocity);
    }
}
