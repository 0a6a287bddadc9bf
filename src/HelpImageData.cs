/*
 * Asset holding the help image names that HelpControl pages through.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create HelpImageData Instance")]
public class HelpImageData : ScriptableObject
{
	public string [] helpfile;

}
