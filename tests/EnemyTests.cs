/*
 * Starts levels with the debugger arguments (scene, mode, progress) and checks enemies by their
 * object state. The checks cover patrol destinations, NavMeshAgent speeds, Animator flags, counted
 * missileHit sounds and the health bar's x scale. Waits are simulated time given to Play, so pairs
 * like 2.9 and 3.1 seconds pin a timer between them. Deaths come from calling `killIt` directly
 * inside `Lines`, which keeps its output out of the next Play slice.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	[Fact]
	public void PeopleWalkPatrolAndReachTheirDestinationUntilDeath()
	{
		Start("city", "campaign", "2");
		Play("click playLevel", "wait 0.1");
		// Patrol points are collected first so each walker's destination can be checked against
		// them.
		Vector3[] points = GameObject.FindGameObjectsWithTag("enemyPos").Select(p => p.transform.position).ToArray();
		// The enemyPos markers are expected to be invisible during play.
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("enemyPos"), p => p.GetComponent<Renderer>().enabled);
		foreach (string walker in new[] { "guard", "busker" })
			Assert.Contains(Get<NavMeshAgent>(walker).destination, points);
		Vector3 guard = GameObject.Find("guard").transform.position;
		Play("wait 7");
		Assert.NotEqual(guard, GameObject.Find("guard").transform.position);
		// After 7 seconds the tourist is within 1 unit of its destination and its
		// reachingToDestination component has turned off.
		Assert.True(Vector3.Distance(Get<reachingToDestination>("tourist").destination, GameObject.Find("tourist").transform.position) < 1);
		Assert.False(Get<reachingToDestination>("tourist").enabled);
		GameObject dying = GameObject.Find("guard");
		Lines(() => dying.GetComponent<deathhandling>().killIt(dying.transform.position));
		// The position is sampled after death, so the 2-second wait that follows shows the body no
		// longer moves.
		guard = dying.transform.position;
		Play("wait 2");
		Assert.Equal(guard, dying.transform.position);
	}

	[Theory]
	[InlineData(3, true)]
	[InlineData(7, false)]
	public void AnAlertedMarineSitsThenRunsFiringUntilItDies(int progress, bool sits)
	{
		// Campaign progress 3 makes the alerted marine sit first; progress 7 sends it straight to
		// firing.
		Start("militaryCompound", "campaign", progress.ToString());
		Play("click playLevel", "aim enemyPos", "click fireBtn");
		GameObject marine = GameObject.Find("marine");
		Animator animator = marine.GetComponent<Animator>();
		Assert.Equal(sits, animator.GetBool("sit"));
		Assert.Equal(!sits, animator.GetBool("fireUp"));
		if (sits)
		{
			// While sitting the agent has speed 0; fireUp is still false at 2.9 s and the run has
			// begun by 3.1 s.
			Assert.Equal(0f, marine.GetComponent<NavMeshAgent>().speed);
			Play("wait 2.9");
			Assert.False(animator.GetBool("fireUp"));
			Play("wait 0.2");
		}
		// Either way the marine ends up running at speed 14.
		Assert.Equal(14f, marine.GetComponent<NavMeshAgent>().speed);
		// Count splits the output on the text, so three missileHit sounds arrive in 3 seconds.
		Assert.Equal(3, Count(Play("wait 3"), "[sound] missileHit"));
		Lines(() => marine.GetComponent<deathhandling>().killIt(marine.transform.position));
		Assert.False(animator.GetBool("fireUp"));
		Play("wait 0.5"); // a bullet already on its way still lands
		// Once the bullet already in flight has landed, no further hits come.
		Assert.Equal(0, Count(Play("wait 3"), "[sound] missileHit"));
	}

	[Fact]
	public void AMarineKilledWhileSittingNeverFires()
	{
		Start("militaryCompound", "campaign", "3");
		Play("click playLevel", "aim enemyPos", "click fireBtn");
		GameObject marine = GameObject.Find("marine");
		// Killed straight after the shot that alerted it, while it is still sitting.
		Lines(() => marine.GetComponent<deathhandling>().killIt(marine.transform.position));
		Assert.DoesNotContain("[sound] missileHit", Play("wait 5"));
		Assert.False(marine.GetComponent<Animator>().GetBool("fireUp"));
	}

	[Fact]
	public void EnemyBulletsHitThePlayerAndHealthDrains()
	{
		Start("city", "campaign", "0");
		Play("click playLevel", "wait 4.1");
		// The bar reads 295 before any bullet hits.
		Assert.Equal(295f, GameObject.Find("healthBar").transform.localScale.x);
		// A bullet spawned at z=100 reaches the player within half a second and takes the bar from
		// 295 to 285.
		Object.Instantiate(Resources.Load("enemyBullet"), new Vector3(0, 0, 100), Quaternion.identity);
		Assert.Contains("[sound] missileHit", Play("wait 0.5"));
		Assert.Equal(285f, GameObject.Find("healthBar").transform.localScale.x);
		Assert.False(GameObject.Find("enemyBullet(Clone)"));
	}

	[Fact]
	public void WithNoHealthLeftTheMissionFailsOnce()
	{
		Start("city", "campaign", "0");
		Play("click playLevel");
		// Twenty-nine bullets are not yet enough to fail the mission; the thirtieth is.
		for (int i = 0; i < 29; i++)
			Object.Instantiate(Resources.Load("enemyBullet"), new Vector3(0, 0, 100), Quaternion.identity);
		Play("wait 1");
		Assert.False(GameObject.Find("missionFailedPanel"));
		Object.Instantiate(Resources.Load("enemyBullet"), new Vector3(0, 0, 100), Quaternion.identity);
		string failed = Play("wait 8");
		Assert.True(GameObject.Find("missionFailedPanel"));
		// A single levelUp sound over 8 seconds shows the failure is handled just once.
		Assert.Equal(1, Count(failed, "[sound] levelUp"));
	}

	[Fact]
	public void KeyOFailsTheMissionAtOnce()
	{
		Start("city", "campaign", "0");
		Play("click playLevel", "key O");
		Assert.True(GameObject.Find("missionFailedPanel"));
	}
}
