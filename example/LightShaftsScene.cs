using UnityEngine;

public static partial class Scenes
{
	/// <summary>The light-shaft generator: a grid cast and a mesh cast, a wall that stops shafts, a light and a player.</summary>
	static void LightShafts()
	{
		var camera = Make("Main Camera", null, typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 1, -10);

		var material = new Material(Shader.Find("Light Shaft")) { name = "LightShaft" };
		var shaft = Make("Shaft", null, typeof(Renderer));
		shaft.GetComponent<Renderer>().sharedMaterial = material;
		Host.Prefab(shaft);

		// Stands before the shafts at x 0 and 1 (front face at z 5); the shafts at x 2 see open space.
		var wall = Make("Wall", null, typeof(Renderer), typeof(BoxCollider));
		wall.transform.position = new Vector3(0.5f, 0.5f, 5.5f);
		wall.transform.localScale = new Vector3(2, 2, 1);
		wall.GetComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Standard")) { name = "Wall", color = new Color(1, 0.5f, 0.25f) };

		var light = Make("Light", null, typeof(Light)).GetComponent<Light>();
		light.transform.position = new Vector3(0, 3, 0);
		light.range = 12;

		var player = Make("Player");
		player.transform.position = new Vector3(0, 0, -20);

		// A 3 x 2 x 1 grid a unit apart, all facing +z (no angles, spreads or random roll).
		var generator = Make("Generator", null, typeof(LightShaftGenerator)).GetComponent<LightShaftGenerator>();
		generator.LightShaftMaterial = material;
		generator.LightShaftMesh = shaft;
		generator.ShaftRow = new Vector3(3, 2, 1);
		generator.ShaftSpace = new Vector3(1, 1, 0);
		generator.UpAngle = 0;
		generator.Smooth = false;
		generator.LightSource = light;
		generator.playerPosition = player.transform;
		generator.CylinderRadius = 2;
		generator.mode = LightShaftGenerator.SortingMode.Perspective;

		// One shaft at each corner of a quad, aimed through its centre.
		var quad = new Mesh { name = "Quad" };
		quad.vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) };
		var meshGenerator = Make("MeshGenerator", null, typeof(LightShaftGenerator)).GetComponent<LightShaftGenerator>();
		meshGenerator.transform.position = new Vector3(10, 0, 10);
		meshGenerator.LightShaftMaterial = material;
		meshGenerator.LightShaftMesh = shaft;
		meshGenerator.CastMesh = true;
		meshGenerator.SideCast = true;
		meshGenerator.mesh = quad;
		meshGenerator.MeshScale = 2;
		meshGenerator.UpAngle = 0;
		meshGenerator.Smooth = false;
		meshGenerator.mode = LightShaftGenerator.SortingMode.Perspective;
	}
}
