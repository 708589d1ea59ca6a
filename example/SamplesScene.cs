/*
 * Builds the samples scene: a tagged main camera with its orbit script, a scene picker, and a
 * spinner, a tumbler, timed debris and a duck with a rigidbody, placed apart so each can be seen.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The graphics demo scripts: camera orbit, scene pickers, rotators, timed destroyer, duck.</summary>
	static void Samples()
	{
		var camera = Make("Main Camera", null, typeof(Camera), typeof(VPCameraRotation));
		// Camera.main finds the camera by this tag.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 2, -10);
		Make("Scene Select", null, typeof(KeyboardSceneLoader), typeof(VPSceneSelect));
		var spinner = Make("Spinner", null, typeof(Red_rotateThis));
		spinner.transform.position = new Vector3(-3, 0, 0);
		spinner.transform.eulerAngles = new Vector3(0, 90, 0);
		Make("Tumbler", null, typeof(Red_randomRotation)).transform.position = new Vector3(3, 0, 0);
		Make("Debris", null, typeof(Red_destroyThisTimed)).transform.position = new Vector3(0, 3, 0);
		Make("Duck", null, typeof(Rigidbody), typeof(ToonWaterDuck));
	}
}
