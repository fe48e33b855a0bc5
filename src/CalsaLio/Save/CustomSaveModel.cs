/*
 * Saves and loads any object as JSON in HPlayerPrefs under a key built from its type name. Loading
 * a type with no saved key returns a new default instance.
 */
using System;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Save
{
	[UsedImplicitly]
	public class CustomSaveModel : ICustomSaveModel
	{
		private const string PATH_PATTERN = "CalsaLio.CustomSave.{0}";
		
		public T GetCustom<T>() where T : new()
		{
			string path = GetSavePath<T>();
			if (HPlayerPrefs.HasKey(path))
			{
				string loadedObject = HPlayerPrefs.GetString(path);
				return JsonUtility.FromJson<T>(loadedObject);
			}
			return new T();
		}
		
		public void SetCustom<T>(T obj)
		{
			string serialized = JsonUtility.ToJson(obj);
			string path = GetSavePath<T>();
			HPlayerPrefs.SetString(path, serialized);
		}
		
		private string GetSavePath<T>()
		{
			// Only the short type name is used. For example, a type named Progress is stored under
			// "CalsaLio.CustomSave.Progress", so same-named types in different namespaces share
			// one key.
			return String.Format(PATH_PATTERN, typeof(T).Name);
		}
	}
}
