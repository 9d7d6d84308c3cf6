using UnityEngine;
using Xunit;

public class ChainTests : SceneTest
{
    [Fact]
    public void RollingCreatureFallingOnSpikesLoses70PercentOfTheirDamage()
    {
        CreecherControl.Role = true;
        var creature = Creature(new Vector3(0, 3, 0));
        Zone(typeof(SpikeDamage), Vector3.zero);
        Engine.Run(1);
        Assert.Equal(86, Get<Health>(creature).cr, 3);
    }
}
