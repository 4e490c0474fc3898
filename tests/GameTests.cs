/*
 * xUnit tests rebuild the example scene for each test and drive it with the same input lines the
 * console host reads, one frame per line. They then check positions, animator parameters and
 * static flags. Static fields outlive a test, so the constructor resets them before Build clears
 * and refills the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	public GameTests()
	{
		Time.timeScale = 1;
		PlayerController.paused = false;
		PlayerShipMove.turnSpeed = 1;
		Host.Build();
	}

	static void Frames(params string[] lines) { foreach (var line in lines) Host.Frame(line); }
	static GameObject Find(string name) => GameObject.Find(name);
	static Transform Player => Find("Player").transform;
	static Animator Hull => Find("Hull").GetComponent<Animator>();
	static Transform[] Bolts() => PlayerLoop.scene.Where(g => g.GetComponent<BoltProjectile>() != null).Select(g => g.transform).ToArray();

	static void At(Transform t, float x, float y)
	{
		Assert.Equal(x, t.position.x, 3);
		Assert.Equal(y, t.position.y, 3);
	}

	[Fact]
	public void KeySteering()
	{
		Frames("Vertical=1", "Rotate=90", "Vertical=1 Fire3=1");
		At(Player, -3, 1);
		Assert.Equal(90, Player.eulerAngles.z, 3);
		Frames("click:MouseLook Rotate=90");
		Assert.Equal(0, Find("ShipOuter").transform.eulerAngles.z, 3);
	}

	[Fact]
	public void MouseLook()
	{
		PlayerController.mouseLookControls = true;
		Frames("");
		Assert.False(PlayerController.mouseLookControls);
		Frames("click:MouseLook");
		// The pointer is read against the screen centre 400,300: right of it gives facing 270,
		// above it gives 0, and left of it gives 90.
		foreach (var (mouse, facing) in new[] { ("700,300", 270f), ("400,500", 0f), ("100,300", 90f) })
		{
			Frames("mouse=" + mouse);
			Assert.Equal(facing, Player.eulerAngles.z, 2);
			Assert.Equal(0, Player.eulerAngles.x, 3);
		}
	}

	[Fact]
	public void MouseLookButton()
	{
		Frames("");
		foreach (var on in new[] { true, false })
		{
			Frames("click:MouseLook");
			Assert.Equal(on, PlayerController.mouseLookControls);
			Assert.Equal(on, Find("ShipOuter").GetComponent<PlayerShipMove>().enabled);
			Assert.Equal(!on, Find("Player").GetComponent<PlayerShipMove>().enabled);
			Assert.Equal(on ? "true" : "false", Find("MouseLook").GetComponent<UnityEngine.UI.Text>().text);
		}
	}

	[Fact]
	public void Following()
	{
		foreach (var line in new[] { "Vertical=2 Rotate=30", "click:MouseLook Horizontal=3 mouse=600,500" })
		{
			Frames(line);
			Assert.Equal(Player.position - new Vector3(0, 0, 10), Find("Main Camera").transform.position);
			Assert.Equal(Player.position, Find("Hull").transform.position);
			Assert.Equal(Player.rotation, Find("Hull").transform.rotation);
		}
	}

	[Fact]
	public void Firing()
	{
		Frames("Rotate=90 Vertical=1", "mouse_0");
		// Gun1R sits at local (0.5,0.2), which is (-0.2,0.5) when turned 90 degrees. With the
		// player at (0,1), the bolt starts at (-0.2,1.5).
		At(Bolts()[0], -0.2f, 1.5f);
		At(Bolts()[1], -0.2f, 0.5f);
		// Select is lazy, so the frames run while Assert.Equal enumerates counts. With mouse_0
		// held, a new pair appears every sixth frame.
		var counts = Enumerable.Range(2, 12).Select(_ => { Frames("mouse_0"); return Bolts().Length; });
		Assert.Equal(new[] { 2, 2, 2, 2, 2, 4, 4, 4, 4, 4, 4, 6 }, counts);
	}

	[Fact]
	public void FiringBranches()
	{
		Frames("mouse_1");
		// mouse_1 fires from the gun2 mounts, here unturned at their local offsets.
		At(Bolts()[0], 0.3f, -0.2f);
		At(Bolts()[1], -0.3f, -0.2f);
		Frames("", "", "", "", "", "mouse_1");
		Assert.Equal(4, Bolts().Length);
	}

	[Fact]
	public void BoltFlight()
	{
		Frames("Rotate=90", "mouse_0", "");
		// The bolt spawned by mouse_0 first runs on the next frame. One move of 1 unit along the
		// turned ship's up (-x) takes it from (-0.2,0.5) to (-1.2,0.5).
		At(Bolts()[0], -1.2f, 0.5f);
		Frames(Enumerable.Repeat("", 98).ToArray());
		Assert.Equal(2, Bolts().Length);
		// After 99 frames of flight both bolts remain; the 100th frame removes them.
		Frames("");
		Assert.Empty(Bolts());
	}

	[Fact]
	public void Beam()
	{
		var prefab = new GameObject("Beam", false);
		prefab.AddComponent<BeamProjectile>().lifetime = 3;
		var beam = Object.Instantiate(prefab, new Vector3(1, 1, 0), Quaternion.Euler(0, 0, 90));
		// With timeScale 0 no FixedUpdate runs, yet the beam still moves 1 unit a frame along -x,
		// from (1,1) to (-1,1) in two frames. The third frame ends its lifetime of 3.
		Time.timeScale = 0;
		Frames("", "");
		At(beam.transform, -1, 1);
		Frames("");
		Assert.DoesNotContain(beam, PlayerLoop.scene);
	}

	[Fact]
	public void PauseAndResume()
	{
		Frames("", "click:MouseLook mouse=700,300 mouse_1", "escape");
		var bolt = Bolts()[0].position;
		Assert.True(PlayerController.paused && Time.timeScale == 0 && Find("PauseMenu").activeSelf);
		// While paused, keys and pointer neither move, turn nor fire the ship, though the hull's
		// Speed still follows Horizontal.
		Frames("Horizontal=1 mouse_0 mouse=400,500");
		Assert.Equal(2, Bolts().Length);
		Assert.Equal(bolt, Bolts()[0].position);
		At(Player, 0, 0);
		Assert.Equal(270, Player.eulerAngles.z, 2);
		Assert.Equal(1, Hull.GetFloat("Speed"));
		Frames("click:Resume Horizontal=1 mouse_0");
		Assert.True(!PlayerController.paused && Time.timeScale == 1 && !Find("PauseMenu").activeSelf);
		At(Player, 1, 0);
		Assert.Equal(4, Bolts().Length);
	}

	[Fact]
	public void OptionsMenu()
	{
		Frames("click:Options", "", "");
		Assert.True(Find("OptionsMenu").activeSelf);
		Find("Options").GetComponent<Options>().closeOtherMenus = true;
		Frames("");
		Assert.False(Find("OptionsMenu").activeSelf);
	}

	[Fact]
	public void HealthSprite()
	{
		Find("Player").GetComponent<PlayerController>().health = 250;
		Frames("");
		Assert.Equal(25, Find("Player").GetComponent<Animator>().GetFloat("Health"));
	}

	[Fact]
	public void ThrustersAndBoost()
	{
		Frames("Horizontal=-1 Vertical=0.5");
		// Horizontal -1 with Vertical 0.5 gives a Speed of 1.5.
		Assert.Equal(1.5f, Hull.GetFloat("Speed"));
		Frames("left_shift");
		// The first frame with shift starts boosting and lowers turnSpeed to 0.85 but leaves Boost
		// off. The second frame sets Boost, and two frames without shift end both.
		Assert.True(PlayerController.boosting && !Hull.GetBool("Boost") && PlayerShipMove.turnSpeed == 0.85f);
		Frames("left_shift");
		Assert.True(Hull.GetBool("Boost"));
		Frames("", "");
		Assert.True(!PlayerController.boosting && !Hull.GetBool("Boost") && PlayerShipMove.turnSpeed == 1);
	}
}
