/*
 * Config asset holding two Firebase project settings, sandbox and production;
 * FirebaseConfigExtensions reads only production.
 */
namespace CalsaLio.Firebase 
{
    using Config;
    using UnityEngine;

    [CreateAssetMenu(fileName = "FirebaseConfig", menuName = "CalsaLio/AppSetup/FirebaseConfig")]
	public class FirebaseConfig : AbstractConfig
	{
		public FirebaseProjectConfig sandbox, production; 
	}
}
