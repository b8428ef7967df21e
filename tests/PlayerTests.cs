using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
	[Fact]
	public void PickingUpANoteShowsItAfterTheHandAnimation()
	{
		Run("level 2", "frames 610", "look Note1", "press Interact", "frames 30");
		Assert.False(Player.lookNote1);
		Run("frames 40");
		Assert.True(Player.lookNote1);
		Assert.True(Player.note1.enabled);
		Assert.Null(Find("Note1"));
	}
}
