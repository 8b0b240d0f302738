// The engine's part for this example: the three scenes in build order, each built from the game's
// classes with their fields set as a scene would. No scene files and no art.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

public static class Scenes
{
	/// <summary>
	/// The order of the calls gives the build indexes: MainMenu 0, Level1 1, Completed 2;
	/// Game.Start loads index 0, and Completed builds no objects.
	/// </summary>
	public static void Register()
	{
		SceneManager.AddScene("MainMenu", MainMenu);
		SceneManager.AddScene("Level1", Level1);
		SceneManager.AddScene("Completed", () => { });
	}

	static void MainMenu()
	{
		// The menu script's unset engine-type fields get objects by field name through Fill.
		Fill(Make("Menu", Vector3.zero).AddComponent<MenuScript>());
	}

	static void Level1()
	{
		// The player, with the camera, its kill trigger and drop point, and the hands carried in front.
		GameObject player = Make("Player", new Vector3(0, 10, 0), null, "Player", 0.5f);
		// The scripts below fetch this AudioSource with GetComponent, so it must sit on the player
		// object itself.
		player.AddComponent<AudioSource>();
		FirstPersonController controller = player.AddComponent<FirstPersonController>();
		player.AddComponent<PlayerHealth>();
		player.AddComponent<PlayerRunning>();
		player.AddComponent<Swimming>().FPC = controller;
		player.AddComponent<PlayerPositionSave>().player = player.transform;
		player.AddComponent<PlayerInventory>();
		GameObject camera = Make("Camera", new Vector3(0, 0, 0.2f), player.transform);
		RaycastCamera raycast = camera.AddComponent<RaycastCamera>();
		Make("KillTrig", new Vector3(0, 0, 0.8f), camera.transform, "Arrow", 1.5f);
		Make("DropPoint", new Vector3(0, 0, 2), camera.transform);
		GameObject hands = Make("PlayerHandsGrp", Vector3.zero, camera.transform);
		// The knife and the axe both report their hits to the camera's RaycastCamera.
		Hand<KnifeAttackMechanim>("KnifeHand", hands).SendTreeBarMsg = raycast;
		Hand<HammerAttackMechanim>("Axe", hands).SendTreeBarMsg = raycast;
		LongbowShoot longbow = Hand<LongbowShoot>("Longbow", hands);
		// The spawn point is a child of the longbow, one unit ahead of it.
		longbow.arrowSpawn = Make("ArrowSpawn", new Vector3(0, 0, 1), longbow.transform).transform;
		longbow.destroyArrows = true;

		// Prefabs, kept inactive.
		GameObject arrow = Prefab("Arrow", "Arrow", 0.1f);
		arrow.AddComponent<Rigidbody>();
		arrow.AddComponent<AudioSource>();
		arrow.AddComponent<ArrowStuck>();
		// The projectile is the prefab's transform; Instantiate clones the whole inactive arrow
		// object from it.
		longbow.projectile = arrow.transform;
		raycast.Logs = Prefab("Log", "Log", 0.5f);
		// Both animals share these two prefabs.
		GameObject skull = Prefab("Skull"), meat = Prefab("Meat");

		// The game's UI and managers.
		GameObject canvas = Make("Canvas", Vector3.zero);
		Inventory inventory = canvas.AddComponent<Inventory>();
		inventory.CampFirePrefab = Prefab("CampFire");
		inventory.HousePrefab = Prefab("House");
		canvas.AddComponent<ArrowsBuy>().Longbow = longbow;
		// Scene building defers Awake, so none of these managers set their static instances until
		// the whole scene is built.
		foreach (System.Type type in new[] { typeof(PauseMenuScript), typeof(MapButtonScript), typeof(StartingIntroduction), typeof(Task1), typeof(Task2), typeof(Task3), typeof(ConstructionWait), typeof(AxeManager), typeof(BowManager), typeof(FireManager), typeof(UIcharacter), typeof(AdmobInterstitial) })
			canvas.AddComponent(type);

		// The world.
		Make("Tree", new Vector3(10, 10, 0), null, "Tree", 0.5f);
		Make("Log", new Vector3(0, 10, 10), null, "Log", 0.5f);
		Make("Stone", new Vector3(6, 10, 10), null, "Stone", 0.5f);
		Make("Leaf", new Vector3(12, 10, 10), null, "Leaf", 0.5f);
		Make("Mushroom", new Vector3(18, 10, 10), null, "Mushroom", 0.5f);
		Make("Health", new Vector3(-6, 10, 10), null, "Health", 1f, true);
		Make("Food", new Vector3(-12, 10, 10), null, "Food", 1f, true);
		foreach (IdleAnimal.AnimalType type in new[] { IdleAnimal.AnimalType.Flee, IdleAnimal.AnimalType.Attack })
		{
			// Gives FleeAnimal at (-60,10,0) and AttackAnimal at (-60,10,60), each with a solid
			// 0.5 collider from Make.
			GameObject animal = Make(type + "Animal", new Vector3(-60, 10, type == IdleAnimal.AnimalType.Flee ? 0 : 60), null, "Animal", 0.5f);
			// A second, trigger collider of radius 16; GetComponent<Collider> still returns the
			// solid one, which Make added first.
			Collider sight = animal.AddComponent<Collider>();
			sight.isTrigger = true;
			sight.radius = 16f;
			animal.AddComponent<NavMeshAgent>();
			animal.AddComponent<Animation>();
			animal.AddComponent<AudioSource>();
			IdleAnimal idle = animal.AddComponent<IdleAnimal>();
			idle.type = type;
			idle.Skullpref = skull;
			idle.MeatPref = meat;
			if (type == IdleAnimal.AnimalType.Flee)
			{
				// Only the fleeing animal gets this untagged child trigger of radius 18 that
				// reports to its IdleAnimal.
				GameObject detection = Make("PlayerDitection", Vector3.zero, animal.transform, null, 18f, true);
				detection.AddComponent<AudioSource>();
				detection.AddComponent<PlayerDitection>().SendAiAnimal = idle;
			}
		}
		Make("Bag", new Vector3(20, 10, -20));
		Make("Knife", new Vector3(25, 10, -20));
		Make("Key", new Vector3(30, 10, -20));
		Make("Box", new Vector3(35, 10, -20)).AddComponent<Animation>();
		Make("Spawn", new Vector3(20, 10, -25));
		Make("Spawn2", new Vector3(25, 10, -25));
		Make("Spawn3", new Vector3(30, 10, -25));
		Make("HouseDropPoint", new Vector3(-20, 10, -20));
		Make("WaterTrigger", new Vector3(0, 7, -40), null, "WaterTrigger", 4f, true);
		Make("WaterSurface", new Vector3(0, 10, -40));
		// Make gives these zones untagged trigger colliders, so their scripts react to whatever
		// enters them.
		Make("Sea", new Vector3(0, 10, -60), null, null, 3f, true).AddComponent<SeaWaterEnter>();
		Make("SnowZone", new Vector3(40, 10, 40), null, null, 5f, true).AddComponent<SnowTrigger>();
		GameObject sound = Make("SoundZone", new Vector3(-40, 10, 40), null, null, 5f, true);
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundTrigger>();
		GameObject sun = Make("Sun", new Vector3(0, 50, 0));
		// The Sun script's light is the Light on the same object.
		sun.AddComponent<Sun>().sun = sun.AddComponent<Light>();
		Make("Sky", new Vector3(0, 40, 0)).AddComponent<SkyMoving>().Target = player.transform;
		Make("MiniMapCam", new Vector3(0, 60, 0)).AddComponent<MiniMapFollow>().Target = player.transform;
		Make("MapPointer", new Vector3(0, 55, 0)).AddComponent<MapPointerFollow>().Target = player.transform;
		Make("Signpost", new Vector3(5, 10, -5)).AddComponent<LookAt>().target = player.transform;
		Make("Windmill", new Vector3(-5, 10, -5)).AddComponent<Spin>();
		Make("Smoke", new Vector3(-5, 12, -5)).AddComponent<SelfDestroy>();

		// The first name of each group is an empty holder at the origin, and the others become its
		// children; for example, PlayerBarsgrp holds HealthBar and FoodBar.
		foreach (string[] group in new[] { new[] { "TreeBarGrp", "TreeBar" }, new[] { "AnimalBarGrp", "AnimalBar" }, new[] { "PlayerBarsgrp", "HealthBar", "FoodBar" } })
		{
			Transform holder = Make(group[0], Vector3.zero).transform;
			foreach (string bar in group.Skip(1))
				Make(bar, Vector3.zero, holder);
		}
		// Runs after every named object exists so Fill can find them; ToArray is needed because
		// Fill can create objects and so change Engine.objects while it is read. Awake comes only
		// after the build, so all fields are set first.
		foreach (MonoBehaviour script in Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
			Fill(script);
	}

	static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = null, float radius = 0f, bool trigger = false)
	{
		GameObject obj = new GameObject(name);
		// A null tag keeps the default "Untagged".
		obj.tag = tag ?? obj.tag;
		// The parent is set before localPosition so the position is relative to the parent; with
		// no parent it is the world position.
		obj.transform.parent = parent;
		obj.transform.localPosition = position;
		// A radius of 0 means no collider at all.
		if (radius > 0f)
		{
			Collider collider = obj.AddComponent<Collider>();
			collider.radius = radius;
			collider.isTrigger = trigger;
		}
		return obj;
	}

	static GameObject Prefab(string name, string tag = null, float radius = 0f)
	{
		GameObject prefab = Make(name, Vector3.zero, null, tag, radius);
		// Inactive, so the prefab's own scripts are never awoken or updated; only their clones
		// run.
		prefab.SetActive(false);
		return prefab;
	}

	static T Hand<T>(string name, GameObject hands) where T : MonoBehaviour
	{
		// The attack scripts fetch this Animator and AudioSource with GetComponent, so each hand
		// needs both.
		GameObject hand = Make(name, Vector3.zero, hands.transform);
		hand.AddComponent<Animator>();
		hand.AddComponent<AudioSource>();
		return hand.AddComponent<T>();
	}

	/// <summary>Gives each unset field of an engine type the scene's object of the field's name, making it when there is none.</summary>
	static void Fill(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			System.Type type = field.FieldType;
			// Fields already set are kept, and only types in UnityEngine namespaces,
			// UnityEngine.UI included, are filled; game types and System types such as string are
			// left alone.
			if (field.GetValue(script) != null || type.Namespace == null || !type.Namespace.StartsWith("UnityEngine"))
				continue;
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				// A non-component engine class such as AudioClip gets a fresh instance from its
				// parameterless constructor.
				field.SetValue(script, System.Activator.CreateInstance(type));
				continue;
			}
			// The first object with the field's name, active or not, prefabs included; for
			// example, AxeManager.Axe gets the axe hand. With no such object, a new root object of
			// that name is made.
			GameObject obj = Engine.Objects.FirstOrDefault(o => o.name == field.Name) ?? new GameObject(field.Name);
			// A component field gets that object's existing component of the field's type, or a
			// new one added to it.
			field.SetValue(script, type == typeof(GameObject) ? obj : obj.GetComponent(type) ?? obj.AddComponent(type));
		}
	}
}
