/*
 * Serializable pair of category and item strings naming one customization item; Equals matches
 * when both strings are ordinally equal, and ToString formats both for logs.
 */
using System;

namespace CalsaLio.API
{
	/// <summary>
	/// Full customization item info.
	/// </summary>
	[Serializable]
	public class CustomizationID 
	{
		public string categoryID;
		public string itemID;

		public CustomizationID()
		{
		}

		public CustomizationID(string categoryID, string itemID)
		{
			this.categoryID = categoryID;
			this.itemID = itemID;
		}

		public bool Equals(CustomizationID other)
		{
			return categoryID == other.categoryID && itemID == other.itemID;
		}

		public override string ToString()
		{
			return string.Format("Category: {0}; Item: {1}", categoryID, itemID);
		}
	}
}
