/*
 * Shows the current level number in a label, built from every digit in the active scene name, so
 * "Lv_12" gives "LEVEL 12".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FpsRead : MonoBehaviour {
	public UILabel fpsLabel;
	// Use this for initialization
	void Start () {

        string res = "";
		int levelNo;
		
		Scene scene = SceneManager.GetActiveScene();

		string sceneName = scene.name;
		
		foreach (char c in sceneName) {
			if(c >= '0' && c <= '9')
			{
				res += c.ToString();
			}
		}
		
		// int.Parse throws FormatException if the scene name holds no digits.
		levelNo = int.Parse (res);

		fpsLabel.text = "LEVEL " + levelNo.ToString();

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    
	
}
