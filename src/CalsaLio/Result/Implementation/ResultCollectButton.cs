/*
 * Collect button on the result window. The label becomes "OK" when soft currency is hidden.
 */
using CalsaLio.Strange;
using TMPro;
using UnityEngine;

namespace CalsaLio.Result.Implementation
{
	public class ResultCollectButton : HButton
	{
		[SerializeField]
		private TMP_Text text;
		
		public void SetupDisabledCurrency()
		{
			text.text = "OK";
		}
	}
}
