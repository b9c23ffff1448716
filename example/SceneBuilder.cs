/*
 * Register hands each builder to the engine under its scene name, and the engine calls that
 * builder when a level of that name is loaded at the end of a frame. BuildLevel places a wall, the
 * player rig and the game manager. It also makes template objects, which Parked moves far from the
 * play area. Child hangs an object on a parent with no offset or turn.
 */
using UnityEngine;

// Builds the two scenes in code, with the objects the scripts find by name and the fields a Unity
// scene would assign. The art is blank.
public static class SceneBuilder
{
	public static void Register()
	{
		// Both scenes must be registered before Start's first LoadLevel, since the engine looks
		// the name up with a dictionary indexer, which throws on a missing key.
		Engine.RegisterScene(Scenes.MENU, BuildMenu);
		Engine.RegisterScene(Scenes.LEVEL, BuildLevel);
	}

	static void BuildMenu()
	{
		new GameObject("MenuManager").AddComponent<MenuManagerScript>();
	}

	static void BuildLevel()
	{
		new GameObject("Miscellaneous").AddComponent<GUIMessageShowerScript>();

		// The targets run at z = 20.4 and turn to the camera, so it stands beyond them looking
		// toward -z, with the wall on the far side.
		GameObject wall = new GameObject("Wall");
		wall.tag = "DecalOn";
		// The wall is centred on the rig's x and y, 30 units in front of it along -z.
		wall.transform.position = new Vector3(-1.25f, 5.5f, 5f);
		wall.AddComponent<BoxCollider>().size = new Vector3(80f, 40f, 1f);

		GameObject enemy = Parked("Enemy");
		enemy.tag = "Enemy";
		enemy.AddComponent<Renderer>();
		enemy.AddComponent<BoxCollider>().size = new Vector3(1f, 0.1f, 1f);
		enemy.AddComponent<EnemyScript>();

		GameObject hitParticles = Parked("HitParticles");
		// Three emitter children, Particles0 to Particles2, go under one parked parent.
		for (int i = 0; i < 3; i++)
		{
			GameObject particles = Child("Particles" + i, hitParticles.transform);
			particles.AddComponent<ParticleEmitter>();
			particles.AddComponent<Renderer>();
		}
		new GameObject("DustParticles").AddComponent<ParticleEmitter>();
		new GameObject("FireParticles").AddComponent<ParticleSystem>();

		GameObject bonusUpText = Parked("BonusUpText");
		bonusUpText.AddComponent<TextMesh>();
		bonusUpText.AddComponent<Renderer>();
		bonusUpText.AddComponent<BonusUpTextScript>();

		GameObject decal = Parked("Decal");
		Mesh square = new Mesh { name = "Square" };
		// A 0.2 by 0.2 square lying flat in the x-z plane, centred on the origin, made of vertices
		// only.
		square.vertices = new Vector3[] { new Vector3(-0.1f, 0, -0.1f), new Vector3(0.1f, 0, -0.1f), new Vector3(0.1f, 0, 0.1f), new Vector3(-0.1f, 0, 0.1f) };
		decal.AddComponent<MeshFilter>().sharedMesh = square;
		decal.AddComponent<Renderer>();
		decal.AddComponent<DecalScript>();

		GameObject manager = new GameObject("GameManager");
		EnemyManagerScript enemyManager = manager.AddComponent<EnemyManagerScript>();
		// Each texture is a blank 1 by 1 image, and its name is what the GUI records when the
		// texture is drawn.
		enemyManager.firstEnemyTexture = new Texture2D(1, 1) { name = "fruit1" };
		enemyManager.secondEnemyTexture = new Texture2D(1, 1) { name = "fruit2" };
		enemyManager.thirdEnemyTexture = new Texture2D(1, 1) { name = "fruit3" };
		enemyManager.fourthEnemyTexture = new Texture2D(1, 1) { name = "fruit4" };
		enemyManager.fifthEnemyTexture = new Texture2D(1, 1) { name = "fruit5" };
		GameManagerScript gameManager = manager.AddComponent<GameManagerScript>();
		gameManager.restart = new Texture2D(1, 1) { name = "restart" };
		gameManager.star = new Texture2D(1, 1) { name = "star" };

		GameObject rig = new GameObject("PlayerRig");
		rig.transform.position = new Vector3(-1.25f, 5.5f, 35f);
		// Turned 180 degrees about y, so the rig and the camera under it face -z.
		rig.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		GameObject player = Child("Player", rig.transform);
		GameObject camera = Child("Main Camera", player.transform);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		playerScript.gunRotator = Child("GunRotator", player.transform);
		playerScript.weapon = Child("Weapon", player.transform);
		// Puts the weapon 0.4 right, 0.4 down and 0.8 ahead of the player, in the player's local
		// axes.
		playerScript.weapon.transform.localPosition = new Vector3(0.4f, -0.4f, 0.8f);
	}

	static GameObject Child(string name, Transform parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		child.transform.localPosition = Vector3.zero;
		child.transform.localRotation = Quaternion.identity;
		return child;
	}

	static GameObject Parked(string name)
	{
		GameObject template = new GameObject(name);
		template.transform.position = new Vector3(-1000f, -1000f, -1000f);
		return template;
	}
}
