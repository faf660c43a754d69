/*
 * Asset holding the client's bundle version string, compared with the server's.
 */
using UnityEngine;

namespace DataTable
{
	public class VersionFile : ScriptableObject
	{
		public string BundleVersion;
	}
}
