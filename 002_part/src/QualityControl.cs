using UnityEngine;

/// <summary>
/// Sets the quality level once when this object starts.
/// </summary>
public class QualityControl : MonoBehaviour {

	// Declaring bool
	public bool qualitySet;

	// Use this for initialization
	void Start () {
		
		// Checking for quality
		if(qualitySet == false)	{

			//Call Quality
			QualitySettings.SetQualityLevel(2,true);

			// Quality Set
			qualitySet = true;
		}
	}
}
