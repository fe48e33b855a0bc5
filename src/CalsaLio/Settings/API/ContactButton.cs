/*
 * UrlButton subclass with no members, giving the contact button its own type.
 */
using CalsaLio.Utils.UI;
using UnityEngine;
using UnityEngine.Serialization;

namespace CalsaLio.Settings.API
{
	public class ContactButton : UrlButton
	{
	}
}
