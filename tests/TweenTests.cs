/*
 * Loads the iTween Samples scene and advances time with timed waits, checking the move sample's x
 * position and the rotate sample's x angle at set points, then runs the link's gui command and
 * checks its label and one URL open.
 */
using UnityEngine;
using Xunit;

public class TweenTests : Play
{
	[Fact]
	public void SamplesMoveAndTurnBackAndForthAndTheLinkOpens()
	{
		Run("load iTween Samples", "wait 0.5");
		Transform move = Find("Move Sample").transform, rotate = Find("Rotate Sample").transform;
		Assert.InRange(move.position.x, -1.95f, -1.5f);
		// Euler angles wrap into 0–360, so a slight backward tilt reads just under 360.
		Assert.InRange(rotate.eulerAngles.x, 350f, 360f);
		Run("wait 0.65");
		Assert.Equal(0f, move.position.x, 2);
		Run("wait 0.3");
		Assert.InRange(rotate.eulerAngles.x, 85f, 95f);
		Run("wait 0.2");
		Assert.InRange(move.position.x, -1.5f, -0.5f);
		Run("wait 0.5");
		Assert.Equal(-2f, move.position.x, 2);
		Run("gui http://itween.pixelplacement.com");
		Assert.Contains("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.", EngineHost.GuiLabels);
		Assert.Equal(1, Count("OpenURL: http://itween.pixelplacement.com"));
		Run("wait 0.1");
		// The broader "OpenURL" count staying at 1 after a further wait shows the link did not
		// open again on later frames.
		Assert.Equal(1, Count("OpenURL"));
	}
}
