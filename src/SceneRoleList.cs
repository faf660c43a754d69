using System.Collections.Generic;

[System.Serializable]
public class SceneRoleList
{
	public string roles;
	public List<int> roleIndexes = new List<int>();

	// roles is the dash-separated role indexes that appear in the scene: "0-1-2".
	public void Deserialize()
	{
		roleIndexes.Clear();
		foreach (string index in roles.Split('-'))
			roleIndexes.Add(int.Parse(index));
	}
}
