/*
 * Destroys its GameObject after selfdestruct_in seconds; zero keeps it alive.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour
{
	public float selfdestruct_in = 4;
	private void Start()
	{
		if (selfdestruct_in != 0)
		{
			Destroy(gameObject, selfdestruct_in);
			
		}
	}
}
