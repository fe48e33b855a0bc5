namespace CalsaLio.Firebase
{
	using global::Firebase;
	using UnityEngine;

	/// <summary>
	/// Makes the game's Firebase app from the production settings of the config.
	/// </summary>
	public static class HFirebaseApp
	{
		/// <summary>
		/// Without a configured database URL no app is made (the options need an absolute URI).
		/// </summary>
		public static void Create(FirebaseConfig config)
		{
			if (config == null || string.IsNullOrEmpty(config.production?.databaseURL))
			{
				Debug.LogWarning("[Firebase] No Firebase project configured; the app is not created.");
				return;
			}
			FirebaseApp.Create(config.GetFirebaseAppOptions());
		}
	}
}
