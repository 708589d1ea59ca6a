/*
 * Builds a set of light-shaft objects under this object by cloning the LightShaftMesh prefab,
 * either on a grid or at each vertex of an assigned mesh, and can then rearrange the grid into a
 * ring or a cone. Start clears old children, fills layerList and picks a cast. CylinderCast and
 * ConeCast only move shafts that already sit under "NewShaft" groups, so they must run after a
 * grid or mesh cast. Each clone gets a LightShaftScaling component filled from this object's
 * fields, plus material settings. Update turns every shaft by DynRot and resets its texture scale
 * from its z scale and ShaftFalloff.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Awake, Start and Update also run in the editor, so shafts are rebuilt
/// and animated without entering play mode.
/// </summary>
[Serializable]
[ExecuteInEditMode]
public class LightShaftGenerator : MonoBehaviour
{
	public bool Phase1 = false;
	public bool Phase2 = false;
	public bool Phase3 = false;
	public string savePath = "Generator_preset";
	/*
	/  Shaft Properties
	*/
	public float ShaftIntensity = 0.06f;
	/// <summary>
	/// When set, the intensity sent to the shader is divided by linearSpaceAdjust, so the default
	/// 0.06 becomes 0.03.
	/// </summary>
	public bool linearSpace = false;
	private float linearSpaceAdjust = 2;
	/// <summary>
	/// Divisor for the shafts' texture V scale in AccurateUV: a shaft with z scale 9 and falloff 18
	/// gets a tiling of (1, 0.5).
	/// </summary>
	public float ShaftFalloff = 18;
	/// <summary>
	/// Channel values are written as 0–255 and divided down to Unity's 0–1 range.
	/// </summary>
	public Color ShaftColor = new Color(142.0f/255.0f, 174.0f/255.0f, 191.0f/255.0f, 1);
	public Color ShaftWarmth = new Color(1, 1, 1, 1);
	public float SoftShaftFactor = 3;
	public bool SampleColor = false;
	public bool StaticSample = false;
	public float SampleDistance = 3;

	/// <summary>
	/// Fading is copied to each shaft, but the player transform and fadeDistance are copied only
	/// when playerPosition is assigned.
	/// </summary>
	public bool enableFading = false;
	public Transform playerPosition;
	public float fadeDistance = 10;
	/// <summary>
	/// -1 sets every bit, so by default every layer is included.
	/// </summary>
	public LayerMask hitLayer = -1;
	/// <summary>
	/// Rebuilt in Start with one name per layer index, 0 to 31.
	/// </summary>
	public string[] layerList;
	public bool StaticLightShafts = false;
	/*
	/  Shaft Range
	*/
	public bool SourceRange = false;
	public Light LightSource;
	/// <summary>
	/// Copied to each shaft's LightShaftScaling as MaxDistance.
	/// </summary>
	public float MaxCastDistance = 30;
	/*
	/  Shaft Placement
	*/
	public Material LightShaftMaterial;
	public GameObject LightShaftMesh;
	
	public bool showShaftWidth = false;
	/// <summary>
	/// x and y become each shaft's local x and y scale; z scale is left as the prefab has it.
	/// </summary>
	public Vector2 ShaftWidth = new Vector2(0.5f, 0.5f);
	
	public bool showShaftSpace = false;
	/// <summary>
	/// World-unit step between grid neighbours, multiplied by the loop index: x index 3 with
	/// spacing 0.1 gives an x offset of 0.3.
	/// </summary>
	public Vector3 ShaftSpace = new Vector3(0.1f, 0.1f, 0);
	
	public bool showShaftRow = false;
	/// <summary>
	/// Shaft counts per axis (default 20 × 20 × 1 = 400). The loops compare an int index against
	/// these floats, so a fractional count rounds up: 2.5 yields indices 0, 1 and 2. The product
	/// also sets the angle step in CylinderCast and ConeCast.
	/// </summary>
	public Vector3 ShaftRow = new Vector3(20.0f, 20.0f, 1);

	public bool CastMesh = false;
	/// <summary>
	/// Sub types for MeshCast; when all three are off, an error is logged for every vertex.
	/// </summary>
	public bool OutwardCast = false;
	public bool BackCast = false;
	public bool SideCast = false;
	/// <summary>
	/// Assigning a mesh makes Start use MeshCast in place of CastSystem and refuse the cylinder
	/// cast.
	/// </summary>
	public Mesh mesh;
	/// <summary>
	/// Multiplies each vertex position before it is used as a shaft position.
	/// </summary>
	public float MeshScale = 1;
	
	public bool CastCylinder = false;
	public bool WallCastXAxis = false;
	public bool WallCastYAxis = false;
	public bool WallCastZAxis = false;
	public bool Vortex = false;
	public bool CastCone = false;
	/// <summary>
	/// Radius of the ring in CylinderCast; each shaft lands this far from its group's centre.
	/// </summary>
	public float CylinderRadius = 1;
	/// <summary>
	/// With the default 0 every cone shaft is moved onto its group's centre, and only the random
	/// tilt from ConeOutRadius separates them.
	/// </summary>
	public float ConeRadius = 0;
	/// <summary>
	/// Total width of the random tilt range per axis in ConeCast, passed to Quaternion.EulerAngles,
	/// which reads radians: 0.35 gives ±0.175 rad, about ±10°.
	/// </summary>
	public float ConeOutRadius = 0.35f;
	
	
	public bool RandomUpAngle = false;
	public bool RandomWidthAngle = false;
	
	/// <summary>
	/// In the grid and mesh casts, the spread ranges are centred on half of these angles, not on
	/// the angles themselves.
	/// </summary>
	public float UpAngle = 32;
	public float UpSpread = 0;
	public float WidthAngle = 0;
	public float WidthSpread = 0;
	
	/// <summary>
	/// Gives each shaft a random roll about its own z axis.
	/// </summary>
	public bool Smooth = true;
	/// <summary>
	/// Gates the per-frame DynRot rotation in Update; AccurateUV runs either way.
	/// </summary>
	public bool AnimationOn = true;
	/*
	/  AutoBill
	*/
	public bool billBoardOn = false;
	public bool inverseBillboard = false;
	public float offset = 0;
	/*
	/  Render Mode
	*/
	public bool mobile = false;
	/*
	/  Transparency setting
	*/
	public enum SortingMode { Default, Perspective, Orthographic };
	/// <summary>
	/// Applied in Awake to every camera in cam.
	/// </summary>
	public SortingMode mode = SortingMode.Default;
	/// <summary>
	/// Cameras whose transparency sort mode is set in Awake; null entries are skipped.
	/// </summary>
	public List<Camera> cam = new List<Camera>();
	public bool dropdownList = false;
	/// <summary>
	/// Degrees added to each shaft's Euler angles on every Update call, so the speed depends on
	/// frame rate.
	/// </summary>
	public Vector3 DynRot = new Vector3(0, 0, 0.2f);

	public void Awake()
	{
	    // With an empty list the camera tagged MainCamera is added, when the scene has one.
	    if (cam.Count <= 0 && GameObject.FindWithTag("MainCamera")) cam.Add(GameObject.FindWithTag("MainCamera").GetComponent<Camera>());
        // Loops though all cameras and applies transparency mode if they are not empty
		foreach (Camera i in cam)
		{
			// Each enum value maps to the Unity TransparencySortMode of the same name.
			if (i != null)
			{
				if (mode == SortingMode.Default) {i.transparencySortMode = TransparencySortMode.Default;}
				if (mode == SortingMode.Perspective) {i.transparencySortMode = TransparencySortMode.Perspective;}
				if (mode == SortingMode.Orthographic) {i.transparencySortMode = TransparencySortMode.Orthographic;}	
			}
		}
	}

	public void Start ()
	{
		// In the editor the old children are cleared and the layer list is rebuilt here; the same
		// two steps also run below for every build.
		if (Application.isEditor)
		{
			DeleteOldShafts();
			layerList = (string[])GetLayerList().ToArray(typeof(string));		
		}
                DeleteOldShafts();
                layerList = (string[])GetLayerList().ToArray(typeof(string));

		// A cylinder cast combined with a mesh generates nothing; only the error is logged.
		if (CastCylinder == true && mesh) {Debug.LogError("You can't use two cast types at once");}
		else 
		{
			//if Cylinder options are not used then cast from a central position point
			if (mesh){MeshCast();}else{CastSystem();}
			
			// Runs after CastSystem has created the grid and moves those shafts into a ring.
			if (CastCylinder == true && !mesh) {CylinderCast();}
			
			// Runs after whichever cast ran, so with a mesh set the mesh-placed shafts are also
			// moved into the cone before the error below is logged.
			if (CastCone == true) {ConeCast();}
			
			// A cone cast does not use the mesh slot (cylinder with a mesh is refused above).
			if (CastCone == true && mesh) {Debug.LogError("please remove mesh from slot if mesh cast is not used");}

		}
	}

	
  	/// <summary>
  	/// Only children and grandchildren are visited: each child is treated as a group, and its
  	/// children are the shafts.
  	/// </summary>
  	public void Update ()
    {
   		if (AnimationOn == true)
   		{
			foreach (Transform parent in transform)// To move parent
			{
				foreach (Transform shaft in parent)// To move all shaft mesh
				{
					// Each axis is applied separately and read back from eulerAngles. Unity may
					// re-express the angles between steps, so each addition works on the
					// re-derived values.
					float x1Angle = shaft.eulerAngles.x + DynRot.x;
					shaft.eulerAngles = (new Vector3(x1Angle, shaft.eulerAngles.y, shaft.eulerAngles.z));
	
					float y1Angle = shaft.eulerAngles.y + DynRot.y;
					shaft.eulerAngles = (new Vector3(shaft.eulerAngles.x, y1Angle, shaft.eulerAngles.z));
	
					float z1Angle = shaft.eulerAngles.z + DynRot.z;
					shaft.eulerAngles = (new Vector3(shaft.eulerAngles.x, shaft.eulerAngles.y, z1Angle));
				}
			}
		}
		// Called every frame, so texture scale follows any change to a shaft's z scale, for
		// example from LightShaftScaling.
		AccurateUV();
	}

	/// <summary>
	/// Builds a ShaftRow-sized grid of shafts under a new group. It runs only when the material,
	/// prefab and, with SourceRange, a light source are set; otherwise it logs an error and creates
	/// nothing.
	/// </summary>
	public virtual void CastSystem ()
	{
		// These fields are switched off on the generator itself, so they stay off after this call.
		if (mobile == true)
		{
			if (SampleColor == true)
			{
				SampleColor = false;
				Debug.Log("You can not use real-time color sampling when SharedMaterial/Mobile mode is active. SampleColor is automatically turned off");
			}
			if (enableFading == true)
			{
				enableFading = false;
				Debug.Log("You can not use Shaft Fading when SharedMaterial/Mobile mode is active. Shaft Fading is automatically turned off");
			}
		}
		
		
		// The generator is zeroed while the grid is laid out, so offsets are built along world
		// axes. After the rotation is restored, the group, a child of the generator, turns the
		// whole grid with it.
		Quaternion rotation = transform.rotation;
		
			transform.rotation = Quaternion.EulerAngles(0,0,0);
		if (!LightShaftMaterial) // Check for missing material
		{
			Debug.LogError("No LightShaftMaterial detected, please set the material to the slot");
		}
		else if (!LightShaftMesh) // Check for missing mesh
		{
			Debug.LogError("No LightShaftMesh detected, please set a mesh in the slot");
		}
		else if (SourceRange == true && !LightSource) // Check for Lightsource if SourceRange is true
		{
			Debug.LogError("You enabled Source Range but you have not set a LightSource yet");
		}
		else // If there is no errors, start the cast
		{
			// Each cast adds one such group; Update, AccurateUV, CylinderCast and ConeCast iterate
			// these groups.
			GameObject Parent = new GameObject("NewShaft");	
			Parent.transform.parent = transform;
			Parent.transform.position = transform.position;
			Parent.transform.rotation = transform.rotation;
			
			for (int z = 0; z < ShaftRow.z; z++)
			{
				for (int y = 0; y < ShaftRow.y; y++)
				{
					for (int x = 0; x < ShaftRow.x; x++)
					{
						// The clone is not yet parented and has identity rotation, so the local
						// Euler angles set below equal world angles.
						GameObject newShaft = Instantiate(LightShaftMesh, transform.position, Quaternion.identity);
						
						// With spacing (0.1, 0.1, 0), index x = 3, y = 2 puts the shaft at the
						// generator position plus (0.3, 0.2, 0).
						newShaft.transform.position = new Vector3(transform.position.x + x * ShaftSpace.x, newShaft.transform.position.y, newShaft.transform.position.z);

						newShaft.transform.position = new Vector3(newShaft.transform.position.x, transform.position.y + y * ShaftSpace.y, newShaft.transform.position.z);

						newShaft.transform.position = new Vector3(newShaft.transform.position.x, newShaft.transform.position.y, transform.position.z + z * ShaftSpace.z);


						// UpAngle and WidthAngle are set first; outside the cylinder cast, the
						// spread values below replace both.
						newShaft.transform.localEulerAngles = new Vector3(UpAngle, newShaft.transform.localRotation.eulerAngles.y, newShaft.transform.localRotation.eulerAngles.z);
	
						// Set initial rotation

						newShaft.transform.localEulerAngles = new Vector3(newShaft.transform.localRotation.eulerAngles.x, WidthAngle, newShaft.transform.localRotation.eulerAngles.z);

						// With CastCylinder on, shafts keep UpAngle and WidthAngle exactly, with
						// no spread.
						if (CastCylinder == false)
						{
							// Set Width random
							float spreadWidth = UnityEngine.Random.Range(-WidthSpread + (WidthAngle/2), WidthSpread + (WidthAngle/2));
							newShaft.transform.localEulerAngles = new Vector3 (newShaft.transform.localRotation.eulerAngles.x, spreadWidth, newShaft.transform.localRotation.eulerAngles.z);
							
							// Set UpAngle random
							float spreadUp = UnityEngine.Random.Range(-UpSpread + (UpAngle/2), UpSpread + (UpAngle/2));
							// With UpAngle 32 and UpSpread 0 the range is [16, 16], so every shaft
							// gets 16°. With UpSpread 5 it becomes [11, 21].
							newShaft.transform.localEulerAngles = new Vector3 (spreadUp, newShaft.transform.localRotation.eulerAngles.y, newShaft.transform.localRotation.eulerAngles.z);	
						}
						
		
						// These random overrides come after the spread and replace it, using one
						// axis of a uniformly random rotation.
						if (RandomWidthAngle == true)
						{
							float randomWidth = UnityEngine.Random.rotation.eulerAngles.y;
							newShaft.transform.localEulerAngles = new Vector3(newShaft.transform.localRotation.eulerAngles.x, randomWidth, newShaft.transform.localRotation.eulerAngles.z);
						}
						
						if (RandomUpAngle == true)
						{
							float randomUp = UnityEngine.Random.rotation.eulerAngles.x;
							newShaft.transform.localEulerAngles = new Vector3(randomUp, newShaft.transform.localRotation.eulerAngles.y, newShaft.transform.localRotation.eulerAngles.z);
						}

						// The roll is applied last, so it keeps whatever up and width angles were
						// chosen above.
						if (Smooth == true)
						{
							// Rotate the shaft

							float randomRoll = UnityEngine.Random.rotation.eulerAngles.z;
							newShaft.transform.localEulerAngles = new Vector3(newShaft.transform.localRotation.eulerAngles.x, newShaft.transform.localRotation.eulerAngles.y, randomRoll);							
						}
						
						// Sets the scale
						newShaft.transform.localScale = new Vector3(ShaftWidth.x, newShaft.transform.localScale.y, newShaft.transform.localScale.z);
						
						// Scale is set before parenting, so it is relative to the unparented
						// clone.
						newShaft.transform.localScale = new Vector3 (newShaft.transform.localScale.x, ShaftWidth.y, newShaft.transform.localScale.z);

							//Sets the script settings
							newShaft.AddComponent<LightShaftScaling>();
							// Settings are copied once when the shaft is created; later changes on
							// the generator reach shafts only after they are regenerated.
							newShaft.GetComponent<LightShaftScaling>().MaxDistance = MaxCastDistance;
							newShaft.GetComponent<LightShaftScaling>().LightSource = LightSource;
							newShaft.GetComponent<LightShaftScaling>().SourceRange = SourceRange;
							newShaft.GetComponent<LightShaftScaling>().SampleColor = SampleColor;
							newShaft.GetComponent<LightShaftScaling>().SampleDistance = SampleDistance;
							newShaft.GetComponent<LightShaftScaling>().StaticSample = StaticSample;
							newShaft.GetComponent<LightShaftScaling>().enableFading = enableFading;
							// When no player is set, fadeDistance is not copied either, and the
							// shaft keeps its own value.
							if (playerPosition != null)
							{
							newShaft.GetComponent<LightShaftScaling>().playerPosition = playerPosition;
							newShaft.GetComponent<LightShaftScaling>().fadeDistance = fadeDistance;
							}
							newShaft.GetComponent<LightShaftScaling>().StaticLightShafts = StaticLightShafts;
							newShaft.GetComponent<LightShaftScaling>().billBoardOn = billBoardOn;
							newShaft.GetComponent<LightShaftScaling>().inverseBillboard = inverseBillboard;
							newShaft.GetComponent<LightShaftScaling>().offset = offset;
							newShaft.GetComponent<LightShaftScaling>().hitLayer = hitLayer;
							// Renderer.material gives each shaft its own material instance, so
							// per-shaft values are possible. In mobile mode sharedMaterial edits
							// LightShaftMaterial itself, so every shaft using it shows the same
							// values.
							if (mobile == false){
							
								newShaft.transform.GetComponent<Renderer>().material = LightShaftMaterial;						
								if (linearSpace)
								{
									// Shaders using these property names must spell them exactly
									// as written, including "_ColorWarmt".
									newShaft.transform.GetComponent<Renderer>().material.SetFloat("_Intensity", ShaftIntensity/linearSpaceAdjust);
								}
								else
								{
									newShaft.transform.GetComponent<Renderer>().material.SetFloat("_Intensity", ShaftIntensity);
								}
								newShaft.transform.GetComponent<Renderer>().material.SetColor("_ShaftColor", ShaftColor);
								newShaft.transform.GetComponent<Renderer>().material.SetColor("_ColorWarmt", ShaftWarmth);
								newShaft.transform.GetComponent<Renderer>().material.SetFloat ("_InvFade", SoftShaftFactor);
	
							}
							else if (mobile == true)
							{
								newShaft.transform.GetComponent<Renderer>().sharedMaterial = LightShaftMaterial;						
								if (linearSpace)
								{
									newShaft.transform.GetComponent<Renderer>().sharedMaterial.SetFloat("_Intensity", ShaftIntensity/linearSpaceAdjust);
								}
								else
								{
									newShaft.transform.GetComponent<Renderer>().sharedMaterial.SetFloat("_Intensity", ShaftIntensity);
								}
								newShaft.transform.GetComponent<Renderer>().sharedMaterial.SetColor("_ShaftColor", ShaftColor);
								newShaft.transform.GetComponent<Renderer>().sharedMaterial.SetColor("_ColorWarmt", ShaftWarmth);
								newShaft.transform.GetComponent<Renderer>().sharedMaterial.SetFloat ("_InvFade", SoftShaftFactor);
							}
														
							// Parenting keeps the world pose, and the group has identity rotation
							// at this point, so local placement matches what was set above.
							newShaft.transform.parent = Parent.transform;
					}
				}
			}
		}
		// The rotation is restored whether or not an error was logged.
		transform.rotation = rotation;
	}

	//Quickly clear all childs for setup and cast system
	public virtual void DeleteOldShafts()
	{
		// Children are destroyed from the last one back, so each removal leaves the indices still to
		// be visited in place.
		int childs = transform.childCount;
		// With no children nothing is removed. DestroyImmediate deletes at once, which also works
		// in edit mode; false keeps asset objects from being destroyed.
		if (childs >= 1)
		{
			for (int i = childs - 1; i >= 0; i--)
			{
				DestroyImmediate(transform.GetChild(i).gameObject, false);
 			}
		}
	}
	
	//Generates shafts outward from center of Parent
	public virtual void CylinderCast()
	{
		// The generator's rotation is zeroed during the move, so transform.rotation.y and .z read
		// 0 below, and the offsets form a plain circle.
		Quaternion rotation = transform.rotation;
		
		transform.rotation = Quaternion.EulerAngles(0,0,0);
		// The counter runs across all groups and starts at 1, so the last of max shafts lands at
		// 2π, the same spot as angle 0.
		int i = 0;
	    int max = (int)(ShaftRow.x * ShaftRow.y * ShaftRow.z);
	
		foreach (Transform parent in transform)
		{
			foreach (Transform shaft in parent)
			{
				i++;

				// Example: max = 400 and i = 100 give θ = π/2, cos 0 and sin 1, so the shaft sits
				// CylinderRadius above the group's centre in y.
				float theta = i * Mathf.PI * 2 / max;			
		    	Vector3 offset = new Vector3((transform.rotation.y) + Mathf.Cos(theta), (transform.rotation.z) + Mathf.Sin(theta), 0) * CylinderRadius;
			    shaft.position = new Vector3(offset.x + parent.position.x, shaft.position.y, shaft.position.z);
			    shaft.position = new Vector3(shaft.position.x, offset.y + parent.position.y, shaft.position.z);
			    
			    // offset.z is always 0, so every shaft is flattened onto its group's z plane.
			    shaft.position = new Vector3(shaft.position.x, shaft.position.y, offset.z + parent.position.z);	 
			    
			    if (Vortex == true)
			    {			
			    	// Quaternion.EulerAngles reads the offset's components as radians, so the tilt
			    	// changes with each shaft's place on the ring.
			    	shaft.localRotation = Quaternion.EulerAngles(offset); // Rotates the shaft in a spiral vortex
			    }
	 		}
		}
		transform.rotation = rotation;
	}

	//Generates shafts outward from center of Parent in a cone shape
	public virtual void ConeCast()
	{
		Quaternion rotation = transform.rotation;
		transform.rotation = Quaternion.EulerAngles(0,0,0);
		int i = 0;
	    // Same angle step as CylinderCast: shaft i of max sits at i·2π/max around the group's
	    // centre.
	    int max = (int)(ShaftRow.x * ShaftRow.y * ShaftRow.z);
	
		foreach (Transform parent in transform)
		{
			foreach (Transform shaft in parent)
			{
				i++;

				float theta = i * Mathf.PI * 2 / max;			
		    	Vector3 offset = new Vector3((transform.rotation.y) + Mathf.Cos(theta), (transform.rotation.z) + Mathf.Sin(theta), 0) * ConeRadius;
			    shaft.position = new Vector3(offset.x + parent.position.x, shaft.position.y, shaft.position.z);
			    shaft.position = new Vector3(shaft.position.x, offset.y + parent.position.y, shaft.position.z);
			    
			    // All shafts are put on the group's z plane before the random tilt.
			    shaft.position = new Vector3(shaft.position.x, shaft.position.y, parent.position.z);	 
			    
			    
			    // Each axis gets an independent random tilt in radians; the earlier rotation of
			    // the shaft is replaced.
			    shaft.localRotation = Quaternion.EulerAngles(UnityEngine.Random.Range(-ConeOutRadius/2,ConeOutRadius/2), UnityEngine.Random.Range(-ConeOutRadius/2,ConeOutRadius/2), UnityEngine.Random.Range(-ConeOutRadius/2,ConeOutRadius/2));


	 		}
		}
		transform.rotation = rotation;
	}

	/// <summary>
	/// Places one shaft at each vertex of mesh under a new group. It uses the same checks as
	/// CastSystem, but turns off only color sampling in mobile mode, not fading.
	/// </summary>
	public virtual void MeshCast()
	{
		if (mobile == true && SampleColor == true)
		{
			SampleColor = false;
			Debug.Log("You can not use real-time color sampling when SharedMaterial/Mobile mode is active. SampleColor is automatically turned off");
		}

		if (!LightShaftMaterial) // Check for missing material
		{
			Debug.LogError("No LightShaftMaterial detected, please set the material to the slot");
		}
		else if (!LightShaftMesh) // Check for missing mesh
		{
			Debug.LogError("No LightShaftMesh detected, please set a mesh in the slot");
		}
		else if (SourceRange == true && !LightSource) // Check for Lightsource if SourceRange is true
		{
			Debug.LogError("You enabled Source Range but you have not set a LightSource yet");
		}
		else // If there is no errors, start the cast
		{
			// The group keeps its world rotation while shafts are placed and only takes the
			// generator's rotation after the loop.
			GameObject Parent = new GameObject("NewShaft");	
			Parent.transform.parent = transform;
			Parent.transform.position = transform.position;
	
			Vector3[] vertices = mesh.vertices;

			// One shaft at every vertex; a mesh with no vertices creates none.
			for(int n = 0; n < mesh.vertexCount; n++)
			{
				// Instantiate receives -offset, which is the group position plus the scaled
				// vertex: group (0, 1, 0), vertex (0.5, 0, 0) and scale 2 give (1, 1, 0).
				Vector3 offset = new Vector3(-Parent.transform.position.x - vertices[n].x * MeshScale, -Parent.transform.position.y - vertices[n].y * MeshScale, -Parent.transform.position.z - vertices[n].z * MeshScale);
	
				GameObject newShaft = Instantiate(LightShaftMesh, -offset, Quaternion.identity);
				// Naming by vertex index lets a shaft be matched to its vertex.
				newShaft.name = n.ToString();
	
				// The group has not yet been rotated, so this copies its creation-time rotation.
				newShaft.transform.rotation = Parent.transform.rotation;
	
				// Random up and width angles; the RandomUp, RandomWidth and spread branches below
				// all skip shafts when this is on.
				if (OutwardCast == true)
				{
					float randomUp = UnityEngine.Random.rotation.eulerAngles.x;
					newShaft.transform.localEulerAngles = new Vector3(randomUp, newShaft.transform.localRotation.eulerAngles.y, newShaft.transform.localRotation.eulerAngles.z);
					
					float randomWidth = UnityEngine.Random.rotation.eulerAngles.y;
					newShaft.transform.localEulerAngles = new Vector3(newShaft.transform.localRotation.eulerAngles.x, randomWidth, newShaft.transform.localRotation.eulerAngles.z);
				}
	
				// Copies the raw x and y quaternion components from the group into the shaft,
				// keeping the shaft's own z and w.
				if (BackCast == true) //Roughly Alligns mestool to medium with either ceiling or floor
				{
					float parentRotationX = Parent.transform.rotation.x;
					newShaft.transform.rotation = new Quaternion(parentRotationX, newShaft.transform.rotation.y, newShaft.transform.rotation.z, newShaft.transform.rotation.w);
					
					float parentRotationY = Parent.transform.rotation.y;
					newShaft.transform.rotation = new Quaternion(newShaft.transform.rotation.x, parentRotationY, newShaft.transform.rotation.z, newShaft.transform.rotation.w);			
				}
	
				if (SideCast == true) //Alligns mestool to medium depending on angle to mesh
				{
					// The target is the shaft's position mirrored through the parent, so the shaft
					// aims through the mesh centre.
					newShaft.transform.LookAt(Parent.transform.position - vertices[n] * MeshScale);
				}
	
				// Inside the vertex loop, so with no sub type the error repeats once per vertex.
				if (OutwardCast == false && BackCast == false && SideCast == false)
				{
					Debug.LogError("Please Select a sub type, BackCast selected as scene filler");
				}
	
				if (RandomWidthAngle == true && OutwardCast == false)
				{
					float randomWidth = UnityEngine.Random.rotation.eulerAngles.y;
					newShaft.transform.localEulerAngles = new Vector3(newShaft.transform.localRotation.eulerAngles.x, randomWidth, newShaft.transform.localRotation.eulerAngles.z);
				}
				
				if (RandomUpAngle == true && OutwardCast == false)
				{
					float randomUp = UnityEngine.Random.rotation.eulerAngles.x;
					newShaft.transform.localEulerAngles = new Vector3(randomUp, newShaft.transform.localRotation.eulerAngles.y, newShaft.transform.localRotation.eulerAngles.z);
				}
				
				// This branch sets width from WidthSpread, so if RandomWidthAngle is on and
				// RandomUpAngle is off, the random width set above is replaced.
				if (RandomUpAngle == false && OutwardCast == false)		
				{
					// Set initial rotation
					newShaft.transform.localEulerAngles = new Vector3(UpAngle, newShaft.transform.localRotation.eulerAngles.y, newShaft.transform.localRotation.eulerAngles.z);
	
					// Set initial rotation
					newShaft.transform.localEulerAngles = new Vector3(newShaft.transform.localRotation.eulerAngles.x, WidthAngle, newShaft.transform.localRotation.eulerAngles.z);
	
					// Set WidthSpread random
					float spreadWidth = UnityEngine.Random.Range(-WidthSpread + (WidthAngle/2), WidthSpread + (WidthAngle/2));
					newShaft.transform.localEulerAngles = new Vector3(newShaft.transform.localRotation.eulerAngles.x, spreadWidth, newShaft.transform.localRotation.eulerAngles.z);
					
					// Set UpSpread random
					float spreadUp = UnityEngine.Random.Range(-UpSpread + (UpAngle/2), UpSpread + (UpAngle/2));
					newShaft.transform.localEulerAngles = new Vector3(spreadUp, newShaft.transform.localRotation.eulerAngles.y, newShaft.transform.localRotation.eulerAngles.z);					
				}
	
				if (Smooth == true)
				{
					// Rotate the shaft
					float randomRoll = UnityEngine.Random.rotation.eulerAngles.z;
					newShaft.transform.localEulerAngles = new Vector3  (newShaft.transform.localRotation.eulerAngles.x, newShaft.transform.localRotation.eulerAngles.y, randomRoll);					
				}
	
				
				//Sets the scale
				newShaft.transform.localScale = new Vector3(ShaftWidth.x, newShaft.transform.localScale.y, newShaft.transform.localScale.z);
				
				newShaft.transform.localScale = new Vector3 (newShaft.transform.localScale.x, ShaftWidth.y, newShaft.transform.localScale.z);
	
				//Sets the script settings
				newShaft.AddComponent<LightShaftScaling>();
				newShaft.GetComponent<LightShaftScaling>().MaxDistance = MaxCastDistance;
				newShaft.GetComponent<LightShaftScaling>().LightSource = LightSource;
				newShaft.GetComponent<LightShaftScaling>().SourceRange = SourceRange;
				newShaft.GetComponent<LightShaftScaling>().SampleColor = SampleColor;
				newShaft.GetComponent<LightShaftScaling>().SampleDistance = SampleDistance;
				newShaft.GetComponent<LightShaftScaling>().StaticSample = StaticSample;
				newShaft.GetComponent<LightShaftScaling>().enableFading = enableFading;
				if (playerPosition != null)
				{
				newShaft.GetComponent<LightShaftScaling>().playerPosition = playerPosition;
				newShaft.GetComponent<LightShaftScaling>().fadeDistance = fadeDistance;
				}
				newShaft.GetComponent<LightShaftScaling>().StaticLightShafts = StaticLightShafts;
				newShaft.GetComponent<LightShaftScaling>().billBoardOn = billBoardOn;
				newShaft.GetComponent<LightShaftScaling>().inverseBillboard = inverseBillboard;
				// this. is needed because a local Vector3 named offset shadows the field in this
				// method.
				newShaft.GetComponent<LightShaftScaling>().offset = this.offset;
				newShaft.GetComponent<LightShaftScaling>().hitLayer = hitLayer;
				if (mobile == false){
				
				newShaft.transform.GetComponent<Renderer>().material = LightShaftMaterial;						
				if (linearSpace)
				{
					newShaft.transform.GetComponent<Renderer>().material.SetFloat("_Intensity", ShaftIntensity/linearSpaceAdjust);
				}
				else
				{
					newShaft.transform.GetComponent<Renderer>().material.SetFloat("_Intensity", ShaftIntensity);
				}
				newShaft.transform.GetComponent<Renderer>().material.SetColor("_ShaftColor", ShaftColor);
				newShaft.transform.GetComponent<Renderer>().material.SetColor("_ColorWarmt", ShaftWarmth);
				newShaft.transform.GetComponent<Renderer>().material.SetFloat ("_InvFade", SoftShaftFactor);

				}
				else if (mobile == true)
				{
				newShaft.transform.GetComponent<Renderer>().sharedMaterial = LightShaftMaterial;						
				if (linearSpace)
				{
					newShaft.transform.GetComponent<Renderer>().sharedMaterial.SetFloat("_Intensity", ShaftIntensity/linearSpaceAdjust);
				}
				else
				{
					newShaft.transform.GetComponent<Renderer>().sharedMaterial.SetFloat("_Intensity", ShaftIntensity);
				}
				newShaft.transform.GetComponent<Renderer>().sharedMaterial.SetColor("_ShaftColor", ShaftColor);
				newShaft.transform.GetComponent<Renderer>().sharedMaterial.SetColor("_ColorWarmt", ShaftWarmth);
				newShaft.transform.GetComponent<Renderer>().sharedMaterial.SetFloat ("_InvFade", SoftShaftFactor);
				}
											
				newShaft.transform.parent = Parent.transform;
			}
			// Rotating the group after all shafts are attached turns the whole vertex cloud around
			// the group's pivot to match the generator.
			Parent.transform.rotation = transform.rotation;
		}
	}

	// Set UV position to match falloff to make generator more accurate
	public virtual void AccurateUV()
	{
		// Visits every shaft in every group each frame.
		foreach(Transform parent in transform)
		{
		   foreach(Transform shaft in parent)
		   {
				if (mobile == false){
				// Example: z scale 9 with ShaftFalloff 18 sets tiling (1, 0.5) on this shaft's own
				// material instance.
				shaft.GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (1, shaft.localScale.z/ShaftFalloff));				
		   		}
		   		else
		   		{
				// Each shaft writes to the same shared material, so the value that remains comes
				// from the last shaft visited.
				shaft.GetComponent<Renderer>().sharedMaterial.SetTextureScale ("_MainTex", new Vector2 (1, shaft.localScale.z/ShaftFalloff));				
		   		}
		   }
		}
	}
	
	// Get list of layer names
   public virtual ArrayList GetLayerList()
   {
     // Indices 0 to 31 inclusive give 32 entries, and each list position equals its layer number;
     // Start converts the list to string[].
     var layers = new ArrayList();
     for(int i = 0; i <= 31; i++)
      	{
		 	layers.Add(LayerMask.LayerToName(i));
      	}
     return layers;
   } 

   public virtual void Main () {}
}
