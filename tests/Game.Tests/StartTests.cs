using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartOpensMainView()
    {
        Assert.NotNull(View<MainView>(ViewName.MainView));
        Assert.Equal(10000, Player.Gold);
    }
}
