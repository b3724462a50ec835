/*
 * Builds the scene for a level number by creating GameObjects in the engine stub, which registers
 * each one as it is made: level 0 gets an ad controller and the menu, any other level the mission.
 * Mission places named objects with At, gives the two soldiers a Rigidbody and an Animation
 * through Soldier, and wires each script's public fields to other objects' transforms or to clips
 * named by Clip. The bullet and the helicopter are set inactive after setup, so the engine neither
 * runs their scripts nor moves them.
 */
using UnityEngine;

/// <summary>
/// Builds the levels as the game's scenes hold them: level 0 the menu, level 1 the mission. Prefabs
/// are inactive objects, so only their clones act.
/// </summary>
public static class Scenes
{
	public static void Build(int level)
	{
		// Any level but 0 builds the mission, so LoadLevel(1) and LoadLevel(2) give the same
		// scene.
		if (level == 0)
			Menu();
		else
			Mission();
	}

	public static void Menu()
	{
		new GameObject("Controller").AddComponent<AdvertisementHandler>();
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<AudioSource>();
		// Both sources go on before Menu2, because adding a script to an active object sends its
		// OnEnable at once, and the sources must already be there by then.
		menu.AddComponent<AudioSource>();
		menu.AddComponent<Menu2>();
	}

	public static void Mission()
	{
		// At 0.02 s a frame, speed 2 is the pace the camera test checks: z goes from -20 to about
		// -18 in the 50 frames after the tap.
		At("Main Camera", 0, 5, -20).AddComponent<CameraMove>().speed = 2;
		At("CameraWaypoint1", 0, 5, -20);
		At("CameraWaypoint2", 0, 5, -10);
		At("Player", 0, 0, 0).AddComponent<PlayerRotation>();
		At("EnemyFirePos", 0, 0, 5);
		At("PlayerSpawn", 0, 0, -5);

		GameObject gunner = Soldier("Gunner", -10, 20);
		// Parented so that Transform.Find on the gunner reaches them; in this engine parenting
		// does not make them follow the gunner.
		At("Flame", -10, 1, 20).transform.parent = gunner.transform;
		At("Sparks", -10, 1, 20).transform.parent = gunner.transform;
		EnemyBulletRotate shooter = gunner.AddComponent<EnemyBulletRotate>();
		shooter.point1 = At("GunnerPoint", -10, 0, 12).transform;
		shooter.model = gunner.transform;
		shooter.moveAnim = Clip("Walk");
		shooter.attackAnim = Clip("Shoot");
		shooter.idleAnim = Clip("Idle");

		EnemyPositioning rifleman = Soldier("Rifleman", 10, 20).AddComponent<EnemyPositioning>();
		rifleman.model = rifleman.transform;
		rifleman.moveAnim = Clip("Walk");
		rifleman.attackAnim = Clip("Shoot");
		rifleman.idleAnim = Clip("Idle");

		At("Turret", 5, 0, 10).AddComponent<EnemyRotation>();

		GameObject bullet = At("TankBullet", 0, 0, 0);
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>();
		bullet.SetActive(false);
		GameObject tank = At("MiniTank", 10, 0, 5);
		tank.AddComponent<AudioSource>();
		tank.AddComponent<Collider>();
		MiniTankAI tankAI = tank.AddComponent<MiniTankAI>();
		tankAI.bullet = bullet.transform;
		tankAI.bulletPosition = At("TankMuzzle", 10, 1, 5).transform;
		tankAI.enemyAudio = new AudioClip { name = "tankFire" };

		GameObject apache = At("Apache", 0, 30, 50);
		HeliMainWingSpin spin = apache.AddComponent<HeliMainWingSpin>();
		spin.backFan = At("BackFan", 0, 31, 44);
		spin.topfan = At("TopFan", 0, 32, 50);
		spin.backFan.transform.parent = spin.topfan.transform.parent = apache.transform;
		apache.SetActive(false);
		HeliInstantiate heliSpawner = At("HeliSpawner", 0, 0, 0).AddComponent<HeliInstantiate>();
		heliSpawner.heli = apache.transform;
		// Seven start points in a row at height 30, x running from -30 for i = 0 to 30 for i = 6.
		heliSpawner.heliStartPosition = new Transform[7];
		for (int i = 0; i < 7; i++)
			heliSpawner.heliStartPosition[i] = At("HeliStart" + (i + 1), i * 10 - 30, 30, 60).transform;

		GameObject runner = At("Runner", -20, 0, 0);
		runner.AddComponent<Animation>();
		runner.AddComponent<MoveToPoint>().target1 = At("RunnerTarget", -20, 0, 20).transform;

		GameObject shell = At("Shell", 20, 1, 0);
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<CannonBullet>().bulletspeed = 5;
	}

	static GameObject At(string name, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Soldier(string name, float x, float z)
	{
		GameObject g = At(name, x, 0, z);
		g.AddComponent<Rigidbody>();
		g.AddComponent<Animation>();
		return g;
	}

	static AnimationClip Clip(string name)
	{
		return new AnimationClip { name = name };
	}
}
