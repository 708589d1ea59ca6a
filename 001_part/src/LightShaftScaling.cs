using System;
using UnityEngine;

// Added by LightShaftGenerator to every shaft it casts; the generator copies its settings into
// these fields before the shaft's Start runs.
[Serializable]
public class LightShaftScaling : MonoBehaviour
{
	/*
	/  Shaft Range
	*/
	public float MaxDistance = 30;
	public Light LightSource;
	public bool SourceRange = false;
	/*
	/  Color sampling
	*/
	public bool SampleColor = false;
	public float SampleDistance = 3;
	public bool StaticSample = false;
	/*
	/  Fading
	*/
	public bool enableFading = false;
	public Transform playerPosition;
	public float fadeDistance = 10;

	public bool StaticLightShafts = false;
	/*
	/  AutoBill
	*/
	public bool billBoardOn = false;
	public bool inverseBillboard = false;
	public float offset = 0;
	public LayerMask hitLayer = -1;

	// The intensity the generator gave this shaft's material, read once at Start.
	private float intensity;

	public void Start ()
	{
		// The material is only touched when fading is used, so a shaft on the shared (mobile)
		// material keeps it.
		if (enableFading == true && playerPosition)
		{
			intensity = GetComponent<Renderer>().material.GetFloat("_Intensity");
		}
		if (StaticLightShafts == true) {ScaleShaft();}
		if (SampleColor == true && StaticSample == true) {SampleShaftColor();}
	}

	public void Update ()
	{
		// The billboard only rolls the shaft about its length, so the length is the same either way.
		if (billBoardOn == true) {Billboard();}
		if (StaticLightShafts == false) {ScaleShaft();}
		if (SampleColor == true && StaticSample == false) {SampleShaftColor();}
		if (enableFading == true && playerPosition)
		{
			// Full intensity at fadeDistance or farther, falling linearly to 0 at the player.
			float distance = Vector3.Distance(transform.position, playerPosition.position);
			float fade = fadeDistance > 0 ? Mathf.Clamp01(distance / fadeDistance) : 1;
			GetComponent<Renderer>().material.SetFloat("_Intensity", intensity * fade);
		}
	}

	// The z scale is the distance a ray along the shaft travels before it hits a collider on
	// hitLayer, at most MaxDistance (or the light's range with SourceRange).
	private void ScaleShaft()
	{
		float range = MaxDistance;
		if (SourceRange == true && LightSource) {range = LightSource.range;}

		float length = range;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, range, hitLayer.value))
		{
			length = hit.distance;
		}
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, length);
	}

	// The colour of what a ray of SampleDistance along the shaft hits becomes the shaft colour.
	private void SampleShaftColor()
	{
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, SampleDistance, hitLayer.value))
		{
			Renderer hitRenderer = hit.collider.GetComponent<Renderer>();
			if (hitRenderer)
			{
				GetComponent<Renderer>().material.SetColor("_ShaftColor", hitRenderer.material.color);
			}
		}
	}

	// Keeps the shaft's forward axis and rolls it so its up axis points as near as possible
	// toward the main camera (away from it with inverseBillboard), plus offset degrees.
	private void Billboard()
	{
		Camera cam = Camera.main;
		if (!cam) {return;}

		Vector3 forward = transform.forward;
		Vector3 toCamera = cam.transform.position - transform.position;
		if (inverseBillboard == true) {toCamera = -toCamera;}
		// The part of the camera direction perpendicular to the shaft's length.
		Vector3 up = toCamera - forward * Vector3.Dot(toCamera, forward);

		transform.rotation = Quaternion.AngleAxis(offset, forward) * Quaternion.LookRotation(forward, up);
	}
}
