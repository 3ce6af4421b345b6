/*
 * Checks a puzzle level. Each test opens lvl1 from the menu and moves pieces with touch, drag and
 * release lines, then reads positions, scales, colours and output. Pieces are found by the stub
 * raycast, which hits a collider when the touch point lies inside its position and scale box.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : Play {
	public PuzzleTests() => Do("click menu levels", "click lvl1 start", "wait 0.1");

	// Two seconds after each release every piece goes back, so the player waits before the next one.
	string Win() => Do("touch -5.3 2", "drag 3 -2", "release", "wait 2.1", "touch -5.3 0", "drag 3 2", "release",
		"wait 2.1", "touch -5.3 -2", "drag 3 0", "release");

	[Fact]
	public void OpeningLinesUpSmallPiecesBesideThePanel() {
		foreach (var p in new[] { "p1", "p2", "p3" }) {
			Assert.Equal(-5.3f, At(p).x, 4);
			Assert.Equal(0.4f, Scale(p));
			Assert.Equal(At(p), At(p + "pos"));
		}
		Assert.Equal(1, Scale("target_p1"));
		Assert.Equal(-16, At("lvl2").x);
	}

	[Fact]
	public void DraggingAPieceOntoItsOutlinePlacesIt() {
		// The touch at (-5.3, 2) lands on p1, whose 0.4 scale spans 0.2 either side of its centre.
		Do("touch -5.3 2", "drag 0 0");
		Assert.Equal(new Vector3(0, 0, 0), At("p1"));
		Assert.Equal(1, Scale("p1"));
		// Reaching p1's outline at (3,-2) prints the match clip and then 1, and removes the piece.
		Assert.Equal("Play match\n1\n", Do("drag 3 -2", "wait 0.1"));
		Assert.Null(GameObject.Find("p1"));
		var outline = GameObject.Find("target_p1");
		Assert.Equal(Color.white, outline.GetComponent<SpriteRenderer>().color);
		Assert.NotEqual(1, Scale("target_p1"));
		Assert.Equal(outline.transform.position, At("effect(Clone)"));
	}

	[Fact]
	public void APieceLetGoAwayFromItsOutlineGoesBackTwoSecondsLater() {
		Do("touch -5.3 0", "drag 1 1", "release", "wait 1.9");
		Assert.Equal(new Vector3(1, 1, 0), At("p2"));
		Do("wait 0.2");
		// Before two seconds the piece stays where it was let go; after them it is back on p2pos
		// at scale 0.5.
		Assert.Equal(At("p2pos"), At("p2"));
		Assert.Equal(0.5f, Scale("p2"));
		Do("touch -5.3 2", "drag 3 -2", "release", "wait 2.1", "touch -5.3 0", "drag 1 1", "release", "wait 2.1");
		Assert.Equal(At("p2pos"), At("p2"));
	}

	[Fact]
	public void TouchingEmptySpaceOrAnOutlineMovesNothing() {
		// Touching (0,0), where no piece is left after opening, and then dragging over an outline
		// must pick up nothing.
		Assert.Equal("", Do("touch 0 0", "drag 3 2", "drag 0 -4", "release", "wait 2.1"));
		Assert.Equal(0.4f, Scale("p2"));
	}

	[Fact]
	public void WinningSendsUpBalloonsThenBringsInTheNextButton() {
		Assert.Contains("Play welldone", Win());
		Assert.Null(GameObject.Find("Panel"));
		Do("wait 2.5");
		var balloons = GameObject.FindGameObjectsWithTag("ballon");
		// Four balloons are up after 2.5 s, and after 16 s more there are 24 in all.
		Assert.Equal(4, balloons.Length);
		Assert.All(balloons, b => Assert.InRange(b.transform.position.y, 2, 5));
		Assert.All(balloons, b => Assert.Contains(b.GetComponent<SpriteRenderer>().color,
			new[] { Color.cyan, Color.green, Color.yellow, Color.white }));
		Assert.Contains("Play nextlevel", Do("wait 2.6"));
		Do("wait 1.1");
		// By now the next button has slid from x -16 to 0.
		Assert.Equal(0, At("lvl2").x, 3);
		Do("wait 16");
		Assert.Equal(24, GameObject.FindGameObjectsWithTag("ballon").Length);
		Do("click lvl2 lvl", "wait 0.6");
		Assert.Equal("lvl2", Application.loadedLevelName);
	}

	[Fact]
	public void TouchingABalloonBurstsItInItsColour() {
		Win();
		Do("wait 0.5");
		var balloon = GameObject.FindGameObjectWithTag("ballon");
		var at = balloon.transform.position;
		Assert.Contains("Play splash", Do($"touch {at.x} {at.y}", "release"));
		Assert.DoesNotContain(balloon, GameObject.FindGameObjectsWithTag("ballon"));
		var burst = GameObject.Find("effect1(Clone)");
		Assert.Equal(balloon.GetComponent<SpriteRenderer>().color, burst.GetComponent<ParticleSystem>().startColor);
		Do("wait 1");
		Assert.Null(GameObject.Find("effect1(Clone)"));
	}

	[Fact]
	public void BackKeyGoesToLevelSelect() {
		Do("key Escape");
		Assert.Equal("levels", Application.loadedLevelName);
	}
}
