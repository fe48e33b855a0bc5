using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour 
{
	//Stops the particle system after effectDuration seconds once enabled.
	//Particles already alive are not destroyed; only new ones stop being spawned.
	public float effectDuration = 2.5f;

	float d;

	void OnEnable()
	{
		d = effectDuration;
	}

	void Update()
	{
		// Once d reaches zero, no further stop happens until the component is enabled again.
		if (d > 0)
		{
			// The countdown uses scaled time, so it pauses while timeScale is 0.
			d -= Time.deltaTime;
			if (d <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);
				// A CFX_Demo_Translate on the same object is disabled at the same moment.
				CFX_Demo_Translate t = gameObject.GetComponent<CFX_Demo_Translate>();
				if (t != null)
				{
					t.enabled = false;
				}
			}
		}
	}
}
